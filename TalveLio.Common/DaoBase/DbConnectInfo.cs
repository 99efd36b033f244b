/*
 * Holds the database connection settings as a lazily created static instance. That instance is
 * read from a binary settings file, or is a blank object when the file is missing. InitInstance
 * picks the file path by application type. In debug mode it first rebuilds that file from an XML
 * source or copies it from the config folder, and it may load a Proxy that rewrites addresses.
 * Load and Save use BinaryFormatter or XmlSerializer, and binary files keep their string fields
 * encrypted through Cnvert. The Get…ConnectInfo methods build descriptors from the selected entry
 * Def, with non-empty template values taking precedence, then pass them through the proxy.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

using TalveLio.Common.DaoAdapter;
using TalveLio.Common.DaoLog;
using TalveLio.Common.DaoColType;
using TalveLio.Common.Exceptions;
using TalveLio.Common.SysUser;
using TalveLio.Common.Logging;
using TalveLio.Common.Util;

namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// 接続情報定義ファイルクラス
    /// </summary>
    [Serializable()]
    public class DbConnectInfo
    {
		/// <summary>	
		/// デバックモード名
		/// </summary>
		public const string DEBUG_MODE              = "DEBUG_CONNECT";
		public const string DEBUG_CONNECTLOG        = "DEBUG_CONNECTLOG";
		/// <summary>
		/// When this name appears in the debug string, InitInstance also logs the proxy's Print
		/// output after the proxy loads.
		/// </summary>
		public const string DEBUG_PROXYLOG          = "DEBUG_PROXYLOG";

		/// <summary>	
		/// ＩＰ変換用ｸﾗｽ
		/// </summary>
		private static Proxy mProxy = null;

        /// <summary>	
        /// インスタンス
        /// </summary>
        private static DbConnectInfo mMyObj = null;            //接続情報

		// ログ
		private static readonly LogService logger = LogService.GetInstance();

		/// <summary>
		/// XMLFile chooses between CONNECT_NORMAL in the run folder and CONNECT_NORMAL_IN in the
		/// config folder, and InitInstance loads the chosen file.
		/// </summary>
		private static string CONNECT_NORMAL          = ConstData.GetRunFolder() + ConstDao.PATH_CHAR + "TalveLio.Common.DbConnectInfo.dat";
        private static string CONNECT_BATCH           = ConstData.GetRunFolder() + ConstDao.PATH_CHAR + "DbConnectInfoBach.dat";
        /// <summary>
        /// In debug mode the XML source is this path with its extension changed to .xml, and the
        /// file itself is the copy source when that XML is absent.
        /// </summary>
        private static string CONNECT_NORMAL_IN       = ConstData.GetCnfFolder() + ConstDao.PATH_CHAR + "TalveLio.Common.DbConnectInfo.dat";
        /// <summary>
        /// Static and set true only when InitInstance loaded an existing file, so IsConnectFile
        /// reports the same value on every instance, including ones built by NewInstance.
        /// </summary>
        private static bool mConnectFile              = false;
        /// <summary>
        /// Read once inside InitInstance, so it only has an effect if it is set before the first
        /// GetInstance call.
        /// </summary>
        private static bool mDbgProxy                 = false;
        /// <summary>
        /// Index into mId that Def reads. The ConnectNo setter keeps it within the list bounds, and
        /// it starts at entry 0.
        /// </summary>
        private short mConenctNo                      = 0;				   //0=通常DB        1=切替時用DB

        //--------------------------------------------------------
        // プロパティ
        //--------------------------------------------------------
        //外部接続情報
		public string 外部接続サービス名              { get; set; }
		public string 外部接続ユーザID                { get; set; }
		public string 外部接続パスワード              { get; set; }

        //業務支援情報
        public string 業務支援塗替DB名                { get; set; }
		public string 業務支援IP                      { get; set; }
		public string 業務支援サーバ名                { get; set; }
		public string 業務支援ポート番号              { get; set; }

        //接続情報リスト
        private List<DbConnectItem> mId               = new List<DbConnectItem>();
        /// <summary>
        /// Print treats entry 0 as the normal connection and any later entries as switch-over
        /// connections, and SetTanmatuInfo copies addresses from entry 0 into entry 1.
        /// </summary>
        public List<DbConnectItem> Id                 { get { return mId; } set { mId = value; } }

        //すべてのひも付き情報
        [XmlIgnore]
        public DbConnectItem Def {
            get {
				// Catches both an empty list and an index past the end. With no entries, Count - 1
				// is -1, which is below the default index 0, so this logs and throws instead of
				// letting the list indexer fail.
				if (mId.Count - 1 < mConenctNo) {
					String log = "接続情報取得に失敗しました。（DbConnectInfo.datが読み込まれていない）DbConnectItem Count=0";
					logger.Error("DbConnect", MethodBase.GetCurrentMethod().Name, "DAO_00001", log);
					throw new Exception(log);
				}
                return mId[mConenctNo];
            }
        }
        /// <summary>
        /// Xmlファイルで設定されたか		
        /// </summary>
        [XmlIgnore]
        public bool IsConnectFile{
            get { return mConnectFile; }
        }
        //BATCHジョブで動作対象のポインタ保存用
        [XmlIgnore]
        public short ConnectNo{
            get { return mConenctNo; }
            internal set { 
                // Out-of-range values are dropped silently. With two entries, setting 2 or -1
                // leaves the previous index in place.
                if(value >= 0 && value < mId.Count){
                    mConenctNo = value;
                }
            }
        }
        // テーブル空間情報
        /// <summary>
        /// DNSL基準のリスト
        /// </summary>
        private List<DbTableSpace> m基準TableSpace    = new List<DbTableSpace>();
        public List<DbTableSpace> 基準TableSpace      { get { return m基準TableSpace; } set { m基準TableSpace = value; } }
        /// <summary>
        /// 積算のリスト
        /// </summary>
        private List<DbTableSpace> m積算TableSpace    = new List<DbTableSpace>();
        public List<DbTableSpace> 積算TableSpace      { get { return m積算TableSpace; } set { m積算TableSpace = value; } }

        /// <summary>
        /// 業務支援のリスト
        /// </summary>
        private List<DbTableSpace> m業務支援TableSpace = new List<DbTableSpace>();
        public List<DbTableSpace> 業務支援TableSpace  { get { return m業務支援TableSpace; } set { m業務支援TableSpace = value; } }

        /// <summary>
        /// This default remains when a loaded file does not supply a value. GetConnectInfo does not
        /// read either timeout, and Print only displays them.
        /// </summary>
        private int mリモートタイムアウト = 20;
        public int リモートタイムアウト
        {
            get { return mリモートタイムアウト; }
            set { mリモートタイムアウト = value; }
        }
        private int mローカルタイムアウト = 10;
        public int ローカルタイムアウト
        {
            get { return mローカルタイムアウト; }
            set { mローカルタイムアウト = value; }
        }
        /// <summary>
        /// IP変換ﾃﾞﾊﾞｯｸ		
        /// </summary>
		[XmlIgnore]
		public static bool DbgProxy {
            get { return mDbgProxy; }
            set { mDbgProxy = value; }
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        private DbConnectInfo()
		{
		}

		/// <summary>	
		/// シングルタンインスタンス取得
		/// </summary>
		public static DbConnectInfo GetInstance()
        {
            // Only the first call loads anything, and it uses ApplicationType.Normal. Every later
            // call returns the cached object, whatever file it came from.
            if (mMyObj == null) {
                InitInstance(ApplicationType.Normal);            
            }
            return mMyObj;
        }
		/// <summary>	
		/// シングルタンインスタンス設定
		/// </summary>
		public static void SetInstance(DbConnectInfo obj)
        {
            // Replaces the cached object. Passing null makes the next GetInstance load again.
            mMyObj = obj;
        }
		/// <summary>	
		/// シングルタンインスタンス取得
		/// </summary>
		public static DbConnectInfo GetInstance(ApplicationType applType)
        {
            // applType only matters on the first call. Once an instance is cached, the argument is
            // ignored.
            if (mMyObj == null) {
                InitInstance(applType);            
            }
            return mMyObj;
        }
		/// <summary>	
		/// 新規インスタンス生成
		/// </summary>
		public static DbConnectInfo NewInstance()
        {
            // Initialize sets every string to empty rather than null, so later Length checks and
            // Cnvert can run on a blank object.
            DbConnectInfo info = new DbConnectInfo();
            info.Initialize();
            return info;
        }
		/// <summary>	
		/// アプリケーションタイプより情報を初期化
		/// </summary>
		private static void InitInstance(ApplicationType applType)
		{
			String meth = MethodBase.GetCurrentMethod().Name;
			String path = XMLFile(applType);
			try {

				string debug = ""; 
			
				// Install, ServerInstall and NonDB never read the debug string. debug stays empty,
				// so neither the file preparation nor the DEBUG_MODE check below the switch fires
				// for them, although DbgProxy can still enable the proxy.
				switch (applType) {
					case ApplicationType.Install:
					case ApplicationType.ServerInstall:
					case ApplicationType.NonDB:
						break;
					default:
						// ｱﾌﾟﾘ以外はﾃﾞﾊﾞｯｸﾓｰﾄﾞでのみ動作
						debug = RunDebug.GetDebugString(); 
						// Debug mode prepares the target file before it is read. An XML source
						// beside the config file is compiled into the target; otherwise the
						// config-folder file is copied over it.
						if (debug.IndexOf(DEBUG_MODE) >= 0) {
							// 開発研究用ﾎﾟｲﾝﾄ
							string srcFile = Path.ChangeExtension(CONNECT_NORMAL_IN, "xml");
							if (File.Exists(srcFile)) {
								Compile(srcFile, path);
							} else {
								String lowerInFile = CONNECT_NORMAL_IN.ToLower();
								String lowerPath = path.ToLower();
								// The comparison ignores letter case and skips the copy when the
								// source and target are the same file, as they are for types that
								// XMLFile maps to the config folder.
								if (!lowerInFile.Equals(lowerPath))
								{
									FileUtil.CopyFile(CONNECT_NORMAL_IN, path);
								}
							}
						}
						break;
				}
				// The proxy is loaded when the debug string contains DEBUG_MODE or when DbgProxy
				// is set. A Load failure is only logged, and mProxy keeps its previous value.
				if (debug.IndexOf(DEBUG_MODE) >= 0 || DbgProxy) {
					// ﾌﾟﾛｷｼ機能
					// ｱﾌﾟﾘ以外はﾃﾞﾊﾞｯｸﾓｰﾄﾞでのみ動作
					try
					{
						mProxy = Proxy.Load();

						if (mProxy != null)
						{
							logger.Warn("DbConnect", meth, "★ＩＰ変換機能(Proxy.xml)開始..DEBUG_CONNECT=ON");
							if (debug.IndexOf(DEBUG_PROXYLOG) >= 0)
							{
								logger.Warn("DbConnect", meth, mProxy.Print());
							}
						}
					}
					catch (Exception e)
					{
						string message = "Proxyエラー " + e.Message;
						logger.Error("DbConnect", meth, "DAO_00001", message);
					}
				}

				// DbConnectInfo.datが検査
				if (File.Exists(path)) {
					mMyObj = Load(path, true);
					mConnectFile = true;
				} else {
					mMyObj = NewInstance();
				}
			} catch (Exception e){
				// Any failure above, including one from Compile or Load, is logged with the file
				// path and rethrown as DaoBaseException DAO_00001.
				string message = string.Format(TalveLio.Common.DaoBase.Properties.Resources.DB_CONFIG_READ_FAILURE, path) + " " + e.Message;
				logger.Error("DbConnect", MethodBase.GetCurrentMethod().Name, "DAO_00001", message);
				throw new DaoBaseException("DAO_00001", message, e);
			}
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            // Clears settings and lists only. The timeouts and mConenctNo keep their current
            // values.
            業務支援塗替DB名 = "";
            業務支援IP = ""; 
            業務支援サーバ名 = ""; 
            業務支援ポート番号 = "";

            外部接続サービス名 = "";
            外部接続ユーザID = ""; 
            外部接続パスワード = "";

            m基準TableSpace.Clear();
            m積算TableSpace.Clear();
            m業務支援TableSpace.Clear();
            mId.Clear();
        }

		/// <summary>
		/// 接続情報ファイルパスをアプリケーションタイプより判定
		///	接続情報のファイル読込みパスになっているので設定変更する場合は注意！！
		/// </summary>
		public static string XMLFile(ApplicationType applType)
		{
			// Batch, Login, Install, Recover and ServerInstall read the copy in the config folder.
			// Every other type, including Normal, reads the run-folder copy.
			bool inFolder = true;
			String file = CONNECT_NORMAL;
			switch (applType) {
				case ApplicationType.Batch:
				case ApplicationType.Login:
				case ApplicationType.Install:
				case ApplicationType.Recover:
				case ApplicationType.ServerInstall:
					break;
				default :
					inFolder = false;
					break;
			}
			if (inFolder) {
				file = CONNECT_NORMAL_IN;
			}

			return file;
		}

        /// <summary>
        /// 解放
        /// </summary>
        public void Dispose()
        {
            // Clears only the static cache. This object's data is untouched, and the next
            // GetInstance loads a new one.
            mMyObj = null;
        }

		/// <summary>
		/// 終了
		/// </summary>
		public static void End()
		{
			if (mMyObj != null)
			{
				mMyObj.Dispose();
			}
		}

        // ファイル操作

        /// <summary>
        /// ファイルのコンパイル
        /// </summary>
        ///<param name="inFile">DbConnectInfo.xml</param>
        ///<param name="outFile">DbConnectInfo.dat</param>
        public static void Compile(string inFile, string outFile)
        {
			try {
				// A missing input file is skipped silently. Otherwise the plain XML is read, the
				// old output is deleted, and an encrypted binary file is written.
				if (File.Exists(inFile)) {
					DbConnectInfo obj = Load(inFile, false);
					FileUtil.DeleteFile(outFile);
					Save(obj, outFile, true);
				}
            } catch (Exception e) {
				logger.Error("DbConnect", MethodBase.GetCurrentMethod().Name, "DAO_00001", e.Message);
				throw new DaoBaseException("DAO_00001", e);
			}
        }

        // ファイル操作
        /// <summary>
        /// ファイルの読込み
        /// </summary>
        ///<param name="file">TalveLio.Common.DbConnectInfo.dat</param>
        public static DbConnectInfo Load(string file, bool binary)
        {
            try {
                DbConnectInfo obj = null;

                // The binary flag picks the format: BinaryFormatter for the .dat form,
                // XmlSerializer for the XML form.
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read)) {
                    if (binary) {
                        BinaryFormatter bf = new BinaryFormatter();
                        obj = (DbConnectInfo)bf.Deserialize(fs);
                    } else {
                        XmlSerializer xs = new XmlSerializer(typeof(DbConnectInfo));
                        obj = (DbConnectInfo)xs.Deserialize(fs);
                    }
                    fs.Close();
                }

                // Only the binary form holds encrypted strings, so the XML form is returned as
                // read.
                if (binary) {
                    Decrypt(obj);
                }
                return obj;

            } catch (Exception e) {
				string message = string.Format(TalveLio.Common.DaoBase.Properties.Resources.DB_CONNECT_READ_FAILURE, file) + " " + e.Message;
				logger.Error("DbConnect", MethodBase.GetCurrentMethod().Name, "DAO_00001", message);
				throw new DaoBaseException("DAO_00001", message, e);
            }
        }

        /// <summary>
        /// ファイルの保存
        /// </summary>
        ///<param name="obj">接続情報</param>
        ///<param name="saveFile">保存先ファイル</param>
        public static void Save(DbConnectInfo obj,string saveFile,bool binary) {

			try {
                if (binary) {
                    // Crypt changes obj in place. The finally block below decrypts it again so the
                    // caller's object holds plain values after the save, whether or not the write
                    // succeeded.
                    Crypt(obj);
                }
            } catch (Exception e) {
				string message = "暗号化失敗 接続情報が壊れた可能性があります。" + e.Message;
				logger.Error("DbConnect", MethodBase.GetCurrentMethod().Name, "DAO_00001", message);
				throw new DaoBaseException("DAO_00001", message, e);
			}

			// Clears the read-only attribute so FileMode.Create can truncate and overwrite an
			// existing file.
			FileUtil.RemoveReadonlyAttribute(saveFile);
			try {
				using (FileStream fs = new FileStream(saveFile, FileMode.Create)) {
					if (binary) {
						BinaryFormatter bf = new BinaryFormatter();
						bf.Serialize(fs, obj);
					} else {
						XmlSerializer xs = new XmlSerializer(typeof(DbConnectInfo));
						xs.Serialize(fs, obj);
					}
					fs.Close();
				}
			} catch (Exception e) {
                // Deletes a partly written file so a later Load does not read a truncated file.
                if (File.Exists(saveFile)) {
                    File.Delete(saveFile);
                }

                string message = string.Format(TalveLio.Common.DaoBase.Properties.Resources.DB_CONNECT_WRITE_FAILURE, saveFile) + " " + e.Message;
                logger.Error("DbConnect", MethodBase.GetCurrentMethod().Name, "DAO_00001", message);
				throw new DaoBaseException("DAO_00001", message, e);

			} finally {
                if (binary) {
                    Decrypt(obj);
                }
            }
        }

        /// <summary>
        /// メンバー暗号化
        /// </summary>
        private static void Crypt(DbConnectInfo obj)
        {
			Cnvert(true, obj);
        }

        /// <summary>
        /// メンバー復号
        /// </summary>
        private static void Decrypt(DbConnectInfo obj)
        {
			Cnvert(false, obj);
        }

		/// <summary>
		/// メンバー暗号化・復号
		/// </summary>
		private static string FldCvd(bool flg, string value)
		{
			// Encrypting strips "***" before UtilDao.Crypt, and decrypting strips it again after
			// UtilDao.Decrypt. The marker therefore never survives a save and load.
			if (flg) {
				return UtilDao.Crypt(Dbg(value));
			} else { 
				return Dbg(UtilDao.Decrypt(value));
			}
		}

		/// <summary>
		/// デバックポスト削除
		/// </summary>
		public static string Dbg(String str) {
			// Removes every occurrence of "***", for example "***5432" becomes "5432". A null
			// argument throws NullReferenceException.
			return str.Replace("***","");
		}

		/// <summary>
		/// メンバー変換
		/// </summary>
		private static void Cnvert(bool cryptFlag, DbConnectInfo obj)
		{
			// Applies the same direction to every listed string on the object and on each entry.
			// 業務支援サーバ名, the timeouts, and each entry's IP and server-name fields are not passed
			// through FldCvd.
			obj.外部接続サービス名 = FldCvd(cryptFlag, obj.外部接続サービス名);
			obj.外部接続ユーザID = FldCvd(cryptFlag, obj.外部接続ユーザID);
			obj.外部接続パスワード = FldCvd(cryptFlag, obj.外部接続パスワード);
            obj.業務支援塗替DB名 = FldCvd(cryptFlag, obj.業務支援塗替DB名);

            obj.業務支援IP = FldCvd(cryptFlag, obj.業務支援IP);
            obj.業務支援ポート番号 = FldCvd(cryptFlag, obj.業務支援ポート番号);

            foreach (DbConnectItem itm in obj.mId)
            {
                itm.DB名 = FldCvd(cryptFlag, itm.DB名);
                itm.DBポート番号 = FldCvd(cryptFlag, itm.DBポート番号);
                itm.コントロールポート番号 = FldCvd(cryptFlag, itm.コントロールポート番号);
                itm.業務支援DB名 = FldCvd(cryptFlag, itm.業務支援DB名);

				itm.ユーザグループ = FldCvd(cryptFlag, itm.ユーザグループ);
				itm.通常ユーザID = FldCvd(cryptFlag, itm.通常ユーザID);
				itm.通常パスワード = FldCvd(cryptFlag, itm.通常パスワード);
				itm.運用ユーザID = FldCvd(cryptFlag, itm.運用ユーザID);
				itm.運用パスワード = FldCvd(cryptFlag, itm.運用パスワード);
				itm.管理者ユーザID = FldCvd(cryptFlag, itm.管理者ユーザID);
				itm.管理者パスワード = FldCvd(cryptFlag, itm.管理者パスワード);
				itm.キャッシュユーザID = FldCvd(cryptFlag, itm.キャッシュユーザID);
				itm.キャッシュパスワード = FldCvd(cryptFlag, itm.キャッシュパスワード);
				itm.サービスユーザID = FldCvd(cryptFlag, itm.サービスユーザID);
				itm.サービスパスワード = FldCvd(cryptFlag, itm.サービスパスワード);

                itm.キャッシュフォルダー = itm.キャッシュフォルダー;
			}
		}

		/// <summary>
		/// 端末設定を更新
		/// </summary>
		public void SetTanmatuInfo(Tanmatu tm)
		{
			// With no entries there is nothing to update, and the method returns before touching
			// the terminal data.
			if (mId.Count < 1) {
				return;
			}

			// Entry 0 takes the terminal's addresses and any debug overrides, and the returned
			// text is non-empty only when an override was applied.
			string log = SetTanmatuInfo(Id[0], tm);

			if (mId.Count > 1) {
				// The switch-over entry gets the same server, IP, DB port and DB name as entry 0.
				// Its credentials and control port keep their own values.
				Id[1].DB接続IP           = Id[0].DB接続IP;
				Id[1].DBサーバ名         = Id[0].DBサーバ名;
				Id[1].コントロールIP     = Id[0].コントロールIP;
				Id[1].コントロールサーバ名 = Id[0].コントロールサーバ名;
				Id[1].DBポート番号       = Id[0].DBポート番号;
				Id[1].DB名               = Id[0].DB名;
			}

			if (log.Length != 0) {
				logger.Warn("DbConnect", MethodBase.GetCurrentMethod().Name, log);
			}
		}
		/// <summary>
		/// 端末設定を更新
		/// </summary>
		public static string SetTanmatuInfo(DbConnectItem id, Tanmatu tm)
		{
			StringBuilder sb = new StringBuilder();

			// Addresses and server names are always overwritten. Ports are replaced only when the
			// terminal supplies a value other than "".
			id.コントロールIP       = tm.ServerIp;
			id.コントロールサーバ名 = tm.ServerName;
			id.DB接続IP             = tm.DbServerIp;
			id.DBサーバ名           = tm.DbServerName;
			if (tm.DbPort != "") {
				id.DBポート番号         = tm.DbPort;
			}
			if (tm.SockPort != "") {
				id.コントロールポート番号 = tm.SockPort;
			}

			string debug = RunDebug.GetDebugString(tm);
			if (debug.IndexOf(DEBUG_MODE) >= 0) {
				// Null debug fields are turned into "" so the Dbg calls and Length checks below do
				// not throw.
				if (tm.DebugPort == null) {
					tm.DebugPort = "";
				}
				if (tm.DebugDbName == null) {
					tm.DebugDbName = "";
				}
				if (tm.DebugIp == null) {
					tm.DebugIp = "";
				}
				string debugPort       = Dbg(tm.DebugPort);
				string debugDbName     = "";
				string debugIkouDbName = "";
				string debugNames      = Dbg(tm.DebugDbName);
				if (debugNames != "") {
					// "name" sets only DB名, while "a,b" sets DB名 to a and 業務支援DB名 to b. Parts
					// after the second comma are ignored.
					string[] parameter = debugNames.Split(',');
					if (parameter.Length < 2) {
						debugDbName = debugNames;
					} else {
						debugDbName     = parameter[0];
						debugIkouDbName = parameter[1];
					}
				}
				string debugIp         = tm.DebugIp;
				// At least one override must be non-empty for any change or log text to be
				// produced.
				if (debugPort.Length != 0 ||
					debugDbName.Length != 0 ||
					debugIp.Length != 0 ||
					debugIkouDbName.Length != 0 ) {

					if (debugPort.Length != 0) {
						id.DBポート番号         = debugPort;
					}
					if (debugDbName.Length != 0) {
						id.DB名                 = debugDbName;
					}
					if (debugIkouDbName.Length != 0) {
						id.業務支援DB名         = debugIkouDbName;
					}
					// One debug IP redirects both the database address and the control address.
					if (debugIp != null && debugIp.Length != 0) {
						id.DB接続IP             = debugIp;
						id.コントロールIP       = debugIp;
					}
					string warn = "";
					// A socket port starting with "*" is used as the control port after Dbg, for
					// example "***7000" becomes "7000".
					if (tm.SockPort.Length > 0 && tm.SockPort.Substring(0, 1).Equals("*")) {
						id.コントロールポート番号 = Dbg(tm.SockPort);
						warn = ",ｺﾝﾄﾛｰﾗﾎﾟｰﾄ番号=" + id.コントロールポート番号;
					}

					sb.Append("DEBUG_CONNECT指定あり・・");
					sb.Append("ﾃﾞﾊﾞｯｸ機能作動：DB名,DBﾎﾟｰﾄ番号は端末設定の内容に書き換えられました。");
                    // The log shows the raw terminal values, so any "***" markers appear as
                    // entered rather than as applied.
                    string dbName = tm.DebugDbName;
                    string port = tm.DebugPort;
                    sb.Append("DB名=").Append(dbName);
                    sb.Append(",DBﾎﾟｰﾄ番号=").Append(port);

                    sb.Append(",DBIP=").Append(tm.DebugIp);
					sb.Append( warn );
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// 接続情報を表示
		/// </summary>
		public string Print()
		{

			// Only the first entry is printed with the top-level settings and timeouts. Values are
			// printed as currently held, which after a binary Load is the decrypted text.
			StringBuilder msg = new StringBuilder();
			msg.Append("【接続情報】\n");
			DbConnectInfo mstr = this;

			int i = 1;
			foreach (DbConnectItem itm in mstr.mId)
			{
				if (i == 1) {
					msg.Append("<通常>\n");
				} else {
					msg.Append("<切替用>\n");
				}
				msg.Append("No=")                .Append(itm.No)                 .Append("\n");
				msg.Append("識別=")              .Append(itm.接続識別)             .Append("\n");
				msg.Append("ＤＢ接続IP=")        .Append(itm.DB接続IP)           .Append("\n");
				msg.Append("ＤＢサーバ名=")      .Append(itm.DBサーバ名)         .Append("\n");
				msg.Append("ＤＢ名=")            .Append(itm.DB名)              .Append("\n");
				msg.Append("ＤＢポート番号=")    .Append(itm.DBポート番号)       .Append("\n");
				msg.Append("コントロールIP=")    .Append(itm.コントロールIP)     .Append("\n");
				msg.Append("コントロールサーバ名=")   .Append(itm.コントロールサーバ名).Append("\n");
				msg.Append("コントロールポート番号=") .Append(itm.コントロールポート番号).Append("\n");
                msg.Append("業務支援DB名=") .Append(itm.業務支援DB名).Append("\n");

                if (i == 1)
				{
					msg.Append("業務支援塗替DB名=").Append(mstr.業務支援塗替DB名).Append("\n");
					msg.Append("業務支援IP=")      .Append(mstr.業務支援IP).Append("\n");
					msg.Append("業務支援サーバ名=") .Append(mstr.業務支援サーバ名).Append("\n");
					msg.Append("業務支援ポート番号=").Append(mstr.業務支援ポート番号).Append("\n");
					msg.Append("外部接続サービス名=").Append(mstr.外部接続サービス名).Append("\n");
					msg.Append("外部接続ユーザID=") .Append(mstr.外部接続ユーザID).Append("\n");
					msg.Append("外部接続パスワード=").Append(mstr.外部接続パスワード).Append("\n");
					msg.Append("リモートタイムアウト=").Append(mstr.リモートタイムアウト).Append("\n");
					msg.Append("ローカルタイムアウト=").Append(mstr.ローカルタイムアウト).Append("\n");
				}

				msg.Append("ユーザグループ=")    .Append(itm.ユーザグループ)   .Append("\n");
				msg.Append("通常ユーザID=")      .Append(itm.通常ユーザID)     .Append("\n");
				msg.Append("通常パスワード=")    .Append(itm.通常パスワード)   .Append("\n");
				msg.Append("運用ユーザID=")      .Append(itm.運用ユーザID)     .Append("\n");
				msg.Append("運用パスワード=")    .Append(itm.運用パスワード)   .Append("\n");
				msg.Append("キャッシュユーザID=").Append(itm.キャッシュユーザID).Append("\n");
				msg.Append("キャッシュパスワード=").Append(itm.キャッシュパスワード).Append("\n");
				msg.Append("キャッシュフォルダー=").Append(itm.キャッシュフォルダー).Append("\n");
				msg.Append("サービスユーザID=")  .Append(itm.サービスユーザID) .Append("\n");
				msg.Append("サービスパスワード=").Append(itm.サービスパスワード).Append("\n");
				i++;
			}

			return msg.ToString();
		}

		//--------------------------------------------------------
		// DB接続変換
		//--------------------------------------------------------
		/// <summary>
		/// 切替用ＤＢ接続情報（リモート）取得
		/// </summary>
		/// <param name="remote">ログイン選択</param>
		/// <returns>接続情報</returns>
		public ConnectInfo GetRemoteConnectInfo(ConnectInfo remote)
		{
			// Uses the RemoteGmtServer case, so remote must be non-null and its fields readable
			// for Length checks.
			return GetConnectInfo(ConnectNo, remote, DbServer.RemoteGmtServer);
		}

		//--------------------------------------------------------
		// コネクション文字列
		//--------------------------------------------------------
		/// <summary>
		/// 接続情報取得
		/// </summary>
		/// <returns>接続情報</returns>
		public ConnectInfo GetConnectInfo()
		{
			// The Server case never reads remote, so null is passed.
			return GetConnectInfo(ConnectNo, null, DbServer.Server);
		}
		/// <summary>
		/// 接続情報取得
		/// </summary>
		/// <param name="no">接続No</param>
		/// <returns>接続情報</returns>
		public ConnectInfo GetConnectInfo(Int16 no, ConnectInfo remote, DbServer server)
		{
			ConnectInfo info = new ConnectInfo();

			// An empty list throws DaoBaseException here, before Def would throw its plain
			// Exception.
			if (mId.Count < 1) {
				string log = "接続情報が取得(Load)されていません。";
				logger.Error("DbConnect", MethodBase.GetCurrentMethod().Name, "DAO_00001", log);
				throw new DaoBaseException("DAO_00001", log);
			}
			// Default credentials are set first, so the GmtServer case, which assigns none, still
			// carries the normal user ID and password.
			info.UserId = Def.通常ユーザID;
			info.Password = Def.通常パスワード;

			switch (server) {
				case DbServer.Server:
					info.Ip = Def.DB接続IP;
					info.ServerName = Def.DBサーバ名;
					info.DbName = Def.DB名;
					info.Port = Def.DBポート番号;
					info.UserId = Def.通常ユーザID;
					info.Password = Def.通常パスワード;
					ProxyDbCnv(info);
					break;
				case DbServer.RemoteGmtServer:
				case DbServer.RemoteGmtServer2:
					// Each empty remote field falls back to Def. The DB name comes from the
					// top-level 業務支援塗替DB名 when it is non-empty, otherwise from Def.業務支援DB名.
					info.IpOrg	  = remote.IpOrg;
					info.Ip       = remote.Ip;
					info.ServerName = remote.ServerName;
					info.Port     = (remote.Port.Length  == 0)? Def.DBポート番号   : remote.Port;
					info.DbName   = (業務支援塗替DB名.Length == 0)? Def.業務支援DB名   : 業務支援塗替DB名;
					info.UserId   = (remote.UserId.Length    == 0)? Def.通常ユーザID : remote.UserId;
					info.Password = (remote.Password.Length  == 0)? Def.通常パスワード : remote.Password;
					// The Gm variant calls ConvDB with a true flag, while the Server and
					// RemoteServer cases call the one-argument form.
					ProxyGmCnv(info);
					break;
				case DbServer.RemoteServer:
				case DbServer.RemoteServer2:
				case DbServer.RemoteServer3:
					info.IpOrg	  = remote.IpOrg;
					info.Ip       = remote.Ip;
					info.ServerName = remote.ServerName;
					info.Port     = (remote.Port.Length  == 0)? Def.DBポート番号   : remote.Port;
					info.DbName   = (remote.DbName.Length    == 0)? Def.DB名         : remote.DbName;
					info.UserId   = (remote.UserId.Length    == 0)? Def.通常ユーザID : remote.UserId;
					info.Password = (remote.Password.Length  == 0)? Def.通常パスワード : remote.Password;
					ProxyDbCnv(info);
					break;
				case DbServer.GmtServer:
					// Top-level 業務支援 values take precedence over Def per field. For example, an
					// empty 業務支援IP falls back to Def.DB接続IP. This case applies no proxy
					// conversion.
					info.Ip       = (業務支援IP.Length  == 0)? Def.DB接続IP       : 業務支援IP;
					info.ServerName = (業務支援サーバ名.Length  == 0)? Def.DBサーバ名     : 業務支援サーバ名;
					info.Port       = (業務支援ポート番号.Length  == 0)? Def.DBポート番号   : 業務支援ポート番号;
					info.DbName   = (業務支援塗替DB名.Length == 0)? Def.業務支援DB名   : 業務支援塗替DB名;

					break;
				case DbServer.ExtServer:
					// Only the external service name and credentials are set. IP, server name and
					// port are not assigned in this case.
					info.DbName   = 外部接続サービス名;
					info.UserId   = 外部接続ユーザID;
					info.Password = 外部接続パスワード;
					break;
			}

			return info;
		}
		//--------------------------------------------------------
		// ＩＰ変換
		//--------------------------------------------------------
		/// <summary>
		/// Proxy変換
        /// </summary>
		public void ProxyDbCnv(ConnectInfo info)
		{
			// Without a loaded proxy the descriptor is returned unchanged, and the same holds for
			// the three methods below.
			if (mProxy == null) {
				return;
			}
			mProxy.ConvDB(info);
		}
        /// <summary>
        /// Proxy変換
        /// </summary>
        public void ProxyGmCnv(ConnectInfo info)
		{
			if (mProxy == null) {
				return;
			}
			mProxy.ConvDB(info, true);
		}
        /// <summary>
        /// Proxy変換
        /// </summary>
        public void ProxySockCnv(ConnectInfo info)
		{
			if (mProxy == null) {
				return;
			}
			mProxy.ConvSock(info);
		}
        /// <summary>
        /// Proxy変換
        /// </summary>
        public void ProxyCacheCnv(CacheInfo info)
		{
			if (mProxy == null) {
				return;
			}
			mProxy.ConvCache(info);
		}

		//------------------------------------------
		// SOCKET接続
		//------------------------------------------
		/// <summary>
		/// コントロール情報取得 
		/// </summary>
		public ConnectInfo GetControlConnectInfo(ConnectInfo remote)
		{
			ConnectInfo info = new ConnectInfo();

			// An empty remote IP takes both the IP and the server name from Def, and a non-empty
			// one takes both from remote. The port falls back on its own.
			info.Ip         = (remote.Ip.Length  == 0)? Def.コントロールIP       : remote.Ip;
            info.ServerName = (remote.Ip.Length  == 0)? Def.コントロールサーバ名 : remote.ServerName;
            info.Port       = (remote.Port.Length  == 0)? Def.コントロールポート番号   : remote.Port;

			ProxySockCnv(info);

			return info;
		}
		/// <summary>
		/// コントロール情報取得 
		/// </summary>
		public ConnectInfo GetControlConnectInfo()
		{
			// A fresh template makes Def supply each value whose template field is empty.
			return GetControlConnectInfo(new ConnectInfo());
		}

		//--------------------------------------------------------
		// キャッシュサーバ
		//--------------------------------------------------------
		/// <summary>
		/// キャッシュ接続情報取得 
		/// </summary>
		public CacheInfo GetCacheConnectInfo(CacheInfo remote)
		{
			CacheInfo info = new CacheInfo();

			// IP and server name always come from remote with no fallback to Def. The credentials
			// and share folder fall back to Def when empty.
			info.Ip         = remote.Ip;
            info.ServerName = remote.ServerName;
            info.UserId       = (remote.UserId.Length == 0)? Def.キャッシュユーザID       : remote.UserId;
            info.Password   = (remote.Password.Length  == 0)? Def.キャッシュパスワード   : remote.Password;
            info.ShareFolder= (remote.ShareFolder.Length  == 0) ? Def.キャッシュフォルダー : remote.ShareFolder;

			ProxyCacheCnv(info);

			return info;
		}
		/// <summary>
		/// キャッシュ接続情報取得 
		/// </summary>
		public CacheInfo GetCacheConnectInfo()
		{
			// A fresh template makes Def supply each credential and folder value whose template
			// field is empty.
			return GetCacheConnectInfo(new CacheInfo());
		}
    }
}
