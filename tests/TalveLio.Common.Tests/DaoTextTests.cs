/*
 * Exercises DaoText on table 715 against the PostgreSQL fixture. Export writes the rows as
 * tab-separated lines, import loads such lines back, and marker lines decide whether the table is
 * cleared first, added to, or emptied. Each test instance opens area 1 for 2024, recreates the
 * table and works in its own temp folder. Dispose drops the table, closes the area and deletes
 * that folder. Results are checked through file names, raw lines read by Lines, and table rows
 * read by Rows.
 */
using System;
using System.IO;
using System.Linq;
using TalveLio.Common.DaoBase;
using Xunit;

namespace TalveLio.Common.Tests
{
    /// <summary>
    /// The text DAO (DaoText) on the shipped environment all-server: table 715 (CTL_DataBaseKanriTable2) written
    /// to CTL_DataBaseKanri.csv (tab-separated, Shift-JIS), zipped into .bdt, and read back. DaoText calls
    /// Application.DoEvents: under Mono these tests need a display (Xvfb).
    /// </summary>
    [Collection("lib")]
    public class DaoTextTests : IClassFixture<PgStart>, IDisposable
    {
        private readonly DbManager mMgr;
        private readonly Area mArea;
        private readonly CTL_DataBaseKanriTable2 mTbl;
        /// <summary>
        /// A new Guid per instance keeps each test's folder apart.
        /// </summary>
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "daotext_" + Guid.NewGuid().ToString("N"));

        public DaoTextTests(PgStart start)
        {
            mMgr = start.Mgr;
            mArea = new Area("1") { NonDbKyoten = true, NewFlag = true };
            mArea.Open(2024);
            mTbl = new CTL_DataBaseKanriTable2(mArea);
            // Drops a table left by an earlier run so that Create starts empty.
            if (mTbl.IsTable) mTbl.Drop();
            mTbl.Create();
        }

        public void Dispose()
        {
            mTbl.Drop();
            mArea.Close();
            if (Directory.Exists(mDir)) Directory.Delete(mDir, true);
        }

        private static CTL_DataBaseKanriRec2 Rec(short id, string kyoku, string biko)
        {
            return new CTL_DataBaseKanriRec2 { ＩＤ = id, 局コード = kyoku, 事業所コード = "001", 支所コード = "01", サーバタイプ = "1", 備考 = biko };
        }

        /// <summary>The table's rows as "Id 局 備考", by Id.</summary>
        private string[] Rows()
        {
            var rows = new System.Collections.Generic.List<string>();
            using (var rdr = mTbl.DataReader())
            {
                while (rdr.Read())
                {
                    var r = new CTL_DataBaseKanriRec2();
                    // Move copies the reader's current row into the record.
                    mTbl.Move(rdr, r);
                    rows.Add(r.ＩＤ + " " + r.局コード + " " + r.備考);
                }
            }
            // Sorted so that the comparisons do not depend on the reader's order.
            return rows.OrderBy(s => s).ToArray();
        }

        private static string[] Lines(string file)
        {
            // Decodes with DaoEncoding.DefEncoding so the Japanese 備考 compares equal to the
            // inserted text.
            return File.ReadAllLines(file, DaoEncoding.DefEncoding);
        }

        [Fact]
        public void ExportZipsTheRowsAndImportReadsThemBack()
        {
            mTbl.Insert(Rec(1, "01", "一番"));
            mTbl.Insert(Rec(2, "02", "two"));
            var txt = new DaoText(mDir);

            // By default the export is zipped into a .bdt named after the table, and only that
            // file is left in the folder.
            string bdt = txt.DaoExport(mTbl);
            Assert.Equal(mDir + "/CTL_DataBaseKanri.bdt", bdt);
            Assert.Equal(2, txt.Count);
            Assert.Equal(new[] { bdt }, Directory.GetFiles(mDir));
            string csv = txt.UnZip(bdt);                // the text it holds, unzipped into the work folder
            Assert.Equal(txt.WokPath + "/CTL_DataBaseKanri.csv", csv);
            // Fields follow the record order ID, 局コード, 事業所コード, 支所コード, サーバタイプ, a sixth field of 0
            // here, then 備考.
            Assert.Equal(new[] { "1\t01\t001\t01\t1\t0\t一番", "2\t02\t001\t01\t1\t0\ttwo" }, Lines(csv));

            mTbl.Delete(Rec(1, "", ""));
            mTbl.Update(Rec(2, "02", "changed"));
            mTbl.Insert(Rec(3, "03", "three"));
            // The import restores the exported state: row 1 comes back, row 2 reverts, and row 3
            // is gone.
            Assert.Equal(2, txt.DaoImport(mTbl));       // no marker line: the table is cleared first
            Assert.Equal(new[] { "1 01 一番", "2 02 two" }, Rows());
            Assert.Empty(Directory.GetFiles(txt.WokPath));     // the text unzipped for the import is removed

            txt.Dispose();
            // Dispose removes the work folder.
            Assert.False(Directory.Exists(txt.WokPath));
        }

