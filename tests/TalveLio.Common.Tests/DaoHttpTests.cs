/*
 * Runs the DAO layer end to end over HTTP. The HttpStart fixture launches the DAO service process,
 * turns on WebServerConnect for the terminal and then starts the process-wide DbManager, so its
 * Npgsql servers come up as DbSystem.Http. DaoHttpTests shares that one manager across its tests
 * and reaches the server control through it for plain SQL, readers, data adapters, transactions
 * and the table mapping of an Area. Transactions are queued on the client and sent as one batch on
 * Commit, which the transaction tests rely on. Failure cases check the error codes and messages
 * carried back from PostgreSQL and from a refused login.
 */
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using DaoHttpService;
using TalveLio.Common.DaoAdapter;
using TalveLio.Common.DaoBase;
using Xunit;

namespace TalveLio.Common.Tests
{
    /// <summary>
    /// The shipped environment all-server with the terminal setting WebServerConnect on: every Npgsql server becomes
    /// DbSystem.Http, reached through the stand-in of the HTTP DAO service (stubs/DaoHttpService, started here as a
    /// process), which runs the SQL on the PostgreSQL set up by .ci/run.
    /// </summary>
    public sealed class HttpStart : IDisposable
    {
        public readonly DbManager Mgr;
        /// <summary>
        /// Field initializers run before the constructor body, so the service process is already up
        /// when the manager below connects to it.
        /// </summary>
        private readonly ServiceProcess _service = ServiceProcess.Start();

        public HttpStart()
        {
            // Ends any manager left by an earlier fixture, since the manager is a process
            // singleton and the HTTP setting must be in place when it starts.
            DbManager.End();
            // Set on the terminal instance before GetInstance, because the servers are switched to
            // HTTP when the manager starts.
            Tanmatu.GetInstance(ApplicationType.Normal).WebServerConnect = true;
            Mgr = DbManager.GetInstance("", ApplicationType.Normal);
        }

        public void Dispose()
        {
            // The manager is ended first, while the service it talks to is still running.
            DbManager.End();
            _service.Dispose();
        }
    }

    /// <summary>
    /// The "lib" collection keeps these tests from running in parallel with other classes in that
    /// collection, which matters because they all share the singleton manager.
    /// </summary>
    [Collection("lib")]
    public class DaoHttpTests : IClassFixture<HttpStart>
    {
        /// <summary>
        /// Read from the bin cnf folder; WrongHashIsRefused copies it with a changed hash key.
        /// </summary>
        private const string SetupFile = "TalveLio.Common.HttpConnect.dat";
        private readonly DbManager Mgr;

        public DaoHttpTests(HttpStart start)
        {
            Mgr = start.Mgr;
        }

        /// <summary>
        /// Looked up on each use, so every test works on the control the manager holds for
        /// DbServer.Server.
        /// </summary>
        private DbControl Ctrl => Mgr.GetCtrl(DbServer.Server);

        /// <summary>
        /// StartSwitchesTheServersToHttp pins this prefix to ":@" for HTTP, so the SQL below is
        /// built with it instead of a literal "@".
        /// </summary>
        private string P => Ctrl.ParamSign;

        /// <summary>
        /// Recreates sys.&lt;name&gt; from scratch. The columns run from smallint to bytea, so one
        /// row exercises each typed getter.
        /// </summary>
        private string NewTable(string name)
        {
            string table = "sys." + name;
            Ctrl.ExecuteDDL(Ctrl.Command("DROP TABLE IF EXISTS " + table));
            Ctrl.ExecuteDDL(Ctrl.Command("CREATE TABLE " + table + " (Id smallint PRIMARY KEY, N integer, L bigint,"
                + " Amount numeric(10,2), Name varchar(20), Ymd char(8), D timestamp, B bytea)"));
            return table;
        }

        /// <summary>
        /// Only builds the insert and leaves execution to the caller, so inside a transaction the
        /// command is queued rather than run.
        /// </summary>
        private CommandAdapter Insert(string table, short id, string name)
        {
            var cmd = Ctrl.Command("INSERT INTO " + table + " (Id, Name) VALUES (" + P + "Id, " + P + "Name)");
            Ctrl.AddParam(cmd, P + "Id", id);
            Ctrl.AddParam(cmd, P + "Name", name);
            return cmd;
        }

        [Fact]
        public void StartSwitchesTheServersToHttp()
        {
            // An empty ErrMsg means the start reported no error.
            Assert.Equal("", Mgr.ErrMsg);
            Assert.Equal(DbSystem.Http, Ctrl.DbSystem);
            Assert.Equal(":@", P);
            Assert.True(Ctrl.IsOpen());
        }

