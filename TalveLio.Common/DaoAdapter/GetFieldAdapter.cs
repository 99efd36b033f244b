/*
 * Base for typed column readers: it declares one getter per target type and supplies Initvalue,
 * the value a getter returns when a column is NULL, along with a shared logger.
 */
using System;
using System.Data;
using TalveLio.Common.Logging;
using TalveLio.Common.Const.Base;

namespace TalveLio.Common.DaoAdapter
{
    public abstract class GetFieldAdapter
    {
        /// <summary>
        /// Static, so all readers share one date default, taken from 日付定数.初期値 when the class is
        /// initialized.
        /// </summary>
        protected static DateTime DATE_初期値 = 日付定数.初期値;

        /// <summary>
        /// 各クラスの初期値を取得する
        /// </summary>
        /// <returns></returns>
        public object Initvalue(Type type)
        {
            // Picks the default from the type code: Boolean gives false, DateTime the date
            // constant, String an empty string, Char a space; any other code, including Int32,
            // Decimal and Object for arrays, gives a boxed Int32 0, so callers must convert rather
            // than unbox for other numeric types.
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean:
                    return false;
                case TypeCode.DateTime:
                    return DATE_初期値;
                case TypeCode.String:
                    return "";
                case TypeCode.Char:
                    return ' ';
                default:
                    return 0;
            }
        }
        /// <summary>
        /// ログサービス
        /// </summary>
        /// <returns></returns>
        private readonly LogService logger = LogService.GetInstance();
        /// <summary>
        /// ログサービス
        /// </summary>
        /// <returns></returns>
        public LogService Log
        {
            get
            {
                return logger;
            }
        }

        public abstract object GetFieldObj(IDataReader rdr, int id);
        public abstract string GetFieldString(IDataReader rdr, int id);
        public abstract int GetFieldInt(IDataReader rdr, int id);
        public abstract short GetFieldShort(IDataReader rdr, int id);
        public abstract char GetFieldChar(IDataReader rdr, int id);
        public abstract long GetFieldLong(IDataReader rdr, int id);
        public abstract decimal GetFieldDec(IDataReader rdr, int id);
        public abstract byte[] GetFieldBytea(IDataReader rdr, int id);
        public abstract string GetFieldDate(IDataReader rdr, int id);
        public abstract string GetFieldTime(IDataReader rdr, int id);
        public abstract DateTime GetFieldTimestamp(IDataReader rdr, int id);

    }
}
