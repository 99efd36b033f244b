namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// 領域配下のフォルダ名を定義
    /// </summary>
    public class フォルダ名
    {
		/// <summary>極小モジュールフォルダ名　</summary>
		public const string BIN = "BIN";

        /// <summary>プログラムフォルダ名　</summary>
        public const string SYS = "SYS";

        /// <summary>データフォルダ名　</summary>
        public const string DAT = "DAT";

        /// <summary>設定フォルダ名　</summary>
        public const string CNF = "CNF";

        /// <summary>ログフォルダ名　</summary>
        public const string LOG = "LOG";

        /// <summary>テンポラリフォルダ名　</summary>
        public const string TMP = "TMP";

        /// <summary>業務データフォルダ名　</summary>
        public const string GMT = "GMT";

		/// <summary>実行データフォルダ名　</summary>
		public const string RUN = "RUN";
	}
}
