/*
 * Checks the logging classes against the shipped log4net settings: LogService lines at each level,
 * the debug, info and timer level rules, file prefixes moving logs into sub-folders, LogIdLoader
 * saving and loading levels, and LogWriter rolling, backups and flushing. One LogService instance
 * is shared by all tests through a static field, so each test sets the levels it relies on before
 * writing. Written records a log file's length before an action and reads only what was appended
 * after it, so earlier content of the shared files is ignored.
 */
using System;
using System.IO;
using System.Linq;
using TalveLio.Common.DaoLog;
using TalveLio.Common.Logging;
using Xunit;

namespace TalveLio.Common.Tests
{
    /// <summary>Logging LogService (log4net, shipped settings), LogIdLoader, LogTimer; DaoLog LogWriter.</summary>
    [Collection("lib")]
    public class LoggingTests
    {
        static readonly LogService Log = LogService.GetInstance();

        /// <summary>The lines an action appends to a log file the appender holds open.</summary>
        static string[] Written(string file, Action act)
        {
            // A file that does not exist yet counts as length 0, so everything is read.
            long start = File.Exists(file) ? new FileInfo(file).Length : 0;
            act();
            using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                fs.Position = start;
                // Empty pieces are dropped, so a trailing newline adds no line.
                return new StreamReader(fs).ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        /// <summary>
        /// One slot per log ID, from 0 through LOGID_MAX.
        /// </summary>
        static short[] NewLevels() => new short[LogService.LOGID_MAX + 1];

        [Fact]
        public void WritesEveryKindOfLineIntoTheLogFolderWithTheShippedLogIdLevels()
        {
            var loader = new LogIdLoader();
            // Loading the shipped settings fills Log.LogId and Log.TimerLogId, both asserted below
            // as level 5.
            LogIdInfo info = loader.Load(Log.LogId, Log.TimerLogId, NewLevels());
            Log.InfoOutLevel = info.InfoOutLevel;
            string file = Log.GetLogFile("DefaultFile");
            Assert.StartsWith(Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(LogService).Assembly.Location)), "LOG"), file);

