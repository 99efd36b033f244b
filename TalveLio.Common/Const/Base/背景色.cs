using System.Drawing;

namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// 変更レコード色を表示の際の参考色。
    /// </summary>
    public class 背景色
    {
        /// <summary>
        /// 廃止レコード色
        /// </summary>
        public static Color 廃止 = Color.FromArgb(128, Color.Yellow);

        /// <summary>
        /// 非表示レコード色
        /// </summary>
        public static Color 非表示 = Color.FromArgb(128, Color.LightGray);
		
		/// <summary>
		/// 編集不可表示レコード色
		/// </summary>
		public static Color 編集不可 = Color.FromArgb(128, Color.DodgerBlue);

		/// <summary>
		/// 不正データ背景色
		/// </summary>
		public static Color 不正データ = Color.FromArgb(128, Color.Red);

        /// <summary>
        /// 改訂新規行の背景色
        /// </summary>
        public static Color 新規 = Color.FromArgb(128, Color.NavajoWhite);

        /// <summary>
        /// 改訂更新行の背景色
        /// </summary>
        public static Color 更新 = Color.FromArgb(128, Color.LightSkyBlue);

        /// <summary>
        /// 改訂削除行の背景色
        /// </summary>
        public static Color 削除 = Color.FromArgb(128, Color.Red);

		/// <summary>
		/// 同一バージョンを使用している行の背景色 
		/// </summary>   
		public static Color 同一バージョン = Color.FromArgb(128, Color.Blue);
	}
}
