using System;
using System.Data;
using System.Linq;
using TalveLio.Common.DaoBase;

namespace TalveLio.Common.Example
{
    /// <summary>
    /// The DAO layer (DaoAdapter, DaoBase, DaoColType) on the shipped environment (README "DAO environment"): all-server on
    /// the PostgreSQL the setup starts, then all-local on SQLite files (ApplicationType.DevInit).
    /// </summary>
    static class Dao
    {
        public static void Run()
        {
            Run("PostgreSQL, all-server", ApplicationType.Normal);
            Run("SQLite, all-local", ApplicationType.DevInit);
        }

        static void Run(string title, ApplicationType applType)
        {
            Console.WriteLine("\n== DAO on " + title);
            DbManager.End();
            DbManager mgr = DbManager.GetInstance("", applType);
            if (mgr.ErrMsg.Length != 0)
            {
                Console.WriteLine("DbManager.GetInstance: " + mgr.ErrMsg);
                return;
            }
            var area = new Area("1") { NonDbKyoten = true, NewFlag = true };
            area.Open(2024);
            DbControl ctrl = area.DefCtrl;
            Console.WriteLine("started: " + ctrl.DbServer + " control on " + ctrl.DbSystem + ", root " + RootPath.Path);
            mgr.Log.SqlLogId[1] = 3;      // trace DbControl's SQL (LogId 1) into LOG/sql_traceL2.*
            mgr.Log.TraceLock = false;

            // plain SQL: the year table 703, read back by NendoView
            string years = area.GetPhysicalTableName(703);
            ctrl.ExecuteDDL(ctrl.Command("DROP TABLE IF EXISTS " + years));
            ctrl.ExecuteDDL(ctrl.Command("CREATE TABLE " + years + " (Nendo smallint NOT NULL PRIMARY KEY)"));
            foreach (short y in new short[] { 2024, 2025 })
            {
                var cmd = ctrl.Command("INSERT INTO " + years + " (Nendo) VALUES (@Nendo)");
                ctrl.AddParam(cmd, "@Nendo", y);
                ctrl.ExecuteNonQuery(cmd);
            }
            NendoView.GetInstance().GetNendo();
            Console.WriteLine(years + ": " + ctrl.GetRecordCount(years) + " rows, NendoView years " + string.Join(", ", NendoView.GetInstance().UseYear));

            // table mapping: the database-management table 715
            var tbl = NewTable715(area);
            tbl.Insert(new CTL_DataBaseKanriRec2 { ＩＤ = 2, 局コード = "01", 事業所コード = "001", 支所コード = "01", サーバタイプ = "1", 備考 = "two" });
            try { tbl.Insert(new CTL_DataBaseKanriRec2 { ＩＤ = 2 }); }
            catch (DataDuplicateException e) { Console.WriteLine("second insert of Id 2: DataDuplicateException " + e.ErrorCode); }
            var rec = new CTL_DataBaseKanriRec2 { ＩＤ = 2 };
            Console.WriteLine(tbl.TableName + ": Read(Id 2) " + tbl.Read(rec) + " -> 局 " + rec.局コード + ", 備考 " + rec.備考);

            // site: SetDbInfo writes record Id 1 (server only), the site type is worked out from it
            area.SetDbInfo("99", "001", "01", "1", 0, "example");
            var dt = new DataTable();
            ctrl.DataAdapter("SELECT Id, KyokuCd, Biko FROM " + tbl.TableName + " ORDER BY Id").Fill(dt);
            Console.WriteLine("SetDbInfo: site " + DbControlArea.DbKyoten + ", rows " + string.Join("; ", dt.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray))));

            tbl.Drop();
            ctrl.ExecuteDDL(ctrl.Command("DROP TABLE " + years));
            mgr.Log.TraceFlush();
            Console.WriteLine("SQL trace: " + SQLog.LogPath + "sql_traceL2.sql");
            area.Close();
            DbManager.End();
        }

        /// <summary>The database-management table 715 of the area, made anew.</summary>
        internal static CTL_DataBaseKanriTable2 NewTable715(Area area)
        {
            var tbl = new CTL_DataBaseKanriTable2(area);
            if (tbl.IsTable) tbl.Drop();
            tbl.Create();
            return tbl;
        }
    }
}
