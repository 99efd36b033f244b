using System;
namespace TalveLio.Common.Const.SysazaCommon
{
    #region 全体鏡ファイルレコード識別

    /// <summary>
    /// 全体鏡ファイルレコード識別フラグ
    /// </summary>
    public static class 全体鏡ファイルレコード識別
    {
        /// <summary>
        /// 全体情報
        /// </summary>
        public const int 全体情報 = 0;

        /// <summary>
        /// 全体鏡データ部
        /// </summary>
        public const int 全体鏡データ部 = 1;

        /// <summary>
        /// 工事価格_全体補助非補助別_データ部
        /// </summary>
        public const int 工事価格_全体補助非補助別_データ部 = 2;

        /// <summary>
        /// 請負工事金額データ部
        /// </summary>
        public const int 請負工事金額データ部 = 3;

        /// <summary>
        /// 単価期データ部
        /// </summary>
        public const int 単価期データ部 = 4;

        /// <summary>
        /// 歩掛期データ部
        /// </summary>
        public const int 歩掛期データ部 = 5;

        /// <summary>
        /// 印刷詳細画面情報レコードデータ部
        /// </summary>
        public const int 印刷詳細画面情報レコードデータ部 = 6;
    }

    #endregion

    #region 各種工事区分

    /// <summary>
    /// 各種工事区分
    /// </summary>
    public static class 各種工事区分
    {
        /// <summary>
        /// 補償工事
        /// </summary>
        public const int 補償工事 = 0;

        /// <summary>
        /// 測試工事
        /// </summary>
        public const int 測試工事 = 1;

        /// <summary>
        /// 受託工事
        /// </summary>
        public const int 受託工事 = 2;
    }

    #endregion

    #region 工事別鏡ファイルレコード識別

    /// <summary>
    /// 工事別鏡ファイルレコード識別フラグ
    /// </summary>
    public static class 工事別鏡ファイルレコード識別
    {
        /// <summary>
        /// 全体情報
        /// </summary>
        public const int 全体情報 = 0;

        /// <summary>
        /// 工事別鏡データ部
        /// </summary>
        public const int 工事別鏡データ部 = 1;

        /// <summary>
        /// 工事価格_全体補助非補助別_データ部
        /// </summary>
        public const int 工事価格_全体補助非補助別_データ部 = 2;

        /// <summary>
        /// 単価歩掛期ファイルバージョンデータ部
        /// </summary>
        public const int 基礎単価ファイルバージョンデータ部 = 3;
    }

    #endregion

    #region 工事区分

    /// <summary>
    /// 工事区分
    /// </summary>
    public static class 工事区分
    {
        /// <summary>
        /// 単年度工事
        /// </summary>
        public const int 単年度工事 = 1;

        /// <summary>
        /// 翌債工事
        /// </summary>
        public const int 翌債工事 = 2;

        /// <summary>
        /// 県債工事
        /// </summary>
        public const int 県債工事 = 3;

        /// <summary>
        /// ０国債工事
        /// </summary>
        public const int _０国債工事 = 4;

        /// <summary>
        /// 国債工事
        /// </summary>
        public const int 国債工事 = 5;
    }

    #endregion

    #region 支給品情報

    /// <summary>
    /// 支給品情報
    /// </summary>
    public static class 支給品情報
    {
        /// <summary>
        /// 支給品費費目コード
        /// </summary>
		public const String 支給品費費目コード = "153";
    }

    #endregion

    #region 単価期歩掛期反映フラグ

    /// <summary>
    ///  単価期歩掛期反映フラグ
    /// </summary>
    public static class 単価期歩掛期反映フラグ
    {
        /// <summary>
        /// 変更無し
        /// </summary>
        public const int 変更なし = 0;

        /// <summary>
        /// 変更有り
        /// </summary>
        public const int 変更あり = -1;

    }

    #endregion

    #region 積算書不整合区分

