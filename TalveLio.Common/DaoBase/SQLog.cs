/*
 * Writes SQL trace, debug and error logs through one process-wide instance. GetInstance(rootPath,
 * procId) creates it once, records the root, process id and date, and fixes the serial-number
 * prefix; the parameterless GetInstance then returns it. Each log kind (trace level 1, trace level
 * 2, debug, error) owns three LogWriter objects, one per extension: .log for the message line,
 * .sql for the statement and .val for the parameter values. Open creates and opens all three of a
 * kind together, and Write rolls them together. Every record carries an 11-digit serial that
 * advances after the record is written.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.Data.Common;
using System.IO;
using TalveLio.Common.DaoLog;
using TalveLio.Common.DaoAdapter;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Util;
using TalveLio.Common;

namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// DAO部品用の共通ログ出力クラス
    /// </summary>
    public class SQLog : IDisposable
    {
        #region インスタンス変数等

        /// <summary>
        /// Separator used by LogPath and GetLogFullFile to build the LOG folder path; its value
        /// comes from ConstDao.
        /// </summary>
        internal static readonly string PATH_CHAR = ConstDao.PATH_CHAR;

        /// <summary>ログ出力時対象エラーファイル</summary>
        private string[] FILE = new string[] { "sql_traceL1", "sql_traceL2", "sql_debug", "sql_err" };

        /// <summary>ログ出力時のエラーファイル数</summary>
        private int FILE_MAX = 4;

        /// <summary>ログ出力時の対象拡張子</summary>
        private string[] EXT = new string[] { ".log", ".sql", ".val" };

        /// <summary>ログ出力形式の最大数</summary>
        private int EXT_MAX = 3;

        /// <summary>
        /// エラーログオブジェクト
        /// [エラーファイル数][対象形式]
        /// </summary>
        private LogWriter[,] mLogWr = new LogWriter[4, 3];

        /// <summary>第一階層ログ出力レベル</summary>
        private static int TRACE1 = 0;

        /// <summary>第二階層ログ出力レベル</summary>
        private static int TRACE2 = 1;

        /// <summary>デバッグレベル</summary>
        private static int DEBUG = 2;

        /// <summary>エラーレベル</summary>
        private static int ERR = 3;

        /// <summary>拡張子は*.log</summary>
        private static int EXT_LOG = 0;

        /// <summary>拡張子は*.sql</summary>
        private static int EXT_SQL = 1;

        /// <summary>拡張子は*.val</summary>
        private static int EXT_VAL = 2;

        /// <summary>シングルトンインスタンス</summary>
        private static SQLog logger = null;

        /// <summary>ルートパス</summary>
        private static string mRootPath = "";

        /// <summary>プロセスID</summary>
        private static string mProcId = "";

        /// <summary>ログ出力日</summary>
        private static string mDate = "";

        /// <summary>
        /// ログID格納領域
        /// </summary>
        private static short[] mSqlLogIdAry = new short[100];

        /// <summary>
        /// ログID
        /// 0～99
        /// </summary>
        public const short LOGID_MAX = 99;

        /// <summary>ログ行編集用のフォーマット(ﾄﾚｰｽﾛｸﾞ用)</summary>
        private const string TRACE_MESSAGE_LOG_FORMAT = "[{0}] : {1} - {2} - {3}  {4}";
        private const string DEBUG_MESSAGE_LOG_FORMAT = "[{0}] : {1} - {2}  {3}";
        private const string ERROR_MESSAGE_LOG_FORMAT = "[{0}] : {1} - {2}  {3}  {4}";

        /// <summary>ログ行編集用のフォーマット(SQLログ用)</summary>
        private const string SQL_LOG_FORMAT = "[{0}] : {1} {2} {3} ";
        /// <summary>
        /// Head of a .val line: serial, timestamp and message; CreateTraceValue appends the
        /// comma-joined parameter values after it.
        /// </summary>
        private const string VALUE_LOG_FORMAT = "[{0}] : {1}  {2} ";

        /// <summary>パラメータ用のセパレータ</summary>
        internal const string VAL_CAT = ",";
        #endregion

        /// <summary>
        /// 通し番号の最初の５桁
        /// </summary>
        private string firstTimeCreated;

        /// <summary>第1階層はライトの度ごとに開く(*.log*)か</summary>
        private bool mTraceFlushMode = false;

        /// <summary>第1階層の出力の抑止</summary>
        private bool mTraceLock = false;

        /// <summary>フラッシュ頻度</summary>
        private int mFlushCount = 0;

        /// <summary>*.logのサイズ指定</summary>
        private int mMaxSize = 0;

        /// <summary>*.sqlのサイズ指定</summary>
        private int mMaxSizeL2 = 0;

        /// <summary>バックアップファイル数</summary>
        private int mRollBackups = 0;

        /// <summary>フラッシュ頻度の設定</summary>
        public int FlushCount
        {
            get { return mFlushCount; }
            set
            {
                mFlushCount = value;
                // SetParam pushes the new count to every writer already created; writers created
                // later get it in Open through SetParamWr.
                SetParam();
            }
        }

        /// <summary>
        /// *.logのサイズ指定
        /// </summary>
        public int MaxSize
        {
            get { return mMaxSize; }
            set
            {
                mMaxSize = value;
                // Reapplied to existing writers at once; a zero value leaves each writer's own
                // setting untouched, because SetParamWr skips zeros.
                SetParam();
            }
        }

        /// <summary>*.sqlのサイズ指定の設定</summary>
        public int MaxSizeL2
        {
            get { return mMaxSizeL2; }
            set
            {
                mMaxSizeL2 = value;
                // Stored on each writer as MaxSize2, next to SizeNo, which GetMaxsz sets to 2 only
                // for the level-2 trace .sql writer.
                SetParam();
            }
        }

        /// <summary>バックアップファイル数指定の設定</summary>
        public int RollBackups
        {
            get { return mRollBackups; }
            set
            {
                mRollBackups = value;
                // Like the other size settings, zero means unset and is not passed to the writers.
                SetParam();
            }
        }

        /// <summary>ログ出力レベル</summary>
        private int mTraceLevel = 0;

        /// <summary>ログ出力レベルの設定</summary>
        public int TraceLevel
        {
            get { return mTraceLevel; }
            // Only the starting value of the id in TraceFacade; the static log-id table has 100
            // entries, so the table lookup replaces it on every trace call.
            set { mTraceLevel = value; }
        }

        /// <summary>第1階層はライトの度ごとに開く(*.log*)オプションの設定</summary>
        public bool TraceFlushMode
        {
            get { return mTraceFlushMode; }
            // When true, TraceFacade calls TraceFlush after each record it writes; Error flushes
            // regardless of this setting.
            set { mTraceFlushMode = value; }
        }

        /// <summary>第1階層の出力の抑止の設定</summary>
        public bool TraceLock
        {
            get { return mTraceLock; }
            // Setting true makes TraceFacade drop the next call that passes the level check and
            // then clear the flag, so it silences one record only.
            set { mTraceLock = value; }
        }

        /// <summary>デバッグスイッチ</summary>
        private bool mDebug = false;

        /// <summary>デバッグスイッチの設定</summary>
        public bool IsDebug
        {
            get { return mDebug; }
            // Gates Debug only; trace and error output ignore this switch.
            set { mDebug = value; }
        }

        /// <summary>ルートパスの設定</summary>
        public string RootPath
        {
            get { return mRootPath; }
            // Writes the static root that LogPath reads on each use, so a change applies to
            // writers that Open creates afterwards.
            set { mRootPath = value; }
        }

        /// <summary>ログ出力パス</summary>
        public static string LogPath
        {
            get
            {
                VirtualDesktop mem = VirtualDesktop.GetInstance();
                // In operation the LOG folder sits on the virtual desktop drive, for example
                // DriveName N gives N: plus separator, LOG and separator; otherwise it sits under
                // the root path.
                if (mem.InOperation == true)
                {
                    return mem.DriveName + ":" + PATH_CHAR + "LOG" + PATH_CHAR;
                }
                else
                {
                    return mRootPath + PATH_CHAR + "LOG" + PATH_CHAR;
                }
            }
        }

        /// <summary>ログIDを参照</summary>
        public Int16[] SqlLogId
        {
            // Returns the static table itself, so callers set per-id trace levels by writing its
            // elements, indexes 0 to LOGID_MAX.
            get { return mSqlLogIdAry; }
        }

        /// <summary>ログID用の日付(yyyymmdd)のリフレッシュ</summary>
        public string LogDate
        {
            get { return mDate; }
            // Static date string, set as yyyyMMdd when the instance is created; TimerStart and
            // TimeEnd print it.
            set { mDate = value; }
        }

        /// <summary>ログID用にデータベースからの最新ロード</summary>
        public bool LogIdLoadFlag { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private SQLog()
        {
        }

        /// <summary>
        /// 通し番号を取得する。
        /// </summary>
        /// <value>通し番号</value>
        public string Number
        {
            get 
            { 
                // Five-digit seconds-of-day prefix plus a six-digit counter: prefix 37815 and
                // counter 42 give 37815000042. The counter never exceeds 99999, so the first
                // counter digit is 0, and this is the serial the next record will carry.
                return firstTimeCreated + consecutiveNumber.ToString("d6");
            }
        }

        /// <summary>
        /// 生成済みのインスタンスを取り出す。
        /// </summary>
        /// <returns></returns>
        public static SQLog GetInstance()
        {
            // Returns only an instance already created by the two-argument overload; called before
            // that, it throws DaoBaseException.
            if (logger == null)
            {
                throw new DaoBaseException("DAO_00020", "SQLogのインスタンスが生成されてません DbManagerがClose()しています。");
            }
            return logger;
        }

        /// <summary>
        /// インスタンスを取り出す。
        /// 但し、アプリケーションのルートパスを指定する必要がある。
        /// </summary>
        /// <param name="rootPath"></param>
        /// <returns></returns>
        public static SQLog GetInstance(string rootPath)
        {
            // An empty process id gives file names without a prefix.
            return GetInstance(rootPath, "");
        }

        /// <summary>
        /// プロセスID用インスタンスを取り出す。
        /// アプリケーションのルートパスを指定する必要がある。
        /// プロセスIDは、ログファイル名に適用される。
        /// </summary>
        /// <param name="rootPath">ルートパス</param>
        /// <param name="procId">プロセスID</param>
        /// <returns>SQLog</returns>
        public static SQLog GetInstance(string rootPath, string procId)
        {
            // The arguments count only on the first call; later calls return the existing instance
            // with its first root and process id.
            if (logger == null)
            {
                try
                {
                    logger = new SQLog();
                    mRootPath = rootPath;
                    mProcId = procId;

                    // ルートパスの存在確認
                    if (!FileUtil.IsExistDirectory(mRootPath))
                    {
                        // The root directory must already exist; only the LOG folder below it is
                        // created on demand.
                        throw new DaoBaseException("DAO_00032", "ルートパスが見つからない path=" + mRootPath);
                    }
                    // ログ出力パスが存在しない場合は作成する
                    if (!FileUtil.IsExistDirectory(LogPath))
                    {
                        // With the virtual desktop in operation this creates the folder on the
                        // desktop drive, not under the root.
                        FileUtil.CreateDirectory(LogPath);
                    }
                    //  ログ出力日付のセット
                    mDate = System.DateTime.Now.ToString("yyyyMMdd");
                    //  初期化処理の実行
                    logger.Init();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            return logger;
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Init()
        {
            //  通し番号の最初の５桁を生成する。
            firstTimeCreated = GetFirstTimeCreated();
            //  ログIDを初期化する。
            LogIdClear();
        }

        /// <summary>
        /// ログIDをクリアする。
        /// </summary>
        public static void LogIdClear()
        {
            // With every entry at zero, each Trace, TraceL1 and TraceL2 call is skipped until the
            // caller raises that id's level; Debug and Error do not read the table.
            for (int i = 0; i <= LOGID_MAX; i++)
            {
                SQLog.mSqlLogIdAry[i] = 0;
            }
        }


        /// <summary>
        /// 対象情報の作成
        /// </summary>
        /// <param name="idx">対象ログ形式の添え字</param>
        /// <param name="ext">対象ファイル形式の添え字</param>
        public string GetLogFile(int idx, int ext)
        {
            // Example: procId P01 with the error level and the .sql extension gives
            // P01_sql_err.sql; an empty procId gives sql_err.sql.
            if (mProcId.Length == 0)
            {
                return FILE[idx] + EXT[ext];
            } else 
            {
                return mProcId + "_" + FILE[idx] + EXT[ext];
            }
        }

        /// <summary>
        /// 対象情報の作成
        /// </summary>
        /// <param name="idx">対象ログ形式の添え字</param>
        /// <param name="ext">対象ファイル形式の添え字</param>
        public string GetLogFullFile(int idx, int ext)
        {
            return LogPath + PATH_CHAR + GetLogFile(idx, ext);
        }

        /// <summary>
        /// １階層ログファイルの出力（SELECT文）
        /// </summary>
        /// <param name="logId">ログID</param>
        /// <param name="msg">メッセージ</param>
        /// <param name="cmd">コマンドオブジェクト</param>
        public void Trace(short logId,
            string msg,
            CommandAdapter cmd)
        {
            // Level 1 with an empty category; written when the id's table entry is at least 1.
            TraceFacade(logId, msg, cmd, "", "", 1);
        }

        /// <summary>
        /// １階層ログファイルの出力（メッセージ値)
        /// </summary>
        /// <param name="logId"></param>
        /// <param name="msg"></param>
        /// <param name="sql"></param>
        public void Trace(short logId, string msg, string sql)
        {
            TraceFacade(logId, msg, null, sql, "", 1);
        }

        /// <summary>
        /// 第２階層ログファイルの出力（SELECT文）
        /// </summary>
        /// <param name="logId">ログID</param>
        /// <param name="msg">メッセージ</param>
        /// <param name="cmd">コマンドオブジェクト</param>
        public void TraceL1(short logId,
            string msg,
            CommandAdapter cmd)
        {
            // Level 2 is written to the sql_traceL1 files and tagged L1; it needs a table entry of
            // 2 or more.
            TraceFacade(logId, msg, cmd, "", "L1", 2);
        }

        /// <summary>
        /// 第２階層ログファイルの出力（メッセージ値)
        /// </summary>
        /// <param name="logId"></param>
        /// <param name="msg"></param>
        /// <param name="sql"></param>
        public void TraceL1(short logId, string msg, string sql)
        {
            TraceFacade(logId, msg, null, sql, "L1", 2);
        }

        /// <summary>
        /// 第３階層ログファイルの出力（SELECT文）
        /// </summary>
        /// <param name="logId">ログID</param>
        /// <param name="msg">メッセージ</param>
        /// <param name="cmd">コマンドオブジェクト</param>
        public void TraceL2(short logId, string msg, CommandAdapter cmd)
        {
            // Level 3, tagged L2, is the only level routed to the sql_traceL2 files; it needs a
            // table entry of 3.
            TraceFacade(logId, msg, cmd, "", "L2", 3);
        }

        /// <summary>
        /// 第３階層ログファイルの出力（メッセージ値)
        /// </summary>
        /// <param name="logId"></param>
        /// <param name="msg"></param>
        /// <param name="sql"></param>
        public void TraceL2(short logId, string msg, string sql)
        {
            TraceFacade(logId, msg, null, sql, "L2", 3);
        }

        /// <summary>ログトレース実装</summary>
        /// <param name="logId">ログID</param>
        /// <param name="msg">ログメッセージ文字列</param>
        /// <param name="cmd">SELECT文のコマンド</param>
        /// <param name="sql">SQ文の文字列</param>
        /// <param name="category">ログのカテゴリ</param>
        /// <param name="level">ログレベル</param>
        public void TraceFacade(short logId
            , string msg
            , CommandAdapter cmd
            , string sql
            , string category
            , int level)
        {
            int id = mTraceLevel;
            //  ログIDの取得
            if (SqlLogId == null)
            {
                throw new Exception("SqlLogIdがnullです。");
            }
            if (SqlLogId.Length != 0)
            {
                // A logId outside 0 to 99 throws IndexOutOfRangeException here, before the try
                // block, so it is not rewrapped.
                id = SqlLogId[logId];
            }
            //  ログIDによる出力というより
            //  ログレベルの指定による抑止が条件になっている。
            if (id < level)
            {
                // Example: entry 2 lets Trace (level 1) and TraceL1 (level 2) through but drops
                // TraceL2 (level 3); entry 0 drops all three.
                return;
            }
            //  ログの出力を抑止する場合ここに入る。
            if (mTraceLock)
            {
                // The lock consumes one otherwise eligible call, and that skipped record does not
                // advance the serial.
                mTraceLock = false;
                return;
            }
            try
            {
                string SQL_LogMsg = "";
                string SQL_Log = "";
                string VAL_Log = "";
                // sql and msg must not be null: Trim on null throws NullReferenceException, which
                // the catch rewraps.
                string sqlMessage = sql.Trim();
                string logMessage = msg.Trim();
                //  ここからログ出力のメイン処理
                if (cmd == null)
                {
                    // Without a command the .log line has an empty database system, and a .sql
                    // entry is built only from a non-empty sql string.
                    SQL_LogMsg = CreateTrace("", logMessage, category);
                    //  SQLログの取得
                    if (sqlMessage.Length != 0)
                    {
                        SQL_Log = CreateTraceSql(logMessage, sqlMessage);
                        // Updated after CreateTraceSql has run, so that method compares against
                        // the previous statement; repeating a statement prints * instead of its
                        // text.
                        previousSQL_Trace = sqlMessage;
                    }
                } else 
                {
                    //  コマンドタイムアウトを表示する。
                    logMessage = logMessage + " CmdTimeOut=" + cmd.CommandTimeout;

                    SQL_LogMsg = CreateTrace(GetDbSystem(cmd), logMessage, category);
                    //  SQLログの取得
                    SQL_Log = CreateTraceSql(logMessage, cmd.CommandText);
                    // Empty when the command has no parameters, and the .val record is then not
                    // written.
                    VAL_Log = CreateTraceValue(logMessage, cmd);
                    previousSQL_Trace = cmd.CommandText.Trim();
                }
                // Levels 1 and 2 share the sql_traceL1 files; only level 3 uses sql_traceL2.
                int idx = (level < 3) ? TRACE1 : TRACE2;
                // Open opens all three writers of the level, so the .sql and .val files are opened
                // even when only a .log line follows.
                Open(idx, EXT_LOG);
                Write(idx, EXT_LOG, SQL_LogMsg);

                if (previousSQL_Trace.Length != 0)
                {
                    Open(idx, EXT_SQL);
                    Write(idx, EXT_SQL, SQL_Log);
                    if (VAL_Log.Length != 0)
                    {
                        Open(idx, EXT_VAL);
                        Write(idx, EXT_VAL, VAL_Log);
                    }
                }
                if (mTraceFlushMode)
                {
                    TraceFlush();
                }
                // The serial advances only after a record is written; suppressed calls return
                // earlier and leave it unchanged.
                countUpConsecutiveNumber();
            }
            catch (Exception e)
            {
                // Rewrapping keeps the original exception as InnerException under a plain
                // Exception.
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// データベース方式の取得
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private string GetDbSystem(CommandAdapter command)
        {
            // A null command or connection gives an empty system field rather than an exception.
            if (command == null || command.Connection == null)
            {
                return "";
            }
            return command.Connection.DbSystem.ToString();
        }

        /// <summary>
        /// ログファイルをオープンする
        /// （エラーログを出力する）
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="cmd"></param>
        /// <param name="err"></param>
        public void Error(string msg
            , CommandAdapter cmd
            , Exception err)
        {
            try
            {
                //  メッセージの空白文字を除去
                string sqlmsg = msg.Trim();
                //  エラー出力時にはメッセージの後にエラーメッセージを付与する。
                string errorMsg = sqlmsg;
                Open(ERR, EXT_LOG);
                if (err != null)
                {
                    // The exception text is appended only to the .log message; the .sql and .val
                    // entries use the message with the command timeout.
                    errorMsg = sqlmsg + " " + err.Message;
                }
                //  ここからログ出力のメイン処理
                if (cmd == null)
                {
                    //  *.logログの出力
                    Write(ERR
                        , EXT_LOG
                        , CreateTrace("", errorMsg, String.Empty));

                }
                else
                {
                    //  コマンドタイムアウトを表示する。
                    sqlmsg = sqlmsg + " CmdTimeOut=" + cmd.CommandTimeout;
                    //  SQLログの取得
                    string sql = cmd.CommandText.Trim();
                    Open(ERR, EXT_LOG);
                    Write(ERR
                                , EXT_LOG
                                , CreateErrorLog(GetDbSystem(cmd), errorMsg, String.Empty));
                    // A command with blank text writes only the .log line.
                    if (sql.Length != 0)
                    {
                        Open(ERR, EXT_SQL);
                        // Passing true compares with the last error statement, which is kept apart
                        // from the trace history, so a repeat within the error log prints *.
                        Write(ERR
                            , EXT_SQL
                            , CreateTraceSql(sqlmsg, cmd.CommandText, true));
                        previousSQL_Err = cmd.CommandText;
                        string msg_val = CreateTraceValue(sqlmsg, cmd);
                        if (msg_val.Length != 0)
                        {
                            Open(ERR, EXT_VAL);
                            Write(ERR
                                , EXT_VAL
                                , msg_val);
                        }
                    }
                }
                // Advance the serial, then flush every writer, so error records do not wait for
                // TraceFlushMode or the writers' FlushCount.
                countUpConsecutiveNumber();
                //  フラッシュ
                TraceFlush();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// ログファイルをオープンする
        /// SQLのエラーログを出力する。
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="sql"></param>
        /// <param name="err"></param>
        public void Error(string msg
            , string sql
            , Exception err)
        {
            try
            {
                //  メッセージの空白文字を除去
                string sqlmsg = msg.Trim();
                Open(ERR, EXT_LOG);
                //  SQLの空白文字を除去
                string sqlValMsg = sql.Trim();
                //  ここからログ出力のメイン処理
                Write(ERR
                    , EXT_LOG
                    , CreateErrorLog("", sqlmsg, (err != null) ? err.Message : String.Empty));

                // Here the exception text fills the last slot of CreateErrorLog instead of being
                // appended to the message, and no .val record is written because only the SQL
                // string is known.
                if (sqlValMsg.Length != 0)
                {
                    Open(ERR, EXT_SQL);
                    Write(ERR
                        , EXT_SQL
                        , CreateTraceSql(sqlmsg, sqlValMsg, true));
                    // Error history only; the trace comparison in TraceFacade and Debug is not
                    // affected.
                    previousSQL_Err = sqlValMsg;
                }
                countUpConsecutiveNumber();
                //  フラッシュ
                TraceFlush();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// ログファイルをオープンする
        /// （デバッグログを出力する）
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="cmd"></param>
        public void Debug(string msg, CommandAdapter cmd)
        {
            //  デバッグスイッチがオフ
            if (!mDebug)
            {
                // Debug output depends only on IsDebug, not on the log-id table, TraceLock or
                // TraceFlushMode.
                return;
            }
            try
            {
                Open(DEBUG, EXT_LOG);
                if (cmd == null)
                {
                    //  *.logログの出力
                    Write(DEBUG, EXT_LOG, CreateTrace("", msg, String.Empty));
                }
                else
                {
                    Write(DEBUG, EXT_LOG, CreateTrace(GetDbSystem(cmd), msg, String.Empty));
                    //  *.sqlログの出力
                    Open(DEBUG, EXT_SQL);
                    // Compares with previousSQL_Trace, which TraceFacade also updates, so a
                    // statement repeated across trace and debug calls prints as *.
                    Write(DEBUG, EXT_SQL, CreateTraceSql(msg, cmd.CommandText));
                    previousSQL_Trace = cmd.CommandText;
                    //  *.valログの出力
                    string msg_val = CreateTraceValue(msg, cmd);
                    if (msg_val.Length != 0)
                    {
                        Open(DEBUG, EXT_VAL);
                        Write(DEBUG, EXT_VAL, msg_val);
                    }
                }
                // Debug records are not flushed here; they reach the file through the writers' own
                // flushing or a later TraceFlush.
                countUpConsecutiveNumber();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// すべてのログライターに対して、フラッシュを行う。
        /// </summary>
        public void TraceFlush()
        {
            // Writers not yet created are skipped, so flushing before any output does nothing.
            try
            {
                for (int i = 0; i < FILE_MAX; i++)
                {
                    for (int j = 0; j < EXT_MAX; j++)
                    {
                        if (mLogWr[i, j] != null)
                        {
                            mLogWr[i, j].Flush();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// ログファイルをクローズする
        /// </summary>
        public void Dispose()
        {
            try
            {
                for (int i = 0; i < FILE_MAX; i++)
                {
                    for (int j = 0; j < EXT_MAX; j++)
                    {
                        if (mLogWr[i, j] != null)
                        {
                            mLogWr[i, j].Dispose();
                            // Nulling each writer lets a later Open create and open it again; the
                            // static instance stays, so GetInstance keeps returning it.
                            mLogWr[i, j] = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        #region タイマ
        //時間計測にはStopWatchクラスを使用します
        private Stopwatch stopwatch = new Stopwatch();
        #endregion

        /// <summary>
        /// 経過時間を計測し、はじめのログファイルに出力とタイマスタートする
        /// </summary>
        /// <param name="msg"></param>
        public void TimerStart(string msg)
        {
            try
            {
                // Timer lines carry the current serial but do not advance it, and show the logging
                // date and HHmmss instead of the millisecond timestamp.
                string SQL_LogMsg = string.Format(TRACE_MESSAGE_LOG_FORMAT
                            , firstTimeCreated + consecutiveNumber.ToString("d6")
                            , mDate
                            , System.DateTime.Now.ToString("HHmmss")
                            , "TIMER"
                            , "L1 " + msg);
                // One stopwatch serves all callers: Start on a running Stopwatch has no effect, so
                // a second TimerStart before TimeEnd keeps the first start time.
                stopwatch.Start();

                // Always written to the level-1 trace log, whatever the log-id table holds.
                Open(TRACE1, EXT_LOG);
                Write(TRACE1
                    , EXT_LOG
                    , SQL_LogMsg);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// タイマエンド
        /// </summary>
        /// <param name="msg"></param>
        public void TimeEnd(string msg)
        {
            try
            {
                string SQL_LogMsg = string.Format(TRACE_MESSAGE_LOG_FORMAT
                            , firstTimeCreated + consecutiveNumber.ToString("d6")
                            , mDate
                            , System.DateTime.Now.ToString("HHmmss")
                            , "TIMER"
                            , "L1 " + msg);
                //経過時間を表示 
                stopwatch.Stop();

                Open(TRACE1, EXT_LOG);
                Write(TRACE1
                    , EXT_LOG
                    , SQL_LogMsg + "  " + stopwatch.ElapsedMilliseconds + " ms 経過");
                // Reset zeroes the elapsed time so the next TimerStart measures afresh; 1.5
                // seconds between the calls prints 1500 ms.
                stopwatch.Reset();

            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 出力時ファイルサイズパラメータの指定（ﾊﾟﾌｫｰﾏﾝﾁｭｰﾆﾝｸﾞ用）
        /// </summary>
        private void SetParam()
        {
            for (int i = 0; i < FILE_MAX; i++)
            {
                for (int j = 0; j < EXT_MAX; j++)
                {
                    // Null slots are skipped inside SetParamWr, so this touches only writers that
                    // Open has already created.
                    SetParamWr(mLogWr[i, j], GetMaxsz(i, j));
                }
            }
        }

        /// <summary>
        /// パラメータの設定
        /// </summary>
        /// <param name="wr"></param>
        /// <param name="no"></param>
        private void SetParamWr(LogWriter wr, int no)
        {
            if (wr == null)
            {
                return;
            }
            // SizeNo comes from GetMaxsz: 2 for the level-2 .sql writer and 1 for all the others.
            wr.SizeNo = no;
            // Zero means unset here, so the writer keeps its own value for each of these four
            // settings.
            if (mFlushCount != 0)
            {
                wr.FlushCount = mFlushCount;
            }
            if (mMaxSize != 0)
            {
                wr.MaxSize1 = mMaxSize;
            }
            if (mMaxSizeL2 != 0)
            {
                wr.MaxSize2 = mMaxSizeL2;
            }
            if (mRollBackups != 0)
            {
                wr.RollBackups = mRollBackups;
            }
        }

        /// <summary>
        /// サイズ指定番号の取得
        /// （ﾊﾟﾌｫｰﾏﾝﾁｭｰﾆﾝｸﾞ用）
        /// </summary>
        /// <param name="idx">対象ログ形式の添え字</param>
        /// <param name="ext">対象ファイル形式の添え字</param>
        private int GetMaxsz(int idx, int ext)
        {
            int maxsz = 1;
            // Example: idx TRACE2 with EXT_SQL gives 2; TRACE1 with EXT_SQL or TRACE2 with EXT_LOG
            // gives 1.
            if (idx == TRACE2 && ext == EXT_SQL)
            {
                return maxsz = 2;
            }
            return maxsz;
        }

        /// <summary>
        /// 指定階層のログをオープンする。
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="ext"></param>
        private void Open(int idx, int ext)
        {
            try
            {
                // Writers are created only when the requested one is missing, and then every
                // missing one of the level, so the three always exist together.
                if (mLogWr[idx, ext] == null)
                {
                    for (int e = 0; e < EXT_MAX; e++)
                    {
                        if (mLogWr[idx, e] == null)
                        {
                            // Each writer receives the log folder when it is created; its file
                            // name is supplied later by GetLogFile, including any process-id
                            // prefix.
                            mLogWr[idx, e] = new LogWriter(LogPath);

                            SetParamWr(mLogWr[idx, e]
                                , GetMaxsz(idx, e));
                        }
                    }
                }
    
                // Depends on the block above having filled all three slots; any writer that is not
                // open, including a new one, is opened under its level's file name.
                for (int e = 0; e < EXT_MAX; e++)
                {
                    if (!mLogWr[idx, e].IsOpen)
                    {
                        mLogWr[idx, e].Open(GetLogFile(idx, e));
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// ログをファイルに格納する。
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="ext"></param>
        /// <param name="msg"></param>
        private void Write(int idx, int ext, string msg)
        {
            try
            {
                // Open must have run for this idx first; an empty slot throws
                // NullReferenceException, which the catch rewraps.
                LogWriter wr = mLogWr[idx, ext];

                // When WriteLine returns true, RoolingLock is set on the written writer only, and
                // Rooling is then called on every writer of the level, so its .log, .sql and .val
                // files are handled together.
                if (wr.WriteLine(msg))
                {
                    wr.RoolingLock = true;

                    for (int e = 0; e < EXT_MAX; e++)
                    {
                        if (mLogWr[idx, e] != null)
                        {
                            mLogWr[idx, e].Rooling();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 通し番号の最初の５桁を生成する。
        /// </summary>
        /// <returns></returns>
        private string GetFirstTimeCreated()
        {
            DateTime Tnow = DateTime.Now;
            int h = Tnow.Hour;
            int mi = Tnow.Minute;
            // Seconds since midnight in five digits: 10:30:15 gives (10*60+30)*60+15 = 37815, and
            // the largest value, 86399, still fits.
            int s = Tnow.Second;
            //今日の経過秒数
            return (((h * 60) + mi) * 60 + s).ToString("d5");
        }

        /// <summary>
        /// ログ出力するメッセージ編集
        /// </summary>
        /// <returns></returns>
        private string CreateTrace(string dbSystem, string msg, string logCategroy)
        {
            try
            {
                // Slots in order: serial, millisecond timestamp, database system, category and
                // message.
                return string.Format(TRACE_MESSAGE_LOG_FORMAT, 
                    firstTimeCreated + consecutiveNumber.ToString("d6"), 
                    System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dbSystem, logCategroy, msg);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// ログ出力するメッセージ編集
        /// </summary>
        /// <returns></returns>
        private string CreateErrorLog(string dbSystem, string message, string errorMessage)
        {
            try
            {
                // Reuses the trace layout, so the message fills the category slot and the error
                // text fills the last slot.
                return string.Format(TRACE_MESSAGE_LOG_FORMAT, 
                    firstTimeCreated + consecutiveNumber.ToString("d6"),
                    System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dbSystem, message, errorMessage);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// SQLのログ出力するメッセージ編集
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private string CreateTraceSql(string msg, string sql, bool err)
        {
            try
            {
                string sqlDisp = "";
                // err selects the history to compare with: the last error statement or the last
                // traced statement.
                string SQL_Reference = (err == true) ? previousSQL_Err : previousSQL_Trace;
                // Exact match, sensitive to case and whitespace; a repeat prints *, otherwise the
                // SQL follows on a new line.
                if (sql.Equals(SQL_Reference))
                {
                    sqlDisp = "*";
                } else 
                {
                    sqlDisp = "\n" + sql;
                }
                return string.Format(SQL_LOG_FORMAT, 
                    firstTimeCreated + consecutiveNumber.ToString("d6"), 
                    System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), msg, sqlDisp);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// SQLのログ出力するメッセージ編集
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private string CreateTraceSql(string msg, string sql)
        {
            return CreateTraceSql(msg, sql, false);
        }

        /// <summary>
        /// パラメータ情報の編集
        /// </summary>
        /// <param name="cmd"></param>
        private string CreateTraceValue(string msg, CommandAdapter cmd)
        {
            // No command or no parameters gives an empty string, which every caller takes as the
            // sign to skip the .val record.
            if (cmd == null)
            {
                return "";
            }
            if (cmd.Parameters.Count == 0)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append(string.Format(VALUE_LOG_FORMAT, firstTimeCreated + consecutiveNumber.ToString("d6"), System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), msg));
                bool isFirst = true;
                foreach (IDataParameter parameter in cmd.Parameters)
                {
                    if (!isFirst)
                    {
                        sb.Append(VAL_CAT);
                    }
                    // Values are joined with commas and no quoting; a null value appends nothing,
                    // so values a, null, b print as a,,b.
                    sb.Append(parameter.Value);
                    isFirst = false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return sb.ToString();
        }

        /// <summary>
        /// 通し番号のカウントアップ
        /// </summary>
        private void countUpConsecutiveNumber()
        {
            // Wraps after 99999 back to 1, so the six-digit field never goes above 099999 and the
            // serial stays 11 digits.
            if ((consecutiveNumber + 1) > 99999)
            {
                consecutiveNumber = 1;
            }
            else
            {
                consecutiveNumber++;
            }
        }

        /// <summary>通し番号のカウント</summary>
        private int consecutiveNumber = 1;

        /// <summary>SQLやﾊﾟﾗﾒｰﾀの比較用の過去に実行を行ったLogger.log</summary>
        private string previousSQL_Trace = "";

        /// <summary>SQLやﾊﾟﾗﾒｰﾀの比較用の過去に実行を行ったLogger.err</summary>
        private string previousSQL_Err = "";

    }
    
}
