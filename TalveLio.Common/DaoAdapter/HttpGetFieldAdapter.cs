/*
 * Reads typed column values from a result row produced over HTTP and turns SQL NULL into a fixed
 * default for each type. Each getter casts the passed reader to HttpDataReader, stores it in mrdr
 * and checks IsDBNull; otherwise it converts the value, mostly by parsing its ToString text. Any
 * failure, whether a reader of another type, a parse error or an overflow, is logged and rethrown
 * as DaoAdapterException with code ADP_00031. The date and time getters reuse the string getter,
 * so they return text.
 */
using System;
using System.Reflection;
using System.Globalization;
using TalveLio.Common.DaoAdapter.DaoHttp;
using TalveLio.Common.DaoAdapter.Properties;

namespace TalveLio.Common.DaoAdapter
{
    /// <summary>
    /// HTTP用フィールド値取得処理クラス
    /// </summary>
    public class HttpGetFieldAdapter : GetFieldAdapter
    {
        //============================================================
        //　メンバ変数定義
        //============================================================
        HttpDataReader mrdr;

        /// <summary>
        /// コンストラクター
        /// </summary>
        public HttpGetFieldAdapter()
            : base()
        {
        }

        //--------------------------------------------------------------------------
        //　フィールドから各NULLの保管状態とフィールド値を取得する処理（派生クラス）
        //　※引数のフィールドは番号で指定する
        //--------------------------------------------------------------------------
        #region "(Protected変数アルゴリズム) GetFieldxxxx"
        /// <summary>
        /// フィールドからNULLの保管状態とオブジェクト値を取得する処理
        /// </summary>
        /// <param name="rdr">データリーダ</param>
        /// <param name="id">検索する番号</param>
        /// <returns>オブジェクト値</returns>
        public override object GetFieldObj(System.Data.IDataReader rdr, int id)
        {
            //--------------------
            // 変数定義
            //--------------------
            Object value;		//作業用変数
            try
            {
                this.mrdr = (HttpDataReader)rdr;
                // IsDBNull is checked first, so a NULL column never reaches GetValue on this path.
                if (this.mrdr.IsDBNull(id))
                {
                    //-----------------------
                    //フィールド値がNULLの場合
                    //-----------------------
                    //初期値を戻す。
                    value = Initvalue(this.mrdr.GetFieldType(id));
                }
                else
                {
                    //-----------------------
                    //フィールド値が存在する場合
                    //-----------------------
                    //フィールド値を取得する。
                    value = this.mrdr.GetValue(id);
                }
                // NULL yields Initvalue for the column's reported type, which is defined in the
                // base class; otherwise the reader's value is returned without conversion.
                return value;
            }
            catch (Exception ex)
            {
                // The failure is logged before rethrowing, so it is recorded even if a caller
                // swallows the exception.
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Resources.GET_VALUE_FAILURE, ex);
            }
        }

