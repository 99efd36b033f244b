/*
 * Connects through an HttpConnection instead of a direct database driver. Open loads connection
 * settings from a file in CnfFolder, overlays the proxy, DomainType, DBKyokuCd, userkyokucd and
 * UserID values set on the adapter, then tries con.Open up to five times, retrying only on
 * IOException with a one-second pause. HttpCmdAdapter draws its HttpCommand from con, and
 * BeginTransaction flags con before building an HttpTranAdapter, whose Commit and Rollback call
 * back into ExecuteTransaction and RollbackTransaction here. File-based opening is not supported
 * and throws NotImplementedException.
 */
namespace TalveLio.Common.DaoAdapter
{
    using System;
    using System.Data;
    using System.Data.Common;
    using TalveLio.Common.Logging;
    using System.IO;
  using TalveLio.Common.DaoAdapter.Common;
    using TalveLio.Common.DaoAdapter.DaoRdb;
    using System.Reflection;
    using TalveLio.Common.DaoAdapter.Partner;
    using TalveLio.Common.DaoAdapter.DaoHttp;
    using TalveLio.Common.DaoAdapter.DaoHttp.common;

    public class HttpConAdapter : ConnectionAdapter
    {

        /// <summary>
        /// Created once in the constructor and owned by this adapter; Close closes it and Dispose
        /// disposes it.
        /// </summary>
        HttpConnection con;
        /// <summary>
        /// Never assigned in this class, so the settings block in Open runs on each call.
        /// </summary>
        ConnectionSetup consetup;

        public override string DBKyokuCd
        {
            get { return dbkyokucd; }
            // Pushes the new DBKyokuCd, and the current userkyokucd with it, straight onto the
            // HttpConnection, so a change takes effect without calling Open again.
            set
            {
                dbkyokucd = value; 
                if (con != null)
                {
                    con.DbKyokuCd = DBKyokuCd;
                    con.UserKyokuCd = userkyokucd;
                }
            }
        }
        /// <summary>
        /// Records the server code on the base class and creates the HttpConnection; a failure is
        /// logged with the underlying message appended and rethrown as DaoAdapterException.
        /// </summary>
        public HttpConAdapter(short dbServer)
        {
            DbServer = dbServer;
            try
            {
                con = new HttpConnection();
            }
            catch (Exception ex)
            {
                // WriteErrorLogで出力する
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", string.Format(Properties.Resources.INITIALIZATION_FAILURE , this.GetType().Name) + ex.Message);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", string.Format(Properties.Resources.INITIALIZATION_FAILURE , this.GetType().Name), ex);
            }
        }

        public override IDbConnection Connection
        {
            get { return con; }
        }
        public override ConnectionState State
        {
            get { return con.State; }
        }

        public override int ConnectionTimeout
        {
            get { return con.ConnectionTimeout; }
        }

        public override int CommandTimeout
        {
            get
            {
                return con.CommandTimeout;
            }
        }

        public override int DebugMode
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

        /// <summary>
        /// データベースに接続する
        /// </summary>

