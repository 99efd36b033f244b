/*
 * Tests print end to end. Print builds an encrypted, zipped breakdown with three amounts and loads
 * it into a child window the way the open handler does, then clicks 印刷. That click only returns
 * once the preview closes, so the checks run from an Application.Idle handler that waits for the
 * visible preview, runs the callback and then closes the preview. Page rebuilds what the preview
 * shows by applying the stylesheet named in the XML the preview wrote to Tmp. The tests check the
 * page text, how the company name is escaped and that the temporary files are removed.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit;
using Xunit;
using static KoujihiUchiwakeEdit.Tests.TestEnv;

namespace KoujihiUchiwakeEdit.Tests
{
    /// <summary>ファイル → 印刷: the print XML, its stylesheet and the preview window.</summary>
    [Collection("app")]
    public class PrintTests
    {
        /// <summary>
        /// Opens a 市販ソフト file with entered amounts as the open handler does, clicks ファイル → 印刷 and,
        /// while the preview is shown, runs <paramref name="inPreview"/> and then clicks 閉じる.
        /// </summary>
        static void Print(Action<KoujihiUchiwakeEditPreviewForm, string> inPreview, string company = "テスト建設")
        {
            // The main form reads the settings file when it is constructed (the missing-settings
            // test shows this), so the layout and the message capture must be laid first.
            Lay();
            var rows = SampleRows();
            // Indices 3 to 5 are the three 明細計上 rows (土工, 舗装工, 排水構造物工), whose amounts the first
            // test looks for on the page.
            rows[3].Kingaku = "1200000"; rows[4].Kingaku = "345000"; rows[5].Kingaku = "6780";
            // Skip(3) selects exactly the three rows that got amounts; the other rows are written
            // without an InputFlag element.
            foreach (var r in rows.Skip(3)) r.Input = "-1";
            // Pattern 1 and the soft name put SysazaPattern and SysazaSoft into KihonInfo; the
            // soft name is one of the texts expected on the page.
            var zip = Zip(EntryName, Aes(Xml(rows, company: company, pattern: 1, soft: "テスト積算ソフト")));
            using (var main = new KoujihiUchiwakeEditMainForm(工事費内訳書実行モード.発注者))
            {
                main.Show();
                var child = new KoujihiUchiwakeEditKogamenForm(工事費内訳書実行モード.発注者);
                // Asserting FileOpen makes a sample that fails to open fail here, not later inside
                // the preview.
                Assert.True(child.入力制御.FileOpen(zip));
                child.MdiParent = main;
                child.Show();
                main.MenuControl(true);
                typeof(KoujihiUchiwakeEditMainForm).GetField("m子画面", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, child);   // as the open handler does
                // Lets the newly shown windows handle their pending messages before the print
                // click.
                Pump();

                Exception failure = null;
                EventHandler idle = null;
                // Idle fires every time the loop runs dry; the handler returns until the preview
                // is visible and unsubscribes before acting, so the callback runs at most once.
                idle = (s, e) =>
                {
                    var preview = Application.OpenForms.OfType<KoujihiUchiwakeEditPreviewForm>().FirstOrDefault();
                    if (preview == null || !preview.Visible) return;
                    Application.Idle -= idle;
                    // The preview writes the print XML to Tmp under the entry name;
                    // ClosingThePreviewDeletesTheStylesheetAndTheXml confirms it is there while
                    // the preview is shown.
                    try { inPreview(preview, Path.Combine(Tmp, EntryName)); }
                    catch (Exception x) { failure = x; }
                    finally { Field<SimpleButton>(preview, "sButtonClose").PerformClick(); }
                };
                Application.Idle += idle;
                Field<BarButtonItem>(main, "barItemFileSubPrint").PerformClick();   // returns when the preview is closed
                // Also removes the handler if the preview never became visible.
                Application.Idle -= idle;
                // An exception caught inside the message loop is rethrown here so the test fails
                // with it as the inner exception.
                if (failure != null) throw new Exception("in the preview", failure);
                child.入力制御.編集フラグ = false;
            }
        }

        /// <summary>
        /// The print XML transformed by the stylesheet its xml-stylesheet instruction names, as a browser does
        /// (read through streams: as a URI the '\\' in the path would turn into '/').
        /// </summary>
        static string Page(string xml)
        {
            var doc = new XmlDocument();
            using (var f = File.OpenRead(xml)) doc.Load(f);
            // The href is taken from the xml-stylesheet instruction's text with a regex, because a
            // processing instruction has no attributes to read.
            var href = Regex.Match(doc.SelectSingleNode("processing-instruction('xml-stylesheet')").Value, "href=\"([^\"]*)\"").Groups[1].Value;
            var xslt = new XslCompiledTransform();
            // The href is joined to the XML's own folder, which is where the preview leaves the
            // stylesheet next to the XML.
            using (var f = File.OpenRead(Path.Combine(Path.GetDirectoryName(xml), href))) xslt.Load(XmlReader.Create(f));
            var page = new StringWriter();
            // No XSLT parameters are passed; the transform reads only the document.
            xslt.Transform(doc, null, page);
            return page.ToString();
        }

        [Fact]
        public void PrintShowsThePageWithRowsAmountsCompanyAndSoft()
        {
            string page = null;
            Print((preview, xml) =>
            {
                page = Page(xml);
                Field<SimpleButton>(preview, "sButtonPrint").PerformClick();   // Mono's WebBrowser has no print dialog
            });
            // The page must contain the project name from KihonInfo, the row names, all three
            // amounts, the company and the soft name.
            foreach (var text in new[] { "テスト全体工事", "直接工事費", "土工", "舗装工", "排水構造物工", "1200000", "345000", "6780", "テスト建設", "テスト積算ソフト" })
                Assert.Contains(text, page);
            // Exactly one message may appear: the error from the print button click. Any other
            // box, such as an open or load error, fails the test.
            Assert.Equal(new[] { "「印刷」ボタンクリックイベント処理でエラーが発生しました。" }, Messages);
        }

        [Fact]
        public void CompanyWithAnAmpersandPrints()
        {
            string page = null;
            Print((preview, xml) => page = Page(xml), "A&B建設");
            // XmlDocument.Load in Page would throw on a bare '&', so reaching this line shows the
            // company was escaped in the XML, and the transform output keeps it escaped.
            Assert.Contains("A&amp;B建設", page);
        }

        [Fact]
        public void ClosingThePreviewDeletesTheStylesheetAndTheXml()
        {
            bool[] during = null;
            // Checked while the preview is open: both the XML and the stylesheet must exist at
            // that point.
            Print((preview, xml) => during = new[] { File.Exists(xml), File.Exists(Path.Combine(Tmp, "sysaza.xsl")) });
            Assert.Equal(new[] { true, true }, during);
            // Print has returned, so the preview is closed and both files must be gone.
            Assert.False(File.Exists(Path.Combine(Tmp, EntryName)));
            Assert.False(File.Exists(Path.Combine(Tmp, "sysaza.xsl")));
        }
    }
}
