/*
 * Reads single column values from an Npgsql data reader and turns a database NULL into a fixed
 * default for each result type. The reader passed in must be an NpgsqlDataReader. Each method
 * casts the boxed value straight to its own type, so the column's driver type must match exactly,
 * except in GetFieldDec, which converts. Any failure, a wrong cast included, is logged and
 * rethrown as DaoAdapterException "ADP_00031".
 */
using System;
using System.Data;
using Npgsql;
using System.Reflection;

namespace TalveLio.Common.DaoAdapter
{
    public class NpgsqlGetFieldAdapter : GetFieldAdapter
    {
        /// <summary>
        /// Holds the reader from the most recent call; every method sets it again before use, so no
        /// value carries over between calls.
        /// </summary>
        private NpgsqlDataReader mrdr;

        #region コンストラクタ
        /// <summary>
        /// 初期化をします。        
        /// </summary>
        public NpgsqlGetFieldAdapter()
            : base()
        {
        }
        #endregion

        #region GetInt(IDataReader rdr, int id)
        /// <summary>
        /// データ レコードの指定した列を object として返します。
        /// </summary>
        /// <param name="rdr">データレーダー</param>
        /// <param name="id">列の位置</param>
        /// <returns>列のデータ。</returns>
        public override Object GetFieldObj(IDataReader rdr, int id)
        {
            try
            {
                // A reader from another provider fails this cast; the catch below reports it as a
                // read failure.
                mrdr = (NpgsqlDataReader)rdr;
                // NULL becomes whatever Initvalue returns for the column's .NET type, so callers
                // of this method never get DBNull.
                return mrdr.IsDBNull(id) ? Initvalue(mrdr.GetFieldType(id)) : mrdr.GetValue(id);
            }
            catch (Exception ex)
            {
                // The log entry and the exception use the same resource text; the underlying cause
                // is kept only as the inner exception.
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00031", Properties.Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Properties.Resources.GET_VALUE_FAILURE, ex);
            }
        }

        /// <summary>
        /// データ レコードの指定した列を String として返します。
        /// </summary>
        /// <param name="rdr">データレーダー</param>
        /// <param name="id">列の位置</param>
        /// <returns>列のデータ。</returns>
        public override String GetFieldString(IDataReader rdr, int id)
        {
            try
            {
                mrdr = (NpgsqlDataReader)rdr;
                // NULL becomes the empty string, so an empty value and NULL cannot be told apart.
                // A non-string column fails the cast.
                return mrdr.IsDBNull(id) ? string.Empty : (String)mrdr.GetValue(id);
            }
            catch (Exception ex)
            {
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00031", Properties.Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Properties.Resources.GET_VALUE_FAILURE, ex);
            }
        }

        /// <summary>
        /// データ レコードの指定した列を int として返します。
        /// </summary>
        /// <param name="rdr">データレーダー</param>
        /// <param name="id">列の位置</param>
        /// <returns>列のデータ。</returns>
        public override int GetFieldInt(IDataReader rdr, int id)
        {
            try
            {
                mrdr = (NpgsqlDataReader)rdr;
                // Unboxing must match the stored type exactly: a smallint column arrives as Int16
                // and casting it to int throws, so use GetFieldShort for it. NULL reads as 0.
                return mrdr.IsDBNull(id) ? 0 : (int)mrdr.GetValue(id);
            }
            catch (Exception ex)
            {
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00031", Properties.Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Properties.Resources.GET_VALUE_FAILURE, ex);
            }
        }

        /// <summary>
        /// データ レコードの指定した列を short として返します。
        /// </summary>
        /// <param name="rdr">データレーダー</param>
        /// <param name="id">列の位置</param>
        /// <returns>列のデータ。</returns>
        public override short GetFieldShort(IDataReader rdr, int id)
        {
            try
            {
                mrdr = (NpgsqlDataReader)rdr;
                // Works only for columns the driver returns as Int16; NULL reads as 0.
                return mrdr.IsDBNull(id) ? (short)0 : (Int16)mrdr.GetValue(id);
            }
            catch (Exception ex)
            {
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00031", Properties.Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Properties.Resources.GET_VALUE_FAILURE, ex);
            }
        }

