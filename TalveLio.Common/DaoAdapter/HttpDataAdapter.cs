/*
 * Fills DataSet and DataTable objects by wrapping the HTTP-specific DaoHttp.HttpDataAdapter and
 * keeping its select command in step with an HttpCmdAdapter. Both constructors and the
 * SelectCommand setter hand the wrapper's inner HttpCommand to the inner adapter, so only
 * HttpCmdAdapter instances are accepted. Fill calls forward to the inner adapter and turn any
 * failure into a logged DaoAdapterException.
 */
using System;
using System.Data.Common;
using TalveLio.Common.Logging;
using System.Data;
using TalveLio.Common.DaoAdapter.DaoRdb;
using TalveLio.Common.DaoAdapter.Partner;
using System.Reflection;
using TalveLio.Common.DaoAdapter.DaoHttp.common;

namespace TalveLio.Common.DaoAdapter
{
    public class HttpDataAdapter : DataAdapterAdapter
    {
        #region 定数
        private const string TABLE_NOT_FOUND = "42P01";
        #endregion
        /// <summary>
        /// Named like this class but a different type from the DaoHttp namespace; it does the
        /// actual filling.
        /// </summary>
        DaoHttp.HttpDataAdapter mDataAdapter;
        HttpCmdAdapter mSelectCmd;
        bool mErrLock = false;

        public bool ErrLock
        {
            get { return mErrLock; }
            set { mErrLock = value; }
        }

        /// <summary>
        /// DbDataAdapter
        /// </summary>
        public override DbDataAdapter DbDataAdapter
        {
            get { return this.mDataAdapter; }
        }

        /// <summary>
        /// SelectCommand
        /// </summary>
        public override CommandAdapter SelectCommand
        {
            get { return this.mSelectCmd; }
            set 
            { 
                // A value that is not an HttpCmdAdapter throws InvalidCastException; null is
                // allowed and clears the inner adapter's select command.
                this.mSelectCmd = (HttpCmdAdapter)value;                
                mDataAdapter.SelectCommand = (mSelectCmd == null) ? null : mSelectCmd.Command;
            }
        }


        /// <summary>
        /// selectCmd must be an HttpCmdAdapter; a null one throws NullReferenceException when its
        /// Command is read.
        /// </summary>
        public HttpDataAdapter(CommandAdapter selectCmd)
        {
            mDataAdapter = new DaoHttp.HttpDataAdapter();
            mSelectCmd = (HttpCmdAdapter)selectCmd;
            mDataAdapter.SelectCommand = mSelectCmd.Command;
        }
        /// <summary>
        /// Builds its own command from con, sets the SQL and reassigns the connection, which also
        /// rebinds the inner HttpCommand to con's HttpConnection.
        /// </summary>
        public HttpDataAdapter(string selectSQL , ConnectionAdapter con )
        {
            mDataAdapter = new DaoHttp.HttpDataAdapter();
            mSelectCmd = (HttpCmdAdapter)con.CreateCommand();
            mSelectCmd.CommandText = selectSQL;
            mSelectCmd.Connection = con;
            mDataAdapter.SelectCommand = mSelectCmd.Command;
        }

        /// <summary>
        /// Fillメソッド
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public override int Fill(DataSet dataSet)
        {
            return this.Fill(dataSet , null);
        }

        /// <summary>
        /// Fillメソッド
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="srcTable"></param>
        /// <returns></returns>
        public override int Fill(DataSet dataSet , string srcTable)
        {
            try
            {
                // A null srcTable, as passed by the one-argument overload above, uses the inner
                // Fill(DataSet); any other name, including an empty one, goes to the two-argument
                // Fill.
                if (srcTable == null)
                {
                    return mDataAdapter.Fill(dataSet);
                }
                else
                {
                    return mDataAdapter.Fill(dataSet, srcTable);
                }
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.FILL_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }

        /// <summary>
        /// Fillメソッド
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public override int Fill(DataTable dataTable)
        {
            try
            {
                return mDataAdapter.Fill(dataTable);
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.FILL_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }

        public override void Dispose()
        {
            // Disposes only the inner data adapter; the select command and its connection are left
            // to their owners.
            this.DbDataAdapter.Dispose();
        }
    }
}
