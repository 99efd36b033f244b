namespace TalveLio.Common.Const.SysazaTanka
{
    /// <summary>
    /// バージョン設定確認フラグ
    /// </summary>
    public static class バージョン設定確認フラグ
    {
        /// <summary>
        /// 不一致
        /// </summary>
        public const int 不一致 = 0;

        /// <summary>
        /// 一致
        /// </summary>
        public const int 一致 = -1;

    }
    /// <summary>
    /// 共通単価区分
    /// </summary>
    public static class 共通単価区分
    {
        /// <summary>
        /// 空きコード
        /// </summary>
        public const int 空きコード = 1;

        /// <summary>
        /// 置き換えコード
        /// </summary>
        public const int 置き換えコード = 2;

    }
    /// <summary>
    /// 制約条件設定不可能フラグ
    /// </summary>
    public static class 制約条件設定不可能フラグ
    {
        /// <summary>
        /// 問題なし
        /// </summary>
        public const int 問題なし = 0;

        /// <summary>
        /// 設定不可能状態
        /// </summary>
        public const int 設定不可能状態 = 1;

    }
    /// <summary>
    /// 基礎・共通区分
    /// </summary>
    public static class 基礎_共通区分
    {
        /// <summary>
        /// 基礎単価
        /// </summary>
        public const int 基礎単価 = 0;

        /// <summary>
        /// 共通単価
        /// </summary>
        public const int 共通単価 = 1;

    }
    /// <summary>
    /// 基礎計算判別フラグ
    /// </summary>
    public static class 基礎計算判別フラグ
    {
        /// <summary>
        /// 基礎単価が計算
        /// </summary>
        public const int 基礎単価が計算 = 0;

        /// <summary>
        /// 施工単価が計算
        /// </summary>
        public const int 施工単価が計算 = 1;

    }
    /// <summary>
    /// 官給品区分
    /// </summary>
    public static class 官給品区分
    {
        /// <summary>
        /// 官給品でない
        /// </summary>
        public const int 官給品でない = 0;

        /// <summary>
        /// 官給品である
        /// </summary>
        public const int 官給品である = 1;

    }
    /// <summary>
    /// 施工単価条件有効＿無効フラグ
    /// </summary>
    public static class 施工単価条件有効_無効フラグ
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
    /// 歩掛一覧表出力区分
    /// </summary>
    public static class 歩掛一覧表出力区分
    {
        /// <summary>
        /// 出力対象でない
        /// </summary>
        public const int 出力対象でない = 0;

        /// <summary>
        /// 出力対象である
        /// </summary>
        public const int 出力対象である = 1;

    }
    /// <summary>
    /// 算定フラグ
    /// </summary>
    public static class 算定フラグ
    {
        /// <summary>
        /// 対象でない
        /// </summary>
        public const int 対象でない = 0;

        /// <summary>
        /// 対象である
        /// </summary>
        public const int 対象である = 1;

    }
    /// <summary>
    /// 重量集計区分
    /// </summary>
    public static class 重量集計区分
    {
        /// <summary>
        /// 重量集計コードによる集計は行わない
        /// </summary>
        public const string 重量集計コードによる集計は行わない = "00";

        /// <summary>
        /// 鋼材
        /// </summary>
        public const string 鋼材 = "10";

        /// <summary>
        /// 据付工数対象単体品
        /// </summary>
        public const string 据付工数対象単体品 = "20";

        /// <summary>
        /// 据付工数対象外単体品
        /// </summary>
        public const string 据付工数対象外単体品 = "30";

        /// <summary>
        /// 電気品
        /// </summary>
        public const string 電気品 = "40";

    }
}
