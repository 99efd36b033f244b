/*
 * Holds the edit settings that GetEditSetting reads with XmlSerializer from the CNF folder. The
 * two string properties are stored under the XML element names Dinpedit and SkinStyle. Both start
 * as empty strings, so an element missing from the file leaves its property empty.
 */
namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{ 
    /// <summary>
    /// 各設定の設定情報ファイル読込みクラス
    /// 雛形作成＆印刷周りの環境設定サブ画面
    /// EditSetInfoの定義クラスを作成
    /// </summary>
    /// <remarks>
    /// 変更履歴
    /// </remarks>

    /// 2011.05.30 ADD 雛形作成＆印刷周りの環境設定サブ画面のT97対応 @Ver.1.1.0


    public class EditSetInfo
    {
        /// <summary>
        /// 積上げ機能使用フラグ
        /// </summary>
        [System.Xml.Serialization.XmlElement("Dinpedit")]
        public string 積上げフラグ
        {
            get { return this.m積上げフラグ; }
            set { this.m積上げフラグ = value; }
        }
        private string m積上げフラグ = string.Empty;

        /// <summary>
        /// スキンスタイル
        /// </summary>
        [System.Xml.Serialization.XmlElement("SkinStyle")]
        public string スキンスタイル
        {
            get { return this.mスキンスタイル; }
            set { this.mスキンスタイル = value; }
        }
        private string mスキンスタイル = string.Empty;
    }
}
