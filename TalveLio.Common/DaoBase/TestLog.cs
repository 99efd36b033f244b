/*
 * Writes comma-separated trace lines to a file in the LOG folder under RootPath.Path, appending
 * across runs. Callers set LogFile and TableName, call Open to create the shared writer, call
 * Trace as often as needed, then Close. Write and close failures are swallowed.
 */
namespace TalveLio.Common.DaoBase
{
    using System.IO;
    using System.Text;

    /// <remarks>
    /// <para>Title        : (共)DAO層ログ管理クラス</para>
    /// <para>Description  : DAO層のログ機能（主にＳＱＬログの精査用）</para>
    /// </remarks>
    public class TestLog
    {
        private string mTableName = "";
        private string mLogFile = "TestLog.csv";

        private const string VAL_CAT = ",";
        private static readonly string PATH_CHAR = ConstDao.PATH_CHAR;

        private StreamWriter mWr;

        /// <summary>
        /// ログストリームのオープン
        /// </summary>
        public void Open()
        {
            // Opens in append mode with code page 932, so earlier lines are kept. LogFile is read
            // here, so a later change to it takes effect only at the next Open.
            mWr = new StreamWriter(LogPath + TestLog.PATH_CHAR + LogFile, true, System.Text.Encoding.GetEncoding(932));
        }

        public string LogFile
        {
            get { return mLogFile; }
            set { mLogFile = value; }
        }

        public string LogPath
        {
            get { return RootPath.Path + TestLog.PATH_CHAR + "LOG"; }
        }


        public string TableName
        {
            get { return mTableName; }
            set { mTableName = value; }
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        public void Trace(int level, string msg)
        {
            try
            {
                // A line is level, TableName and msg joined by commas. With TableName "T1",
                // Trace(1, "SELECT") writes "1,T1,SELECT". A null mWr, when Open was not called,
                // is caught here.
                mWr.WriteLine(level.ToString() + VAL_CAT + mTableName + VAL_CAT + msg);
            }
            catch
            {
                //何もしない
            }
        }

        /// <summary>
        /// ログストリームのクローズ
        /// </summary>
        public void Close()
        {
            try
            {
                if (mWr != null)
                {
                    mWr.Close();
                }
            }
            catch
            {
                //何もしない
            }
        }
    }
}
