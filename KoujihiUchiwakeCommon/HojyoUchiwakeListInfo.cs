/*
 * Holds four strings, three paths and a skin style, that GetHojyoUchiwakeListSetting and
 * SetHojyoUchiwakeListSetting load and save with XmlSerializer. There are no XmlElement
 * attributes, so each property is stored under its own Japanese property name, and renaming a
 * property stops existing files from filling it.
 */
namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{
    /// <summary>
    /// 各設定の設定情報ファイルのクラスを作成(保証内訳書一覧作成用)
    /// </summary>
    /// <remarks>
    /// 変更履歴
    /// 2012.08.23 ADD 保証内訳書一覧画面の追加 @Ver.1.1.X
    /// </remarks>
    public class HojyoUchiwakeListInfo
    {
        /// <summary>
        /// 設計金額情報ファイルパス
        /// </summary>
        public string 設計金額情報ファイルパス
        {
            get { return this.m設計金額情報ファイルパス; }
            set
            {
                this.m設計金額情報ファイルパス = value;
            }
        }
        /// <summary>
        /// Starts empty, so a file without this element still yields an empty string rather than
        /// null.
        /// </summary>
        private string m設計金額情報ファイルパス = string.Empty;

        /// <summary>
        /// 内訳書フォルダパス
        /// </summary>
        public string 内訳書フォルダパス
        {
            get { return this.m内訳書フォルダパス; }
            set { this.m内訳書フォルダパス = value; }
        }
        private string m内訳書フォルダパス = string.Empty;

        /// <summary>
        /// 出力パス
        /// </summary>
        public string 出力パス
        {
            get { return this.m出力パス; }
            set { this.m出力パス = value; }
        }
        private string m出力パス = string.Empty;

        /// <summary>
        /// スキンスタイル
        /// </summary>
        public string スキンスタイル
        {
            get { return this.mスキンスタイル; }
            set { this.mスキンスタイル = value; }
        }
        private string mスキンスタイル = string.Empty;
    }
}
