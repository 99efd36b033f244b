namespace TalveLio.Common.Const.KijyunKisoTanka
{
    #region 機械器具区分

    /// <summary>
    /// 機械器具区分
    /// </summary>
    public static class 機械器具区分
    {
        /// <summary>
        /// データなし
        /// </summary>
        public const string なし = "00";

        /// <summary>
        /// 運転時間単位
        /// </summary>
        public const string 運転時間単位 = "10";

        /// <summary>
        /// 運転日単位
        /// </summary>
        public const string 運転日単位 = "20";

        /// <summary>
        /// 供用日単位
        /// </summary>
        public const string 供用日単位 = "30";
    }

    #endregion

    #region 燃料区分

    /// <summary>
    /// 燃料区分
    /// </summary>
    public static class 燃料区分
    {
        /// <summary>
        /// なし
        /// </summary>
        public const string なし = "0";

        /// <summary>
        /// 軽油
        /// </summary>
        public const string 軽油 = "1";

        /// <summary>
        /// ガソリン
        /// </summary>
        public const string ガソリン = "2";

        /// <summary>
        /// 電気
        /// </summary>
        public const string 電気 = "3";

        /// <summary>
        /// 混合油
        /// </summary>
        public const string 混合油 = "4";

        /// <summary>
        /// 重油
        /// </summary>
        public const string 重油 = "5";
    }

    #endregion

    #region 仮設材タイプ

    /// <summary>
    /// 仮設材タイプ
    /// </summary>
    public static class 仮設材タイプ
    {
        /// <summary>
        /// Ｈ型鋼・鋼矢板
        /// </summary>
        public const string Ｈ型鋼_鋼矢板 = "10";

        /// <summary>
        /// 覆工板・鋼製マット
        /// </summary>
        public const string 覆工板_鋼製マット = "20";

        /// <summary>
        /// 異形ブロック型枠
        /// </summary>
        public const string 異形ブロック型枠 = "30";

        /// <summary>
        /// １現場当り賃料
        /// </summary>
        public const string _１現場当り賃料 = "40";

        /// <summary>
        /// 単位当り賃料
        /// </summary>
        public const string 単位当り賃料 = "50";

        /// <summary>
        ///  ウェルポイント器具賃料
        /// </summary>
        public const string ウェルポイント器具賃料 = "60";

        /// <summary>
        ///  ダンプトラック賃料
        /// </summary>
        public const string ダンプトラック = "70";
    }

    #endregion

    #region 機械タイプ

    /// <summary>
    /// 機械タイプ
    /// </summary>
    public static class 機械器具タイプ
    {
        /// <summary>
        /// 一般機械
        /// </summary>
        public const string 一般機械 = "10";

        /// <summary>
        /// ダム工事
        /// </summary>
        public const string ダム工事 = "20";

        /// <summary>
        /// 作業船関係
        /// </summary>
        public const string 作業船関係 = "30";
    }

    #endregion

    #region 労務区分

    /// <summary>
    /// 労務区分
    /// </summary>
    public static class 労務区分
    {
        /// <summary>
        /// なし
        /// </summary>
        public const string なし = "00";

        /// <summary>
        /// 運転手特殊
        /// </summary>
        public const string 運転手特殊 = "10";

        /// <summary>
        /// 運転手一般
        /// </summary>
        public const string 運転手一般 = "20";

        /// <summary>
        /// 特殊作業員
        /// </summary>
        public const string 特殊作業員 = "30";
    }

    #endregion

    #region 製品区分

    /// <summary>
    /// 製品区分
    /// </summary>
    public static class 製品区分
    {
        /// <summary>
        /// 二次製品でない
        /// </summary>
        public const string _２次製品でない = "00";

        /// <summary>
        /// 二次製品である
        /// </summary>
        public const string _２次製品である = "10";
    }

    #endregion

    #region 市場単価区分

    /// <summary>
    /// 市場単価区分
    /// </summary>
    public static class 市場単価区分
    {
        /// <summary>
        /// 設定なし
        /// </summary>
        public const string 設定なし = "00";
    }

    #endregion

}