        /// <summary>
        /// フィールドから文字列値を取得する処理
        /// </summary>
        /// <param name="rdr">データリーダ</param>
        /// <param name="id">検索する番号</param>
        /// <returns>文字列値</returns>
        public override string GetFieldString(System.Data.IDataReader rdr, int id)
        {
            try
            {
                this.mrdr = (HttpDataReader)rdr;
                // The cast requires the stored value to be a string; any other type throws
                // InvalidCastException, which becomes ADP_00031. NULL gives String.Empty, never
                // null.
                return (this.mrdr.IsDBNull(id)) ? String.Empty : (string)this.mrdr.GetValue(id);
            }
            catch (Exception ex)
            {
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Resources.GET_VALUE_FAILURE, ex);
            }
        }

        /// <summary>
        /// フィールドから符号付整数値を取得する処理
        /// </summary>
        /// <param name="rdr">データリーダ</param>
        /// <param name="id">検索する番号</param>
        /// <returns>符号付整数</returns>
        public override int GetFieldInt(System.Data.IDataReader rdr, int id)
        {
            try
            {
                this.mrdr = (HttpDataReader)rdr;
                // The value is converted through its text, so "42" gives 42, while "4.2" or
                // "3000000000" throw FormatException or OverflowException and surface as
                // ADP_00031. NULL gives 0.
                return (this.mrdr.IsDBNull(id)) ? 0 : int.Parse(this.mrdr.GetValue(id).ToString());
            }
            catch (Exception ex)
            {
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Resources.GET_VALUE_FAILURE, ex);
            }
        }

        /// <summary>
        /// フィールドから符号付短整数を取得する処理
        /// </summary>
        /// <param name="rdr">データリーダ</param>
        /// <param name="id">検索する番号</param>
        /// <returns>符号付短整数</returns>
        public override short GetFieldShort(System.Data.IDataReader rdr, int id)
        {
            try
            {
                this.mrdr = (HttpDataReader)rdr;
                //-----------------------
                //フィールド値がNULLの場合
                //-----------------------
                //0を初期値として戻す。
                return (this.mrdr.IsDBNull(id)) ? (short)0 : short.Parse(rdr.GetValue(id).ToString());
            }
            catch (Exception ex)
            {
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Resources.GET_VALUE_FAILURE, ex);
            }
        }

        /// <summary>
        /// フィールドから文字を取得する処理
        /// </summary>
        /// <param name="rdr">データリーダ</param>
        /// <param name="id">検索する番号</param>
        /// <returns>文字</returns>
        public override char GetFieldChar(System.Data.IDataReader rdr, int id)
        {
            try
            {
                this.mrdr = (HttpDataReader)rdr;
                string s = (string)this.mrdr.GetValue(id);						//フィールド値を取得する。
                // An empty string gives a space, and a longer string keeps only its first
                // character, so "AB" returns 'A'.
                return (this.mrdr.IsDBNull(id) || s.Length == 0) ? ' ' : s[0];
            }
            catch (Exception ex)
            {
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Resources.GET_VALUE_FAILURE, ex);
            }
        }

        /// <summary>
        /// フィールドから符号付長整数を取得する処理
        /// </summary>
        /// <param name="rdr">データリーダ</param>
        /// <param name="id">検索する番号</param>
        /// <returns>符号付長整数</returns>
        public override Int64 GetFieldLong(System.Data.IDataReader rdr, int id)
        {
            try
            {
                this.mrdr = (HttpDataReader)rdr;
                // Uses the same text-parsing path as GetFieldInt, but within the long range; NULL
                // gives 0.
                return (this.mrdr.IsDBNull(id)) ? 0 : long.Parse(this.mrdr.GetValue(id).ToString());
            }
            catch (Exception ex)
            {
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Resources.GET_VALUE_FAILURE, ex);
            }
        }

        /// <summary>
        /// フィールドから符号付小数を取得する処理
        /// </summary>
        /// <param name="rdr">データリーダ</param>
        /// <param name="id">検索する番号</param>
        /// <returns>符号付小数</returns>
        public override decimal GetFieldDec(System.Data.IDataReader rdr, int id)
        {
            try
            {
                this.mrdr = (HttpDataReader)rdr;
                // NumberStyles.Number with AllowExponent accepts a sign, a decimal point, group
                // separators and an exponent under the current culture. For example, "1.5E+3"
                // gives 1500 where '.' is the decimal separator. NULL gives 0.
                return (this.mrdr.IsDBNull(id)) ? 0 : decimal.Parse(this.mrdr.GetValue(id).ToString(), NumberStyles.Number | NumberStyles.AllowExponent);
            }
            catch (Exception ex)
            {
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Resources.GET_VALUE_FAILURE, ex);
            }
        }

        /// <summary>
        /// フィールドからタイムスタンプを取得する処理
        /// </summary>
        /// <param name="rdr">データリーダ</param>
        /// <param name="id">検索する番号</param>
        /// <returns>タイムスタンプ</returns>
        public override DateTime GetFieldTimestamp(System.Data.IDataReader rdr, int id)
        {
            try
            {
                this.mrdr = (HttpDataReader)rdr;
                // NULL maps to the base-class default DATE_初期値 instead of throwing; other values
                // are parsed from their text using the current culture's date rules.
                return (this.mrdr.IsDBNull(id)) ? DATE_初期値 : DateTime.Parse(this.mrdr.GetValue(id).ToString());
            }
            catch (Exception ex)
            {
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Resources.GET_VALUE_FAILURE, ex);
            }
        }

        /// <summary>
        /// フィールドから日付を取得する処理
        /// </summary>
        /// <param name="rdr">データリーダ</param>
        /// <param name="id">検索する番号</param>
        /// <returns>日付</returns>
        public override string GetFieldDate(System.Data.IDataReader rdr, int id)
        {
            // Delegates to GetFieldString, so the date comes back as its stored text, and NULL as
            // String.Empty.
            return this.GetFieldString(rdr, id);
        }

        /// <summary>
        /// フィールドから時間を取得する処理
        /// </summary>
        /// <param name="rdr">データリーダ</param>
        /// <param name="id">検索する番号</param>
        /// <returns>時間</returns>
        public override string GetFieldTime(System.Data.IDataReader rdr, int id)
        {
            // Works like GetFieldDate: returns the stored time text, or String.Empty for NULL.
            return this.GetFieldString(rdr, id);
        }

        /// <summary>
        /// フィールドからバイト配列を取得する処理
        /// </summary>
        /// <param name="rdr">データリーダ</param>
        /// <param name="id">検索する番号</param>
        /// <returns>バイト配列</returns>
        public override byte [] GetFieldBytea(System.Data.IDataReader rdr, int id)
        {
            try
            {
                this.mrdr = (HttpDataReader)rdr;
                // Unlike the other getters, NULL gives null rather than an empty value, so callers
                // must check for it.
                if (this.mrdr.IsDBNull(id))
                {
                    return null;
                }
                // The value arrives as Base64 text and is decoded here, so "AQID" becomes the
                // three bytes 1, 2, 3. Text that is not valid Base64 throws FormatException,
                // reported as ADP_00031.
                return Convert.FromBase64String(this.mrdr.GetValue(id).ToString());
            }
            catch (Exception ex)
            {
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", Resources.GET_VALUE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Resources.GET_VALUE_FAILURE, ex);
            }
        }
        #endregion
    }
}