    /// <summary>
    /// 積算書不整合区分
    /// </summary>
    public static class 積算書不整合区分
    {
        /// <summary>
        /// カタログに積算書登録用積算書なし
        /// </summary>
        public const int カタログ在り_積算書データなし = 0;

        /// <summary>
        /// カタログに存在しない積算書登録用積算書あり
        /// </summary>
        public const int カタログなし_積算書データ在り = 1;
    }

    #endregion
    
    
    #region 印刷工事指定区分

    /// <summary>
    ///  印刷工事指定区分
    /// </summary>
    public static class 印刷工事指定区分
    {
        /// <summary>
        /// 工事別印刷
        /// </summary>
        public const int 工事別印刷 = 0;

        /// <summary>
        /// 全工事印刷
        /// </summary>
        public const int 全工事印刷 = 1;
    }

    #endregion

    #region 印刷指定区分

    /// <summary>
    ///  印刷指定区分
    /// </summary>
    public static class 印刷指定区分
    {
        /// <summary>
        /// 全頁
        /// </summary>
        public const int 全頁 = 0;

        /// <summary>
        /// 頁指定
        /// </summary>
        public const int 頁指定 = 1;
    }

    #endregion

    #region 事業所印刷区分

    /// <summary>
    /// 印刷時の事業所名と支所名の表示区分
    /// </summary>
    public static class 事業所印刷区分
    {

        /// <summary>
        /// 事業所名
        /// </summary>
        public const int 事業所名 = 0;

        /// <summary>
        /// 支所名
        /// </summary>
        public const int 支所名 = 1;

        /// <summary>
        /// 事業所名支所名
        /// </summary>
        public const int 事業所_支所名 = 2;

    }

    #endregion

    #region 全積算書種別

	/// <summary>
	/// 全積算書種別
	/// </summary>
	public static class 積算書種別
    {
        /// <summary>
        /// 通常積算書本番印刷
        /// </summary>
        public const int 正式積算書 = 0;

        /// <summary>
        /// 雛形印刷
        /// </summary>
        public const int 雛形積算書 = 1;

        /// <summary>
        /// 通常積算書テスト印刷
        /// </summary>
        public const int テスト積算書 = 2;
    }

    #endregion

    #region 工事別鏡状態区分

    /// <summary>
    /// 積算書状態区分
    /// </summary>
    public static class 積算書状態区分
    {
        /// <summary>
        /// 未編集状態
        /// </summary>
        public const int 未編集状態 = 0;

        /// <summary>
        /// 編集中状態
        /// </summary>
        public const int 編集中状態 = 1;

        /// <summary>
        /// 審査状態
        /// </summary>
        public const int 審査状態 = 2;

        /// <summary>
        /// 集約状態
        /// </summary>
        public const int 集約状態 = 3;
    }
    #endregion

    #region 愛知合算形態　定義情報

    /// <summary>
    ///愛知合算形態に使用する定数を定義
    /// </summary>
    public static class 愛知合算形態
    {
        /// <summary>同日発注</summary>
        public const Int16 同日発注 = 0;

        /// <summary>追加発注</summary>
        public const Int16 追加発注 = 1;
    }




    #endregion

    #region 積算区分
    
    /// <summary>
    /// 積算区分
    /// </summary>
    public static class 積算区分
    {
        /// <summary>
        /// 当初積算
        /// </summary>
        public const int 当初積算 = 1;

        /// <summary>
        /// 変更積算
        /// </summary>
        public const int 変更積算 = 2;

        /// <summary>
        /// 出来高積算
        /// </summary>
        public const int 出来高積算 = 3;

        /// <summary>
        /// 物価変動算定積算
        /// </summary>
        public const int 物価変動算定積算 = 4;

        /// <summary>
        /// 物価変動積算
        /// </summary>
        public const int 物価変動積算 = 5;
    }
    
    #endregion

    #region 既契約情報管理ファイルレコード識別
    
