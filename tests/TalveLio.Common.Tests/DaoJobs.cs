/*
 * Shared DAO tests that run once per database. A concrete DaoStart fixture ends any existing
 * DbManager and starts it for an application type. A concrete DaoJobs subclass supplies the server
 * and system schema and inherits every [Fact] here. Each test reaches the database through the
 * control the manager holds for that server, covering the start state, plain SQL and transactions,
 * table classes mapped onto an Area, the year list read from table 703, and SQL trace logging.
 * Test tables are dropped and recreated at the start so leftovers from a failed run are not in the
 * way, and areas are closed in finally blocks.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using TalveLio.Common.DaoAdapter;
using TalveLio.Common.DaoBase;
using Xunit;

namespace TalveLio.Common.Tests
{
    /// <summary>
    /// One start of DbManager on the shipped environment (TalveLio.Common/env, laid beside the test
    /// assembly by the build), shared by the tests of one database: the manager is a process singleton.
    /// </summary>
    public abstract class DaoStart : IDisposable
    {
        public readonly DbManager Mgr;

        protected DaoStart(ApplicationType applType)
        {
            // Ends a manager left by a previous fixture, since GetInstance works on the process
            // singleton.
            DbManager.End();
            Mgr = DbManager.GetInstance("", applType);
        }

        public void Dispose()
        {
            // Ends the manager so the next fixture can start its own.
            DbManager.End();
        }
    }

    /// <summary>
    /// The DAO jobs (README "DAO environment"), run by DaoPostgresTests and DaoSqliteTests on their database.
    /// </summary>
    public abstract class DaoJobs
    {
        /// <summary>
        /// Fiscal year that OpenArea opens the area for.
        /// </summary>
        protected const short Nendo = 2024;
        /// <summary>
        /// Taken from the fixture; every test of one subclass shares this manager.
        /// </summary>
        protected readonly DbManager Mgr;

        protected DaoJobs(DaoStart start)
        {
            Mgr = start.Mgr;
        }

        /// <summary>The control the start opened for every area.</summary>
        protected abstract DbServer Server { get; }

        /// <summary>The schema of the system tables (group 7).</summary>
        protected abstract string SysSchema { get; }

        /// <summary>
        /// Looked up on each use. Which control it is depends on the subclass's Server.
        /// </summary>
        protected DbControl Ctrl => Mgr.GetCtrl(Server);

        /// <summary>
        /// Takes its schema from SysSchema, so the same DDL runs on PostgreSQL and on SQLite.
        /// </summary>
        protected string NewTable(string name)
        {
            string table = SysSchema + "." + name;
            Ctrl.ExecuteDDL(Ctrl.Command("DROP TABLE IF EXISTS " + table));
            Ctrl.ExecuteDDL(Ctrl.Command("CREATE TABLE " + table + " (Id smallint PRIMARY KEY, N integer, L bigint,"
                + " Amount numeric(10,2), Name varchar(20), Ymd char(8), D timestamp, B bytea)"));
            return table;
        }

        /// <summary>
        /// Runs the insert at once with "@" parameters and returns the affected row count.
        /// </summary>
        protected int Insert(string table, short id, string name)
        {
            var cmd = Ctrl.Command("INSERT INTO " + table + " (Id, Name) VALUES (@Id, @Name)");
            Ctrl.AddParam(cmd, "@Id", id);
            Ctrl.AddParam(cmd, "@Name", name);
            return Ctrl.ExecuteNonQuery(cmd);
        }

        /// <summary>An area "1" (保存領域) opened for the year; the site record is read in the site job.</summary>
        protected Area OpenArea()
        {
            // The caller owns the returned area and must Close it, as the tests do in finally.
            var area = new Area("1") { NonDbKyoten = true, NewFlag = true };
            area.Open(Nendo);
            return area;
        }

        /// <summary>
        /// Only ＩＤ, 局コード and 備考 vary. The other fields are fixed, which keeps comparisons short.
        /// </summary>
        protected static CTL_DataBaseKanriRec2 Rec(short id, string kyoku, string biko)
        {
            return new CTL_DataBaseKanriRec2 { ＩＤ = id, 局コード = kyoku, 事業所コード = "001", 支所コード = "01", サーバタイプ = "1", 備考 = biko };
        }

        [Fact]
        public void StartOnTheShippedEnvironment()
        {
            bool local = Server == DbServer.Local;      // all-local: the start created the SQLite files it opens
            Assert.Equal("", Mgr.ErrMsg);
            Assert.Null(Mgr.ErrException);
            // Area "1" defaults to the server this subclass names.
            Assert.Equal(Server, Mgr.GetDefConnect("1"));
            Assert.Equal(local ? DbSystem.SQLite : DbSystem.Npgsql, Ctrl.DbSystem);
            Assert.True(Ctrl.IsOpen());
            Assert.True(Mgr.BinCtrl.IsOpen());
            // On SQLite the control's main file is bin.dbf under BinRunPath, and SYS/MNG/sys.dbf
            // is attached as MNG_sys; on Npgsql both paths are empty.
            Assert.Equal(local ? RootPath.BinRunPath + "/bin.dbf" : "", Ctrl.DbFile);
            Assert.Equal(local ? RootPath.Path + "/SYS/MNG/sys.dbf" : "", Ctrl.GetAttchDbFile("MNG_sys"));
        }

        [Fact]
        public void PlainSqlThroughDbControl()
        {
            string table = NewTable("dao_plain");
            var cmd = Ctrl.Command("INSERT INTO " + table + " VALUES (@Id, @N, @L, @Amount, @Name, @Ymd, @D, @B)");
            Ctrl.AddParam(cmd, "@Id", (short)1);
            Ctrl.AddParam(cmd, "@N", 7);
            Ctrl.AddParam(cmd, "@L", 9000000000L);
            Ctrl.AddParam(cmd, "@Amount", 12.5m);
            Ctrl.AddParam(cmd, "@Name", DBNull.Value);
            Ctrl.AddParam(cmd, "@Ymd", "20240401");
            Ctrl.AddParam(cmd, "@D", new DateTime(2024, 4, 1, 9, 30, 0));
            Ctrl.AddParam(cmd, "@B", new byte[] { 1, 2, 3 });
            Assert.Equal(1, Ctrl.ExecuteNonQuery(cmd));
            Assert.Equal(1, Insert(table, 2, "two"));

            using (var rdr = Ctrl.ExecuteReader(Ctrl.Command("SELECT Id, N, L, Amount, Name, Ymd, D, B FROM " + table + " WHERE Id = 1")))
            {
                // GetField* read from Ctrl.DReader, so it is set for the reader's lifetime and
                // cleared before disposal.
                Ctrl.DReader = rdr;
                Assert.True(rdr.Read());
                Assert.Equal(1, Ctrl.GetFieldShort(0, "Id"));
                Assert.Equal(7, Ctrl.GetFieldInt(1, "N"));
                Assert.Equal(9000000000L, Ctrl.GetFieldLong(2, "L"));
                Assert.Equal(12.5m, Ctrl.GetFieldDecimal(3, "Amount"));
                // The DBNull Name reads back as "" from both the string getter and the object
                // getter.
                Assert.Equal("", Ctrl.GetFieldString(4, "Name"));
                Assert.Equal("", Ctrl.GetFieldObj(4, "Name"));
                // GetFieldDate returns the char(8) column as the stored string.
                Assert.Equal("20240401", Ctrl.GetFieldDate(5, "Ymd"));
                Assert.Equal(new DateTime(2024, 4, 1, 9, 30, 0), Ctrl.GetFieldTimestamp(6, "D"));
                Assert.Equal(new byte[] { 1, 2, 3 }, Ctrl.GetFieldBytea(7, "B"));
                Ctrl.DReader = null;
            }
            Assert.Equal("two", Ctrl.ExecuteScalar(Ctrl.Command("SELECT Name FROM " + table + " WHERE Id = 2")));
            var dt = new DataTable();
            Ctrl.DataAdapter("SELECT * FROM " + table + " ORDER BY Id").Fill(dt);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(1, Ctrl.GetRecordCount(table, "N = 7"));
            // Compared in lower case because PostgreSQL folds unquoted identifiers to lower case
            // while SQLite keeps them as written.
            Assert.Equal(new[] { "id", "n", "l", "amount", "name", "ymd", "d", "b" },
                Ctrl.GetTableStruct(table).ColName.Select(c => c.ToLower()));
            Assert.True(Ctrl.IsTable(table));
            Assert.False(Ctrl.IsTable(table + "_none"));
            Assert.True(Ctrl.IsSchema(SysSchema));
            Assert.False(Ctrl.IsSchema("none"));

            // A rolled-back DELETE leaves both rows; the committed one below removes Id 2 and
            // leaves 1.
            Ctrl.Begin();
            Ctrl.ExecuteNonQuery(Ctrl.Command("DELETE FROM " + table));
            Ctrl.Rollback();
            Assert.Equal(2, Ctrl.GetRecordCount(table));
            Ctrl.Begin();
            Ctrl.ExecuteNonQuery(Ctrl.Command("DELETE FROM " + table + " WHERE Id = 2"));
            Ctrl.Commit();
            Assert.Equal(1, Ctrl.GetRecordCount(table));
            Ctrl.ExecuteDDL(Ctrl.Command("DROP TABLE " + table));
        }

        [Fact]
        public void TableMappingThroughTableBase()
        {
            var area = OpenArea();
            try
            {
                var tbl = new CTL_DataBaseKanriTable2(area);
                // Drops a table left by a failed run so Create starts from nothing.
                if (tbl.IsTable) tbl.Drop();
                tbl.Create();
                Assert.True(tbl.IsTable);
                foreach (short id in new short[] { 1, 2, 3 }) Assert.Equal(1, tbl.Insert(Rec(id, "01", "b" + id)));
                // A second insert of ＩＤ 1 fails with DataDuplicateException carrying ADP_0003.
                Assert.Equal("ADP_0003", Assert.Throws<DataDuplicateException>(() => tbl.Insert(Rec(1, "01", "dup"))).ErrorCode);

                var rec = new CTL_DataBaseKanriRec2 { ＩＤ = 2 };
                Assert.Equal(1, tbl.Read(rec));
                Assert.Equal(new[] { "01", "001", "01", "1", "b2" }, new[] { rec.局コード, rec.事業所コード, rec.支所コード, rec.サーバタイプ, rec.備考 });
                // Update finds ＩＤ 2 and rewrites 局コード to "02" and 備考 to "two".
                Assert.Equal(1, tbl.Update(Rec(2, "02", "two")));
                // The row matches although its 局コード and 備考 differ from the empty ones given, so
                // the match is on ＩＤ.
                Assert.Equal(1, tbl.Delete(Rec(3, "", "")));
                // Replace updates the existing ＩＤ 2 to "2b" and inserts the new ＩＤ 4, returning 1
                // each time.
                Assert.Equal(1, tbl.Replace(Rec(2, "02", "2b")));
                Assert.Equal(1, tbl.Replace(Rec(4, "04", "four")));
                tbl.MapBuff.SqlOrder = tbl.MapBuff.SqlGroup = "Id";     // an ordering and a grouping clause together
                using (var rdr = tbl.DataReader())
                {
                    var read = new System.Collections.Generic.List<string>();
                    while (rdr.Read())
                    {
                        var r = new CTL_DataBaseKanriRec2();
                        tbl.Move(rdr, r);
                        read.Add(r.ＩＤ + r.局コード + r.備考);
                    }
                    // Each entry is ＩＤ + 局コード + 備考, for example 2 + "02" + "2b" gives "2022b". ＩＤ
                    // 3 is gone.
                    Assert.Equal(new[] { "101b1", "2022b", "404four" }, read.OrderBy(s => s));
                }
                // Cleared so later calls on tbl build their SQL without these clauses.
                tbl.MapBuff.SqlOrder = tbl.MapBuff.SqlGroup = "";
                // Ids 2 and 4 match "Id > 1".
                Assert.Equal(2, tbl.GetRecordCount("Id > 1"));

                // SelectDelete drops the named key from the WHERE: here every row goes
                Assert.Equal(3, tbl.SelectDelete(Rec(1, "", ""), CTL_DataBaseKanriTable2.FLD_ＩＤ));
                tbl.Insert(Rec(5, "05", "five"));
                // Truncate empties the table, including the row just inserted.
                tbl.Truncate();
                Assert.Equal(0, tbl.GetRecordCount());

                // an older table without Biko: CheckTableStruct adds it by ALTER
                tbl.Ctrl.ExecuteDDL(tbl.Ctrl.Command("ALTER TABLE " + tbl.TableName + " DROP COLUMN Biko"));
                // With true the missing column is added and the result is STRUCTSTS_EQ; the Insert
                // below then succeeds with 備考 set.
                Assert.Equal(TableControl.STRUCTSTS_EQ, tbl.CheckTableStruct(new CTL_DataBaseKanriTable2(area), true));
                Assert.Contains("biko", tbl.Ctrl.GetTableStruct(tbl.TableName).ColName.Select(c => c.ToLower()));
                Assert.Equal(1, tbl.Insert(Rec(6, "06", "six")));

                // a table named before any lookup still has its base and display names
                var named = new CTL_DataBaseKanriTable2(area);
                named.MapBuff.SetTableName(tbl.TableName);
                Assert.Equal(new[] { tbl.TableNameBase, tbl.DspName }, new[] { named.TableNameBase, named.DspName });

                tbl.Drop();
                Assert.False(tbl.IsTable);
            }
            finally
            {
                area.Close();
            }
        }

        [Fact]
        public void YearsFromTable703()
        {
            var area = OpenArea();
            try
            {
                string table = area.GetPhysicalTableName(703);
                Ctrl.ExecuteDDL(Ctrl.Command("DROP TABLE IF EXISTS " + table));
                // Table 703 is created under the physical name the area gives it and holds only
                // Nendo.
                Ctrl.ExecuteDDL(Ctrl.Command("CREATE TABLE " + table + " (Nendo smallint NOT NULL PRIMARY KEY)"));
                foreach (short y in new short[] { 2024, 2025, 2023 })
                {
                    var cmd = Ctrl.Command("INSERT INTO " + table + " (Nendo) VALUES (@Nendo)");
                    Ctrl.AddParam(cmd, "@Nendo", y);
                    Ctrl.ExecuteNonQuery(cmd);
                }
                // The years are inserted out of order; after GetNendo, UseYear lists them newest
                // first.
                NendoView.GetInstance().GetNendo();
                Assert.Equal(new short[] { 2025, 2024, 2023 }, NendoView.GetInstance().UseYear);
                // After GetNendo the terminal's DefYear is the newest year, 2025.
                Assert.Equal(2025, Mgr.DbEnv.Tanmatu.DefYear);
                Ctrl.ExecuteDDL(Ctrl.Command("DROP TABLE " + table));
            }
            finally
            {
                area.Close();
            }
        }

        [Fact]
        public void SqlTraceWritesStatementsAndErrors()
        {
            // Ticks make the marker unique, so this run's entries can be found in log files that
            // also hold earlier output.
            string mark = "dao_trace_" + DateTime.Now.Ticks;
            // Saved here and put back in finally, so the raised level does not carry over into
            // later tests.
            short level = Mgr.Log.SqlLogId[1];
            Mgr.Log.SqlLogId[1] = 3;      // LogId 1 (DbControl) at level 2 (TraceL2)
            Mgr.Log.TraceLock = false;    // the start's one-shot lock on the catalogue read stays armed while the level is below it
            try
            {
                var cmd = Ctrl.Command("SELECT @Mark AS " + mark);
                Ctrl.AddParam(cmd, "@Mark", mark + "_value");
                Assert.Equal(mark + "_value", Ctrl.ExecuteScalar(cmd));
                // The missing table makes ExecuteNonQuery throw ADP_00001; the statement then
                // shows up in the error logs checked below.
                Assert.Equal("ADP_00001", Assert.Throws<DaoBaseException>(() => Ctrl.ExecuteNonQuery(Ctrl.Command("DELETE FROM " + mark))).ErrorCode);
                // Writes buffered trace output before the files are read.
                Mgr.Log.TraceFlush();
            }
            finally
            {
                Mgr.Log.SqlLogId[1] = level;
            }
            string log = SQLog.LogPath;
            Assert.Contains("SELECT @Mark AS " + mark, ReadShared(log + "sql_traceL2.sql"));
            Assert.Contains(mark + "_value", ReadShared(log + "sql_traceL2.val"));
            Assert.Contains("DELETE FROM " + mark, ReadShared(log + "sql_err.sql"));
            // Entries begin with "[" on a new line, so splitting on "\n[" gives one piece per
            // entry; the first one naming the marker is taken.
            string errEntry = ReadShared(log + "sql_err.log").Split(new[] { "\n[" }, StringSplitOptions.None).First(l => l.Contains(mark));
            // The entry carries the numeric DbSystem and the name of the failing method.
            Assert.Contains(" - " + (short)Ctrl.DbSystem + " - ExecuteNonQuery ", errEntry);
        }

        private static string ReadShared(string file)
        {
            // FileShare.ReadWrite lets the file be opened while the logger may still hold it for
            // writing.
            using (var s = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var r = new StreamReader(s))
            {
                return r.ReadToEnd();
            }
        }
    }
}
