/*
 * Holds the settings and contract for a database connection that the command, transaction and data
 * adapters build on. Concrete subclasses supply Connection, State and ConnectionTimeout and
 * implement opening, closing, transactions, command creation, the open check and disposal.
 * HttpConAdapter, for instance, reads the config folder, proxy fields, DomainType, DBKyokuCd,
 * userkyokucd and UserID while it opens, so those properties have to be set before Open. Most
 * settings are virtual get/set pairs over protected fields that start at empty strings or zero, so
 * a subclass can read the fields directly or change how a setter propagates.
 */
using TalveLio.Common.Logging;
using System.Data;
using TalveLio.Common.DaoAdapter.DaoRdb;
using TalveLio.Common.DaoAdapter.Common;
using System.Windows.Forms;
using TalveLio.Common.DaoAdapter.Partner;
using TalveLio.Common.DaoAdapter.DaoHttp;

namespace TalveLio.Common.DaoAdapter
{
    public abstract class ConnectionAdapter
    {
        #region properties
 
        /// <summary>
        /// Obtained once per instance at construction from LogService.GetInstance and returned
        /// unchanged by Log.
        /// </summary>
        private readonly LogService logger = LogService.GetInstance();
        /// <summary>
        /// ログサービス
        /// </summary>
        /// <returns></returns>
        public LogService Log
        {
            get
            {
                return logger;
            }
        }

        public abstract IDbConnection Connection { get; }

        public abstract ConnectionState State { get; }

        public abstract int ConnectionTimeout { get; }

        /// <summary>
        /// HttpConAdapter sets this from its constructor argument; nothing in this class reads it.
        /// </summary>
        public short DbServer { get; set; }

        public short DbSystem { get; set; }

        /// <summary>
        /// Defaults to LockType.Lock until a caller or subclass changes it.
        /// </summary>
        private LockType mlocktype = LockType.Lock;

        public virtual LockType LockType
        {
            get { return mlocktype; }
            set { mlocktype = value; }
        }

        protected string dbConnectString = "";
        public virtual string DbConnectString
        {
            get { return dbConnectString; }
            set { dbConnectString = value; }
        }
        protected string openConnectString = "";

        protected int connecttype = 0;

        public virtual int ConnectType
        {
            get { return connecttype; }
            set { connecttype = value; }
        }

        /// <summary>
        /// Starts at 0; HttpConAdapter.Open copies DomainType onto its HttpConnection.
        /// </summary>
        protected int domaintype = 0;
        public virtual int DomainType
        {
            get { return domaintype; }
            set { domaintype = value; }
        }

        protected string dbkyokucd = "";
        public virtual string DBKyokuCd
        {
            get { return dbkyokucd; }
            set { dbkyokucd = value; }
        }

        /// <summary>
        /// HttpConAdapter does not override UserKyokuCd, so a change after construction reaches its
        /// HttpConnection only on the next Open or the next DBKyokuCd assignment, both of which
        /// copy userkyokucd across.
        /// </summary>
        protected string userkyokucd = "";
        public virtual string UserKyokuCd
        {
            get { return userkyokucd; }
            set { userkyokucd = value; }
        }

        /// <summary>
        /// Copied to the HttpConnection by HttpConAdapter.Open.
        /// </summary>
        protected string userid = "";
        public virtual string UserID
        {
            get { return userid; }
            set { userid = value; }
        }

        /// <summary>
        /// HttpConAdapter.Open combines this folder with a fixed file name to find its connection
        /// settings; an empty value gives the bare file name, a relative path.
        /// </summary>
        protected string cnffolder = "";
        public virtual string CnfFolder
        {
            get { return cnffolder; }
            set { cnffolder = value; }
        }

        /// <summary>
        /// The six proxy fields from here down are copied onto the loaded connection setup by
        /// HttpConAdapter.Open each time that block runs, so changes made after Open do not reach
        /// an already configured HttpConnection.
        /// </summary>
        protected string proxyMode = "";
        public virtual string ProxyMode
        {
            get { return proxyMode; }
            set { proxyMode = value; }
        }
        protected string proxySchema = "";
        public virtual string ProxySchema
        {
            get { return proxySchema; }
            set { proxySchema = value; }
        }
        protected string proxyip = "";
        public virtual string ProxyIp
        {
            get { return proxyip; }
            set { proxyip = value; }
        }
        protected int proxyport = 0;
        public virtual int ProxyPort
        {
            get { return proxyport; }
            set { proxyport = value; }
        }
        protected string proxyAccount = "";
        public virtual string ProxyAccount
        {
            get { return proxyAccount; }
            set { proxyAccount = value; }
        }
        protected string proxyPassword = "";
        public virtual string ProxyPassword
        {
            get { return proxyPassword; }
            set { proxyPassword = value; }
        }

