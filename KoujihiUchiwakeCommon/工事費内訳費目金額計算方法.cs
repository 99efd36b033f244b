namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{
    /// <summary>
    /// 工事費内訳書計算 工事情報 費目金額計算 計算方法列挙型
    /// 各計算費目金額の計算方法を定義する
    /// 
    /// 変更履歴　2012.08.23 Add 保証内訳書一覧作成機能 @Ver.1.1.X
    /// </summary>
    public enum 工事費内訳費目金額計算方法
    {

        /// <summary>
        /// 積上
        /// </summary>
        積上                             = 0,

        /// <summary>
        /// 明細計上
        /// </summary>
        明細計上                         = 1,

        /// <summary>
        /// 率計上
        /// </summary>
        率計上                           = 2,

        /// <summary>
        /// 未成単価集計
        /// </summary>
        未成単価集計                     = 3,

        /// <summary>
        /// 集計費目
        /// </summary>
        集計費目                        = 4,

        /// <summary>
        /// 特殊費目
        /// </summary>
        特殊費目                         = 5,


        // Ver.2.7.13.0 2012.10.01 Add Start 工事名等の行での金額計算方法に明細行に変更

        /// <summary>
        /// 明細行
        /// 工事金計算方法には存在しない
        /// 表示される明細行に適用
        /// </summary>
        明細行                     = 9,

        /// <summary>
        /// 工事別工事名
        /// </summary>
        工事別工事名          = 10,

        /// <summary>
        /// 総合工事価格
        /// </summary>
        総合工事価格     = 11,

        /// <summary>
        /// 空行
        /// </summary>
        空行            = 12,
        //Ver.2.7.13.0 2012.10.01 Add End

        なし = -1,
        /// <summary>
        /// なし is -1, so default(工事費内訳費目金額計算方法) is 積上 (0), not なし.
        /// </summary>
        消費税 = 6,
        /// <summary>
        /// The names from here on are aliases. A test for スペーサー also matches rows set to 空行, 空白行 or
        /// 行調整, since all of them are 12.
        /// </summary>
        積上げ = 積上,
        数量単価による計上 = 明細計上,
        空白行 = 空行, スペーサー = 空行, 行調整 = 空行,

    }

}
