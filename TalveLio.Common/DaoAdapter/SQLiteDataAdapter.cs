/*
 * Wraps the provider's SQLiteDataAdapter so that filling a DataSet or DataTable goes through a
 * SQLiteCmdAdapter select command. The constructors and the setter assign the wrapper's select
 * command and the inner adapter's SelectCommand together, so the two stay in step. Every Fill logs
 * failures and rethrows them as DaoAdapterException with ERROR_SQLITE_ERR.
 */
using System;
using System.Data;
using System.Reflection;
using System.Data.Common;
using System.Data.SQLite;

using TalveLio.Common.DaoAdapter.Properties;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Logging;

namespace TalveLio.Common.DaoAdapter
{
    /// <summary>
    /// SQLite用データアダプタのラッパークラス
    /// </summary>
    public class SQLiteDataAdapter : DataAdapterAdapter
    {
        /// <summary>対象となるデータアダプタ</summary>
        private System.Data.SQLite.SQLiteDataAdapter mDataAdapter;

        /// <summary>SELECTコマンド</summary>
        private SQLiteCmdAdapter mSelectCmd;

        /// <summary>sqlite3専用</summary>
        private bool mErrLock;

        /// <summary>
        /// One-shot flag read by Fill(DataTable): the first SQLiteException after it is set clears
        /// it, whatever the error code.
        /// </summary>
        public bool ErrLock
        {
            get { return mErrLock; }
            set { mErrLock = value; }
        }

        /// <summary>
        /// データアダプタを取得する
        /// </summary>
        public override DbDataAdapter DbDataAdapter
        {
            get { return this.mDataAdapter; }
        }

        /// <summary>
        /// Selectに使用するコマンドを取得します。
        /// </summary>
        public override CommandAdapter SelectCommand
        {
            get
            {
                return mSelectCmd;
            }
            set
            {
                // The cast throws InvalidCastException for a non-SQLite command; null clears the
                // inner SelectCommand as well.
                this.mSelectCmd = (SQLiteCmdAdapter)value;
                mDataAdapter.SelectCommand = (mSelectCmd == null) ? null : mSelectCmd.Command;
            }
        }

        /// <summary>
        /// コマンドアダプタ
        /// </summary>
        /// <param name="selectCmd"></param>
        public SQLiteDataAdapter(CommandAdapter selectCmd)
        {
            mDataAdapter = new System.Data.SQLite.SQLiteDataAdapter();
            // A null selectCmd fails when its Command is read on the next line.
            mSelectCmd = (SQLiteCmdAdapter)selectCmd;
            mDataAdapter.SelectCommand = mSelectCmd.Command;
        }

        /// <summary>
        /// SQL、コネクション
        /// </summary>
        /// <param name="selectSQL"></param>
        /// <param name="con"></param>
        public SQLiteDataAdapter(String selectSQL, ConnectionAdapter con)
        {
            mDataAdapter = new System.Data.SQLite.SQLiteDataAdapter();
            // The connection must create a SQLiteCmdAdapter, or the cast throws; the Connection
            // setter then also binds the inner command to the connection.
            mSelectCmd = (SQLiteCmdAdapter)con.CreateCommand();
            mSelectCmd.CommandText = selectSQL;
            mSelectCmd.Connection = con;
            mDataAdapter.SelectCommand = mSelectCmd.Command;
        }

        /// <summary>
        /// SELECT文の結果をデータセットに格納し、行数を返します。
        /// </summary>
        /// <param name="dataSet">対象データセット</param>
        public override int Fill(DataSet dataSet)
        {
            // Passing null picks the single-argument provider Fill, which uses the default table
            // name.
            return this.Fill(dataSet, null);
        }

        public override int Fill(DataSet dataSet, string srcTable)
        {
            try
            {
                if (srcTable == null)
                {
                    return mDataAdapter.Fill(dataSet);
                }
                else
                {
                    return mDataAdapter.Fill(dataSet, srcTable);
                }
            }
            catch (Exception e)
            {
                string msg = string.Format(Resources.FILL_FAILURE, e.Message);
                Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ConstAdapterErr.ERROR_SQLITE_ERR, msg);
                throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, msg, e);
            }
        }

        /// <summary>
        /// SELECT文の結果をデータテーブルに格納し、行数を返します。
        /// ErrLock指定時は、特定のエラーコードで０を返します。
        /// </summary>
        /// <param name="dataTable">対象データテーブル</param>
        public override int Fill(DataTable dataTable)
        {
            try
            {
                return mDataAdapter.Fill(dataTable);
            }
            catch (SQLiteException e)
            {
                if (ErrLock)
                {
                    // The flag is cleared before the code is checked, so it covers only this one
                    // failure.
                    ErrLock = false;
                    if (SQLiteErrorCode.NotFound.Equals(e.ErrorCode))
                    {
                        return 0;
                    }
                }
                // Provider errors get the statement-failure message and other exceptions the
                // fill-failure message; both use ERROR_SQLITE_ERR.
                string msg = string.Format(Resources.SQL_STATEMENT_FAILURE, e.Message);
                Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ConstAdapterErr.ERROR_SQLITE_ERR, msg);
                throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, msg, e);
            }
            catch (Exception e)
            {
                string msg = string.Format(Resources.FILL_FAILURE, e.Message);
                Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ConstAdapterErr.ERROR_SQLITE_ERR, msg);
                throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, msg, e);
            }
        }

        /// <summary>
        /// データアダプタを破棄します。
        /// </summary>
        public override void Dispose()
        {
            // Disposes the inner provider adapter through the DbDataAdapter property; the select
            // command adapter is not disposed here.
            this.DbDataAdapter.Dispose();
        }
    }
}
