namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{ 
    /// <summary>
    /// 各設定の設定情報ファイル読込みクラス
    /// 雛形作成＆印刷周りの環境設定サブ画面
    /// HinagataSetInfoの定義クラスを作成
    /// </summary>
    /// <remarks>
    /// 変更履歴
    /// </remarks>

    /// 2011.05.30 ADD 雛形作成＆印刷周りの環境設定サブ画面のT97対応 @Ver.1.1.0

    public class HinagataSetInfo
    {
        /// <summary>
        /// 出力先フォルダ
        /// </summary>
        public string 出力先フォルダ
        {
            get { return this.m出力先フォルダ; }
            set { this.m出力先フォルダ = value; }
        }
        /// <summary>
        /// This class gives no XmlElement names, so with XmlSerializer each property is stored
        /// under its Japanese name, and a rename changes the file format.
        /// </summary>
        private string m出力先フォルダ = string.Empty;

        /// <summary>
        /// 印刷フォルダ
        /// </summary>
        public string 印刷フォルダ
        {
            get { return this.m印刷フォルダ; }
            set { this.m印刷フォルダ = value; }
        }
        /// <summary>
        /// Starts empty rather than null until a folder is set.
        /// </summary>
        private string m印刷フォルダ = string.Empty;
    }
}
