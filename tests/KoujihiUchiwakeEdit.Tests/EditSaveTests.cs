/*
 * Tests the editor end to end: typing amounts into the grid, saving and closing from the ファイル
 * menu, and folding rows by double-click. Type delivers keyboard messages straight to the open
 * in-place editor or the grid through Control.WndProc, and Amount focuses the 表示金額 column and a
 * row before typing. Each test calls Lay, with the dinpedit mode where it matters, before NewMain
 * opens a main window. Answers are queued before any click that raises a question. Reopen reads a
 * saved ZIP back in a fresh window. The xUnit collection keeps these tests from running in
 * parallel with the other "app" tests.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeData;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit;
using Xunit;
using static KoujihiUchiwakeEdit.Tests.Editor;
using static KoujihiUchiwakeEdit.Tests.TestEnv;

namespace KoujihiUchiwakeEdit.Tests
{
    /// <summary>Editing the amounts, ファイル → 保存 and ファイル → 閉じる.</summary>
    [Collection("app")]
    public class EditSaveTests
    {
        /// <summary>
        /// WndProc is protected, so it is fetched by reflection; this lets Type hand messages to a
        /// control directly rather than through the message queue.
        /// </summary>
        static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>Keys as the user types them on the grid: to the open in-place editor, else to the grid ('\b' Backspace, '\r' Enter).</summary>
        static void Type(Form child, string keys)
        {
            foreach (var ch in keys)
            {
                // This is looked up again for every character, because an Enter can close the
                // editor and move focus, so the next keys may belong to the grid or to a new
                // editor.
                Control c = (Control)View(child).ActiveEditor ?? Dgv(child);
                // Only Enter and Backspace get a key-down; every other character is sent as
                // WM_CHAR alone.
                var key = ch == '\r' ? Keys.Enter : ch == '\b' ? Keys.Back : Keys.None;
                if (key != Keys.None)
                {
                    var down = Message.Create(c.Handle, 0x100, (IntPtr)key, IntPtr.Zero);   // WM_KEYDOWN
                    // A true result means the control handled the key during preprocessing, so
                    // WndProc is skipped for it, as the normal message loop would do.
                    if (c.PreProcessMessage(ref down)) continue;
                    WndProc.Invoke(c, new object[] { down });
                }
                // Enter sends no WM_CHAR, while Backspace sends both messages, as a real keypress
                // would.
                if (ch != '\r') WndProc.Invoke(c, new object[] { Message.Create(c.Handle, 0x102, (IntPtr)ch, IntPtr.Zero) });   // WM_CHAR
            }
            Pump();
        }

        /// <summary>Types into the 金額 cell of a row.</summary>
        static void Amount(Form child, int row, string keys)
        {
            var v = View(child);
            // The column is set before the row so that focus lands on the amount cell of the given
            // row.
            v.FocusedColumn = v.Columns["表示金額"];
            v.FocusedRowHandle = row;
            Type(child, keys);
        }

        static KoujihiUchiwakeMeisaiInfo Row(Form child, int row) => (KoujihiUchiwakeMeisaiInfo)View(child).GetRow(row);

        [Fact]
        public void TypedAmountsAreTakenAndRolledUpInTsumiageMode()
        {
            Lay();
            using (var main = NewMain())
            {
                var child = Open(main, Zip(EntryName, Aes(Xml(SampleRows()))));
                // The letter 'a' is not taken and Backspace removes the 3, which leaves 124; Enter
                // commits it and moves focus to row 6.
                Amount(child, 5, "12a3\b4\r");
                Assert.Equal(new object[] { 124m, "124", true }, new object[] { Row(child, 5).金額, Row(child, 5).表示金額, Row(child, 5).金額入力済みフラグ });
                Assert.True(child.入力制御.編集フラグ);
                Assert.Equal(6, View(child).FocusedRowHandle);
                // Sixteen digits are typed but only the first fourteen are kept.
                Type(child, "1234567890123456\r");
                Assert.Equal("12345678901234", Row(child, 6).表示金額);
                Assert.Equal(7, View(child).FocusedRowHandle);
                Assert.Empty(Messages);
            }
            Lay(dinpedit: "1");
            using (var main = NewMain())
            {
                var child = Open(main, Zip(EntryName, Aes(Xml(SampleRows()))));
                // Typing here must not open an editor, so nothing is entered on this row.
                Amount(child, 4, "9");   // 直接工事費 sums its rows: no input
                Assert.Null(View(child).ActiveEditor);
                Amount(child, 5, "100\r");
                Assert.Equal(6, View(child).FocusedRowHandle);
                Type(child, "20\r");
                Amount(child, 7, "3\r");
                // In this mode rows 5 to 7 hold 100, 20 and 3, and each parent row shows their
                // sum: 100 + 20 + 3 = 123 in rows 4, 2 and 0.
                Assert.Equal(new[] { "123", "", "123", "", "123", "100", "20", "3" }, Enumerable.Range(0, 8).Select(r => Row(child, r).表示金額));
                Assert.Equal(Color.Black, KingakuStyle(child, 5).ForeColor);
                Assert.Empty(Messages);
            }
        }

        static void Click(Form main, string item) { Field<BarButtonItem>(main, item).PerformClick(); Pump(); }

        /// <summary>Opens the ZIP in a new main window in the given mode; what the editor shows, then closed.</summary>
        static object[] Reopen(string zip, string dinpedit)
        {
            // Closing must raise no question, which shows that the reopened file counts as
            // unedited.
            Lay(dinpedit: dinpedit);
            using (var main = NewMain())
            {
                var child = Open(main, zip);
                var shown = new object[] { child.入力制御.暗号化方式, Field<TextEdit>(child, "textEdtCompanyName").Text, Field<TextEdit>(child, "textEdtSoftName").Text,
                    Field<RadioGroup>(child, "radioGrpSekiHouhou").SelectedIndex, string.Join(",", Enumerable.Range(0, 8).Select(r => Row(child, r).表示金額)) };
                Click(main, "barItemFileSubClose");
                Assert.Empty(Messages);
                return shown;
            }
        }

        [Theory]
        [InlineData(暗号化方式.Aes, "0", "123,,0,,123,100,20,3", "123,,0,,123,100,20,3")]
        [InlineData(暗号化方式.R3U, "1", ",,123,,,100,20,3", "123,,123,,123,100,20,3")]   // the rolled-up totals were not entered
        public void SavedFileReopensWithItsAmountsAndBasicInfo(暗号化方式 scheme, string dinpedit, string normal, string tsumiage)
        {
            Lay(dinpedit: dinpedit);
            var xml = Xml(SampleRows());
            // The scheme chosen here must come back unchanged when the file is reopened.
            var zip = Zip(EntryName, scheme == 暗号化方式.Aes ? Aes(xml) : R3u(xml));
            using (var main = NewMain())
            {
                var child = Open(main, zip);
                // In mode "0" the parent rows take input, so rows 0 and 4 are typed here; in mode
                // "1" they are left empty.
                if (dinpedit == "0") Amount(child, 0, "123\r");
                // Each Enter moves down one row, so this fills rows 5, 6 and 7 in turn.
                Amount(child, 5, "100\r20\r3\r");
                if (dinpedit == "0") Amount(child, 4, "123\r");
                Field<TextEdit>(child, "textEdtCompanyName").Text = "新建設";
                // Selecting index 0 must enable the software-name box, which is asserted next.
                Field<RadioGroup>(child, "radioGrpSekiHouhou").SelectedIndex = 0;   // 市販ソフト
                Assert.True(Field<TextEdit>(child, "textEdtSoftName").Enabled);
                Field<TextEdit>(child, "textEdtSoftName").Text = "積算ソフトB";
                Click(main, "barItemFileSubSave");
                Assert.Equal(new[] { "正常に終了しました。" }, Messages);
                // A successful save clears the edit flag.
                Assert.False(child.入力制御.編集フラグ);
                Click(main, "barItemFileSubClose");
                Assert.Equal(new[] { true, false, false, false }, Menus(main));
            }
            // In the R3U case rows 0 and 4 were never typed: a normal-mode reopen shows them
            // empty, while a tsumiage reopen shows them rolled up to 123.
            Assert.Equal(new object[] { scheme, "新建設", "積算ソフトB", 0, normal }, Reopen(zip, "0"));
            Assert.Equal(new object[] { scheme, "新建設", "積算ソフトB", 0, tsumiage }, Reopen(zip, "1"));
            // No files with this prefix may remain in Tmp after the saves and reopens.
            Assert.Empty(System.IO.Directory.GetFiles(Tmp, "000000000000000001_*"));
        }

        [Theory]
        [InlineData("<CompanyName>テスト建設</CompanyName>", "")]
        [InlineData("<SysazaPattern>2</SysazaPattern>", "")]
        [InlineData("<SysazaPattern>2<", "<SysazaPattern>1<")]   // 市販ソフト without ソフト名
        public void MissingBasicInfoStopsTheSave(string from, string to)
        {
            Lay();
            // The XML is decoded as Shift-JIS and edited as text, then encrypted, so each case
            // loads a file that lacks one piece of basic information.
            var zip = Zip(EntryName, Aes(SJis.GetBytes(SJis.GetString(Xml(SampleRows())).Replace(from, to))));
            var before = System.IO.File.ReadAllBytes(zip);
            using (var main = NewMain())
            {
                Open(main, zip);
                Click(main, "barItemFileSubSave");
                Assert.Equal(new[] { "基本情報に未設定項目が存在します。" }, Messages);
                // The file bytes are unchanged, so the save stopped before anything was written.
                Assert.Equal(before, System.IO.File.ReadAllBytes(zip));
            }
        }

        [Fact]
        public void MissingAmountsAskBeforeSaving()
        {
            Lay();
            var zip = Zip(EntryName, Aes(Xml(SampleRows())));
            var before = System.IO.File.ReadAllBytes(zip);
            using (var main = NewMain())
            {
                var child = Open(main, zip);
                // Only row 5 gets an amount, so other rows are still missing one when saving.
                Amount(child, 5, "100\r");
                // Answering No to the question leaves the file, the edit flag and the menu state
                // as they were.
                Answers.Enqueue(DialogResult.No);
                Click(main, "barItemFileSubSave");
                Assert.Equal(new[] { "金額に未設定項目が存在します。このまま保存しますか？" }, Messages);
                Assert.Equal(before, System.IO.File.ReadAllBytes(zip));
                Assert.True(child.入力制御.編集フラグ);
                Assert.Equal(new[] { false, true, true, true }, Menus(main));
                // The second attempt answers Yes, so the save proceeds despite the missing
                // amounts.
                Answers.Enqueue(DialogResult.Yes);
                Click(main, "barItemFileSubSave");
                Assert.Equal("正常に終了しました。", Messages.Last());
                Assert.NotEqual(before, System.IO.File.ReadAllBytes(zip));
            }
        }

        [Fact]
        public void ClosingWithUnsavedEditsAsksYesNoCancel()
        {
            Lay();
            var zip = Zip(EntryName, Aes(Xml(SampleRows())));
            var before = System.IO.File.ReadAllBytes(zip);
            const string question = "このデータは編集されています。\r\n保存しますか？";
            using (var main = NewMain())
            {
                var child = Open(main, zip);
                Field<TextEdit>(child, "textEdtCompanyName").Text = "新建設";
                // Cancel keeps the child open and its edits unsaved.
                Answers.Enqueue(DialogResult.Cancel);
                Click(main, "barItemFileSubClose");
                Assert.Equal(new[] { question }, Messages);
                Assert.True(child.Visible);
                Assert.Equal(new[] { false, true, true, true }, Menus(main));
                // No closes the child and discards the edit, which leaves the file bytes
                // unchanged.
                Answers.Enqueue(DialogResult.No);
                Click(main, "barItemFileSubClose");
                Assert.True(child.IsDisposed);
                Assert.Equal(new[] { true, false, false, false }, Menus(main));
                Assert.Equal(before, System.IO.File.ReadAllBytes(zip));
                child = Open(main, zip);
                Field<TextEdit>(child, "textEdtCompanyName").Text = "新建設";
                // Yes saves and then closes; the Reopen below confirms that the company name was
                // written.
                Answers.Enqueue(DialogResult.Yes);
                Click(main, "barItemFileSubClose");
                Assert.True(child.IsDisposed);
                // Each of the three close attempts asked the same question once.
                Assert.Equal(new[] { question, question, question }, Messages);
            }
            Assert.Equal("新建設", Reopen(zip, "0")[1]);
        }

        [Fact]
        public void DoubleClickOnHyojiFoldsAndUnfoldsTheRowsBelow()
        {
            Lay();
            var rows = SampleRows().Take(3).ToList();
            rows.Add(new Row(7, 8, 5, 1, "B0行"));
            rows.Add(new Row(9, 9, 7, 1, "B1行a"));
            rows.Add(new Row(11, 9, 7, 1, "B1行b"));
            rows.Add(new Row(13, 8, 5, 1, "B0行2"));
            using (var main = NewMain())
            {
                var child = Open(main, Zip(EntryName, Aes(Xml(rows))));
                // OnCellDoubleClick is protected, so it is called by reflection with column index
                // 0 and the focused row.
                var onCellDoubleClick = typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic);
                Action<int> doubleClick = row =>
                {
                    View(child).FocusedColumn = View(child).Columns["表示"];
                    View(child).FocusedRowHandle = row;
                    onCellDoubleClick.Invoke(Dgv(child), new object[] { new DataGridViewCellEventArgs(0, row) });
                    Pump();
                };
                doubleClick(4);   // 直接工事費: a level that does not fold
                Assert.Equal(9, View(child).RowCount);
                // Folding row 5 hides the two rows below it, so the grid drops from 9 rows to 7,
                // row 5 shows the ◆ mark, and "B0行2" moves up to row 6.
                doubleClick(5);
                Assert.Equal(new[] { "", "", "", "", "", "◆", "" }, Column(child, "表示"));
                Assert.Equal("B0行2", Row(child, 6).名称);
                // A second double-click unfolds the rows, which restores 9 rows and clears the
                // mark.
                doubleClick(5);
                Assert.Equal(9, View(child).RowCount);
                Assert.Equal("", Row(child, 5).表示);
                Assert.Empty(Messages);
            }
        }
    }
}
