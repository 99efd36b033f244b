namespace TalveLio.Common.Const.KijyunSekoTanka
{
    #region デフォルト値設定情報_有無区分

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
        public const int デフォルトあり = -1;
    }

    #endregion

    #region デフォルト値種別フラグ

    /// <summary>
    /// デフォルト値種別フラグ
    /// </summary>
    public static class デフォルト種別フラグ
    {
        /// <summary>
        /// デフォルト情報無し
        /// </summary>
        public const int デフォルト情報無し = 0;

        /// <summary>
        /// デフォルト情報あり
        /// </summary>
        public const int デフォルト情報あり = 1;
    }

    #endregion

    #region 丸め情報_有無区分

    /// <summary>
    ///丸め情報_有無区分
    /// </summary>
    public static class 丸め有無区分
    {
        /// <summary>
        /// 丸め情報無し
        /// </summary>
        public const int 丸め情報無し = 0;

        /// <summary>
        /// 丸め情報あり
        /// </summary>
        public const int 丸め情報あり = 1;
    }
    #endregion

    #region ０円扱いフラグ

    /// <summary>
    /// ０円扱いフラグ
    /// </summary>
    public static class _０円扱いフラグ
    {
        /// <summary>
        /// 通常扱い
        /// </summary>
        public const int 通常扱い = 0;

        /// <summary>
        /// ０円扱い
        /// </summary>
        public const int _０円扱い = 1;
    }

    #endregion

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
        /// 設定されている
        /// </summary>
        public const int 設定されている = 1;
    }

    #endregion

    #region 特殊連携種別

    /// <summary>
    /// 特殊連携種別
    /// </summary>
    public static class 特殊連携種別
    {
        /// <summary>
        /// 特殊連携無し
        /// </summary>
        public const int 特殊連携無し = 0;

        /// <summary>
        /// 数値入力型と表ｎ型の連携
        /// </summary>
        public const int 数値入力型と表n型の連携 = 1;

        /// <summary>
        /// 単価選択型と表ｎ型の連携
        /// </summary>
        public const int 単価選択型と表n型の連携 = 2;

        /// <summary>
        /// 表ｎ型数値項目と数値入力型の連携
        /// </summary>
        public const int 表n型の数値項目と数値入力型の連携 = 3;

        /// <summary>
        /// 択一型と複数の表ｎ型の連携
        /// </summary>
        public const int 択一型と複数の表n型の連携 = 4;

        /// <summary>
        /// 単価選択型と数値入力型の連携
        /// </summary>
        public const int 単価選択型と数値入力型の連携 = 5;

        /// <summary>
        /// 表ｎ型単価項目と数値入力型の連携
        /// </summary>
        public const int 表n型の単価項目と数値入力型の連携 = 6;

        /// <summary>
        /// 単価選択型と文字入力型の連携
        /// </summary>
        public const int 単価選択型と文字入力型の連携 = 7;
    }

    #endregion

    #region 基礎単価式種別

    /// <summary>
    /// 基礎単価式種別
    /// </summary>
    public static class 基礎単価式種別
    {
        /// <summary>
        /// 基礎単価式
        /// </summary>
        public const int 基礎単価式 = 0;

        /// <summary>
        /// 予約式
        /// </summary>
        public const int 予約式 = 1;

        /// <summary>
        /// 内訳計算式
        /// </summary>
        public const int 内訳計算式 = 2;

        /// <summary>
        /// 基礎データ取得式
        /// </summary>
        public const int 基礎データ取得式 = 3;
    }

    #endregion

    #region 基礎単価式連携モード

    /// <summary>
    /// 基礎単価式連携モード
    /// </summary>
    public static class 基礎単価式連携モード
    {
        /// <summary>
        /// 施工単価条件表・内訳表の単価コードから連携
        /// </summary>
        public const string 施工単価条件表_内訳表の単価コードから連携 = "00";

        /// <summary>
        /// 施工単価内訳表の標・機械の設定から連携
        /// </summary>
        public const string 施工単価内訳表の_標_機械の設定から連携 = "01";

        /// <summary>
        /// レベル条件から連携1
        /// </summary>
        public const string レベル条件から連携1 = "02";

        /// <summary>
        /// レベル条件から連携2
        /// </summary>
        public const string レベル条件から連携2 = "03";

        /// <summary>
        /// 施工単価から直接入力・条件表・計算式の数値から連携1
        /// </summary>
        public const string 施工単価から直接入力_条件表_計算式の数値から連携1 = "04";

        /// <summary>
        /// 施工単価から直接入力・条件表・計算式の数値から連携2
        /// </summary>
        public const string 施工単価から直接入力_条件表_計算式の数値から連携2 = "05";

        /// <summary>
        /// 施工単価から直接入力・条件表・計算式の数値から連携3
        /// </summary>
        public const string 施工単価から直接入力_条件表_計算式の数値から連携3 = "06";

        /// <summary>
        /// なし
        /// </summary>
        public const string なし = "07";

        /// <summary>
        /// 施工単価から直接入力・条件表・計算式の数値から連携4
        /// </summary>
        public const string 施工単価から直接入力_条件表_計算式の数値から連携4 = "08";
    }

    #endregion

    #region 規定値種別

    /// <summary>
    /// 規定値種別
    /// </summary>
    public static class 規定値種別
    {
        /// <summary>
        /// 規定値なし
        /// </summary>
        public const int 規定値なし = 0;

        /// <summary>
        /// 定数
        /// </summary>
        public const int 定数 = 1;

        /// <summary>
        /// レベルコード
        /// </summary>
        public const int レベルコード = 2;
    }

    #endregion

    #region 特殊コード情報_施工P亜熱帯補正区分

    /// <summary>
    /// 特殊コード情報_施工P亜熱帯補正区分
    /// </summary>
    public static class 施工P亜熱帯補正区分
    {
        /// <summary>
        /// 特殊補正しない
        /// </summary>
        public const string 補正しない = "0";

        /// <summary>
        /// 特殊補正する
        /// </summary>
        public const string 補正する = "1";
    }

    #endregion

    #region 物価変動内訳再計算フラグ

    /// <summary>
    /// 物価変動内訳再計算フラグ
    /// </summary>
    public static class 物価変動内訳再計算フラグ
    {
        /// <summary>
        /// 再計算しない
        /// </summary>
        public const int 再計算しない = 0;

        /// <summary>
        /// 再計算する
        /// </summary>
        public const int 再計算する = 1;
    }

    #endregion

    #region 物価変動算定対象選定項目表フラグ

    /// <summary>
    /// 物価変動算定対象選定項目表フラグ
    /// </summary>
    public static class 物価変動算定対象選定項目表フラグ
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

    #endregion

    #region 物価変動算定フラグ

    /// <summary>
    /// 物価変動算定フラグ
    /// </summary>
    public static class 物価変動算定フラグ
    {
        /// <summary>
        /// 設定不可
        /// </summary>
        public const int 設定不可 = 0;

        /// <summary>
        /// 設定可
        /// </summary>
        public const int 設定可 = 1;
    }

    #endregion

    #region 施工単価情報_レコード識別

    /// <summary>
    /// 施工単価レコード識別フラグ
    /// </summary>
    public static class 施工単価レコード識別フラグ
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
        /// 選定項目情報ブロック
        /// </summary>
        public const int 選定項目情報ブロック = 2;

        /// <summary>
        /// 決定項目情報ブロック
        /// </summary>
        public const int 決定項目情報ブロック = 3;

        /// <summary>
        /// 選定項目表情報ブロック
        /// </summary>
        public const int 選定項目表情報ブロック = 4;

        /// <summary>
        /// 計算式情報ブロック
        /// </summary>
        public const int 計算式情報ブロック = 5;

        /// <summary>
        /// 内訳付加情報ブロック
        /// </summary>
        public const int 内訳付加情報ブロック = 6;

        /// <summary>
        /// 内訳表情報ブロック
        /// </summary>
        public const int 内訳表情報ブロック = 7;

        /// <summary>
        /// 内訳計算式情報ブロック
        /// </summary>
        public const int 内訳計算式情報ブロック = 8;

        /// <summary>
        /// 基礎単価式情報ブロック
        /// </summary>
        public const int 基礎単価式情報ブロック = 9;
    }

    #endregion

    #region 業務_内業_外業区分

    /// <summary>
    /// 業務_内業_外業区分
    /// </summary>
    public static class 業務_内業_外業区分
    {
        /// <summary>
        /// なし
        /// </summary>
        public const int なし = 0;

        /// <summary>
        /// 内業
        /// </summary>
        public const int 内業 = 1;

        /// <summary>
        /// 外業
        /// </summary>
        public const int 外業 = 2;
    }

    #endregion

    #region 公社割引補正区分

    /// <summary>
    /// 公社割引補正区分
    /// </summary>
    public static class 公社割引補正区分
    {
        /// <summary>
        /// 補正しない
        /// </summary>
        public const int 補正しない = 0;

        /// <summary>
        /// 補正する
        /// </summary>
        public const int 補正する = 1;
    }

    #endregion

    #region 亜熱帯補正区分

    /// <summary>
    /// 亜熱帯補正区分
    /// </summary>
    public static class 亜熱帯補正区分
    {
        /// <summary>
        /// 補正しない
        /// </summary>
        public const int 補正しない = 0;

        /// <summary>
        /// 補正する
        /// </summary>
        public const int 補正する = 1;
    }

    #endregion

    #region 表項目有効_無効区分

    /// <summary>
    /// 表項目有効_無効区分
    /// </summary>
    public static class 表項目有効_無効区分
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

    #endregion

    #region 内訳明細分岐対象フラグ

    /// <summary>
    /// 内訳明細分岐対象フラグ
    /// </summary>
    public static class 内訳明細分岐対象フラグ
    {
        /// <summary>
        /// 分岐対象でない
        /// </summary>
        public const int 分岐対象でない = 0;

        /// <summary>
        /// 分岐対象である
        /// </summary>
        public const int 分岐対象である_新たな内訳番号を使用 = 1;

        /// <summary>
        /// 分岐対象である
        /// </summary>
        public const int 分岐対象である_前の内訳番号を使用 = 2;

    }

    #endregion

    #region 機械条件区分

    /// <summary>
    /// 機械条件区分
    /// </summary>
    public static class 機械条件区分
    {
        /// <summary>
        /// 機械条件適用対象でない
        /// </summary>
        public const int 標準機械でない = 0;

        /// <summary>
        /// 機械条件適用対象である
        /// </summary>
        public const int 標準機械 = 1;
    }

    #endregion

    #region 自動集計対象区分

    /// <summary>
    /// 自動集計対象区分
    /// </summary>
    public static class 自動集計対象区分
    {
        /// <summary>
        /// 自動集計対象外
        /// </summary>
        public const int 自動集計でない = 0;

        /// <summary>
        /// 自動集計対象
        /// </summary>
        public const int 自動集計である = 1;
    }

    #endregion

    #region 官給品許可区分

    /// <summary>
    /// 官給品使用許可区分
    /// </summary>
    public static class 官給品許可区分
    {
        /// <summary>
        /// 不許可
        /// </summary>
        public const int 不許可 = 0;
        /// <summary>
        /// 許可
        /// </summary>
        public const int 許可 = 1;
    }

    #endregion

    #region 算出数量種別

    /// <summary>
    /// 算出数量種別
    /// </summary>
    public static class 算出数量種別
    {
        /// <summary>
        /// 数値
        /// </summary>
        public const int 数値 = 0;
        /// <summary>
        /// 変数
        /// </summary>
        public const int 変数 = 1;
    }

    #endregion

    #region 基本情報連携フラグ

    /// <summary>
    /// 基本情報連携フラグ
    /// </summary>
    public static class 基本情報連携フラグ
    {
        /// <summary>
        /// 連携できない
        /// </summary>
        public const int 連携できない = 0;
        /// <summary>
        /// 連携できる
        /// </summary>
        public const int 連携できる = 1;
    }

    #endregion

    #region 主従区分

    /// <summary>
    /// 主従区分
    /// </summary>
    public static class 主従区分
    {
        /// <summary>
        /// 設定無し
        /// </summary>
        public const int 設定無し = 0;
        /// <summary>
        /// 主機械
        /// </summary>
        public const int 主機械 = 1;
        /// <summary>
        /// 従機械
        /// </summary>
        public const int 従機械 = 2;
    }

    #endregion

    #region 計算式属性

    /// <summary>
    /// 計算式属性
    /// </summary>
    public static class 計算式属性
    {
        /// <summary>
        /// 分岐式
        /// </summary>
        public const int 分岐式 = 1;

        /// <summary>
        /// 分岐式終端
        /// </summary>
        public const int 分岐式終端 = 2;

        /// <summary>
        /// 計算式
        /// </summary>
        public const int 計算式 = 3;
    }

    #endregion

    #region 連携情報表示内容フラグ

    /// <summary>
    /// 連携情報表示内容フラグ
    /// </summary>
    public static class 連係情報表示内容フラグ
    {
        /// <summary>
        /// 文字列
        /// </summary>
        public const int 文字列 = 1;

        /// <summary>
        /// 数値
        /// </summary>
        public const int 数値 = 2;

        /// <summary>
        /// 単位コード
        /// </summary>
        public const int 単位コード = 3;
    }
    #endregion

    #region 選定項目種別

    /// <summary>
    /// 選定項目種別
    /// </summary>
    public static class 選定項目種別
    {
        /// <summary>
        /// 絶対入力
        /// </summary>
        public const int 絶対入力 = 1;

        /// <summary>
        /// 修正入力
        /// </summary>
        public const int 修正入力 = 2;

        /// <summary>
        /// 連携入力
        /// </summary>
        public const int 連携入力 = 3;
    }

    #endregion
}
