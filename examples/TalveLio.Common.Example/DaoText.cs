using System;
using System.IO;
using TalveLio.Common.DaoBase;

namespace TalveLio.Common.Example
{
    /// <summary>
    /// The DAO's environment jobs on the shipped environment, all-server on PostgreSQL: the login environment, the
    /// terminal settings with the Proxy remapping, the table lists of the program database, and the text DAO
    /// (which calls Application.DoEvents: under Mono it needs a display, e.g. xvfb-run).
    /// </summary>
    static class DaoTextEnv
    {
        public static void Run()
        {
            Console.WriteLine("\n== DAO environment and text files");
            DbManager.End();
            DbManager mgr = DbManager.GetInstance("", ApplicationType.Normal);
            if (mgr.ErrMsg.Length != 0)
            {
                Console.WriteLine("DbManager.GetInstance: " + mgr.ErrMsg);
                return;
            }

            // login environment: CNF/Login.xml compiled into RUN/Login.dat
            LoginEnv login = mgr.DbEnv.LoginEnv;
            Console.WriteLine("login " + login.UserId + ", 局 " + login.SyozokuKyokuCode + ", menu 100 functions 1-3: "
                + login.GetKinouSeigen(100, 1) + " " + login.GetKinouSeigen(100, 2) + " " + login.GetKinouSeigen(100, 3) + " (on line)");

            // terminal settings: checked, a year switched on for import, a setting out of range refused
            Tanmatu tm = Tanmatu.Load(Tanmatu.XMLFile);
            tm.AddTorikomiYear(2024, true);
            Console.WriteLine("Tanmatu.Check: '" + tm.Check(true) + "', import 2024: " + tm.IsTorikomi(2024) + ", VirtualDesktop in operation: " + VirtualDesktop.GetInstance().InOperation);
            tm.KyotenLevel = 4;
            Console.WriteLine("KyotenLevel 4: " + tm.Check(true));

            // table lists: the tables function 1 takes on this site
            var list = new TableListInfo(mgr.GetCtrl(DbServer.Server), 1);
            Console.WriteLine("function 1 takes 703: " + list.IsTaisyo(703) + ", 715: " + list.IsTaisyo(715));

            // text DAO: table 715 written to CTL_DataBaseKanri.bdt (zipped) and read back
            var area = new Area("1") { NonDbKyoten = true, NewFlag = true };
            area.Open(2024);
            var tbl = Dao.NewTable715(area);
            tbl.Insert(new CTL_DataBaseKanriRec2 { ＩＤ = 1, 局コード = "01", 事業所コード = "001", 支所コード = "01", サーバタイプ = "1", 備考 = "一" });
            tbl.Insert(new CTL_DataBaseKanriRec2 { ＩＤ = 2, 局コード = "02", 事業所コード = "002", 支所コード = "02", サーバタイプ = "2", 備考 = "二" });
            var txt = new DaoText(ConstData.GetTempExportFolder("example"));
            string file = txt.DaoExport(tbl);
            Console.WriteLine("DaoExport: " + txt.Count + " rows into " + file);
            tbl.Truncate();
            Console.WriteLine("DaoImport: " + txt.DaoImport(tbl) + " rows, table has " + tbl.GetRecordCount());
            txt.Dispose();
            File.Delete(file);
            tbl.Drop();
            area.Close();
            DbManager.End();

            // Proxy remapping: CNF/Proxy.xml, read by the start under DEBUG_CONNECT
            var proxy = new Proxy();
            proxy.DbItemList.Add(new DbItem { Key = "127.0.0.1", IP = "localhost", Port = "5432", DbName = "talvelio" });
            proxy.Save();
            mgr = DbManager.GetInstance("", ApplicationType.Normal);
            ConnectInfo info = mgr.DbEnv.DbConnectInfo.GetConnectInfo(0, null, DbServer.Server);
            Console.WriteLine("Proxy.xml: " + info.IpOrg + " -> " + info.Ip + ":" + info.Port + "/" + info.DbName + ", start '" + mgr.ErrMsg + "'");
            File.Delete(Proxy.XMLFile);
            DbManager.End();
        }
    }
}
