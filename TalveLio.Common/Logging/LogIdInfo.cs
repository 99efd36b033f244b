/*
 * Holds the XML-serializable shape of the log-ID settings file: LogIdInfo keeps a list of
 * LogIdItem entries, and each entry gives one log ID's debug, timer and SQL trace levels plus a
 * display name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TalveLio.Common.Logging
{
    [Serializable()]
    public class LogIdItem
    {
        public short LogId = 0;
        public short Level = 0;
        public short TimerLevel = 0;
        public short SqlTraceLevel = 0;
        public string Name = "";
        public LogIdItem()
        {
        }
    }
    [Serializable()]
    public class LogIdInfo
    {
        public short InfoOutLevel = 0;

        public List<LogIdItem> item = new List<LogIdItem>();

        public void Clear()
        {
            item.Clear();
        }
    }
}
