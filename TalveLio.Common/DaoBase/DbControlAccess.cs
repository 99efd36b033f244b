/*
 * Reads and writes the single row with ID 1 in the control table for one Area. GetDbKyotenType
 * classifies the connected server from that row's ServerTyp, KyokuCd and KokueiHojyoKbn columns,
 * using a hand-built parameterised SELECT. SetDbInfo builds a record, which Set inserts only when
 * no row with ID 1 exists yet. GetServerKytenKey returns the 局コード, 事業所コード and 支所コード codes, taken
 * from the terminal settings for local databases and from the row otherwise. Each method works
 * through the area's DefCtrl connection, and failures are logged and rethrown as DaoBaseException
 * DAO_00002.
 */
using TalveLio.Common.DaoAdapter;
using TalveLio.Common.DaoLog;
using TalveLio.Common.Logging;
using System;
using System.Data;
using System.Text;

namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// ｸﾗｽ :DB管理テーブルアクセスクラス
	/// <p>
	/// DESCRIPTION :DB管理テーブルから情報を取得する
	/// </p>
	/// </summary>

	public class DbControlAccess
	{
		/// <summary>ＥＲＲモードを取得、設定する</summary>
		///<value>ＥＲＲモード(true:ＥＲＲモード fase:障害モード無)</value>
		public bool ErrMode
		{
			// ErrMode only changes how GetDbKyotenType handles a failed or empty read of the
			// control row.
			set
			{
				mErrMode = value;
			}
			get
			{
				return mErrMode;
			}
		}

		/// <summary>管理レコードを取得する</summary>
		///<value>管理レコード</value>
		public CTL_DataBaseKanriRec2 Rec
		{
			get
			{
				return mRec;
			}
		}

		/// <summary>ロガークラスのインスタンスを取得する</summary>
		///<value>ロガー</value>
		private readonly LogService logger = LogService.GetInstance();
		/// <summary>
		/// GetDbKyotenType resets and refills this record on each call, and the Rec property
		/// exposes it.
		/// </summary>
		private CTL_DataBaseKanriRec2 mRec = new CTL_DataBaseKanriRec2();
		private bool mErrMode = false;
		/// <summary>
		/// Every read and insert in this class targets the control row with this key.
		/// </summary>
		public const int ＩＤ = 1;
		private Area mArea;
		/// <summary>
		/// 領域を指定してインスタンスを初期化する
		/// </summary>
		/// <param name="area">領域</param>
		public DbControlAccess(Area area)
		{
			mArea = area;
		}

		/// <summary>
		/// データベース局タイプを取得する
		/// </summary>
		internal DbKyotenType GetDbKyotenType()
		{
			// Normal is returned for non-server connections, for a tolerated read failure in
			// ErrMode, and when ServerTyp is not "1".
			DbKyotenType kyotenType = DbKyotenType.Normal;
			try
			{
				mRec.Initialize();

				DbControl ctrl = mArea.DefCtrl;
				// Only the Server, RemoteServer, RemoteServer2 and RemoteServer3 connections query
				// the table. Every other DbServer value returns Normal without touching the
				// database.
				if (ctrl.DbServer != DbServer.Server && ctrl.DbServer != DbServer.RemoteServer && ctrl.DbServer != DbServer.RemoteServer2 && ctrl.DbServer != DbServer.RemoteServer3)
				{
					return kyotenType;
				}

				if (!ctrl.IsOpen())
				{
					throw new Exception("データベース管理テーブルアクセス：Openされていません。");
				}

				// 管理テーブルオブジェクトを作る
				CTL_DataBaseKanriTable2 obj = new CTL_DataBaseKanriTable2(mArea);

				// 物理テーブル名を取得する
				DbManager dbmgr = DbManager.GetInstance();
				TableInfo tblInfo = new TableInfo();
				tblInfo = mArea.GetTableInfo(obj.TableId);
				// A copy of the area's Param is used so that setting 領域区分 to "1" does not alter
				// the area itself. The name is always resolved as DbKyotenType.Normal.
				TableParam tableParam = this.mArea.Param.NewCopy();
				tableParam.領域区分 = "1";
				string KanriTableName = dbmgr.GetPhysicalTableName(tblInfo, tableParam, mArea.DefCtrl.DbSystem, DbKyotenType.Normal);
				obj.MapBuff.SetTableName(KanriTableName);

				mRec.ＩＤ = ＩＤ;
				bool ret = false;
				try
				{
					//-------------------------------------------------------------------
					// Read
					//-------------------------------------------------------------------
					StringBuilder sbSql = new StringBuilder();
					sbSql.Append("SELECT ");
					// The column order in this SELECT fixes the reader indexes 0, 1 and 2 used
					// below.
					sbSql.Append(string.Format("ServerTyp")).Append(",");
					sbSql.Append(string.Format("KyokuCd")).Append(",");
					sbSql.Append(string.Format("KokueiHojyoKbn")).Append(" ");
					// FROM
					sbSql.Append(" FROM ");
					sbSql.Append(KanriTableName).Append(" WHERE ");
					// The parameter name uses the connection's ParamSign prefix. For example, if
					// ParamSign were "@", the condition would read Id=@IdKey; and AddParameter
					// would bind @IdKey to 1.
					sbSql.Append(string.Format("Id")).Append("=" + ctrl.ParamSign + "IdKey;");

					CommandAdapter cmd = ctrl.Command(sbSql.ToString());
					cmd.AddParameter(ctrl.ParamSign + "IdKey", mRec.ＩＤ);
					using (IDataReader rdr = ctrl.ExecuteReader(cmd))
					{
						ctrl.DReader = rdr;
						// Only the first row is used, and ret records whether any row was found.
						while (rdr.Read())
						{
							mRec.サーバタイプ = ctrl.GetFieldString(0, "ServerTyp");
							mRec.局コード = ctrl.GetFieldStringChar(1, "KyokuCd");
							mRec.国営補助区分 = ctrl.GetFieldShort(2, "KokueiHojyoKbn");
							ret = true;
							break;
						}
						rdr.Dispose();
						ctrl.DReader = null;
					}
					//-------------------------------------------------------------------
					if (!ret)
					{
						// レコードなし
						throw new Exception("データベース管理テーブル(CTL_DataBaseKanriTable)　ＩＤ＝1が見つかりません。");
					}
				}
				catch (Exception e)
				{
					// In ErrMode, any read failure, including a missing row, is logged as a
					// warning and the method returns Normal. Otherwise the exception goes to the
					// outer catch and becomes DAO_00002.
					if (this.ErrMode)
					{
						string msg = "データベース管理テーブルに障害が発生しました。強制的に通常サーバとします。 " + e.Message;
						logger.Warn(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
						return kyotenType;
					}
					else
					{
						throw e;
					}
				}
				// ServerTyp must be "1" for any result other than Normal. KyokuCd "99" gives
				// KyokuKijyun and "98" gives BriladexKijyun, and these codes are checked before
				// the 国営補助区分 test. For example, KyokuCd "05" with 国営補助区分 1 gives DantaiKijyun,
				// while "05" with 0 stays Normal.
				if (mRec.サーバタイプ.Equals("1"))
				{
					if (mRec.局コード.Equals("99"))
					{
						kyotenType = DbKyotenType.KyokuKijyun;
					}
					else if (mRec.局コード.Equals("98"))
					{
						kyotenType = DbKyotenType.BriladexKijyun;
					}
					else if (mRec.国営補助区分.Equals((short)1))
					{
						kyotenType = DbKyotenType.DantaiKijyun;
					}
				}

				obj.Dispose();
				return kyotenType;
			}
			catch (Exception e)
			{
				logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,"DAO_00002",e.Message);
				throw (new DaoBaseException("DAO_00002", e));
			}
		}

		/// <summary>
		/// データベース情報の書き込み
		/// </summary>
		internal void SetDbInfo(string kyoku, string jigtyosyo, string sisyo, string server, short kokueiHojyo, string bikou)
		{
			// ＩＤ is left unset here because Set assigns it just before inserting.
			CTL_DataBaseKanriRec2 Rec = new CTL_DataBaseKanriRec2();
			Rec.局コード = kyoku;
			Rec.事業所コード = jigtyosyo;
			Rec.支所コード = sisyo;
			Rec.国営補助区分 = kokueiHojyo;
			Rec.備考 = bikou;
			Rec.サーバタイプ = server;

			Set(Rec);
		}

		/// <summary>
		/// レコードの内容を複写する
		/// </summary>
		internal void RecCopy(CTL_DataBaseKanriRec2 inRec, CTL_DataBaseKanriRec2 outRec)
		{
			// Every field except ＩＤ is copied, so outRec keeps its own key.
			outRec.局コード = inRec.局コード;
			outRec.支所コード = inRec.支所コード;
			outRec.事業所コード = inRec.事業所コード;
			outRec.国営補助区分 = inRec.国営補助区分;
			outRec.備考 = inRec.備考;
			outRec.サーバタイプ = inRec.サーバタイプ;
		}

		//------------------------------------------------------------------------------------------
		#region DB管理情報設定
		/// <summary>
		/// 管理テーブル更新
		/// </summary>
		private void Set(CTL_DataBaseKanriRec2 rec)
		{
			try
			{
				DbControl ctrl = mArea.DefCtrl;

				// For a local database, nothing is written and no error is raised.
				if (ctrl.IsLocalDB())
				{
					// ローカルDB
					return;
				}

				if (!ctrl.IsOpen())
				{
					throw new Exception("データベース管理テーブルアクセス：管理領域Openされていません。");
				}

				// 管理テーブルオブジェクトを作る
				CTL_DataBaseKanriTable2 obj = new CTL_DataBaseKanriTable2(mArea);
				CTL_DataBaseKanriRec2 recKanri = new CTL_DataBaseKanriRec2();

				string KanriTableName = obj.GetKanriTableName("1");
				obj.MapBuff.SetTableName(KanriTableName);

				// 管理情報取り出し
				recKanri.ＩＤ = ＩＤ;
				// An existing row is left unchanged: a row is only inserted when the read finds
				// none, and no update is issued.
				if (obj.Read(recKanri) == 0)
				{
					// 登録 
					rec.ＩＤ = ＩＤ;
					obj.Insert(rec);
				}

				obj.Dispose();
			}
			catch (Exception e)
			{
				logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,"DAO_00002",e.Message);
				throw (new DaoBaseException("DAO_00002", e));
			}
		}
		#endregion

		//------------------------------------------------------------------------------------------

		#region サーバ用局コードの取得
		/// <summary>
		///　サーバ用局コードの取得 
		/// </summary>
		public KyotenKey GetServerKytenKey()
		{
			try
			{
				DbControl ctrl = mArea.DefCtrl;
				Tanmatu tanmatu = mArea.DefCtrl.DbEnv.Tanmatu;
				KyotenKey key = new KyotenKey();
				key.局コード = tanmatu.KyokuCd;
				key.事業所コード = tanmatu.JigyosyoCd;
				key.支所コード = tanmatu.ShisyoCd;

				bool localdb = false;
				// MachineType 3 always counts as local, and 2 counts as local only when the
				// connection is a local DB. Type 1 and any other value take the database path.
				switch (tanmatu.MachineType)
				{
					case 3:
						localdb = true;
						break;
					case 2:
						if (ctrl.IsLocalDB())
						{
							localdb = true;
						}
						break;
					case 1:
						break;
				}

				if (localdb)
				{
					return key;
				}

				if (!ctrl.IsOpen())
				{
					throw new Exception("データベース管理テーブルアクセス：管理領域がOpenされていません。");
				}

				// 管理テーブルオブジェクトを作る
				CTL_DataBaseKanriTable2 obj = new CTL_DataBaseKanriTable2(mArea);
				CTL_DataBaseKanriRec2 rec = new CTL_DataBaseKanriRec2();

				string KanriTableName = obj.GetKanriTableName("1");
				obj.MapBuff.SetTableName(KanriTableName);
				// If the table structure does not match the class, an error is logged and the
				// terminal's codes are returned instead of throwing.
				if (!obj.CheckClassStruct(false))
				{
					string msg = "ＤＢ管理テーブルの構造が正しくない";
                    logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
					return key;
				}

				// 管理情報取り出し
				rec.ＩＤ = ＩＤ;
				// Unlike the structure check, a missing control row is fatal here and surfaces as
				// DAO_00002.
				if (obj.Read(rec) == 0)
				{
					throw new Exception("データベース管理テーブルアクセス：管理レコードがありません。");
				}
				obj.Dispose();

				// The row's codes replace the terminal values that were pre-filled into key.
				key.局コード = rec.局コード;
				key.事業所コード = rec.事業所コード;
				key.支所コード = rec.支所コード;
				return key;
			}
			catch (Exception e)
			{
                logger.Error(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw (new DaoBaseException("DAO_00002", e));
			}
		}
		#endregion
	}
}
