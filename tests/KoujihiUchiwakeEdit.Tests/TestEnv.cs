using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ICSharpCode.SharpZipLib.Zip;
using TalveLio.Common.Util;
using Xunit;

namespace KoujihiUchiwakeEdit.Tests
{
    /// <summary>The windows share one display and the program's static state: one collection, run in turn.</summary>
    [CollectionDefinition("app", DisableParallelization = true)]
    public class AppCollection { }

    /// <summary>
    /// The install layout the program computes from Application.StartupPath (the test host's folder),
    /// the message boxes it shows, and the breakdown files the tests open.
    /// </summary>
    public static class TestEnv
    {
        public static readonly Encoding SJis = Encoding.GetEncoding("Shift_JIS");
        const BindingFlags F = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>&lt;root&gt; as the program computes it.</summary>
        public static string Root => Path.GetDirectoryName(Application.StartupPath);
        /// <summary>
        /// Paths are built with '\\' the way the program builds them.
        /// </summary>
        public static string Tmp => Root + "\\TMP";
        public static string EnvFile => Root + "\\CNF\\TalveLio.KoujihiUchiwake.EditSetInfo.env";

        /// <summary>Messages shown through XtraMessageBox (text), answered from <see cref="Answers"/> (else OK/Yes).</summary>
        public static readonly List<string> Messages = new List<string>();
        public static readonly Queue<DialogResult> Answers = new Queue<DialogResult>();

        /// <summary>Lays kubun and the env file where the code reads them, and catches the message boxes.</summary>
        public static void Lay(string kubun = "H", string dinpedit = "0")
        {
            Directory.CreateDirectory(Root + "\\BIN");
            // The kubun value is written as one CRLF-ended line in Shift-JIS.
            File.WriteAllText(Path.Combine(Root + "\\BIN", "kubun"), kubun + "\r\n", SJis);
            File.WriteAllText(EnvFile, "<?xml version=\"1.0\"?>\n<EditSetInfo><Dinpedit>" + dinpedit + "</Dinpedit><SkinStyle>AppSkin</SkinStyle></EditSetInfo>\n");
            Directory.CreateDirectory(Tmp);
            // Each Lay starts a test afresh: earlier messages and unused answers are dropped.
            Messages.Clear();
            Answers.Clear();
            // Replacing the handler keeps any modal box from blocking the test thread.
            XtraMessageBox.Handler = (text, caption, buttons, icon) =>
            {
                Messages.Add(text);
                if (Answers.Count > 0) return Answers.Dequeue();
                // With no queued answer, an OK box gets OK and any question gets Yes, so a save or
                // close question proceeds.
                return buttons == MessageBoxButtons.OK ? DialogResult.OK : DialogResult.Yes;
            };
        }

        public static void Pump()
        {
            // Ten rounds of DoEvents with 5 ms pauses, about 50 ms, so posted messages and invoked
            // work settle before the checks.
            for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
        }

        public static T Field<T>(object o, string name)
        {
            // GetField does not return private fields declared in base classes, so each base type
            // is searched in turn.
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, F);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            // Looks up by name only on the runtime type, so the name must not be overloaded there.
            return o.GetType().GetMethod(name, F).Invoke(o, args);
        }

        /// <summary>One breakdown row as XMLRead scans it.</summary>
        public class Row
        {
            /// <summary>
            /// Input stays null unless set, and then no InputFlag element is written.
            /// </summary>
            public int LineNo, Level, Parent, Keisan; public string Name, Suryo = "1", Tanni = "式", Kingaku = "0", Input;
            public Row(int lineNo, int level, int parent, int keisan, string name) { LineNo = lineNo; Level = level; Parent = parent; Keisan = keisan; Name = name; }
        }

        /// <summary>A total row, one 工事別 row and three 明細計上 rows under a 費目 row.</summary>
        public static List<Row> SampleRows() => new List<Row>
        {
            new Row(1, -1, 0, 0, "工事価格"),
            new Row(3, 0, 1, 0, "テスト工事"),
            new Row(5, 1, 3, 0, "直接工事費"),
            new Row(7, 2, 5, 1, "土工"),
            new Row(9, 2, 5, 1, "舗装工"),
            new Row(11, 2, 5, 1, "排水構造物工"),
        };

