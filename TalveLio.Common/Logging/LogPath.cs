/*
 * Works out the folder that log files go into and caches it for the life of the process. It starts
 * from the assembly's folder, or from a path given in a $ROOTPATH.DBG file beside the assembly,
 * and takes that folder's parent as the root. It then picks one of three places: root\LOG, a LOG
 * folder on the drive named in RUN\VirtualDesktop.cnf, or root\TERM\<name>\LOG when the debug
 * environment variable asks for per-terminal logs. VirtualDesktop is that config file deserialized
 * from XML.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace TalveLio.Common.Logging
{
    using TalveLio.Common.DaoBase;
    internal static class LogPath
    {
        internal static char PATH_CHAR = System.IO.Path.DirectorySeparatorChar;
        /// <summary>
        /// Null means not yet computed. Once it is set, SetPath does not recompute it for the rest
        /// of the process.
        /// </summary>
        private static string mLogPath = null;

        internal static string Path
        {
            get
            {
                SetPath();
                return mLogPath;
            }
        }

        internal static void SetPath()
        {
            if (mLogPath == null)
            {
                string rootpath = GetDirectory();
                string rootDir = "";

                // Same parent-folder trim as LogIdLoader.GetRootPath: "D:\Sys\BIN" gives rootDir
                // "D:\Sys".
                string[] buf = rootpath.Split(PATH_CHAR);
                if (buf.Length > 1)
                {
                    rootDir = rootpath.Substring(0, rootpath.Length - (buf[buf.Length - 1].Length + 1));
                }
                else
                {
                    rootDir = rootpath;
                }

                string clientname = null;

                // Matching ignores case. TERM_ON selects the CLIENTNAME variable and TERM_DEBUG
                // selects COMPUTERNAME. TERM_DEBUG is checked second, so it wins when both appear.
                string md = Environment.GetEnvironmentVariable("R3SYSTEM_DEBUG");

                if (md != null)
                {
                    if (md.ToUpper().IndexOf("TERM_ON") >= 0)
                    {
                        clientname = Environment.GetEnvironmentVariable("CLIENTNAME");
                    }
                    if (md.ToUpper().IndexOf("TERM_DEBUG") >= 0)
                    {
                        clientname = Environment.GetEnvironmentVariable("COMPUTERNAME");
                    }
                }

                // Also reached when the requested environment variable is not set.
                if (clientname == null)
                {
                    mLogPath = rootDir + PATH_CHAR.ToString() + "LOG";

                    // The config file is looked up under rootpath, not rootDir, e.g.
                    // D:\Sys\BIN\RUN\VirtualDesktop.cnf.
                    string file = rootpath + PATH_CHAR.ToString() + "RUN" + PATH_CHAR.ToString() + "VirtualDesktop.cnf";

                    if (File.Exists(file))
                    {
                        string subst = GetVirtualDrive(file);
                        // A non-empty drive name replaces the whole path, e.g. DriveName "V" gives
                        // "V:\LOG".
                        if (subst != "")
                        {
                            mLogPath = subst + ":" + PATH_CHAR.ToString() + "LOG";
                        }
                    }
                }
                else
                {
                    // E.g. rootDir "D:\Sys" and client "PC01" give "D:\Sys\TERM\PC01\LOG".
                    mLogPath = rootDir + PATH_CHAR.ToString() + "TERM" + PATH_CHAR.ToString() + clientname + PATH_CHAR.ToString() + "LOG";
                }
            }

        }

        private static string GetDirectory()
        {
            try
            {
                string dir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Without this file, the assembly's own folder is used as it is.
                string debfile = dir + PATH_CHAR.ToString() + "$ROOTPATH.DBG";

                if (!File.Exists(debfile))
                {
                    return dir;
                }
                else
                {
                    string rootpath = dir;
                    using (FileStream fstream =
                        new FileStream(debfile, FileMode.Open, FileAccess.Read))
                    {
                        using (StreamReader strm =
                            new StreamReader(fstream, DaoEncoding.DefEncoding))
                        {
                            string strbuf = "";
                            while (true)
                            {
                                strbuf = strm.ReadLine();
                                if (strbuf == null)
                                {
                                    break;
                                }

                                if (strbuf.Length > 0)
                                {
                                    // Lines starting with "#" are comments. Lines no longer than
                                    // "PATH=" (5 chars) or not containing it are skipped.
                                    if (strbuf.Substring(0, 1).Equals("#"))
                                    {
                                        continue;
                                    }

                                    if (strbuf.Length <= "PATH=".Length)
                                    {
                                        continue;
                                    }

                                    if (strbuf.ToUpper().IndexOf("PATH=") < 0)
                                    {
                                        continue;
                                    }

                                    // The first matching line wins. It is upper-cased, every
                                    // "PATH=" is removed, it is trimmed, and "\BIN" is added, e.g.
                                    // "path=d:\work" gives "D:\WORK\BIN". SetPath later trims BIN
                                    // back off to get the root.
                                    rootpath = strbuf.ToUpper().Replace("PATH=", "").Trim() + PATH_CHAR.ToString() + "BIN";

                                    break;

                                }
                            }
                            strm.Close();
                        }
                    }
                    return rootpath;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static string GetVirtualDrive(string virtualFile)
        {
            try
            {
                // Load returns null if the file has disappeared since the check; the empty result
                // then keeps the default LOG path.
                VirtualDesktop setting = VirtualDesktop.Load(virtualFile);
                if (setting == null)
                {
                    return string.Empty;
                }
                else
                {
                    return setting.DriveName;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
    public class VirtualDesktop
    {
        public string DriveName { get; set; }
        public string SysazaRool { get; set; }

        /// <summary>
        /// Returns null when the file is missing; deserialization errors are thrown to the caller.
        /// </summary>
        public static VirtualDesktop Load(string file)
        {
            if (!File.Exists(file)) return null;

            VirtualDesktop xdata = null;

            using (FileStream filestrm =
                new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                XmlSerializer xser = new XmlSerializer(typeof(VirtualDesktop));
                xdata = (VirtualDesktop)xser.Deserialize(filestrm);

                filestrm.Close();
            }
            return xdata;
        }
    }
}
