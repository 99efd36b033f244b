/*
 * Wraps one database connection behind a single object that opens and closes it, runs commands,
 * holds one transaction and reads typed field values. The connection is SQLite, Npgsql or HTTP, as
 * chosen by the config entry of the server type. Connection strings are built by filling
 * placeholders in the configured template. A server open can ping the host first and fall back to
 * a second connect number. Before most commands, TimeOutCheck probes a live server connection and
 * reopens it when the probe fails. For SQLite, up to ten files are attached as schemas and tracked
 * in three parallel slot arrays; for server types, opened areas are registered in ServerOpenDic so
 * that one physical connection serves them all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Logging;
using System.Data;

using TalveLio.Common.DaoAdapter;
using TalveLio.Common.Util;
using TalveLio.Common.Const;
using TalveLio.Common.Const.Base;
using System.IO;
using System.Reflection;
using TalveLio.Common.DaoBase.Properties;

namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// データベースオブジェクト
    /// </summary>
    public class DbControl
    {
        #region 定数
        /// <summary>
        /// Shared logging service; the error paths below write to it before wrapping and
        /// rethrowing, and Trace() goes through its Debug method with a level argument.
        /// </summary>
        private readonly LogService logger = LogService.GetInstance();

        // パス区切り文字
        private static readonly string PATH_CHAR = ConstDao.PATH_CHAR;

        // ログＩＤ
        private const short LOGID = 1;

        // サーバーオープンキー
        private const string 常駐接続用OPEN = "*";

        /// <summary>
        /// スタディスキーマ名称
        /// </summary>
        private static string mSTDY = "";
        #endregion

        #region メンバー変数
        // ログ出力 DBAcessLog
        private SQLog mLog;

        // トランザクションアクセスクラス
        private TransactionAdapter mTran;

        // データベースコネクションオブジェクト
        private ConnectionAdapter mCon;

        // 環境情報
        private DbEnv mEnv;

        // データベース操作情報
        private DbControlBuffer mDbCtlBuff;

        // データベースサーバタイプ
        private DbServer mDbServer = DbServer.Local;
        
        // システム毎の区分
        private DbSystem mDbSystem;

        // フィールド取得クラス
        private GetFieldAdapter mGetField;

        /// <summary>
        /// SQL trace level, seeded from DbEnv.SqlTraceLevel in the constructor and exposed
        /// read/write through TraceMode.
        /// </summary>
        private short mTraceMode;
        /// <summary>
        /// Stored here so every adapter that NewConnection builds later inherits it; the NoLock
        /// setter also pushes the value into the current adapter.
        /// </summary>
        private bool mNoLock;
        /// <summary>
        /// Current data reader; the GetField methods read from it while it is set, and Close and
        /// CloseRyoiki dispose it.
        /// </summary>
        private IDataReader mDReader;
        /// <summary>
        /// Split fields of one text-file line, indexed by the same field id as reader columns; the
        /// GetField methods use it only while mDReader is null.
        /// </summary>
        private string[] mSReader;
        /// <summary>
        /// When true, ExecuteNonQuery and ExecuteDDL skip logging a duplicate-key failure but still
        /// throw DataDuplicateException.
        /// </summary>
        private bool mDuplicateNonLog;

        /// <summary>
        /// デフォルトのローカルＤＢファイル
        /// </summary>
        private string mDefLocaDBFile = "";

        /// <summary>
        /// アタッチしているスキーマ 最大１０
        /// </summary>
        private string[] mAttchSchema = new string[10];
        /// <summary>
        /// アタッチしているＤＢファイル 最大１０
        /// </summary>
        private string[] mAttchDbFile = new string[10];
        /// <summary>
        /// アタッチしているスキーマの排他属性 最大１０
        /// </summary>
        private bool[] mAttchLock = new bool[10];

        /// <summary>
        /// Raised by Open(string) and CreateOpen after a successful open, lowered by Create, and
        /// exposed read-only as OpenCount.
        /// </summary>
        private int mOpenCount;
        /// <summary>
        /// One-shot flag: the next TraceL2 call sees it, clears it and skips writing, so only a
        /// single statement's level-2 trace is suppressed.
        /// </summary>
        private bool mL2LogLockl;
        /// <summary>
        /// Set by JyouchuuOpen; while true, Close keeps an open connection whose adapter reports
        /// DbServer 2 instead of closing it.
        /// </summary>
        private bool mServerMode;
 
        /// <summary>
        /// サーバ接続済リスト
        /// </summary>
        private Dictionary<string, string> mServerOpenDic = new Dictionary<string, string>();

        // データベース接続時間自動再接続オブジェクト
        private DbTimer mDbTimer = new DbTimer();

        /// <summary>
        /// PingのTimeOut時間
        /// </summary>
        private int mPingTimeOut = 0;
        /// <summary>
        /// Debug-string key checked in the constructor; when present it overrides the configured
        /// ping timeout that ServerOpen uses.
        /// </summary>
        private const string CONNECT_PING_TIMEOUT = "CONNECT_PING_TIMEOUT";

        /// <summary>
        /// プーリング
        /// </summary>
        private bool mPooling = true;

        /// <summary>
        /// デバッグ用接続ログ出力 
        /// </summary>
        public bool DEBUG_CONNECTLOG = false;
        /// <summary>
        /// Upper-cased hash code of the connection adapter, set after a successful local or server
        /// open and reset to an empty string by Close.
        /// </summary>
        public string OpenHashCode { get; set; }
        #endregion

        #region プロパティ

        /// <summary>
        /// データベース操作情報(遅延生成)
        /// </summary>
        public DbControlBuffer CtrlBuff
        {
            get
            {
                // Built on first read with this control as its owner; after DisposeCtrlBuff the
                // next read builds a fresh buffer.
                if (mDbCtlBuff == null) mDbCtlBuff = new DbControlBuffer(this);
                return mDbCtlBuff;
            }
        }
        /// <summary>
        /// ＤＢ操作バッファの初期化
        /// </summary>
        public void DisposeCtrlBuff()
        {
            // Only drops the reference; nothing is closed, and the next CtrlBuff read creates a
            // new buffer.
            mDbCtlBuff = null;
        }
        /// <summary>
        /// アタッチしているスキーマ名称を返す 配列で最大１０
        /// </summary>
        public string[] AttchSchema
        {
            // Returns the field array itself, so callers see the live ten slots, with empty
            // strings in the free ones.
            get { return mAttchSchema; }
        }
        /// <summary>
        /// デバッグ用接続ログ出力
        /// </summary>
        public bool DebguConnectLog { get; set; }
        #region Getプロパティ
        /// <summary>
        /// データベースサーバ種類
        /// </summary>
        public DbServer DbServer
        {
            get { return mDbServer; }
        }
        /// <summary>
        /// データベースサーバ種類
        /// </summary>
        public Int16 ServerIdx
        {
            // Numeric value of the server enum; the same number indexes DbEnv.DbConfig.Item and is
            // passed to the adapter constructors in NewConnection.
            get { return (short)mDbServer; }
        }
        /// <summary>
        /// システムの区分
        /// </summary>
        public DbSystem DbSystem
        {
            get { return mDbSystem; }
        }
        /// <summary>
        /// サーバ環境情報
        /// </summary>
        public DbEnv DbEnv
        {
            get { return mEnv; }
        }

        public string DbConnectString
        {
            get {
                // Reading the string creates the adapter when none exists yet, so this getter can
                // switch DbSystem to Http through NewConnection when ConnectInfo.ConnectType is 1.
                if (mCon == null) mCon = NewConnection();
                return mCon.DbConnectString;
            }
        }   

        /// <summary>
        /// コマンドの接続時間
        /// </summary>
        public int CommandTimeout
        {
            get { 
                // Returns 0 instead of throwing while no adapter exists; ConnectionTimeout below
                // follows the same rule.
                if (mCon == null) return 0;
                return mCon.CommandTimeout;
            }
        }
        /// <summary>
        /// コネクションの接続時間
        /// </summary>
        public int ConnectionTimeout
        {
            get {
                if (mCon == null) return 0;
                return mCon.ConnectionTimeout; 
            }
        }
        /// <summary>
        /// 現在使用しているデータベース情報（クライアントの場合、サーバの情報が返される）
        /// </summary>
        public DbConfigItem CurrentDbConfigItem
        {
            get
            {
                // Looks up the config entry by the numeric server type that the constructor
                // received.
                Int16 no = (short)mDbServer;
                return mEnv.DbConfig.Item[no];
            }
        }
        #endregion
        #region Set/Getプロパティ
        /// <summary>
        /// ＳＱＬのログ出力指定
        /// </summary>
        public short TraceMode
        {
            get { return mTraceMode; }
            set { mTraceMode = value; }
        }
        /// <summary>
        /// 直後のＳＱＬトレースを抑制（テーブルの存在確認等の場合）
        ///　次ＳＱＬ発行された時点でロックは解除するので、１つのＳＱＬ発行時しか
        ///　ロックされない
        /// </summary>
        public bool TraceLock
        {
            // Forwarded to the SQL log object, which holds the one-statement trace suppression.
            set { mLog.TraceLock = value; }
        }
        /// <summary>
        /// データベースリーダー
        /// </summary>
        public IDataReader DReader
        {
            get { return mDReader; }
            set { mDReader = value; }
        }
        /// <summary>
        /// テキストファイルのフィールド配列   1バイト区切りフィールドごとに１次元配置
        /// </summary>
        public string[] SReader
        {
            get { return mSReader; }
            set { mSReader = value; }
        }
        /// <summary>
        /// データべースログフラグにフォルトログを出力しない
        /// </summary>
        public bool DuplicateNonLog
        {
            set { mDuplicateNonLog = value; }
        }
        /// <summary>
        /// ファイル指定でオープンした回数
        /// </summary>
        public int OpenCount
        {
            get { return mOpenCount; }
        }
        /// <summary>
        /// アタッチしているスキーマ名称を返す 配列で最大１０
        /// </summary>
        internal string[] AttchSchemaAry
        {
            get { return mAttchSchema; }
        }
        /// <summary>
        /// アタッチしているデータファイルフルパス名称を返す 配列で最大１０
        /// </summary>
        internal string[] AttchDbFileAry
        {
            get { return mAttchDbFile; }
        }
        /// <summary>
        /// Level2のログをロック
        /// </summary>
        public bool L2LogLock
        {
            get { return mL2LogLockl; }
            set { mL2LogLockl = value; }
        }
        /// <summary>
        /// サーバーモードフラグ  UKIは常駐接続
        /// </summary>
        internal bool ServerMode
        {
            get { return mServerMode; }
            set { mServerMode = value; }
        }
        /// <summary>
        /// サーバ接続済リスト
        /// </summary>
        public Dictionary<string, string> ServerOpenDic
        {
            get { return mServerOpenDic; }
            set { mServerOpenDic = value; }
        }
        /// <summary>
        /// データベース接続情報を参照できるようにした
        /// </summary>
        public ConnectInfo ConnectInfo { get; set; }

        /// <summary>
        /// プーリングを設定する
        /// </summary>
        public bool Pooling
        {
            set { mPooling = value; }
        }

        /// <summary>
        /// SQL内で使用するパラメータの文字
        /// </summary>
        public string ParamSign
        {
            get { 
                // HTTP connections use ':@' as the parameter prefix; SQLite, Npgsql and any other
                // system use '@'.
                switch (mDbSystem)
                {
                    case DbSystem.SQLite: return "@";
                    case DbSystem.Npgsql: return "@";
                    case DbSystem.Http: return ":@";
                    default: return "@";
                }
            }
        }
        /// <summary>
        /// SQLログオブジェクト
        /// </summary>
        public SQLog SqlLog
        {
            get { return mLog; }
        }


        /// <summary>
        /// トランザクション中ならTrue
        /// </summary>
        public bool IsTran
        {
            // A transaction exists from Begin until Commit or Rollback disposes and clears it, or
            // until one of them drops it after a timeout.
            get { return mTran == null ? false : true; }
        }
        /// <summary>
        /// 現在のDBファイルフルパス 
        /// </summary>
        public string DbFile
        {
            get
            {
                // Returns an empty string while no adapter exists.
                if (mCon != null) return mCon.DbFile;
                else return "";
            }
        }

        /// <summary>
        /// ロック解消状態を常に設定するプロパティ
        /// </summary>
        public bool NoLock
        {
            set { 
                // The value is stored for adapters created later and also applied at once to the
                // current adapter, if there is one.
                mNoLock = value;
                if (mCon != null)
                {
                    mCon.NoLock = mNoLock;
                }
            }
        }

        #endregion
        #endregion

        #region コンストラクタ
        /// <summary>
        /// データベースオブジェクト
        /// </summary>
        /// <param name="type">DbServer定数の種類</param>
        public DbControl(DbServer type)
        {
            try
            {
                // The environment singleton supplies the terminal settings, the DB config table
                // and the trace level used below.
                mEnv = DbEnv.GetInstance();
                OpenHashCode = "";

                DebguConnectLog = false;
                // Debug switches are read only when terminal settings exist; otherwise
                // DEBUG_CONNECTLOG stays false, the timer's debug value is not set here and the
                // ping timeout stays 0.
                Tanmatu tan = mEnv.Tanmatu;
                if (tan != null)
                { 
                    // デバッグ文字列の有効化
                    string debugStr = RunDebug.GetDebugString(tan);

                    // DEBUG_CONNECTLOG in the debug string turns on connection-detail logging;
                    // ServerOpenRyoiki then adds port and database name to its trace message.
                    DEBUG_CONNECTLOG = debugStr.IndexOf("DEBUG_CONNECTLOG") >= 0;
                    if (DEBUG_CONNECTLOG)
                    {
                        DebguConnectLog = true;
                    }

                    // CONNECT_TIMER_TEST sets the timer's DebugConnectTimeOut to 10; TimeOutDebug
                    // then force-closes the connection whenever a timeout check is due, so the
                    // reconnect path runs.
                    if (debugStr.IndexOf("CONNECT_TIMER_TEST") >= 0)
                    {
                        mDbTimer.DebugConnectTimeOut = 10;
                    }
                    else
                    {
                        mDbTimer.DebugConnectTimeOut = 0;
                    }

                    // PingのTimeOut時間指定
                    if (debugStr.IndexOf(CONNECT_PING_TIMEOUT) >= 0)
                    {
                        // A debug string containing CONNECT_PING_TIMEOUT sets a 5-second ping
                        // timeout, which ServerOpen uses in place of the configured remote or
                        // local timeout.
                        mPingTimeOut = 5;
                    }
                    else if (debugStr.IndexOf("CONNECT_PING_TIMEOUT10") >= 0)
                    {
                        mPingTimeOut = 10;
                    }

                }

                // Default file for local opens: the run folder, the separator and then the
                // undefined-type DB file name. SetDbFile can replace it before LocalOpenRyoiki
                // uses it.
                mDefLocaDBFile = ConstData.GetRunFolder() + PATH_CHAR + ConstData.GetDbFile(DbFileType.Undefined);
                mLog = SQLog.GetInstance();

                // The DB system comes from the config entry of this server type. It must be set
                // before NewGetFieldAdapter runs, because that factory switches on it.
                mDbServer = type;
                mDbSystem = mEnv.DbConfig.Item[(short)mDbServer].DbSystem;
                mGetField = NewGetFieldAdapter();
                mTraceMode = mEnv.SqlTraceLevel;

                // Every attach slot starts as an empty string rather than null, because the
                // attach, detach and lookup loops call Length, ToLower and Equals on each slot.
                for (short i = 0; i < mAttchSchema.Length; i++)
                {
                    mAttchSchema[i] = "";
                    mAttchDbFile[i] = "";
                    mAttchLock[i] = false;
                }

                mServerOpenDic.Clear();
                // For a local DB the study pattern is the study schema name built for number 99
                // with the text 99 removed. The field is static, so each local-DB construction
                // overwrites the pattern shared by all instances.
                if (IsLocalDB()) mSTDY = ConstData.GetLocalSchema(SchemaType.STDY, 99, "1", 0).Replace("99","");

            }
            catch (DaoBaseException ex)
            {
                // Only DaoBaseException is logged here before being rethrown; other exception
                // types leave the constructor without a log entry.
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ErrorCode, ex.Message);
                throw ex;
            }
        }
        #endregion

        #region Open/Close/Begin/Commit/Rollback
        /// <summary>
        /// 標準のコネクションを開く
        /// </summary>
        public bool Open() { return OpenRyoiki(null); }
        /// <summary>
        /// 常駐接続
        /// </summary>
        /// <returns></returns>
        internal bool JyouchuuOpen()
        {
            // ServerMode is set after the open whatever its result; Close uses it to keep a
            // DbServer-2 connection alive.
            bool ret = OpenRyoiki(null);
            // サーバーモードフラグ
            ServerMode = true;

            return ret;
        }
        /// <summary>
        /// サーバオープンの場合領域指定を行う
        /// </summary>
        /// <param name="ryoiki"></param>
        public bool OpenRyoiki(Area ryoiki)
        {
            string method = MethodBase.GetCurrentMethod().Name;
            try
            {
                // An adapter is built on first use. When ConnectInfo asks for connect type 1 and
                // the system is not yet Http, a new adapter replaces the existing one, and
                // NewConnection switches DbSystem to Http.
                if (mCon == null) mCon = NewConnection();
                else if(this.ConnectInfo != null && this.ConnectInfo.ConnectType == 1 && this.DbSystem != DbSystem.Http)
                    mCon = NewConnection();

                // SQLite refuses to open an adapter that is already open, with a warning and
                // false. Server systems go to ServerOpenRyoiki, which handles repeated opens
                // through its area list.
                if (IsLocalDB())
                {
                    // すでにＯＰＥＮの場合
                    if (mCon.IsOpen())
                    {
                        logger.Warn(GetType().Name, method, Resources.DB_CONNECT);
                        return false;
                    }
                    return LocalOpenRyoiki(ryoiki);
                }
                else return ServerOpenRyoiki(ryoiki);
            }
            catch (EnvironmentException ex)
            {
                // Exception types that are already translated pass through unchanged; anything
                // else is logged and wrapped as DAO_00002.
                throw ex;
            }
            catch (MainException ex)
            {
                throw ex;
            }
            catch (DaoBaseException dao)
            {
                throw dao;
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, method, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }
        /// <summary>
        /// ローカルＤＢオープン
        /// </summary>
        /// <param name="ryoiki">省略可</param>
        public bool LocalOpenRyoiki(Area ryoiki)
        {
            string method = MethodBase.GetCurrentMethod().Name;
            try
            {
                // File-based adapters open the default local file after its read-only attribute is
                // cleared; other adapters open with their own connection string.
                if (mCon.IsDbFile)
                {
                    // ファイルの読み取り専用解除
                    FileInfo fi = new FileInfo(mDefLocaDBFile);
                    if (fi.IsReadOnly) File.SetAttributes(mDefLocaDBFile, FileAttributes.Normal);

                    mCon.Open(mDefLocaDBFile);
                    Trace(Level.SCHEMA, method, "OPEN LOCAL FILE=" + mDefLocaDBFile);
                }
                else
                {
                    mCon.Open();
                    Trace(Level.SCHEMA, method, "OPEN LOCAL FILE=SYSTEM.DBF");
                }

                // Records the hash of the adapter object so callers can tell which connection this
                // open produced; Close clears it.
                OpenHashCode = mCon.GetHashCode().ToString().ToUpper();
                return true;
            }
            catch (AdpEnvironmentException ex)
            {
                // Adapter exceptions are translated: environment problems become
                // EnvironmentException DAO_00050, connection failures become MainException
                // DAO_00002, and anything else becomes DaoBaseException DAO_00002.
                logger.Error(GetType().Name, method, "DAO_00050", ex.Message);
                throw new EnvironmentException("DAO_00050", ex);
            }
            catch (AdpConnectionException ex)
            {
                logger.Error(GetType().Name, method, "DAO_00002", ex.Message);
                throw new MainException("DAO_00002", ex);
            }
            catch (MainException ex)
            {
                logger.Error(GetType().Name, method, "DAO_00002", ex.Message);
                throw new MainException("DAO_00002", ex);
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, method, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }

        }
        /// <summary>
        /// サーバＤＢオープン
        /// </summary>
        /// <param name="ryoiki">省略可</param>
        public bool ServerOpenRyoiki(Area ryoiki)
        {
            string method = MethodBase.GetCurrentMethod().Name;
            // Declared outside the try so the catch blocks can hand the connect info that was
            // reached to MainExceptionEx; it stays null when no info was resolved.
            ConnectInfo okInfo = null;
            try
            {

                // Pingによる接続確認の要否
                bool chkIp = true;

                // 接続パラメータのチェック要否判定
                if (mDbServer == DbServer.RemoteServer || mDbServer == DbServer.RemoteGmtServer 
                    || mDbServer == DbServer.RemoteServer2 || mDbServer == DbServer.RemoteServer3 ||  mDbServer == DbServer.RemoteGmtServer2)
                { 
                    // Remote server types need caller-supplied ConnectInfo. Without it, the
                    // exception thrown here is caught below and rethrown as EnvironmentException
                    // DAO_00050.
                    if(this.ConnectInfo == null)
                    {
                        throw new AdpEnvironmentException("DAO_00001", "接続情報(ConnectInfo)が設定されていない");
                    }
                }

                // Oracleは必要なし
                if (mDbSystem == DbSystem.Oracle || mDbSystem == DbSystem.Http) chkIp = false;

                // 領域に関連したサーバー接続でない場合に処理をスルーする
                bool similar = true;
                // Only Server, RemoteServer, GmtServer and RemoteGmtServer share one physical
                // connection among areas and register each opened area. Every other server type
                // connects directly and registers nothing.
                switch (mDbServer)
                {
                    case DbServer.Server:
                    case DbServer.RemoteServer:
                    case DbServer.GmtServer:
                    case DbServer.RemoteGmtServer:
                        break;
                    default:
                        similar = false;
                        break;
                }
                // オープン領域区分が特定領域可否
                bool ryoikiSet = true;
                // A null area is stored under the '*' key, so a plain Open() counts as one
                // registration.
                string ryoikiCd = ryoiki == null ? 常駐接続用OPEN : ryoiki.領域区分;

                // 領域指定非対象の処理
                if (similar)
                {
                    // OPENの指定が入っているもの
                    if (mServerOpenDic.ContainsKey(ryoikiCd))
                    {
                        // 常駐接続OPEN指定時は処理を飛ばす
                        if (ryoikiCd.Equals(常駐接続用OPEN)) return true;
                        // Opening the same area twice is an error, except for the '*' key, which
                        // returns true so that repeated plain opens are harmless.
                        string msg = 領域区分.領域名称(ryoikiCd) + "は、既にOpenされています。";
                        logger.Error(GetType().Name, method, "DAO_00002", msg);
                        throw new AdpConnectionException("DAO_00001", msg);
                    }
                    // ２件以上接続済みの場合は新しい接続を行う
                    if (mServerOpenDic.Count > 0)
                    {
                        // When an area is already registered, the existing connection is reused:
                        // ryoikiSet false skips ServerOpen, and the area is only added to the
                        // list. Example: open area A (list empty, so it connects), then area B
                        // (list holds A, so there is no new connect, and the list becomes A and
                        // B).
                        ryoikiSet = false;
                    }
                }
                // ２件以上接続を行うが、新規の接続を行う設定ならあたらしい接続を行う
                if (ryoikiSet)
                {
                    // chk is true when the connect table has at most one entry. With one entry,
                    // the first ServerOpen throws on failure. With two or more, it fails quietly
                    // and the code retries on another number.
                    bool chk = mEnv.DbConnectInfo.Id.Count - 1 > 0 ? false : true;
                    // Starts from the connect number that last succeeded, which ServerOpen writes
                    // back into DbConnectInfo.ConnectNo.
                    Int16 no = mEnv.DbConnectInfo.ConnectNo;
                    string dbkyokuCd  = "";
                    if (ryoiki != null) { dbkyokuCd = ryoiki.接続先局コード; }
                    ServerOpen(chkIp, no, chk, dbkyokuCd, out okInfo);

                    // 次のDBへ接続
                    if (okInfo == null)
                    {
                        // Fallback number: any nonzero number retries on 0, and 0 retries on 1.
                        // This second attempt passes exception=true, so its failures propagate to
                        // the catch blocks below.
                        if (no != 0) no = 0;
                        else no = 1;

                        ServerOpen(chkIp, no, true, dbkyokuCd, out okInfo);
                    }

                    OpenHashCode = mCon.GetHashCode().ToString().ToUpper();

                    // The trace shows the host; port and database name are added only when
                    // DebguConnectLog is on.
                    string msg = "OPEN SERVER " + okInfo.Ip;
                    if (DebguConnectLog)
                    {
                        msg = msg + ":デバッグモードで接続しました。　" + okInfo.Port + ":" + okInfo.DbName ;
                    }
                    else
                    {
                        msg += "：通常モードで接続しました。";
                    }
                    Trace(Level.SCHEMA, method, msg);
                }
                // 領域指定管理リストへの登録
                if (similar)
                {
                    // Registers the area with its open time as text; CloseRyoiki removes it again.
                    mServerOpenDic.Add(ryoikiCd, DateTime.Now.ToString());
                    Trace(9, method, 領域区分.領域名称(ryoikiCd) + "をOpen管理情報に登録");
                }

                // HTTPSサーバで局コードセットが今回の登録物と違うものなら入れ替えるためのフィールドセット
                if (mDbSystem == DbSystem.Http && mCon != null)
                {
                    // For HTTP, the target DBKyokuCd becomes the area's 接続先局コード when that is
                    // non-empty, and the terminal's KyokuCd otherwise, so a reused connection
                    // follows the area just opened.
                    string dbkyokuCd = "";
                    if (ryoiki != null) { dbkyokuCd = ryoiki.接続先局コード; }
                    if (dbkyokuCd != "") { mCon.DBKyokuCd = ryoiki.接続先局コード; }
                    else mCon.DBKyokuCd = Tanmatu.GetInstance().KyokuCd;
                }

                return true;
            }
            catch (AdpEnvironmentException ex)
            {
                logger.Error(GetType().Name, method, "DAO_00050", ex.Message);
                throw new EnvironmentException("DAO_00050", ex);
            }
            catch (AdpConnectionException ex)
            {
                // Connection and main failures go through MainExceptionEx, which turns the error
                // code into a message number and text and masks port, database name or user id
                // unless debugging is on.
                throw MainExceptionEx(method, ex, okInfo);
            }
            catch (MainException ex)
            {
                throw MainExceptionEx(method, ex, okInfo);
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, method, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }
        /// <summary>
        /// 領域接続処理
        /// </summary>
        /// <param name="chekip"></param>
        /// <param name="no"></param>
        /// <param name="exception"></param>
        /// <param name="ret"></param>
        private void ServerOpen(bool chekip, short no, bool exception, string dbkyokucd, out ConnectInfo ret)
        {
            try
            {
                // Resolves host, port, database and credentials for connect number no from the
                // caller's ConnectInfo and the server type.
                ret = DbConnectInfo.GetInstance().GetConnectInfo(no, ConnectInfo, mDbServer);

                if (chekip)
                {
                    // Ping timeout in seconds: the debug override wins when set. Otherwise
                    // RemoteServer and RemoteGmtServer use the remote timeout and every other type
                    // uses the local one. The value goes to Network in milliseconds, so 5 becomes
                    // 5000, and the Network setting is left unchanged when the value is 0 or less.
                    int pingtTout = 0;
                    // pingテストのタイムアウト時間
                    if (mPingTimeOut < 1)
                    {
                        if (mDbServer == DbServer.RemoteServer || mDbServer == DbServer.RemoteGmtServer)
                            pingtTout = mEnv.DbConnectInfo.リモートタイムアウト;
                        else
                            pingtTout = mEnv.DbConnectInfo.ローカルタイムアウト;
                    }
                    else pingtTout = mPingTimeOut;

                    if (pingtTout > 0)
                    {
                        Network.PingTimeout = pingtTout * 1000;
                    }
                    // An unreachable host throws DAO_00054 when exception is true. Otherwise ret
                    // becomes null, and that null is what makes ServerOpenRyoiki try the fallback
                    // number.
                    if (!Network.Ping(ret.Ip))
                    {
                        // リモートサーバーに繋がらない。
                        if (exception)
                        {
                            throw new MainException("DAO_00054", string.Format(Resources.PING_ERROR, ret.Ip) );
                        }
                        ret = null;
                    }
                }

                // The connection string is built from the template for number no and the resolved
                // info before the adapter opens.
                mCon.DbConnectString = CreateConString(no, ret);
                // HTTP adapters also need the settings folder, the domain type, the office codes
                // and the proxy settings from the terminal and login environment; a non-empty
                // dbkyokucd overrides the terminal's code.
                if (DbSystem == DbSystem.Http)
                {
                    // 設定用フォルダセット
                    mCon.CnfFolder = Path.Combine(ConstData.GetBinFolder(), "cnf");
                    // 通信用DB情報
                    mCon.DomainType = mEnv.Tanmatu.DomainType;
                    mCon.DBKyokuCd = mEnv.Tanmatu.KyokuCd;
                    if (dbkyokucd != "")
                    {
                        mCon.DBKyokuCd = dbkyokucd;
                    }

                    // Empty login values fall back: the user's code falls back to the terminal's
                    // KyokuCd, and the user id falls back to the fixed text UserNinsyo.
                    mCon.UserKyokuCd = mEnv.LoginEnv.SyozokuKyokuCode == "" ? mEnv.Tanmatu.KyokuCd : mEnv.LoginEnv.SyozokuKyokuCode;
                    // プロキシ用DB情報
                    mCon.UserID = mEnv.LoginEnv.UserId == "" ? "UserNinsyo" : mEnv.LoginEnv.UserId;
                    mCon.ProxyMode = mEnv.Tanmatu.ProxyMode;
                    mCon.ProxySchema = mEnv.Tanmatu.ProxySchema;
                    mCon.ProxyIp = mEnv.Tanmatu.ProxyHost;
                    mCon.ProxyPort = mEnv.Tanmatu.ProxyPort;
                    mCon.ProxyAccount = mEnv.Tanmatu.ProxyAccount;
                    mCon.ProxyPassword = mEnv.Tanmatu.ProxyPassword;
                }


                // After a successful open, the timeout timer starts and this number becomes the
                // preferred one for the next server open.
                mCon.Open();
                // データベース確認時間計測のスタート
                mDbTimer.Start();
                mEnv.DbConnectInfo.ConnectNo = no;
            }
            catch (AdpEnvironmentException ex)
            {
                // With exception false, every failure here is swallowed and reported only as ret =
                // null, which leaves the caller to try another connect number.
                if (exception)
                {
                    throw ex;
                }
                ret = null;
            }
            catch (AdpConnectionException ex)
            {
                if (exception)
                { throw ex; }
                ret = null;
            }
            catch (MainException ex)
            {
                if (exception)
                {
                    throw ex;
                }
                ret = null;
            }
            catch (System.Exception ex)
            {
                if (exception)
                {
                    throw ex;
                }
                ret = null;
            }
        }
        /// <summary>
        /// サーバ接続エラー時のメッセージをセットする
        /// </summary>
        /// <param name="e"></param>
        /// <param name="dbInfo"></param>
        private MainException MainExceptionEx(string methodName, MainException e, ConnectInfo dbInfo)
        {
            string msg = "";

            // Without connect info there is nothing to describe, so the original exception is
            // logged and returned unchanged.
            if (dbInfo == null)
            {
                logger.Error(GetType().Name, methodName, e.ErrorCode, e.Message);
                return e;
            }

            int errCode = 0;
            object[] value = new object[1];
            // Maps the error code to a message number and text: DAO_00054 is a ping failure,
            // ADP_00060 and ADP_00031 are access refused, ADP_00061 is database not found, and
            // ADP_00062 is an authentication failure. Anything else is a general open failure with
            // the original message appended. Most details pass through MaskInfo.
            switch (e.ErrorCode)
            {
                case "DAO_00054":
                    errCode = ConstMessage.PINGエラー;
                    value[0] = "ホスト=" + dbInfo.Ip;
                    msg = string.Format(Resources.PING_ERROR, dbInfo.Ip);
                    break;
                case "ADP_00060":
                case "ADP_00031":
                    errCode = ConstMessage.DBアクセス拒否;
                    value[0] = MaskInfo("ポート番号=" + dbInfo.Port) + MaskInfo("，データベース名=" + dbInfo.DbName);
                    msg = Resources.DATABASE_CONNECT_REFUSE + value[0];
                    break;
                case "ADP_00061":
                    errCode = ConstMessage.DB名が見つからない;
                    value[0] = MaskInfo("データベース名=" + dbInfo.DbName);
                    msg = Resources.DATABASE_NOT_FOUND + value[0];
                    break;
                case "ADP_00062":
                    errCode = ConstMessage.DB認証エラー;
                    value[0] = MaskInfo("ユーザID=" + dbInfo.UserId);
                    msg = Resources.DATABASE_AUTH_FAILURE + value[0];
                    break;
                default:
                    errCode = ConstMessage.DB接続エラー;
                    value[0] = MaskInfo("ホスト=" + dbInfo.Ip + " ポート番号=" + dbInfo.Port + " データベース名=" + dbInfo.DbName);
                    msg = Resources.DATABASE_OPEN_FAILURE + value[0] + e.Message;
                    break;
            }
            logger.Error(GetType().Name, methodName, e.ErrorCode, msg);
            // The returned exception carries the message number and the one-element detail array.
            return new MainException(msg, errCode, value);
        }
        /// <summary>
        /// 情報マスク処理
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string MaskInfo(object value)
        {
            // Details are shown only when the debug string has DEBUG_CONNECTLOG or the login is a
            // TokusyuAccount. A failure while reading either flag leaves both false, so the text
            // is hidden. Example: 'ポート番号=nnnn' becomes an empty string in normal mode.
            bool debugMode = false;
            bool token = false;
            try
            {
                debugMode = RunDebug.GetDebugString().IndexOf("DEBUG_CONNECTLOG") >= 0;
                token = LoginEnv.GetInstance().TokusyuAccount;
            }
            catch
            {
            }
            
            if (token || debugMode)
                return value.ToString();
            else
                return "";
        }
        /// <summary>
        /// テーブルの「スキーマ」が存在するかチェック。tablenameには「スキーマ.テーブル名」を指定すること。
        /// </summary>
        /// <param name="tablename">「スキーマ.テーブル名」をセットする</param>
        /// <returns>存在「True」</returns>
        public bool IsTable(string tablename)
        {
            // Needs an adapter. For SQLite, a 'schema.table' name whose schema is not attached
            // returns false without asking the database; names without a dot go straight to the
            // table check.
            if (mCon == null)
                throw new Exception(GetType().Name + "::IsTable() Con=null");

            if (IsLocalDB() && !IsSchema(tablename, false)) return false;
            return NewCreateTableAdapter().IsTable(tablename, mCon);
        }
        /// <summary>
        /// 「スキーマ」が存在するかチェック。
        /// </summary>
        /// <param name="schemaname">存在「True」</param>
        /// <returns></returns>
        public bool IsSchema(string schemaname) { return IsSchema(schemaname, true); }
        public bool IsSchema(string name, bool schema)
        {
            if (mCon == null)
                throw new Exception(GetType().Name + "::IsSchema() Con=null");

            // With schema false, the name is read as 'schema.table' and only the part before the
            // first dot is checked; a name with no dot counts as existing. Example: 'abc.t1'
            // checks 'abc', while 't1' returns true.
            string tablename = name;
            if (!schema)
            {
                string[] s = name.Split('.');
                if (s.Length > 1) tablename = s[0];
                else return true;
            }

            // SQLite looks only at the attach slots; server systems ask the database through the
            // create-table adapter.
            if (IsLocalDB()) return IsLocalSchema(tablename);
            else return NewCreateTableAdapter().IsSchema(tablename, mCon);
        }
        /// <summary>
        /// ローカルＤＢで使用しているスキーマの確認を行う
        /// </summary>
        /// <remarks>
        /// ローカルＤＢでは,ＡＴＴＡＣＨしているスキーマ名ですべて管理している
        /// 管理しているスキーマはコンストラクタで初期化
        /// </remarks>
        /// <param name="schemaname"></param>
        private bool IsLocalSchema(string schemaname)
        {
            bool ret = false;
            for (short i = 0; i < mAttchSchema.Length; i++)
            {
                // A slot matches when the searched name appears anywhere inside the attached name,
                // so a short name can match a longer attached one; empty slots are skipped.
                if (mAttchSchema[i].Length == 0) continue;
                if (mAttchSchema[i].LastIndexOf(schemaname) >= 0)
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// DBがOPENされているか返す
        /// </summary>
        /// <returns></returns>
        public bool IsOpen()
        {
            if (mCon == null) return false;
            return mCon.IsOpen();
        }
        /// <summary>
        /// 領域がOPENされているか返す
        /// </summary>
        /// <returns></returns>
        public bool IsRyoikiOpen(string ryuiki)
        {
            bool ret = false;
            // For SQLite, an area counts as open when its EDY schema name, built from the area
            // code, is attached; servers look for the area key in ServerOpenDic.
            if (IsLocalDB())
            {
                string schema = ConstData.GetLocalSchema(SchemaType.EDY, 0, ryuiki, 0);
                ret = IsLocalSchema(schema);
            }
            else
                ret = mServerOpenDic.ContainsKey(ryuiki);

            return ret;
        }
        /// <summary>
        /// 領域オープン時の削除処理
        /// </summary>
        public void CloseRyoiki(Area ryoiki)
        {
            // Any current reader is disposed and cleared before the area is released.
            if (mDReader != null)
            {
                mDReader.Dispose();
                mDReader = null;
            }

            string ryoikiCd = ryoiki == null ? 常駐接続用OPEN : ryoiki.領域区分;
            // Only DbServer.Server closes by reference count: the area key is removed, and the
            // connection closes once no area remains. Every other type closes immediately.
            // Example: with A and B open, closing B keeps the connection, and closing A then
            // closes it.
            if (mDbServer == DbServer.Server)
            {
                if (mServerOpenDic.ContainsKey(ryoikiCd))
                    mServerOpenDic.Remove(ryoikiCd);
               
                if (mServerOpenDic.Count == 0) Close();
            }
            else
            {
                Close();
            }
        }
        /// <summary>
        /// ＯＰＥＮ済みのデータベースコネクションを閉じる
        /// </summary>
        public void Close()
        {
            try
            {
                // SQLite detaches every attached schema first; this also calls the lock helper for
                // slots that were attached with locking.
                if (IsLocalDB()) Detach();
                if (mDReader != null)
                {
                    mDReader.Dispose();
                }
                if (mCon != null)
                {
                    if (mCon.IsOpen())
                    {
                        // サーバーモードの時は強制クローズしない
                        if (mCon.DbServer == 2 && ServerMode)
                        {
                            // While ServerMode is set, a connection whose adapter reports DbServer
                            // 2 stays open. Close only verifies it through TimeOutCheck and
                            // returns, leaving mCon, the area list and OpenHashCode untouched.
                            TimeOutCheck();
                            return;
                        }
                        else
                        {
                            // 明示的なクローズ処理なのでタイムアウトチェック、クローズ
                            if (!IsTimeOut()) mCon.Close();
                        }
                    }
                    // A connection that the timeout check finds dead is not closed again. In both
                    // cases the area list, the hash and the adapter reference are cleared, so the
                    // next open builds a new adapter.
                    mServerOpenDic.Clear();
                    OpenHashCode = "";
                    mCon = null;
                }
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }
        /// <summary>
        /// トランザクションを開始する
        /// </summary>
        public void Begin()
        {
            string method = MethodBase.GetCurrentMethod().Name;

            try
            {
                // オブジェクトチェック    对象检查
                if (mCon == null)
                {
                    throw new DaoBaseException("DAO_00002", "Openされていません。");
                }

                // TimeOutCheck runs first so the transaction starts on a connection that was just
                // verified or reopened.
                TimeOutCheck();
                if (mTran == null)
                {
                    mTran = mCon.BeginTransaction();
                    Trace(Level.CONNECT, method, "BEGIN Con HASH=" + mCon.GetHashCode().ToString() 
                        + ",TRAN HASH=" + mTran.GetHashCode().ToString());

                }
                else
                {
                    // A second Begin keeps the existing transaction and only logs a warning, so
                    // nested Begin calls share one transaction.
                    string message = "既にBINGIN 済みです。CON=" + mCon.GetHashCode().ToString() + ",TRAN HASH=" + mTran.GetHashCode().ToString();
                    logger.Warn(GetType().Name, method, message);
                    Trace(Level.CONNECT, method, message);
                }
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, method, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }

        }
        /// <summary>
        /// トランザクションを終了する
        /// </summary>
        public void Commit()
        {
            string method = MethodBase.GetCurrentMethod().Name;
            try
            {
                // If the timeout check finds the connection dead, the transaction cannot be
                // committed: it is dropped and the call fails with DAO_00002. With no transaction,
                // Commit does nothing.
                if (IsTimeOut())
                {
                    if (mTran != null)
                    {
                        mTran = null;
                        throw new DaoBaseException("DAO_00002", "接続が切断されたため、トランザクションをCOMMITできませんでした。");
                    }
                }
                else
                {
                    if (mTran != null)
                    {
                        mTran.Commit();
                        Trace(Level.CONNECT, method, "COMMIT Con HASH=" + mCon.GetHashCode().ToString() +
                            ",TRAN HASH=" + mTran.GetHashCode().ToString());
                    }
                }

            }
            catch (System.Exception ex)
            {
                // On failure the transaction is rolled back if it still exists and the error is
                // rethrown; the finally block then disposes and clears it.
                string message = "COMMIT ERR Con HASH=" + mCon.GetHashCode().ToString() +
                            ",TRAN HASH=" + (mTran == null ? "" : mTran.GetHashCode().ToString()) + " " + ex.Message;
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", message);
                if (mTran != null)
                {
                    mTran.Rollback();
                }
                throw new DaoBaseException("DAO_00002", ex);
            }
            finally
            {
                if (mTran != null)
                {
                    mTran.Dispose();
                    mTran = null;
                }
            }
        }
        /// <summary>
        /// ロールバックを行う
        /// </summary>
        public void Rollback()
        {
            string method = MethodBase.GetCurrentMethod().Name;
            string tranCom = "";
            try
            {
                // A dead connection has already lost the transaction, so it is dropped without a
                // rollback call.
                if (IsTimeOut())
                {
                    mTran = null;
                }
                else
                {
                    if (mTran != null)
                    {
                        tranCom = "ROLLBACK Con HASH=" + mCon.GetHashCode().ToString() + ",TRAN HASH=" + mTran.GetHashCode().ToString();
                        Trace(Level.CONNECT, method, tranCom);
                        mTran.Rollback();
                    }
                }
               
            }
            catch (System.Exception ex)
            {
                // Rollback errors are logged and not rethrown, so callers in their own error paths
                // are not interrupted; the transaction is still disposed and cleared.
                string msg = "ロールバック中にエラー発生。" + tranCom + " 詳細:" + ex.Message;
                logger.Error(GetType().Name, method, "DAO_00002", msg);
            }
            finally
            {
                if (mTran != null)
                {
                    mTran.Dispose();
                    mTran = null;
                }
            }
        }
        #endregion

        #region コマンドアダプタ

        /// <summary>
        /// SQLＢＵＦＦＥＲを使用してコマンドを生成
        /// </summary>
        /// <param name="sql">Builderオブジェクト</param>
        /// <returns></returns>
        public CommandAdapter Command(SQLBufferBase sqlBuffer)
        {
            return (Command(sqlBuffer.ToSQL()));
        }
        /// <summary>
        /// 文字列でコマンドを生成
        /// </summary>
        /// <param name="sqlString"></param>
        /// <returns></returns>
        public CommandAdapter Command(string sqlString)
        {
            // A missing adapter fails with DAO_00002 before any timeout check.
            if (mCon == null)
            {
                string error = Resources.DB_NOT_CONNECT + " (Con=null)";
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", error);
                throw new DaoBaseException("DAO_00002", error);
            }
            try
            {
                // TimeOutCheck may reconnect before the command is created, so the command comes
                // from the live connection.
                TimeOutCheck();
                CommandAdapter cmd = mCon.CreateCommand();
                cmd.CommandText = sqlString;
                return cmd;
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }
        /// <summary>
        /// トランザクション用の文字列でコマンドを生成
        /// </summary>
        /// <param name="sqlString"></param>
        /// <returns></returns>
        public CommandAdapter CommandTran(string sqlString)
        {
            // トランザクション
            if (mTran == null) {
                // Only checks that Begin has been called and then delegates to Command; no
                // transaction object is passed at this point.
                string msg = Resources.NOT_TRANSACTION;
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg);
            }
            try
            {
                return Command(sqlString);
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }
        /// <summary>
        /// データアダプタクラスを返す
        /// </summary>
        /// <param name="selectCmd">SELECT文のコマンド</param>
        /// <returns></returns>
        public DataAdapterAdapter DataAdapter(SQLBufferBase sqlBuffer)
        {
            TimeOutCheck();
            return DataAdapter(sqlBuffer.ToSQL());
        }
        /// <summary>
        /// データアダプタクラスを返す
        /// </summary>
        /// <param name="selectCmd">SELECT文のコマンド</param>
        /// <returns></returns>
        public DataAdapterAdapter DataAdapter(string sqlString)
        {
            try
            {
                // Traces the SQL at level 2 unless the one-shot L2 lock is set, then builds the
                // system's data adapter on the current connection.
                TimeOutCheck();
                TraceL2(MethodBase.GetCurrentMethod().Name, sqlString);

                return NewDataAdapter(sqlString, mCon);
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }
        /// <summary>
        /// データアダプタクラスを返す
        /// </summary>
        /// <param name="selectCmd">SELECT文のコマンド</param>
        /// <returns></returns>
        public DataAdapterAdapter DataAdapter(CommandAdapter cmd)
        {
            try
            {
                TimeOutCheck();
                TraceL2(MethodBase.GetCurrentMethod().Name, cmd);
                return NewDataAdapter(cmd);
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }

        /// <summary>
        /// コマンドにパラメータを追加。nameにはで使用するパラメータ名を設定すること
        /// </summary>
        /// <remarks>
        /// Oracleだけは、:＋パラメータ名
        /// MS SQLServerは、@＋パラメータ名
        /// が基本。ただし、パラメータ名が:／＠で開始している場合はそのまま使用されます。
        /// Null時には空文字を追加すること
        /// </remarks>
        /// <param name="cmd">コマンド</param>
        /// <param name="name">パラメータ名</param>
        /// <param name="value">追加パラメータ（空は空文字を設定）</param>
        public void AddParam(CommandAdapter cmd, string name, object value)
        {
            try
            {
                // A failure keeps the adapter's own error code through GetErrCode and logs the
                // parameter name and value, with 'Null' for a null value.
                cmd.AddParameter(name, value);
            }
            catch (System.Exception ex)
            {
                string code = GetErrCode(ex);
                string val = value == null ? "Null" : value.ToString();
                string msg = "name=" + name + " Value=" + val + " " + ex.Message;
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, code, msg);
                throw new DaoBaseException(code, msg, ex);
            }
        }
        /// <summary>
        /// Xmlのパラメータ追加（使用時はData型を指定してParameterを追加しなければならない）
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void AddParamXml(CommandAdapter cmd, string name, string value)
        {
            try
            {
                // Delegates to the adapter's XML parameter method; error handling matches
                // AddParam.
                cmd.AddParameterXml(name, value);
            }
            catch (System.Exception ex)
            {
                string code = GetErrCode(ex);
                string val = value == null ? "Null" : value.ToString();
                string msg = "name=" + name + " Value=" + val + " " + ex.Message;
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, code, msg);
                throw new DaoBaseException(code, msg, ex);
            }
        }
        /// <summary>
        /// パラメータをクリアする
        /// </summary>
        /// <param name="cmd"></param>
        public void ClearParam(CommandAdapter cmd)
        {
            try
            {
                cmd.Parameters.Clear();
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }
        /// <summary>
        /// ExecuteReaderを実行し、レスポンス用のＩＤａｔａＲｅａｄｅｒを返す
        /// </summary>
        /// <param name="cmd">発行するコマンドオブジェクト</param>
        public IDataReader ExecuteReader(CommandAdapter cmd)
        {
            try
            {
                // Checks the connection, traces the command at level 2, then executes it. A
                // failure is written to both the SQL log and the general log and rethrown as
                // DaoBaseException with the adapter's error code.
                TimeOutCheck();
                TraceL2(MethodBase.GetCurrentMethod().Name, cmd);
                return cmd.ExecuteReader();
            }
            catch (System.Exception ex)
            {
                string errCode = GetErrCode(ex);
                mLog.Error(MethodBase.GetCurrentMethod().Name, cmd, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errCode, ex.Message);
                throw new DaoBaseException(errCode, ex);
            }
        }
        /// <summary>
        /// ExecuteReaderを実行し、レスポンス用のＩＤａｔａＲｅａｄｅｒを返す
        /// </summary>
        /// <param name="cmd">発行するコマンドオブジェクト</param>
        /// <param name="behavior">返しかたの設定</param>
        public IDataReader ExecuteReader(CommandAdapter cmd, CommandBehavior behavior)
        {
            try
            {
                // Same steps as the other ExecuteReader overload, with the caller's
                // CommandBehavior passed through.
                TimeOutCheck();
                TraceL2(MethodBase.GetCurrentMethod().Name, cmd);
                return cmd.ExecuteReader(behavior);
            }
            catch (System.Exception ex)
            {
                string errCode = GetErrCode(ex);
                mLog.Error(MethodBase.GetCurrentMethod().Name, cmd, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errCode, ex.Message);
                throw new DaoBaseException(errCode, ex);
            }
        }
        /// <summary>
        /// ＤＭＬ　insert/update/deleteの実行結果返す
        /// 一意制約エラーの場合の処理
        /// </summary>
        /// <param name="cmd">コマンドオブジェクト</param>
        public int ExecuteNonQuery(CommandAdapter cmd)
        {
            try
            {
                TimeOutCheck();
                TraceL2(MethodBase.GetCurrentMethod().Name, cmd);
                return cmd.ExecuteNonQuery();
            }
            catch (AdpDuplicateException ex)
            {
                // A duplicate-key failure surfaces as DataDuplicateException; its logging is
                // skipped while DuplicateNonLog has been set true.
                string errCode = GetErrCode(ex);
                if (!mDuplicateNonLog)
                {
                    mDuplicateNonLog = false;
                    mLog.Error(MethodBase.GetCurrentMethod().Name, cmd, ex);
                    logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errCode, ex.Message);
                }
                throw new DataDuplicateException(errCode, ex);
            }
            catch (System.Exception ex)
            {
                string errCode = GetErrCode(ex);

                // Codes ADP_00001, ADP_00002, ADP_00004 and ADP_00005 are handled specially. With
                // ErrLock the failure is swallowed and 0 rows are returned; with ErrNoLog it is
                // rethrown without logging. Other codes are logged and rethrown.
                if (cmd.ErrLock && IsNoLogErrCode(errCode)) return 0;
                if (cmd.ErrNoLog && IsNoLogErrCode(errCode))
                {
                    throw new DaoBaseException(errCode, ex);
                }

                mLog.Error(MethodBase.GetCurrentMethod().Name, cmd, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errCode, ex.Message);
                throw new DaoBaseException(errCode, ex);
            }
        }
        /// <summary>
        /// ＤＤＬ
        /// </summary>
        /// <param name="cmd">コマンドオブジェクト</param>
        public int ExecuteDDL(CommandAdapter cmd)
        {
            try
            {
                TimeOutCheck();
                TraceL2(MethodBase.GetCurrentMethod().Name, cmd);
                return cmd.ExecuteDDL();
            }
            catch (AdpDuplicateException ex)
            {
                // Same duplicate handling as ExecuteNonQuery: the log entry is optional, but the
                // exception is not.
                string errCode = GetErrCode(ex);
                if (!mDuplicateNonLog)
                {
                    mDuplicateNonLog = false;
                    mLog.Error(MethodBase.GetCurrentMethod().Name, cmd, ex);
                    logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errCode, ex.Message);
                }
                throw new DataDuplicateException(errCode, ex);
            }
            catch (System.Exception ex)
            {
                string errCode = GetErrCode(ex);

                // The ErrLock and ErrNoLog rules for the four codes in IsNoLogErrCode apply to DDL
                // exactly as they do in ExecuteNonQuery.
                if (cmd.ErrLock && IsNoLogErrCode(errCode)) return 0;
                if (cmd.ErrNoLog && IsNoLogErrCode(errCode))
                {
                    throw new DaoBaseException(errCode, ex);
                }

                mLog.Error(MethodBase.GetCurrentMethod().Name, cmd, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errCode, ex.Message);
                throw new DaoBaseException(errCode, ex);
            }
        }

        /// <summary>
        /// ＤＭＬを実行して結果は返さない。エラーログも出さない　insert/update/deleteの実行
        /// 管理情報のテーブルに対して処理を行うときに使用します。
        /// </summary>
        /// <param name="cmd"></param>
        public int ExecuteNonQueryNoLog(CommandAdapter cmd)
        {
            try
            {
                TimeOutCheck();
                // ErrLock makes the four codes in IsNoLogErrCode return 0 instead of throwing; it
                // is cleared again after a normal return, and any other error is rethrown as is.
                cmd.ErrLock = true;
                int ret = ExecuteNonQuery(cmd);
                cmd.ErrLock = false;
                return ret;
            }
            catch (Exception)
            {
                // エラー発生時は上位でエラーログの出力等の処理使用します。
                throw;
            }
        }
        /// <summary>
        /// ＳＱＬ情報をレベル２でログに書く
        /// </summary>
        /// <param name="method"></param>
        /// <param name="cmd"></param>
        private void TraceL2(string method, CommandAdapter cmd)
        {
            // Consumes the one-shot lock: the first trace after the lock is set is skipped and the
            // lock is cleared.
            if (L2LogLock)
            {
                L2LogLock = false;
                return;
            }
            mLog.TraceL2(LOGID, method, cmd);
        }
        /// <summary>
        /// Level2をロック
        /// </summary>
        /// <param name="method"></param>
        private void TraceL2(string method, string sql)
        {
            if (L2LogLock)
            {
                L2LogLock = false;
                return;
            }
            mLog.TraceL2(LOGID, method, sql);
        }
        /// <summary>
        /// Exectureコマンド後のログ出力を抑止する
        /// 次ＳＱＬ発行時にロックは解除される
        /// </summary>
        public void SetLevel2Lock()
        {
            // Sets the lock only when the SQL log level for LOGID is below 4, so at level 4 and
            // above the next statement is still traced. Example: level 2 sets the lock, level 4
            // leaves it false.
            L2LogLock = mLog.SqlLogId[LOGID] < 4;
        }
        /// <summary>
        /// Exectureコマンド後のログ出力を抑止する
        /// 次ＳＱＬ発行時にロックは解除される
        /// </summary>
        public void SetL2LogLock()
        {
            // Unconditional form of SetLevel2Lock: the next level-2 trace is skipped whatever the
            // log level.
            L2LogLock = true;
        }

        /// <summary>
        /// 単一要素の取得文を実行
        /// </summary>
        /// <param name="cmd">コマンドオブジェクト</param>
        public object ExecuteScalar(CommandAdapter cmd)
        {
            try
            {
                // Checks the connection, traces at level 2, and returns the first column of the
                // first row; failures are logged twice and wrapped with the adapter's code.
                TimeOutCheck();
                TraceL2(MethodBase.GetCurrentMethod().Name, cmd);
                return cmd.ExecuteScalar();
            }
            catch (System.Exception ex)
            {
                string errCode = GetErrCode(ex);
                mLog.Error(MethodBase.GetCurrentMethod().Name, cmd, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errCode, ex.Message);
                throw new DaoBaseException(errCode, ex);
            }
        }

        #endregion

        #region Open/Close

        /// <summary>
        /// ファイルを指定してオープン（使用後は必ずClose）
        /// </summary>
        /// <remarks>ファイルの読み取り属性を解除して上げないとエラーで動作しないので気を付ける</remarks>
        /// <param name="file">接続先ファイルの完全パス</param>
        public bool Open(string file)
        {
            try
            {
                // Builds the adapter if needed and gives it the template connection string for
                // this server type, with only the path placeholders filled for local types.
                if (mCon == null) mCon = NewConnection();

                mCon.DbConnectString = CreateConString();
                // An adapter that is already open is left as is, and false is returned.
                if (mCon.IsOpen())
                {
                    string msg = Resources.DB_CONNECT;
                    logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00050", msg);
                    return false;
                }

                FileInfo fi = new FileInfo(file);
                // Read-only is cleared only on existing files; a missing path goes to the
                // adapter's Open unchanged.
                if (fi.IsReadOnly && fi.Exists) File.SetAttributes(file, FileAttributes.Normal);

                mCon.Open(file);
                // Only successful file opens are counted in OpenCount.
                mOpenCount++;

                return true;
            }
            catch (AdpEnvironmentException ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00050", ex.Message);
                throw new EnvironmentException("DAO_00050", ex);
            }
            catch (AdpConnectionException ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00050", ex.Message);
                throw new DbConnectionException("DAO_00050", ex);
            }
            catch (System.Exception ex)
            {
                if (mCon != null) mCon.Dispose();
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }

        /// <summary>
        /// 現在使用中のファイルパスのコネクションを開く（ログ機構あり）（使用後は必ずClose）
        /// </summary>
        /// <remarks>ローカルＤＢインスタンスのパスが２部化作成されることを防ぐために、
        /// インスタンス生成時にデフォルトのインスタンスパスを作る。
        /// ローカルＤＢ作成は同じパスで複数生成されることが多いので、ローカル生成時は常にインスタンスパスの元に作成される。
        /// 変更したいパスを明示的に指定するには、明示的にCreateOpenを行うこと</remarks>
        public bool CreateOpen(string file)
        {
            string method = MethodBase.GetCurrentMethod().Name;
            try
            {
                if (mCon == null) mCon = NewConnection();
                
                mCon.DbConnectString = CreateConString();

                // Creates the target folder when it is missing, then lets the adapter create and
                // open the file on mCon.
                string folder = UtilDao.GetFolder(file);
                if (!FileUtil.IsExistDirectory(folder))
                {
                    FileUtil.CreateDirectory(folder);
                }

                mCon.CreateOpen(file);
                mOpenCount++;
                Trace(Level.SCHEMA, method, "ローカルＤＢファイル作成・ＯＰＥＮ [" + file + "]");
                return true;
            }
            catch (AdpEnvironmentException ex)
            {
                logger.Error(GetType().Name, method, "DAO_00050", ex.Message);
                throw new EnvironmentException("DAO_00050", ex);
            }
            catch (AdpConnectionException ex)
            {
                logger.Error(GetType().Name, method, "DAO_00050", ex.Message);
                throw new DbConnectionException("DAO_00050", ex);
            }
            catch (System.Exception ex)
            {
                if (mCon != null) mCon.Dispose();
                logger.Error(GetType().Name, method, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }

        /// <summary>
        /// ローカルＤＢファイル作成
        /// </summary>
        /// <param name="file"></param>
        public bool Create(string file)
        {
            ConnectionAdapter con = null;
            string method = MethodBase.GetCurrentMethod().Name;
            try
            {
                // Uses a separate, short-lived adapter so that mCon and any open connection are
                // untouched; the new file is created, opened and closed at once.
                con = NewConnection();
                con.DbConnectString = CreateConString();

                // フォルダの確認と作成
                string folder = UtilDao.GetFolder(@file);
                if (!FileUtil.IsExistDirectory(folder))
                {
                    FileUtil.CreateDirectory(folder);
                }

                con.CreateOpen(@file);
                con.Close();
                mOpenCount--;

                Trace(Level.SCHEMA, method, "ローカルＤＢファイル作成 [" + @file + "]");
                return true;
            }
            catch (System.Exception ex)
            {
                // The temporary adapter is disposed before the error is wrapped as DAO_00002.
                if (con != null) con.Dispose();
                logger.Error(GetType().Name, method, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }

        }
        /// <summary>
        /// ローカルＤＢファイル（例ローカル.fdb）を削除
        /// </summary>
        /// <param name="file"></param>
        public bool Drop(string file)
        {
            try
            {
                // Closes the current connection if it is open before deleting; a missing file
                // still returns true.
                if (mCon != null && mCon.IsOpen()) mCon.Close();

                if (FileUtil.IsExistFile(@file))
                {
                    FileUtil.DeleteFile(@file);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }
        /// <summary>
        /// ローカルＤＢ接続中ならTrue
        /// </summary>
        public bool IsLocalDB()
        {
            // Local means SQLite; the attach, detach, local-schema and study logic runs only in
            // this case.
            return mDbSystem == DbSystem.SQLite ? true : false;
        }
        /// <summary>
        /// ローカルＤＢにスキーマをアタッチする 排他制御(タッチ処理中に新たなタッチ処理が走るのを防ぐ)
        /// </summary>
        /// <param name="schema"></param>
        /// <param name="dbfile"></param>
        public void Attach(string schema, string dbfile)
        {
            // The two-argument form attaches with locking.
            Attach(schema, dbfile, true);
        }
        /// <summary>
        /// ローカルＤＢにスキーマをアタッチする
        /// </summary>
        /// <param name="schema"></param>
        /// <param name="dbfile"></param>
        public void Attach(string schema, string dbfile, bool dbLock)
        {
            // Attach does nothing on systems other than SQLite.
            if (mDbSystem != DbSystem.SQLite) return;

            CommandAdapter cmd = null;
            string method = MethodBase.GetCurrentMethod().Name;
            try
            {
                if (mCon == null)
                {
                    string msg = "ATTACH(" + schema + "[" + dbfile + "]) " + Resources.DB_NOT_CONNECT
                        + "(DbControl[" + mDbServer.ToString() + "])=Null";
                    throw new AdpConnectionException("DAO_00002", msg);
                }
                // The file must already exist; an attach here never creates it.
                if (!UtilDao.IsExistFile(dbfile))
                {
                    string msg = "ATTACH(" + schema + ") " + string.Format(Resources.DATABASE_FILE_NOT_FOUND,
                        dbfile);
                    throw new AdpConnectionException("ADP_00010", msg);
                }

                // 読み取り専用属性なら解除
                FileInfo fi = new FileInfo(dbfile);
                // Clears read-only on the attached file before the ATTACH runs.
                if (fi.IsReadOnly) File.SetAttributes(dbfile, FileAttributes.Normal);

                // アタッチしているスキーマのインデックスを格納
                // すでにアタッチしているスキーマなら何もしない
                short usenum = -1;
                // One pass both rejects repeats and picks the lowest free slot. A schema that is
                // already attached (compared ignoring case) returns at once, and usenum keeps the
                // first empty slot. With all ten slots taken, the attach fails with DAO_00051.
                for (short i = 0; i < mAttchSchema.Length; i++)
                {
                    if (mAttchSchema[i].ToLower() == schema.ToLower()) return;
                    if (mAttchSchema[i] == "" && usenum == -1) usenum = i;
                }
                if (usenum < 0)
                {
                    string msg = string.Format(Resources.ATTACH_MAX_FAILURE,
                        mAttchSchema.Length, schema, dbfile);
                    throw new AdpConnectionException("DAO_00051", msg);
                }

                if (dbLock)
                {
                    // With dbLock, the lock helper is called for the file in NoLock mode, with the
                    // adapter's LockType as its debug setting; Detach later calls it in Lock mode
                    // for the same slot.
                    SQLiteDbLock dbf = new SQLiteDbLock();
                    dbf.DebugLock = mCon.LockType;
                    dbf.DbLock(dbfile, SQLiteDbLock.LockMode.NoLock);
                }

                // The file path is bound as a parameter, while the schema name is written into the
                // SQL text because SQLite takes the ATTACH alias as an identifier, not a value.
                cmd = Command("ATTACH DATABASE @dbfile AS " + schema);
                AddParam(cmd, "@dbfile", dbfile);
                ExecuteNonQuery(cmd);
                // The slot is filled only after the ATTACH succeeds, so a failed attach leaves the
                // three arrays unchanged.
                mAttchLock[usenum] = dbLock;
                mAttchSchema[usenum] = schema;
                mAttchDbFile[usenum] = dbfile;
                Trace(Level.SCHEMA, method, "Attach:" + dbfile + " AS " + schema);

                return;
            }
            catch (AdpConnectionException ex)
            {
                // Precondition failures (no adapter, missing file, no free slot) become
                // DbConnectionException; SQL failures become DaoBaseException with the adapter's
                // code.
                logger.Error(GetType().Name, method, "DAO_00002", ex.Message);
                throw new DbConnectionException("DAO_00002", ex);
            }
            catch (System.Exception ex)
            {
                string errCode = GetErrCode(ex);
                string msg = string.Format(Resources.ATTACH_FAILURE, schema, dbfile) + " " + ex.Message;
                logger.Error(GetType().Name, method, errCode, msg);
                throw new DaoBaseException(errCode, msg, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
            }

        }
        /// <summary>
        /// スタディのアタッチがされているか
        /// </summary>
        /// <returns></returns>
        public bool IsStdyAttach()
        {
            // True when any attach slot, lower-cased, contains the study pattern computed in the
            // constructor.
            for (short i = 0; i < mAttchSchema.Length; i++)
            {
                if (mAttchSchema[i].ToLower().IndexOf(mSTDY) >= 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// アタッチの解除
        /// </summary>
        /// <param name="schema">指定しない場合は全アタッチを解除</param>
        public void Detach(string schema)
        {
            // Does nothing on systems other than SQLite, or before an adapter exists.
            if (mDbSystem != DbSystem.SQLite) return;
            if (mCon == null) return;
            string method = MethodBase.GetCurrentMethod().Name;
            // This schema is protected from named detaches; it is removed only when every schema
            // is detached with an empty name.
            string jyougaiSchema = ConstData.GetLocalSchema(SchemaType.L_DATA, 0, "1", 0);
            CommandAdapter cmd = null;
            try
            {
                SQLiteDbLock dbLock = new SQLiteDbLock();
                dbLock.DebugLock = mCon.LockType;

                bool check = false;
                for (short i = 0; i < mAttchSchema.Length; i++)
                {
                    check = false;
                    // An empty name selects every used slot. Otherwise a slot is selected when the
                    // name occurs inside it, ignoring case, and the slot is not the protected
                    // schema. Example: Detach("abc") drops both 'abc' and 'xabc1'.
                    if (schema.Length == 0)
                    {
                        if (mAttchSchema[i].Length != 0)
                            check = true;
                    }
                    else if (mAttchSchema[i].ToLower().LastIndexOf(schema.ToLower()) >= 0)
                    {
                        if (schema.Length != 0 && !mAttchSchema[i].ToLower().Equals(jyougaiSchema.ToLower()))
                        {
                            check = true;
                        }
                    }

                    if (check)
                    {
                        // Each selected slot is detached, the lock helper is called in Lock mode
                        // when the slot was attached with locking, and then the slot is cleared.
                        // If a DETACH fails, slots already processed stay cleared and the rest
                        // stay recorded.
                        cmd = Command("DETACH DATABASE " + mAttchSchema[i]);
                        ExecuteNonQuery(cmd);
                        Trace(Level.SCHEMA, method, "DeAttach:" + mAttchSchema[i]);
                        // ロック属性であれば排他ファイルを消す
                        if (mAttchLock[i])
                        {
                            dbLock.DbLock(mAttchDbFile[i], SQLiteDbLock.LockMode.Lock);
                        }

                  
                        mAttchSchema[i] = "";
                        mAttchDbFile[i] = "";
                        mAttchLock[i] = false;
                    }
                }

                return;
            }
            catch (System.Exception ex)
            {
                string errCode = GetErrCode(ex);
                string msg = string.Format(Resources.DETACH_FAILURE, schema) + ex.Message;
                logger.Error(GetType().Name, method, errCode, msg);
                throw new DaoBaseException(errCode, msg, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
            }


        }
        /// <summary>
        /// スキーマ全部をデタッチ
        /// </summary>
        public void Detach()
        {
            Detach("");
        }
        /// <summary>
        /// デフォルトのローカルＤＢファイルパスを入れる
        /// </summary>
        /// <param name="file"></param>
        public void SetDbFile(string file)
        {
            // Replaces the file that LocalOpenRyoiki opens for file-based adapters; slots that are
            // already open are not affected.
            mDefLocaDBFile = file;
        }

        /// <summary>
        /// Table(がスキーマ.テーブルの場合はスキーマ名)でWHEREの条件に会致した件数を返す
        /// </summary>
        public int GetRecordCount(string table)
        {
            return GetRecordCount(table, "");
        }
        /// <summary>
        /// Table(がスキーマ.テーブルの場合はスキーマ名)でWHEREの条件に会致した件数を返す
        /// </summary>
        public int GetRecordCount(string table, string selWhere)
        {
            CommandAdapter cmd = null;
            try
            {
                TimeOutCheck();
                StringBuilder sb = new StringBuilder(30);
                // Builds the count statement as plain text, so table and condition must already be
                // valid SQL. Example: table 's.t' with 'a = 1' gives 'SELECT COUNT(*) FROM s.t
                // WHERE a = 1;', and an empty condition gives 'SELECT COUNT(*) FROM s.t ;'.
                sb.Append("SELECT COUNT(*) FROM ").Append(table).Append(" ");

                if (selWhere.Length != 0)
                {
                    sb.Append("WHERE ").Append(selWhere);
                }

                sb.Append(";");
                cmd = Command(sb.ToString());
                // The scalar is turned into text and parsed; empty text counts as 0.
                string ret = ExecuteScalar(cmd).ToString();
                if (ret == null || ret.Length == 0) return 0;
                return int.Parse(ret);
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        internal void Trace(Int16 level, string method, string msg)
        {
            // Debug log entry with log type 1 and the given level; this class uses Level.SCHEMA,
            // Level.CONNECT and 9.
            logger.Debug(1,level, GetType().Name, method, msg);
        }


        /// <summary>
        /// スキーマ指定のＤＢファイルフルパスを返す
        /// </summary>
        /// <param name="scema"></param>
        /// <returns></returns>
        public string GetAttchDbFile(string scema)
        {
            // Exact, case-sensitive match on the schema name; returns an empty string when no slot
            // holds it.
            for (int i = 0; i < mAttchDbFile.Length; i++)
            {
                if (mAttchSchema[i].Equals(scema))
                    return mAttchDbFile[i];
            }
            return "";
        }
        #endregion

        #region ユーティリティ

        /// <summary>
        /// 発生した例外から例外コードを取得し返却する
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private string GetErrCode(Exception ex)
        {
            // Only an exception whose runtime type is exactly DaoAdapterException lends its own
            // code; derived types and all others get DAO_00002.
            string errCode = "DAO_00002";
            if (ex.GetType() == typeof(DaoAdapterException))
            {
                errCode = ((DaoAdapterException)ex).ErrorCode;
            }
            return errCode;
        }
        /// <summary>
        /// このエラーコードならログを出力しない
        /// </summary>
        /// <param name="errCode"></param>
        /// <returns></returns>
        private bool IsNoLogErrCode(string errCode)
        {
            // True only for ADP_00001, ADP_00002, ADP_00004 and ADP_00005; ExecuteNonQuery and
            // ExecuteDDL combine it with ErrLock and ErrNoLog.
            bool ret = true;
            if (errCode == "ADP_00002")
            {
            }
            else if (errCode == "ADP_00001")
            {
            }
            else if (errCode == "ADP_00005")
            {
            }
            else if (errCode == "ADP_00004")
            {
            }
            else ret = false;

            return ret;
        }
        /// <summary>
        /// Stringインスタンスをリプレースする
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private void Replace(StringBuilder sb, string oldValue, string newValue)
        {
            // A null or empty value leaves the placeholder in the text untouched. Example: with an
            // empty password, '$PASS' stays in the connection string.
            if (string.IsNullOrEmpty(newValue))
            {
                // 無い場合には修正しないでメソッドを抜ける
                return;
            }
            try
            {
                sb.Replace(oldValue, newValue);
            }
            catch (System.Exception ex)
            {
                throw new DaoBaseException("DAO_00002", "Replace:Old=" + oldValue + " New=" + newValue, ex);
            }
        }

        #region データベースコネクション接続文字列取得

        /// <summary>
        /// do_dbconf.ini からデータベースコネクションの接続文字列の取得
        /// Localの場合はディレクトリパスも。
        /// </summary>
        /// <param name="dbSystem">DbConfigItem.DbSystem参照</param>
        /// <returns></returns>
        private string CreateConString()
        {
            // Uses connect number 0 and no info, which is enough for local server types because
            // their templates need only path placeholders.
            return CreateConString(0, null);
        }
        /// <summary>
        /// do_dbconf.ini からデータベースコネクションの接続文字列の取得
        /// Localの場合はディレクトリパスも。
        /// </summary>
        /// <param name="dbSystem">DbConfigItem.DbSystem参照</param>
        /// <returns></returns>
        private string CreateConString(Int16 no, ConnectInfo info)
        {
            try
            {
                // Starts from the configured template of this server type; each placeholder below
                // is replaced in place.
                StringBuilder sb = new StringBuilder(mEnv.DbConfig.GetConfig(this.mDbServer).ConnectString);
                // Local-style types (Local, Program, SysazaLocal, ViewLocal) fill only the root
                // path and, when terminal settings exist, the cache-server path, and return
                // without reading connect info.
                if (mDbServer == DbServer.Local || mDbServer == DbServer.Program || mDbServer == DbServer.SysazaLocal || mDbServer == DbServer.ViewLocal)
                {
                    Replace(sb, "$ROOTPATH", RootPath.Path);
                    if (mEnv.Tanmatu != null)
                        Replace(sb, "$NETPATH", mEnv.Tanmatu.CacheServer);
                    return sb.ToString();
                }

                if (mEnv.DbConnectInfo == null)
                {
                    throw new Exception("DbEnv.DbConnectInfoがnullです");
                }

                // Operational credentials come from the connect-table entry for number no; host,
                // port, database and user come from the info that ServerOpen resolved.
                DbConnectItem item = mEnv.DbConnectInfo.Id[no];

                // 外部サーバの場合は入力されている項目でチェック
                if (mDbServer == DbServer.ExtServer)
                {
                    // ExtServer only needs a database name; host and port are not checked for it.
                    if (info.DbName.Length == 0)
                    {
                        StringBuilder err = new StringBuilder();
                        err.Append("Open パラメータが一部指定されていません。(DbName=" )
                            .Append(MaskInfo(info.DbName) + ")");

                        err.Append("サーバ環境データを確認してください");
                        throw new Exception(err.ToString());
                    }
                }
                else if (mDbServer == DbServer.Server 
                    || mDbServer == DbServer.RemoteServer || mDbServer == DbServer.RemoteGmtServer
                    || mDbServer == DbServer.RemoteServer2 || mDbServer == DbServer.RemoteServer3 || mDbServer == DbServer.RemoteGmtServer2)
                {
                    // Server and remote types need host, port and database name before any
                    // placeholder is filled.
                    ParamCechk(info.Ip, info.DbName, info.Port, mDbServer);
                }

                // The order matters: $USER_OPE and $PASS_OPE are replaced before $USER and $PASS,
                // because those are prefixes of them. Replacing $USER first would turn '$USER_OPE'
                // into the user id followed by '_OPE'.
                Replace(sb, "$USER_OPE", item.運用ユーザID);
                Replace(sb, "$PASS_OPE", item.運用パスワード);
                Replace(sb, "$USER", info.UserId);
                Replace(sb, "$PASS", info.Password);
                Replace(sb, "$SERVER", info.Ip);
                Replace(sb, "$PORT", info.Port);
                // The database name is lower-cased before it goes into the string.
                Replace(sb, "$DBNAME", info.DbName.ToLower());

                // プーリングを外して接続 (ＤＢエラー調査用)
                if (!IsLocalDB() && mDbServer != DbServer.ExtServer && !mPooling)
                {
                    // Pooling=false is appended for one connection only: mPooling is set back to
                    // true at once, so the next string uses pooling again.
                    sb.Append("Pooling=false;");
                    mPooling = true;
                }

                return sb.ToString();
            }
            catch (DaoBaseException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// DBパラメータのチェック
        /// </summary>
        /// <param name="server"></param>
        /// <param name="dbName"></param>
        /// <param name="port"></param>
        /// <param name="dbServer"></param>
        private void ParamCechk(string server, string dbName, string port, DbServer type)
        {
            // Any empty host, port or database name fails the open. Port and database name are
            // masked in the message while the host is shown, and a suffix names the settings
            // source for the server type.
            if (port.Length == 0 || dbName.Length == 0 || server.Length == 0)
            {
                StringBuilder err = new StringBuilder();
                err.Append("Open パラメータが一部指定されていません。(");
                err.Append("Server=" + server + ",");
                err.Append("Port=" + MaskInfo(port) + ",");
                err.Append("DbName=" + MaskInfo(dbName) + ")");

                string msg = "";
                switch (type)
                {
                    case DbServer.Server:
                        msg = "端末設定情報";
                        break;
                    case DbServer.RemoteServer:
                        msg = "サーバ情報マスタ";
                        break;
                    case DbServer.ExtServer:
                        msg = "サーバ環境データ";
                        break;
                    case DbServer.GmtServer:
                        msg = "サーバ環境データ";
                        break;
                    default:
                        msg = "ローカルはこのパラメータが必要なし　プログラムミス";
                        break;
                }
                if (msg.Length > 0)
                {
                    err.Append(msg + "を確認してください");
                }
                throw new Exception(err.ToString());
            }
        }
        #endregion

        #endregion

        #region Adapter等インスタンス生成

        /// <summary>
        /// コネクションアダプタの生成
        /// </summary>
        /// <returns></returns>
        private ConnectionAdapter NewConnection()
        {
            try
            {
                // 端末設定情報で通信時のみ
                if (ConnectInfo != null && ConnectInfo.ConnectType == 1)
                {
                    // Connect type 1 switches this object to HTTP for the rest of its life and
                    // rebuilds the field reader to match; the factories below all follow
                    // mDbSystem.
                    mDbSystem = DbSystem.Http;
                    mGetField = NewGetFieldAdapter();
                }

                // The adapter receives the numeric server type, the same index used for the config
                // table.
                Int16 no = (short)mDbServer;

                ConnectionAdapter con = null;
                switch (mDbSystem)
                {
                    case DbSystem.SQLite:
                        con = new SQLiteConAdapter(no); break;
                    case DbSystem.Npgsql:
                        con = new NpgsqlConAdapter(no); break;
                    case DbSystem.Http:
                        con = new HttpConAdapter(no); break;
                }

                if (con != null)
                {
                    // Debug keys adjust the new adapter. SQLITE_NOLOCK or SQLITE_UNLOCKONLY
                    // chooses the lock type, and NOLOCK wins when both appear. NPGSQL_DEBUG sends
                    // adapter logs to NpgSql.log in the detail log folder at debug mode 2 and
                    // creates that folder if it is missing.
                    string debuStr = DebguStr();
                    if (debuStr.IndexOf("SQLITE_NOLOCK") >= 0)
                        con.LockType = LockType.NoLock;
                    else if (debuStr.IndexOf("SQLITE_UNLOCKONLY") >= 0)
                        con.LockType = LockType.UnLockOnly;
                    con.NoLock = mNoLock;
                    con.DbSystem = (short)mDbSystem;  // SQLトレースに出力するＤＢシステム

                    // Npgsqlのコマンドログ出力のセット
                    if (debuStr.IndexOf("NPGSQL_DEBUG") >= 0)
                    {
                        string logFolder = ConstData.GetLogDetailFolder();
                        con.DebugLogLogFile = logFolder + ConstDao.PATH_CHAR + "NpgSql.log";
                        con.DebugMode = 2;

                        if (!Directory.Exists(logFolder)) { Directory.CreateDirectory(logFolder); }

                    }
                    return con;
                }

                // An unsupported system is logged, and null is returned rather than an exception
                // thrown.
                NotDbSystemErr(MethodBase.GetCurrentMethod().Name);
                return null;
            }
            catch (System.Exception ex)
            {
                string msg = "DB接続オブジェクトの生成に失敗しました。 詳細:" + ex.Message;
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, ex);
            }
        }
        private string DebguStr()
        {
            // Empty when the environment or terminal settings are missing, so no debug key
            // matches.
            string ret = "";
            if (mEnv == null) return ret;
            if (mEnv.Tanmatu == null) return ret;
            return RunDebug.GetDebugString(mEnv.Tanmatu);
        }

        /// <summary>
        /// トランザクションアダプタの生成
        /// </summary>
        /// <returns></returns>
        private TransactionAdapter NewTransaction()
        {
            try
            {
                // The casts require mCon to be the adapter of the same system; a cast failure is
                // caught and wrapped as DAO_00002.
                switch (mDbSystem)
                {
                    case DbSystem.SQLite:
                        return new SQLiteTranAdapter((SQLiteConAdapter)mCon);
                    case DbSystem.Npgsql:
                        return new NpgsqlTranAdapter((NpgsqlConAdapter)mCon);
                    case DbSystem.Http:
                        return new HttpTranAdapter((HttpConAdapter)mCon);
                }

                NotDbSystemErr(MethodBase.GetCurrentMethod().Name);
                return null;
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }
        /// <summary>
        /// コマンドアダプタの生成 単純なインスタンスの生成
        /// </summary>
        /// <returns></returns>
        private CommandAdapter NewCommand()
        {
            try
            {
                // Same pattern as the other factories: one concrete type per system, and logging
                // plus null for any other value.
                switch (mDbSystem)
                {
                    case DbSystem.SQLite:
                        return new SQLiteCmdAdapter();
                    case DbSystem.Npgsql:
                        return new NpgsqlCmdAdapter();
                    case DbSystem.Http:
                        return new HttpCmdAdapter();
                }

                NotDbSystemErr(MethodBase.GetCurrentMethod().Name);
                return null;
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }
        /// <summary>
        /// データアダプタアダプタの生成
        /// </summary>
        /// <returns></returns>
        private DataAdapterAdapter NewDataAdapter(CommandAdapter selectCmd)
        {
            try
            {
                // Wraps an existing command, so the data adapter uses that command's connection
                // and parameters.
                switch (mDbSystem)
                {
                    case DbSystem.SQLite:
                        return new SQLiteDataAdapter(selectCmd);
                    case DbSystem.Npgsql:
                        return new NpgsqlDataAdapter(selectCmd);
                    case DbSystem.Http:
                        return new HttpDataAdapter(selectCmd);
                }

                NotDbSystemErr(MethodBase.GetCurrentMethod().Name);
                return null;
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }
        /// <summary>
        /// データアダプタアダプタの生成
        /// </summary>
        /// <returns></returns>
        private DataAdapterAdapter NewDataAdapter(string selectSQL, ConnectionAdapter con)
        {
            try
            {
                // Builds the data adapter from SQL text and the given connection adapter.
                switch (mDbSystem)
                {
                    case DbSystem.SQLite:
                        return new SQLiteDataAdapter(selectSQL, con);
                    case DbSystem.Npgsql:
                        return new NpgsqlDataAdapter(selectSQL, con);
                    case DbSystem.Http:
                        return new HttpDataAdapter(selectSQL, con);
                }

                NotDbSystemErr(MethodBase.GetCurrentMethod().Name);
                return null;
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }
        /// <summary>
        /// フィールド値取得アダプタの生成
        /// </summary>
        /// <returns></returns>
        private GetFieldAdapter NewGetFieldAdapter()
        {
            try
            {
                // The field reader chosen here decodes reader values for the GetField methods;
                // NewConnection rebuilds it when it switches to HTTP.
                switch (mDbSystem)
                {
                    case DbSystem.SQLite:
                        return new SQLiteGetFieldAdapter();
                    case DbSystem.Npgsql:
                        return new NpgsqlGetFieldAdapter();
                    case DbSystem.Http:
                        return new HttpGetFieldAdapter();
                }

                NotDbSystemErr(MethodBase.GetCurrentMethod().Name);
                return null;
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }
        /// <summary>
        /// 関数アダプタの生成
        /// </summary>
        /// <returns></returns>
        public SqlFunction NewSqlFunction()
        {
            try
            {
                // Returns the system-specific SQL function helper; a new instance is made on every
                // call.
                switch (mDbSystem)
                {
                    case DbSystem.SQLite:
                        return new SQLiteSqlFunction();
                    case DbSystem.Npgsql:
                        return new NpgsqlSqlFunction();
                    case DbSystem.Http:
                        return new HttpSqlFunction();
                }

                NotDbSystemErr(MethodBase.GetCurrentMethod().Name);
                return null;
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }
        /// <summary>
        /// データベースコネクションの接続情報などの取得アダプタ
        /// </summary>
        /// <param name="dbSystem"></param>
        /// <returns></returns>
        public CreateTableAdapter NewCreateTableAdapter()
        {
            try
            {
                // Used for the table, schema and structure queries; a new instance is made on
                // every call.
                switch (mDbSystem)
                {
                    case DbSystem.Npgsql:
                        return new NpgsqlCreateTable();
                    case DbSystem.Http:
                        return new HttpCreateTable();
                    case DbSystem.SQLite:
                        return new SQLiteCreateTable();

                }
                NotDbSystemErr(MethodBase.GetCurrentMethod().Name);
                return null;
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00002", ex);
            }
        }
        /// <summary>
        /// 未実装のDB種類の場合にエラーログを出力する
        /// </summary>
        /// <param name="msg">呼出服</param>
        private void NotDbSystemErr(string msg)
        {
            // Falls back to UtilDao.log when the SQL log singleton is not available.
            if (mLog != null)
            {
                mLog.Error(msg + "()：:データベースアクセスクラスが実装されていない。DB種類=" + mDbSystem.ToString(), "", null);
            }
            else
            {
                UtilDao.log(msg + " LOGインスタンスが Null");
            }
        }
        #endregion

        #region SQLAdapter系

        #region フィールド値取得

        /// <summary>
        /// DataReaderと取得フィールド名を確認する 一致しない場合はtrueを返す
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool ChkField(int id, string name)
        {
            // Returns true when values must come from the text-file fields (no data reader) and
            // false when they come from the data reader; a name mismatch throws rather than
            // returning. With neither source set, it throws.
            if (mDReader == null && mSReader == null)
            {
                string msg = "DReaderおよびSReaderのインスタンスがNull";
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new AdpConnectionException("DAO_00002", msg);
            }

            // テキストファイルのリードの場合
            if (mDReader == null)
            {
                // In text mode, an id past the last field is only debug-logged; getSReader then
                // supplies the caller's default.
                if (id >= mSReader.Length)
                {
                    string msg = string.Format(Resources.TEXT_READER_COUNT_FAILURE,
                        mSReader.Length, id + 1);
                    // テキストファイルの読み出しオーバー
                    logger.Debug(1, 9, GetType().Name, MethodBase.GetCurrentMethod().Name, msg);
                }
                return true;
            }
            // name == null はチェック不要の合図
            if (name == null) { return false; }

            // The reader's column name must be non-empty for the comparison below.
            string fieldName = DReader.GetName(id);
            if (fieldName.Length == 0)
            {
                string msg = string.Format(Resources.DATAREDER_FIELD_FAILURE, name, fieldName);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new AdpConnectionException("DAO_00002", msg);
            }

            // For 'prefix.COLUMN', only the part after the first dot is compared, upper-cased,
            // with the upper-cased reader column name. Example: 'T.KBN' is compared as 'KBN'.
            int chkInx = name.IndexOf('.');
            string after = name.ToUpper();
            if (chkInx > -1)
            {
                try
                {
                    after = after.Substring(chkInx + 1);
                }
                catch
                { }
            }

            // 照会結果は小文字で返すので大文字チェックが必要なのです
            if (!after.Equals(fieldName.ToUpper()))
            {
                // 文字数で切れた場合にはOKとする
                if ((Encoding.GetEncoding("Shift_JIS").GetByteCount(after) > 42)
                    && (String.Compare(after, 0, fieldName, 0, fieldName.Length, true) == 0))
                {
                    // A mismatch is accepted when the expected name is over 42 bytes in Shift_JIS
                    // and the reader's name equals its start, ignoring case. So a 50-byte expected
                    // name whose leading characters equal the returned column passes.
                    return false;
                }

                // Any other mismatch is logged and thrown as AdpConnectionException DAO_00002,
                // which each GetField method wraps again.
                string msg = string.Format(Resources.DATAREDER_FIELD_FAILURE,
                         name, fieldName);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new AdpConnectionException("DAO_00002", msg);
            }

            return false;

        }
        /// <summary>
        /// フィールドの取得時に異常が発生した場合の例外作成
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        private string FieldErr(int id, string name, Exception ex)
        {
            // The message holds the field id, the name when one was given, and the cause's
            // message.
            if (name == null) return "Id=" + id.ToString() + " " + ex.Message;
            return "Id=" + id.ToString() + ",Name=" + name + " " + ex.Message;
        }
        /// <summary>
        /// テキストファイルの１次元配列取得（存在しなければ空文字を返す）
        /// </summary>
        /// <param name="id"></param>
        /// <param name="def">なかった時のデフォルト値</param>
        /// <returns></returns>
        private string getSReader(int id, string def)
        {
            // Ids out of range yield the default: '0' for the numeric getters, a space for chars
            // and an empty string for text.
            if (mSReader.Length > id) return mSReader[id];
            return def;
        }


        /// <summary>
        /// フィールド名と値を取得   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public Object GetFieldObj(int id, string name)
        {
            try
            {
                // Text mode gives a string, empty when the field is missing; otherwise the
                // system's field reader decodes the column. Any string result is right-trimmed.
                Object obj = null;
                if (ChkField(id, name))
                {
                    obj = getSReader(id, "");
                }
                else
                {
                    obj = mGetField.GetFieldObj(DReader, id);
                }
                if (obj is string) obj = UtilDao.RTrim(obj.ToString());
                return obj;
            }
            catch (Exception ex)
            {
                string msg = FieldErr(id, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, ex);
            }
        }
        /// <summary>
        /// フィールド名と値を取得（String型）　   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public string GetFieldString(int id, string name)
        {
            try
            {
                // Both sources are right-trimmed, so trailing padding never reaches callers.
                if (ChkField(id, name))
                {
                    return UtilDao.RTrim(getSReader(id, ""));
                }
                return UtilDao.RTrim(mGetField.GetFieldString(DReader, id));
            }
            catch (Exception ex)
            {
                string msg = FieldErr(id, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, ex);
            }
        }
        /// <summary>
        /// フィールド名と値を取得（String型）　   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public string GetFieldStringChar(int id, string name)
        {
            return GetFieldString(id, name);
        }
        /// <summary>
        /// フィールド名と値を取得（int型）   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public int GetFieldInt(int id, string name)
        {
            try
            {
                // A missing text field parses as 0, but a present empty field makes int.Parse
                // throw, which is wrapped as DAO_00002.
                if (ChkField(id, name))
                {
                    return int.Parse(getSReader(id, "0"));
                }
                return mGetField.GetFieldInt(DReader, id);
            }
            catch (Exception ex)
            {
                string msg = FieldErr(id, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, ex);
            }
        }
        /// <summary>
        /// フィールド名と値を取得（short型）   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public short GetFieldShort(int id, string name)
        {
            try
            {
                // Same text-mode rules as GetFieldInt, parsed as short, so values outside the
                // short range fail.
                if (ChkField(id, name))
                {
                    return short.Parse(getSReader(id, "0"));
                }
                return mGetField.GetFieldShort(DReader, id);
            }
            catch (Exception ex)
            {
                string msg = FieldErr(id, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, ex);
            }
        }

        /// <summary>
        /// フィールド名と値を取得（ｃｈａｒ型）   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public char GetFieldChar(int id, string name)
        {
            try
            {
                // Text mode returns the first character, or a space for a missing or empty field.
                if (ChkField(id, name))
                {
                    string str = getSReader(id, " ");
                    return (str.Length == 0) ? ' ' : str[0];
                }
                return mGetField.GetFieldChar(DReader, id);
            }
            catch (Exception ex)
            {
                string msg = FieldErr(id, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, ex);
            }
        }

        /// <summary>
        /// フィールド名と値を取得（ｃｈａｒ型）   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public char GetFieldFlag(int id, string name)
        {
            return GetFieldChar(id, name);
        }

        /// <summary>
        /// フィールド名と値を取得（long型）   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public long GetFieldLong(int id, string name)
        {
            try
            {
                // Same text-mode rules as GetFieldInt, parsed as long.
                if (ChkField(id, name))
                {
                    return long.Parse(getSReader(id, "0"));
                }
                return mGetField.GetFieldLong(DReader, id);
            }
            catch (Exception ex)
            {
                string msg = FieldErr(id, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, ex);
            }
        }
        /// <summary>
        /// フィールド名と値を取得（decimal型）   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public decimal GetFieldDecimal(int id, string name)
        {
            try
            {
                // Text-mode values pass through UtilDao.GetSimpleCip before decimal.Parse; a
                // missing field yields 0.
                if (ChkField(id, name))
                {
                    return decimal.Parse(UtilDao.GetSimpleCip(getSReader(id, "0")));
                }
                return mGetField.GetFieldDec(DReader, id);
            }
            catch (Exception ex)
            {
                string msg = FieldErr(id, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, ex);
            }
        }
        /// <summary>
        /// フィールド名と値を取得（日付型）   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public string GetFieldDate(int id, string name)
        {
            try
            {
                // Dates are returned as text; text mode gives the raw field, or an empty string
                // when it is missing.
                if (ChkField(id, name))
                {
                    return getSReader(id, "");
                }
                return mGetField.GetFieldDate(DReader, id);
            }
            catch (Exception ex)
            {
                string msg = FieldErr(id, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, ex);
            }
        }
        /// <summary>
        /// フィールド名と値を取得（時刻型）   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public string GetFieldTime(int id, string name)
        {
            try
            {
                if (ChkField(id, name))
                {
                    return getSReader(id, "");
                }
                return mGetField.GetFieldTime(DReader, id);
            }
            catch (Exception ex)
            {
                string msg = FieldErr(id, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, ex);
            }
        }

        /// <summary>
        /// フィールド名と値を取得（DATETIME型）   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public DateTime GetFieldTimestamp(int id, string name)
        {
            try
            {
                // A missing text field becomes the initial value of the date constant, converted
                // to text and parsed back.
                if (ChkField(id, name))
                {
                    return DateTime.Parse(getSReader(id, Const.Base.日付定数.初期値.ToString()));
                }
                return mGetField.GetFieldTimestamp(DReader, id);
            }
            catch (Exception ex)
            {
                string msg = FieldErr(id, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, ex);
            }
        }
        /// <summary>
        /// バイナリデータ取得
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public byte[] GetFieldBytea(int id, string name)
        {
            try
            {
                
                // Binary data is not available from text fields, so text mode returns null.
                if (ChkField(id, name))
                {
                    return null;
                }
                return mGetField.GetFieldBytea(DReader, id);
            }
            catch (Exception ex)
            {
                string msg = FieldErr(id, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg); 
                throw new DaoBaseException("DAO_00002", msg, ex);
            }
        }
        /// <summary>
        /// フィールド名と値を取得（最終更新ログユーザー型）　   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public string GetFieldLogUser(int id, string name)
        {
            return GetFieldString(id, name);
        }
        /// <summary>
        /// フィールド名と値を取得（最終更新ログ時間型）　   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public DateTime GetFieldLogTime(int id, string name)
        {
            return GetFieldTimestamp(id, name);
        }

        /// <summary>
        /// フィールド名と値を取得（パスワード型）　   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public string GetFieldPassword(int id, string name)
        {
            try
            {
                // Same value as GetFieldString; a failure there is wrapped a second time with this
                // method's name.
                return GetFieldString(id, name);
            }
            catch (Exception ex)
            {
                string msg = FieldErr(id, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, ex);

            }
        }
        /// <summary>
        /// フィールド名と値を取得（暗号化数値型）　   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public decimal GetFieldCipnum(int id, string name)
        {
            try
            {
                // An empty string gives 0; otherwise the text must parse as a decimal.
                string dig = GetFieldString(id, name);
                if (dig.Length == 0) return decimal.Zero;
                return decimal.Parse(dig);
            }
            catch (Exception ex)
            {
                string msg = FieldErr(id, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, ex);
            }
        }
        /// <summary>
        /// フィールド名と値を取得（テキスト型）(タブ記号は戻し変換)　   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public string GetFieldText(int id, string name)
        {
            try
            {
                // Turns the two-character escapes back into control characters: backslash-t
                // becomes a tab and backslash-r backslash-n becomes CR LF, each in all-lower or
                // all-upper form. Example: 'a', backslash, 't', 'b' becomes 'a', tab, 'b'; a mixed
                // form such as backslash-r backslash-N is left as is.
                string text = GetFieldString(id, name);
                if (text.Length == 0) return "";

                // 置き換えの時には表現の大文字のみチェックしている
                text = text.Replace("\\t", "\t");
                text = text.Replace("\\t".ToUpper(), "\t");

                text = text.Replace("\\r\\n", "\r\n");
                text = text.Replace("\\r\\n".ToUpper(), "\r\n");
                return text;
            }
            catch (Exception ex)
            {
                string msg = FieldErr(id, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00002", msg, ex);
            }
        }
        /// <summary>
        /// フィールド名と値を取得（XML型）　   ※エラー発生可能性あり
        /// </summary>
        /// <param name="id">フィールドＩｄ</param>
        /// <param name="name">フィールド名・・Nullの場合は一致確認を行わない</param>
        /// <returns></returns>
        public string GetFieldXml(int id, string name)
        {
            return GetFieldString(id, name);
        }
        /// <summary>
        /// テーブルのテーブル情報、主キーなどを取得する
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public TableStruct GetTableStruct(string tablename)
        {
            try
            {
                // Checks the connection first; failures are thrown with code DAO_00001.
                TimeOutCheck();
                return NewCreateTableAdapter().GetTableStruct(tablename, mCon);
            }
            catch (System.Exception ex)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", ex.Message);
                throw new DaoBaseException("DAO_00001", ex);
            }
        }

        #endregion

        #region タイムアウト対策

        /// <summary>
        /// データベースのＯＰＥＮ時間を再計測し、タイムアウトが発生していないか確認する
        /// </summary>
        /// <returns></returns>
        internal bool TimeOutCheck()
        {
            string method = MethodBase.GetCurrentMethod().Name;
            try
            {
                // Returns false when no timeout was found; true means the connection was judged
                // dead and a reopen was attempted.
                if (!IsTimeOut()) return false;

                // タイムアウトならDB切断し再接続
                try
                {
                    // Reopen errors are only traced, so the method still returns true after a
                    // failed reopen.
                    if (mCon.IsOpen()) mCon.Close();
                    mCon.Open();
                    Trace(Level.SCHEMA, method, "タイムアウトが発生したため再接続した。");
                }
                catch (Exception ex)
                {
                    Trace(Level.SCHEMA, method, ex.Message);
                }
                // The timer restarts after every reopen attempt.
                mDbTimer.ReSet();
                return true;
            }
            catch (System.Exception ex)
            {
                string msg = "タイムアウト再接続に失敗した。:" + ex.Message;
                logger.Error(GetType().Name, method, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00001", msg, ex);
            }
        }
        /// <summary>
        /// データベースのＯＰＥＮ時間を計測し、タイムアウトが発生しそうならTrueを返す
        /// コネクションが開いていない場合には、コネクションを処理対象としないので、
        /// インスタンスの作成のみを行う
        /// </summary>
        /// <returns></returns>
        internal bool IsTimeOut()
        {
            try
            {
                // SQLite, a missing adapter and a closed connection are never checked: the timer
                // is reset and false is returned.
                bool check = true;
                if (IsLocalDB()) { check = false; }
                else if (mCon == null) { check = false; }
                else if (!mCon.IsOpen()) { check = false; }

                // 対象外ならDBのタイマーを破棄して抜ける
                if (!check)
                {
                    if (mDbTimer != null) mDbTimer.ReSet();
                    return check;
                }

                // getterなのでタイマークラスなければ生成する
                if (mDbTimer == null)
                {
                    // A missing timer is recreated and treated as due, which forces a probe of the
                    // connection.
                    mDbTimer = new DbTimer();
                    check = true;
                    Trace(Level.SCHEMA, MethodBase.GetCurrentMethod().Name, "DbTimer = null　インスタンス再生成");
                }
                else
                {
                    // Normally the timer alone decides whether to probe; with ServerConnectConf
                    // the connection is probed on every call, even before the timer runs out.
                    check = mDbTimer.IsTimeOut();
                    if (mEnv.Tanmatu.ServerConnectConf && !check)
                    {
                        check = ConnectCheck().Length > 0;
                    }
                }

                // 一回でも計時対象ならタイムアウト判定へ
                if (check)
                {
                    // A due check is not yet a timeout: the database is queried, and only a
                    // failing query, or an exception here, returns true. The timer is reset
                    // whenever the probe runs without throwing.
                    try
                    {
                        TimeOutDebug();
                        check = ConnectCheck().Length > 0 ? true : false;
                        // 切れていなければタイマー再生成
                        mDbTimer.ReSet();
                    }
                    catch
                    {
                        check = true;
                    }
                }

                return check;
            }
            catch (System.Exception ex)
            {
                string msg = "タイムアウトチェックに失敗しました:" + ex.Message;
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msg);
                throw new DaoBaseException("DAO_00001", msg, ex);
            }
        }
        /// <summary>
        /// タイムアウト用のデバッグ
        /// </summary>
        private void TimeOutDebug()
        {
            // With the CONNECT_TIMER_TEST setting, the connection is closed before the probe, so
            // the probe fails and TimeOutCheck's reconnect path runs.
            if (mDbTimer.DebugConnectTimeOut != 0)
            {
                mCon.Close();
                Trace(Level.SCHEMA, MethodBase.GetCurrentMethod().Name, "タイムアウトデバッグ機能ＯＮ　強制的に切断");
            }
        }
        #endregion

        #region クライアント接続確認
        /// <summary>
        /// クライアント接続確認
        /// 空文字なら確認OK、文字列が帰った場合は異常といことでロールバック行い
        /// 専用エラー画面へ遷移
        /// </summary>
        /// <returns>空文字ならＯＫあれば切断</returns>
        public string ConnectCheck()
        {
            string msg = "";
            try
            {
                // Runs the adapter's date query directly on mCon rather than through Command, so
                // it does not re-enter TimeOutCheck. Any exception, including one from a missing
                // adapter, becomes the returned message.
                CommandAdapter cmdAdapter = mCon.CreateCommand();
                cmdAdapter.CommandText = cmdAdapter.DateSQL;
                cmdAdapter.ExecuteScalar();
                cmdAdapter.Dispose();
                msg = "";
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return msg;
        }
        #endregion

        #endregion
    }
}
