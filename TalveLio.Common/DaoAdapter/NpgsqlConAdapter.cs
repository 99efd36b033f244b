/*
 * Manages a single NpgsqlConnection for the library. The connection is created empty in the
 * constructor, given its connection string and opened in Open, and then used to create commands
 * and transactions bound to it. Open sets the string only when it differs from the one last opened
 * successfully, and it retries up to five times on IOException, pausing one second after each
 * failure. Errors are logged and rethrown as AdpEnvironmentException, AdpConnectionException or
 * DaoAdapterException, with PostgreSQL states mapped to codes by PostgreSQLComm. Opening from a
 * file is not supported.
 */
using System;
using System.Reflection;
using Npgsql;
using System.IO;
using System.Data;
using System.Threading;
using TalveLio.Common.DaoAdapter.Properties;

namespace TalveLio.Common.DaoAdapter
{
    /// <summary>
    /// PostgreSQL用コネクションクラス
    /// </summary>
    public class NpgsqlConAdapter : ConnectionAdapter
    {
        //============================================================
        //　メンバ変数定義
        //============================================================
        NpgsqlConnection con;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbServer">DBサーバー</param>
        public NpgsqlConAdapter(Int16 dbServer)
            : base()
        {
            this.DbServer = dbServer;

            try
            {
                // The connection has no connection string yet; Open supplies it.
                con = new NpgsqlConnection();
            }
            catch (Exception ex)
            {
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", String.Format(Resources.INITIALIZATION_FAILURE, this.GetType().Name) + ex.Message);
                throw new DaoAdapterException("ADP_00031", String.Format(Resources.INITIALIZATION_FAILURE, this.GetType().Name), ex);
            }
        }

        //--------------------------------------------------------------------------
        //　プロパティ定義
        //--------------------------------------------------------------------------
        #region "プロパティアルゴリズム Connection"
        /// <summary>
        /// 当該クラスにて使用するコネクションの取得
        /// </summary>
        public override IDbConnection Connection
        {
            get { return this.con; }
        }
        #endregion

        #region "プロパティアルゴリズム State"
        /// <summary>
        /// DB接続状態取得
        /// </summary>
        public override System.Data.ConnectionState State
        {
            // Reads the live state of the wrapped connection on every call.
            get { return this.con.State; }
        }
        #endregion

        #region "プロパティアルゴリズム ConnectionTimeout"
        /// <summary>
        /// 接続用コネクションタイムアウト定義
        /// </summary>
        public override int ConnectionTimeout
        {
            get { return this.con.ConnectionTimeout; }
        }
        #endregion
        #region "プロパティアルゴリズム CommandTimeout"
        /// <summary>
        /// コマンド実行用コネクションタイムアウト定義
        /// </summary>
        public override int CommandTimeout
        {
            // Taken from the connection, so it reflects the timeout given by the connection string
            // set in Open.
            get { return this.con.CommandTimeout; }
        }
        #endregion

        #region "プロパティアルゴリズム DebugMode"
        /// <summary>
        /// DBアクセス結果出力モード取得及び設定
        /// </summary>
        /// <value>
        ///    DebugMode に設定できる値は次のとおり。<br />
        ///    　なし：0<br />
        ///    　ログ出力：1<br />
        ///    　ログファイル出力：2
        /// </value>
        public override int DebugMode
        {
            get
            {
                return mDebugMode;
            }
            set
            {
                // The value is stored before the log-file check, so the getter returns it even
                // when no debug log file is configured.
                this.mDebugMode = value;

                if (this.DebugLogLogFile.Length == 0)
                {
                    return;
                }

                switch (this.mDebugMode)
                {
                    case (int)Debug.None:
                        break;

                    case (int)Debug.LogPrint:
                        break;

                    case (int)Debug.LogFile:
                        break;
                }
                return;
            }
        }
        #endregion

        //--------------------------------------------------------------------------
        //　メソッド定義
        //--------------------------------------------------------------------------
        #region "(Publicメソッドアルゴリズム) Open"
        /// <summary>
        /// 接続オブジェクトの設定とデータベースとの接続を開始する処理
        /// </summary>
        public override void Open()
        {
            // コネクションの設定
            try
            {
                // Comparing against the string of the last successful open means that reopening
                // with unchanged settings skips reassigning ConnectionString. The comparison needs
                // openConnectString to be non-null.
                if (!this.openConnectString.Equals(this.DbConnectString))
                {
                    con.ConnectionString	= this.DbConnectString;
                }
            }
            catch (Exception sqlEx)
            {
                // A rejected connection string is reported as an environment problem, separate
                // from connection failures.
                string msg = "接続情報設定エラー(" + sqlEx.Message + ")";
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", msg);
                throw new AdpEnvironmentException("ADP_00031", sqlEx);
            }

            try
            {
                IOException errio = null;

                // Only IOException is retried, for five attempts in total, with a one-second sleep
                // after each failure including the last. A server that never answers therefore
                // costs at least five seconds before the error is raised.
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        this.con.Open();
                        // Clearing errio after a success ensures that an earlier failed attempt is
                        // not rethrown.
                        errio = null;
                        break;
                    }
                    catch (IOException ioEx)
                    {
                        String msg = "リトライ開始 (" + i + ")：" + ioEx.Message;
                        Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", msg);
                        errio = ioEx;
                        Thread.Sleep(1000);
                    }
                    catch (NpgsqlException ex)
                    {
                        // Npgsql errors and other exceptions end the loop at once and reach the
                        // outer handlers below.
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                }
                // errio is non-null only when all five attempts failed; the last IOException is
                // then rethrown to the outer IOException handler.
                if (errio != null)
                {
                    throw errio;
                }

                // The string is recorded only after a successful open, so after a failed attempt
                // the next Open assigns it again.
                this.openConnectString = this.DbConnectString;
            }
            catch (NpgsqlException cnnx)
            {
                // errmsg returns the code at index 0 and the message at index 1.
                string[] errmsg = this.errmsg(cnnx);
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, errmsg[0], errmsg[1]);
                throw new AdpConnectionException(errmsg[0], errmsg[1], cnnx);
            }
            catch (IOException ioEx)
            {
                String msg = "通信エラーまたは接続情報が不正です。(" + ioEx.Message + ")";
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", msg);
                throw new AdpConnectionException("ADP_00031", msg, ioEx);
            }
            catch (Exception ex)
            {
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", ex.Message);
                throw new AdpConnectionException("ADP_00031", ex);
            }

