/*
 * Holds the breakdown folder, the list output file path and the skin style, which
 * GetUchiwakeListSetting and SetUchiwakeListSetting load and save with XmlSerializer. Only スキンスタイル
 * has an explicit element name, SkinStyle; the two paths are stored under their property names.
 */
namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{
 
    public class UchiwakeListInfo
    {
        public string 内訳書フォルダパス
        {
            get { return this.m内訳書フォルダパス; }
            set
            {
                this.m内訳書フォルダパス = value;
            }
        }
 
        private string m内訳書フォルダパス = string.Empty;
        public string 一覧出力ファイルパス
        {
            get { return this.m一覧出力ファイルパス; }
            set { this.m一覧出力ファイルパス = value; }
        }
        private string m一覧出力ファイルパス = string.Empty;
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