        public override void Open()
        {
            try
            {
                if (consetup == null)
                {
                    // The file is looked up under CnfFolder, so CnfFolder and the proxy and user
                    // properties copied below must be set before Open.
                    var config = Path.Combine(CnfFolder, "TalveLio.Common.HttpConnect.dat");
                    ConnectionSetup cls = new ConnectionSetup();                   
                    // Load returns the setup object that is used; the instance created on the line
                    // above serves only to call it.
                    cls = cls.Load(config);
                    cls.proxyMode = proxyMode;
                    cls.proxySchema = proxySchema;
                    cls.proxyHost = proxyip;
                    cls.proxyPort = proxyport;
                    cls.proxyAccount = proxyAccount;
                    cls.proxyPassword = proxyPassword;
                    con.ConSetup = cls;
                    con.DomainType = DomainType;
                    con.DbKyokuCd = DBKyokuCd;
                    con.UserKyokuCd = userkyokucd;
                    con.UserID = UserID;
                }
            }
            catch(Exception ex)
            {
                var message = "接続情報設定エラー(" + ex.Message + ")";
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", message);
                // Any failure while loading or applying the settings stops Open before any
                // connection attempt and surfaces as AdpEnvironmentException.
                throw new AdpEnvironmentException("ADP_00031", ex);            }

            try
            {
                IOException ex = null;
                // Up to five attempts: each IOException is logged with its attempt number, counted
                // from 0, and followed by a 1000 ms sleep, so five failures cost about five
                // seconds of waiting before the last IOException is rethrown. Any other exception
                // ends the loop at once.
                for (var cnt = 0; cnt < 5; cnt++)
                {
                    try
                    {
                        con.Open();
                        // Clearing ex marks success so the check after the loop does not rethrow
                        // an earlier attempt's error.
                        ex = null;
                        break;
                    }
                    catch (IOException e)
                    {
                        var message = "リトライ開始 (" + cnt.ToString() + ")：" + e.Message;
                        Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", message);
                        ex = e;
                        System.Threading.Thread.Sleep(1000);
                        continue;
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
                if (ex != null)
                {
                    throw ex;
                }
            }
            catch (IOException ex)
            {
                // Reached when all five attempts failed with IOException; reported as a
                // communication or connection-settings problem in an AdpConnectionException.
                var message = "通信エラーまたは接続情報が不正です。(" + ex.Message + ")";
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", message);
                throw new AdpConnectionException("ADP_00031", message, ex);
            }
            catch (Exception ex)
            {
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", ex.Message);
                throw new AdpConnectionException("ADP_00031", ex);
            }
        }

        private string[] errmsg(Exception e)
        {
            PostgreSQLComm pgComm = new PostgreSQLComm();
            return pgComm.Errmsg(e.HResult.ToString(), e.Message);
        }

        public override void Open(string fileName)
        {
            // This adapter has no file-based database, so both file overloads always throw.
            throw new NotImplementedException(string.Format(Properties.Resources.DB_FILE_OPEN_NOT_IMPLEMENTED, "Http"));
        }

        public override void CreateOpen(string fileName)
        {
            throw new NotImplementedException(string.Format(Properties.Resources.DB_FILE_OPEN_NOT_IMPLEMENTED, "Http"));
        }

        public override void Close()
        {
            try
            {
                con.Close();
            }
            catch (Exception ex)
            {
                string logmsg = string.Format(Properties.Resources.CONNECTION_CLOSE_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg, ex);
            }
        }

        public override TransactionAdapter BeginTransaction()
        {
            try
            {
                // The flag is set before HttpTranAdapter's constructor calls BeginTransaction on
                // the same connection; a failure there is logged again here and wrapped a second
                // time.
                con.TransactionFlg = true;
                return new HttpTranAdapter(this);
            }
            catch (Exception ex)
            {
                string logmsg = string.Format(Properties.Resources.TRANSACTION_BEGIN_FAILURE  , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg, ex);
            }
        }

        /// <summary>
        /// Called by HttpTranAdapter.Commit; errors are rethrown as a plain Exception carrying the
        /// same message and the original as inner exception, with no logging here.
        /// </summary>
        public void ExecuteTransaction()
        {
            try
            {
                con.ExecuteTransaction();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message , ex);
            }
        }
        /// <summary>
        /// Called by HttpTranAdapter.Rollback, with the same plain rewrapping as
        /// ExecuteTransaction.
        /// </summary>
        public void RollbackTransaction()
        {
            try
            {
                con.RollbackTransaction();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        public override CommandAdapter CreateCommand()
        {
            try
            {
                // HttpCmdAdapter's constructor already logs and wraps its own failures, so such an
                // error is logged twice and nested in two DaoAdapterExceptions.
                return new HttpCmdAdapter(this);
            }
            catch (Exception ex)
            {
                // WriteErrorLogで出力する
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", Properties.Resources.COMMAND_CREATE_FAILURE);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", Properties.Resources.COMMAND_CREATE_FAILURE, ex);
            }
        }
        
        public override bool IsOpen()
        {
            try
            {
                // Only ConnectionState.Open counts as open; Connecting, Closed, Broken or an
                // exception while reading State all give false.
                if (ConnectionState.Open.Equals(con.State))
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        public override void Dispose()
        {
            try
            {
                con.Dispose();
            }
            catch (Exception ex)
            {
                // WriteErrorLogで出力する
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", Properties.Resources.DISOPSE_FAILURE);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", Properties.Resources.DISOPSE_FAILURE, ex);
            }
        }
    }
}
