namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit
{
    /// <summary>
    /// Declared without an access modifier, so the class and its internal members are reachable
    /// only from code in the same assembly.
    /// </summary>
    class Constant
    {
        // Message titles.
        internal const string MSG_TITLE = "工事費内訳書作成";
        /// <summary>
        /// Caption of every error dialog raised by FileOpen in the edit control.
        /// </summary>
        internal const string MSG_TITLE_ERR = "エラー情報";

        // messages.
        internal const string KE101 = "正常に終了しました。";
        internal const string KE102 = "基本情報に未設定項目が存在します。";
        /// <summary>
        /// Asks whether to save even though some amounts are still unset.
        /// </summary>
        internal const string KE103 = "金額に未設定項目が存在します。このまま保存しますか？";
        internal const string KE104 = "このデータは編集されています。\r\n保存しますか？";
        /// <summary>
        /// Shown and logged by FileOpen when CheckFileVersion rejects the version read from the
        /// loaded document.
        /// </summary>
        internal const string KE105 = "データファイルとプログラムのバージョンが一致しないため、\r\n情報を取得できません。";
        internal const string KE106 = "正常に出力されました。";
        internal const string KE107 = "環境情報の取得に失敗しました。";
        internal const string KE108 = "現時点ではシステム情報を使用できません。";
        /// <summary>
        /// Shown and logged by FileOpen whenever MeltZipFile returns false, which covers a wrong
        /// entry count, a non-XML entry, an entry name outside the TMP folder, and failure of both
        /// decryption schemes.
        /// </summary>
        internal const string KE109 = "ファイルが破損しているか、又は不正なため、\r\n読込むことができません。";

        // error titles.
        internal const string KE001 = "「工事費内訳書作成ツールメイン画面」フォームロードイベント処理でエラーが発生しました。";
        internal const string KE002 = "「ファイル」－「開く」メニュークリックイベント処理でエラーが発生しました。";
        internal const string KE003 = "「ファイル」－「保存」メニュークリックイベント処理でエラーが発生しました。";
        internal const string KE004 = "「ファイル」－「印刷」メニュークリックイベント処理でエラーが発生しました。";
        internal const string KE005 = "「ファイル」－「閉じる」メニュークリックイベント処理でエラーが発生しました。";
        internal const string KE006 = "「ファイル」－「終了」メニュークリックイベント処理でエラーが発生しました。";
        internal const string KE007 = "「ヘルプ」－「バージョン」メニュークリックイベント処理でエラーが発生しました。";
        internal const string KE008 = "工事費内訳書作成画面の起動でエラーが発生しました。";

        /// <summary>
        /// Logged when AES decryption throws, just before MeltZipFile falls back to the older R3U
        /// scheme.
        /// </summary>
        internal const string KE009 = "新暗号化方式(AES)での複合エラー";
        /// <summary>
        /// Logged only when the R3U fallback also fails, after which the open is refused.
        /// </summary>
        internal const string KE010 = "旧暗号化方式(R3U)での複合エラー";
        internal const string KE011 = "「工事費内訳書編集画面」フォームロードイベント処理でエラーが発生しました。";
        internal const string KE012 = "「内訳書ビュー」セル描画イベント処理でエラーが発生しました。";
        internal const string KE013 = "「内訳書ビュー」ダブルクリックイベント処理でエラーが発生しました。";
        internal const string KE014 = "「内訳書ビュー」キープレスイベント処理でエラーが発生しました。";
        internal const string KE015 = "「内訳書ビュー」セル値変更イベント処理でエラーが発生しました。";
        internal const string KE016 = "「内訳書ビュー」フォーカス行変更イベント処理でエラーが発生しました。";
        internal const string KE017 = "「内訳書ビュー」フォーカス列変更イベント処理でエラーが発生しました。";
        internal const string KE018 = "ラジオボタン選択変更イベント処理でエラーが発生しました。";
        internal const string KE019 = "「工事費内訳書編集画面」フォームクローズドイベント処理でエラーが発生しました。";

        internal const string KE020 = "「会社名」テキストボックス変更イベント処理でエラーが発生しました。";
        internal const string KE021 = "「ソフト名」テキストボックス変更イベント処理でエラーが発生しました。";

        internal const string KE031 = "「工事費内訳書ツールバージョン画面」フォームロードイベント処理でエラーが発生しました。";
        internal const string KE032 = "「システム情報」ボタンクリックイベント処理でエラーが発生しました。";
        internal const string KE033 = "横線描画イベント処理でエラーが発生しました。";
        internal const string KE034 = "「ＯＫ」ボタンクリックイベント処理でエラーが発生しました。";

        internal const string KE041 = "「工事費内訳書印刷イメージ画面」フォームロードイベント処理でエラーが発生しました。";
        internal const string KE042 = "「工事費内訳書印刷イメージ画面」フォームクローズイベント処理でエラーが発生しました。";
        internal const string KE043 = "「ページ設定」ボタンクリックイベント処理でエラーが発生しました。";
        internal const string KE044 = "「印刷」ボタンクリックイベント処理でエラーが発生しました。";
        internal const string KE045 = "「閉じる」ボタンクリックイベント処理でエラーが発生しました。";

        /// <summary>
        /// バージョン番号(表示用)
        /// </summary>
        internal static string verNum = System.Windows.Forms.Application.ProductVersion.Split('.')[0].PadLeft(2, '0') + "." +
                                        System.Windows.Forms.Application.ProductVersion.Split('.')[1].PadLeft(2, '0') + "." +
                                        System.Windows.Forms.Application.ProductVersion.Split('.')[2].PadLeft(2, '0');
    }
}
