/*
 * Main runs each demonstration in a fixed order: logging, the rolling log, zip and crypt,
 * utilities and the Windows DLL calls, then the DAO examples of Dao, DaoTextEnv and DaoHttp. All
 * file jobs share the static work folder, which Main must set before any job runs because Make and
 * the path building depend on it. Make writes input files under that folder and ReadShared reads
 * log files the logger may still hold open. Compression's password and AES mode are static
 * settings, so a value set in one step carries into the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TalveLio.Common.Const.Base;
using TalveLio.Common.DaoBase;
using TalveLio.Common.DaoLog;
using TalveLio.Common.Logging;
using TalveLio.Common.Util;
using TalveLio.Common.Zip;

namespace TalveLio.Common.Example
{
    /// <summary>The library's one short example (README: "The library's example"): each job on input made in a temp folder.</summary>
    static class Program
    {
        /// <summary>
        /// Temp folder for every file the jobs make; assigned once in Main and read by Make and by
        /// the path building in each job.
        /// </summary>
        static string work;

        static void Main()
        {
            work = Path.Combine(Path.GetTempPath(), "TalveLio.Common.Example");
            // Deleting it recursively first means each run starts empty, so the folder listings
            // printed later show only files made in this run.
            if (Directory.Exists(work)) Directory.Delete(work, true);
            Directory.CreateDirectory(work);
            Console.WriteLine("TalveLio.Common example, work folder " + work);
            Logging();
            RollingLog();
            ZipAndCrypt();
            Utilities();
            WindowsDlls();
            Dao.Run();
            DaoTextEnv.Run();
            DaoHttp.Run();
        }

        /// <summary>
        /// Writes text to a path relative to work and returns the full path; parent folders are
        /// created first, so "zipin/sub/b.txt" makes zipin/sub, and an existing file is
        /// overwritten.
        /// </summary>
        static string Make(string name, string text)
        {
            string file = Path.Combine(work, name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
            return file;
        }

        static void Logging()
        {
            Console.WriteLine("\n== Logging");
            LogService log = LogService.GetInstance();
            var loader = new LogIdLoader();
            // Load gets the service's log IDs and timer log ID, plus a new array with one slot for
            // each ID from 0 to LOGID_MAX; its InfoOutLevel is copied to the service on the next
            // line.
            LogIdInfo info = loader.Load(log.LogId, log.TimerLogId, new short[LogService.LOGID_MAX + 1]);
            log.InfoOutLevel = info.InfoOutLevel;
            Console.WriteLine("log IDs from " + loader.LogCnfFile + ": " + string.Join(", ", info.item.Select(i => i.LogId + "=" + i.Level)));
            log.Debug(5, 5, "Program", "Logging", "debug line, log ID 5 level 5");
            log.Debug(5, 6, "Program", "Logging", "not written: level 6 is above log ID 5's level");
            log.Info("Program", "Logging", "info line");
            log.Warn("Program", "Logging", "warn line");
            log.Error("Program", "Logging", "EX_0001", "error line");
            log.Trace("Program", "Logging", "EX_0002", "trace line", new InvalidOperationException("the traced exception"));
            LogTimer timer = new LogTimer(2, "example", "Program", "Logging").Start("timed step");
            log.Title(5, timer);
            log.Timer(5, timer.Stop());
            foreach (string appender in new[] { "DefaultFile", "TimerFile" })
            {
                string file = log.GetLogFile(appender);
                Console.WriteLine(file + ", last lines:");
                foreach (string line in ReadShared(file).Reverse().Take(appender == "TimerFile" ? 2 : 6).Reverse()) Console.WriteLine("  " + line);
            }
            Console.WriteLine("EventLogWriter.WriteInfo: " + EventLogWriter.GetInstance().WriteInfo("example") + " (no Windows event log: writes nothing)");
        }

        static string[] ReadShared(string file)
        {
            // FileShare.ReadWrite lets this open a file the logger still has open for writing;
            // splitting on '\n' with RemoveEmptyEntries drops blank lines and leaves any '\r' at
            // the end of each line.
            using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        static void RollingLog()
        {
            Console.WriteLine("\n== Rolling log (DaoLog)");
            using (var writer = new LogWriter(Path.Combine(work, "SQLLOG")) { FlushCount = 10, MaxSize1 = 1, MaxSize2 = 1, RollBackups = 3 })
            {
                writer.Open("sql.log");
                int rolls = 0;
                // "d3" pads the number to three digits, so every line is the same length: 4 + 1 +
                // 3 + 1 + 40 = 49 characters. Each WriteLine that returns true is counted as a
                // roll.
                for (int i = 1; i <= 100; i++) if (writer.WriteLine("line " + i.ToString("d3") + " " + new string('x', 40))) rolls++;
                writer.Close();
                // Files are listed by name with their sizes, so the printout shows how the 100
                // lines spread over the log and its backups.
                Console.WriteLine("100 lines of 49 bytes, MaxSize 1 KB, RollBackups 3: " + rolls + " rolls, files " +
                    string.Join(" ", Directory.GetFiles(writer.LogPath).Select(f => Path.GetFileName(f) + "(" + new FileInfo(f).Length + ")").OrderBy(f => f)));
            }
        }

        static void ZipAndCrypt()
        {
            Console.WriteLine("\n== Zip (Zip, Util Compression) and Crypt (UtilBase, Util, DaoBase UtilDao)");
            string file = Make("zipin/a.txt", "あいうえお " + new string('z', 500));
            Make("zipin/sub/b.txt", "second file");
            // The password is a static setting and holds for every compress and unzip call that
            // follows, the folder ZIP included.
            Compression.パスワード = "secret";
            foreach (bool aes in new[] { false, true })
            {
                Compression.暗号化モード = aes;
                string zip = Path.Combine(work, aes ? "aes.zip" : "plain.zip");
                Compression.FileCompress(file, zip);
                // FileUnZip returns the name of the first file it unpacks; it is joined to the
                // output folder to compare the content with the source.
                string first = Compression.FileUnZip(zip, Path.Combine(work, aes ? "unaes" : "unplain"));
                Console.WriteLine((aes ? "AES-wrapped" : "plain") + " ZIP with password: " + new FileInfo(zip).Length + " bytes, unzipped " + first +
                    " equal: " + (File.ReadAllText(Path.Combine(work, aes ? "unaes" : "unplain", first)) == File.ReadAllText(file)));
            }
            // Resetting the static AES mode keeps the folder ZIP below a plain ZIP rather than
            // taking the last loop value.
            Compression.暗号化モード = false;
            string folderZip = Path.Combine(work, "folder.zip");
            // The callback gets each entry name and its index and returns true after printing
            // them.
            Compression.FolderCompress(Path.Combine(work, "zipin"), folderZip, new BufferProperty(), (name, i) => { Console.WriteLine("  compressed " + i + ": " + name); return true; });
            var entries = new List<CompFileInfo>();
            Compression.GetFileList(folderZip, entries);
            Console.WriteLine("folder ZIP entries: " + string.Join(", ", entries.Select(e => e.ファイル名 + " " + e.サイズ)));
            Compression.FileUnZip(folderZip, Path.Combine(work, "unfolder"));
            // Substring(work.Length + 1) cuts the work folder and its separator, printing paths
            // relative to work.
            Console.WriteLine("unzipped folder: " + string.Join(", ", Directory.GetFiles(Path.Combine(work, "unfolder"), "*", SearchOption.AllDirectories).Select(f => f.Substring(work.Length + 1))));

            string secret = Crypt.EncryptString("パスワード123");
            // Each value is encrypted and decrypted straight back, so the printout shows the round
            // trip.
            Console.WriteLine("AES string: " + secret + " -> " + Crypt.DecryptString(secret) + "; UtilDao.Crypt/Decrypt: " + UtilDao.Decrypt(UtilDao.Crypt("dbpass")));
            Crypt.EncryptFile(file, file + ".enc");
            Crypt.DecryptFile(file + ".enc", file + ".dec");
            Console.WriteLine("AES file: " + new FileInfo(file + ".enc").Length + " bytes, decrypted equal: " + (File.ReadAllText(file + ".dec") == File.ReadAllText(file)));
            Console.WriteLine("SHA-256(abc) " + Crypt.GetHashString("abc"));
            // IsMD5Hash is given the same three bytes and the hash just made from them.
            byte[] md5 = Crypt.GetMD5Hash(new byte[] { 1, 2, 3 });
            Console.WriteLine("MD5(01 02 03) " + BitConverter.ToString(md5) + ", IsMD5Hash: " + Crypt.IsMD5Hash(new byte[] { 1, 2, 3 }, md5));
        }

        static void Utilities()
        {
            Console.WriteLine("\n== Utilities (Util, Const)");
            var csv = new CSV(true);
            // The fields hold a comma and embedded quotes, so splitting the built line shows
            // whether quoting and escaping survive the round trip.
            string line = csv.CreateCsvString(new List<object> { "a,b", "say \"hi\"", 12, 3.5m });
            Console.WriteLine("CSV line: " + line + " -> split: " + string.Join(" | ", csv.SplitCsvString(line)));
            var cur = new Currency();
            Console.WriteLine("Currency: " + cur.str(1234567.891m) + ", " + cur.str(-1234.5m, 2) + ", " + cur.str(0.25m, 3) + ", no comma " + cur.str(1234.5m, 1, 0, false));
            string gengo = "", nen = "";
            // This overload returns the era and year through the ref strings; the overloads called
            // on the print line return the text.
            DateConvert.ADtoJP((short)2019, ref gengo, ref nen);
            string y = "2024", m = "2";
            // NenToNendo rewrites y and m in place, so the print line shows the fiscal year and
            // month, not 2024/2.
            DateConvert.NenToNendo(ref y, ref m);
            Console.WriteLine("DateConvert: 1989 " + DateConvert.ADtoJP((short)1989) + ", 2019 " + gengo + nen + ", 2020 " + DateConvert.ADtoJP((short)2020) +
                ", " + DateConvert.ADtoJP(new DateTime(2019, 5, 1)) + ", 令和2 -> " + DateConvert.JPtoAD("令和", "2") + ", 2024/2 -> fiscal " + y + "/" + m);
            Console.WriteLine("StringUtil.CompareString(\"ＡＢＣカナ\", \"abcｶﾅ\"): " + StringUtil.CompareString("ＡＢＣカナ", "abcｶﾅ"));

            // 70 KB of one ASCII character is 71680 bytes; that length is passed to UnionFile as
            // the size the joined file must have.
            string big = Make("div/data.bin", new string('d', 70 * 1024));
            var parts = new Dataedit { OutPath = Path.Combine(work, "parts") };
            FileUtil.CreateDirectory(parts.OutPath);
            List<string> divs = parts.DivisionFile(big, new BufferProperty());
            bool joined = parts.UnionFile(parts.OutPath, Path.Combine(work, "joined.bin"), DateTime.MaxValue, new FileInfo(big).Length);
            Console.WriteLine("Dataedit: " + string.Join(", ", divs.Select(Path.GetFileName)) + "; joined back, size equal: " + joined);

            string dir = Path.Combine(work, "files");
            FileUtil.CreateFile(Path.Combine(dir, "a.txt"), "あ");
            FileUtil.CopyFile(Path.Combine(dir, "a.txt"), Path.Combine(dir, "sub", "b.txt"));
            FileUtil.RenameFile(Path.Combine(dir, "a.txt"), Path.Combine(dir, "c.txt"));
            // The folder is copied to "files2" before the original is deleted, so the listing
            // shows the copy and IsExistDirectory reports the deleted original.
            FileUtil.CopyDirectory(dir, dir + "2", false);
            FileUtil.DeleteDirectory(dir);
            Console.WriteLine("FileUtil: create, copy, rename, copy folder, delete folder: files2 holds " +
                string.Join(", ", Directory.GetFiles(dir + "2", "*", SearchOption.AllDirectories).Select(f => f.Substring(dir.Length + 2)).OrderBy(f => f)) +
                "; files exists: " + FileUtil.IsExistDirectory(dir));

            Console.WriteLine("Const names: MenuId.GetName(701) " + MenuId.GetName(701) + ", トレースログＩＤ.GetName(5) " + トレースログＩＤ.GetName(5) +
                ", 領域区分.領域名称(\"A\") " + 領域区分.領域名称("A") + ", 改訂区分.GetName(\"2\") " + 改訂区分.GetName("2"));
        }

        static void WindowsDlls()
        {
            Console.WriteLine("\n== Windows DLLs under Mono (Network, NetUse, WindowUtil)");
            Console.WriteLine("Network.IsIPAddress(\"127.0.0.1\") " + Network.IsIPAddress("127.0.0.1") + ", GetIpString(\"localhost\") " + Network.GetIpString("localhost"));
            Console.WriteLine("NetUse.DisConnectDisk: " + NetUse.DisConnectDisk(@"\\server\share") + " (mpr.dll missing: -1)");
            // The call is expected to throw; the handler prints the outer exception's type and the
            // type of the exception it wraps.
            try { NetUse.ConnectDisk("srv", "share", "user", "pw"); }
            catch (Exception e) { Console.WriteLine("NetUse.ConnectDisk: " + e.GetType().Name + " around " + e.InnerException.GetType().Name + " (mpr.dll, kernel32.dll missing)"); }
            // Any exception from this call is caught here, and only its type name is printed.
            try { WindowUtil.ForegroundWindow(IntPtr.Zero); }
            catch (Exception e) { Console.WriteLine("WindowUtil.ForegroundWindow: " + e.GetType().Name + " (user32.dll missing; its code does not catch it)"); }
        }
    }
}
