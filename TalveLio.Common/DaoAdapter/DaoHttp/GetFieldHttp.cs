/*
 * Reads typed column values from an IDataReader for the HTTP data path, turning SQL NULL into
 * per-type defaults from the base class's Initvalue. Each getter first checks IsDBNull, then
 * either casts the raw value or parses its string form, so a value whose text does not fit the
 * target type fails. Every exception, such as a bad column index, is logged through Log.Error with
 * the class and method name under code ADP_00031 and rethrown as a DaoAdapterException with the
 * original as inner exception.
 */
namespace TalveLio.Common.DaoAdapter.DaoHttp
{
    using System;
    using System.Text;
    using System.Data;
    using TalveLio.Common.Logging;
    using System.Reflection;

    public class GetFieldHttp : GetFieldAdapter
    {
        /// <summary>
        /// Returns null rather than DBNull.Value for a NULL column, otherwise the provider's value
        /// as it is.
        /// </summary>
        public override object GetFieldObj(IDataReader rdr, int id)
        {
            try
            {
                if (rdr.IsDBNull(id))
                {
                    return null;
                }

                return rdr.GetValue(id);
            }
            catch (Exception ex)
            {
                // The resource text is formatted with the underlying message, and that same text
                // is both logged and put on the thrown exception.
                var logmsg = string.Format(Properties.Resources.FIELD_GETTING_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }
        /// <summary>
        /// NULL becomes an empty string; a non-NULL value goes through GetString, so how non-string
        /// columns behave is up to the reader.
        /// </summary>
        public override string GetFieldString(IDataReader rdr, int id)
        {
            try
            {

                if (rdr.IsDBNull(id))
                {
                    return "";
                }

                return rdr.GetString(id);
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.FIELD_GETTING_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }

        /// <summary>
        /// Parses the value's ToString rather than casting, so a boxed long or decimal also works
        /// if its text is an integer: 42L gives 42, while 4.5 raises FormatException and a value
        /// beyond Int32 range raises OverflowException, both wrapped below.
        /// </summary>
        public override int GetFieldInt(IDataReader rdr, int id)
        {
            try
            {

                if (rdr.IsDBNull(id))
                {
                    // Initvalue returns a boxed Int32 0 for this type, so the direct unboxing cast
                    // succeeds.
                    return (int)Initvalue(typeof(int));
                }

                return Int32.Parse(rdr.GetValue(id).ToString());
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.FIELD_GETTING_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }

        public override short GetFieldShort(IDataReader rdr, int id)
        {
            try
            {

                if (rdr.IsDBNull(id))
                {
                    // Initvalue's default is a boxed Int32, which cannot be unboxed straight to
                    // short, hence Convert.ToInt16.
                    return Convert.ToInt16(Initvalue(typeof(short)));
                }

                // Same text round trip as GetFieldInt, limited to -32768..32767; 40000 throws
                // OverflowException.
                return short.Parse(rdr.GetValue(id).ToString());
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.FIELD_GETTING_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }

        public override char GetFieldChar(IDataReader rdr, int id)
        {
            try
            {

                if (rdr.IsDBNull(id))
                {
                    // Initvalue gives a space character for char, not zero.
                    return (char)Initvalue(typeof(char));
                }

                // char.Parse needs exactly one character, so a column holding "AB" or an empty
                // string fails and is wrapped.
                return char.Parse(rdr.GetValue(id).ToString());
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.FIELD_GETTING_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }

        public override long GetFieldLong(IDataReader rdr, int id)
        {
            try
            {

                if (rdr.IsDBNull(id))
                {
                    // As with short, the boxed Int32 0 is converted, not unboxed.
                    return Convert.ToInt64(Initvalue(typeof(long)));
                }

                return Int64.Parse(rdr.GetValue(id).ToString());
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.FIELD_GETTING_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }

        public override decimal GetFieldDec(IDataReader rdr, int id)
        {
            try
            {

                if (rdr.IsDBNull(id))
                {
                    return Convert.ToDecimal(Initvalue(typeof(decimal)));
                }

                // Parsed from the current-culture text that ToString also produced, so the
                // separators match; non-numeric text throws FormatException.
                return Decimal.Parse(rdr.GetValue(id).ToString());
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.FIELD_GETTING_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }

        /// <summary>
        /// バイト型の取得
        /// </summary>
        /// <param name="rdr"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public override byte[] GetFieldBytea(IDataReader rdr, int id)
        {
            try
            {

                if (rdr.IsDBNull(id))
                {
                    // Type.GetTypeCode(byte[]) is Object, so Initvalue returns a boxed Int32 0 and
                    // the as-cast turns it into null: a NULL column yields null, not an empty
                    // array.
                    return Initvalue(typeof(byte[])) as byte[];
                }

                // A value that is not a byte[] throws InvalidCastException, which is wrapped like
                // any other failure.
                return (byte[])rdr.GetValue(id);
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.FIELD_GETTING_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }

        public override string GetFieldDate(IDataReader rdr, int id)
        {
            try
            {
                if (rdr.IsDBNull(id))
                {
                    return (string)Initvalue(typeof(string));
                }

                // Requires the provider to return a DateTime; the result is eight digits, year
                // then month then day with no separators, and any time part is dropped.
                return ((DateTime)rdr.GetValue(id)).ToString("yyyyMMdd");
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.FIELD_GETTING_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }

        public override string GetFieldTime(IDataReader rdr, int id)
        {
            try
            {

                if (rdr.IsDBNull(id))
                {
                    return (string)Initvalue(typeof(string));
                }

                // Keeps only the time of day in 24-hour form, so 14:05:09 becomes "140509"; the
                // date part is dropped.
                return ((DateTime)rdr.GetValue(id)).ToString("HHmmss");
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.FIELD_GETTING_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }

        public override DateTime GetFieldTimestamp(IDataReader rdr, int id)
        {
            try
            {

                if (rdr.IsDBNull(id))
                {
                    // NULL maps to the base class's DATE_初期値, so callers cannot tell a NULL column
                    // from a stored value equal to it.
                    return (DateTime)Initvalue(typeof(DateTime));
                }

                // No conversion: the reader's value must already be a DateTime.
                return ((DateTime)rdr.GetValue(id));
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.FIELD_GETTING_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }
    }
}
