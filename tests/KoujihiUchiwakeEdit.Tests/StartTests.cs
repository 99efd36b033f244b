/*
 * Tests start-up, the version window and the Japanese localizer. The first test runs the program's
 * real entry point by reflection. Main blocks in its message loop, so an Idle handler reads the
 * title, icon and menu states from the visible main window and then clicks 終了 so that Main
 * returns. The other tests build forms directly after Lay. They check what happens when the
 * settings file is missing, how Dinpedit sets m積上げフラグ, how the version window's buttons behave,
 * and that MyLocalizer supplies the texts of a real message box and of a TextEdit's context menu.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit;
using Xunit;
using static KoujihiUchiwakeEdit.Tests.TestEnv;

namespace KoujihiUchiwakeEdit.Tests
{
    /// <summary>Start, ヘルプ → バージョン and ファイル → 終了.</summary>
    [Collection("app")]
    public class StartTests
    {
        [Fact]
        public void ProgramMainOpensTheMainWindowAndFileEndClosesIt()
        {
            Lay(kubun: "O");
            string title = null; bool[] enabled = null; System.Drawing.Icon icon = null;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var main = Application.OpenForms.OfType<KoujihiUchiwakeEditMainForm>().FirstOrDefault();
                // The main window is created inside Main, so it can only be found through
                // OpenForms once it is visible; the handler unsubscribes first so it acts once.
                if (main == null || !main.Visible) return;
                Application.Idle -= idle;
                title = main.Text;
                icon = main.Icon;
                // Read in the order checked at the assertion below: before any file is open, only
                // 開く, 終了 and バージョン are enabled.
                enabled = new[] { "barItemFileSubOpen", "barItemFileSubSave", "barItemFileSubPrint", "barItemFileSubClose", "barItemFileSubEnd", "barItemHelpSubVersion" }
                    .Select(n => Field<BarButtonItem>(main, n).Enabled).ToArray();
                Field<BarButtonItem>(main, "barItemFileSubEnd").PerformClick();   // ファイル → 終了
            };
            Application.Idle += idle;
            // Program and its Main are not public, so both are found by reflection; Main takes no
            // parameters, so it is invoked with null arguments.
            var mainMethod = typeof(KoujihiUchiwakeEditMainForm).Assembly.GetType("TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit.Program")
                .GetMethod("Main", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            mainMethod.Invoke(null, null);   // returns once the window is closed

            // The title carries the same version as the version window's label and as the default
            // FileVersion the tests write.
            Assert.Equal("工事費内訳書作成ツール(Ver.03.00.00)", title);
            Assert.Equal(new[] { true, false, false, false, true, true }, enabled);
            Assert.NotNull(icon);
            // A normal start and 終了 show no message box at all.
            Assert.Empty(Messages);
            // After 終了, no main window is left among the open forms.
            Assert.Empty(Application.OpenForms.OfType<KoujihiUchiwakeEditMainForm>());
        }

        [Fact]
        public void MissingSettingsFileShowsTheFormsOwnError()
        {
            Lay();
            // Only the settings file is removed; kubun and the TMP folder laid by Lay stay in
            // place.
            File.Delete(EnvFile);
            using (var main = new KoujihiUchiwakeEditMainForm(工事費内訳書実行モード.発注者))
            {
                // The constructor reports the failure itself with one message and still returns a
                // form, whose m積上げフラグ keeps false.
                Assert.Equal(new[] { "工事費内訳書作成画面の起動でエラーが発生しました。" }, Messages);
                Assert.False((bool)Field<object>(main, "m積上げフラグ"));
            }
        }

        /// <summary>
        /// Each Dinpedit value is written into the env file through Lay, and the flag is read back
        /// by reflection from the form built from it.
        /// </summary>
        [Theory]
        [InlineData("19", false)]
        [InlineData("1", true)]
        [InlineData("A0", true)]
        public void DinpeditSwitchesTheTsumiageMode(string dinpedit, bool tsumiage)
        {
            Lay(dinpedit: dinpedit);
            using (var main = new KoujihiUchiwakeEditMainForm(工事費内訳書実行モード.発注者))
                Assert.Equal(tsumiage, (bool)Field<object>(main, "m積上げフラグ"));
        }

        [Fact]
        public void VersionWindowShowsTheVersionAndSystemInfoAnswers()
        {
            Lay();
            using (var version = new KoujihiUchiwakeEditVersionForm(工事費内訳書実行モード.応札者))
            {
                version.Show();
                Pump();
                // The exact text is compared, including the half-width katakana.
                Assert.Equal("ﾊﾞｰｼﾞｮﾝ 03.00.00", Field<LabelControl>(version, "labelVersion").Text);
                Assert.NotNull(Field<PictureEdit>(version, "pictureEdit1").EditValue);
                Field<SimpleButton>(version, "sButtonSysInfo").PerformClick();
                // The system info button only shows a message, which Lay's handler captures
                // instead of a window.
                Assert.Equal(new[] { "現時点ではシステム情報を使用できません。" }, Messages);
                Field<SimpleButton>(version, "sButtonOK").PerformClick();
                Pump();
                // OK hides the window; Pump lets the hide be processed before Visible is checked.
                Assert.False(version.Visible);
            }
        }

        [Fact]
        public void MyLocalizerGivesTheMessageBoxAndTheTextEditorsMenuTheirJapaneseTexts()
        {
            Lay();
            // With the handler cleared, XtraMessageBox shows a real form, whose buttons carry the
            // localizer's texts; Lay's capture would never build one.
            XtraMessageBox.Handler = null;   // the shown box itself
            // The active localizer is static, so it is saved here and restored in finally to leave
            // the other tests in the collection unchanged.
            var before = Localizer.Active;
            Localizer.Active = new MyLocalizer();   // as Program.Main sets it
            try
            {
                string[] texts = null;
                EventHandler idle = null;
                idle = (s, e) =>
                {
                    // The box is found by its caption and visibility, because Show blocks and
                    // gives no reference to it.
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "工事費内訳書作成" && f.Visible);
                    if (box == null) return;
                    Application.Idle -= idle;
                    // The buttons come in yes, no, cancel order, so buttons[1] is いいえ and Show
                    // returns No.
                    var buttons = box.Controls.OfType<Button>().ToArray();
                    texts = buttons.Select(b => b.Text).ToArray();
                    buttons[1].PerformClick();
                };
                Application.Idle += idle;
                var answer = XtraMessageBox.Show("保存しますか？", "工事費内訳書作成", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                Assert.Equal(new[] { "はい", "いいえ", "キャンセル" }, texts);
                Assert.Equal(DialogResult.No, answer);

                using (var edit = new TextEdit { Text = "12345" })
                {
                    // The TextEdit's context menu takes its item texts from the active localizer.
                    var items = edit.ContextMenu.MenuItems.Cast<MenuItem>().ToArray();
                    Assert.Equal(new[] { "取り消し", "切り取り", "コピー", "貼り付け", "削除", "全て選択" }, items.Select(m => m.Text));
                    // Selecting all of "12345" and then deleting leaves an empty text, which shows
                    // that the items still act and not just carry new names.
                    items[5].PerformClick();   // 全て選択
                    items[4].PerformClick();   // 削除
                    Assert.Equal("", edit.Text);
                }
            }
            finally
            {
                Localizer.Active = before;
            }
        }
    }
}
