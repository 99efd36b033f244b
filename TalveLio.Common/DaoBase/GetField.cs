/*
 * Converts raw field values into strings, numbers, characters and timestamps, and names the field
 * in any error. Each converter turns a failure into a logged DaoBaseException, code DAO_00002,
 * whose message carries the field name and value. Numeric and timestamp converters map an empty
 * string to zero or 日付定数.初期値, while a null value fails on ToString everywhere except GetFieldChar.
 * Several converters just forward to GetFieldString or GetFieldTimestamp.
 */
using System;
using System.Reflection;
using TalveLio.Common.Const.Base;
using TalveLio.Common.Logging;

namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// 項目変換クラス
    /// </summary>
    public class GetField
    {
        #region ロガー定義

        private readonly LogService logger = LogService.GetInstance();

        #endregion

        static readonly String PATH_CHAR = ConstDao.PATH_CHAR;

        /// <summary>
        /// Example: a null value with name CODE gives 項目変換エラー, then 項目名=CODE,値=Null, then the
        /// exception message.
        /// </summary>
        private string FieldErr(object value, String name, Exception ex)
        {
            String val = value == null ? "Null" : value.ToString();
            return "項目変換エラー\u3000項目名=" + name + ",値=" + val + " " + ex.Message;
        }

        /// <summary>
        /// 文字項目変換
        /// </summary>
        public String GetFieldString(object value, String name)
        {
            try
            {
                // A null value throws here and is reported as a conversion error.
                return value.ToString();
            }
            catch (System.Exception ex)
            {
                string msgErr = FieldErr(value, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msgErr);
                throw new DaoBaseException("DAO_00002", msgErr, ex);
            }
        }

        public String GetFieldStringChar(object value, String name)
        {
            return GetFieldString(value, name);
        }

        /// <summary>
        /// int項目変換(項目がnullのときは０)
        /// </summary>
        public int GetFieldInt(object value, String name)
        {
            try
            {
                string val = value.ToString();
                // Example: "" gives 0 and "42" gives 42, while "4.2" or "99999999999" fail in
                // int.Parse and are rethrown as DAO_00002.
                return val.Length == 0 ? 0 : int.Parse(val);
            }
            catch (System.Exception ex)
            {
                string msgErr = FieldErr(value, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msgErr);
                throw new DaoBaseException("DAO_00002", msgErr, ex);
            }
        }

        /// <summary>
        /// short項目変換(項目がnullのときは０)
        /// </summary>
        public short GetFieldShort(object value, String name)
        {
            try
            {
                string val = value.ToString();
                // Same rule at short width, so "40000" overflows and is reported as a conversion
                // error.
                return val.Length == 0 ? (short)0 : short.Parse(val);
            }
            catch (System.Exception ex)
            {
                string msgErr = FieldErr(value, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msgErr);
                throw new DaoBaseException("DAO_00002", msgErr, ex);
            }
        }

        /// <summary>
        /// char項目変換(項目がnullのときは '\0')
        /// </summary>
        public char GetFieldChar(object value, String name)
        {
            try
            {
                // The only converter that accepts null: null or empty gives '\0', otherwise the
                // first character, so "YES" gives 'Y'.
                string str = value == null ? "" : GetFieldString(value, name);
                return str.Length == 0 ? '\0' : str[0];
            }
            catch (System.Exception ex)
            {
                string msgErr = FieldErr(value, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msgErr);
                throw new DaoBaseException("DAO_00002", msgErr, ex);
            }
        }

        public char GetFieldFlag(object value, String name)
        {
            return GetFieldChar(value, name);
        }

        /// <summary>
        /// long項目変換(項目がnullのときは０)
        /// </summary>
        public long GetFieldLong(object value, String name)
        {
            try
            {
                string val = value.ToString();
                // Empty gives 0L; any other text goes through long.Parse.
                return val.Length == 0 ? 0L : long.Parse(val);
            }
            catch (System.Exception ex)
            {
                string msgErr = FieldErr(value, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msgErr);
                throw new DaoBaseException("DAO_00002", msgErr, ex);
            }
        }

        /// <summary>
        /// decimal項目変換(項目がnullのときは戻り値=decimal.Zero)
        /// </summary>
        public decimal GetFieldDecimal(object value, String name)
        {
            try
            {
                string val = value.ToString();
                // decimal.Parse follows the current culture, so whether "1,5" or "1.5" parses as
                // one and a half depends on it.
                return val.Length == 0 ? decimal.Zero : decimal.Parse(val);
            }
            catch (System.Exception ex)
            {
                string msgErr = FieldErr(value, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msgErr);
                throw new DaoBaseException("DAO_00002", msgErr, ex);
            }
        }

        public String GetFieldDate(object value, String name)
        {
            try
            {
                // A failure is logged inside GetFieldString, then logged again here and wrapped a
                // second time.
                return GetFieldString(value, name);
            }
            catch (System.Exception ex)
            {
                string msgErr = FieldErr(value, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msgErr);
                throw new DaoBaseException("DAO_00002", msgErr, ex);
            }
        }

        public String GetFieldTime(object value, String name)
        {
            try
            {
                return GetFieldString(value, name);
            }
            catch (System.Exception ex)
            {
                string msgErr = FieldErr(value, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msgErr);
                throw new DaoBaseException("DAO_00002", msgErr, ex);
            }
        }

        public DateTime GetFieldTimestamp(object value, String name)
        {
            try
            {
                string str = value.ToString();
                // Empty gives 日付定数.初期値; anything else goes through DateTime.Parse under the
                // current culture.
                return str.Length == 0 ? 日付定数.初期値 : DateTime.Parse(str);
            }
            catch (System.Exception ex)
            {
                string msgErr = FieldErr(value, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msgErr);
                throw new DaoBaseException("DAO_00002", msgErr, ex);
            }
        }

        public String GetFieldLogUser(object value, String name)
        {
            return GetFieldString(value, name);
        }

        public DateTime GetFieldLogTime(object value, String name)
        {
            return GetFieldTimestamp(value, name);
        }

        public String GetFieldPassword(object value, String name)
        {
            try
            {
                return GetFieldString(value, name);
            }
            catch (System.Exception ex)
            {
                string msgErr = FieldErr(value, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msgErr);
                throw new DaoBaseException("DAO_00002", msgErr, ex);
            }
        }

        public decimal GetFieldCipnum(object value, String name)
        {
            try
            {
                // Same result as GetFieldDecimal, but a ToString failure is logged and wrapped
                // twice because it passes through GetFieldString.
                string str = GetFieldString(value, name);
                if (str.Length == 0)
                {
                    return decimal.Zero;
                }
                else
                {
                    return decimal.Parse(str);
                }
            }
            catch (System.Exception ex)
            {
                string msgErr = FieldErr(value, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msgErr);
                throw new DaoBaseException("DAO_00002", msgErr, ex);
            }
        }

        public String GetFieldText(object value, String name)
        {
            try
            {
                string str = GetFieldString(value, name);
                if (str.Length == 0)
                {
                    return "";
                }
                // Turns escape text into control characters: backslash-t or backslash-T becomes a
                // tab, and backslash-r backslash-n, all lower or all upper case, becomes one \n.
                // Example: the four characters a, backslash, t, b give a, tab, b; mixed case such
                // as \r\N stays unchanged.
                str = str.Replace("\\t", "\t");
                str = str.Replace("\\t".ToUpper(), "\t");
                str = str.Replace("\\r\\n", "\n");
                str = str.Replace("\\r\\n".ToUpper(), "\n");
                return str;

            }
            catch (System.Exception ex)
            {
                string msgErr = FieldErr(value, name, ex);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", msgErr);
                throw new DaoBaseException("DAO_00002", msgErr, ex);
            }
        }
    }
}
