using TalveLio.Common.Const.DataKanri;
namespace TalveLio.Common.Const.KijyunCommon
{
    #region 体系構造チェックエラーフラグ

    /// <summary>
    /// 体系構造チェックエラーフラグ
    /// </summary>
    public static class 体系構造チェックエラーフラグ
    {
        /// <summary>
        /// エラー無
        /// </summary>
        public const int エラー無 = 0;

        /// <summary>
        /// エラー有り
        /// </summary>
        public const int エラー有り = 1;
    }

    #endregion

    #region 体系構造チェックの有無

    /// <summary>
    /// 体系構造チェックの有無
    /// </summary>
    public static class 体系構造チェック有無
    {
        /// <summary>
        /// 未チェック
        /// </summary>
        public const int 未チェック = 0;

        /// <summary>
        /// 既チェック
        /// </summary>
        public const int 既チェック = 1;
    }

    #endregion

    #region ツリーレベル

    /// <summary>
    /// ツリーのレベル情報を管理
    /// </summary>
    public static class ツリーレベル
    {
        #region 明細ツリー側

        /// <summary>
        /// 明細ルートレベル
        /// </summary>
        public const int 明細ルート = 0;

        /// <summary>
        /// 明細Aレベル
        /// </summary>
        public const int 明細Aレベル = 1;

        /// <summary>
        /// 明細B1レベル
        /// </summary>
        public const int 明細B1レベル = 2;

        /// <summary>
        /// 明細B2レベル
        /// </summary>
        public const int 明細B2レベル = 3;

        /// <summary>
        /// 明細B3レベル
        /// </summary>
        public const int 明細B3レベル = 4;

        /// <summary>
        /// 明細C1レベル
        /// </summary>
        public const int 明細C1レベル = 5;

        /// <summary>
        /// 明細C2レベル
        /// </summary>
        public const int 明細C2レベル = 6;

        /// <summary>
        /// 明細C3レベル
        /// </summary>
        public const int 明細C3レベル = 7;

        /// <summary>
        /// 明細C4レベル
        /// </summary>
        public const int 明細C4レベル = 8;

        #endregion

        #region 費目ツリー側

        /// <summary>
        /// 費目ルートレベル
        /// </summary>
        public const int 費目ルート = 0;

        /// <summary>
        /// 費目１レベル
        /// </summary>
        public const int 費目レベル1 = 1;

        /// <summary>
        /// 費目２レベル
        /// </summary>
        public const int 費目レベル2 = 2;

        /// <summary>
        /// 費目３レベル
        /// </summary>
        public const int 費目レベル3 = 3;

        /// <summary>
        /// 費目４レベル
        /// </summary>
        public const int 費目レベル4 = 4;

        /// <summary>
        /// 費目５レベル
        /// </summary>
        public const int 費目レベル5 = 5;

        /// <summary>
        /// 費目６レベル
        /// </summary>
        public const int 費目レベル6 = 6;

        /// <summary>
        /// 費目７レベル
        /// </summary>
        public const int 費目レベル7 = 7;

        #endregion
    }

    #endregion

    #region 工事数量表出力フラグ

    /// <summary>
    /// 工事数量表出力フラグ
    /// </summary>
    public static class 工事数量表出力フラグ
    {
        /// <summary>
        /// 出力しない
        /// </summary>
        public const int 出力しない = 0;

        /// <summary>
        /// 出力する
        /// </summary>
        public const int 出力する = -1;
    }

    #endregion

    #region 施工パッケージフラグ

    /// <summary>
    /// 施工パッケージフラグ
    /// </summary>
    public static class 施工パッケージフラグ
    {
        /// <summary>
        /// 施工パッケージ以外
        /// </summary>
        public const string 施工パッケージ以外 = "0";

        /// <summary>
        /// 施工パッケージ
        /// </summary>
        public const string 施工パッケージ = "1";
    }

    #endregion

    #region 材料置換えフラグ

    /// <summary>
    /// 材料置換えフラグ
    /// </summary>
    public static class 材料置換えフラグ
    {
        /// <summary>
        /// 未設定
        /// </summary>
        public const string 未設定 = "0";

        /// <summary>
        /// 置換済(修正前の材料は明細のみの体系で参照）
        /// </summary>
        public const string 置換済 = "1";
    }

    #endregion

    #region 計算式区分

    /// <summary>
    /// 計算式区分
    /// </summary>
    public static class 計算式区分
    {
        /// <summary>
        /// 数値
        /// </summary>
        public const int 数値 = 1;
        /// <summary>
        /// 変数
        /// </summary>
        public const int 変数 = 2;
        /// <summary>
        /// 演算子
        /// </summary>
        public const int 演算子 = 3;
        /// <summary>
        /// 選定項目表
        /// </summary>
        public const int 選定項目表 = 4;
        /// <summary>
        /// 基礎単価式
        /// </summary>
        public const int 基礎単価式 = 5;
        /// <summary>
        /// 明細ブロック条件
        /// </summary>
        public const int 明細ブロック条件 = 6;
        /// <summary>
        /// レベル条件
        /// </summary>
        public const int レベル条件 = 7;
        /// <summary>
        /// 計上数量
        /// </summary>
        public const int 計上数量 = 8;
        /// <summary>
        /// 決定項目
        /// </summary>
        public const int 決定項目 = 9;
    }
    #endregion

    #region デフォルト値有無区分

    /// <summary>
    /// デフォルト値有無区分
    /// </summary>
    public static class デフォルト値有無区分
    {
        /// <summary>
        /// デフォルトなし
        /// </summary>
        public const int デフォルトなし = 0;

        /// <summary>
        /// デフォルトあり
        /// </summary>
        public const int デフォルトあり = 1;
    }

    #endregion

    #region 基礎単価式国_補助フラグ

    /// <summary>
    /// 基礎単価式国_補助フラグ
    /// </summary>
    public static class 基礎単価式国_補助フラグ
    {
        /// <summary>
        /// 国営
        /// </summary>
        public const int 国営 = 0;

        /// <summary>
        /// 補助
        /// </summary>
        public const int 補助 = 1;
    }

    #endregion

    #region 基礎単価式パラメータ種別

    /// <summary>
    /// 基礎単価式パラメータ種別
    /// </summary>
    public static class 基礎単価式パラメータ種別
    {
        /// <summary>
        /// 基礎単価式名称１・基礎単価式
        /// </summary>
        public const int 基礎単価式名称１_基礎単価式 = 0;

        /// <summary>
        /// 基礎単価式名称２・予約式
        /// </summary>
        public const int 基礎単価式名称２_予約式 = 1;

        /// <summary>
        /// 基礎単価データからの情報
        /// </summary>
        public const int 基礎単価データからの情報 = 2;

        /// <summary>
        /// 施工単価からの情報
        /// </summary>
        public const int 施工単価からの情報 = 3;

        /// <summary>
        /// 関数
        /// </summary>
        public const int 関数 = 4;
    }

    #endregion
}