            return;
        }

        /// <summary>
        /// Only a PostgresException carries a SqlState; for any other NpgsqlException a null state
        /// is passed along with the exception message.
        /// </summary>
        private string[] errmsg(NpgsqlException e)
        {
            PostgreSQLComm c = new PostgreSQLComm();
            return c.Errmsg((e as PostgresException)?.SqlState, e.Message);
        }
        #endregion
        #region "(Publicメソッドアルゴリズム) Open(ファイル名)"
        /// <summary>
        /// ファイルを指定して接続オブジェクトの設定を開始する処理
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>
        ///    None
        /// </returns>
        public override void Open(string fileName)
        {
            // Opening from a file always throws NotImplementedException for this adapter.
            throw new NotImplementedException(String.Format(Resources.DB_FILE_OPEN_NOT_IMPLEMENTED, "Npgsql"));
        }
        #endregion
        #region "(Publicメソッドアルゴリズム) CreateOpen(ファイル名)"
        /// <summary>
        /// ファイルを作成して接続オブジェクトの設定を開始する処理
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>
        ///    None
        /// </returns>
        public override void CreateOpen(string fileName)
        {
            throw new NotImplementedException(String.Format(Resources.DB_FILE_OPEN_NOT_IMPLEMENTED, "Npgsql"));
        }
        #endregion

        #region "(Publicメソッド) Close"
        /// <summary>
        /// データベースとの接続を終了する処理
        /// </summary>
        public override void Close()
        {
            try
            {
                // Close failures are logged and rethrown as DaoAdapterException with the
                // close-failure message.
                this.con.Close();
            }
            catch (Exception ex)
            {
                string msg = String.Format(Resources.CONNECTION_CLOSE_FAILURE, ex.Message);
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", msg);
                throw new DaoAdapterException("ADP_00031", msg, ex);
            }
        }
        #endregion
        #region "(Publicメソッド) BeginTransaction()"
        /// <summary>
        /// トランザクションを生成し開始する処理
        /// </summary>
        /// <returns>トランザクション</returns>
        public override TransactionAdapter BeginTransaction()
        {
            try
            {
                // The transaction adapter begins a transaction on this connection in its
                // constructor, so the connection must already be open.
                return new NpgsqlTranAdapter(this);
                
            }
            catch (Exception ex)
            {
                string msg = String.Format(Resources.TRANSACTION_BEGIN_FAILURE, ex.Message);
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", msg);
                throw new DaoAdapterException("ADP_00031", msg, ex);
            }
        }
        #endregion

        #region "(Publicメソッド) CreateCommand()"
        /// <summary>
        /// 命令を生成する処理
        /// </summary>
        /// <returns>コマンド</returns>
        public override CommandAdapter CreateCommand()
        {
            try
            {
                // The command is created from this connection and bound to it; a failure is
                // reported as ADP_00031.
                return new NpgsqlCmdAdapter(this);
            }
            catch (Exception ex)
            {
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", Resources.COMMAND_CREATE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Resources.COMMAND_CREATE_FAILURE, ex);
            }
        }
        #endregion

        #region "(Publicメソッド) IsOpen()"
        /// <summary>
        /// データベースとの接続状態確認をする
        /// </summary>
        /// <returns>
        ///    True：DB接続されている場合      False：データベースが接続されていない場合
        /// </returns>
        public override bool IsOpen()
        {
            try
            {
                // Any exception while reading the state is swallowed and reported as not open, so
                // IsOpen never throws.
                if (ConnectionState.Open.Equals(this.con.State))
                {
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }
        #endregion

        #region "(Publicメソッド) Dispose()"
        /// <summary>
        /// オブジェクトの使用終了・メモリ解放処理
        /// </summary>
        public override void Dispose()
        {
            try
            {
                this.con.Dispose();
            }
            catch (Exception ex)
            {
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", Resources.DISOPSE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Resources.DISOPSE_FAILURE, ex);
            }

        }
        #endregion
    }
}
