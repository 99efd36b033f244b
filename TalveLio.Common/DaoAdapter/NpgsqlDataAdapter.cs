/*
 * Wraps Npgsql's data adapter behind the DataAdapterAdapter interface: it keeps the
 * NpgsqlCmdAdapter used for SELECT and the driver command inside it in step. Fill loads a DataSet
 * or a DataTable, and driver and other failures are turned into DaoAdapterException. Fill(DataSet,
 * string) maps PostgreSQL states to specific codes through NpgErr. Fill(DataTable) reports
 * everything as "ADP_00031".
 */
using System;
using System.Data.Common;
using Npgsql;
using System.Reflection;

namespace TalveLio.Common.DaoAdapter
{
    public class NpgsqlDataAdapter : DataAdapterAdapter
    {
        /// <summary>
        /// The driver adapter that does the real filling; its SelectCommand must always be the
        /// Command of mSelectCmd.
        /// </summary>
        Npgsql.NpgsqlDataAdapter mDataAdapter;
        NpgsqlCmdAdapter mSelectCmd;
        bool mErrLock;

        public bool ErrLock
        {
            get { return mErrLock; }
            set { mErrLock = value; }
        }        

        private const string TABLE_NOT_FOUND = "42P01";
        #region コンストラクタ
        /// <summary>
        /// 使用するSELECTコマンドを指定します。
        /// </summary>
        /// <param name="selectCmd">使用するコマンド</param>
        public NpgsqlDataAdapter(CommandAdapter selectCmd)
            : base()
        {
            mDataAdapter = new Npgsql.NpgsqlDataAdapter();
            mSelectCmd = (NpgsqlCmdAdapter)selectCmd;
            // The driver adapter runs the inner Npgsql command, so the wrapper passed in must be
            // an NpgsqlCmdAdapter; any other type fails the cast.
            mDataAdapter.SelectCommand = mSelectCmd.Command;
        }

        /// <summary>
        /// SelectSQLとコネクションを指定します。
        /// </summary>
        /// <param name="selectSQL">使用するSQL</param>
        /// <param name="con">コネクション</param>
        public NpgsqlDataAdapter(string selectSQL, ConnectionAdapter con) 
            : base()
        {
            mDataAdapter = new Npgsql.NpgsqlDataAdapter();
            // The command comes from the connection, so the connection must produce
            // NpgsqlCmdAdapter instances.
            mSelectCmd = (NpgsqlCmdAdapter)con.CreateCommand();
            mSelectCmd.CommandText = selectSQL;
            mSelectCmd.Connection = con;
            mDataAdapter.SelectCommand = mSelectCmd.Command;
        }
        #endregion           

        #region Fill(DataSet dataSet)〜(略)
        /// <summary>
        /// SELECTコマンドで選択された行を DataSet に格納します。
        /// </summary>
        /// <param name="dataSet">レコードを格納する DataSet。</param>
        /// <returns>正常時数値</returns>
        public override int Fill(System.Data.DataSet dataSet)
        {
            // A null source table makes the call below use the driver's default table mapping.
            return Fill(dataSet, null);
        }

        /// <summary>
        /// SELECT コマンドで選択された行を指定した DataSet に格納します
        /// </summary>
        /// <param name="dataSet">レコードを格納する DataSet。</param>
        /// <param name="srcTable">テーブル割り当てに使用するソース テーブルの名前。</param>
        /// <returns>正常時数値</returns>
        public override int Fill(System.Data.DataSet dataSet, string srcTable)
        {
            try
            {
                // Null picks the overload without a table name, so the driver chooses the table
                // names itself.
                if (srcTable == null)
                {
                    return mDataAdapter.Fill(dataSet);
                }
                else
                {
                    return mDataAdapter.Fill(dataSet, srcTable);
                }

            }
            catch (NpgsqlException ex)
            {
                // PostgreSQL failures get a specific code and message: a missing table, for
                // example, becomes "ADP_00001" with the TABLE_NOT_FOUND text. This path does not
                // write to the log.
                NpgErr err = new NpgErr();
                string code = err.GetErr(ex);
                string msg = err.GetErrMsg(ex);
                throw new DaoAdapterException(code, msg, ex);
            }
            catch (Exception ex)
            {
                // Errors that do not come from the driver are logged and reported under the
                // general code "ADP_00031".
                string errMsg1002 = string.Format(Properties.Resources.FILL_FAILURE, ex.Message);
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00031", errMsg1002);
                throw new DaoAdapterException("ADP_00031", errMsg1002, ex);
            }
        }

        /// <summary>
        /// SELECTコマンドで選択された行を DataTable に格納します。
        /// </summary>
        /// <param name="dataTable">レコードを格納する DataTable。</param>
        /// <returns>正常時数値</returns>
        public override int Fill(System.Data.DataTable dataTable)
        {
            try
            {
                return mDataAdapter.Fill(dataTable);
            }
            catch (NpgsqlException ex)
            {
                // Unlike the DataSet overload, driver errors here are not mapped through NpgErr;
                // they get the same general code and message as any other failure.
                string errMsg1002 = string.Format(Properties.Resources.FILL_FAILURE, ex.Message);
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00031", errMsg1002);
                throw new DaoAdapterException("ADP_00031", errMsg1002, ex);
            }
            catch (Exception ex)
            {
                string errMsg1002 = string.Format(Properties.Resources.FILL_FAILURE, ex.Message);
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00031", errMsg1002);
                throw new DaoAdapterException("ADP_00031", errMsg1002, ex);
            }
        }
        #endregion

        #region 使用するコマンドを開放〜(略)
        /// <summary>
        /// 使用するデータ アダプタを開放します。
        /// </summary>
        public override void Dispose()
        {
            // Only the driver adapter is released; the wrapped select command is left open.
            DbDataAdapter.Dispose();
        }
        #endregion

        #region DbDataAdapter データ アダプタを取得〜(略)
        /// <summary>
        /// データ アダプタを取得します。           
        /// </summary>
        public override DbDataAdapter DbDataAdapter { get { return mDataAdapter; } }
        #endregion

        #region SelectCommand SQL を取得または設定〜(略)
        /// <summary>
        /// データのセットに対して SELECT コマンドを取得または設定します。
        /// </summary>
        public override CommandAdapter SelectCommand { get { return mSelectCmd; } set { mSelectCmd=(NpgsqlCmdAdapter)value; mDataAdapter.SelectCommand = mSelectCmd == null ? null : mSelectCmd.Command; } }
        #endregion
    }
}
