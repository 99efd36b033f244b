namespace DevExpress.UserSkins {
    /// <summary>
    /// SkinInfo1 builds a fresh array on every read, so a caller's edits never reach later reads.
    /// </summary>
    public class AppSkin {
        // 警告: この識別子は、選択されたスキンと出力フォルダーが変更されるたびに、スキンの変更ツール (SkinUpdater、AppSkinsBuilder) によって変更されます。
        // Warning: this identifier is changed by skin-changing tools (SkinUpdater, AppSkinsBuilder) every time a selected skin and output folder are changed.
        public string[] SkinInfo1 { get { return new string[] { "AppSkin", "appskin." }; } }
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public AppSkin()
    {
    }
}
}
