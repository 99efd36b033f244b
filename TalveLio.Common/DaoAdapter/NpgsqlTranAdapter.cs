/*
 * Wraps one NpgsqlTransaction, which starts as soon as the adapter is constructed on an
 * NpgsqlConAdapter's connection. Commit, Rollback and Dispose pass straight to that transaction.
 * Every failure, including one at start, is logged and rethrown as DaoAdapterException with code
 * ADP_00031 and a resource message formatted with the original error message.
 */
using System;
using System.Reflection;
using Npgsql;
using TalveLio.Common.DaoAdapter.Properties;

namespace TalveLio.Common.DaoAdapter
{
    /// <summary>
    /// PostgreSQL用トランザクションクラス
    /// </summary>
    public class NpgsqlTranAdapter : TransactionAdapter
    {
        //============================================================
        //　メンバ変数定義
        //============================================================
        NpgsqlTransaction tran;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="connectionAdapter">接続定義</param>
        public NpgsqlTranAdapter(NpgsqlConAdapter connectionAdapter)
            : base()
        {
            try
            {
                // Begins the transaction immediately, so the connection must be open; the cast
                // assumes the underlying connection is an NpgsqlConnection.
                tran = (NpgsqlTransaction)connectionAdapter.Connection.BeginTransaction();
            }
            catch (Exception ex)
            {
                string msg = String.Format(Resources.INITIALIZATION_FAILURE, ex.Message);
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", msg);
                throw new DaoAdapterException("ADP_00031", msg, ex);
            }
        }

        #region "(Publicメソッド) コミット処理"
        /// <summary>
        /// コミット処理
        /// </summary>
        public override void Commit()
        {
            try
            {
                // After a commit or rollback the transaction is finished and cannot be committed
                // or rolled back again; Dispose still releases it.
                tran.Commit();
            }
            catch (Exception ex)
            {
                string msg = String.Format(Resources.COMMIT_FAILURE, ex.Message);
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", msg);
                throw new DaoAdapterException("ADP_00031", msg, ex);
            }
        }
        #endregion

        #region "(Publicメソッド) ロールバック処理"
        /// <summary>
        /// ロールバック処理
        /// </summary>
        public override void Rollback()
        {
            try
            {
                // A failed rollback is logged and rethrown in the same way as a failed commit.
                tran.Rollback();
            }
            catch (Exception ex)
            {
                string msg = String.Format(Resources.ROLLBACK_FAILURE, ex.Message);
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", msg);
                throw new DaoAdapterException("ADP_00031", msg, ex);
            }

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
                this.tran.Dispose();
            }
            catch (Exception ex)
            {
                string msg = String.Format(Resources.DISOPSE_FAILURE, ex.Message);
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", msg);
                throw new DaoAdapterException("ADP_00031", msg, ex);
            }

        }
        #endregion
    }
}
