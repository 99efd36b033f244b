/*
 * Implements transactions for the HTTP path by pairing an HttpTransaction, opened from the
 * connection's BeginTransaction, with the HttpConAdapter that created it. Commit and Rollback do
 * not use that transaction object; they call ExecuteTransaction and RollbackTransaction on the
 * connection adapter, while Dispose only disposes the HttpTransaction. Failures are logged under
 * ADP_00031 and rethrown as DaoAdapterException.
 */
namespace TalveLio.Common.DaoAdapter
{
    using System;
    using System.Data.Common;
    using TalveLio.Common.Logging;
    using TalveLio.Common.DaoAdapter.DaoRdb;
    using TalveLio.Common.DaoAdapter.DaoHttp;
    using System.Reflection;

    public class HttpTranAdapter : TransactionAdapter
    {
        HttpTransaction tran;
        HttpConAdapter _con;

        /// <summary>
        /// Built by HttpConAdapter.BeginTransaction, which sets the connection's transaction flag
        /// first; the cast throws if the connection returns another transaction type, and that is
        /// logged and wrapped.
        /// </summary>
        public HttpTranAdapter(HttpConAdapter connectionAdapter)
        {
            try
            {
                // DBTransactionを生成する
                tran = (HttpTransaction)connectionAdapter.Connection.BeginTransaction();
                _con = connectionAdapter;               
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.INITIALIZATION_FAILURE, ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }

        public override void Commit()
        {
            try
            {
                // Errors arrive already rewrapped by ExecuteTransaction as a plain Exception and
                // are wrapped again with the COMMIT_FAILURE text.
                _con.ExecuteTransaction();
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.COMMIT_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }
        public override void Rollback()
        {
            try
            {
                // Same path as Commit, through RollbackTransaction and the ROLLBACK_FAILURE text.
                _con.RollbackTransaction();
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.ROLLBACK_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }

        public override void Dispose()
        {
            try
            {
                // Does not commit or roll back; only the HttpTransaction is disposed, and the
                // connection stays with its adapter.
                tran.Dispose();
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.DISOPSE_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }
    }
}
