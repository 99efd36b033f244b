/*
 * Reads and writes the per-log-ID level settings as XML in cnf\TalveLio.Common.LogId.env under a
 * root folder. The root is the parent of the assembly's folder unless RootPath is set first. Load
 * zeroes the caller's three level arrays and fills them by LogId, and Save rebuilds the file from
 * those arrays. A missing file on Load gives null plus ErrMsg; every other failure is thrown again
 * wrapped, with ErrMsg as its message.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace TalveLio.Common.Logging
{
    /// <summary>
    /// LogIdLoader
    /// </summary>
    public class LogIdLoader
    {
        public delegate string GetNameMethod(short Id);

        private static readonly char PATH_CHAR = Path.DirectorySeparatorChar;

        /// <summary>
        /// Begins with a separator, so it is appended directly to the root, e.g. "C:\App" +
        /// "\cnf\TalveLio.Common.LogId.env".
        /// </summary>
        private string LOGCNFFILE = PATH_CHAR.ToString() + "cnf" + PATH_CHAR.ToString() + "TalveLio.Common.LogId.env";

        private string mRootPath = "";
        private string mErrMsg = "";
        private GetNameMethod mGetNameFunc;

        /// <summary>
        /// Optional callback: when set, Save stores the name it returns for each ID and leaves out
        /// IDs whose name comes back empty.
        /// </summary>
        public GetNameMethod GetNameFunc
        {
            set
            {
                mGetNameFunc = value;
            }
        }

        public string ErrMsg
        {
            get
            {
                return mErrMsg;
            }
        }

        public string RootPath
        {
            set
            {
                mRootPath = value;
            }
        }

        /// <summary>
        /// The root is resolved once and cached in mRootPath. A RootPath set before first use takes
        /// precedence, and setting it to "" makes the next read resolve it again.
        /// </summary>
        public string LogCnfFile
        {
            get
            {
                if (mRootPath.Length == 0)
                {
                    mRootPath = GetRootPath();
                }
                return mRootPath + LOGCNFFILE;
            }
        }

        /// <summary>
        /// Drops the last folder of the assembly path. E.g. "C:\App\BIN" splits with last part
        /// "BIN" (3 chars), so it keeps 10 - 4 = 6 chars, giving "C:\App". A path with no separator
        /// is returned unchanged.
        /// </summary>
        private string GetRootPath()
        {
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string[] buf = path.Split(PATH_CHAR);

            if (buf.Length > 1)
            {
                return path.Substring(0, path.Length - (buf[buf.Length - 1].Length + 1));
            }
            else
            {
                return path;
            }
        }

        private void LogIdClear(short[] param)
        {
            for (int ix = 0; ix < param.Length; ix++)
            {
                param[ix] = 0;
            }
        }

        public LogIdInfo Load(short[] param, short[] timer, short[] Sql)
        {
            try
            {
                // The arrays are cleared before the file check, so even when Load returns null the
                // caller's levels are all zero.
                LogIdClear(param);
                LogIdClear(timer);
                LogIdClear(Sql);

                LogIdInfo info = null;

                if (!File.Exists(LogCnfFile))
                {
                    mErrMsg = "ログＩＤ保管ファイル " + LogCnfFile + " がみつかりません";
                    return null;
                }

                using (FileStream strm =
                    new FileStream(LogCnfFile, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer xser = new XmlSerializer(typeof(LogIdInfo));
                    info = (LogIdInfo)xser.Deserialize(strm);
                    strm.Close();
                }

                if (null == info)
                {
                    return info;
                }

                LogIdItem item = null;

                // A file with more items than param or timer has slots is rejected; the catch
                // below wraps this exception again.
                if (param.Length < info.item.Count)
                {
                    throw new Exception("paramがログIDファイルの件数より小さい paramSz=" + param.Length.ToString() + ",件数=" + info.item.Count.ToString());
                }

                if (timer.Length < info.item.Count)
                {
                    throw new Exception("timerがログIDファイルの件数より小さい timerSz=" + timer.Length.ToString() + ",件数=" + info.item.Count.ToString());
                }

                for (int ix = 0; ix < info.item.Count; ix++)
                {
                    item = info.item[ix];
                    // IDs outside 1..LOGID_MAX (99) are skipped, so slot 0 never gets a level from
                    // the file. E.g. an item with LogId 5 and Level 3 sets param[5] = 3.
                    if (item.LogId > 0 && item.LogId <= LogService.LOGID_MAX)
                    {
                        param[item.LogId] = item.Level;
                        timer[item.LogId] = item.TimerLevel;
                        Sql[item.LogId] = item.SqlTraceLevel;
                    }
                }
                return info;

            }
            catch (Exception ex)
            {
                mErrMsg = "ログＩＤ保管ファイル " + LogCnfFile + " 読込みに失敗しました。" + ex.Message;
                // Every failure, including the size checks above, reaches the caller with the file
                // path in the message and the original exception as InnerException.
                throw new Exception(mErrMsg, ex);
            }

        }

        public void Save(short[] param, short[] timer, short[] Sql, bool create)
        {
            try
            {
                string dirname = Path.GetDirectoryName(LogCnfFile);
                if (!Directory.Exists(dirname))
                {
                    Directory.CreateDirectory(dirname);
                }

                // The read-only attribute is cleared first because File.Delete fails on read-only
                // files.
                if (File.Exists(LogCnfFile))
                {
                    FileInfo file = new FileInfo(LogCnfFile);
                    if (file.IsReadOnly)
                    {
                        File.SetAttributes(LogCnfFile, FileAttributes.Normal);
                    }

                    File.Delete(LogCnfFile);
                }


                LogIdInfo info = new LogIdInfo();
                // The array index becomes the LogId. An index is kept when any of its three levels
                // is non-zero, e.g. param[3]=0 and timer[3]=2 keeps ID 3. When create is true,
                // every index is kept, including 0.
                for (short ix = 0; ix < param.Length; ix++)
                {
                    if ((param[ix] != 0 || timer[ix] != 0 || Sql[ix] != 0) || create)
                    {
                        LogIdItem item = new LogIdItem();
                        item.LogId = ix;
                        item.Level = param[ix];
                        item.TimerLevel = timer[ix];
                        item.SqlTraceLevel = Sql[ix];
                        if (mGetNameFunc != null)
                        {
                            item.Name = mGetNameFunc(ix);
                            // With a callback, IDs whose name comes back empty are left out even
                            // when create is true.
                            if (item.Name.Length > 0)
                            {
                                info.item.Add(item);
                            }
                        }
                        else
                        {
                            info.item.Add(item);
                        }
                    }
                }

                using (FileStream strm =
                    new FileStream(LogCnfFile, FileMode.Create))
                {
                    XmlSerializer xser = new XmlSerializer(typeof(LogIdInfo));
                    xser.Serialize(strm, info);
                    strm.Close();
                }
            }
            catch (Exception ex)
            {
                mErrMsg = "ログＩＤ保管ファイル " + LogCnfFile + " 書き込みに失敗しました。" + ex.Message;
                throw new Exception(mErrMsg, ex);
            }
        }
    }
}