    /// <summary>
    /// 既契約情報管理ファイルレコード識別フラグ
    /// </summary>
    public static class 既契約情報管理ファイルレコード識別
    {
        /// <summary>
        /// 全体情報
        /// </summary>
        public const int 全体情報 = 0;

        /// <summary>
        /// 管理データ部
        /// </summary>
        public const int 基本データ部 = 1;

        /// <summary>
        /// 工事別レベル条件データ部
        /// </summary>
        public const int 工事別レベル条件データ部 = 2;
    }

    #endregion

    #region 発注者用単価協議資料_総価契約（Excelファイル用）

    /// <summary>
    /// 発注者用単価協議資料_総価契約（Excelファイル用）
    /// </summary>
    public static class 発注者用単価協議資料_総価契約
    {
        #region 距離・距離設計資料

        #region 連番一覧

        /// <summary>請負比率</summary>
		public const string 請負比率 = "AG1";

        /// <summary>請負比率計算分子連番</summary>
        public const string 請負比率計算分子 = "AI2";

        /// <summary>請負比率計算分母連番</summary>
        public const string 請負比率計算分母 = "AI3";

        #endregion

        #endregion

        #region 明細一覧

        #region 見出し部

        /// <summary>ファイルバージョン</summary>
        public const string ファイルバージョン = "A1";

        /// <summary>積算書管理番号</summary>
        public const string 積算書管理番号 = "AT2";

        /// <summary>通算積算回数</summary>
        public const string 通算積算回数 = "AU2";

        /// <summary>積算書枝番</summary>
        public const string 積算書枝番 = "AV2";

        /// <summary>最終更新日時</summary>
        public const string 最終更新日時 = "AX2";

        /// <summary>出力日時</summary>
        public const string 出力日時 = "AY2";

        /// <summary>合意方式</summary>
		public const string 合意方式 = "BA2";

        /// <summary>入力不備件数</summary>
		public const string 入力不備件数 = "AC5";

        #endregion

        #region 明細部

        #region 各項目セルアドレス

        /// <summary>
        /// 明細開始行
        /// </summary>
        public const int 明細開始行 = 8;

        /// <summary>行識別</summary>
		public const string 行識別 = "AS{0}";

        /// <summary>工事別連番</summary>
		public const string 工事別連番 = "AT{0}";

        /// <summary>積算識別ID</summary>
		public const string 積算識別ID = "AU{0}";

        /// <summary>費目コード</summary>
		public const string 費目コード = "AX{0}";

        /// <summary>一式化フラグ</summary>
        public const string 一式化フラグ = "BB{0}";

        /// <summary>合意数量</summary>
		public const string 合意数量 = "Q{0}";

        /// <summary>合意単価</summary>
		public const string 合意単価 = "Q{0}";

        /// <summary>合意金額 or 合意単価</summary>
		public const string 金額_合意単価 = "W{0}";

        /// <summary>合意率</summary>
		public const string 合意率 = "Z{0}";

        /// <summary>官積算単価金額</summary>
		public const string 官積算単価_金額 = "AG{0}";

        /// <summary>官積算単価単価</summary>
		public const string 官積算単価_単価 = "AH{0}";

        #endregion

        #endregion

        #endregion
    }

    #endregion

    #region 合併管理ファイルレコード識別

    /// <summary>
    /// 合併管理ファイルレコード識別フラグ
    /// </summary>
    public static class 合併管理ファイルレコード識別
    {
        /// <summary>
        /// 全体情報
        /// </summary>
        public const int 全体情報 = 0;

        /// <summary>
        /// 管理データ部
        /// </summary>
        public const int 合併管理データ部 = 1;
    }

    #endregion

    #region プール積算選別レベル条件コード

    /// <summary>
    /// 公社割引補正レベル条件
    /// </summary>
    public static class 公社割引補正_ベル条件
    {
        /// <summary>公社割引補正をしない</summary>
        public const String 公社割引補正をしない = "000";