        /// <summary>The breakdown XML in the program's format: Shift-JIS, one element a line, TAB indentation.</summary>
        public static byte[] Xml(IEnumerable<Row> rows, string fileVersion = "03.00.00", string company = "テスト建設", int pattern = 2, string soft = null)
        {
            var s = new StringBuilder();
            // Each line is TAB-indented to depth n and ends with CRLF.
            Action<int, string> line = (n, t) => s.Append(new string('\t', n)).Append(t).Append("\r\n");
            line(0, "<?xml version=\"1.0\" encoding=\"Shift_JIS\" ?>");
            line(0, "<HinagataInfo>");
            line(1, "<KihonInfo>");
            line(2, "<ZentaiKoujiMei>テスト全体工事</ZentaiKoujiMei>");
            line(2, "<SysazaUpDate>2024/04/01 10:00:00</SysazaUpDate>");
            line(2, "<SekiTaikeiSyubetsu>0</SekiTaikeiSyubetsu>");
            line(2, "<FileVersion>" + fileVersion + "</FileVersion>");
            line(2, "<SaveCount>3</SaveCount>");
            // A null company or soft name omits the element entirely.
            if (company != null) line(2, "<CompanyName>" + company + "</CompanyName>");
            line(2, "<SysazaPattern>" + pattern + "</SysazaPattern>");
            if (soft != null) line(2, "<SysazaSoft>" + soft + "</SysazaSoft>");
            line(1, "</KihonInfo>");
            line(1, "<MeisaiInfo>");
            int id = 0;
            foreach (var r in rows)
            {
                // ids count from 0 in row order.
                line(2, "<Uchiwake id=\"" + id++ + "\" indent=\"0\" level=\"X\">");
                line(3, "<LineNo>" + r.LineNo + "</LineNo>");
                line(3, "<Level>" + r.Level + "</Level>");
                line(3, "<ParentHimoku>" + r.Parent + "</ParentHimoku>");
                line(3, "<HimokuKeisan>" + r.Keisan + "</HimokuKeisan>");
                line(3, "<KoumokuMei>" + r.Name + "</KoumokuMei>");
                line(3, "<Suryo>" + r.Suryo + "</Suryo>");
                line(3, "<Tanni>" + r.Tanni + "</Tanni>");
                line(3, "<Kingaku>" + r.Kingaku + "</Kingaku>");
                if (r.Input != null) line(3, "<InputFlag>" + r.Input + "</InputFlag>");
                line(3, "<TaikeiSyubetsuM>0</TaikeiSyubetsuM>");
                line(2, "</Uchiwake>");
            }
            line(1, "</MeisaiInfo>");
            line(0, "</HinagataInfo>");
            // Encoded in Shift-JIS to match the encoding the declaration names.
            return SJis.GetBytes(s.ToString());
        }

        /// <summary>AES, through the code's own Crypt.</summary>
        public static byte[] Aes(byte[] plain)
        {
            // Crypt works on files, so the bytes go through two temporary files that are deleted
            // afterwards.
            string a = Path.GetTempFileName(), b = a + ".enc";
            File.WriteAllBytes(a, plain);
            Crypt.EncryptFile(a, b);
            var r = File.ReadAllBytes(b);
            File.Delete(a); File.Delete(b);
            return r;
        }

        /// <summary>
        /// The older R3U layout: int32 1, then the even bytes and the odd bytes of
        /// key ‖ ((int32 path length ‖ path) ‖ plain) XOR key. The program's key (GetPGKey) is all zeros,
        /// so the key is stored in clear; a fixed key keeps the file from passing for AES by chance.
        /// </summary>
        public static byte[] R3u(byte[] plain)
        {
            // A 256-byte key; the XOR index wraps at 256, so body byte 300 uses key[44].
            var key = Enumerable.Range(0, 256).Select(i => (byte)(i * 7 + 3)).ToArray();
            // An int32 path length of 0 followed by no path, then the plain bytes.
            var body = BitConverter.GetBytes(0).Concat(plain).ToArray();
            var s = key.Concat(body.Select((x, i) => (byte)(x ^ key[i % 256]))).ToArray();
            // s = k0 k1 k2 k3 … is written as k0 k2 … followed by k1 k3 …, after a leading int32
            // 1.
            return BitConverter.GetBytes(1).Concat(s.Where((x, i) => i % 2 == 0)).Concat(s.Where((x, i) => i % 2 == 1)).ToArray();
        }

        /// <summary>A ZIP of the given entries, written in a fresh folder.</summary>
        public static string Zip(params KeyValuePair<string, byte[]>[] entries)
        {
            // A fresh folder for each ZIP, so tests that rewrite their file never share one.
            var dir = Path.Combine(Path.GetTempPath(), "kue-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The name's digits match EntryName's prefix, which the save test looks for in Tmp.
            var path = Path.Combine(dir, "000000000000000001.ZIP");
            // Disposing the stream finishes the archive and closes the file, so the path is
            // complete when returned.
            using (var zs = new ZipOutputStream(File.Create(path)))
            {
                foreach (var e in entries)
                {
                    zs.PutNextEntry(new ZipEntry(e.Key));
                    zs.Write(e.Value, 0, e.Value.Length);
                }
            }
            return path;
        }

        public static string Zip(string entry, byte[] data) => Zip(new KeyValuePair<string, byte[]>(entry, data));

        public const string EntryName = "000000000000000001_test.xml";

        /// <summary>
        /// Unlike Field, this looks only on the runtime type, not its base classes.
        /// </summary>
        public static void SetField(object o, string name, object value) => o.GetType().GetField(name, F).SetValue(o, value);
    }
}
