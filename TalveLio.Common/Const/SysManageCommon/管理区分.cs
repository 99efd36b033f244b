/*
 * Two-digit management category codes: "00" means unspecified, "1x" is for prefectures, "2x" for
 * land improvement federations and "3x" for municipalities. GetKanriKubunNmList returns the
 * code-to-name dictionary without the unspecified entry, and IsShichosonKbn tells whether a code
 * is a municipal one.
 */
using System;
using System.Collections.Generic;

namespace TalveLio.Common.Const.SysManageCommon
{
    /// <summary>
    /// 管理区分
    /// </summary>
    public static class 管理区分
    {
		/// <summary>指定なし</summary>
		public const string 指定なし = "00";

		/// <summary>県用１</summary>
		public const string 県用１ = "11";

		/// <summary>県用２</summary>
		public const string 県用２ = "12";
	
		/// <summary>土連用１</summary>
		public const string 土連用１ = "21";

		/// <summary>土連用２</summary>
		public const string 土連用２ = "22";

		/// <summary>市町村用１</summary>
		public const string 市町村用１ = "31";

		/// <summary>市町村用２</summary>
		public const string 市町村用２ = "32";

		/// <summary>市町村用３</summary>
		public const string 市町村用３ = "33";
        

        /// <summary>
        /// 管理区分名の一覧を取得する
        /// </summary>
        /// <returns></returns>
        public static System.Collections.Generic.Dictionary<object, string> GetKanriKubunNmList()
        {

            Type type = Type.GetType("TalveLio.Common.Const.SysManageCommon.管理区分");
            if (type == null)
            {
                // This check only confirms the type resolves by name. ConstName.GetList then needs
                // that same resolution for the full name it is given.
                throw new Exception("TalveLio.Common.Const.SysManageCommon.管理区分が見つからない");
            }

            // GetList builds a new dictionary on each call, keyed by each code, such as "11"
            // mapping to "県用１". Removing from it does not touch any shared state.
            System.Collections.Generic.Dictionary<object, string> csKanriKbn = ConstName.GetList(typeof(管理区分).FullName);
            // After this removal, seven entries remain.
            csKanriKbn.Remove(指定なし);

            return csKanriKbn;
        }

        /// <summary>
        /// 引数で渡された「管理区分」が、
        /// 県用か市町村用かを返却する
        /// </summary>
        /// <param name="kanriKbn">管理区分(2桁)</param>
        /// <returns>市町村用の場合True、県用の場合False</returns>
        public static bool IsShichosonKbn(string kanriKbn)
        {
            // Only "31", "32" and "33" count as municipal. The prefecture and federation codes,
            // "00", null and any other text all give false.
            if (kanriKbn == 管理区分.市町村用１ ||
                kanriKbn == 管理区分.市町村用２ ||
                kanriKbn == 管理区分.市町村用３)
            {
                return true;
            }

            return false;
        }
    }
}
