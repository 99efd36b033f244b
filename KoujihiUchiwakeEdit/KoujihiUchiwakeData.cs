using TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon;

namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit
{
    /// <summary>
    /// データチェック結果
    /// </summary>
    public enum 工事費内訳書データチェック
    {
        /// <summary>
        /// 正常
        /// </summary>
        正常=0,
        /// <summary>
        /// 基本情報エラー
        /// </summary>
        基本情報エラー=1,
        /// <summary>
        /// 金額エラー
        /// </summary>
        金額エラー=2,
        /// <summary>
        /// OK shares the value 0 with 正常, so a result compares equal to either name.
        /// </summary>
        OK = 正常

    }
}
