/*
 * Maps the program's logical column kinds onto the storage types and sizes used when a column is
 * written to the database, and picks a column kind from a .NET type. TypeConv and TypeSizeConv are
 * meant to be applied to the same ColType. TypeConv folds special kinds such as LOGUSER or FLAG
 * into a base type. TypeSizeConv fixes the size those kinds need. GetColType picks a ColType from
 * a CLR type, or returns ERR when none fits. ColType has canonical members plus alias names that
 * share their numeric values.
 */
using System;

namespace TalveLio.Common.DaoColType
{
    /**
    * DBカラムのタイプ値を保持しているクラスです。
    */
    public class DbColType
    {
        //***********************************************
        //データベースに登録する際のコンバートメソッド
        //***********************************************
        public static ColType TypeConv(ColType type)
        {
            // Starting from the input means every kind not listed below, such as INT32, DATE, TEXT
            // or XML, is returned unchanged.
            ColType retColType = type;
            // Cases match by value, so an alias such as ID or BOOL takes the same branch as
            // LOGUSER or FLAG; listing an alias next to its target would not compile, because the
            // case labels would be duplicates.
            switch (type)
            {
                case ColType.PASSWORD:
                    retColType = ColType.VARCHAR;
                    break;
                case ColType.CIPNUM:
                    retColType = ColType.VARCHAR;
                    break;
                case ColType.LOGUSER:
                    retColType = ColType.VARCHAR;
                    break;
                // LOGTIME becomes a plain TIMESTAMP, and TypeSizeConv gives it size 0.
                case ColType.LOGTIME:
                    retColType = ColType.TIMESTAMP;
                    break;
                // FLAG and the character kinds all collapse to CHAR. Their width comes from
                // TypeSizeConv, which sets 1 for FLAG, CHAR1 and NCHAR1 but leaves NCHAR at the
                // caller's size.
                case ColType.FLAG:
                    retColType = ColType.CHAR;
                    break;
                case ColType.CHAR1:
                    retColType = ColType.CHAR;
                    break;
                case ColType.NCHAR:
                    retColType = ColType.CHAR;
                    break;
                case ColType.NCHAR1:
                    retColType = ColType.CHAR;
                    break;
                default:
                    break;
            }
            return retColType;
        }


        //***********************************************
        //データベースに登録する際のコンバートメソッド
        //***********************************************
        public static short TypeSizeConv(ColType type,short size)
        {
            // Kinds not listed keep the caller's size. For example, TypeSizeConv(PASSWORD, 50)
            // returns 50, while TypeSizeConv(LOGUSER, 10) returns 30, so together with TypeConv a
            // LOGUSER column is stored as VARCHAR of size 30.
            short retSize = size;
            switch (type)
            {
                case ColType.LOGUSER:
                    retSize = 30;
                    break;
                case ColType.LOGTIME:
                    retSize = 0;
                    break;
                case ColType.FLAG:
                    retSize = 1;
                    break;
                case ColType.CHAR1:
                    retSize = 1;
                    break;
                case ColType.NCHAR1:
                    retSize = 1;
                    break;
                // DATE and TIME get fixed sizes 8 and 4 here, even though TypeConv leaves their
                // type as DATE and TIME.
                case ColType.DATE:
                    retSize = 8;
                    break;
                case ColType.TIME:
                    retSize = 4;
                    break;
                default:
                    break;
            }
            return retSize;
        }

        ///<summary>
        ///引数で渡された型に対応したColTypeを返します。
        ///</summary>
        ///<param name="type">引数で渡す型</param>
        ///<returns>
        ///渡された型に対応したColTypeを返します。
        ///渡された型がDaoで使用できない場合はColType.ERRを返します。
        ///</returns>
        public static ColType GetColType(System.Type type)
        {
            // For an enum type the code is that of its underlying integer type, so an int-backed
            // enum maps to INT32. Nullable<T> and other structs report Object and end at ERR.
            System.TypeCode code = System.Type.GetTypeCode(type);

            if(type.IsArray)
            {
                // Matching on the type name accepts only a one-dimensional byte array. byte[][] is
                // named "Byte[][]" and byte[,] is named "Byte[,]", so those and every other array
                // type fall through to ERR.
                if(type.Name.Equals("Byte[]"))
                    return(ColType.BYTEA);

            }
            else
            {
                // Only the eight type codes below are accepted; Byte, SByte, the unsigned
                // integers, Single, Double and Object all reach ERR.
                switch (code)
                {

                    case System.TypeCode.Boolean:
                        return(ColType.FLAG);

                    case System.TypeCode.DateTime:
                        return(ColType.TIMESTAMP);

                    case System.TypeCode.String:
                        return(ColType.VARCHAR);

                    case TypeCode.Char:
                        return(ColType.CHAR);

                    case System.TypeCode.Int16:
                        return(ColType.INT16);

                    case System.TypeCode.Int32:
                        return(ColType.INT32);

                    case System.TypeCode.Int64:
                        return(ColType.INT64);

                    case System.TypeCode.Decimal:
                        return(ColType.DEC);
                }
            }

            // Reached by every array other than Byte[] and by every type code without a case
            // above.
            return ColType.ERR;
        }
    }
    /// <summary>
    /// The backing type is short. INT32 through NCHAR1 are 0 to 7, FLAG through TEXT continue at 8
    /// to 14, LOGTIME restarts at 20 so LOGUSER through XML are 21 to 24, and ERR is -1. Each alias
    /// has the same value as its canonical member, so Enum.ToString or Enum.GetName on such a value
    /// may return either name.
    /// </summary>
    public enum ColType : short
    {
        
