/*
 * Puts a SQLite transaction behind the TransactionAdapter interface: it is started from a
 * SQLiteConAdapter's connection, then committed, rolled back and released. Every driver failure is
 * logged and rethrown as DaoAdapterException with code "ADP_00030" and a resource message that
 * includes the cause. An instance made with the parameterless constructor holds no transaction.
 */
using System;
using System.Reflection;
using System.Data.SQLite;
using TalveLio.Common.DaoAdapter.Properties;

namespace TalveLio.Common.DaoAdapter
{
    public class SQLiteTranAdapter : TransactionAdapter
    {
        /// <summary>
        /// Set only by the connection constructor; with the parameterless constructor it stays
        /// null, so Commit, Rollback and Dispose then fail and are reported through their catch
        /// blocks.
        /// </summary>
        private SQLiteTransaction tran;

        #region コンストラクタ
        /// <summary>
        /// 初期化をします。
        /// </summary>
        public SQLiteTranAdapter()
            : base()
        {
        }

        /// <summary>
        /// コネクションからトランザクションを開始します。
        /// </summary>
        /// <param name="connectionAdapter">コネクションアダプター</param>
        public SQLiteTranAdapter(SQLiteConAdapter connectionAdapter)
            : base()
        {
            try
            {
                // Starting a transaction needs an open connection; ADO.NET throws
                // InvalidOperationException on a closed one, and it is wrapped below.
                tran = connectionAdapter.Connection.BeginTransaction() as SQLiteTransaction;
            }
            catch (Exception ex)
            {
                // The resource text gets the class name and the cause as its two format arguments.
                string errMsg1002 = string.Format(Resources.INITIALIZATION_FAILURE, GetType().Name, ex.Message);
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00030", errMsg1002);
                throw new DaoAdapterException("ADP_00030", errMsg1002, ex);
            }
        }
        #endregion
        #region コミットを行います〜
        /// <summary>
        /// コミットを行います。
        /// </summary>
        public override void Commit()
        {
            try
            {
                // Commit ends the transaction; after it only Dispose should be called.
                tran.Commit();
            }
            catch (Exception ex)
            {
                string errMsg1002 = string.Format(Resources.COMMIT_FAILURE, ex.Message);
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00030", errMsg1002);
                throw new DaoAdapterException("ADP_00030", errMsg1002, ex);
            }
        }
        #endregion
        #region ロールバックを行います
        /// <summary>
        /// ロールバックを行います。
        /// </summary>
        public override void Rollback()
        {
            try
            {
                tran.Rollback();
            }
            catch (Exception ex)
            {
                string errMsg1002 = string.Format(Resources.ROLLBACK_FAILURE, ex.Message);
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00030", errMsg1002);
                throw new DaoAdapterException("ADP_00030", errMsg1002, ex);
            }
        }
        #endregion
        #region 使用するトランザクションを開放〜(略)
        /// <summary>
        /// 使用するトランザクションを開放します。
        /// </summary>
        public override void Dispose()
        {
            try
            {
                // Disposing releases the driver transaction; ADO.NET rolls back work that was
                // neither committed nor rolled back.
                tran.Dispose();
            }
            catch (Exception ex)
            {
                string errMsg1002 = string.Format(Resources.DISOPSE_FAILURE, ex.Message);
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00030", errMsg1002);
                throw new DaoAdapterException("ADP_00030", errMsg1002, ex);
            }
        }
        #endregion
    }
}