        /// <summary>
        /// データ レコードの指定した列を char として返します。
        /// </summary>
        /// <param name="rdr">データレーダー</param>
        /// <param name="id">列の位置</param>
        /// <returns>列のデータ。</returns>
        public override char GetFieldChar(IDataReader rdr, int id)
        {
            try
            {
                mrdr = (NpgsqlDataReader)rdr;
                // NULL and an empty string both give a single space; any other string gives its
                // first character, so "ABC" yields 'A'.
                if (mrdr.IsDBNull(id)) { return ' '; }
                string flg = (string)mrdr.GetValue(id);
                return (flg.Length == 0) ? ' ' : flg[0];
            }
            catch (Exception ex)
            {
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00031", Properties.Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Properties.Resources.GET_VALUE_FAILURE, ex);
            }
        }

        /// <summary>
        /// データ レコードの指定した列を long として返します。
        /// </summary>
        /// <param name="rdr">データレーダー</param>
        /// <param name="id">列の位置</param>
        /// <returns>列のデータ。</returns>
        public override long GetFieldLong(IDataReader rdr, int id)
        {
            try
            {
                mrdr = (NpgsqlDataReader)rdr;
                // Needs a column the driver returns as Int64 (bigint); an int4 value fails this
                // unboxing. NULL reads as 0.
                return mrdr.IsDBNull(id) ? 0 : (long)mrdr.GetValue(id);
            }
            catch (Exception ex)
            {
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00031", Properties.Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Properties.Resources.GET_VALUE_FAILURE, ex);
            }
        }

        /// <summary>
        /// データ レコードの指定した列を decimal として返します。
        /// </summary>
        /// <param name="rdr">データレーダー</param>
        /// <param name="id">列の位置</param>
        /// <returns>列のデータ。</returns>
        public override decimal GetFieldDec(IDataReader rdr, int id)
        {
            try
            {
                mrdr = (NpgsqlDataReader)rdr;
                // Convert.ToDecimal accepts any numeric type the driver returns, so integer
                // columns work here too; NULL reads as 0.
                return mrdr.IsDBNull(id) ? 0 : Convert.ToDecimal(mrdr.GetValue(id));
            }
            catch (Exception ex)
            {
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00031", Properties.Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Properties.Resources.GET_VALUE_FAILURE, ex);
            }
        }

        /// <summary>
        /// データ レコードの指定した列を DateTime として返します。
        /// </summary>
        /// <param name="rdr">データレーダー</param>
        /// <param name="id">列の位置</param>
        /// <returns>列のデータ。</returns>
        public override DateTime GetFieldTimestamp(IDataReader rdr, int id)
        {
            try
            {
                mrdr = (NpgsqlDataReader)rdr;
                // NULL yields the shared initial date constant from GetFieldAdapter rather than
                // DateTime.MinValue.
                if (mrdr.IsDBNull(id)) { return GetFieldAdapter.DATE_初期値; }
                return (DateTime)mrdr.GetValue(id);
            }
            catch (Exception ex)
            {
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00031", Properties.Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Properties.Resources.GET_VALUE_FAILURE, ex);
            }
        }

        /// <summary>
        /// データ レコードの指定した列を 日付 として返します。
        /// </summary>
        /// <param name="rdr">データレーダー</param>
        /// <param name="id">列の位置</param>
        /// <returns>列のデータ。</returns>
        public override string GetFieldDate(IDataReader rdr, int id)
        {
            // Dates are stored as char columns by NpgsqlCreateTable, so they are read as plain
            // strings; NULL gives the empty string.
            return GetFieldString(rdr, id);
        }

        /// <summary>
        /// データ レコードの指定した列を 時刻 として返します。
        /// </summary>
        /// <param name="rdr">データレーダー</param>
        /// <param name="id">列の位置</param>
        /// <returns>列のデータ。</returns>
        public override string GetFieldTime(IDataReader rdr, int id)
        {
            // Times are stored as char as well, so this has the same string and NULL behaviour as
            // GetFieldDate.
            return GetFieldString(rdr, id);
        }

        /// <summary>
        /// データ レコードの指定した列を bytea として返します。
        /// </summary>
        /// <param name="rdr">データレーダー</param>
        /// <param name="id">列の位置</param>
        /// <returns>列のデータ。</returns>
        public override byte[] GetFieldBytea(IDataReader rdr, int id)
        {
            try
            {
                mrdr = (NpgsqlDataReader)rdr;
                // Unlike the other readers, NULL returns null here instead of a default value.
                return mrdr.IsDBNull(id) ? null : (byte[])mrdr.GetValue(id);
            }
            catch (Exception ex)
            {
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "ADP_00031", Properties.Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Properties.Resources.GET_VALUE_FAILURE, ex);
            }
        }



        #endregion
    }
}
