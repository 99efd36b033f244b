/*
 * Lists the judgment condition types as ints from 1 to 14 and maps each one to a display name.
 * GetName adds "型" to every constant name that does not already end in it, so the label differs
 * from the identifier for the input and item types but not for 択一型, 表1型 to 表4型 or 計算式型. Values
 * outside 1 to 14 have no name.
 */
namespace TalveLio.Common.Const.KijyunCommon
{
    /// <summary>
    /// 判定条件種別
    /// </summary>
    public static class 条件種別
    {
        /// <summary>数値入力型</summary>
        public const int 数値入力 = 1;
        /// <summary>文字入力型</summary>
        public const int 文字入力 = 2;
        /// <summary>単価コード入力型</summary>
        public const int 単価コード入力 = 3;
        /// <summary>数値項目型</summary>
        public const int 数値項目 = 4;
        /// <summary>文字項目型</summary>
        public const int 文字項目 = 5;
        /// <summary>単価コード項目型</summary>
        public const int 単価コード項目 = 6;
        /// <summary>数値判定型項目型</summary>
        public const int 数値判定型項目 = 7;
        /// <summary>基礎単価判定型項目型</summary>
        public const int 基礎単価判定型項目 = 8;
        /// <summary>択一型</summary>
        public const int 択一型 = 9;
        /// <summary>表1型</summary>
        public const int 表1型 = 10;
        /// <summary>表2型</summary>
        public const int 表2型 = 11;
        /// <summary>表3型</summary>
        public const int 表3型 = 12;
        /// <summary>表4型</summary>
        public const int 表4型 = 13;
        /// <summary>計算式型</summary>
        public const int 計算式型 = 14;


        /// <summary>
        /// 条件種別（IDから名称）
        /// </summary>
        /// <param name="value">条件IDで条件種別を取得する</param>
        /// <returns>条件IDに対応した名称</returns>
        public static string GetName(int value)
        {
            // A switch on the constants, not a reflection lookup, so a new constant needs a
            // matching case here or it will show a blank name.
            switch (value)
            {
                case 数値入力:
                    return "数値入力型";
                case 文字入力:
                    return "文字入力型";
                case 単価コード入力:
                    return "単価コード入力型";
                case 数値項目:
                    return "数値項目型";
                case 文字項目:
                    return "文字項目型";
                case 単価コード項目:
                    return "単価コード項目型";
                // This constant already contains "型" in the middle, and the label still adds
                // another one at the end. For example, 7 gives "数値判定型項目型".
                case 数値判定型項目:
                    return "数値判定型項目型";
                // Likewise, 8 gives "基礎単価判定型項目型".
                case 基礎単価判定型項目:
                    return "基礎単価判定型項目型";
                // From this case down, the constant name is returned unchanged because it already
                // ends in "型".
                case 択一型:
                    return "択一型";
                case 表1型:
                    return "表1型";
                case 表2型:
                    return "表2型";
                case 表3型:
                    return "表3型";
                case 表4型:
                    return "表4型";
                case 計算式型:
                    return "計算式型";
                default:
                    // Returned for 0, negative values, 15 and above.
                    return "";
            }
        }
    }
}
