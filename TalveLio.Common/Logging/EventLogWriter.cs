/*
 * Wraps the Windows event log as a lazily created shared instance that writes Information, Warning
 * and Error entries under one custom log and event source. GetInstance attaches an EventLog only
 * if the source is already registered on the local computer, so CreateEventSource has to run
 * before the first GetInstance for writes to take effect. Every exception from the event log API
 * is caught and sent to LogService instead of being thrown. DeleteEvent removes the source and
 * then the whole log.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Permissions;

namespace TalveLio.Common.Logging
{
    using log4net;

    public class EventLogWriter
    {
        /// <summary>ロガーインスタンス</summary>
        private static readonly LogService logger = LogService.GetInstance();

        /// <summary>
        /// Cached instance: null until the first GetInstance call, and null again after Dispose.
        /// </summary>
        private static EventLogWriter myObj = null;

        /// <summary>ログ名</summary>
        private const string logName = "標準積算システムログ";
        /// <summary>マシン名</summary>
        private const string machineName = ".";
        /// <summary>イベントソース名</summary>
        private const string eventSource = "R3System EventLog";

        /// <summary>
        /// Stays null when the source was not registered when the instance was built; the Write
        /// methods then skip writing and still return true.
        /// </summary>
        private EventLog eventLog = null;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        private EventLogWriter()
        {
        }

        /// <summary>
        /// インスタンスの取得
        /// </summary>
        public static EventLogWriter GetInstance()
        {
            try
            {
                // The source check runs only when the instance is first created, so a source
                // registered later is seen only after Dispose clears the cache.
                if (myObj == null)
                {
                    myObj = new EventLogWriter();
                    // If this check throws, the catch below logs it and the already created
                    // instance is returned with no event log attached.
                    if (EventLog.SourceExists(eventSource, machineName))
                    {
                        myObj.eventLog = new EventLog(logName, machineName, eventSource);
                    }
                }
            }
            catch (Exception ex)
            {
                // "EventLogError" goes into the error-code column of the LogService entry, and the
                // exception text becomes the message.
                logger.Error(MethodBase.GetCurrentMethod().DeclaringType.Name, 
                    MethodBase.GetCurrentMethod().Name, "EventLogError", ex.Message);
            }

            // After the first call this is non-null even when the event log setup failed.
            return myObj;
        }
        /// <summary>
        /// インスタンス破棄
        /// </summary>
        public static void Dispose()
        {
            // Clearing the reference makes the next GetInstance build a fresh instance and check
            // again whether the source exists.
            myObj = null;
        }
        /// <summary>
        /// イベントソースの作成
        /// </summary>
        public static void CreateEventSource()
        {
            try
            {
                // Registering the source also creates the custom log named by logName if it does
                // not exist yet, and binds the source to that log.
                if (!EventLog.SourceExists(eventSource, machineName))
                {
                    EventSourceCreationData myEventSource
                        = new EventSourceCreationData(eventSource, logName);

                    myEventSource.MachineName = machineName;
                    EventLog.CreateEventSource(myEventSource);
                }
            }
            catch (Exception ex)
            {
                logger.Error(MethodBase.GetCurrentMethod().DeclaringType.Name, 
                    MethodBase.GetCurrentMethod().Name, "EventLogError", ex.Message);
            }
        }
        /// <summary>
        /// イベントの削除
        /// </summary>
        public static void DeleteEvent()
        {
            // Each deletion has its own try, so a failure to remove the source still lets the log
            // itself be deleted. Deleting the log removes all of its entries.
            try
            {
                EventLog.DeleteEventSource(eventSource);
            }
            catch (Exception ex)
            {
                logger.Error(MethodBase.GetCurrentMethod().DeclaringType.Name, 
                    MethodBase.GetCurrentMethod().Name, "EventLogError", ex.Message);
            }

            try
            {
                EventLog.Delete(logName);
            }
            catch (Exception ex)
            {
                logger.Error(MethodBase.GetCurrentMethod().DeclaringType.Name, 
                    MethodBase.GetCurrentMethod().Name, "EventLogError", ex.Message);
            }
        }
        /// <summary>
        /// Information ログ出力
        /// </summary>
        /// <param name="message">ログ メッセージ</param>
        /// <returns>True:成功／False:失敗</returns>
        public bool WriteInfo(string message)
        {
            // A writer with no event log counts as success: nothing is written and true is
            // returned.
            if (eventLog != null)
            {
                try
                {
                    eventLog.WriteEntry(message, EventLogEntryType.Information);
                }
                catch (Exception ex)
                {
                    logger.Error(MethodBase.GetCurrentMethod().DeclaringType.Name, 
                        MethodBase.GetCurrentMethod().Name, "EventLogError", ex.Message);
                    // False means only that WriteEntry threw; the cause is in the LogService log.
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Warning ログ出力
        /// </summary>
        /// <param name="message">ログ メッセージ</param>
        /// <returns>True:成功／False:失敗</returns>
        public bool WriteWarning(string message)
        {
            if (eventLog != null)
            {
                try
                {
                    // Same pattern as WriteInfo, with the Warning entry type.
                    eventLog.WriteEntry(message, EventLogEntryType.Warning);
                }
                catch (Exception ex)
                {
                    logger.Error(MethodBase.GetCurrentMethod().DeclaringType.Name, 
                        MethodBase.GetCurrentMethod().Name, "EventLogError", ex.Message);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Error ログ出力
        /// </summary>
        /// <param name="message">ログ メッセージ</param>
        /// <returns>True:成功／False:失敗</returns>
        public bool WriteError(string message)
        {
            if (eventLog != null)
            {
                try
                {
                    // Same pattern as WriteInfo, with the Error entry type.
                    eventLog.WriteEntry(message, EventLogEntryType.Error);
                }
                catch (Exception ex)
                {
                    logger.Error(MethodBase.GetCurrentMethod().DeclaringType.Name, 
                        MethodBase.GetCurrentMethod().Name, "EventLogError", ex.Message);
                    return false;
                }
            }
            return true;
        }
    }
}
