/*
 * Maps a one- or two-letter unit price kind to its display label with the kind in brackets.
 * GetValue looks up the field whose name equals the given kind and returns its string value.
 */
using System;

namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// 単価名称
    /// </summary>
    public static class 単価名称
    {
        /// <summary>市場単価（A）</summary>
        public const string A = "市場単価(A)";

        /// <summary>明細ブロック(B)</summary>
        public const string B = "明細ブロック(B)";

        /// <summary>子特別単価(C)</summary>
        public const string C = "子特別単価(C)";

        /// <summary>機械器具仮設材賃料(F)</summary>
        public const string F = "機械器具賃料(F)";

        /// <summary>機械器具仮設材賃料(G)</summary>
        public const string G = "仮設材賃料(G)";

        /// <summary>積算体系(I)</summary>
        public const string I = "積算体系(I)";

        /// <summary>資材単価(地区)(J)</summary>
        public const string J = "地区資材単価(J)";

        /// <summary>資材単価(施設特別機械)(K)</summary>
        public const string K = "施設機械資材単価(K)";

        /// <summary>機械器具損料(M)</summary>
        public const string M = "機械器具損料(M)";

        /// <summary>工事工種体系(O)</summary>
        public const string O = "工事工種体系(O)";

        /// <summary>資材単価(地域)(P)</summary>
        public const string P = "地域資材単価(P)";

        /// <summary>労務単価(R)</summary>
        public const string R = "労務単価(R)";

        /// <summary>施工単価(S)</summary>
        public const string S = "施工単価(S)";

        /// <summary>特別単価(T)</summary>
        public const string T = "特別単価(T)";

        /// <summary>仮設材損料(W)</summary>
        public const string W = "仮設材損料(W)";

        /// <summary>未成単価(X)</summary>
        public const string X = "未成単価(X)";

        /// <summary>特殊コード(Y)</summary>
        public const string Y = "特殊コード(Y)";

        /// <summary>施工パッケージ単価(SP)</summary>
        public const string SP = "施工パッケージ単価(S)";

		/// <summary>
		/// 種類に対応する名称を返す
		/// </summary>
		/// <param name="kind"></param>
		/// <returns></returns>
		public static string GetValue(string kind)
        {
            // Any failure in the lookup falls through to the catch, so callers never see an
            // exception from this method.
            try
            {
                // GetField matches the name exactly and case-sensitively. "S" gives "施工単価(S)" and
                // "SP" gives "施工パッケージ単価(S)", while "s" or "Z" find no field. A missing field makes
                // GetField return null and the GetValue call throw, and a null kind makes GetField
                // throw.
                return typeof(単価名称).GetField(kind).GetValue(null) as string;
            }
            catch (Exception)
            {
                // Both the unknown-kind and the null-kind cases end here with an empty result.
                return "";
            }
        }
    }
}