        protected short ssl = 0;
        public virtual short SSL
        {
            get { return ssl; }
            set { ssl = value; }
        }

        protected string rootcrt = "";
        public virtual string RootCrt
        {
            get { return rootcrt; }
            set { rootcrt = value; }
        }
        protected string servercrt = "";
        public virtual string ServerCrt
        {
            get { return servercrt; }
            set { servercrt = value; }
        }

        protected string privatekey = "";
        public virtual string PrivateKey
        {
            get { return privatekey; }
            set { privatekey = value; }
        }

        protected string webhost = "";
        public virtual string WebHost
        {
            get { return webhost; }
            set { webhost = value; }
        }

        protected int webport = 0;
        public virtual int WebPort
        {
            get { return webport; }
            set { webport = value; }
        }
        
        protected int dbport = 0;

        public virtual int DbPort
        {
            get { return dbport; }
            set { dbport = value; }
        }
        /// <summary>
        /// Publicly read-only: only a subclass can change it through this protected field, and it
        /// stays false otherwise.
        /// </summary>
        protected bool isDbFile = false;
        public bool IsDbFile
        {
            get
            {
                return isDbFile;
            }
        }

        /// <summary>
        /// Private, unlike most fields here, so subclasses change it only through the DbFile
        /// setter.
        /// </summary>
        private string dbFile = "";
        public string DbFile
        {
            get
            {
                return dbFile;
            }
            set
            {
                dbFile = value;
            }
        }
        private bool readOnlyErr = false;
        public bool ReadOnlyErr
        {
            get
            {
                return readOnlyErr;
            }
            set
            {
                readOnlyErr = value;
            }
        }

        private bool noLock = false;
        public bool NoLock
        {
            get
            {
                return noLock;
            }
            set
            {
                noLock = value;
            }
        }

        /// <summary>
        /// The base returns 0 and has no setter; HttpConAdapter overrides it to report its
        /// HttpConnection's CommandTimeout.
        /// </summary>
        public virtual int CommandTimeout
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Defaults to 0; the property is virtual and HttpConAdapter overrides it with the same
        /// plain get/set.
        /// </summary>
        protected int mDebugMode = 0;
        public virtual int DebugMode
        {
            get
            {
                return mDebugMode;
            }
            set
            {
                mDebugMode = value;
            }
        }
        protected string mDebugLogLogFile = "";
        /// <summary>
        /// DbDebugLogファイル出力ファイル名
        /// </summary>
        public string DebugLogLogFile
        {
            get { return mDebugLogLogFile; }
            set { mDebugLogLogFile = value; }
        }
        #endregion

        #region Function
        /// <summary>
        /// データベースに接続する
        /// </summary>
        public abstract void Open();
        /// <summary>
        /// データベースに接続する(ファイル)
        /// </summary>
        /// <param name="fileName"></param>
        public abstract void Open(string fileName);
        /// <summary>
        /// データベースに接続する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public abstract void CreateOpen(string fileName);
        /// <summary>
        /// データベースとの接続を閉じる。
        /// </summary>
        public abstract void Close();
        /// <summary>
        /// データベースに対するトランザクションを起動する
        /// </summary>
        /// <returns></returns>
        public abstract TransactionAdapter BeginTransaction();
        /// <summary>
        /// データベースに対してSQLを発行するためのコマンドを構築する
        /// </summary>
        /// <returns></returns>
        public abstract CommandAdapter CreateCommand();
        /// <summary>
        /// データベースコネクションがオープン状態であるかをチェックする
        /// </summary>
        /// <returns></returns>
        public abstract bool IsOpen();
        /// <summary>
        /// データベースコネクションオブジェクトを破棄する
        /// </summary>
        public abstract void Dispose();
        #endregion

    }
}
