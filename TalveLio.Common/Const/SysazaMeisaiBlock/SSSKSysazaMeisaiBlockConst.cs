namespace TalveLio.Common.Const.SysazaMeisaiBlock
{
    /// <summary>
    /// デフォルト存在区分
    /// </summary>
    public static class デフォルト存在区分
    {
        /// <summary>
        /// 存在しない
        /// </summary>
        public const int 存在しない = 0;

        /// <summary>
        /// 存在する
        /// </summary>
        public const int 存在する = 1;

    }
	/// <summary>
    /// 制約条件種別
    /// </summary>
    public static class 制約条件種別
    {
        /// <summary>
        /// 制約なし
        /// </summary>
        public const int 制約なし = 0;

        /// <summary>
        /// 連動
        /// </summary>
        public const int 連動 = 1;

        /// <summary>
        /// 固定
        /// </summary>
        public const int 固定 = 2;

        /// <summary>
        /// 絞り込み
        /// </summary>
        public const int 絞り込み = 3;

        /// <summary>
        /// 入力方法変更
        /// </summary>
        public const int 入力方法変更 = 4;

        /// <summary>
        /// 計算式
        /// </summary>
        public const int 計算式 = 5;

    }
    /// <summary>
    /// 数量固定フラグ
    /// </summary>
    public static class 数量固定フラグ
    {
        /// <summary>
        /// 設定なし
        /// </summary>
        public const int 設定なし = 0;

        /// <summary>
        /// 固定
        /// </summary>
        public const int 固定 = -1;

    }
    /// <summary>
    /// 明細ブロック条件有効＿無効フラグ
    /// </summary>
    public static class 明細ブロック条件有効_無効フラグ
    {
        /// <summary>
        /// 無効
        /// </summary>
        public const int 無効 = 0;

        /// <summary>
        /// 有効
        /// </summary>
        public const int 有効 = 1;

    }
    /// <summary>
    /// 条件制限区分
    /// </summary>
    public static class 条件制限区分
    {
        /// <summary>
        /// 連動
        /// </summary>
        public const int 連動 = 1;

        /// <summary>
        /// 固定
        /// </summary>
        public const int 固定 = 2;

        /// <summary>
        /// 絞り込み
        /// </summary>
        public const int 絞り込み = 3;

    }
    /// <summary>
    /// 条件編集フラグ
    /// </summary>
    public static class 条件編集フラグ
    {
        /// <summary>
        /// 編集可能
        /// </summary>
        public const int 編集可能 = 0;

        /// <summary>
        /// 編集不可
        /// </summary>
        public const int 編集不可 = 1;

    }
    /// <summary>
    /// 規格更新フラグ
    /// </summary>
    public static class 規格更新フラグ
    {
        /// <summary>
        /// 更新不要
        /// </summary>
        public const int 更新不要 = 0;

        /// <summary>
        /// 更新要
        /// </summary>
        public const int 更新要 = 1;

    }
    /// <summary>
    /// 規格更新要求フラグ
    /// </summary>
    public static class 規格更新要求フラグ
    {
        /// <summary>
        /// 明細ブロック以外
        /// </summary>
        public const int 明細ブロック以外 = 0;

        /// <summary>
        /// 明細ブロック自身
        /// </summary>
        public const int 明細ブロック自身 = 1;

    }
    /// <summary>
    /// Ｃ１レベル明細複写許可
    /// </summary>
    public static class Ｃ１レベル明細複写許可
    {
        /// <summary>
        /// 複写不許可
        /// </summary>
        public const int コピー不許可 = 0;

        /// <summary>
        /// 複写許可
        /// </summary>
        public const int コピー許可 = -1;

    }
}