        /// <summary>公社割引補正をする</summary>
        public const String 公社割引補正をする = "001";
    }

    #endregion

    #region プール積算管理ファイルレコード識別

    /// <summary>
    /// プール積算管理ファイルレコード識別フラグ
    /// </summary>
    public static class プール積算管理ファイルレコード識別
    {
        /// <summary>
        /// ファイル情報
        /// </summary>
        public const int 全体情報 = 0;

        /// <summary>
        /// 合算管理データ部
        /// </summary>
        public const int 合算管理データ部 = 1;

        /// <summary>
        /// 合算情報データ部
        /// </summary>
        public const int 合算情報データ部 = 2;
    }

    #endregion

    #region レベル条件一覧ファイルレコード識別

    /// <summary>
    /// レベル条件一覧ファイルレコード識別フラグ
    /// </summary>
    public static class レベル条件一覧ファイルレコード識別
    {
        /// <summary>
        /// ファイル情報
        /// </summary>
        public const int 全体情報 = 0;

        /// <summary>
        /// レベル条件データ部
        /// </summary>
        public const int レベル条件データ部 = 1;
    }

    #endregion

    #region 明細表ファイルレコード識別

    /// <summary>
    /// 明細表ファイルレコード識別フラグ
    /// </summary>
    public static class 明細表ファイルレコード識別
    {
        /// <summary>
        /// 全体
        /// </summary>
        public const int 全体情報 = 0;

        /// <summary>
        /// 基本
        /// </summary>
        public const int 基本データ部 = 1;

        /// <summary>
        /// 工事別レベル条件
        /// </summary>
        public const int 工事別レベル条件データ部 = 2;

        /// <summary>
        /// 明細
        /// </summary>
        public const int 明細データ部 = 3;

        /// <summary>
        /// 積算根拠雛形
        /// </summary>
        public const int 積算根拠雛形データ部 = 4;
    }

    #endregion

    #region 明細表レコードデータ種類

    /// <summary>
    /// 明細表レコードデーター種別
    /// </summary>
    public static class 明細表レコード内データ種別
    {
        /// <summary>
        /// ベースセル情報
        /// </summary>
        public const int ベースセル情報 = 1;

        /// <summary>
        /// 明細ベースセル情報
        /// </summary>
        public const int 明細ベースセル情報 = 2;

        /// <summary>
        /// 各明細セル情報
        /// </summary>
        public const int 各明細セル情報 = 3;

        /// <summary>
        /// 単価固有情報
        /// </summary>
        public const int 単価固有情報 = 4;

        /// <summary>
        /// レベル条件情報
        /// </summary>
        public const int レベル条件情報 = 5;

        /// <summary>
        /// 金額情報
        /// </summary>
        public const int 金額情報 = 6;

        /// <summary>
        /// 出来高履歴情報
        /// </summary>
        public const int 出来高履歴情報 = 7;

        /// <summary>
        /// 単価履歴情報追加
        /// </summary>
        public const int 単価履歴情報追加 = 8;
    }

    #endregion

    #region セルタイプ

    /// <summary>
    /// セルポイントで使用されるセルタイプ
    /// </summary>
    public static class セルタイプ
    {

        /// <summary>明細ルートセル</summary>
        public const int 明細ルートセル = 1;

        /// <summary>費目ルートセル</summary>
        public const int 費目ルートセル = 2;

        /// <summary>特単ルートセル</summary>
        public const int 特単ルートセル = 3;

        /// <summary>エディットセル</summary>
        public const int エディットセル = 4;

        /// <summary>明細セル</summary>
        public const int 明細セル = 5;

        /// <summary>明細B3セル</summary>
        public const int 明細B3セル = 6;

        /// <summary>明細C1セル</summary>
        public const int 明細C1セル = 7;

        /// <summary>明細C2セル</summary>
        public const int 明細C2セル = 8;