        [Fact]
        public void ParametersNonQueryAndReader()
        {
            string table = NewTable("http_plain");
            Assert.True(Ctrl.IsTable(table));
            var cmd = Ctrl.Command("INSERT INTO " + table + " VALUES (" + P + "Id, " + P + "N, " + P + "L, " + P + "Amount, "
                + P + "Name, " + P + "Ymd, " + P + "D, " + P + "B)");
            Ctrl.AddParam(cmd, P + "Id", (short)1);
            Ctrl.AddParam(cmd, P + "N", 7);
            Ctrl.AddParam(cmd, P + "L", 9000000000L);
            Ctrl.AddParam(cmd, P + "Amount", 12.5m);
            Ctrl.AddParam(cmd, P + "Name", DBNull.Value);
            Ctrl.AddParam(cmd, P + "Ymd", "20240401");
            Ctrl.AddParam(cmd, P + "D", new DateTime(2024, 4, 1, 9, 30, 0));
            Ctrl.AddParam(cmd, P + "B", new byte[] { 1, 2, 3 });
            Assert.Equal(1, Ctrl.ExecuteNonQuery(cmd));
            Assert.Equal(1, Ctrl.ExecuteNonQuery(Insert(table, 2, "two")));

            using (var rdr = Ctrl.ExecuteReader(Ctrl.Command("SELECT Id, N, L, Amount, Name, Ymd, D, B FROM " + table + " ORDER BY Id")))
            {
                // The GetField* calls read from Ctrl.DReader, so the reader is attached here and
                // detached before it is disposed.
                Ctrl.DReader = rdr;
                Assert.True(rdr.Read());
                // Row 1: the DBNull Name comes back as "", and GetFieldDate returns the char(8)
                // Ymd as its string "20240401".
                Assert.Equal(new object[] { (short)1, 7, 9000000000L, 12.5m, "", "20240401", new DateTime(2024, 4, 1, 9, 30, 0), new byte[] { 1, 2, 3 } },
                    new object[] { Ctrl.GetFieldShort(0, "Id"), Ctrl.GetFieldInt(1, "N"), Ctrl.GetFieldLong(2, "L"), Ctrl.GetFieldDecimal(3, "Amount"),
                        Ctrl.GetFieldString(4, "Name"), Ctrl.GetFieldDate(5, "Ymd"), Ctrl.GetFieldTimestamp(6, "D"), Ctrl.GetFieldBytea(7, "B") });
                Assert.Equal("", Ctrl.GetFieldObj(4, "Name"));
                // Row 2 came from Insert, with only Id and Name set.
                Assert.True(rdr.Read());
                Assert.Equal("two", Ctrl.GetFieldString(4, "Name"));
                Assert.False(rdr.Read());
                Ctrl.DReader = null;
            }
            var dt = new DataTable();
            // The first fill creates the Id and Name columns with 2 rows.
            Ctrl.DataAdapter("SELECT Id, Name FROM " + table + " ORDER BY Id").Fill(dt);
            Assert.Equal("two", dt.Rows[1]["Name"]);
            Ctrl.DataAdapter("SELECT Name, Id FROM " + table + " ORDER BY Id").Fill(dt);     // a second fill maps the columns by name
            // Still 2 columns, 2 + 2 = 4 rows, and row index 3 is Id 2 with "two".
            Assert.Equal(new object[] { 2, 4, "two" }, new object[] { dt.Columns.Count, dt.Rows.Count, dt.Rows[3]["Name"] });
            Ctrl.DataAdapter("SELECT Name, Id FROM " + table + " ORDER BY Id DESC LIMIT 1;").Fill(dt);     // a query with its own LIMIT
            // DESC with LIMIT 1 adds only Id 2, giving 5 rows with "two" at index 4.
            Assert.Equal(new object[] { 5, "two" }, new object[] { dt.Rows.Count, dt.Rows[4]["Name"] });
            // Only row 1 has N = 7; row 2's N is null.
            Assert.Equal(1, Ctrl.GetRecordCount(table, "N = 7"));
            Ctrl.ExecuteDDL(Ctrl.Command("DROP TABLE " + table));
            Assert.False(Ctrl.IsTable(table));
        }

        [Fact]
        public void ScalarWithAParameter()
        {
            var cmd = Ctrl.Command("SELECT " + P + "N * 2");
            Ctrl.AddParam(cmd, P + "N", 21);
            Assert.Equal("42", Ctrl.ExecuteScalar(cmd));     // the HTTP command answers every scalar as a string
        }

        /// <summary>A new table, a transaction begun and two inserts queued in it (Ids 1 and <paramref name="second"/>).</summary>
        private string QueueTwoInserts(short second)
        {
            string table = NewTable("http_tran");
            // Begin comes before the inserts so both are queued in one batch. A call with second =
            // 1 repeats Id 1 and makes that batch fail.
            Ctrl.Begin();
            Ctrl.ExecuteNonQuery(Insert(table, 1, "one"));
            Ctrl.ExecuteNonQuery(Insert(table, second, "two"));
            return table;
        }