        [Fact]
        public void TextNoCompLeavesTheCsv()
        {
            mTbl.Insert(Rec(1, "01", "一番"));
            Tanmatu tm = mMgr.DbEnv.Tanmatu;
            string debug = tm.DebugString;
            // Appending TEXT_NOCOMP to DebugString makes the export leave a plain .csv. The old
            // value is restored in finally.
            tm.DebugString += " TEXT_NOCOMP";
            try
            {
                var txt = new DaoText(mDir);
                string csv = txt.DaoExport(mTbl);
                Assert.Equal(mDir + "/CTL_DataBaseKanri.csv", csv);
                Assert.Equal(new[] { "1\t01\t001\t01\t1\t0\t一番" }, Lines(csv));

                mTbl.Truncate();
                // A new DaoText with no file name finds the .csv and imports its 1 row.
                Assert.Equal(1, new DaoText(mDir).DaoImport(mTbl));
                Assert.Equal(new[] { "1 01 一番" }, Rows());
            }
            finally
            {
                tm.DebugString = debug;
            }
        }

        [Fact]
        public void AddrMarkerAddsWithoutClearing()
        {
            mTbl.Insert(Rec(1, "01", "one"));
            var txt = new DaoText(mDir) { OverrideMode = true };
            // With OverrideMode set, the file starts with the ADDR marker line.
            string csv = txt.DaoExport(mTbl, false);
            Assert.Equal(new[] { "$$$_*ADDR*", "1\t01\t001\t01\t1\t0\tone" }, Lines(csv));

            mTbl.Truncate();
            mTbl.Insert(Rec(9, "09", "kept"));
            // Under that marker, row 1 is added and row 9 is kept.
            Assert.Equal(1, new DaoText(mDir).DaoImport(mTbl, "CTL_DataBaseKanri.csv"));
            Assert.Equal(new[] { "1 01 one", "9 09 kept" }, Rows());
        }

        [Fact]
        public void ClearMarkerEmptiesTheTable()
        {
            mTbl.Insert(Rec(1, "01", "one"));
            var txt = new DaoText(mDir);
            // DaoZeroExport writes only the CLEAR marker line.
            string csv = txt.DaoZeroExport(mTbl, "", false);
            Assert.Equal(new[] { "$$$_*CLEAR*" }, Lines(csv));

            var replace = new DaoText(mDir) { OverrideMode = true };     // replacing alone would keep the rows
            Assert.Equal(0, replace.DaoImport(mTbl, "CTL_DataBaseKanri.csv"));
            Assert.Empty(Rows());
        }

        [Fact]
        public void EmptyTableExportsNoFile()
        {
            var txt = new DaoText(mDir);
            // An empty table gives "" and writes no file.
            Assert.Equal("", txt.DaoExport(mTbl));
            Assert.Empty(Directory.GetFiles(mDir));
        }

        [Fact]
        public void MissingImportFileIsRefused()
        {
            var txt = new DaoText(mDir);
            // The default .bdt is absent, so import fails with DAO_00011 naming the expected path.
            var e = Assert.Throws<DaoBaseException>(() => txt.DaoImport(mTbl));
            Assert.Equal("DAO_00011", e.ErrorCode);
            Assert.Contains("ファイル(" + mDir + "/CTL_DataBaseKanri.bdt)が見つかりません。", e.Message);

            // With NotFileReturn set, the same missing file returns 0 instead of throwing.
            txt.NotFileReturn = true;
            Assert.Equal(0, txt.DaoImport(mTbl));
        }

        [Fact]
        public void LineThatIsNoRowIsRefused()
        {
            Directory.CreateDirectory(mDir);
            // The second line has a non-numeric Id and only two fields, so the import stops with
            // DAO_00002.
            File.WriteAllLines(mDir + "/rows.csv", new[] { "1\t01\t001\t01\t1\t0\tone", "x\t02" });
            var e = Assert.Throws<DaoBaseException>(() => new DaoText(mDir).DaoImport(mTbl, "rows.csv"));
            Assert.Equal("DAO_00002", e.ErrorCode);
            Assert.Contains("Import中にエラーが発生", e.Message);
        }
    }
}
