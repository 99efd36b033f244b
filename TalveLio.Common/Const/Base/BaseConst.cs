namespace TalveLio.Common.Const.Base
{
    #region 読込ステータス

    /// <summary>
    /// DB等読込時のステータスフラグ
    /// </summary>
    public static class 読込ステータス
    {
        /// <summary>
        /// 正常
        /// </summary>
        public const int 正常 = 1;

        /// <summary>
        /// データ無し
        /// </summary>
        public const int データ無し = 0;

        /// <summary>
        /// 廃止
        /// </summary>
        public const int 廃止 = -1;

        /// <summary>
        /// 適用前
        /// </summary>
        public const int 適用前 = -2;
    }

    #endregion

    #region 積算体系分類コード

    /// <summary>
    /// 積算体系による大分類
    /// </summary>
    public static class 積算体系分類コード
    {
        /// <summary>
        /// 一般土木工事系
        /// </summary>
        public const string 一般土木工事系 = "100";

        /// <summary>
        /// 施設機械系
        /// </summary>
        public const string 施設機械系 = "200";

        /// <summary>
        /// 調査業務系
        /// </summary>
        public const string 調査業務系 = "300";

        /// <summary>
        /// 測量業務系
        /// </summary>
        public const string 測量業務系 = "301";

        /// <summary>
        /// 設計業務系
        /// </summary>
        public const string 設計業務系 = "302";

        /// <summary>
        /// 積算業務系
        /// </summary>
        public const string 積算業務系 = "303";
    }

    #endregion

    #region 積算費目分類コード

    /// <summary>
    /// 費目分類用コード
    /// </summary>
    public static class 積算費目分類コード
    {
        /// <summary>
        /// 工事価格("001"
        /// </summary>
        public const string 工事価格 = "001";

        /// <summary>
        /// 工事原価("002"
        /// </summary>
        public const string 工事原価 = "002";

        /// <summary>
        /// 一般管理費("003"
        /// </summary>
        public const string 一般管理費 = "003";

        /// <summary>
        /// 官貸額("004"
        /// </summary>
        public const string 官貸額 = "004";

        /// <summary>
        /// 諸経費("005"
        /// </summary>
        public const string 諸経費 = "005";

        /// <summary>
        /// 機器単体費("050"
        /// </summary>
        public const string 機器単体費 = "050";

        /// <summary>
        /// 集計費目 ("098"
        /// </summary>
        public const string 集計費目 = "098";

        /// <summary>
        /// 空白 ("099"
        /// </summary>
        public const string 空白 = "099";

        /// <summary>
        /// 電子納品・施工情報作成費 ("100"
        /// </summary>
        public const string 電子成果品作成費 = "100";

        /// <summary>
        /// 一般費目 ("999")
        /// </summary>
        public const string 一般費目 = "999";
    }

    #endregion

    #region 積算分類コード

    /// <summary>
    /// 積算分類用分類
    /// </summary>
    public static class 積算分類コード
    {
        /// <summary>
        /// 有価物処分費 ("190")
        /// </summary>
        public const string 有価物処分費 = "190";
    }

    #endregion

    #region 各種ログレベル

    /// <summary>
    /// ログレベル
    /// </summary>
    public static class ログレベル
    {
        /// <summary>
        /// TRACEレベル（メインロジック）
        /// </summary>
        public const short TRACE_MAIN = 1;

        /// <summary>
        /// TRACEレベル（レベル条件）
        /// </summary>
        public const short TRACE_LVL = 3;

        /// <summary>
        /// TRACEレベル（明細ブロック条件）
        /// </summary>
        public const short TRACE_MEISAI_LVL = 4;

        /// <summary>
        /// DEBUGレベル（レベル１）
        /// </summary>
        public const short DEBUG_LVL1 = 5;

        /// <summary>
        /// DEBUGレベル（レベル２）
        /// </summary>
        public const short DEBUG_LVL2 = 6;

        /// <summary>
        /// DEBUGレベル（レベル３）
        /// </summary>
        public const short DEBUG_LVL3 = 7;

        /// <summary>
        /// DEBUGレベル（データ内容）
        /// </summary>
        public const short DEBUG_REC = 9;

        /// <summary>
        /// 情報レベル
        /// </summary>
        public const short INFO_LVL = 1;
    }

    #endregion

    #region 種別コード

    /// <summary>
    /// 種別コード
    /// </summary>
    public static class 種別コード
    {
        /// <summary>
        /// 市場
        /// </summary>
        public const string 市場 = "A";

        /// <summary>
        /// 明細ブロック
        /// </summary>
        public const string 明細ブロック = "B";

        /// <summary>
        /// 子特別単価
        /// </summary>
        public const string 子特別単価 = "C";

        /// <summary>
        /// 機械器具賃料
        /// </summary>
        public const string 機械器具賃料 = "F";

        /// <summary>
        /// 仮設材賃料
        /// </summary>
        public const string 仮設材賃料 = "G";

        /// <summary>
        /// 積算体系
        /// </summary>
        public const string 積算体系 = "I";

        /// <summary>
        /// 地区資材
        /// </summary>
        public const string 地区資材 = "J";

        /// <summary>
        /// 施設資材
        /// </summary>
        public const string 施設資材 = "K";

        /// <summary>
        /// 機械器具損料
        /// </summary>
        public const string 機械器具損料 = "M";

        /// <summary>
        /// 工事工種体系
        /// </summary>
        public const string 工事工種体系 = "O";

        /// <summary>
        /// 地域資材
        /// </summary>
        public const string 地域資材 = "P";

        /// <summary>
        /// 労務
        /// </summary>
        public const string 労務 = "R";

        /// <summary>
        /// 施工単価
        /// </summary>
        public const string 施工単価 = "S";

        /// <summary>
        /// 特別単価
        /// </summary>
        public const string 特別単価 = "T";

        /// <summary>
        /// 仮設材損料
        /// </summary>
        public const string 仮設材損料 = "W";

        /// <summary>
        /// 未成単価
        /// </summary>
        public const string 未成単価 = "X";

        /// <summary>
        /// 特殊コード
        /// </summary>
        public const string 特殊コード = "Y";

		/// <summary>
		/// ユニット
		/// </summary>
		public const string ユニット = "U";

	}

    #endregion

    #region 歩掛期／単価期

    /// <summary>
    /// レベル条件コード
    /// </summary>
    public static class レベル条件コード
    {
        /// <summary>
        /// 地域特性区分
        /// </summary>
        public const string 地域特性区分 = "001";

        /// <summary>
        /// 前払金支出割合
        /// </summary>
        public const string 前払金支出割合 = "002";

        /// <summary>
        /// 電力区分
        /// </summary>
        public const string 電力区分 = "003";

        /// <summary>
        /// 冬期補正(積雪寒冷補正区分)
        /// </summary>
        public const string 冬期補正 = "004";

        /// <summary>
        /// 豪雪補正
        /// </summary>
        public const string 豪雪補正 = "005";

        /// <summary>
        /// 亜熱帯補正
        /// </summary>
        public const string 亜熱帯補正 = "006";

        /// <summary>
        /// 作業時間 規定時間外作業のうち基本給相当額
        /// </summary>
        public const string 作業時間_基本給相当 = "009";

        /// <summary>
        /// 作業時間 規定時間外作業のうち超過勤務時間
        /// </summary>
        public const string 作業時間_超勤時間 = "010";

        /// <summary>
        /// 作業時間 規定時間外作業のうち深夜作業時間
        /// </summary>
        public const string 作業時間_深夜時間 = "011";

        /// <summary>
        /// 軽油免税
        /// </summary>
        public const string 軽油免税 = "012";

        /// <summary>
        /// ガソリン免税
        /// </summary>
        public const string ガソリン免税 = "013";

        /// <summary>
        /// 補償工事
        /// </summary>
        public const string 補償工事 = "014";

        /// <summary>
        /// 測試工事
        /// </summary>
        public const string 測試工事 = "015";

        /// <summary>
        /// 受託工事
        /// </summary>
        public const string 受託工事 = "016";

        /// <summary>
        /// 公社割引補正
        /// </summary>
        public const string 公社割引補正 = "018";

        /// <summary>
        /// 冬期対象期間補正
        /// </summary>
        public const string 冬期対象期間補正 = "019";

        /// <summary>
        /// 施工業者区分
        /// </summary>
        public const string 施工業者区分 = "020";

        /// <summary>
        /// 通勤補正区分
        /// </summary>
        public const string 通勤補正区分 = "021";

        /// <summary>
        /// 歩掛期
        /// </summary>
        public const string 歩掛期 = "BUN";

        /// <summary>
        /// 単価期
        /// </summary>
        public const string 単価期 = "TAN";

        /// <summary>
        /// 軽油免税（北海道独自）
        /// </summary>
        public const string 軽油免税_北海道独自 = "801";

		/// <summary>
		/// 週休２日補正
		/// </summary>
		public const string 週休２日補正 = "030";

		/// <summary>
		/// 時間的制約補正
		/// </summary>
		public const string 時間的制約補正 = "038";


		/// <summary>
		/// 時間的制約補正時間
		/// </summary>
		public const string 時間的制約時間 = "039";

		/// <summary>
		/// 時間的制約補正深夜時間
		/// </summary>
		public const string 時間的制約深夜時間 = "040";



	}

    #endregion

  

}
