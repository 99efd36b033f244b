namespace TalveLio.Common.Const.SysazaCommon
{
    /// <summary>
    /// 積算書範囲
    /// </summary>
    public static class 積算書範囲
    {
        /// <summary>
        /// 全積算書
        /// </summary>
        public const int 全積算書 = 0;

        /// <summary>
        /// 最新の積算書
        /// </summary>
        public const int 最新の積算書 = 1;

    }
    /// <summary>
    /// 積算書選択ソート項目順
    /// </summary>
    public static class 積算書選択ソート項目順
    {
        /// <summary>
        /// 全体工事名＋通算積算回数（降順）
        /// </summary>
        public const int 全体工事名_通算積算回数順_降順 = 1;

        /// <summary>
        /// 積算区分＋全体工事名（昇順）
        /// </summary>
        public const int 積算区分_全体工事名_昇順 = 2;

        /// <summary>
        /// 工事番号＋全体工事名（昇順）
        /// </summary>
        public const int 工事番号_全体工事名_昇順 = 3;

        /// <summary>
        /// 新規作成者ＩＤ＋全体工事名（昇順）
        /// </summary>
        public const int 新規作成ユーザID_全体工事名_昇順 = 4;

        /// <summary>
        /// 新規作成日時＋全体工事名（昇順）
        /// </summary>
        public const int 新規作成日時_全体工事名_昇順 = 5;

        /// <summary>
        /// 最終更新者ＩＤ＋全体工事名（昇順）
        /// </summary>
        public const int 最終更新ユーザID_全体工事名_昇順 = 6;

        /// <summary>
        /// 最終更新日時＋全体工事名（昇順）
        /// </summary>
        public const int 最終更新日時_全体工事名昇_順 = 7;

        /// <summary>
        /// 積算状態＋全体工事名（昇順）
        /// </summary>
        public const int 積算状態_全体工事名_昇順 = 8;

        /// <summary>
        /// 積算書種別＋全体工事名（昇順）
        /// </summary>
        public const int 積算書種別_全体工事名_昇順 = 9;

        /// <summary>
        /// 整理番号＋全体工事名（昇順）
        /// </summary>
        public const int 整理番号_全体工事名_昇順 = 10;

        /// <summary>
        /// ソートしない
        /// </summary>
        public const int ソート無し = 0;

        /// <summary>
        /// 拠点コード＋全体工事名（昇順）
        /// </summary>
        public const int 拠点コード_全体工事名_昇順 = 11;

    }
    /// <summary>
    /// 積算資料作成モード
    /// </summary>
    public static class 積算資料作成モード
    {
        /// <summary>
        /// ＣＳＶデータから作成
        /// </summary>
        public const int ＣＳＶデータから作成 = -1;

        /// <summary>
        /// 既存のシートを表示
        /// </summary>
        public const int 既存のシートを表示 = 0;

    }
    /// <summary>
    /// 積算資料作成形式
    /// </summary>
    public static class 積算資料作成形式
    {
        /// <summary>
        /// ＸＬＳ形式
        /// </summary>
        public const int ＸＬＳ形式 = 1;

        /// <summary>
        /// ＣＳＶ形式
        /// </summary>
        public const int ＣＳＶ形式 = 2;

    }
    /// <summary>
    /// 積算資料帳票ＩＤ
    /// </summary>
    public static class 積算資料帳票ＩＤ
    {
        /// <summary>
        /// 表紙
        /// </summary>
        public const int 表紙 = 1;

        /// <summary>
        /// 入力条件表
        /// </summary>
        public const int 入力条件表 = 2;

        /// <summary>
        /// 全体工程計算書
        /// </summary>
        public const int 全体工程計算書 = 3;

        /// <summary>
        /// 工程計算書
        /// </summary>
        public const int 工程計算書 = 4;

        /// <summary>
        /// 能力算定表
        /// </summary>
        public const int 能力算定表 = 5;

        /// <summary>
        /// 工事数量表
        /// </summary>
        public const int 工事数量表 = 6;

        /// <summary>
        /// 積算参考資料
        /// </summary>
        public const int 積算参考資料 = 7;

        /// <summary>
        /// 積算根拠
        /// </summary>
        public const int 積算根拠 = 8;

    }
    /// <summary>
    /// 積算資料情報ファイルレコード識別
    /// </summary>
    public static class 積算資料情報ファイルレコード識別
    {
        /// <summary>
        /// 全体情報
        /// </summary>
        public const int 全体情報 = 0;

        /// <summary>
        /// 基本情報
        /// </summary>
        public const int 基本情報 = 1;

    }
    /// <summary>
    /// 積算資料ＣＳＶデータ識別ＩＤ
    /// </summary>
    public static class 積算資料ＣＳＶデータ識別ＩＤ
    {
        /// <summary>
        /// ヘッダー行１
        /// </summary>
        public const int ヘッダー行１ = 1;

        /// <summary>
        /// ヘッダー行２
        /// </summary>
        public const int ヘッダー行２ = 2;

        /// <summary>
        /// 明細行
        /// </summary>
        public const int 明細行 = 3;
    }
    /// <summary>
    /// 総括表ファイルレコード識別
    /// </summary>
    public static class 総括表ファイルレコード識別
    {
        /// <summary>
        /// 全体情報
        /// </summary>
        public const int 全体情報 = 0;

        /// <summary>
        /// 基本データ部
        /// </summary>
        public const int 基本データ部 = 1;

        /// <summary>
        /// 費目データ部
        /// </summary>
        public const int 費目データ部 = 2;

    }
    /// <summary>
    /// 編集モード
    /// </summary>
    public static class 編集モード
    {
        /// <summary>
        /// 編集モード
        /// </summary>
        public const int _編集モード = 0;

        /// <summary>
        /// 参照モード（積算書）
        /// </summary>
        public const int 参照モード_積算書 = 1;

        /// <summary>
        /// 参照モード（体系）
        /// </summary>
        public const int 参照モード_体系 = 2;

    }
    /// <summary>
    /// 計算モード
    /// </summary>
    public static class 計算モード
    {
        /// <summary>
        /// 通常（手動）
        /// </summary>
        public const int 通常_手動 = 0;

        /// <summary>
        /// 自動
        /// </summary>
        public const int 自動 = 1;

    }
    /// <summary>
    /// 計算区分
    /// </summary>
    public static class 計算区分
    {
        /// <summary>
        /// 計算済み・再計算不要
        /// </summary>
        public const int 計算済み_再計算不要 = 0;

        /// <summary>
        /// 計算要・通常計算
        /// </summary>
        public const int 計算要_通常計算 = 1;

        /// <summary>
        /// 計算要・全計算
        /// </summary>
        public const int 計算要_全計算 = 2;

    }
    /// <summary>
    /// 費目レコード内データ種別
    /// </summary>
    public static class 費目レコード内データ種別
    {
        /// <summary>
        /// ベースセル情報
        /// </summary>
        public const int ベースセル情報 = 1;

        /// <summary>
        /// 費目セル共通情報
        /// </summary>
        public const int 費目セル共通情報 = 2;

        /// <summary>
        /// 費目セル率情報
        /// </summary>
        public const int 費目セル率情報 = 3;

        /// <summary>
        /// 金額情報
        /// </summary>
        public const int 金額情報 = 4;

    }
    /// <summary>
    /// 項目別印刷フラグ
    /// </summary>
    public static class 項目別印刷フラグ
    {
        /// <summary>
        /// 印刷なし
        /// </summary>
        public const int 印刷なし = 0;

        /// <summary>
        /// 印刷する
        /// </summary>
        public const int 印刷する = -1;

    }
    /// <summary>
    /// ＣＳＶ出力モード
    /// </summary>
    public static class ＣＳＶ出力モード
    {
        /// <summary>
        /// 全体
        /// </summary>
        public const int 全体 = 0;

        /// <summary>
        /// 補助
        /// </summary>
        public const int 補助 = 1;

        /// <summary>
        /// 非補助
        /// </summary>
        public const int 非補助 = 2;

    }
    /// <summary>
    /// ＣＳＶ出力数量区分
    /// </summary>
    public static class ＣＳＶ出力数量区分
    {
        /// <summary>
        /// 設計数量
        /// </summary>
        public const int 設計数量 = 0;

        /// <summary>
        /// 実数量
        /// </summary>
        public const int 実数量 = 1;

    }
    /// <summary>
    /// ＣＳＶ出力金額区分
    /// </summary>
    public static class ＣＳＶ出力金額区分
    {
        /// <summary>
        /// 設計金額
        /// </summary>
        public const int 設計金額 = 0;

        /// <summary>
        /// 査定金額
        /// </summary>
        public const int 査定金額 = 1;

    }
}
