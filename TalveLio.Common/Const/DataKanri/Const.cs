namespace TalveLio.Common.Const.DataKanri
{
    #region レベル条件_選択項目値型

    /// <summary>
    /// レベル条件_選択項目値型
    /// </summary>
    public static class レベル条件項目_選択項目値型
    {
        /// <summary>
        /// 数値型
        /// </summary>
        public const short 数値型 = 0;

        /// <summary>
        /// 文字列型
        /// </summary>
        public const short 文字列型 = 1;
    }

    #endregion

    #region レベル条件_分類フラグ

    /// <summary>
    /// レベル条件_分類フラグ(単価型)
    /// </summary>
    public static class レベル条件分類フラグ_単価型
    {
        /// <summary>
        /// 工事別鏡
        /// </summary>
        public const int 工事別鏡 = 1;
        /// <summary>
        /// Ａ・Ｂ１　Ｂ２レベル
        /// </summary>
        public const int Ａ_Ｂ１_Ｂ２レベル = 2;
        /// <summary>
        /// Ｂ３レベル
        /// </summary>
        public const int Ｂ３レベル = 4;
        /// <summary>
        /// Ｃ１レベル
        /// </summary>
        public const int Ｃ１レベル = 8;
    }

    /// <summary>
    /// レベル条件_分類フラグ(明細型)
    /// </summary>
    public static class レベル条件分類フラグ_明細型
    {
        /// <summary>
        /// 工事別鏡
        /// </summary>
        public const int 工事別鏡 = 1;
        /// <summary>
        /// Ａ・Ｂ１　Ｂ２レベル
        /// </summary>
        public const int Ａ_Ｂ１_Ｂ２レベル = 2;
        /// <summary>
        /// Ｂ３レベル
        /// </summary>
        public const int Ｂ３レベル = 4;
        /// <summary>
        /// Ｃ１レベル
        /// </summary>
        public const int Ｃ１レベル = 8;
    }

    #endregion

    #region 工事工種体系

    /// <summary>
    /// 工事工種体系番号
    /// </summary>
    public static class 工事工種体系番号
    {
        /// <summary>
        /// 最小値
        /// </summary>
        public const short 最小値 = 1;

        /// <summary>
        /// 最大値
        /// </summary>
        public const short 最大値 = 99;
    }

    #endregion

    #region 歩掛バージョン

    /// <summary>
    /// 歩掛バージョン
    /// </summary>
    public static class 歩掛バージョン
    {
        /// <summary>
        /// 最小値
        /// </summary>
        public const short 最小値 = 1;

        /// <summary>
        /// 最大値
        /// </summary>
        public const short 最大値 = 99;
    }

    #endregion

    #region 積算体系

    /// <summary>
    /// 積算体系年月
    /// </summary>
    public static class 積算体系年月
    {
        /// <summary>
        /// 最小値
        /// </summary>
        public const short 最小値 = 4;

        /// <summary>
        /// 最大値
        /// </summary>
        public const short 最大値 = 15;
    }

    #endregion

    #region 編集可能フラグ

    /// <summary>
    /// 編集可能フラグ
    /// </summary>
    public static class レベル条件_編集可能フラグ
    {
        /// <summary>
        /// 編集不可
        /// </summary>
        public const int 編集不可 = 0;

        /// <summary>
        /// 編集可能
        /// </summary>
        public const int 編集可能 = 1;
    }

    #endregion

    #region 月

    /// <summary>
    /// 月
    /// </summary>
    public static class 月
    {
        /// <summary>
        /// 四月
        /// </summary>
        public const short 四月 = 4;

        /// <summary>
        /// 三月
        /// </summary>
        public const short 三月 = 15;
    }

    #endregion

    #region 賃料区分

    /// <summary>
    /// 賃料区分
    /// </summary>
    public static class 賃料区分
    {
        /// <summary>
        /// 運転時間単位の賃料
        /// </summary>
        public const string 運転時間単位の賃料 = "10";

        /// <summary>
        /// 運転日単位の賃料
        /// </summary>
        public const string 運転日単位の賃料 = "20";

        /// <summary>
        /// 共用日単位の賃料
        /// </summary>
        public const string 共用日単位の賃料 = "30";
    }

    #endregion

    #region PG登録区分

    /// <summary>
    /// PG登録区分
    /// </summary>
    public static class PG登録区分
    {
        /// <summary>
        /// EXE・DLL・COM以外
        /// </summary>
        public const string EXE_DLL_COM以外 = "1";

        /// <summary>
        /// COM
        /// </summary>
        public const string COM = "2";

        /// <summary>
        /// プログラム入れ替えプログラム
        /// </summary>
        public const string プログラム入れ替えプログラム = "3";

        /// <summary>
        /// サービスプログラム
        /// </summary>
        public const string サービスプログラム = "4";
    }

    #endregion    

    #region 損料区分

    /// <summary>
    /// 損料区分
    /// </summary>
    public static class 損料区分
    {
        /// <summary>
        /// 運転時間単位の賃料
        /// </summary>
        public const string 運転時間単位の賃料 = "10";

        /// <summary>
        /// 運転日単位の賃料
        /// </summary>
        public const string 運転日単位の賃料 = "20";

        /// <summary>
        /// 共用日単位の賃料
        /// </summary>
        public const string 共用日単位の賃料 = "30";
    }

    #endregion

    #region 月別フラグ

    /// <summary>
    /// 月別フラグ
    /// </summary>
    public static class 月別有フラグ
    {
        /// <summary>
        /// 無し
        /// </summary>
        public const string 無し = "0";

        /// <summary>
        /// 有り
        /// </summary>
        public const string 有り = "1";
    }

    #endregion

    #region 特殊コード

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_数量入力
    {
        /// <summary>
        /// 不可
        /// </summary>
        public const string 不可 = "0";

        /// <summary>
        /// 可
        /// </summary>
        public const string 可 = "1";
    }

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_単価表印刷区分
    {
        /// <summary>
        /// 印刷しない
        /// </summary>
        public const string 印刷しない = "0";

        /// <summary>
        /// 印刷する
        /// </summary>
        public const string 印刷する = "1";
    }

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_名称入力
    {
        /// <summary>
        /// 不可
        /// </summary>
        public const string 不可 = "0";

        /// <summary>
        /// 可
        /// </summary>
        public const string 可 = "1";
    }

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_特別単価内使用許可
    {
        /// <summary>
        /// 未設定
        /// </summary>
        public const string 未設定 = "-1";

        /// <summary>
        /// 不可
        /// </summary>
        public const string 不可 = "0";

        /// <summary>
        /// 可
        /// </summary>
        public const string 可 = "1";
    }

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_単価表示
    {
        /// <summary>
        /// 表示しない
        /// </summary>
        public const string 表示しない = "0";

        /// <summary>
        /// 表示する
        /// </summary>
        public const string 表示する = "1";
    }

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_支給品非集計区分
    {
        /// <summary>
        /// 集計しない
        /// </summary>
        public const string 集計しない = "1";

        /// <summary>
        /// 集計する
        /// </summary>
        public const string 集計する = "0";
    }

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_単位表示
    {
        /// <summary>
        /// 表示しない
        /// </summary>
        public const string 表示しない = "0";

        /// <summary>
        /// 表示する
        /// </summary>
        public const string 表示する = "1";
    }

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_金額表示
    {
        /// <summary>
        /// 表示しない
        /// </summary>
        public const string 表示しない = "0";

        /// <summary>
        /// 表示する
        /// </summary>
        public const string 表示する = "1";
    }

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_数量表示
    {
        /// <summary>
        /// 表示しない
        /// </summary>
        public const string 表示しない = "0";

        /// <summary>
        /// 表示する
        /// </summary>
        public const string 表示する = "1";
    }

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_2次製品集計区分
    {
        /// <summary>
        /// 00のものを集計する
        /// </summary>
        public const string _00のものを集計する = "00";

        /// <summary>
        /// 10のものを集計する
        /// </summary>
        public const string _10のものを集計する = "10";
    }

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_施工単価内使用許可
    {
        /// <summary>
        /// 未設定
        /// </summary>
        public const string 未設定 = "-1";

        /// <summary>
        /// 不可
        /// </summary>
        public const string 不可 = "0";

        /// <summary>
        /// 可
        /// </summary>
        public const string 可 = "1";
    }

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_積上対象
    {
        /// <summary>
        /// 積、上げない
        /// </summary>
        public const string 積上げない = "0";

        /// <summary>
        /// 積、上げる
        /// </summary>
        public const string 積上げる = "1";
    }

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_集計対象区分
    {
        /// <summary>
        /// 数量
        /// </summary>
        public const short 数量 = 0;

        /// <summary>
        /// 金額
        /// </summary>
        public const short 金額 = 1;

        /// <summary>
        /// 重量
        /// </summary>
        public const short 重量 = 2;
    }

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_雑品集計区分
    {
        /// <summary>
        /// 集計しない
        /// </summary>
        public const string 集計しない = "0";

        /// <summary>
        /// 集計する
        /// </summary>
        public const string 集計する = "1";
    }

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_格納先
    {
        /// <summary>
        /// 格納しない
        /// </summary>
        public const short 格納しない = 0;

        /// <summary>
        /// 単価
        /// </summary>
        public const short 単価 = 1;

        /// <summary>
        /// 金額
        /// </summary>
        public const short 金額 = 2;

        /// <summary>
        /// 数量
        /// </summary>
        public const short 数量 = 3;
    }

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_集計重量区分
    {
        /// <summary>
        /// 重量集計コードによる集計は行わない
        /// </summary>
        public const int 重量集計コードによる集計は行わない = 0;

        /// <summary>
        /// 鋼材
        /// </summary>
        public const int 鋼材 = 1;

        /// <summary>
        /// 据付工数対象単体品
        /// </summary>
        public const int 据付工数対象単体品 = 2;

        /// <summary>
        /// 据付工数対象外単体品
        /// </summary>
        public const int 据付工数対象外単体品 = 4;

        /// <summary>
        /// 電気品
        /// </summary>
        public const int 電気品 = 8;
    }

    /// <summary>
    /// 特殊コード
    /// </summary>
    public static class 特殊コード_集計対象制限区分
    {
        /// <summary>
        /// 全部
        /// </summary>
        public const short 全部 = 0;

        /// <summary>
        /// 内業のみ
        /// </summary>
        public const short 内業のみ = 1;

        /// <summary>
        /// 外業のみ
        /// </summary>
        public const short 外業のみ = 2;
    }

    /// <summary>
    /// 属性種別
    /// </summary>
    public static class 特殊コード_属性区分
    {
        /// <summary>
        /// いずれにも属さない
        /// </summary>
        public const short いずれにも属さない = 0;

        /// <summary>
        /// 集計用特殊コード
        /// </summary>
        public const short 集計用特殊コード = 1;

        /// <summary>
        /// 雑品等特殊コード
        /// </summary>
        public const short 雑品等特殊コード = 2;

        /// <summary>
        /// 任意指定用雑品等特殊コード
        /// </summary>
        public const short 任意指定用雑品等特殊コード = 3;
    }

    /// <summary>
    /// 集計範囲
    /// </summary>
    public static class 特殊コード_集計範囲
    {
        /// <summary>
        /// 全明細全単価
        /// </summary>
        public const short 全明細全単価 = 0;

        /// <summary>
        /// Ａレベル内全単価
        /// </summary>
        public const short Ａレベル内全単価 = 1;

        /// <summary>
        /// Ｂ３レベル内全単価
        /// </summary>
        public const short Ｂ３レベル内全単価 = 2;

        /// <summary>
        /// 全明細Ｃ１レベル
        /// </summary>
        public const short 全明細Ｃ１レベル = 3;
    }

    /// <summary>
    /// Ｃ１貼付可能体系
    /// </summary>
    public static class 特殊コード_Ｃ１貼付可能体系
    {
        /// <summary>
        /// 両方不可
        /// </summary>
        public const short 両方不可 = 0;

        /// <summary>
        /// 単価型のみ可能 
        /// </summary>
        public const short 単価型のみ可能 = 1;

        /// <summary>
        /// 明細型のみ可能 
        /// </summary>
        public const short 明細型のみ可能 = 2;

        /// <summary>
        /// 両方可能
        /// </summary>
        public const short 両方可能 = 3;
    }

    /// <summary>
    /// 業務区分
    /// </summary>
    public static class 特殊コード_業務区分
    {
        /// <summary>
        /// 未設定
        /// </summary>
        public const short 未設定 = -1;

        /// <summary>
        /// 全積算書
        /// </summary>
        public const short 全積算書 = 0;

        /// <summary>
        /// 施設機械資材のみ
        /// </summary>
        public const short 施設機械資材のみ = 1;

        /// <summary>
        /// 業務積算のみ
        /// </summary>
        public const short 業務積算のみ = 2;
    }

    /// <summary>
    /// 未成単価接続有無
    /// </summary>
    public static class 特殊コード_未成単価接続有無
    {
        /// <summary>
        /// 無し
        /// </summary>
        public const string 無し = "0";

        /// <summary>
        /// あり
        /// </summary>
        public const string あり = "1";
    }
    #endregion

    #region 削除区分

    /// <summary>
    /// 削除区分
    /// </summary>
    public static class 削除区分
    {
        /// <summary>
        /// 通常
        /// </summary>
        public const short 通常 = 0;

        /// <summary>
        /// 削除
        /// </summary>
        public const short 削除 = 9;
    }

    #endregion

    #region 表示順位

    /// <summary>
    /// 表示順位
    /// </summary>
    public static class 表示順位
    {
        /// <summary>
        /// 未定義
        /// </summary>
        public const int 未定義 = 99999;
    }

    #endregion

    #region 廃止区分

    /// <summary>
    /// 廃止区分
    /// </summary>
    public static class 廃止区分
    {
        /// <summary>
        /// 通常
        /// </summary>
        public const short 通常 = 0;

        /// <summary>
        /// 廃止
        /// </summary>
        public const short 廃止 = 8;

        /// <summary>
        /// 削除
        /// </summary>
        public const short 削除 = 9;
    }

    #endregion

    #region 単価使用許可フラグ

    /// <summary>
    /// 単価使用許可フラグ(明細型体系)
    /// </summary>
    public static class 単価使用許可フラグ
    {
    /// <summary>
    /// 明細型_明細ブロック
    /// </summary>
    public const int 明細型_明細ブロック = 1;

    /// <summary>
    /// 単価型_明細ブロック
    /// </summary>
    public const int 単価型_明細ブロック = 2;


    /// <summary>
    /// 集計区分_特殊コード
    /// </summary>
    public const int 集計区分_特殊コード = 1;

    /// <summary>
    /// 施工単価内使用許可_特殊コード
    /// </summary>
    public const int 施工単価内使用許可_特殊コード = 2;

    /// <summary>
    /// 特別単価内使用許可_特殊コード
    /// </summary>
    public const int 特別単価内使用許可_特殊コード = 4;
    }

    #endregion

    #region 変更区分

    /// <summary>
    /// 変更区分
    /// </summary>
    public static class 変更区分
    {
        /// <summary>
        /// 変更なし
        /// </summary>
        public const string 変更なし = "0";

        /// <summary>
        /// 軽微な変更
        /// </summary>
        public const string 軽微な変更 = "1";

        /// <summary>
        /// 変更バージョンを更新する変更
        /// </summary>
        public const string 変更バージョンを更新する変更 = "2";
    }
    #endregion

    #region レベル条件

    /// <summary>
    /// レベル条件 表示フラグ
    /// </summary>
    public static class レベル条件_レベル条件表示フラグ
    {
        /// <summary>
        /// 表示しない
        /// </summary>
        public const short 表示しない = 0;

        /// <summary>
        /// 工事別鏡のみ
        /// </summary>
        public const short 工事別鏡のみ表示 = 1;

        /// <summary>
        /// 明細のみ
        /// </summary>
        public const short 明細のみ表示 = 2;

        /// <summary>
        /// 工事別鏡と明細
        /// </summary>
        public const short 工事別鏡_明細両方を表示 = 3;

    }

    /// <summary>
    /// レベル条件 型
    /// </summary>
    public static class レベル条件_レベル条件型
    {
        /// <summary>
        /// 選択型
        /// </summary>
        public const short 選択型 = 0;

        /// <summary>
        /// 入力型
        /// </summary>
        public const short 入力型 = 1;

        /// <summary>
        /// 配列型
        /// </summary>
        public const short 配列型 = 2;

    }

    /// <summary>
    /// レベル条件_選択項目型 次元型
    /// </summary>
    public static class レベル条件_選択型タイプ
    {
        /// <summary>
        /// 1次元
        /// </summary>
        public const string _１次元 = "0";

        /// <summary>
        /// 2次元
        /// </summary>
        public const string _２次元 = "1";

    }


    /// <summary>
    /// レベル条件_積算体系使用フラグ
    /// </summary>
    public static class レベル条件_積算体系使用フラグ
    {
        /// <summary>
        /// 使用無し
        /// </summary>
        public const string 使用無し = "0";

        /// <summary>
        /// 使用有り
        /// </summary>
        public const string 使用あり = "1";
    }

    /// <summary>
    /// レベル条件_施工単価表出力フラグ
    /// </summary>
    public static class レベル条件_施工単価表出力フラグ
    {
        /// <summary>
        /// 出力無し
        /// </summary>
        public const string 出力無し = "0";

        /// <summary>
        /// 出力有り
        /// </summary>
        public const string 出力あり = "1";
    }

    /// <summary>
    /// レベル条件_積算区分フラグ
    /// </summary>
    public static class レベル条件_積算区分フラグ
    {
        /// <summary>
        /// 当初積算
        /// </summary>
        public const int 当初積算 = 0x00000001;

        /// <summary>
        /// 変更積算全て
        /// </summary>
        public const int 変更積算全て = 0x00000002;

        /// <summary>
        /// 変更積算追加のみ
        /// </summary>
        public const int 変更積算追加のみ = 0x00000004;

        /// <summary>
        /// 出来高積算
        /// </summary>
        public const int 出来高積算 = 0x00000008;

        /// <summary>
        /// 物価変動算定
        /// </summary>
        public const int 物価変動算定 = 0x00000010;

        /// <summary>
        /// 物価変動積算
        /// </summary>
        public const int 物価変動積算 = 0x00000020;
    }

    #endregion


}
