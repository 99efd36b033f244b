namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{
    /// <summary>
    /// 積算データ結合方式を列挙型の定義
    /// 設定、開始時の積算ファイルの読込方式を定義したもの
    /// 変更履歴
    /// </summary>
    /// <remarks>
    /// T154 内訳作成機能ver.1.1.0対応    2011.06.21 add ver.1.1.0
    /// </remarks>

    public enum 積算結合モード
    {
        /// <summary>
        /// 標準モード　積算複数指定時、専用雛形ある場合に専用雛形利用
        /// 単一積算時、専用雛形や、共通雛形の起動
        /// </summary>
        複数積算 = 0,

        
        /// <summary>
        /// 一括積算モード
        /// </summary>
        一括積算 = 1
    }

    /// <summary>
    /// 雛形結合方式
    /// 挿入型：雛形指定の項目を挿入型で結合する
    /// 追記型：雛形指定の項目を追記型で結合する
    /// </summary>
    public enum 雛形結合方式
    {
        /// <summary>
        /// 追記型
        /// 名称：第1工事状態＋第2工事状態＋第3工事状態・・・
        /// </summary>
        追記型 = 0,

        /// <summary>
        /// 挿入型
        /// 名称：第2工事状態＋第1工事状態＋第3工事状態・・・
        /// </summary>
        挿入型 = 1
  
    }
}