        /// <summary>
        /// Intタイプ(4Byte)
        /// </summary>
        INT32 = 0,

        /// <summary>
        /// Shortタイプ(2Byte)
        /// </summary>
        INT16 = 1,

        /// <summary>
        /// Longタイプ(8Byte)
        /// </summary>
        INT64= 2,
        
        /// <summary>
        /// 可変長文字列
        /// </summary>
        VARCHAR = 3,
        
        /// <summary>
        /// 固定長文字列
        /// </summary>
        CHAR = 4,
        
        /// <summary>
        /// 固定長文字列(1文字)
        /// </summary>
        CHAR1 = 5,

        /// <summary>
        /// Unicode文字列
        /// </summary>
        NCHAR = 6,

        /// <summary>
        /// Unicode文字列(1文字)
        /// </summary>
        NCHAR1 = 7,

        /// <summary>
        /// 真偽値
        /// </summary>
        FLAG,

        /// <summary>
        /// 固定小数
        /// </summary>
        DEC,

        /// <summary>
        /// 日付
        /// </summary>
        DATE,

        /// <summary>
        /// 時刻
        /// </summary>
        TIME,

        /// <summary>
        /// ミリ秒付きの日付
        /// </summary>
        TIMESTAMP,

        /// <summary>
        /// バイナリタイプ
        /// </summary>
        BYTEA,
        
        /// <summary>
        /// テキスト
        /// </summary>
        TEXT,

        /// <summary>
        /// ログタイム(データベース依存タイプ)
        /// </summary>
        LOGTIME = 20,

        /// <summary>
        /// ログユーザID(可変長文字列30バイト固定)
        /// </summary>
        LOGUSER,
        
        /// <summary>
        /// パスワード(可変長文字列)
        /// </summary>
        PASSWORD,

        /// <summary>
        /// クーポン番号(可変長文字列)
        /// </summary>
        CIPNUM,

        /// <summary>
        /// XMLタイプ
        /// </summary>
        XML,

        /// <summary>
        /// エラー
        /// </summary>
        ERR = -1,

        // 別名（呼出し元の各版の呼び名。値は同じ意味の上記メンバ）
        /// <summary>INT16の別名</summary>
        SHORT = INT16, SMALLINT = INT16, integer = INT16, H = INT16, 数値Ｄ = INT16,
        /// <summary>INT32の別名</summary>
        INT = INT32, integer4 = INT32, I = INT32,
        /// <summary>INT64の別名</summary>
        LONG = INT64, integer8 = INT64, O = INT64,
        /// <summary>VARCHARの別名</summary>
        STR = VARCHAR, STRING = VARCHAR, varchar = VARCHAR, VC = VARCHAR, 文字列Ｎ = VARCHAR,
        /// <summary>CHARの別名</summary>
        FIXSTRING = CHAR, character = CHAR, 文字列 = CHAR,
        /// <summary>NCHARの別名</summary>
        NED = NCHAR,
        /// <summary>FLAGの別名</summary>
        BOOL = FLAG, BOOLEAN = FLAG,
        /// <summary>DECの別名</summary>
        DECIMAL = DEC, NUMERIC = DEC, numeric = DEC, X = DEC,
        /// <summary>DATEの別名</summary>
        YMD = DATE, date = DATE,
        /// <summary>TIMEの別名</summary>
        HMS = TIME, time = TIME,
        /// <summary>TIMESTAMPの別名</summary>
        DATETIME = TIMESTAMP, timestamp = TIMESTAMP, DA = TIMESTAMP,
        /// <summary>BYTEAの別名</summary>
        CLOB = BYTEA, bytea = BYTEA, BL = BYTEA,
        /// <summary>TEXTの別名</summary>
        text = TEXT,
        /// <summary>LOGUSERの別名</summary>
        ID = LOGUSER,
        /// <summary>PASSWORDの別名</summary>
        PASS = PASSWORD,
        /// <summary>CIPNUMの別名</summary>
        CIPHERNUM = CIPNUM,
        /// <summary>XMLの別名</summary>
        XMLDOC = XML,
        /// <summary>ERRの別名</summary>
        UNKNOWN = ERR
    }
}
