/*
 * Acts as a process-wide logging front end over log4net: one shared instance with a "default"
 * logger for text messages and a "timer" logger for CSV timing lines, plus static level tables. A
 * Debug message is written when its level is at or below the per-ID threshold in LogId, or
 * DebugOutLevel for ID 0. Info is checked against InfoOutLevel, while Warn and Error always go
 * through to log4net. Timer and Title write LogTimer results, checked against TimerLogId or
 * TimerOutLevel. The remaining methods move or relock the log4net file appenders, placing files
 * under LogPath.Path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using log4net;
using log4net.Appender;
using log4net.Config;
using TalveLio.Common.Logging.Properties;

namespace TalveLio.Common.Logging
{
    public class LogService
    {
        /// <summary>
        /// Renders as "[code] Class::Method() message", e.g. "[05-010] Foo::Bar() text".
        /// </summary>
        private const string LOG_FORMAT = "[{0}] {1}::{2}() {3}";
        /// <summary>
        /// Nine comma-separated columns: time, log ID, level, indented title, class::method,
        /// message, elapsed ms, then unit plus memory text.
        /// </summary>
        private const string TIMER_LOG_FORMAT = "{0},{1},{2},{3},{4}::{5}(),{6},{7},{8}";
        /// <summary>
        /// Six spaces fill the code column of non-error entries so the columns stay aligned.
        /// </summary>
        private const string ERROR_CODE_NORMAL = "      ";

        /// <summary>
        /// Levels used when the caller gives none: Debug uses 10 and Info uses 2.
        /// </summary>
        private const short DEF_DEBUG_LEVEL = 10;
        private const short DEF_INFO_LEVEL = 2;

        /// <summary>
        /// Log IDs 1..99 index the level arrays, which have 100 slots; ID 0 means "use the global
        /// level".
        /// </summary>
        public const short LOGID_MAX = 99;

        private bool mLogIdLoad = false;

        private static LogService logService = null;

        private readonly ILog logger = null;
        private readonly ILog logtimer = null;

        /// <summary>
        /// -1 is the cleared state; any negative threshold makes TimerFacade write every timer
        /// entry.
        /// </summary>
        private static short mTimerOutLevel = -1;

        /// <summary>
        /// Starts at 0, so a Debug call at the default level 10 is suppressed until this is raised
        /// to 10 or more. The same rule applies to InfoOutLevel with level 2.
        /// </summary>
        private static short mDebugOutLevel = 0;

        private static short mInfoOutLevel = 0;

        /// <summary>
        /// Static and returned by the LogId property as the same array, so LogIdLoader.Load can
        /// fill it in place and filtering changes at once.
        /// </summary>
        private static short[] mLogIdAry = new short[LOGID_MAX + 1];

        private static short[] mTimerLogIdAry = new short[LOGID_MAX + 1];

        /// <summary>
        /// Memory reading (KB) from the previous timer line, used to spot a drop between lines.
        /// </summary>
        private static int mSaveMemory = 0;

        private static string mLogFilePrefix = "";

        /// <summary>ログファイルの接頭文字：標準</summary>
        public const string PREFIX_STD = "std";

        /// <summary>ログファイルの接頭文字：MenuLauncher</summary>
        public const string PREFIX_MENU = "menu";

        /// <summary>ログファイルの接頭文字：Install</summary>
        public const string PREFIX_INSTALL = "install";

        /// <summary>ログファイルの接頭文字：DB バックアップ、リストア</summary>
        public const string PREFIX_DB = "db";

        /// <summary>ログファイルの接頭文字：その他</summary>
        public const string PREFIX_ETC = "etc";

        /// <summary>ログファイルの接頭文字：コンバート</summary>
        public const string PREFIX_CMP = "cmp";

        /// <summary>ログファイルの接頭文字：データ更新</summary>
        public const string PREFIX_DATAKOSHIN = "datakoshin";

        /// <summary>ログファイルの接頭文字：印刷</summary>
        public const string PREFIX_PRT = "prt";

        /// <summary>ログファイルの接頭文字：セコビュー</summary>
        public const string PREFIX_SEKOVIEW = "sekoview";

        /// <summary>
        /// Both loggers come from the repository of this assembly. An empty prefix becomes "std".
        /// </summary>
        private LogService(string logFilePrefix)
        {
            logger = log4net.LogManager.GetLogger(System.Reflection.Assembly.GetAssembly(typeof(LogService)), "default");

            logtimer = log4net.LogManager.GetLogger(System.Reflection.Assembly.GetAssembly(typeof(LogService)), "timer");

            if (logFilePrefix == "")
            {
                mLogFilePrefix = PREFIX_STD;
            }
            else
            {
                mLogFilePrefix = logFilePrefix;
            }

            // Any "def" in the configured appender file names is replaced by the prefix, and the
            // files are moved under LogPath.Path.
            this.ChangeLogFilePrefix("def", mLogFilePrefix);

        }

        public short TimerOutLevel
        {
            get
            {
                return mTimerOutLevel;
            }
            set
            {
                mTimerOutLevel = value;
            }
        }


        public short DebugOutLevel
        {
            get
            {
                return mDebugOutLevel;
            }
            set
            {
                mDebugOutLevel = value;
            }
        }

        public short InfoOutLevel
        {
            get
            {
                return mInfoOutLevel;
            }
            set
            {
                mInfoOutLevel = value;
            }
        }

        public short[] LogId
        {
            get
            {
                return mLogIdAry;
            }
        }

        public short[] TimerLogId
        {
            get
            {
                return mTimerLogIdAry;
            }
        }

        public bool LogIdLoadFlag
        {
            get
            {
                return mLogIdLoad;
            }
            set
            {
                mLogIdLoad = value;
            }
        }


        public string LogFilePrefix
        {
            get
            {
                return mLogFilePrefix;
            }
        }


        /// <summary>
        /// The first call creates the instance and later calls return it, so a prefix passed later
        /// has no effect until End clears it.
        /// </summary>
        public static LogService GetInstance()
        {
            if (logService == null)
            {
                logService = new LogService("");

                // Resets only the debug level table; the timer table keeps its values.
                LogIdClear();
            }
            return logService;
        }

        public static LogService GetInstance(string logFilePrefix)
        {
            if (logService == null)
            {
                logService = new LogService(logFilePrefix);

                LogIdClear();
            }
            return logService;
        }

        public static void LogIdClear()
        {
            for (int i = 0; i <= LOGID_MAX; i++)
            {
                mLogIdAry[i] = 0;
            }
        }

        public void Debug(string message)
        {
            Debug("", "", message);
        }

        public void Debug(string className, string methodName, string message)
        {
            Debug(DEF_DEBUG_LEVEL, className, methodName, message);
        }

        public void Debug(short level, string className, string methodName, string message)
        {
            Debug(0, level, className, methodName, message);
        }

        /// <summary>
        /// An ID above 99 throws, and an ID of 0 or below uses DebugOutLevel. E.g. with LogId[5] =
        /// 3, level 10 is skipped (3 &lt; 10) and level 2 is written.
        /// </summary>
        public void Debug(short logId, short level, string className, string methodName, string message)
        {
            short debug = 0;

            if (logId > LOGID_MAX)
            {
                throw new Exception("ログＩＤの値が上限(" + LOGID_MAX.ToString() + ")を超えている LogId=" + logId);
            }
            else if(logId > 0)
            {
                debug = LogId[logId];
            }
            else
            {
                debug = mDebugOutLevel;
            }

            if (!(debug < level))
            {
                // E.g. logId 5 and level 10 give the code "05-010".
                string id = logId.ToString("d2") + "-" +level.ToString("d3");

                logger.DebugFormat(LOG_FORMAT, id, className, methodName, message);
            }

        }

        public void Info(string className, string methodName,
            string message)
        {
            Info(DEF_INFO_LEVEL, className, methodName, message);
        }

        public void Info(short level, string className, string methodName,
            string message)
        {
            // Written when level <= InfoOutLevel; the default level 2 needs InfoOutLevel of at
            // least 2.
            if (!(mInfoOutLevel < level))
            {
                logger.InfoFormat(LOG_FORMAT, ERROR_CODE_NORMAL, className,
                    methodName, message);
            }
        }

        public void Warn(string className, string methodName,
            string message)
        {
            // No level check here; only the log4net configuration decides whether the entry is
            // written.
            logger.WarnFormat(LOG_FORMAT, ERROR_CODE_NORMAL, className,
                methodName, message);
        }

        public void Error(string className, string methodName, string errorCode,
            string message)
        {
            logger.ErrorFormat(LOG_FORMAT, errorCode, className,
                methodName, message);
        }

        public void Trace(string className, string methodName, string errorCode,
            string message, Exception exception)
        {
            // Writes at Fatal level with the exception attached, and only when Fatal is enabled in
            // log4net.
            if (logger.IsFatalEnabled)
            {
                logger.Fatal(string.Format(LOG_FORMAT, errorCode, className,
                    methodName, message), exception);
            }
        }

        /// <summary>
        /// For each FileAppender, the current file name has oldPrefix replaced by the lowercased
        /// newPrefix, and only the name part is kept and placed under LogPath.Path plus a
        /// subfolder. E.g. "def_app.log" with "menu" becomes LogPath.Path\MENU\menu_app.log. "std"
        /// goes directly under the log path, and any prefix not listed, "sekoview" included, goes
        /// under SERVER.
        /// </summary>
        public void ChangeLogFilePrefix(string oldPrefix , string newPrefix)
        {
            log4net.Appender.IAppender[] appenders = log4net.LogManager.GetRepository().GetAppenders();
            foreach (IAppender appender in appenders)
            {
                FileAppender fileAppender = appender as FileAppender;
                if (fileAppender != null)
                {
                    string fileName = fileAppender.File.Replace(oldPrefix, newPrefix.ToLower());
                    System.IO.FileInfo info = new System.IO.FileInfo(fileName);
                    string subPath = "";
                    switch (newPrefix.ToLower())
                    {
                        case PREFIX_STD:
                            break;
                        case PREFIX_MENU:
                            subPath = LogPath.PATH_CHAR.ToString() + PREFIX_MENU.ToUpper();
                            break;
                        case PREFIX_INSTALL:
                            subPath = LogPath.PATH_CHAR.ToString() + PREFIX_INSTALL.ToUpper();
                            break;
                        case PREFIX_DB:
                            subPath = LogPath.PATH_CHAR.ToString() + PREFIX_DB.ToUpper();
                            break;
                        case PREFIX_ETC:
                            subPath = LogPath.PATH_CHAR.ToString() + PREFIX_ETC.ToUpper();
                            break;
                        case PREFIX_CMP:
                            subPath = LogPath.PATH_CHAR.ToString() + PREFIX_CMP.ToUpper();
                            break;
                        case PREFIX_PRT:
                            subPath = LogPath.PATH_CHAR.ToString() + PREFIX_PRT.ToUpper();
                            break;
                        case PREFIX_DATAKOSHIN:
                            subPath = LogPath.PATH_CHAR.ToString() + PREFIX_DATAKOSHIN.ToUpper();
                            break;
                        default:
                            subPath = LogPath.PATH_CHAR.ToString() + "SERVER";
                            break;
                    }
                    fileAppender.File = LogPath.Path + subPath + LogPath.PATH_CHAR.ToString() + info.Name;
                    // ActivateOptions makes log4net reopen the appender at its new file.
                    fileAppender.ActivateOptions();

                    // Stored as passed, not lowercased, and only when at least one FileAppender
                    // exists.
                    mLogFilePrefix = newPrefix;
                }
            }
        }

        public void ChangeLogFile(string appenderName, string fileName)
        {
            if (string.IsNullOrEmpty(appenderName))
            {
                throw new ArgumentException(Resources.NULL_OR_EMPTY, "appenderName");
            }

            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException(Resources.NULL_OR_EMPTY, "fileName");
            }

            log4net.Appender.IAppender[] appenders = log4net.LogManager.GetRepository().GetAppenders();
            // The appender name must match exactly; a name that matches nothing leaves every
            // appender unchanged.
            IEnumerable<IAppender> query =
                from appender in appenders
                where appender.Name == appenderName
                select appender;

            foreach (IAppender appender in query)
            {
                FileAppender fileAppender = appender as FileAppender;
                if (fileAppender != null)
                {
                    fileAppender.File = fileName;
                    fileAppender.ActivateOptions();
                }
            }
        }

        public string GetLogFile(string appenderName)
        {
            if (string.IsNullOrEmpty(appenderName))
            {
                throw new ArgumentException(Resources.NULL_OR_EMPTY, "appenderName");
            }

            log4net.Appender.IAppender[] appenders = log4net.LogManager.GetRepository().GetAppenders();
            IEnumerable<IAppender> query =
                from appender in appenders
                where appender.Name == appenderName
                select appender;

            foreach (IAppender appender in query)
            {
                FileAppender fileAppender = appender as FileAppender;
                if (fileAppender != null)
                {
                    return fileAppender.File;
                }
            }
            // Returned when no FileAppender has that name.
            return "";
        }

        public void SetExclusiveLock()
        {
            // ExclusiveLock keeps each file open between writes; MinimalLock (below) opens and
            // closes it on every write so other processes can reach it.
            SetLockingModel(new FileAppender.ExclusiveLock());
        }

        public void SetMinimalLock()
        {
            SetLockingModel(new FileAppender.MinimalLock());
        }

        public void Shutdown()
        {
            LogManager.Shutdown();
        }

        /// <summary>
        /// Unlike Shutdown, this also drops the instance, so the next GetInstance builds a new one
        /// and clears the debug table again. The static levels and other tables persist.
        /// </summary>
        public static void End()
        {
            LogManager.Shutdown();
            logService = null;
        }

        public void Reboot()
        {
            // Reads the config file named by the XmlConfigurator attribute on this assembly and
            // watches it for changes. ChangeLogFilePrefix is not applied again here.
            XmlConfiguratorAttribute attr = Attribute.GetCustomAttribute(Assembly.GetAssembly(typeof(LogService)), typeof(XmlConfiguratorAttribute)) as log4net.Config.XmlConfiguratorAttribute;
            XmlConfigurator.ConfigureAndWatch(new FileInfo(attr.ConfigFile));
        }

        public void Title(LogTimer obj)
        {
            // A title line leaves the elapsed-time and "ms" columns empty. ID 0 uses
            // TimerOutLevel.
            TimerFacade(0, obj, true);
        }

        public void  Timer(LogTimer obj)
        {
            TimerFacade(0, obj, false); 
        }

        public void Title(short logId, LogTimer obj)
        {
            TimerFacade(logId, obj, true);
        }

        public void Timer(short logId , LogTimer obj)
        {
            TimerFacade(logId , obj, false);
        }

        public void TimerOutLevelClear()
        {
            mTimerOutLevel = -1;
        }

        private void TimerFacade(short logId, LogTimer obj, bool title)
        {
            if (obj != null)
            {
                short level = 0;

                if (logId > LOGID_MAX)
                {
                    throw new Exception("ログＩＤの値が上限(" + LOGID_MAX.ToString() + ")を超えている LogId=" + logId);
                }
                else if (logId > 0)
                {
                    level = TimerLogId[logId];
                }
                else
                {
                    level = mTimerOutLevel;
                }

                // E.g. a threshold of 3 with obj.level 4 is skipped, while a threshold of -1
                // writes everything.
                if (level >= obj.level || ( level < 0 ))
                {
                    string time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    string milisec = obj.milliseconds.ToString();
                    string msg = "ms";

                    if (title)
                    {
                        milisec = "";
                        msg = "";
                    }

                    // E.g. 52,428,800 bytes gives 51200 K. When the value is below the previous
                    // line's, the GC collection counts are appended.
                    int memcnt = (int)(System.GC.GetTotalMemory(false) / 1024);
                    string addmsg = "";
                    if (memcnt < mSaveMemory)
                    {
                        addmsg = "【GC (0)=" + System.GC.CollectionCount(0).ToString() + ":(1)=" + System.GC.CollectionCount(1).ToString() + ":(2)=" + System.GC.CollectionCount(2).ToString() + "】";
                    }
                    // Updated on every written line across all IDs, so each line compares with the
                    // one just before it.
                    mSaveMemory = memcnt;
                    string mem = ",Memory=," + memcnt.ToString() + ",K," + addmsg; ;
                    logtimer.InfoFormat(TIMER_LOG_FORMAT, time, logId, obj.level, getTitle(obj), obj.className, obj.methodName, obj.message, milisec, msg + mem);
                }
            }
        }

        private string getTitle(LogTimer obj)
        {
            StringBuilder addTitle = new StringBuilder();
            // Adds one space per level above 1 as indentation: level 1 gets none and level 3 gets
            // two.
            for (int i = 2; i <= obj.level; i++)
            {
                addTitle.Append(" ");
            }
            addTitle.Append(obj.processName);

            return addTitle.ToString();
        }

        private void SetLockingModel(FileAppender.LockingModelBase lockingModel)
        {
            log4net.Appender.IAppender[] appenders = log4net.LogManager.GetRepository().GetAppenders();
            foreach (IAppender appender in appenders)
            {
                FileAppender fileAppender = appender as FileAppender;
                if (fileAppender != null)
                {
                    // The same locking-model instance is shared by every file appender.
                    fileAppender.LockingModel = lockingModel;
                    fileAppender.ActivateOptions();
                }
            }
        }

    }
}