        /// <summary>費目セル</summary>
        public const int 費目セル = 9;

    }

    #endregion

    #region 未展開区分

    /// <summary>
    /// 未展開区分
    /// </summary>
    public static class 未展開区分
    {
        /// <summary>
        /// 展開済み
        /// </summary>
        public const int 展開済み = 0;

        /// <summary>
        /// 未展開_当初積算
        /// </summary>
        public const int 未展開_当初積算 = 1;

        /// <summary>
        /// 未展開_変更積算
        /// </summary>
        public const int 未展開_変更積算 = 2;

        /// <summary>
        /// 未展開_出来高積算
        /// </summary>
        public const int 未展開_出来高積算 = 3;

        /// <summary>
        /// 未展開_物価変動算定積算
        /// </summary>
        public const int 未展開_物価変動算定積算 = 4;

        /// <summary>
        /// 未展開_物価変動積算
        /// </summary>
        public const int 未展開_物価変動積算 = 5;

        /// <summary>
        /// 未展開_体系引用
        /// </summary>
        public const int 未展開_体系引用 = 9;
    }
    #endregion

    #region 外部出力用途コード

    /// <summary>
    /// 外部出力用途コード
    /// </summary>
    public static class 外部出力用途コード
    {
        /// <summary>
        /// 公表用資料作成 
        /// </summary>
        public const string 公表用資料作成 = "100";

        /// <summary>
        /// 新契約システム連携 
        /// </summary>
        public const string 新契約システム連携 = "101";

        /// <summary>
        /// 業務支援ツール用 
        /// </summary>
        public const string 業務支援ツール用 = "102";

        /// <summary>
        /// 標準外部連携
        /// </summary>
        public const string 標準外部出力 = "001";


        /// <summary>
        /// 契約予定価格計算ツール 
        /// </summary>
        public const string 契約予定価格計算ツール = "200";


        /// <summary>
        /// 変更契約額計算ツール熊本
        /// </summary>
        public const string 変更契約額計算ツール_熊本 = "201";

        /// <summary>
        /// 数量計算集落排水版 
        /// </summary>
        public const string 数量計算_集落排水 = "202";
    }

	#endregion

    #region 工事内容追加区分

    /// <summary>
    /// 工事内容追加区分
    /// </summary>
    public static class 工事内容追加区分
    {
        /// <summary>
        /// 工事工種体系で定義された工事内容
        /// </summary>
        public const int 工事工種体系で定義された工事内容 = 0;

        /// <summary>
        /// 積算者任意追加工事内容
        /// </summary>
        public const int 積算者任意追加工事内容 = 1;
	}

	#endregion

    #region セキュリティ制御可否

    /// <summary>
    /// セキュリティ制御可否
    /// </summary>
    public static class セキュリティ制御可否
    {
        /// <summary>
        /// 制御しない
        /// </summary>
        public const string 制御しない = "0";

        /// <summary>
        /// 制御する
        /// </summary>
        public const string 制御する = "1";
    }

    #endregion

    #region ファイル管理種別

    /// <summary>
    /// ファイル管理種別
    /// </summary>
    public static class ファイル管理種別
    {
        /// <summary>
        /// ファイル
        /// </summary>
        public const string ファイル = "FL";

        /// <summary>
        /// フォルダ
        /// </summary>
        public const string フォルダ = "DR";

        /// <summary>
        /// ＤＢファイル
        /// </summary>
        public const string ＤＢファイル = "DB";
    }

    #endregion

    #region 基本情報表示区分

    /// <summary>
    /// 基本情報表示区分
    /// </summary>
    public static class 基本情報表示区分
    {
        /// <summary>
        /// 基本情報表示を行わない
        /// </summary>
        public const int 基本情報表示を行わない = 0;

        /// <summary>
        /// 基本情報表示を行う
        /// </summary>
        public const int 基本情報表示を行う = -1;
    }

    #endregion

}
