/*
 * Builds and holds the process-wide environment for database access: terminal information,
 * connection definitions, system user, connection information and login information. The first
 * GetInstance call creates it in InitInstance in a fixed order: root path, Tanmatu, optional debug
 * deletion of cached binary files, DbConfig, SysUser, DbConnectInfo with the terminal attached,
 * then LoginEnv. Any failure there is logged and rethrown as DaoBaseException DAO_00032. Dispose
 * and End tear the parts down and clear the static instance, so the next GetInstance builds it
 * again.
 */
using System;

using TalveLio.Common.Logging;
using System.Reflection;
using TalveLio.Common.Exceptions;
using TalveLio.Common.DaoBase;
using TalveLio.Common.Util;

namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// ｸﾗｽ :データベース入出力環境情報管理
	/// <p>
	/// DESCRIPTION :データベースパラメータ、端末情報、ログイン情報、システム情報、、
	///				ＤＢ接続情報、エラー情報を元にＤＢ入出力を管理する
	/// </p>
	/// </summary>
	public class DbEnv
	{
		/// <summary>ロガークラスのインスタンスを取得する</summary>
		///<value>ロガー</value>
		private static readonly LogService logger = LogService.GetInstance();

		/// <summary>
		/// These three public fields are not assigned anywhere in this class.
		/// </summary>
		public short SqlTraceLevel;
		public short InfoOutLevel;
		public int ConnectTimeOut;

		//ﾌﾟﾛﾊﾟﾃｨ宣言部

		/// <summary>ＤＢ接続定義情報を取得、設定する</summary>
		///<value>ＤＢ接続定義情報</value>
		public DbConfig DbConfig {
			get; internal set;
		}
		/// <summary>システムユーザ情報を取得、設定する</summary>
		///<value>システムユーザ情報</value>
		public TalveLio.Common.SysUser.SystemUser SysUser {
			get; private set;
		}
		/// <summary>ＤＢ接続情報情報を取得、設定する</summary>
		///<value>ＤＢ接続情報情報</value>
		public DbConnectInfo DbConnectInfo {
			get; private set;
		}
		/// <summary>
		/// ＤＢ接続情報設定する
		/// </summary>
		/// <param name="info"></param>
		public void SetDbConnectInfo(DbConnectInfo info)
		{
			// The static DbConnectInfo instance is replaced first and then read back, so this
			// property and the static instance refer to the same object.
			DbConnectInfo.SetInstance(info);
			this.DbConnectInfo = TalveLio.Common.DaoBase.DbConnectInfo.GetInstance();
		}
		/// <summary>端末情報を取得、設定する</summary>
		///<value>端末情報</value>
		public Tanmatu Tanmatu {
			get; private set;
		}
		/// <summary>ログイン情報情報を取得、設定する</summary>
		///<value>ログイン情報情報</value>
		public LoginEnv LoginEnv {
			get; private set;
		}
		/// <summary>
		/// オンライン区分を取得する（引数が不要な場合ストアドを使用するため。ログインクラスの定義意外では使用しない）
		/// </summary>
		/// <returns></returns>
		public OnLineMode OnLine
		{
			get
			{
				// Before InitInstance has run, or after Dispose, LoginEnv is null and this getter
				// throws NullReferenceException.
				return LoginEnv.OnLine;
			}
		}

		/// <summary>直前エラーメッセージを取得、設定する</summary>
		///<value>直前エラーメッセージ</value>
		public string ErrMsg
		{
			set
			{
				this.mErrMsg = value;
			}
			get
			{
				return this.mErrMsg;
			}
		}
		private string mErrMsg = "";

		private DbEnv()
		{
		}

		/// <summary>
		/// インスタンスを取得する
		/// </summary>
		/// <returns></returns>
		public static DbEnv GetInstance()
		{
			return GetInstance(ApplicationType.Normal);
		}

		/// <summary>
		/// インスタンスを取得する
		/// </summary>
		/// <returns></returns>
		public static DbEnv GetInstance(ApplicationType applType)
		{
			if (mDbEnv == null)
			{
				InitInstance(applType);
			}
			return mDbEnv;
		}
		/// <summary>
		/// After SetInstance, GetInstance returns the supplied object without running InitInstance.
		/// </summary>
		internal static void SetInstance(DbEnv obj)
		{
			mDbEnv = obj;
		}
		/// <summary>
		/// ｼﾝｸﾞﾙﾄﾝｲﾝｽﾀﾝｽを生成する
		/// </summary>
		/// <returns></returns>
		public static DbEnv NewInstance()
		{
			// The new instance has every property null and is not registered until it is passed to
			// SetInstance.
			return new DbEnv();
		}

		/// <summary>
		/// InitInstance copies this value into DbConnectInfo.DbgProxy, so it only takes effect if
		/// it is set before the first GetInstance call.
		/// </summary>
		public static bool DbgProxy
		{
			get
			{
				return mDbgProxy;
			}
			set
			{
				mDbgProxy = value;
			}
		}

		private static DbEnv mDbEnv = null;
		private static bool mDbgProxy = false;
		/// <summary>
		/// ｲﾝｽﾀﾝｽを初期化
		/// </summary>
		private static void InitInstance(ApplicationType applType)
		{
			try
			{
				mDbEnv = new DbEnv();
				RootPath.SetPath();
				mDbEnv.Tanmatu = Tanmatu.GetInstance(applType);

				// The terminal's debug string can request SYS_LOAD and LOGIN_LOAD. Both are
				// ignored for the Install, ServerInstall and NonDB application types.
				string debugStr = RunDebug.GetDebugString(mDbEnv.Tanmatu);
				// ﾃﾞﾊﾞｯｸﾞ 
				if ((debugStr.IndexOf("SYS_LOAD") >= 0) && (applType != ApplicationType.Install) && (applType != ApplicationType.ServerInstall) && (applType != ApplicationType.NonDB))
				{
					string binSys = ConstData.GetBinFolder() + ConstDao.PATH_CHAR + "TalveLio.Common.SysUser.sys";
					// Each binary file is deleted only when its XML source exists. For DbConfig,
					// this makes DbConfig.InitInstance find the binary missing and rebuild it from
					// the XML through Compile.
					if (System.IO.File.Exists(System.IO.Path.ChangeExtension(ConstData.GetCnfFolder() + ConstDao.PATH_CHAR + "TalveLio.Common.SysUser.sys", "xml")))
					{
						del(binSys);
					}
					string binDB = ConstData.GetBinFolder() + ConstDao.PATH_CHAR + "TalveLio.Common.DbConfig.sys";
					if (System.IO.File.Exists(System.IO.Path.ChangeExtension(ConstData.GetCnfFolder() + ConstDao.PATH_CHAR + "TalveLio.Common.DbConfig.sys", "xml")))
					{
						del(binDB);
					}
				}
				if ((debugStr.IndexOf("LOGIN_LOAD") >= 0) && (applType != ApplicationType.Install) && (applType != ApplicationType.ServerInstall) && (applType != ApplicationType.NonDB))
				{
					string binLogin = ConstData.GetLoginFolder() + ConstDao.PATH_CHAR + "Login.dat";
					string binLoginBach = ConstData.GetBinFolder() + ConstDao.PATH_CHAR + "LoginBach.dat";
					// Both login files are deleted without checking for an XML source. The
					// connection-info binary below is deleted only when its XML exists.
					del(binLogin);
					del(binLoginBach);
					string binDbInfo = ConstData.GetRunFolder() + ConstDao.PATH_CHAR + "TalveLio.Common.DbConnectInfo.dat";
					if (System.IO.File.Exists(System.IO.Path.ChangeExtension(ConstData.GetCnfFolder() + ConstDao.PATH_CHAR + "TalveLio.Common.DbConnectInfo.dat", "xml")))
					{
						del(binDbInfo);
					}
				}

				// コンフィグ
				mDbEnv.DbConfig = DbConfig.GetInstance();
				// 端末情報 
				if (mDbEnv.Tanmatu.WebServerConnect)
				{
					// The switch from Npgsql to Http changes the shared DbConfig entries in memory
					// only; the files on disk are not touched.
					foreach (var item in mDbEnv.DbConfig.Item)
					{
						if (item.DbSystem == DbSystem.Npgsql)
						{
							item.DbSystem = DbSystem.Http;
                        }
                    }
				}
				// システムログイン情報
				mDbEnv.SysUser = TalveLio.Common.SysUser.SystemUser.GetInstance(ConstData.GetBinFolder(), ConstData.GetCnfFolder());
				// ＤＢ接続情報
				DbConnectInfo.DbgProxy = mDbgProxy;
				// DbgProxy is assigned to DbConnectInfo first so that it is in place when
				// GetInstance creates that instance.
				mDbEnv.DbConnectInfo = DbConnectInfo.GetInstance(applType);
				mDbEnv.DbConnectInfo.SetTanmatuInfo(mDbEnv.Tanmatu);
				// ログイン情報
				mDbEnv.LoginEnv = LoginEnv.GetInstance(applType);
			}
			catch (Exception e)
			{
				string msg = Properties.Resources.DB_CONFIG_CONSTRUCTION_FAILURE + " " + e.Message;
				logger.Error("DbEnv", MethodInfo.GetCurrentMethod().Name,"DAO_00032",msg);
				throw (new DaoBaseException("DAO_00032", msg, e));
			}
		}

		private static void del(string file)
		{
			FileUtil.DeleteFile(file, true);
		}

		/// <summary>
		/// インスタンスの終了処理を行う
		/// </summary>
		public virtual void Dispose()
		{
			// Each part is disposed before the references are cleared. DbConfig.Dispose only drops
			// DbConfig's own cached static instance.
			if (SysUser != null)
			{
				SysUser.Dispose();
			}
			if (Tanmatu != null)
			{
				Tanmatu.Dispose();
			}
			if (LoginEnv != null)
			{
				LoginEnv.Dispose();
			}
			if (DbConnectInfo != null)
			{
				DbConnectInfo.Dispose();
			}
			if (DbConfig != null)
			{
				DbConfig.Dispose();
			}
			SysUser = null;
			DbConnectInfo = null;
			Tanmatu = null;
			LoginEnv = null;
			// The static instance is cleared even when Dispose is called on an instance that was
			// never registered.
			mDbEnv = null;
		}

		/// <summary>
		/// インスタンスを削除する
		/// </summary>
		public static void End()
		{
			// End works through each part's static End and does not need a live DbEnv.
			// DbConfig.End disposes the cached config only if one exists.
			TalveLio.Common.SysUser.SystemUser.End();
			Tanmatu.End();
			LoginEnv.End();
			DbConnectInfo.End();
			DbConfig.End();
			mDbEnv = null;
		}
	}
}
