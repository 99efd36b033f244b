/*
 * Holds a single ja-JP CompareInfo and uses it in CompareString for a loose Japanese substring
 * search.
 */
using System;
using System.Globalization;

namespace TalveLio.Common.Util
{
    /// <summary>
    /// ユーティリティクラスです。文字に関する操作を行います。
    /// </summary>
    public static class StringUtil
    {
		#region 照合系メゾット

        /// <summary>
        /// Returns true when value appears in source, ignoring case, hiragana/katakana and
        /// full/half width, so "ｶﾞｲド" can match "ガイド"; exceptions such as null arguments give
        /// false.
        /// </summary>
        public static bool CompareString(string source, string value)
        {
            try
            {
                if (compinfo.IndexOf(source, value, CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth) >= 0)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception)
            {
                return false;
            }
            
        }

       #endregion

		#region メンバ変数

	   /// <summary>
	   /// Created once and shared by all calls.
	   /// </summary>
	   static private CompareInfo compinfo = CompareInfo.GetCompareInfo("ja-JP");
	   
	   #endregion

    }
}
