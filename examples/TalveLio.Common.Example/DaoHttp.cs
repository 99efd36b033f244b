using System;
using DaoHttpService;
using TalveLio.Common.DaoBase;

namespace TalveLio.Common.Example
{
    /// <summary>
    /// The DAO layer over HTTP (README "DAO over HTTP"): the shipped environment all-server with the terminal setting
    /// WebServerConnect on, so DbControl posts its SQL to the HTTP DAO service. The service is the stand-in
    /// stubs/DaoHttpService, started here as a child process (it runs the SQL on the PostgreSQL of "DAO environment").
    /// </summary>
    static class DaoHttp
    {
        public static void Run()
        {
            Console.WriteLine("\n== DAO over HTTP (stand-in service on 127.0.0.1)");
            using (ServiceProcess.Start())
            {
                DbManager.End();
                Tanmatu.GetInstance(ApplicationType.Normal).WebServerConnect = true;
                DbManager mgr = DbManager.GetInstance("", ApplicationType.Normal);
                if (mgr.ErrMsg.Length != 0)
                {
                    Console.WriteLine("DbManager.GetInstance: " + mgr.ErrMsg);
                    return;
                }
                DbControl ctrl = mgr.GetCtrl(DbServer.Server);
                string p = ctrl.ParamSign;
                Console.WriteLine("started: " + ctrl.DbServer + " control on " + ctrl.DbSystem + ", parameters written " + p + "NAME");

                // plain SQL: DDL, a parameterised insert, a committed transaction (sent as one batch), a reader, a scalar
                string table = "sys.example_http";
                ctrl.ExecuteDDL(ctrl.Command("DROP TABLE IF EXISTS " + table));
                ctrl.ExecuteDDL(ctrl.Command("CREATE TABLE " + table + " (Id smallint PRIMARY KEY, Name varchar(20), D timestamp)"));
                ctrl.Begin();
                foreach (short id in new short[] { 1, 2 })
                {
                    var cmd = ctrl.Command("INSERT INTO " + table + " VALUES (" + p + "Id, " + p + "Name, " + p + "D)");
                    ctrl.AddParam(cmd, p + "Id", id);
                    ctrl.AddParam(cmd, p + "Name", "row " + id);
                    ctrl.AddParam(cmd, p + "D", new DateTime(2024, 4, id, 9, 0, 0));
                    ctrl.ExecuteNonQuery(cmd);
                }
                ctrl.Commit();
                using (var rdr = ctrl.ExecuteReader(ctrl.Command("SELECT Id, Name, D FROM " + table + " ORDER BY Id")))
                {
                    ctrl.DReader = rdr;
                    while (rdr.Read())
                    {
                        Console.WriteLine(table + ": " + ctrl.GetFieldShort(0, "Id") + " " + ctrl.GetFieldString(1, "Name") + " " + ctrl.GetFieldTimestamp(2, "D").ToString("yyyy-MM-dd HH:mm"));
                    }
                    ctrl.DReader = null;
                }
                Console.WriteLine("SELECT count(*): " + ctrl.ExecuteScalar(ctrl.Command("SELECT count(*) FROM " + table)));
                ctrl.ExecuteDDL(ctrl.Command("DROP TABLE " + table));

                // table mapping: the database-management table 715 of area 1 (保存領域)
                var area = new Area("1") { NonDbKyoten = true, NewFlag = true };
                area.Open(2024);
                var tbl = Dao.NewTable715(area);
                tbl.Insert(new CTL_DataBaseKanriRec2 { ＩＤ = 2, 局コード = "01", 事業所コード = "001", 支所コード = "01", サーバタイプ = "1", 備考 = "two" });
                var rec = new CTL_DataBaseKanriRec2 { ＩＤ = 2 };
                tbl.Read(rec);
                rec.備考 = "updated";
                tbl.Update(rec);
                var read = new CTL_DataBaseKanriRec2 { ＩＤ = 2 };
                Console.WriteLine(tbl.TableName + ": Read(Id 2) " + tbl.Read(read) + " -> 備考 " + read.備考 + "; Delete " + tbl.Delete(read));
                tbl.Drop();
                area.Close();
                DbManager.End();
            }
        }
    }
}
