using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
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
        static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>Keys as the user types them on the grid: to the open in-place editor, else to the grid ('\b' Backspace, '\r' Enter).</summary>
        static void Type(Form child, string keys)
        {
            foreach (var ch in keys)
            {
                Control c = (Control)View(child).ActiveEditor ?? Dgv(child);
                var key = ch == '\r' ? Keys.Enter : ch == '\b' ? Keys.Back : Keys.None;
                if (key != Keys.None)
                {
                    var down = Message.Create(c.Handle, 0x100, (IntPtr)key, IntPtr.Zero);   // WM_KEYDOWN
                    if (c.PreProcessMessage(ref down)) continue;
                    WndProc.Invoke(c, new object[] { down });
                }
                if (ch != '\r') WndProc.Invoke(c, new object[] { Message.Create(c.Handle, 0x102, (IntPtr)ch, IntPtr.Zero) });   // WM_CHAR
            }
            Pump();
        }

        /// <summary>Types into the 金額 cell of a row.</summary>
        static void Amount(Form child, int row, string keys)
        {
            var v = View(child);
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
                Amount(child, 5, "12a3\b4\r");
                Assert.Equal(new object[] { 124m, "124", true }, new object[] { Row(child, 5).金額, Row(child, 5).表示金額, Row(child, 5).金額入力済みフラグ });
                Assert.True(child.入力制御.編集フラグ);
                Assert.Equal(6, View(child).FocusedRowHandle);
                Type(child, "1234567890123456\r");
                Assert.Equal("12345678901234", Row(child, 6).表示金額);
                Assert.Equal(7, View(child).FocusedRowHandle);
                Assert.Empty(Messages);
            }
            Lay(dinpedit: "1");
            using (var main = NewMain())
            {
                var child = Open(main, Zip(EntryName, Aes(Xml(SampleRows()))));
                Amount(child, 4, "9");   // 直接工事費 sums its rows: no input
                Assert.Null(View(child).ActiveEditor);
                Amount(child, 5, "100\r");
                Assert.Equal(6, View(child).FocusedRowHandle);
                Type(child, "20\r");
                Amount(child, 7, "3\r");
                Assert.Equal(new[] { "123", "", "123", "", "123", "100", "20", "3" }, Enumerable.Range(0, 8).Select(r => Row(child, r).表示金額));
                Assert.Equal(Color.Black, KingakuStyle(child, 5).ForeColor);
                Assert.Empty(Messages);
            }
        }
    }
}
