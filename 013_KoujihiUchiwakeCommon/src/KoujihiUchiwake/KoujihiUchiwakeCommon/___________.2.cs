namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{
    /// <summary>
    /// 工事費内訳書の出力モード定義
    /// 雛形作成＆印刷周りの環境設定サブ画面
    /// </summary>
    /// <remarks>
    /// 変更履歴
    /// </remarks>

    /// 2011.05.30 ADD 雛形作成＆印刷周りの環境設定サブ画面のT97対応 @Ver.1.1.0

    public enum 工事費内訳書出力モード
    {
        /// <summary>
        /// 雛形作成DXはファンタム雛形作成に付属します
        /// </summary>
        雛形作成DX = 7,

        /// <summary>
        /// 雛形作成
        /// </summary>
        雛形作成 = 0,

        /// <summary>
        /// 発注者用
        /// </summary>
        発注者用 = 1,

        /// <summary>
        /// 応札者用
        /// </summary>
        応札者用 = 2,

        /// <summary>
        /// 雛形印刷
        /// </summary>
        雛形印刷 = 3,

        /// <summary>
        /// 応札者用印刷
        /// </summary>
        応札者印刷 = 4,

        /// <summary>
        /// 発注者用印刷
        /// </summary>
        発注者印刷 = 5,

        /// <summary>
        /// 一覧作成
        /// </summary>
        一覧作成 = 6
    }
}
