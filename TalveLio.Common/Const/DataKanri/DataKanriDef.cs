/*
 * Defines code values for how a case number is specified and which category a case belongs to.
 * GetMeisyo turns a category code back into its label.
 */
namespace TalveLio.Common.Const.DataKanri
{
    /// <summary>
    /// 案件番号指定フラグ
    /// </summary>
    public static class 案件番号指定フラグ
    {
        /// <summary>未設定</summary>
        public static string 未設定 = "";

        /// <summary>指定無し</summary>
        public static string 指定無し = "0";

        /// <summary>指定有り</summary>
        public static string 指定有り = "1";
    }

	/// <summary>
	/// 工事、業務、物品、役務区分
	/// </summary>
	public static class 案件番号_工事業務区分
	{
		/// <summary>工事</summary>
		public const string 工事 = "1";

		/// <summary>業務</summary>
		public const string 業務 = "2";

		/// <summary>物品</summary>
		public const string 物品 = "3";

		/// <summary>役務</summary>
		public const string 役務 = "4";

		/// <summary>
		/// 区分に応じた名称を返す
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string GetMeisyo(string value)
        {
            // Matching is by exact string. "1" gives "工事" and "4" gives "役務".
            switch (value)
            {
                case 工事:
                    return "工事";
                case 業務:
                    return "業務";
                case 物品:
                    return "物品";
                case 役務:
                    return "役務";
                default:
                    // Unknown codes such as "5", " 1" or null all fall to this branch.
                    return "";
            }
        }
    }
}
