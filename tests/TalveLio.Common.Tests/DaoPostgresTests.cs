/*
 * Runs the shared DAO jobs against PostgreSQL through PgStart, which starts the manager with
 * ApplicationType.Normal, and adds checks that need a server database. The site job writes the
 * site record into table 715 and reads it back through a second area opened without NonDbKyoten.
 * The other jobs check the error for a database that does not exist, a commit after the server
 * killed the session, a unique index built by SQLStdCreate, and the structure read of a table
 * without a schema.
 */
using System;
using System.Collections.Generic;
using TalveLio.Common.DaoBase;
using TalveLio.Common.Exceptions;
using Xunit;

namespace TalveLio.Common.Tests
{
    /// <summary>The shipped environment all-server (Tanmatu MachineType 1): PostgreSQL on 127.0.0.1, set up by .ci/run.</summary>
    public class PgStart : DaoStart
    {
        public PgStart() : base(ApplicationType.Normal) { }
    }

    [Collection("lib")]
    public class DaoPostgresTests : DaoJobs, IClassFixture<PgStart>
    {
        public DaoPostgresTests(PgStart start) : base(start) { }

        protected override DbServer Server => DbServer.Server;
        protected override string SysSchema => "sys";

        [Fact]
        public void SiteRecordOfTable715()
        {
            var area = OpenArea();
            var tbl = new CTL_DataBaseKanriTable2(area);
            if (tbl.IsTable) tbl.Drop();
            tbl.Create();
            // Writing a site record with 局コード 99 makes the static DbControlArea report
            // KyokuKijyun.
            area.SetDbInfo("99", "001", "01", "1", 0, "site");
            Assert.Equal(DbKyotenType.KyokuKijyun, DbControlArea.DbKyoten);
            area.Close();

            // Resets the static site state so the next open has to read it from the table again.
            DbControlArea.Initialize();
            var area2 = new Area("1");
            area2.Open(Nendo);      // reads the site record (GetDbKyoten)
            Assert.Equal(DbKyotenType.KyokuKijyun, area2.DbKyoten);
            Assert.Equal(new[] { "99", "1" }, new[] { DbControlArea.Rec.局コード, DbControlArea.Rec.サーバタイプ });
            tbl.Drop();
            area2.Close();
            // Resets again so later tests do not see this site.
            DbControlArea.Initialize();
        }

        [Fact]
        public void MissingDatabaseIsDatabaseNotFound()
        {
            // Points a separate control at a database named dao_none on the local server.
            var ctrl = new DbControl(DbServer.RemoteServer) { ConnectInfo = new ConnectInfo { Ip = "127.0.0.1", DbName = "dao_none" } };
            var e = Assert.Throws<MainException>(() => ctrl.Open());
            Assert.Equal(35808, e.MessageId);     // ADP_00061: SQLSTATE 3D000
        }

        [Fact]
        public void CommitOnADeadConnectionFails()
        {
            string table = NewTable("dao_dead");
            Ctrl.Begin();
            Insert(table, 1, "one");
            var other = new DbControl(DbServer.Server);
            other.Open();
            // A second connection kills the backend behind Ctrl, using the PostgreSQL functions
            // pg_backend_pid and pg_terminate_backend.
            other.ExecuteScalar(other.Command("SELECT pg_terminate_backend(" + Ctrl.ExecuteScalar(Ctrl.Command("SELECT pg_backend_pid()")) + ")"));
            other.Close();
            Mgr.DbEnv.Tanmatu.ServerConnectConf = true;     // Commit checks the connection first
            try { Assert.Throws<DaoBaseException>(() => Ctrl.Commit()); }
            finally { Mgr.DbEnv.Tanmatu.ServerConnectConf = false; Ctrl.Close(); Ctrl.Open(); }
            // The insert was never committed, so the table is empty.
            Assert.Equal(0, Ctrl.GetRecordCount(table));
            Ctrl.ExecuteDDL(Ctrl.Command("DROP TABLE " + table));
        }

        [Fact]
        public void UniqueIndexAndTableStructWithoutSchema()
        {
            string table = NewTable("dao_uidx");
            // Of the three index slots, only the first has a column, Name, marked UNIQUE; the
            // statement for it is executed next.
            var c = new SQLStdCreate(500) { DbSystem = DbSystem.Npgsql, TableName = table,
                IndexName = new[] { new List<string> { "Name" }, new List<string>(), new List<string>() }, IndexInfo = new[] { "UNIQUE", "", "" } };
            Ctrl.ExecuteDDL(Ctrl.Command(c.ToSQLCreateInex()[0]));
            Insert(table, 1, "a");
            // ThrowsAny accepts any exception type raised by the duplicate Name.
            Assert.ThrowsAny<Exception>(() => Insert(table, 2, "a"));
            Ctrl.ExecuteDDL(Ctrl.Command("DROP TABLE " + table));

            Ctrl.ExecuteDDL(Ctrl.Command("DROP TABLE IF EXISTS dao_pub"));
            // Without a schema, the table lands in the connection's default search path.
            Ctrl.ExecuteDDL(Ctrl.Command("CREATE TABLE dao_pub (Id smallint, D date)"));
            var ts = Ctrl.GetTableStruct("dao_pub");
            Assert.Equal(new[] { "id", "d" }, ts.ColName);
            // The date column is reported as UNKNOWN by GetTableStruct.
            Assert.Equal(DaoColType.ColType.UNKNOWN, ts.ColType[1]);
            Ctrl.ExecuteDDL(Ctrl.Command("DROP TABLE dao_pub"));
        }
    }
}
