/*
 * Reads one column of the reader's current row as a specific .NET type, replacing database NULL
 * with a fixed default for each type instead of throwing. Every method casts the incoming reader
 * to SQLiteDataReader, so any other reader type fails. Each method also stores the reader in mRdr,
 * which the next call overwrites. Failures are logged and rethrown as DaoAdapterException with the
 * get-value message.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Reflection;
using System.Globalization;

using TalveLio.Common.DaoAdapter.Properties;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Logging;

namespace TalveLio.Common.DaoAdapter
{
    /// <summary>
    /// リザルトセットを自動的に読み取りSQLの値を列から取得するクラス
    /// </summary>
    public class SQLiteGetFieldAdapter : GetFieldAdapter
    {
        /// <summary>
        /// Last reader passed to any getter; it holds no state that later calls depend on.
        /// </summary>
        SQLiteDataReader mRdr;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public SQLiteGetFieldAdapter()
        {
        }

        /// <summary>
        /// 列内のデータをオブジェクトで返す
        /// </summary>
        /// <param name="rdr">内部に保たれたデータベースの行の読み取り専用のストリーム</param>
        /// <param name="id">列番号</param>
        public override object GetFieldObj(IDataReader rdr, int id)
        {
            try
            {
                this.mRdr = (SQLiteDataReader)rdr;

                // NULL is handed to Initvalue with the column's field type instead of returning
                // DBNull.Value.
                return (mRdr.IsDBNull(id)) ? Initvalue(mRdr.GetFieldType(id)) : mRdr.GetValue(id);
            }
            catch (Exception e)
            {
                Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, "ADP_00031", Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Resources.GET_VALUE_FAILURE, e);
            }
        }

        /// <summary>
        /// 列内のデータをStringで返す
        /// </summary>
        /// <param name="rdr">内部に保たれたデータベースの行の読み取り専用のストリーム</param>
        /// <param name="id">列番号</param>
        public override string GetFieldString(IDataReader Rdr, int id)
        {
            try
            {
                this.mRdr = (SQLiteDataReader)Rdr;

                // NULL and an empty string both come back as an empty string, so callers cannot
                // tell them apart.
                return (mRdr.IsDBNull(id)) ? string.Empty : mRdr.GetString(id);
            }
            catch (Exception e)
            {
                Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ConstAdapterErr.ERROR_SQLITE_ERR, Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, Resources.GET_VALUE_FAILURE, e);
            }
        }

        /// <summary>
        /// 列内のデータをintで返す
        /// </summary>
        /// <param name="rdr">内部に保たれたデータベースの行の読み取り専用のストリーム</param>
        /// <param name="id">列番号</param>
        public override int GetFieldInt(IDataReader Rdr, int id)
        {
            try
            {
                this.mRdr = (SQLiteDataReader)Rdr;

                // NULL reads as 0, the same as a stored zero.
                return (mRdr.IsDBNull(id)) ? 0 : mRdr.GetInt32(id);
            }
            catch (Exception e)
            {
                Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ConstAdapterErr.ERROR_SQLITE_ERR, Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, Resources.GET_VALUE_FAILURE, e);
            }
        }

        /// <summary>
        /// 列内のデータをshortで返す
        /// </summary>
        /// <param name="rdr">内部に保たれたデータベースの行の読み取り専用のストリーム</param>
        /// <param name="id">列番号</param>
        public override short GetFieldShort(IDataReader Rdr, int id)
        {
            try
            {
                this.mRdr = (SQLiteDataReader)Rdr;

                // As in GetFieldInt, NULL reads as 0.
                return (mRdr.IsDBNull(id)) ? (short)0 : mRdr.GetInt16(id);
            }
            catch (Exception e)
            {
                Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ConstAdapterErr.ERROR_SQLITE_ERR, Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, Resources.GET_VALUE_FAILURE, e);
            }
        }

        /// <summary>
        /// 列内のデータをcharで返す
        /// </summary>
        /// <param name="rdr">内部に保たれたデータベースの行の読み取り専用のストリーム</param>
        /// <param name="id">列番号</param>
        public override char GetFieldChar(IDataReader Rdr, int id)
        {
            try
            {
                this.mRdr = (SQLiteDataReader)Rdr;

                // NULL reads as a single space character.
                return (mRdr.IsDBNull(id)) ? ' ' : mRdr.GetChar(id);
            }
            catch (Exception e)
            {
                Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ConstAdapterErr.ERROR_SQLITE_ERR, Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, Resources.GET_VALUE_FAILURE, e);
            }
        }

        /// <summary>
        /// 列内のデータをlongで返す
        /// </summary>
        /// <param name="rdr">内部に保たれたデータベースの行の読み取り専用のストリーム</param>
        /// <param name="id">列番号</param>
        public override long GetFieldLong(IDataReader Rdr, int id)
        {
            try
            {
                this.mRdr = (SQLiteDataReader)Rdr;

                return (mRdr.IsDBNull(id)) ? 0L : mRdr.GetInt64(id);
            }
            catch (Exception e)
            {
                Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ConstAdapterErr.ERROR_SQLITE_ERR, Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, Resources.GET_VALUE_FAILURE, e);
            }
        }

        /// <summary>
        /// 列内のデータをdecimalで返す
        /// </summary>
        /// <param name="rdr">内部に保たれたデータベースの行の読み取り専用のストリーム</param>
        /// <param name="id">列番号</param>
        public override decimal GetFieldDec(IDataReader Rdr, int id)
        {
            try
            {
                this.mRdr = (SQLiteDataReader)Rdr;

                // The value goes through its string form and is parsed back with exponent notation
                // allowed, so a REAL such as 1E-05 becomes 0.00001 and 12.5 becomes 12.5m. Text
                // that is not a number makes Parse throw, which is wrapped below. NULL reads as 0.
                return (mRdr.IsDBNull(id)) ? 0 : decimal.Parse(mRdr.GetValue(id).ToString(), NumberStyles.Number | NumberStyles.AllowExponent);
            }
            catch (Exception e)
            {
                Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ConstAdapterErr.ERROR_SQLITE_ERR, Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, Resources.GET_VALUE_FAILURE, e);
            }
        }

        /// <summary>
        /// 列内のデータをStringで返す
        /// </summary>
        /// <param name="rdr">内部に保たれたデータベースの行の読み取り専用のストリーム</param>
        /// <param name="id">列番号</param>
        public override String GetFieldDate(IDataReader Rdr, int id)
        {
            // Dates are created as char columns, so this delegates to GetFieldString and NULL
            // reads as an empty string.
            return this.GetFieldString(Rdr, id);
        }

        /// <summary>
        /// 列内のデータをStringで返す
        /// </summary>
        /// <param name="rdr">内部に保たれたデータベースの行の読み取り専用のストリーム</param>
        /// <param name="id">列番号</param>
        public override String GetFieldTime(IDataReader Rdr, int id)
        {
            // Times are read the same way as dates, through GetFieldString.
            return this.GetFieldString(Rdr, id);
        }

        /// <summary>
        /// 列内のデータをDateTimeで返す
        /// </summary>
        /// <param name="rdr">内部に保たれたデータベースの行の読み取り専用のストリーム</param>
        /// <param name="id">列番号</param>
        public override DateTime GetFieldTimestamp(IDataReader Rdr, int id)
        {
            try 
            {
                this.mRdr = (SQLiteDataReader)Rdr;

                // NULL returns the base class value DATE_初期値 instead of attempting a DateTime
                // read.
                if (mRdr.IsDBNull(id))
                {
                    return GetFieldAdapter.DATE_初期値;
                }
                else
                {
                    // GetDateTime converts the stored value with the provider's date handling; if
                    // it throws, the catch below retries.
                    return mRdr.GetDateTime(id);
                }
            }
            catch
            {
                try
                {
                    // Any failure of the first read, including a failed cast of the reader, falls
                    // here and is retried by parsing the column text with DateTime.Parse under the
                    // current culture; only a failure of this second attempt is logged and
                    // wrapped.
                    return DateTime.Parse(Rdr.GetString(id));
                }
                catch (Exception e)
                {
                    Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ConstAdapterErr.ERROR_SQLITE_ERR, Resources.GET_VALUE_FAILURE);
                    throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, Resources.GET_VALUE_FAILURE, e);
                }
            }
        }

        /// <summary>
        /// 列内のデータをバイト列で返す
        /// </summary>
        /// <param name="rdr">内部に保たれたデータベースの行の読み取り専用のストリーム</param>
        /// <param name="id">列番号</param>
        public override Byte[] GetFieldBytea(IDataReader Rdr, int id)
        {
            try
            {
                this.mRdr = (SQLiteDataReader)Rdr;
                // NULL gives null rather than an empty array; a non-NULL value that is not a byte
                // array makes the cast throw.
                return mRdr.IsDBNull(id) ? null : (byte[])mRdr.GetValue(id);
            }
            catch (Exception e)
            {
                Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ConstAdapterErr.ERROR_SQLITE_ERR, Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, Resources.GET_VALUE_FAILURE, e);
            }
        }
    }
}
