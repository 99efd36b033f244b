/*
 * Builds one upper-case string of debug options from the terminal's DebugString followed by the
 * text of $RunConfig.dat in the run folder. The file is read at most once per process and the text
 * cached in static fields; when it contains ONE_READ, the file is renamed to $RunConfig.$$$ after
 * reading so a later start does not see it again.
 */
using TalveLio.Common.Util;
using System;
using System.IO;
using System.Text;


namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// デバッグクラス
    /// アプレットとサーバ処理の両方で動く
    /// </summary>
    public class RunDebug
    {
        private static bool readFlag = false;
        private static string mDebugString = "";
        /// <summary>
        /// このメソッドはサーバでしか使われない
        /// </summary>
        public static string GetDebugString()
        {
            return GetDebugString(Tanmatu.GetInstance());
        }
        // サーバ用/////////////////////////////////////
        /// <summary>
        /// このメソッドはサーバでしか使われない
        /// </summary>
        public static string GetDebugString(Tanmatu tm)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                if (tm != null && tm.DebugString != null) sb.Append(tm.DebugString);
                sb.Append(GetDebugFile());
                return sb.ToString().ToUpper();
            }
            catch (Exception e)
            {
                throw e;
            }

        }
        private static string GetDebugFile()
        {
            try
            {
                // readFlag is set only after a read, so while the file is missing each call checks
                // for it again.
                if (readFlag == true) return mDebugString;
                mDebugString = "";
                string path = ConstData.GetRunFolder() + ConstDao.PATH_CHAR + "$RunConfig.dat";
                if (File.Exists(path) == false) return mDebugString;
                string strFileText = File.ReadAllText(path);
                if (strFileText == null)
                {
                    mDebugString = "";
                }
                else
                {
                    if (strFileText.ToUpper().IndexOf("ONE_READ") >= 0)
                    {
                        // Any earlier .$$$ file is deleted first so the rename can succeed; errors
                        // from either step are swallowed and the text read is still used.
                        string dfile = path.Replace(".dat", ".$$$");
                        try
                        {
                            FileUtil.DeleteFile(dfile);
                            FileUtil.RenameFile(path, dfile);
                        }
                        catch { }
                    }
                    mDebugString = strFileText;
                }
                readFlag = true;
                return mDebugString;
            }
            catch { return ""; }
        }
        public static void End()
        {
            // readFlag stays true, so later calls return this null; StringBuilder.Append of a null
            // string adds nothing, leaving only the terminal's part in GetDebugString.
            mDebugString = null;
        }
    }
}
