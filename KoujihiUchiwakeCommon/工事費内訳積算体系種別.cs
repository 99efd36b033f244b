namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{
    /// <summary>
    /// 積算体系種別
    /// 名称          書込値      備考
    /// 明細型        '0'
    /// 単価型        '1'
    /// 
    /// 消し込み値    NULL
    /// </summary>
    public enum 工事費内訳積算体系種別
    {
        明細型 = 0,
        単価型 = 1,
        /// <summary>
        /// These are aliases only: 単価, 数量情報体系 and 新積算体系 equal 単価型 (1), and 金額情報体系 equals 明細型 (0).
        /// </summary>
        単価 = 単価型,
        金額情報体系 = 明細型,
        数量情報体系 = 単価型,
        新積算体系 = 数量情報体系
    }
}
