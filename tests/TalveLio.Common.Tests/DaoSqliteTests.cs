/*
 * Runs the shared DAO jobs on local SQLite files through SqliteStart. Before starting with
 * ApplicationType.DevInit, it deletes the SYS and DAT folders and the *.dbf files in the run
 * folder, so each run begins from newly created files. Its own jobs check that a local database
 * reports a Normal site, and how a database file's header looks while closed and while open.
 */
using System.IO;
using System.Text;
using TalveLio.Common.DaoBase;
using Xunit;

namespace TalveLio.Common.Tests
{
    /// <summary>The shipped environment all-local: ApplicationType.DevInit runs it with MachineType 3, on SQLite
    /// files the start creates (the local ones of an earlier run are removed first).</summary>
    public class SqliteStart : DaoStart
    {
        /// <summary>
        /// Clean runs as the base-constructor argument, so the files are removed before DbManager
        /// starts.
        /// </summary>
        public SqliteStart() : base(Clean()) { }

        private static ApplicationType Clean()
        {
            foreach (string dir in new[] { "SYS", "DAT" })
                if (Directory.Exists(Path.Combine(RootPath.Path, dir))) Directory.Delete(Path.Combine(RootPath.Path, dir), true);
            if (Directory.Exists(RootPath.BinRunPath))
                foreach (string f in Directory.GetFiles(RootPath.BinRunPath, "*.dbf")) File.Delete(f);
            return ApplicationType.DevInit;
        }
    }

    [Collection("lib")]
    public class DaoSqliteTests : DaoJobs, IClassFixture<SqliteStart>
    {
        public DaoSqliteTests(SqliteStart start) : base(start) { }

        protected override DbServer Server => DbServer.Local;
        protected override string SysSchema => "MNG_sys";

        /// <summary>
        /// Returns the 16-byte header string and the big-endian 16-bit value after it, which in the
        /// SQLite file format is the page size, for example "SQLite format 3\0|4096".
        /// </summary>
        private static string Header(string file)
        {
            using (var s = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var b = new byte[18];
                s.Read(b, 0, b.Length);
                // Shifting byte 16 up by 8 and OR-ing byte 17 gives 0x10 << 8 | 0x00 = 4096 for
                // the default page size.
                return Encoding.ASCII.GetString(b, 0, 16) + "|" + (b[16] << 8 | b[17]);
            }
        }

        [Fact]
        public void SiteOfALocalDatabaseIsNormal()
        {
            var area = OpenArea();
            area.SetDbInfo("99", "001", "01", "1", 0, "site");   // no table 715 on a local database
            Assert.Equal(DbKyotenType.Normal, DbControlArea.DbKyoten);
            area.Close();
            // Resets the static site state changed by SetDbInfo.
            DbControlArea.Initialize();
        }

        [Fact]
        public void ClosedFileKeepsItsHeaderUnderTheLockMarker()
        {
            // A file outside the manager's databases, so the test controls its whole life.
            string file = RootPath.Path + "/DAT/lock/lock.dbf";
            var ctrl = new DbControl(DbServer.Local);
            ctrl.Create(file);
            ctrl.Open(file);
            ctrl.ExecuteDDL(ctrl.Command("CREATE TABLE t (Id smallint)"));
            Assert.Equal("SQLite format 3\0|4096", Header(file));
            ctrl.Close();                           // closed: the marker over the name, the rest of the header kept
            Assert.Equal("PELVOTIA FORMAT\0|4096", Header(file));
            ctrl.Open(file);                        // opened: the name back
            Assert.Equal("SQLite format 3\0|4096", Header(file));
            // The table created before closing is still present after the header is switched back.
            Assert.True(ctrl.IsTable("t"));
            ctrl.Close();
        }
    }
}
