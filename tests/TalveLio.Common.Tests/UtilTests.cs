/*
 * Unit tests for the utility classes and constant lookups, with no database: CSV building and
 * splitting, Currency formatting, Japanese era and fiscal-month conversion, StringUtil matching,
 * Dataedit file splitting and joining, FileUtil file and folder operations, and name lookups on
 * the Const classes. File tests work under a directory from TestDir.Fresh("util"), taken again for
 * each test because xUnit builds a new class instance per test. Expected values are written out
 * literally, so each assertion also serves as a worked example of the method's output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TalveLio.Common.Const.Base;
using TalveLio.Common.Const.KijyunCommon;
using TalveLio.Common.Const.SysManageCommon;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Util;
using Xunit;

namespace TalveLio.Common.Tests
{
    /// <summary>Util CSV, Currency, DateConvert, StringUtil, Dataedit, FileUtil; Const name lookups.</summary>
    [Collection("lib")]
    public class UtilTests
    {
        /// <summary>
        /// Initialized for each test instance; the Dataedit and FileUtil tests put their files
        /// under it.
        /// </summary>
        readonly string dir = TestDir.Fresh("util");

        [Fact]
        public void CsvLinesAreBuiltQuotedOrPlain()
        {
            var fields = new List<string> { "a,b", "say \"hi\"", "x\r\ny" };
            // Quoted mode wraps each field in quotes, doubles inner quotes and drops the CR LF;
            // plain mode joins the raw text.
            Assert.Equal("\"a,b\",\"say \"\"hi\"\"\",\"xy\"", new CSV(true).CreateCsvString(fields));
            Assert.Equal("a,b,say \"hi\",xy", new CSV(false).CreateCsvString(fields));
            var values = new List<object> { "s", 'c', 12, 3.5m, true, new DateTime(2020, 1, 2), Guid.Empty };
            // Strings, chars, booleans and dates are quoted while 12 and 3.5 are not. The date
            // appears as the current culture's default text.
            Assert.Equal("\"s\",\"c\",12,3.5,\"True\",\"" + new DateTime(2020, 1, 2) + "\", ", new CSV(true).CreateCsvString(values));
        }

        [Fact]
        public void CsvLinesSplitIntoFields()
        {
            // Spaces outside quotes are trimmed, doubled quotes become one, and the empty field
            // between two commas is kept.
            Assert.Equal(new[] { "a,b", "say \"hi\"", "", "3" }, new CSV(true).SplitCsvString("  \"a,b\",\"say \"\"hi\"\"\",,3 "));
            // A space after a closing quote is ignored.
            Assert.Equal(new[] { "abc", "x" }, new CSV(true).SplitCsvString("\"abc\" ,x"));
            // Without quote handling every comma splits, and the quote characters themselves are
            // removed.
            Assert.Equal(new[] { "a", "b", "c" }, new CSV(false).SplitCsvString("\"a,b\",c"));
        }

        [Fact]
        public void CurrencyTruncatesToTheDecimalsAndGroupsThousands()
        {
            var c = new Currency();
            // With one argument the value is cut to whole units and grouped by thousands: the .891
            // is dropped, not rounded.
            Assert.Equal("1,234,567", c.str(1234567.891m));
            // Truncation goes toward zero, so -1234.999 at 2 decimals gives -1,234.99.
            Assert.Equal("-1,234.99", c.str(-1234.999m, 2));
            // The last argument false turns grouping off.
            Assert.Equal("1234.5", c.str(1234.5m, 1, 0, false));
            // Short values are padded with zeros to the requested 3 decimals.
            Assert.Equal("-0.250", c.str(-0.25m, 3));
            // A negative decimal count gives no decimals: 1.25 becomes "1".
            Assert.Equal("1", c.str(1.25m, -1));
            // Asked for 20 decimals, the output stops at 14.
            Assert.Equal("0.12345678901234", c.str(0.123456789012345678m, 20));
        }

        [Fact]
        public void WesternYearsTurnIntoTheEraOfTheirFiscalYear()
        {
            // Years are named by the era of their fiscal year, which starts in April. 2019 stays
            // 平成31 because its fiscal year began before 令和, the first year of an era is written 元,
            // and 0 passes through as "0".
            Assert.Equal(new[] { "0", "平成元", "平成31", "令和2" }, new short[] { 0, 1989, 2019, 2020 }.Select(y => DateConvert.ADtoJP(y)));
            Assert.Throws<ArgumentOutOfRangeException>(() => DateConvert.ADtoJP((short)-1));
            // Assert.Throws needs the exact type, so "" must raise ArgumentException itself. The
            // message is the framework's Japanese text, so this line depends on a Japanese UI
            // culture.
            Assert.StartsWith("Null または空の文字列を使用できません。", Assert.Throws<ArgumentException>(() => DateConvert.ADtoJP("")).Message);
            string gengo = "x", nen = "";
            // "0" clears gengo and sets nen to "0".
            DateConvert.ADtoJP("0", ref gengo, ref nen);
            Assert.Equal("/0", gengo + "/" + nen);
            DateConvert.ADtoJP((short)1989, ref gengo, ref nen);
            Assert.Equal("平成/元", gengo + "/" + nen);
            // A DateTime uses the actual day: 1 May 2019 falls in 令和, written with zero-padded
            // two-digit year, month and day, while 30 April 2019 is still 平成.
            Assert.Equal("令和01年05月01日", DateConvert.ADtoJP(new DateTime(2019, 5, 1)));
            Assert.Equal("平成", DateConvert.GetGengo(new DateTime(2019, 4, 30)));
        }

        [Fact]
        public void EraYearsTurnBackIntoWesternYears()
        {
            // The reverse accepts 元 for year 1, so 平成 元 gives 1989.
            Assert.Equal("2019", DateConvert.JPtoAD("平成", "31"));
            Assert.Equal("1989", DateConvert.JPtoAD("平成", "元"));
            // An unknown era raises MainException with code CPUT_0001 and a Japanese message.
            var e = Assert.Throws<MainException>(() => DateConvert.JPtoAD("未知", "2"));
            Assert.Equal("CPUT_0001/西暦への変換に失敗しました。", e.ErrorCode + "/" + e.Message);
            // An empty year raises ArgumentException rather than MainException.
            Assert.Throws<ArgumentException>(() => DateConvert.JPtoAD("令和", ""));
        }

        [Fact]
        public void FiscalMonthsThirteenToFifteenAreJanuaryToMarchOfTheNextYear()
        {
            short y = 2023, m = 14;
            // Fiscal months 13 to 15 map to January to March of the next calendar year, so fiscal
            // 2023 month 14 becomes 2024/2, and NenToNendo turns it back.
            DateConvert.NendoToNen(ref y, ref m);
            Assert.Equal("2024/2", y + "/" + m);
            DateConvert.NenToNendo(ref y, ref m);
            Assert.Equal("2023/14", y + "/" + m);
            y = 2023; m = 12;
            DateConvert.NendoToNen(ref y, ref m);
            // Month 12 stays in the same year both ways.
            DateConvert.NenToNendo(ref y, ref m);
            Assert.Equal("2023/12", y + "/" + m);
            m = 16;
            // Month 16 is outside the range, and both values are set to 0.
            DateConvert.NendoToNen(ref y, ref m);
            Assert.Equal("0/0", y + "/" + m);
            string sy = "2024", sm = "x";
            // The string overload rejects a non-numeric month with CPUT_0001.
            Assert.Equal("CPUT_0001", Assert.Throws<MainException>(() => DateConvert.NenToNendo(ref sy, ref sm)).ErrorCode);
        }

        [Fact]
        public void StringUtilIgnoresCaseKanaTypeAndWidth()
        {
            // Returns true when the second string occurs in the first after folding case,
            // hiragana/katakana and full/half width, as with "abcｶﾅ" inside "xＡＢＣカナx".
            Assert.True(StringUtil.CompareString("xＡＢＣカナx", "abcｶﾅ"));
            Assert.True(StringUtil.CompareString("ひらがな", "ヒラ"));
            Assert.False(StringUtil.CompareString("abc", "abd"));
            // A null first argument gives false rather than an exception.
            Assert.False(StringUtil.CompareString(null, "a"));
        }

        [Fact]
        public void DataeditSplitsAFileIntoPartsAndJoinsThemBack()
        {
            var data = Enumerable.Range(0, 70 * 1024).Select(i => (byte)i).ToArray();
            string file = Path.Combine(dir, "data.bin");
            File.WriteAllBytes(file, data);
            var edit = new Dataedit { OutPath = Path.Combine(dir, "parts") };
            Directory.CreateDirectory(edit.OutPath);
            // With the default BufferProperty a 70 KiB file splits into 30 KiB parts: 30720 +
            // 30720 + 10240 bytes.
            List<string> parts = edit.DivisionFile(file, new BufferProperty());
            Assert.Equal(new long[] { 30720, 30720, 10240 }, parts.Select(p => new FileInfo(p).Length));
            // Parts are named after the source file with a three-digit .Div suffix.
            Assert.Equal("data.bin.Div003", Path.GetFileName(parts[2]));

            string joined = Path.Combine(dir, "joined.bin");
            var time = new DateTime(2021, 3, 4, 5, 6, 8);
            // UnionFile joins the parts in order into joined.bin, checks the total length and sets
            // the last-write time.
            Assert.True(edit.UnionFile(edit.OutPath, joined, time, data.Length));
            Assert.Equal(data, File.ReadAllBytes(joined));
            Assert.Equal(time, File.GetLastWriteTime(joined));
            // A length one byte off makes the join report false.
            Assert.False(edit.UnionFile(edit.OutPath, joined, DateTime.MaxValue, data.Length + 1));
        }

        [Fact]
        public void DataeditJoinsMoreThan999PartsInOrder()
        {
            var data = Enumerable.Range(0, 1001).Select(i => (byte)i).ToArray();
            string file = Path.Combine(dir, "many.bin");
            File.WriteAllBytes(file, data);
            var edit = new Dataedit { OutPath = Path.Combine(dir, "many") };
            Directory.CreateDirectory(edit.OutPath);
            // BufferProperty(16, 1) gives 1-byte parts here, so 1001 bytes make 1001 parts, more
            // than three digits can number.
            Assert.Equal(1001, edit.DivisionFile(file, new BufferProperty(16, 1)).Count);
            string joined = Path.Combine(dir, "many.joined");
            // The joined bytes match the source only if the parts past 999 are taken in numeric
            // order.
            Assert.True(edit.UnionFile(edit.OutPath, joined, DateTime.MaxValue, data.Length));
            Assert.Equal(data, File.ReadAllBytes(joined));
        }

        [Fact]
        public void DataeditCopiesAFileSmallerThanOnePart()
        {
            string file = Path.Combine(dir, "small.txt");
            File.WriteAllText(file, "small");
            var edit = new Dataedit { OutPath = Path.Combine(dir, "parts") };
            Directory.CreateDirectory(edit.OutPath);
            // A file smaller than one part is copied whole under its own name and is the only
            // entry returned.
            string copy = edit.DivisionFile(file, new BufferProperty()).Single();
            Assert.Equal(Path.Combine(edit.OutPath, "small.txt"), copy);
            Directory.CreateDirectory(Path.Combine(dir, "back"));
            // UnionFile restores the file from that single copy; 5 is its byte length.
            Assert.True(edit.UnionFile(edit.OutPath, Path.Combine(dir, "back", "small.txt"), DateTime.MaxValue, 5));
            Assert.Equal("small", File.ReadAllText(Path.Combine(dir, "back", "small.txt")));
        }

        [Fact]
        public void FileUtilCreatesCopiesRenamesAndDeletes()
        {
            string a = Path.Combine(dir, "d", "a.txt"), b = Path.Combine(dir, "e", "b.txt");
            // CreateFile makes the missing folder d, and the CopyFile below makes e the same way.
            FileUtil.CreateFile(a, "あ");
            FileUtil.CopyFile(a, b);
            FileUtil.RenameFile(b, b + ".old");
            Assert.Equal("あ", File.ReadAllText(b + ".old"));
            Assert.False(FileUtil.IsExistFile(b));
            FileUtil.DeleteFile(b + ".old");
            // Deleting a file that is already gone raises nothing by default; with false it throws
            // CPUT_0002.
            FileUtil.DeleteFile(b + ".old");
            Assert.Equal("CPUT_0002", Assert.Throws<MainException>(() => FileUtil.DeleteFile(b, false)).ErrorCode);
            // Renaming a file onto itself, renaming a missing file, copying into a missing folder
            // with false, and creating a folder under a file each throw MainException.
            Assert.Throws<MainException>(() => FileUtil.RenameFile(a, a));
            Assert.Throws<MainException>(() => FileUtil.RenameFile(b, b + ".new"));
            Assert.Throws<MainException>(() => FileUtil.CopyFile(a, Path.Combine(dir, "none", "c.txt"), false));
            Assert.Throws<MainException>(() => FileUtil.CreateDirectory(Path.Combine(a, "sub")));
            // CorrectFileName replaces "/" with a space.
            Assert.Equal("a b", FileUtil.CorrectFileName("a/b"));
        }

        [Fact]
        public void FileUtilFolderOperations()
        {
            string d = Path.Combine(dir, "d"), e = Path.Combine(dir, "e");
            FileUtil.CreateFile(Path.Combine(d, "sub", "x.txt"), "new");
            FileUtil.CreateFile(Path.Combine(e, "sub", "x.txt"), "kept");
            // With false an existing target file is kept; with true it is overwritten.
            FileUtil.CopyDirectory(d, e, false);
            Assert.Equal("kept", File.ReadAllText(Path.Combine(e, "sub", "x.txt")));
            FileUtil.CopyDirectory(d, e, true);
            Assert.Equal("new", File.ReadAllText(Path.Combine(e, "sub", "x.txt")));

            // Renaming onto an existing folder returns false, or throws when the third argument is
            // true.
            Assert.False(FileUtil.RenameDirectory(d, e));
            Assert.Throws<MainException>(() => FileUtil.RenameDirectory(d, e, true));
            // A missing source with both flags false returns false instead of throwing.
            Assert.False(FileUtil.RenameDirectory(d + "x", e + "x", false, false));
            Assert.True(FileUtil.RenameDirectory(d, d + "2"));
            Assert.False(FileUtil.IsActiveDirectory(d + "2"));
            Assert.True(FileUtil.IsExistDirectory(d + "2"));

            FileUtil.DeleteDirectory(e);
            Assert.False(Directory.Exists(e));
            // Deleting the folder a second time, after it is gone, raises nothing.
            FileUtil.DeleteDirectory(e);
        }

        [Fact]
        public void ConstNamesAreLookedUpByValue()
        {
            // Each lookup maps a constant's value to its name. Unknown values give a fixed message
            // for MenuId and "" for 領域区分 and 改訂区分.
            Assert.Equal("工事費内訳書作成ツール", MenuId.GetName(MenuId.工事費内訳書作成ツール));
            Assert.Equal("該当するメニューIDがありません。", MenuId.GetName(-1));
            Assert.Equal(new[] { "実行領域", "", "一時ファイル領域_送信" },
                new[] { 領域区分.領域名称("A"), 領域区分.領域名称("?"), 領域区分.領域名称(領域区分.一時ファイル領域_送信) });
            Assert.Equal(new[] { "廃止", "" }, new[] { 改訂区分.GetName("9"), 改訂区分.GetName("?") });
            Assert.Equal("ユーティリティ", トレースログＩＤ.GetName(5));
            Assert.Equal(new[] { "インデックス", "アカウント", "変換データ" }, new short[] { 7, 9, 13 }.Select(データ分類.データ分類名称));
            const string type = "TalveLio.Common.Const.SysManageCommon.データ分類";
            // ConstName resolves the class from its full type name; GetList maps each short value
            // to its name.
            Assert.Equal("施工単価", ConstName.GetName(6, type));
            Assert.Equal("外部連動データ", ConstName.GetList(type)[(short)16]);
            // An unknown type name throws Exception itself, the exact type Assert.Throws requires.
            Assert.Throws<Exception>(() => ConstName.GetName(1, "No.Such.Type"));
            Assert.Equal(new[] { "計算式型", "" }, new[] { 条件種別.GetName(条件種別.計算式型), 条件種別.GetName(0) });
            Assert.Equal("国営版 開発環境", AWS接続ドメイン.GetName(99));
        }
    }
}
