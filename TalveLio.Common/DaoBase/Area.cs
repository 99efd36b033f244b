/*
 * Opens and closes one database area (領域) selected by an area code, using the default DbControl
 * that the shared DbManager holds for that code. The constructors store the code and call Init,
 * which picks which database groups to attach. Open then either attaches local database files for
 * those groups or opens the area on a server, marks the area open, and looks up the site type.
 * After that, table names, record counts and transactions all go through DefCtrl. Most failures
 * are logged and rethrown as DaoBaseException("DAO_00001"), but the open paths let
 * EnvironmentException and DbConnectionException pass unchanged.
 */
using System;
using System.Text;
using System.Data.Common;
using TalveLio.Common.Exceptions;
using TalveLio.Common.DaoAdapter;
using TalveLio.Common.Logging;
using TalveLio.Common.DaoColType;
using TalveLio.Common.Util;
using TalveLio.Common.Const.SysManageCommon;

namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// 共通大領域処理
	/// </summary>
	public class Area
	{
		#region メンバ変数
		/// <summary>
		/// DbManagerクラス
		/// </summary>
		protected DbManager mMgr;
		/// <summary>
		/// OPENフラグ
		/// </summary>
		protected bool mIsOpen;
		/// <summary>
		/// システム系アタッチ
		/// </summary>
		protected bool mSysAttch;
		/// <summary>
		/// 基準系アタッチ
		/// </summary>
		protected bool mStdyAttch;
		/// <summary>
		/// 積算書系アタッチ
		/// </summary>
		protected bool mSksAttch;
		/// <summary>
		/// 業務支援系アタッチ
		/// </summary>
		protected bool mGmtAttch;
		/// <summary>
		/// 外部連動系アタッチ
		/// </summary>
		protected bool mExtAttch;
		/// <summary>
		/// テスト用フラグ
		/// </summary>
		private bool mExceptionFlag;
		/// <summary>
		/// DbControl
		/// </summary>
		private bool mDbCTrlErrMode;
		/// <summary>
		/// 一時テーブルフラグ
		/// </summary>
		protected bool mTempTable;
		/// <summary>
		/// テーブル作成モードフラグ
		/// </summary>
		private bool mNewFlag;
		/// <summary>
		/// 拠点接続なし
		/// </summary>
		private bool mNonDbKyoten;
		/// <summary>
		/// パラメータ情報
		/// </summary>
		protected TableParam mParam = new TableParam();
		/// <summary>
		/// ロガー
		/// </summary>
		protected readonly LogService logger = LogService.GetInstance();
		/// <summary>
		/// メッセージ保持
		/// </summary>
		private StringBuilder mLog = new StringBuilder(300);
		/// <summary>
		/// ルートパス
		/// </summary>
		protected string mRoot = RootPath.Path;
		/// <summary>
		/// 拠点区分 
		/// </summary>
		private DbKyotenType mDbKyoten = DbKyotenType.NotOpen;
		/// <summary>
		/// Set to true by Open when DefCtrl is one of the remote server kinds, and cleared only by
		/// Close on the server path. It decides whether DbKyoten and GetDbKyoten use this
		/// instance's mDbKyoten or the static DbControlArea.DbKyoten.
		/// </summary>
		private bool mRemote;
		/// <summary>
		/// Backing value of 接続先局コード. Nothing else in this class reads or writes it.
		/// </summary>
		private string mDbKyokuCd = "";
		#endregion

		#region 公開メソッド

		/// <summary>
		/// パブリックコンストラクタ(動作領域は除く)
		/// </summary>
		/// <param name="ryoiki">領域区分</param>
		/// <param name="Dousa"></param>
		protected Area(string ryoiki, bool Dousa)
		{
			// Unlike the public constructor, this one does not check for codes "6" and "A", so
			// derived classes can build those areas. The Dousa argument is not read.
			mParam.領域区分 = ryoiki;
			this.Init();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="ryoiki">領域区分</param>
		public Area(string ryoiki)
		{			
			//動作領域の時
			if ( ryoiki.Equals("6") )
			{
				// Code "6" is refused and so is "A" below. The exception is thrown after logging,
				// and no fields are initialised.
				string msg = GetType().Name+"クラスは動作領域を生成できません。DousaArea.GetInstance()を使用してください";
				logger.Error(GetType().Name , System.Reflection.MethodBase.GetCurrentMethod().Name ,"DAO_00002",msg);				
				throw new AdpConnectionException("DAO_00002" , msg);
			}
			// Same refusal as for "6", but for code "A", with a message naming BinArea.
			if ( ryoiki.Equals("A") )
			{
				string msg = GetType().Name+"クラスは実行領域を生成できません。BinArea.GetInstance()を使用してください";
				logger.Error(GetType().Name , System.Reflection.MethodBase.GetCurrentMethod().Name ,"DAO_00002",msg);				
				throw new AdpConnectionException("DAO_00002" , msg);
			}			
			// The code must be in mParam before Init, because Init's switch reads 領域区分 from
			// mParam.
			mParam.領域区分 = ryoiki;
			this.Init();
		}

		/// <summary>
		/// 指定した領域で、Sysアタッチの有無を判定
		/// </summary>
		/// <param name="ryouiki">領域区分</param>
		/// <param name="server">サーバ</param>
		/// <returns></returns>
		public static bool IsSys(string ryouiki,DbServer server)
		{
			// For the local server, the answer is whether the master-group database file exists
			// under RootPath.Path for this area, with year 0. Other servers check for the matching
			// schema instead.
			if ( server == DbServer.Local )
			{
				return FileUtil.IsExistFile(ConstData.GetFolder(RootPath.Path,ryouiki , ConstData.マスタ系 , 0) + PATH_CHAR + ConstData.GetDbFile(ConstData.マスタ系)); 
			}
			// The schema name is built for the master group with year 0 and an empty last
			// argument.
			string schema = ConstData.GetServerSchema(ryouiki , ConstData.マスタ系 , 0 ,"");
			DbControl ctrl = DbManager.GetInstance().GetCtrl(server);
			if ( ctrl == null )
			{
				// A missing control raises a plain Exception, not a DAO exception.
				throw new System.Exception("サーバDBコントロールがnullです");
			}
			return ctrl.IsSchema(schema);
		}

		/// <summary>
		/// Init 領域初期化を行う。
		/// </summary>
		protected void Init()
		{
			try
			{
				// A non-empty ErrMsg on the DbManager singleton means its environment failed to
				// load. That is reported as EnvironmentException, which the catch below rethrows
				// unchanged.
				mMgr = DbManager.GetInstance();
				if (mMgr.ErrMsg.Length != 0)
				{
					logger.Error( GetType().Name , System.Reflection.MethodBase.GetCurrentMethod().Name ,"DAO_00032",mMgr.ErrMsg );				
					throw new EnvironmentException("DAO_00032" , mMgr.ErrMsg );
				}
				// When there is no terminal information, the year and kyoku code keep whatever
				// TableParam starts with.
				if ( mMgr.DbEnv.Tanmatu != null)
				{
					mParam.年度    = mMgr.DbEnv.Tanmatu.DefYear;
					mParam.局コード = mMgr.DbEnv.Tanmatu.KyokuCd;
				}
				// Every flag is cleared first, so a code not listed in the switch attaches
				// nothing. For example, "1" and "T" attach system, estimate and standard; "2" and
				// "4" attach system and standard; "9" attaches only business support.
				this.AttchFlagInit();
				switch (mParam.領域区分) {
					//保存領域
					case "1":
						this.SysAttch      = true;
						this.SksAttch      = true;
						this.StdyAttch     = true;	
						break;
						//体系基準領域
					case "8":
						this.SksAttch      = true;
						break;
						//体系査定領域	
					case "3":
						this.SksAttch      = true;	
						break;
						//局マスタ領域	
					case "2":
						this.SysAttch      = true;	
						this.StdyAttch     = true;
						break;
						//基準単価領域	
					case "4":
						this.SysAttch      = true;
						this.StdyAttch     = true;	
						break;
						//業務支援用
					case "9":
						this.GmtAttch      = true;
						break;
						//外部連動用
					case "E":
						this.ExtAttch      = true;	
						break;
						//一時領域
                    case "T":
                        this.SysAttch = true;
                        this.SksAttch = true;
                        this.StdyAttch = true;
                        break;
					default:
						break;
				}
			}	
			catch (EnvironmentException) {throw;} //環境設定クラスエラーはDAO層のエラーとしない
			catch (Exception e)
			{
				// Any other failure is logged under DAO_00002 and wrapped as DAO_00001 with the
				// original exception inside.
				logger.Error( GetType().Name , System.Reflection.MethodBase.GetCurrentMethod().Name ,"DAO_00002",e.Message );				
				throw new DaoBaseException("DAO_00001" , e);
			}
		}
 
		/// <summary>
		/// アタッチフラグを全て初期化する
		/// </summary>
		public void AttchFlagInit()
		{
			this.SysAttch  = false;
			this.SksAttch  = false;
			this.StdyAttch = false;
			this.GmtAttch  = false;
			this.ExtAttch  = false;
		}

		/// <summary>
		/// このクラスが保有するDbControlを返す
		/// </summary>
		public virtual DbControl DefCtrl
		{
			get
			{
				// The control is looked up from the manager by area code on every access; it is
				// not cached in a field.
				return mMgr.GetDefCtrl(this.領域区分);
			}
		}

		#region プロパティ
		/// <summary>
		/// 統一テーブル条件
		/// </summary>
		public TableParam Param
		{
			get
			{
				return mParam;
			}
			set
			{
				// This replaces the whole parameter object, so later changes through 年度 and 局コード
				// apply to the new object.
				mParam = value;
			}
		}

		/// <summary>
		/// 年度
		/// </summary>
		public short 年度
		{
			get
			{
				return mParam.年度;
			}
			set
			{
				// NendoReAttch runs before the new year is stored, so ReAttch can still read the
				// old year to detach it. For example, changing from 10 to 11 with StdyAttch
				// detaches the year-10 schemas and then attaches the year-11 ones.
				NendoReAttch(value);
				mParam.年度 = value;
			}
		}

		/// <summary>
		/// 領域区分
		/// </summary>
		public string 領域区分
		{
			get
			{
				return mParam.領域区分;
			}
		}

		/// <summary>
		/// 局コード
		/// </summary>
		public string 局コード
		{
			get
			{
				return mParam.局コード;
			}
			set
			{
				mParam.局コード = value; 
			}
		}

		/// <summary>
		/// 接続先局コード
		/// </summary>
		public string 接続先局コード
		{
			get
			{
				return mDbKyokuCd;
			}
			set
			{
				mDbKyokuCd = value;
			}
		}

		/// <summary>
		/// ログメッセージ
		/// </summary>
		public string LogMsg
		{
			get
			{
				// The buffer holds text added by setLog since the last Open, which clears it.
				return mLog.ToString();
			}
		}

		/// <summary>
		/// DbControlエラー制御
		/// </summary>
		public bool DbCTrlErrMode
		{
			get
			{
				return mDbCTrlErrMode;
			}
			set
			{
				mDbCTrlErrMode = value;
			}
		}

		/// <summary>
		/// システム領域をアタッチするかどうか
		/// </summary>
		public bool SysAttch
		{
			get
			{
				return mSysAttch;
			}
			set
			{
				mSysAttch = value;
			}
		}

		/// <summary>
		/// 基準系領域をアタッチするかどうか
		/// </summary>
		public bool StdyAttch
		{
			get
			{
				return mStdyAttch;
			}
			set
			{
				mStdyAttch = value;
			}
		}

		/// <summary>
		/// 積算書系領域をアタッチするかどうか
		/// </summary>
		public bool SksAttch
		{
			get
			{
				return mSksAttch;
			}
			set
			{
				mSksAttch = value;
			}
		}

		/// <summary>
		/// 業務支援系領域をアタッチするかどうか
		/// </summary>
		public bool GmtAttch
		{
			get
			{
				return mGmtAttch;
			}
			set
			{
				mGmtAttch = value;
			}
		}

		/// <summary>
		/// 外部連動系領域をアタッチするかどうか
		/// </summary>
		public bool ExtAttch
		{
			get
			{
				return mExtAttch;
			}
			set
			{
				mExtAttch = value;
			}
		}

		/// <summary>
		/// ルートパス取得・設定
		/// </summary>
		public string Root
		{
			get
			{
				return mRoot;
			}
			set
			{
				mRoot = value;
			}
		}

		/// <summary>
		/// 強制エラー設定
		/// </summary>
		public bool ExceptionFlag
		{
			set
			{
				mExceptionFlag = value;
			}
			get
			{
				return mExceptionFlag;
			}
		}

		/// <summary>
		/// 一時テーブルフラグ
		/// </summary>
		public bool TempTable
		{
			get
			{
				return mTempTable;
			}
		}

		/// <summary>
		/// 拠点区分取得
		/// </summary>
		public DbKyotenType DbKyoten
		{
			get
			{
				// Remote areas keep their own site type; all other areas share the static value in
				// DbControlArea.
				if ( mRemote )
				{
					return mDbKyoten;
				}
				else
				{
					return DbControlArea.DbKyoten;
				}
			}
		}

		/// <summary>
		/// テーブル作成フラグ
		/// </summary>
		public bool NewFlag
		{
			set
			{
				mNewFlag = value;
			}
			get
			{
				return mNewFlag;
			}
		}

		/// <summary>
		/// 拠点接続なし
		/// </summary>
		public bool NonDbKyoten
		{
			get
			{
				return mNonDbKyoten;
			}
			set
			{
				mNonDbKyoten = value;
			}
		}

		#endregion

		/// <summary>
		/// 指定した年度の基準系データベースがあるかどうかを返す。
		/// キー値：年度
		/// </summary>
		/// <param name="nendo">年度</param>
		/// <returns>有：ture、無：false</returns>
		public bool IsKjnNendo(short nendo)
		{
			// For a local DB this checks for the 基礎単価 file in that year's folder under Root. For a
			// server it checks for the year's schema.
			if (DefCtrl.IsLocalDB())
			{
				return FileUtil.IsExistFile(GetFolder(ConstData.基礎単価 , nendo) + PATH_CHAR + ConstData.GetDbFile(ConstData.基礎単価)); 
			}
			else
			{
				string schema = ConstData.GetServerSchema(領域区分  ,ConstData.基礎単価, nendo ,"");
				return DefCtrl.IsSchema(schema); 
			}
		}

		/// <summary>
		/// 領域Openしているかどうかを返す
		/// </summary>
		public bool IsOpen
		{
			get
			{
				// Once true, the flag is returned as is. Otherwise a local DB stays false until
				// Open sets it, a server area asks IsRyoikiOpen and caches the answer, and any
				// exception gives false.
				if (mIsOpen)
				{
					return mIsOpen;
				}
				try
				{
					//DbControlが生成されているか
					if (DefCtrl == null)
					{
						mIsOpen = false;
					}
					else if (!DefCtrl.IsLocalDB())
					{
						mIsOpen = DefCtrl.IsRyoikiOpen(領域区分);
					}
				}
				catch 
				{
					mIsOpen = false;				
				}
				return mIsOpen;
			}
		}

		/// <summary>
		/// トランザクション中かを返す
		/// </summary>
		public bool IsTran
		{
			get
			{
				// This asks DefCtrl, so the answer covers every area that shares that control.
				return DefCtrl.IsTran;
			}		
		}

		/// <summary>
		/// 接続先情報
		/// </summary>
		public virtual ConnectInfo ConnectInfo
		{
			get
			{
				// In this class both accessors throw. A value can only come from an override.
				throw new Exception("実装されていません");
			}
			set 
			{
				throw new Exception("実装されていません");
			}
		}
		#endregion

		#region DBファイル名・スキーマ名取得
		/// <summary>
		/// システム系ＤＢファイル名を返す
		/// </summary>
		protected string SysFile
		{
			get
			{
				// Like the other file and schema properties below, this path is built from the
				// current 年度, so its value changes when the year changes.
				return GetDbFile(ConstData.マスタ系);
			}
		}

		/// <summary>
		/// テンポラリ系ＤＢファイル名を返す
		/// </summary>
		/// <param name="nendo">年度</param>
		/// <returns></returns>
		public virtual string GetTmpDbFile(short nendo)
		{
			// The temporary file sits in the run folder, not under Root.
			return ConstData.GetRunFolder() + PATH_CHAR + ConstData.GetTmpDbFile(nendo);
		}

		/// <summary>
		/// テンポラリ系スキーマ名を返す
		/// </summary>
		protected virtual string TmpSchema
		{
			get
			{
				return ConstData.GetLocalTmpSchema();
			}
		}

		/// <summary>
		/// システム系スキーマ名を返す
		/// </summary>
		protected string SysSchma
		{
			get
			{
				return GetLocalSchma(ConstData.マスタ系);
			}
		}

		/// <summary>
		/// 局民系ＤＢファイル名を返す
		/// </summary>
		private string KjnFile
		{
			get
			{
				return GetDbFile(ConstData.基礎単価);
			}
		}

		/// <summary>
		/// 局民系スキーマ名を返す
		/// </summary>
		private string KjnSchma
		{
			get
			{
				return GetLocalSchma(ConstData.基礎単価);
			}
		}

		/// <summary>
		/// 積算書系ＤＢファイル名を返す
		/// </summary>
		private string SksFile
		{
			get
			{
				return GetDbFile(ConstData.積算書データ);
			}
		}	

		/// <summary>
		/// 積算書系スキーマ名を返す
		/// </summary>
		private string SksSchma
		{
			get
			{
				return GetLocalSchma(ConstData.積算書データ);
			}
		}

		/// <summary>
		/// 業務支援系ＤＢファイル名を返す
		/// </summary>
		protected string GmtFile
		{
			get
			{
				return GetDbFile(ConstData.業務支援);
			}
		}

		/// <summary>
		/// 業務支援系スキーマ名を返す
		/// </summary>
		private string GmtSchma
		{
			get
			{
				return GetLocalSchma(ConstData.業務支援);
			}
		}

		/// <summary>
		/// 外部連動系ＤＢファイル名を返す
		/// </summary>
		private string ExtFile
		{
			get
			{
				return GetDbFile(ConstData.外部連動データ);
			}
		}

		/// <summary>
		/// 外部連動系スキーマ名を返す
		/// </summary>
		private string ExtSchma
		{
			get
			{
				return GetLocalSchma(ConstData.外部連動データ);
			}
		}
		#endregion

		#region ＤＢポインタ取得
		/// <summary>
		/// DbControlを返す
		/// </summary>
		/// <param name="groupId">治山林道区分</param>
		public virtual DbControl GetCtrl(short groupId)
		{
			// Both GetCtrl overloads ignore their arguments here and return DefCtrl.
			return this.DefCtrl;
		}

		/// <summary>
		/// DbControlを返す
		/// </summary>
		/// <param name="groupId">治山林道区分</param>
		/// <param name="nendo">年度</param>
		public virtual DbControl GetCtrl(short groupId , short nendo)
		{
			return this.DefCtrl;
		}

		#endregion
		/// <summary>
		/// フォルダ名を返す
		/// </summary>
		/// <param name="groupId">治山林道区分</param>
		/// <param name="nendo">年度</param>
		/// <returns>フォルダ名</returns>
		public string GetFolder(short groupId , short nendo)
		{
			// The path uses Root, which callers can set to something other than RootPath.Path.
			return ConstData.GetFolder(this.Root , 領域区分 , groupId , nendo);
		}

		/// <summary>
		/// テーブル物理名を返す
		/// </summary>
		/// <param name="tableId">テーブルId</param>
		/// <returns></returns>
		public string GetPhysicalTableName(short tableId)
		{
			// This uses mParam as it is now and has no catch of its own. A failure in GetTableInfo
			// therefore arrives already wrapped as DaoBaseException.
			TableInfo info = GetTableInfo(tableId);
            DbControl ctrl = GetCtrl(info.GroupId);
			return mMgr.GetPhysicalTableName(info , mParam , ctrl.DbSystem ,DbKyoten);			
		}

		/// <summary>
		/// テーブルの論理名を返す
		/// </summary>
		/// <param name="tableId">テーブルId</param>
		/// <returns></returns>
		public string GetName(short tableId)
		{
			return GetTableInfo(tableId).Name;
		}

		/// <summary>
		/// テーブルの表示名を返す
		/// </summary>
		/// <param name="tableId">テーブルId</param>
		/// <returns></returns>
		public string GetDspName(short tableId)
		{
			return GetTableInfo(tableId).DspName;
		}


		/// <summary>
		/// 指定した局コードのテーブル物理名を返す
		/// </summary>
		/// <param name="tableId">テーブルId</param>
		/// <param name="kyokuCd">局コード</param>
		/// <returns>物理テーブル名または物理ＳＱＬ</returns>
		public string GetPhysicalTableName(short tableId , string kyokuCd)
		{
			try
			{
				//局コードが指定したものに変更
				TableParam param = mParam.NewCopy();
				// Working on a copy leaves this area's own kyoku code unchanged.
				param.局コード = kyokuCd;
				return GetPhysicalTableName(tableId , param);
			}
			catch (Exception e)
			{
				logger.Error(GetType().Name , System.Reflection.MethodBase.GetCurrentMethod().Name ,"DAO_00002",e.Message );				
				throw new DaoBaseException("DAO_00001" , e);
			}
		}
		
	
		/// <summary>
		/// 指定した局コードのビュー名を返す
		/// </summary>
		/// <param name="tableId">テーブルId</param>
		/// <param name="kyokuCd">局コード</param>
		/// <returns>物理テーブル名または物理ＳＱＬ</returns>
		public string GetPhysicalViewName(short tableId , string kyokuCd)
		{
			// A view name is resolved exactly like a table name.
			return GetPhysicalTableName(tableId , kyokuCd);
		}
		
		/// <summary>
		/// 局ＤＢに接続しているかを返す
		/// </summary>
		public bool IsKyokuDB()
		{

			// This is true when the terminal's kyoku code is "99" or the site type is KyokuKijyun.
			if ( Tanmatu.GetInstance().KyokuCd.Equals("99") ) 
			{
				return true;
			}

			if ( DbKyoten == DbKyotenType.KyokuKijyun)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 指定したテーブルの局コード付きテーブル名が存在するかを判定する
		/// </summary>
		/// <param name="tableId">テーブルID</param>
		/// <returns>局コード付き：true、結合型：false</returns>
		public bool GetTableNameKyokuCd(short tableId)
		{
			// Uses this area's current kyoku code.
			return GetTableNameKyokuCd(tableId , 局コード);
		}
		
		/// <summary>
		/// 指定した局・テーブルの局コード付きテーブル名が存在するかを判定する
		/// </summary>
		/// <param name="tableId">テーブルID</param>
		/// <returns>局コード付き：true、結合型：false</returns>
		public bool GetTableNameKyokuCd(short tableId , string kyokuCd)
		{
			try
			{
				//局コードが指定したものに変更
				TableParam param = mParam.NewCopy();
				// Again a copy, so only this lookup sees the given kyoku code.
				param.局コード = kyokuCd;
				TableInfo info = GetTableInfo(tableId);           
				DbControl ctrl = GetCtrl(info.GroupId);
				return mMgr.GetTableNameKyokuCd(info , param , ctrl.DbSystem ,DbKyoten);
			}
			catch (Exception e)
			{
				logger.Error(GetType().Name , System.Reflection.MethodBase.GetCurrentMethod().Name ,"DAO_00002",e.Message );				
				throw new DaoBaseException("DAO_00001" , e);
			}
		}
				
		/// <summary>
		/// 指定された局と治山林道区分を渡すと、
		/// テーブル名を検索カテゴリで使用する局コードが返される 
		/// </summary>
		/// <param name="tableId">テーブルＩＤ</param>
		/// <param name="kyokuCd">局コード</param>
		public string GetCatKyokuCd(short tableId , string kyokuCd)
		{
			try
			{
				// The given code is kept when a kyoku-specific table exists. Otherwise the result
				// is "99" for tables in the 基礎単価 group and "00" for all others. For example, a
				// shared 基礎単価 table asked for with code "05" gives "99".
				string kyoku = kyokuCd;
				TableParam param = mParam.NewCopy();
				param.局コード = kyokuCd;
				if (!GetTableNameKyokuCd(tableId , kyokuCd))
				{
					if (GetTableInfo(tableId).GroupId == ConstGroup.基礎単価)
					{
						kyoku = "99";
					}
					else
					{
						kyoku = "00";
					}
				}
				return kyoku;
			}
			catch (Exception e)
			{
				logger.Error(GetType().Name , System.Reflection.MethodBase.GetCurrentMethod().Name ,"DAO_00002",e.Message );				
				throw new DaoBaseException("DAO_00001" , e);
			}
		}

		
		/// <summary>
		/// 指定したテーブルの物理テーブル名を取得する
		/// </summary>
		/// <param name="info">テーブル情報</param>
		/// <returns>物理テーブル名</returns>
		public string GetPhysicalTableName(TableInfo info)
		{
			try
			{
				// The forced test error is raised inside the try, so callers see it as
				// DaoBaseException like any real failure.
				TestException();
				DbControl ctrl = GetCtrl(info.GroupId);
				return mMgr.GetPhysicalTableName(info , mParam , ctrl.DbSystem ,DbKyoten);		
			}
			catch (Exception e)
			{
				logger.Error(GetType().Name , System.Reflection.MethodBase.GetCurrentMethod().Name ,"DAO_00002",e.Message );				
				throw new DaoBaseException("DAO_00001" , e);
			}
		}
	
		/// <summary>
		/// 指定したテーブルの物理テーブル名を取得する
		/// </summary>
		/// <param name="tableId">テーブルＩＤ</param>
		/// <param name="param">パラメータ</param>
		/// <returns>物理テーブル名</returns>
		public string GetPhysicalTableName(short tableId , TableParam param)
		{
			try
			{
				TestException();
				TableInfo info = GetTableInfo(tableId);
                DbControl ctrl = GetCtrl(info.GroupId);
				return mMgr.GetPhysicalTableName(info , param , ctrl.DbSystem ,DbKyoten);		
			}
			catch (Exception e)
			{
				logger.Error(GetType().Name , System.Reflection.MethodBase.GetCurrentMethod().Name ,"DAO_00002",e.Message );				
				throw new DaoBaseException("DAO_00001" , e);
			}
		}
		
		/// <summary>
		/// テーブル情報を返す
		/// </summary>
		/// <param name="tableId">テーブルＩＤ</param>
		public TableInfo GetTableInfo(short tableId)
		{
			try
			{
				TestException();
				TableInfo info = new TableInfo();
				// The manager fills the new TableInfo in place; -1 is passed together with the
				// table id.
				mMgr.GetTableInfo(info , -1 , tableId);
				return info;
			}
			catch (Exception e)
			{
				logger.Error(GetType().Name , System.Reflection.MethodBase.GetCurrentMethod().Name ,"DAO_00002",e.Message );				
				throw new DaoBaseException("DAO_00001" , e);
			}
		}

		/// <summary>
		/// 拠点区分取得
		/// </summary>
		public void GetDbKyoten()
		{
			//未取得＆拠点接続可の場合
			if ( ( DbKyoten == DbKyotenType.NotOpen ) && !NonDbKyoten )
			{
				//拠点情報取得
				var acs = new DbControlAccess(this);				
				// The lookup runs only while the site type is still NotOpen and NonDbKyoten is
				// false. Which NotOpen is checked depends on mRemote.
				var kyoten = acs.GetDbKyotenType();
				acs.ErrMode = mDbCTrlErrMode;
				//レコードあるなら設定
				if(acs.Rec.ＩＤ != 0)
				{
					string loga = "";
					if(mRemote)
					{
						mDbKyoten = kyoten;
						loga = "リモート";
					}
					else
					{
						// Non-remote areas write the shared static value, which changes DbKyoten
						// for every non-remote area.
						DbControlArea.DbKyoten = kyoten;
					}

					//レコードの内容
					acs.RecCopy( acs.Rec , DbControlArea.Rec);

					//ログ
					var msg = new StringBuilder();
					// For a local connection loga stays empty, so the log line starts with the
					// plain label.
					msg.Append("【").Append(loga).Append("ＤＢ管理情報】局=").Append(acs.Rec.局コード);
					msg.Append(",サーバタイプ=").Append(サーバタイプ.サーバタイプ名(acs.Rec.サーバタイプ));
					msg.Append("(").Append(acs.Rec.サーバタイプ).Append(")");
					msg.Append(",国営補助区分=").Append(acs.Rec.国営補助区分);
					msg.Append(",備考=").Append(acs.Rec.備考);
					Trace(ConstLevel.Level5 ,System.Reflection.MethodBase.GetCurrentMethod().Name , msg.ToString());						
				}
			}
		}
        
		/// <summary>
		/// 情報を設定することによってDbControlAreaの情報を再構築する
		/// </summary>
		/// <param name="kyoku">局</param>
		/// <param name="jigtyosyo">事務所</param>
		/// <param name="sisyo">支所</param>
        /// <param name="server">サーバタイプ</param>
        /// <param name="kokueiHojyo">国営補助区分</param>
		/// <param name="bikou">備考</param>
		public virtual void SetDbInfo(string kyoku , string jigtyosyo ,  string sisyo , string server , short kokueiHojyo , string bikou)
		{			
			//拠点情報取得
			DbControlAccess acs = new DbControlAccess(this);
			// The new values are written through DbControlAccess, and then the static site type
			// and record are reloaded. This always uses the static DbControlArea, even for remote
			// areas.
			acs.SetDbInfo(kyoku , jigtyosyo , sisyo , server , kokueiHojyo , bikou);
			DbControlArea.DbKyoten = acs.GetDbKyotenType();
			acs.RecCopy(acs.Rec , DbControlArea.Rec);
		}
        

		/// <summary>
		/// 情報を設定することによってDbControlAreaの情報を再構築する。国営／補助区分、備考
		/// は設定できないので元情報を引き継ぐ
		/// </summary>
		/// <param name="kyoku">局</param>
		/// <param name="jigtyosyo">事務所</param>
		/// <param name="sisyo">支所</param>
		public virtual void SetDbInfo(string kyoku , string jigtyosyo ,  string sisyo)
		{			
			//拠点情報取得
			DbControlAccess acs = new DbControlAccess(this);
			// Server type, 国営補助区分 and 備考 are read from the current record so they carry over
			// unchanged.
			SetDbInfo(kyoku , jigtyosyo , sisyo , acs.Rec.サーバタイプ , acs.Rec.国営補助区分 , acs.Rec.備考);
		}

		#region ユーティリティメソッド
		//**** ユーティリティメソッド **************************************************************************

		/// <summary>
		/// 指定したグループのＤＢファイル名を返す
		/// </summary>
		/// <param name="group">グループＩＤ</param>
		protected string GetDbFile(short group)
		{
			// For example, a group's folder for the current 年度, then PATH_CHAR, then that group's
			// file name.
			return GetFolder(group , 年度) + PATH_CHAR + ConstData.GetDbFile(group);
		}

		/// <summary>
		/// 指定したグループのローカルＤＢスキーマ名を返す
		/// </summary>
		/// <param name="group">グループＩＤ</param>
		/// <returns></returns>
		protected string GetLocalSchma(short group)
		{
			// The schema name combines group, current year and area code, with 0 as the last
			// argument.
			return ConstData.GetLocalSchema(group , 年度 , 領域区分 , 0);
		}
        
		/// <summary>
		/// 指定したテーブルのレコード数を返す
		/// </summary>
		/// <param name="tableId">テーブルＩＤ</param>
		/// <param name="where">検索条件</param>
		public int GetRecordCount(short tableId ,  string where )
		{
			// The table name uses the current kyoku code, and the where text is passed to the
			// control as given.
			string table = GetPhysicalTableName(tableId , 局コード);
			return DefCtrl.GetRecordCount(table,where);
		}

		/// <summary>
		/// 年度が変更された場合の処理
		/// </summary>
		/// <param name="nendo"></param>
		protected virtual void NendoReAttch(short nendo)
		{
			//年度依存の領域が変わったらデタッチ/アタッチする
			if (this.mStdyAttch)
			{
				// Only areas with StdyAttch are reattached, for both the 基礎単価 and 基準データ groups.
				// Business support is not reattached on a year change.
				this.ReAttch(ConstData.基礎単価 , nendo);
				this.ReAttch(ConstData.基準データ , nendo);
			}
		}

		/// <summary>
		/// 指定した治林区分に接続しているローカルＤＢをデタッチ・アタッチを行う
		/// </summary>
		/// <param name="groupId">グループＩＤ</param>
		/// <param name="newNendo">年度</param>
		protected virtual void ReAttch(short groupId , short newNendo)
		{
			try
			{
				TestException();
				DbControl ctrl = null;
				//現在の年度をデタッチ
				if (年度 != 0)
				{
					// With year 0 nothing is treated as attached, so nothing is detached. Server
					// controls are skipped; only local ones detach the schema.
					ctrl = mMgr.GetCtrl(mMgr.GetDefConnect(領域区分 , groupId , this.年度 ));
					if ( ctrl.IsLocalDB())
					{
						ctrl.Detach(GetLocalSchma(groupId));
					}
				}
				//年度をアタッチ
				if (newNendo != 0) 
				{
					// Setting the year to 0 only detaches. A non-zero year attaches that year's
					// file from its folder under the schema for that year.
					ctrl = mMgr.GetCtrl(mMgr.GetDefConnect(領域区分 , groupId , newNendo ));
					if ( ctrl.IsLocalDB() )
					{
						ctrl.Attach(ConstData.GetLocalSchema(groupId , newNendo , 領域区分 , 0) 
							, GetFolder(groupId , newNendo) + ConstDao.PATH_CHAR + ConstData.GetDbFile(groupId));
					}
				}			
			}
			catch (Exception e)
			{
				logger.Error(GetType().Name , System.Reflection.MethodBase.GetCurrentMethod().Name ,"DAO_00002",e.Message );				
				throw new DaoBaseException("DAO_00001" , e);
			}
		}

		/// <summary>
		/// 指定した年度で領域Openを行います。
		/// </summary>
		public virtual void Open()
		{
			// Uses the NewFlag property and the year already in mParam.
			Open(NewFlag , mParam.年度);
		}

		/// <summary>
		/// 指定した年度で領域Openを行います。
		/// </summary>
		/// <param name="nendo">年度</param>
		public virtual void Open(short nendo)
		{
			Open(NewFlag , nendo);
		}

		/// <summary>
		/// 領域Openを行う
		/// </summary>
		/// <param name="newFlag">テーブル作成モード</param>
		/// <param name="nendo">年度</param>
		public virtual void Open(bool newFlag, short nendo)
		{
			string method = System.Reflection.MethodBase.GetCurrentMethod().Name;
			try
			{
				TestException();
				// The log buffer is emptied so LogMsg shows only this open.
				mLog.Remove(0,mLog.Length);
				StringBuilder msg = new StringBuilder();
				// The year is stored first because the file and schema properties below read it.
				mParam.年度 = nendo;
				// Opening again only logs a warning; the attach steps still run.
				if (mIsOpen)
				{
					logger.Warn( GetType().Name , method , "既にOPNE済みです。" );
				}

				//ローカルＤＢかどうか
				if (DefCtrl.IsLocalDB())
				{
					// On a local DB, standard and business support data need a year. For example,
					// area "2" opened with year 0 throws here.
					if ( StdyAttch || GmtAttch )
					{
						if ( nendo == 0 )
						{
							string errMsg = "基準系および業務支援データは年度の指定が必要です ";
							throw new DaoBaseException("DAO_00002" , errMsg );
						}
					}
					
                    // Groups are attached in this order: system, estimate, external, then standard
                    // and business support only when the year is non-zero. Only the estimate group
                    // uses the missing-file warning.
                    msg.Append("ローカルＤＢアタッチ ");
					//システム系アタッチ
					msg.Append( LocalOpen(SysAttch , SysFile , SysSchma , newFlag , 0 ,false, "マスタ系") );
					//積算書系アタッチ
					msg.Append( LocalOpen(SksAttch , SksFile , SksSchma , newFlag , 0 ,true, "積算書") );
					//外部連動系アタッチ
					msg.Append( LocalOpen(ExtAttch , ExtFile , ExtSchma , newFlag , 0 ,false , "外部連動") );
					//核年度があるときのみアタッチ
					if ( nendo != 0)
					{
						msg.Append( LocalOpen(StdyAttch , KjnFile , KjnSchma , newFlag , nendo , false , "基準系"));
						msg.Append( LocalOpen(GmtAttch , GmtFile , GmtSchma , newFlag , nendo , false , "業務支援"));
                    }
					Trace(ConstLevel.Level5 , method , msg.ToString());
				}
				else
				{
					// A server area is opened through the control. The connection text is logged,
					// with its password masked, only when DebguConnectLog is set.
					DefCtrl.OpenRyoiki(this);
                    if (DefCtrl.DebguConnectLog)
                    {
                        msg.Append("サーバＤＢ接続（" ).Append( MaskConnectString(DefCtrl.DbConnectString));
                        if (DefCtrl.CommandTimeout != 0)
                        {
                            msg.Append(" CommandTimeout=" ).Append( DefCtrl.CommandTimeout).Append("s");
                        }
                        if (DefCtrl.ConnectionTimeout != 0)
                        {
                            msg.Append(" ConnectionTimeout=" ).Append( DefCtrl.ConnectionTimeout).Append("s");
                        }
                        msg.Append(")");
                        setLog(msg.ToString());
                        Trace(ConstLevel.Level5 , method , msg.ToString());
                    }
					// Only these five server kinds set mRemote. This method never sets it back to
					// false.
					if (
						DefCtrl.DbServer == DbServer.RemoteServer   
						|| DefCtrl.DbServer == DbServer.RemoteServer2
						|| DefCtrl.DbServer == DbServer.RemoteServer3
						|| DefCtrl.DbServer == DbServer.RemoteGmtServer
						|| DefCtrl.DbServer == DbServer.RemoteGmtServer2 
						)
					{
						mRemote = true;
					}
				}
				// The area is marked open before the site lookup, so if that lookup fails the
				// error is wrapped while mIsOpen is already true.
				mIsOpen = true;
				// 拠点区分取得
				GetDbKyoten();

			}
			catch(EnvironmentException){throw;}
			catch(DbConnectionException){throw;}
			catch (Exception e)
			{
				logger.Error(GetType().Name , method ,"DAO_00002",e.Message );				
				throw new DaoBaseException("DAO_00001" , e);
			}
		}	
	
		/// <summary>
		/// ローカルＤＢのOpenを行う
		/// </summary>
		/// <param name="attch">生成フラグ</param>
		/// <param name="dbname">DB名</param>
		/// <param name="schma">スキーマ</param>
		/// <param name="newFlag">新規フラグ</param>
		/// <param name="nendo">年度</param>
		/// <param name="notDB">DB存在しない場合true</param>
		/// <param name="msg">領域名</param>
		private string LocalOpen(bool attch, string dbname, string schma, bool newFlag, short nendo , bool notDB , string msg)
		{
			string method = System.Reflection.MethodBase.GetCurrentMethod().Name;
			try
			{
				string log = "";
				// When the flag is off, nothing is attached and an empty log fragment is returned.
				if (!attch)
				{
					return log;
				}

				// In create mode a missing file is created before it is attached.
				if (newFlag && !UtilDao.IsExistFile(dbname))
				{
					DefCtrl.Create(dbname);
				}

				// With notDB, a missing file only logs a warning and Attach is still called.
				if ( notDB && !System.IO.File.Exists(dbname) )
				{
					logger.Warn( GetType().Name , method , "領域OPEN:" + dbname + "がみつからないため、アタッチできません。" );
				}
			
				DefCtrl.Attach(schma, dbname);
                // The returned fragment names the area and the file, and Open appends it to its
                // trace line.
                log = "(" + msg + "=" + dbname + ")　 ";
				return log;
			}
			catch (Exception e)
			{
				logger.Error(GetType().Name , method ,"DAO_00002",e.Message );				
				throw new DaoBaseException("DAO_00001" , e);
			}
		}
	
		/// <summary>
		/// 一時領域ローカルＤＢのOpenを行う
		/// </summary>
		/// <param name="newFlag"></param>
		/// <param name="nendo"></param>
		protected void TempOpen(bool newFlag, short nendo , bool clear)
		{
			string method = System.Reflection.MethodBase.GetCurrentMethod().Name;
			try
			{
				// The temporary file is chosen by year. The file is only prepared when the area is
				// not open yet: clear deletes and recreates it, otherwise it is created only if
				// missing. The attach call runs every time.
				string dbFile = GetTmpDbFile(nendo);
			
				System.Text.StringBuilder msg = new StringBuilder();
				mParam.年度 = nendo;
				//ローカルＤＢかどうか
				if (DefCtrl.IsLocalDB())
				{
					if (!mIsOpen)
					{
						if (clear)
						{
							//既存のファイルを削除
							if (UtilDao.IsExistFile(dbFile))
							{								
                                FileUtil.DeleteFile(dbFile);
							}
							//dbFileを新規作成
							DefCtrl.Create(dbFile);
						}
						else
						{							
							if (!UtilDao.IsExistFile(dbFile))
							{
								//dbFileを新規作成
								DefCtrl.Create(dbFile);
							}
						}
					}
					DefCtrl.Attach(TmpSchema, dbFile, false);
					msg.Append("ローカル一時領域ＤＢアタッチ ");
					msg.Append("スキーマ=" ).Append( ConstData.GetLocalTmpSchema());
					msg.Append("ＤＢファイル=" ).Append( dbFile);
					Trace(ConstLevel.Level5 , method , msg.ToString());
				}
				else
				{
					// On a server the temporary area opens like a normal one, and the masked
					// connection text is always logged.
					DefCtrl.OpenRyoiki(this);
					//接続文字列の取得
					msg.Append("サーバＤＢ接続（").Append( MaskConnectString(DefCtrl.DbConnectString)).Append(")");
					setLog(msg.ToString());
					Trace(ConstLevel.Level5 , method , msg.ToString());
				}
				// As in Open, the area is marked open before the site lookup.
				mIsOpen = true;

				//拠点情報取得
				GetDbKyoten();
			}
			catch(EnvironmentException){throw;}
			catch(DbConnectionException){throw;}
			catch (Exception e)
			{
				logger.Error(GetType().Name , method ,"DAO_00002",e.Message );				
				throw new DaoBaseException("DAO_00001" , e);
			}
		}

		/// <summary>
		/// リモート用DB接続
		/// </summary>
		public virtual void ServerDynamicOpen()
		{
		}

		/// <summary>
		/// 指定した年度で領域の追加アタッチを行います。
		/// </summary>
		/// <param name="nendo">年度</param>
		public virtual void Attach(short nendo)
		{
			// A follow-up attach never creates files.
			Attach(false , nendo);
		}

		/// <summary>
		/// 領域の追加アタッチを行う
		/// </summary>
		/// <param name="newFlag">テーブル作成モード</param>
		/// <param name="nendo">年度</param>
		public virtual void Attach(bool newFlag, short nendo)
		{
			try
			{
				TestException();
				string msg = "";
				// The year is stored without NendoReAttch, so an earlier year's schema is not
				// detached here. Only a local DB with a non-zero year attaches the 基準系 file;
				// servers do nothing.
				mParam.年度 = nendo;
				//ローカルＤＢかどうか
				if (DefCtrl.IsLocalDB())
				{
					//核年度があるときのみアタッチ
					if ( nendo != 0)
					{
						if (newFlag && !UtilDao.IsExistFile(KjnFile))
						{
							DefCtrl.Create(KjnFile);
						}
						DefCtrl.Attach(KjnSchma , KjnFile);
						msg += ",基準系="+KjnFile;
					}
				}
			}
			catch(EnvironmentException){throw;}
			catch(DbConnectionException){throw;}
			catch (Exception e)
			{
				logger.Error(GetType().Name , System.Reflection.MethodBase.GetCurrentMethod().Name ,"DAO_00002",e.Message );				
				throw new DaoBaseException("DAO_00001" , e);
			}
		}

		/// <summary>
		/// トランザクションを開始する
		/// </summary>
		public virtual void Begin()
		{
			try
			{
				TestException();
				// The transaction belongs to DefCtrl, which is shared by areas that use the same
				// control.
				DefCtrl.Begin();
			}
			catch (Exception e)
			{
				logger.Error(GetType().Name , System.Reflection.MethodBase.GetCurrentMethod().Name ,"DAO_00002",e.Message );				
				throw new DaoBaseException("DAO_00001" , e);
			}
		}

		/// <summary>
		/// コミットを行う
		/// </summary>
		public virtual void Commit()
		{
			try
			{
				TestException();
				// The commit also goes through the shared DefCtrl.
				DefCtrl.Commit();
			}
			catch (Exception e)
			{
				logger.Error(GetType().Name , System.Reflection.MethodBase.GetCurrentMethod().Name ,"DAO_00002",e.Message );				
				throw new DaoBaseException("DAO_00001" , e);
			}
		}

		/// <summary>
		/// ロールバックを行う
		/// </summary>
		public virtual void Rollback()
		{
			try
			{
				TestException();
				// The rollback also goes through the shared DefCtrl.
				DefCtrl.Rollback();
			}
			catch (Exception e)
			{
				logger.Error(GetType().Name , System.Reflection.MethodBase.GetCurrentMethod().Name ,"DAO_00002",e.Message );				
				throw new DaoBaseException("DAO_00001" , e);
			}
		}
			
		/// <summary>
		/// 領域を閉じる
		/// </summary>
		public virtual void Close()
		{
			try
			{
				// Closing an area that is not open does nothing.
				if (!mIsOpen)
				{
					return;
				}
				//プロセスサーバ領域名
				string ryouikiName = ConstData.GetRyouikiName(this.領域区分);
				if (DefCtrl.IsLocalDB())
				{
					// A local DB detaches the schema named after the area from the Local control.
					mMgr.GetCtrl(DbServer.Local).Detach(ryouikiName);
				}
				else
				{
					// On a server, the remote flag and the per-instance site type are reset so the
					// next Open looks them up again.
					DefCtrl.CloseRyoiki(this);
					mRemote = false;
					mDbKyoten = DbKyotenType.NotOpen;
				}
				mIsOpen = false;
			}
			catch (Exception e)
			{
				// Errors are only logged and never thrown. On failure mIsOpen stays true.
				logger.Error(GetType().Name , System.Reflection.MethodBase.GetCurrentMethod().Name ,"DAO_00002",e.Message );				
			}
			return;
		}

		/// <summary>
		/// トレース
		/// </summary>
		/// <param name="level">レベル</param>
		/// <param name="msg">メッセージ</param>
		protected void Trace(short level , string method , string msg)
		{
			// The message is sent at debug level, with Level1 and the given level passed to the
			// logger.
			logger.Debug( ConstLevel.Level1 , level , GetType().Name , method , msg );
		}

		/// <summary>
		/// ログメッセージの設定
		/// </summary>
		/// <param name="msg">メッセージ</param>
		private void setLog(string msg)
		{
			// Each entry ends with CRLF, so LogMsg gives one line per entry.
			mLog.Append(msg);
			mLog.Append("\r\n");
		}

		/// <summary>
		/// 接続文字列のパスワードを伏せる
		/// </summary>
		/// <param name="connectString">接続文字列</param>
		private static string MaskConnectString(string connectString)
		{
			try
			{
				// The builder parses the text into key-value pairs. Password and Pwd values are
				// replaced with asterisks. Text that cannot be parsed gives an empty string, so
				// the raw text is never returned.
				DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
				builder.ConnectionString = connectString;
				foreach (string key in new string[] { "Password", "Pwd" })
				{
					if (builder.ContainsKey(key))
					{
						builder[key] = "*****";
					}
				}
				return builder.ConnectionString;
			}
			catch (Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// 例外テスト
		/// </summary>
		protected void TestException()
		{
			// While ExceptionFlag is true, every method that calls this fails before doing any
			// work.
			if (mExceptionFlag)
			{
				throw new Exception("テスト用エラー強制発生");
			}
		}
		#endregion
		#region 定数
		/// <summary>
		/// The separator used between folder and file names in every path built here.
		/// </summary>
		private static readonly string PATH_CHAR = ConstDao.PATH_CHAR;
		#endregion
	}
}
