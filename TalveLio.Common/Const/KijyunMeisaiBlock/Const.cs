namespace TalveLio.Common.Const.KijyunMeisaiBlock
{
    #region 入力方法変更フラグ

    /// <summary>
    /// 入力方法変更フラグ
    /// </summary>
    public static class 入力方法変更フラグ
    {
        /// <summary>
        /// 設定されていない
        /// </summary>
        public const int 設定されていない = 0;

        /// <summary>
        /// 設定されている　入力型・選択型
        /// </summary>
        public const int 設定されている_入力型_選択型 = 1;

        /// <summary>
        /// 設定されている　入力型・計算式
        /// </summary>
        public const int 設定されている_入力型_計算式 = 2;
    }

    #endregion

    #region 体系単価名称設定区分

    /// <summary>
    /// 選定項目表に単価名称を設定しているかどうかを判別
    /// </summary>
    public static class 体系単価名称設定区分
    {
        /// <summary>
        /// 体系単価名称無し
        /// </summary>
        public const int 設定無し = 0;

        /// <summary>
        /// 体系単価名称有り
        /// </summary>
        public const int 設定有り = 1;
    }

    #endregion

    #region 固定_絞込みフラグ

    /// <summary>
    /// 条件値の固定、絞込みフラグ
    /// </summary>
    public static class 固定_絞込みフラグ
    {
        /// <summary>
        /// 設定無し
        /// </summary>
        public const int 固定_絞込みなし = 0;

        /// <summary>
        /// 固定
        /// </summary>
        public const int 固定 = 1;

        /// <summary>
        /// 絞込み
        /// </summary>
        public const int 絞込み = 2;
    }

    #endregion

    #region 有効条件判定フラグ

    /// <summary>
    /// 構成単価の有効条件判定フラグ
    /// </summary>
    public static class 有効条件判定フラグ
    {
        /// <summary>
        /// 常に有効
        /// </summary>
        public const int 常に有効 = 0;

        /// <summary>
        /// 条件により有効
        /// </summary>
        public const int 条件により有効 = 1;
    }

    #endregion

    #region 明細ブロックレコード識別

    /// <summary>
    /// 明細ブロックレコード識別フラグ
    /// </summary>
    public static class 明細ブロックレコード識別フラグ
    {
        /// <summary>
        /// ファイルヘッダ
        /// </summary>
        public const int ファイルヘッダ = 0;

        /// <summary>
        /// 基本情報ブロック
        /// </summary>
        public const int 基本情報ブロック = 1;

        /// <summary>
        /// 補助文情報ブロック
        /// </summary>
        public const int 補助文情報ブロック = 2;

        /// <summary>
        /// 明細ブロック条件情報ブロック
        /// </summary>
        public const int 明細ブロック条件情報ブロック = 3;

        /// <summary>
        /// 明細ブロック条件値情報ブロック
        /// </summary>
        public const int 明細ブロック条件値情報ブロック = 4;

        /// <summary>
        /// 明細ブロック条件有効条件式情報ブロック
        /// </summary>
        public const int 明細ブロック条件有効条件式情報ブロック = 5;

        /// <summary>
        /// 構成単価連動情報ブロック
        /// </summary>
        public const int 構成単価連動情報ブロック = 6;

        /// <summary>
        /// 構成単価情報ブロック
        /// </summary>
        public const int 構成単価情報ブロック = 7;

        /// <summary>
        /// 構成単価有効条件式情報ブロック
        /// </summary>
        public const int 構成単価有効条件式情報ブロック = 8;

        /// <summary>
        /// 構成単価条件情報ブロック
        /// </summary>
        public const int 構成単価条件情報ブロック = 9;

    }

    #endregion

    #region 補助文条件種別

    /// <summary>
    /// 補助文条件種別
    /// </summary>
    public static class 補助文条件種別
    {
        /// <summary>
        /// 明細ブロック
        /// </summary>
        public const int 明細ブロック = 1;

        /// <summary>
        /// 施工単価
        /// </summary>
        public const int 施工単価 = 2;

        /// <summary>
        /// 構成単価の規格
        /// </summary>
        public const int 構成単価の規格 = 3;
    }

    #endregion

    #region 計上数量設定フラグ

    /// <summary>
    /// 計上数量設定フラグ
    /// </summary>
    public static class 計上数量設定フラグ
    {
        /// <summary>
        /// 設定しない
        /// </summary>
        public const int 設定しない = 0;

        /// <summary>
        /// デフォルト値を設定
        /// </summary>
        public const int デフォルト値を設定 = 1;

        /// <summary>
        /// 固定値を設定
        /// </summary>
        public const int 固定値を設定 = 2;

        /// <summary>
        /// 連動値を設定
        /// </summary>
        public const int 連動値を設定 = 3;

        /// <summary>
        /// 計算式を設定
        /// </summary>
        public const int 計算式を設定 = 4;
    }

    #endregion

    #region 計上数量連動タイプ

    /// <summary>
    /// 計上数量連動タイプ
    /// </summary>
    public static class 計上数量連動タイプ
    {
        /// <summary>
        /// 選択型
        /// </summary>
        public const int 選択型 = 0;

        /// <summary>
        /// 入力型
        /// </summary>
        public const int 入力型 = 1;
    }

    #endregion
}
