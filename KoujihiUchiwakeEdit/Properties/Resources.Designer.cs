namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit.Properties {
    /// <summary>
    ///   アイコンのリソース (Resources.resources: 空白のプレースホルダー)
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Icon _701_工事費内訳書作成ツール応札者用 {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("_701_工事費内訳書作成ツール応札者用", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Icon _701_工事費内訳書作成ツール発注者用 {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("_701_工事費内訳書作成ツール発注者用", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Icon _701_工事費内訳書作成ツール発注者用32 {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("_701_工事費内訳書作成ツール発注者用32", resourceCulture)));
            }
        }
    }
}
