namespace TalveLio.Common.Const.KijyunKoujiKousyu
{
    #region 明細区分

    /// <summary>
    /// 明細の標準品化を判別するためのフラグ
    /// </summary>
    public static class 明細区分
    {

        /// <summary>
        /// 標準明細
        /// </summary>
        public const int 標準明細 = 0;

        /// <summary>
        /// 準標準明細
        /// </summary>
        public const int 準標準明細 = 1;

        /// <summary>
        /// 標準外明細
        /// </summary>
        public const int 標準外明細 = 2;
    }

    #endregion

    #region B3名称変更フラグ

    /// <summary>
    /// B3名称変更フラグ
    /// </summary>
    public static class B3名称変更フラグ
    {
        /// <summary>
        /// 体系ブロック名称を常に使用
        /// </summary>
        public const int 体系ブロック名称を常に使用 = 0;

        /// <summary>
        /// 明細ブロックの名称を使用
        /// </summary>
        public const int 明細ブロックの名称を使用 = 1;
    }

    #endregion

    #region 工事内容レコード削除状態

    /// <summary>
    /// 工事内容レコード削除状態
    /// </summary>
    public static class 工事内容レコード削除状態
    {
        /// <summary>
        /// 通常
        /// </summary>
        public const int 通常 = 0;

        /// <summary>
        /// 削除
        /// </summary>
        public const int 削除 = 1;
    }

    #endregion

    #region 工事内容存在フラグ

    /// <summary>
    /// 工事内容存在フラグ
    /// </summary>
    public static class 工事内容存在フラグ
    {
        /// <summary>
        /// 無し
        /// </summary>
        public const int 無し = 0;

        /// <summary>
        /// 有り
        /// </summary>
        public const int 有り = 1;
    }

    #endregion

    #region 工事内容状態区分

    /// <summary>
    /// 工事内容状態区分
    /// </summary>
    public static class 工事内容状態区分
    {
        /// <summary>
        /// 今回情報
        /// </summary>
        public const int 今回情報 = 1;

        /// <summary>
        /// 前回情報
        /// </summary>
        public const int 前回情報 = 2;
    }

    #endregion

    #region 工事内容絶対入力区分

    /// <summary>
    /// 工事内容絶対入力区分
    /// </summary>
    public static class 工事内容絶対入力区分
    {
        /// <summary>
        /// 非絶対入力
        /// </summary>
        public const int 非絶対入力 = 0;

        /// <summary>
        /// 絶対入力
        /// </summary>
        public const int 絶対入力 = 1;
    }

    #endregion

    #region 工事工種体系レコード識別

    /// <summary>
    /// 工事工種体系レコード識別フラグ
    /// </summary>
    public static class 工事工種体系レコード識別フラグ
    {
        /// <summary>
        /// ファイルヘッダ
        /// </summary>
        public const int ファイルヘッダ = 0;

        /// <summary>
        /// 工事工種データブロック
        /// </summary>
        public const int 工事工種データブロック = 1;

        /// <summary>
        /// 工事工種明細データブロック
        /// </summary>
        public const int 工事工種明細データブロック = 2;

        /// <summary>
        /// 積算根拠雛形データブロック
        /// </summary>
        public const int 積算根拠雛形データブロック = 3;
    }

    #endregion

}
