/*
 * Manages a SQLite connection whose database file is named either in a fixed "SOURCE=" entry of
 * the connection string or at a "$DBFILE" placeholder filled in when the file is opened. The
 * DbConnectString setter decides which mode applies: Open() only works in the fixed mode,
 * Open(string) and CreateOpen fill the placeholder. DbFile records the open file and blocks a
 * second open until Close or Dispose clears it. In placeholder mode the file lock held by mDbLock
 * is released before opening and set again on Close, unless NoLock is set.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.SQLite;
using TalveLio.Common.DaoAdapter.Properties;

namespace TalveLio.Common.DaoAdapter
{
    public class SQLiteConAdapter : ConnectionAdapter
    {
        private SQLiteConnection con;
        /// <summary>
        /// Tracks the file lock on the current database; Open(string) and Close switch its mode,
        /// and LockType reads and writes its DebugLock.
        /// </summary>
        private SQLiteDbLock mDbLock = new SQLiteDbLock();

        #region コンストラクタ
        /// <summary>
        /// データベースへのコネクションを管理します
        /// </summary>
        /// <param name="DbServer">サーバーを指定します。</param>
        public SQLiteConAdapter(short DbServer)
            : base()
        {
            try
            {
                this.DbServer = DbServer;
                con = new SQLiteConnection();
            }
            catch (Exception e)
            {
                // The message box is shown before logging and rethrowing, so a desktop UI thread
                // is expected to be available.
                MessageBox.Show(e.Message);
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00030", 
                    string.Format(Resources.INITIALIZATION_FAILURE, GetType().Name));
                throw new DaoAdapterException("ADP_00030", 
                    string.Format(Resources.INITIALIZATION_FAILURE, GetType().Name), e);
            }
        }
        #endregion

        #region System.Data.IDbConnection Connection { get; }
        /// <summary>
        /// このコネクション型を返す
        /// </summary>
        public override System.Data.IDbConnection Connection { get => con; }
        #endregion

        #region LockType LockType
        /// <summary>
        /// DBファイルのロックタイプを返します
        /// DbLockをコントロールするために使用します
        /// </summary>
        public override LockType LockType
        {
            get => mDbLock.DebugLock;
            set => mDbLock.DebugLock = value;
        }
        #endregion

        #region データベースに接続するための文字列〜
        /// <summary>
        /// Matched against the upper-cased connection string, so any key ending in "source=", such
        /// as "Data Source=", is found, in any letter case.
        /// </summary>
        private const string DATA_SOURCE = "SOURCE=";

        /// <summary>
        /// Placeholder that Open(string) and CreateOpen replace with the file path.
        /// </summary>
        public const string REPLACE_VARIABLE_DBFILE = "$DBFILE";
        /// <summary>
        /// File path taken from the connection string in fixed mode; Open() checks and records it.
        /// </summary>
        private string configDbFile = "";

        /// <summary>
        /// データベースに接続するための文字列
        /// </summary>
        public override string DbConnectString
        {
            get
            {
                return dbConnectString;
            }
            set
            {
                dbConnectString = value;
                // A string containing the placeholder switches to placeholder mode and skips the
                // parsing below.
                isDbFile = dbConnectString.IndexOf(REPLACE_VARIABLE_DBFILE) >= 0;
                if (!IsDbFile)
                {
                    // Example: "Data Source=app.db;Version=3" gives a=5 (start of "SOURCE="), b=18
                    // (first ';' after it) and c=18-5-7=6 as the path length.
                    int a = dbConnectString.ToUpper().IndexOf(DATA_SOURCE);
                    int b = a < 0 ? -1 : dbConnectString.ToUpper().IndexOf(";", a);
                    int c = b - a - DATA_SOURCE.Length;
                    // Without "SOURCE=", without a ';' after it, or with an empty path, no file
                    // can be taken out, so the string is treated as placeholder mode and Open()
                    // will refuse it.
                    if (a < 0 && b < 0 || c < 1)
                    {
                        isDbFile = true;
                        return;
                    }
                    // Continuing the example, a becomes 12 and Substring(12, 6) gives "app.db",
                    // cut from the original string so its letter case is kept.
                    a += DATA_SOURCE.Length;
                    configDbFile = dbConnectString.Substring(a, c);
                }
            }
        }
        #endregion

        #region System.Data.ConnectionState State〜(略)
        /// <summary>
        /// 接続状態
        /// </summary>
        public override System.Data.ConnectionState State
        {
            get
            {
                return con.State;
            }
        }

        /// <summary>
        /// 接続タイムアウトを取得
        /// </summary>
        public override int ConnectionTimeout
        {
            get
            {
                return con.ConnectionTimeout;
            }
        }
        #endregion

        #region データベースに接続〜
        /// <summary>
        /// configファイルを使用してデータベースに接続します
        /// </summary>
        /// <exception cref="AdpConnectionException">接続エラー</exception>
        public override void Open()
        {
            // Placeholder mode has no file name until one is supplied, so only Open(string) or
            // CreateOpen can be used.
            if (IsDbFile)
            {

                string errMsg1002 = Resources.DB_NOT_DBFILE_FAILURE;
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00030", errMsg1002);
                throw new AdpConnectionException("ADP_00030", errMsg1002);               

            }
            try
            {
                // A missing or read-only file is reported by FileCheck, but inside this try it is
                // wrapped as AdpConnectionException, not passed on as AdpEnvironmentException.
                FileCheck(configDbFile);
                con.ConnectionString = DbConnectString;
                con.Open();
                // DbFile is set only after the connection opens, so a failed open leaves it empty.
                DbFile = configDbFile;
            }
            catch (Exception ex)
            {
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                     "ADP_00030", ex.Message);
                throw new AdpConnectionException("ADP_00030", ex);
            }
        }

        public override void Open(string filename)
        {
            // A non-empty DbFile means a file is already open through this adapter; a second open
            // is refused until Close or Dispose clears it.
            if (DbFile.Length > 0)
            {
                string errMsg1001 = string.Format(Resources.CONNECTION_OPEN_DUP, DbFile);
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                      "ADP_00030", errMsg1001);
                throw new AdpEnvironmentException("ADP_00010", errMsg1001);
            }

            // Runs outside the try blocks, so a missing or read-only file reaches the caller as
            // AdpEnvironmentException without being wrapped.
            FileCheck(filename);

            string connectString = "";
            try
            {
                connectString = DbConnectString.Replace(REPLACE_VARIABLE_DBFILE, filename);
            }
            catch (Exception e)
            {
                string errMsg1008 = string.Format(Resources.DB_CONFIG_CONNECT_STRING_FAILURE, connectString, e.Message);
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00030", errMsg1008);
                throw new AdpConnectionException("ADP_00030", errMsg1008, e);
            }

            try
            {
                con.ConnectionString = connectString;

                if (!NoLock)
                {
                    // The file's lock mode is released before opening so that SQLite can open it;
                    // Close sets Lock again.
                    mDbLock.DbLock(filename, SQLiteDbLock.LockMode.NoLock);
                }

                con.Open();
                DbFile = filename;
            }
            catch (AdpEnvironmentException)
            {
                // Environment errors, such as those from the lock step, pass through unchanged
                // instead of being turned into connection errors.
                throw;
            }
            catch (Exception ex)
            {
                string errMsg2002 = Resources.CONNECTION_OPEN_FAILURE_DBFILE;
                // SQLite's "file is encrypted or is not a database" text selects a more specific
                // message than the general open failure.
                if (ex.Message.IndexOf("encrypted or is not a database") >= 0)
                {
                    errMsg2002 = Resources.DB_FILE_ENCRYPTED;
                }
                string errMsg1008 = string.Format(errMsg2002, filename, ex.Message);
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00030", errMsg1008);
                throw new AdpConnectionException("ADP_00030", errMsg1008, ex);
            }
        }

        public override void CreateOpen(string filename)
        {
            try
            {
                if (DbFile.Length > 0)
                {
                    string errMsg1001 = string.Format(Resources.CONNECTION_OPEN_DUP, DbFile);
                    Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                         "ADP_00030", errMsg1001);
                    throw new AdpEnvironmentException("ADP_00010", errMsg1001);
                }
                // This method is only for a new database: an existing file is refused, so it is
                // never overwritten.
                if (File.Exists(filename))
                {
                    string errMsg5007 = string.Format(Resources.DATABASE_FILE_EXISTED, filename);
                    Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                         "ADP_00030", errMsg5007);
                    throw new AdpEnvironmentException("ADP_00011", errMsg5007);
                }

                // No FileCheck and no lock change here, because the file does not exist yet and
                // opening the connection creates it.
                con.ConnectionString = DbConnectString.Replace(REPLACE_VARIABLE_DBFILE, filename);
                
                con.Open();
                DbFile = filename;
            }
            catch (AdpEnvironmentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                string errMsg2002 = Resources.CONNECTION_OPEN_FAILURE_DBFILE;
                if (ex.Message.IndexOf("encrypted or is not a database") >= 0)
                {
                    errMsg2002 = Resources.DB_FILE_ENCRYPTED;
                }
                string errMsg1008 = string.Format(errMsg2002, filename, ex.Message);
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00030", errMsg1008);
                throw new AdpConnectionException("ADP_00030", errMsg1008, ex);
            }
        }

        private void FileCheck(string filename)
        {
            // Used by both Open overloads: the file must exist before any connection is tried.
            if (!File.Exists(filename))
            {
                string errMsg5007 = string.Format(Resources.DATABASE_FILE_NOT_FOUND, filename);
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00030", errMsg5007);
                throw new AdpEnvironmentException("ADP_00010", errMsg5007);
            }
            FileInfo fi = new FileInfo(filename);
            if (fi.IsReadOnly)
            {
                // ReadOnlyErr chooses between failing with "ADP_00012" and making the file
                // writable.
                if (this.ReadOnlyErr)
                {
                    string errMsg2004 = string.Format(Resources.DATABASE_FILE_READ_ONRLY, filename);
                    Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                        "ADP_00030", errMsg2004);
                    throw new AdpEnvironmentException("ADP_00012", errMsg2004);
                }
                // Setting Normal clears the read-only flag and every other attribute the file had,
                // such as hidden.
                File.SetAttributes(filename, FileAttributes.Normal);
            }
        }
        #endregion

        #region コネクションを閉じる〜
        /// <summary>
        /// コネクションを閉じます
        /// </summary>
        public override void Close()
        {
            try
            {
                // Closing the connection alone may leave pooled connections and unfinalized
                // objects holding the file. The forced collection, waiting for finalizers and
                // clearing the pool release them before the file is locked again.
                con.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                SQLiteConnection.ClearPool(con);
                // Only placeholder mode locks the file again and clears DbFile. In fixed mode
                // DbFile keeps the last path, so a later Open(string) is refused.
                if (IsDbFile)
                {
                    if (!NoLock)
                    {
                        mDbLock.DbLock(DbFile, SQLiteDbLock.LockMode.Lock);
                    }
                    DbFile = "";
                }
            }
            catch (Exception ex)
            {
                string errMsg1002 = string.Format(Resources.CONNECTION_CLOSE_FAILURE, ex.Message);
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00030", errMsg1002);
                throw new DaoAdapterException("ADP_00030", errMsg1002, ex);
            }
        }
        #endregion

        #region トランザクションを試みます〜
        /// <summary>
        /// トランザクションを試みます
        /// </summary>
        /// <returns>開始したトランザクション</returns>
        public override TransactionAdapter BeginTransaction()
        {
            try
            {
                // SQLiteTranAdapter already wraps its own failures, so an error here arrives as a
                // DaoAdapterException wrapped a second time.
                return new SQLiteTranAdapter(this);
            }
            catch (Exception ex)
            {
                string errMsg1002 = string.Format(Resources.TRANSACTION_BEGIN_FAILURE, ex.Message);
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00030", errMsg1002);
                throw new DaoAdapterException("ADP_00030", errMsg1002, ex);
            }
        }
        #endregion

        #region SQLを実行するコマンドを生成します
        /// <summary>
        /// SQLを実行するコマンドを生成します
        /// </summary>
        /// <returns>生成したコマンド</returns>
        public override CommandAdapter CreateCommand()
        {
            // Every command created here is bound to this adapter, so it uses the same
            // SQLiteConnection.
            return new SQLiteCmdAdapter(this);
        }
        #endregion

        #region コネクションが開いているかどうかを確認します〜
        /// <summary>
        /// コネクションが開いているかどうかを確認します。
        /// </summary>
        /// <returns>開いていればtrue</returns>
        public override bool IsOpen()
        {
            try
            {
                // Only the Open state counts; Connecting, Executing and the other states report
                // false.
                if (ConnectionState.Open.Equals(con.State))
                {
                    return true;
                }
            }
            catch
            {
                // A failure while reading the state is treated as closed, so IsOpen itself never
                // throws.
                return false;
            }
            return false;
        }
        #endregion

        #region 開放します〜
        /// <summary>
        /// 開放します
        /// </summary>
        public override void Dispose()
        {
            try
            {
                // Closing first lets a connection that is already closed be disposed without a
                // second Close. Unlike Close, no GC pass, pool clearing or relocking happens here.
                if (IsOpen())
                {
                    con.Close();
                }
                con.Dispose();
                // Clearing DbFile allows another open through a new connection, although this one
                // has been disposed.
                DbFile = "";
            }
            catch (Exception ex)
            {
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00030", Resources.DISOPSE_FAILURE);
                throw new DaoAdapterException("ADP_00030",
                    Resources.DISOPSE_FAILURE, ex);
            }
        }
        #endregion
    }
}