        [Fact]
        public void CommittedTransaction()
        {
            string table = QueueTwoInserts(2);
            Assert.Equal(0, Ctrl.GetRecordCount(table));     // queued until Commit sends the batch
            // Commit sends both inserts, after which the count reads 2.
            Ctrl.Commit();
            Assert.Equal(2, Ctrl.GetRecordCount(table));
            Ctrl.ExecuteDDL(Ctrl.Command("DROP TABLE " + table));
        }

        [Fact]
        public void TableMappingThroughArea()
        {
            // Area "1" is opened for 2024. Tables built on it take the area's control, here the
            // HTTP one.
            var area = new Area("1") { NonDbKyoten = true, NewFlag = true };
            area.Open(2024);
            try
            {
                var tbl = new CTL_DataBaseKanriTable2(area);
                Assert.Equal(DbSystem.Http, tbl.Ctrl.DbSystem);
                // Drops a table left by an earlier run so Create starts clean.
                if (tbl.IsTable) tbl.Drop();
                tbl.Create();
                foreach (short id in new short[] { 1, 2 })
                {
                    Assert.Equal(1, tbl.Insert(new CTL_DataBaseKanriRec2 { ＩＤ = id, 局コード = "01", 事業所コード = "001", 支所コード = "01", サーバタイプ = "1", 備考 = "b" + id }));
                }
                var rec = new CTL_DataBaseKanriRec2 { ＩＤ = 2 };
                // Read looks the record up by its ＩＤ, fills the other fields and returns the row
                // count 1.
                Assert.Equal(1, tbl.Read(rec));
                Assert.Equal(new[] { "01", "001", "b2" }, new[] { rec.局コード, rec.事業所コード, rec.備考 });
                rec.備考 = "two";
                Assert.Equal(1, tbl.Update(rec));
                // After ＩＤ 1 is deleted only ＩＤ 2 remains, so the later count is 1.
                Assert.Equal(1, tbl.Delete(new CTL_DataBaseKanriRec2 { ＩＤ = 1 }));
                var read = new CTL_DataBaseKanriRec2 { ＩＤ = 2 };
                Assert.Equal(1, tbl.Read(read));
                Assert.Equal("two", read.備考);
                Assert.Equal(1, tbl.GetRecordCount());
                tbl.Drop();
            }
            finally
            {
                // Closed in finally so a failed assertion still releases the area.
                area.Close();
            }
        }

        [Fact]
        public void WrongHashIsRefused()
        {
            string cnf = Path.Combine(Path.GetTempPath(), "dao_http_cnf");
            Directory.CreateDirectory(cnf);
            // Copies the shipped setup file into a temp folder with its hashkey element replaced,
            // leaving the shipped file untouched.
            string setup = File.ReadAllText(Path.Combine(ConstData.GetBinFolder(), "cnf", SetupFile));
            File.WriteAllText(Path.Combine(cnf, SetupFile), Regex.Replace(setup, "<hashkey>.*</hashkey>", "<hashkey>wrong</hashkey>"));
            // CnfFolder points the adapter at the temp folder, so it logs in with the wrong hash.
            var con = new HttpConAdapter((short)DbServer.Server) { CnfFolder = cnf, DomainType = 1, ProxyMode = "0", DBKyokuCd = "01", UserID = "UserNinsyo" };
            var e = Assert.Throws<AdpConnectionException>(() => con.Open());
            // The service refuses with HTTP 401 (Unauthorized), which appears in the exception
            // message, and the adapter stays closed.
            Assert.Contains("401", e.Message);
            Assert.False(con.IsOpen());
        }

        [Fact]
        public void FailedStatement()
        {
            // No test creates sys.http_none, so PostgreSQL fails the DELETE with SQLSTATE 42P01
            // (undefined table), passed back under ADP_00031.
            var e = Assert.Throws<DaoBaseException>(() => Ctrl.ExecuteNonQuery(Ctrl.Command("DELETE FROM sys.http_none")));
            Assert.Equal("ADP_00031", e.ErrorCode);
            Assert.Contains("42P01", e.Message);
        }

        [Fact]
        public void FailedTransaction()
        {
            // Id 1 twice: the second queued insert breaks the primary key.
            string table = QueueTwoInserts(1);
            var e = Assert.Throws<DaoBaseException>(() => Ctrl.Commit());
            // Commit reports the batch status STAT_NG together with PostgreSQL's SQLSTATE 23505
            // (unique violation).
            Assert.Contains("STAT_NG", e.Message);
            Assert.Contains("23505", e.Message);
            Assert.Equal(0, Ctrl.GetRecordCount(table));     // the batch was rolled back whole
            Ctrl.ExecuteDDL(Ctrl.Command("DROP TABLE " + table));
        }
    }
}