            string[] lines = Written(file, () =>
            {
                // ID 5 has level 5, so level 5 is written and level 6 below is dropped.
                Log.Debug(5, 5, "C", "M", "shown");
                Log.Debug(5, 6, "C", "M", "hidden");
                Log.Info("C", "M", "info");
                Log.Warn("C", "M", "warn");
                Log.Error("C", "M", "E01", "error");
                // Trace logs as FATAL, with the exception text on the following line.
                Log.Trace("C", "M", "E02", "trace", new Exception("inner"));
            });
            Assert.Equal(new short[] { 5, 5 }, new[] { Log.LogId[5], Log.TimerLogId[1] });
            Assert.EndsWith("DEBUG [05-005] C::M() shown", lines[0]);
            Assert.DoesNotContain(lines, l => l.Contains("hidden"));
            Assert.EndsWith("INFO  [      ] C::M() info", lines[1]);
            Assert.EndsWith("WARN  [      ] C::M() warn", lines[2]);
            Assert.EndsWith("ERROR [E01] C::M() error", lines[3]);
            Assert.EndsWith("FATAL [E02] C::M() trace", lines[4]);
            Assert.StartsWith("System.Exception: inner", lines[5]);
        }

        [Fact]
        public void DebugAndInfoLevelRules()
        {
            Log.DebugOutLevel = 3;
            Log.InfoOutLevel = 2;
            string[] lines = Written(Log.GetLogFile("DefaultFile"), () =>
            {
                // Without an ID the level is 10, above DebugOutLevel 3, so the line is dropped.
                Log.Debug("C", "M", "default level 10 above 3");
                Log.Debug(3, "C", "M", "log ID 0 uses DebugOutLevel");
                // Info level 3 is above InfoOutLevel 2 and is dropped too, leaving a single line.
                Log.Info(3, "C", "M", "info level 3 above 2");
            });
            Assert.Single(lines);
            Assert.EndsWith("[00-003] C::M() log ID 0 uses DebugOutLevel", lines[0]);
            // Log IDs stop at 99, so ID 100 throws.
            Assert.Throws<Exception>(() => Log.Debug(100, 1, "C", "M", "log ID above 99"));
        }

        [Fact]
        public void TimerLinesFollowTheTimerLevels()
        {
            // Timer ID 7 gets level 2, and the timer is built with level 3.
            Log.TimerLogId[7] = 2;
            Log.TimerOutLevel = 0;
            var timer = new LogTimer(3, null, "C", "M").Start("step");
            string[] lines = Written(Log.GetLogFile("TimerFile"), () =>
            {
                Log.Timer(7, timer.Stop());
                Log.Timer(timer);
                Log.TimerOutLevelClear();
                Log.Title(timer);
                Log.Timer(timer.Stop("done"));
            });
            // Of the five calls, only two lines reach the timer file: the step line with no
            // elapsed time and the done line with milliseconds.
            Assert.Equal(2, lines.Length);
            Assert.Matches(@"^\d{4}-\d\d-\d\d [\d:.]+,0,3,  M,C::M\(\),step,,,Memory=,\d+,K,", lines[0]);
            Assert.Matches(@",0,3,  M,C::M\(\),done,\d+,ms,Memory=", lines[1]);
        }

        [Fact]
        public void PrefixMovesTheLogFilesIntoTheirSubFolder()
        {
            string std = Log.GetLogFile("DefaultFile");
            try
            {
                Log.ChangeLogFilePrefix(Log.LogFilePrefix, "DB");
                // The DB prefix moves the default log into a DB sub-folder as db.log.
                Assert.Equal(Path.Combine(Path.GetDirectoryName(std), "DB", "db.log"), Log.GetLogFile("DefaultFile"));
                Log.ChangeLogFilePrefix("db", "batch");
                // The batch prefix puts the timer log under SERVER.
                Assert.Equal(Path.Combine(Path.GetDirectoryName(std), "SERVER", "batch_timer.log"), Log.GetLogFile("TimerFile"));
                Assert.Equal("", Log.GetLogFile("NoSuchAppender"));
                // An empty file name is refused with ArgumentException, and the test checks the
                // start of its message.
                var e = Assert.Throws<ArgumentException>(() => Log.ChangeLogFile("DefaultFile", ""));
                Assert.StartsWith("Null または空の文字列を使用できません。", e.Message);
            }
            finally
            {
                // Restores the std prefix so that later tests write to the usual files.
                Log.ChangeLogFilePrefix("batch", "std");
            }
            Assert.Equal(std, Log.GetLogFile("DefaultFile"));
        }

        [Fact]
        public void LogIdLoaderSavesNamedIdsAndLoadsThemBack()
        {
            string root = TestDir.Fresh("logid");
            var loader = new LogIdLoader { RootPath = root };
            short[] param = NewLevels(), timer = NewLevels(), sql = NewLevels();
            // An empty folder has no settings file, so Load returns null and sets ErrMsg.
            Assert.Null(loader.Load(param, timer, sql));
            Assert.Contains("がみつかりません", loader.ErrMsg);

            param[3] = 4; timer[3] = 2; sql[4] = 1; param[98] = 9;
            // ID 98 gets an empty name, so it is not saved and loads back as 0.
            loader.GetNameFunc = id => id == 98 ? "" : "ID" + id;
            loader.Save(param, timer, sql, false);
            short[] p2 = NewLevels(), t2 = NewLevels(), s2 = NewLevels();
            LogIdInfo info = new LogIdLoader { RootPath = root }.Load(p2, t2, s2);
            Assert.Equal(new[] { "ID3", "ID4" }, info.item.Select(i => i.Name));
            // Levels 4, 2 and 1 come back for the named IDs, and 0 for ID 98.
            Assert.Equal(new short[] { 4, 2, 1, 0 }, new[] { p2[3], t2[3], s2[4], p2[98] });

            File.WriteAllText(loader.LogCnfFile, "not xml");
            // A file that is not XML makes Load throw, after the levels have already been cleared,
            // so p2[3] reads 0.
            Assert.Throws<Exception>(() => loader.Load(p2, t2, s2));
            Assert.Equal(0, p2[3]);
        }

        static string[] Files(string dir) => Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f).ToArray();

        [Fact]
        public void LogWriterRollsPastMaxSizeAndKeepsRollBackupsFiles()
        {
            string dir = TestDir.Fresh("rolling");
            using (var w = new LogWriter(dir) { MaxSize1 = 1, RollBackups = 2 })
            {
                w.Open("sql.log");
                // 98 characters count as 100 bytes: the 11th line passes 1 KB
                var rolled = Enumerable.Range(1, 33).Where(i => w.WriteLine(new string('x', 98))).ToArray();
                w.Close();
                Assert.Equal(new[] { 11, 22, 33 }, rolled);
            }
            // Three rolls with RollBackups 2 leave the live file and two numbered backups.
            Assert.Equal(new[] { "sql.log", "sql.log1", "sql.log2" }, Files(dir));
            string[] first = File.ReadAllLines(Path.Combine(dir, "sql.log1"));
            // The rolled file holds its 11 lines plus a $ROLLING$ marker line at the end.
            Assert.Equal(12, first.Length);
            Assert.StartsWith("$ROLLING$", first[11]);
        }

        [Fact]
        public void LogWriterKeepsMoreThanTenBackups()
        {
            string dir = TestDir.Fresh("rolling12");
            using (var w = new LogWriter(dir) { MaxSize1 = 1, RollBackups = 12 })
            {
                w.Open("sql.log");
                // 143 lines roll 13 times, more than the 12 backups kept, so numbering reaches two
                // digits with sql.log12.
                for (int i = 0; i < 11 * 13; i++) w.WriteLine(new string('x', 98));
                w.Close();
            }
            Assert.Equal(new[] { "sql.log" }.Concat(Enumerable.Range(1, 12).Select(n => "sql.log" + n)).OrderBy(f => f), Files(dir));
        }

        [Fact]
        public void LogWriterFlushesAfterFlushCountLines()
        {
            using (var w = new LogWriter(TestDir.Fresh("flush")) { FlushCount = 3 })
            {
                // Writing before Open throws.
                Assert.Throws<Exception>(() => w.WriteLine("not open"));
                w.Open("a.log");
                for (int i = 0; i < 3; i++) w.WriteLine("line");
                // Three lines stay buffered, so the file is still empty.
                Assert.Equal(0, new FileInfo(w.LogFile).Length);
                w.WriteLine("line");
                // The fourth line passes FlushCount, and all 4 lines reach the file.
                Assert.Equal(4, File.ReadAllLines(w.LogFile).Length);
            }
            // A LogWriter built without a folder cannot Open a file.
            Assert.Throws<Exception>(() => new LogWriter().Open("a.log"));
        }
    }
}
