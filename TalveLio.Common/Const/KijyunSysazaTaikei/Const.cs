namespace TalveLio.Common.Const.KijyunSysazaTaikei
{
    #region ダミー費目フラグ

    /// <summary>
    /// ダミー費目フラグ
    /// </summary>
    public static class ダミー費目フラグ
    {
        /// <summary>
        /// ダミー費目ではない
        /// </summary>
        public const int ダミー費目ではない = 0;

        /// <summary>
        /// ダミー費目である
        /// </summary>
        public const int ダミー費目である = -1;
    }

    #endregion

    #region 印刷費目レベル

    /// <summary>
    /// 印刷費目レベル
    /// </summary>
    public static class 印刷費目レベル
    {
        /// <summary>
        /// 印刷しない
        /// </summary>
        public const int 印刷しない = 0;

        /// <summary>
        /// 費目レベル１
        /// </summary>
        public const int 費目レベル１ = 1;

        /// <summary>
        /// 費目レベル２
        /// </summary>
        public const int 費目レベル２ = 2;

        /// <summary>
        /// 費目レベル３
        /// </summary>
        public const int 費目レベル３ = 3;

        /// <summary>
        /// 費目レベル４
        /// </summary>
        public const int 費目レベル４ = 4;

        /// <summary>
        /// 費目レベル５
        /// </summary>
        public const int 費目レベル５ = 5;

        /// <summary>
        /// 費目レベル６
        /// </summary>
        public const int 費目レベル６ = 6;

        /// <summary>
        /// 費目レベル７
        /// </summary>
        public const int 費目レベル７ = 7;
    }

    #endregion

    #region 印刷順序設定有無

    /// <summary>
    /// 印刷順序設定有無
    /// </summary>
    public static class 印刷順序設定有無
    {
        /// <summary>
        /// 未設定
        /// </summary>
        public const int 未設定 = 0;

        /// <summary>
        /// 設定済み
        /// </summary>
        public const int 設定済み = -1;
    }

    #endregion

    #region 官給品集計区分

    /// <summary>
    /// 官給品集計区分
    /// </summary>
    public static class 官給品集計区分
    {
        /// <summary>
        /// なし
        /// </summary>
        public const int なし = 0;

        /// <summary>
        /// 官給品集計
        /// </summary>
        public const int 官給品集計 = -1;
    }

    #endregion

    #region 費目0円金額出力フラグ

    /// <summary>
    /// 費目0円金額出力フラグ
    /// </summary>
    public static class 費目0円金額出力フラグ
    {
        /// <summary>
        /// しない
        /// </summary>
        public const int しない = 0;

        /// <summary>
        /// する
        /// </summary>
        public const int する = -1;
    }

    #endregion

    #region 費目表示制御フラグ

    /// <summary>
    /// 費目表示制御フラグ
    /// </summary>
    public static class 費目表示制御フラグ
    {
        /// <summary>
        /// 表示しない
        /// </summary>
        public const int 表示なし = 0;

        /// <summary>
        /// 表示する
        /// </summary>
        public const int 表示する = -1;
    }

    #endregion

    #region 費目金額計算方法

    /// <summary>
    /// 費目金額計算方法
    /// </summary>
    public static class 費目金額計算方法
    {
        /// <summary>
        /// 積上
        /// </summary>
        public const int 積上 = 0;

        /// <summary>
        /// 明細計上
        /// </summary>
        public const int 明細計上 = 1;

        /// <summary>
        /// 率計上
        /// </summary>
        public const int 率計上 = 2;

        /// <summary>
        /// 未成単価集計
        /// </summary>
        public const int 未成単価集計 = 3;

        /// <summary>
        /// 集計費目
        /// </summary>
        public const int 集計費目 = 4;

        /// <summary>
        /// 特殊費目
        /// </summary>
        public const int 特殊費目 = 5;
    }

    #endregion

    #region 対象金額判別区分

    /// <summary>
    /// 対象金額判別区分
    /// </summary>
    public static class 対象金額判別区分
    {
        /// <summary>
        /// なし
        /// </summary>
        public const int なし = 0;

        /// <summary>
        /// あり
        /// </summary>
        public const int あり = -1;
    }

    #endregion

    #region 対象金額区分

    /// <summary>
    /// 対象金額区分
    /// </summary>
    public static class 対象金額区分
    {
        /// <summary>
        /// 小さい方は0を設定
        /// </summary>
        public const int x = 1;

        /// <summary>
        /// 大きい方は0を設定
        /// </summary>
        public const int z = 2;
    }

    #endregion

    #region 対象金額範囲

    /// <summary>
    /// 対象金額範囲
    /// </summary>
    public static class 対象金額範囲
    {
        /// <summary>
        /// 以下
        /// </summary>
        public const int 以下 = 1;

        /// <summary>
        /// 超える
        /// </summary>
        public const int 超える = 2;
    }

    #endregion

    #region 工種区分選択区分

    /// <summary>
    /// 工種区分選択区分
    /// </summary>
    public static class 工種区分選択区分
    {
        /// <summary>
        /// 全工種
        /// </summary>
        public const int 全工種 = 0;

        /// <summary>
        /// 工種別
        /// </summary>
        public const int 工種別 = 1;
    }

    #endregion

    #region 特殊費目集計区分

    /// <summary>
    /// 特殊費目集計区分
    /// </summary>
    public static class 特殊費目集計区分
    {
        /// <summary>
        /// 支給品集計
        /// </summary>
        public const int 支給品集計 = 0;

        /// <summary>
        /// 製品別集計
        /// </summary>
        public const int 製品区分指定 = 1;

        /// <summary>
        /// 単価コード指定
        /// </summary>
        public const int 単価コード指定 = 2;
    }

    #endregion

    #region 率・Ｙ区分

    /// <summary>
    /// 率・Ｙ区分
    /// </summary>
    public static class 率_Ｙ_区分
    {
        /// <summary>
        /// 数値
        /// </summary>
        public const int 数値 = 1;

        /// <summary>
        /// 数式
        /// </summary>
        public const int 数式 = 2;
    }

    #endregion

    #region 積算体系レコード識別

    /// <summary>
    /// 積算体系レコード識別フラグ
    /// </summary>
    public static class 積算体系レコード識別フラグ
    {
        /// <summary>
        /// ファイルヘッダ
        /// </summary>
        public const int ファイルヘッダ = 0;

        /// <summary>
        /// 基本レコードブロック
        /// </summary>
        public const int 基本レコードブロック = 1;

        /// <summary>
        /// 対応工種区分レコードブロック
        /// </summary>
        public const int 対応工種区分レコードブロック = 2;

        /// <summary>
        /// 費目レコードブロック
        /// </summary>
        public const int 費目レコードブロック = 3;

        /// <summary>
        /// 率算定レコードブロック
        /// </summary>
        public const int 率算定レコードブロック = 4;

        /// <summary>
        /// 率算定Yレコードブロック
        /// </summary>
        public const int 率算定Yレコードブロック = 5;

        /// <summary>
        /// 対象金額レコードブロック
        /// </summary>
        public const int 対象金額レコードブロック = 6;

        /// <summary>
        /// 補正値レコードブロック
        /// </summary>
        public const int 補正値レコードブロック = 7;
    }

    #endregion

    #region 積算体系種別

    /// <summary>
    /// 積算体系種別
    /// </summary>
    public static class 積算体系種別
    {
        /// <summary>
        /// 明細型体系
        /// </summary>
        public const int 明細型体系 = 0;

        /// <summary>
        /// 単価型体系
        /// </summary>
        public const int 単価型体系 = 1;
    }

    #endregion
}
