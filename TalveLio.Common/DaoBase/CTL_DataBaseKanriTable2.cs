/*
 * Maps the CTL_DataBaseKanriRec2 record onto its control-table columns for the TableBase
 * framework. Init sets the table and group identifiers. SetFields and SetPrimaryKeys register each
 * column with the map control by logical name, physical name and ColType. SetValues and
 * SetPrimaryKeyValues copy a record's values into that map, and GetFields reads one reader row
 * back into a record by column position. Every override logs any failure and rethrows it as
 * DaoBaseException with code DAO_00002.
 */
using System;
using System.Data;
using System.Reflection;

using TalveLio.Common.Exceptions;
using TalveLio.Common.DaoColType;

namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// ＤＢ管理テーブルテーブルクラス
	/// <p>
	/// DESCRIPTION : ＤＢ管理テーブルクラス
	/// </p>
	/// </summary>
	public class CTL_DataBaseKanriTable2 : TableBase
	{
		//コンストラクタ
		public CTL_DataBaseKanriTable2() : base()
		{
		}

		//コンストラクタ2
		public CTL_DataBaseKanriTable2( Area Area ) : base( Area )
		{
		}

		//論理名
		public const string FLD_ＩＤ = "Id";
		/// <summary>
		/// Each FLD_ constant is the physical column name given to AddField and AddKey. The first
		/// argument of those calls is the logical name that the value setters and field getters
		/// refer to.
		/// </summary>
		public const string FLD_局コード = "KyokuCd";
		public const string FLD_事業所コード = "JigyosyoCd";
		public const string FLD_支所コード = "ShisyoCd";
		public const string FLD_サーバタイプ = "ServerTyp";
		public const string FLD_国営補助区分 = "KokueiHojyoKbn";
		public const string FLD_備考 = "Biko";
		

		//初期化
		protected override void Init()
		{
			base.Init();

			// DbControlAccess passes this TableId to Area.GetTableInfo when it resolves the
			// physical table name.
			TableId = ConstTableId.CTL_データベース管理;

			GroupId = ConstGroup.制御データ;

			mVer = 2009001;
		}

		/// <summary>
		/// レコードのインスタンスを生成する処理
		/// </summary>
		public override RecBase GetRecInstance()
		{
			// The casts in SetValues, SetPrimaryKeyValues and GetFields expect this concrete type.
			// Any other RecBase raises InvalidCastException, which those methods rethrow as
			// DAO_00002.
			return new CTL_DataBaseKanriRec2();
		}


		//フィールド情報を取得する処理
		public override void SetFields()
		{
			try
			{
				// The base fields are registered first and SetAddFields runs last. GetFields
				// follows the same layout: it starts reading at mFieldNo and passes the next index
				// on to GetAddFields.
				base.SetFields();

				////////////////////////////////////////////////
				// ＤＢより取得する情報を作成する。
				//      ＤＢの片方の列名を記述時は以下のように記述する。
				//          AddKey("列名１",FLD_列名１,0010);
				////////////////////////////////////////////////
				OrMapControl mc = MapBuff.GetMapCtrl();

				// GetFields reads these seven columns by position in this exact order, so adding
				// or reordering a field here needs the same change there.
				mc.AddField("ＩＤ",FLD_ＩＤ,4,ColType.数値Ｄ);
				mc.AddField("局コード",FLD_局コード,2,ColType.文字列);
				mc.AddField("事業所コード",FLD_事業所コード,3,ColType.文字列);
				mc.AddField("支所コード",FLD_支所コード,2,ColType.文字列);
				mc.AddField("サーバタイプ",FLD_サーバタイプ,1,ColType.文字列Ｎ);
				mc.AddField("国営補助区分",FLD_国営補助区分,1,ColType.数値Ｄ);
				mc.AddField("備考",FLD_備考,128,ColType.文字列Ｎ);

				SetAddFields();

			}
			catch (Exception e)
			{
				logger.Error(GetType().Name,MethodInfo.GetCurrentMethod().Name,"DAO_00002",e.Message);
				throw (new DaoBaseException("DAO_00002", e));
			}
		}


		//値を取得する処理
		public override void SetValues(RecBase rec)
		{
			try
			{
				// The cast runs inside the try, so a record of the wrong type surfaces as
				// DaoBaseException DAO_00002.
				CTL_DataBaseKanriRec2 Rec = (CTL_DataBaseKanriRec2) rec;
		
				OrMapControl mc = MapBuff.GetMapCtrl();

				base.SetValues(rec);
				
				//////////////////////////////////////////
				// 構造にて取得した情報の設定を行う
				//      ＤＢの片方の列名を記述時はＲｅｃに対し、以下のように設定を行う
				//          mc.AddValueSqlString("列名１", Rec.列名１);
				//////////////////////////////////////////

				mc.AddValueShort("ＩＤ",Rec.ＩＤ);
				// The setter used for each column follows the ColType registered in SetFields. 文字列
				// columns use the Char variant, 文字列Ｎ columns use plain AddValueString, and 数値Ｄ
				// columns use AddValueShort.
				mc.AddValueStringChar("局コード",Rec.局コード);
				mc.AddValueStringChar("事業所コード",Rec.事業所コード);
				mc.AddValueStringChar("支所コード",Rec.支所コード);
				mc.AddValueString("サーバタイプ",Rec.サーバタイプ);
				mc.AddValueShort("国営補助区分",Rec.国営補助区分);
				mc.AddValueString("備考",Rec.備考);

				SetAddValues( rec );
			}
			catch(Exception se)
			{
				logger.Error(GetType().Name,MethodInfo.GetCurrentMethod().Name,"DAO_00002",se.Message);
				throw (new DaoBaseException("DAO_00002", se));
			}
		}

		//PrimaryKeyを取得する処理
		public override void SetPrimaryKeys()
		{
			try
			{
				base.SetPrimaryKeys();

				////////////////////////////////////////////////
				// ＤＢより取得する情報を作成する。
				//      ＤＢの片方の列名を記述時は以下のように記述する。
				//          AddKey("列名１",FLD_列名１,0010);
				////////////////////////////////////////////////
				OrMapControl mc = MapBuff.GetMapCtrl();
				// ＩＤ is the only key column, so key-based reads and inserts address a single row
				// per ID value. DbControlAccess always uses ID 1.
				mc.AddKey("ＩＤ",FLD_ＩＤ,4,ColType.数値Ｄ);


			}
			catch (Exception e)
			{
				logger.Error(GetType().Name,MethodInfo.GetCurrentMethod().Name,"DAO_00002",e.Message);
				throw (new DaoBaseException("DAO_00002", e));
			}
		}


		//PrimaryKeyの値を取得する処理
		public override void SetPrimaryKeyValues(RecBase rec)
		{
			try
			{
				CTL_DataBaseKanriRec2 Rec = (CTL_DataBaseKanriRec2) rec;
		
				base.SetPrimaryKeyValues(rec);

				////////////////////////////////////////////////
				// レコードより主キーの値を設定する。
				//     mc.AddKeyValueSqlString("列名１",Rec.列名１);　
				////////////////////////////////////////////////
				OrMapControl mc = MapBuff.GetMapCtrl();

				// The key value goes through the same Short setter that SetValues uses for ＩＤ.
				mc.AddKeyValueShort("ＩＤ",Rec.ＩＤ);
			}
			catch(Exception se)
			{
				logger.Error(GetType().Name,MethodInfo.GetCurrentMethod().Name,"DAO_00002",se.Message);
				throw (new DaoBaseException("DAO_00002", se));
			}
		}

		//読み込みを行う。
		public override void GetFields(IDataReader rdr, RecBase rec)
		{
			try
			{
				CTL_DataBaseKanriRec2 Rec = (CTL_DataBaseKanriRec2) rec;
		
				// no advances once per column. For example, if mFieldNo is 0, ＩＤ is read at index
				// 0, 備考 at index 6, and GetAddFields receives 7.
				int no = mFieldNo;

				////////////////////////////////////////////////
				// 構造にて取得した情報の設定を行う
				//      ＤＢの片方の列名を記述時はＲｅｃに対し、以下のように設定を行う
				//          Rec.列名１ = Ctrl.GetFieldSqlString(no++,"列名１");
				////////////////////////////////////////////////

				Ctrl.DReader = rdr;
				Rec.ＩＤ = Ctrl.GetFieldShort(no++,"ＩＤ");
				Rec.局コード = Ctrl.GetFieldStringChar(no++,"局コード");
				Rec.事業所コード = Ctrl.GetFieldStringChar(no++,"事業所コード");
				Rec.支所コード = Ctrl.GetFieldStringChar(no++,"支所コード");
				Rec.サーバタイプ = Ctrl.GetFieldString(no++,"サーバタイプ");
				Rec.国営補助区分 = Ctrl.GetFieldShort(no++,"国営補助区分");
				Rec.備考 = Ctrl.GetFieldString(no++,"備考");
				GetAddFields( rec, no );
				// Clearing DReader releases the control's reference to the caller's reader once
				// the row has been copied.
				Ctrl.DReader = null;
			}
			catch (Exception e)
			{
				logger.Error(GetType().Name, MethodInfo.GetCurrentMethod().Name,"DAO_00002",e.Message);
				throw (new DaoBaseException("DAO_00002", e));
			}
		}
	}
}
