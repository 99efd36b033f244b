/*
 * Marks a SQLite database file as locked by overwriting the first 15 bytes of its header, and can
 * also unlock it or query the mark. The standard header starts with "SQLite format 3". Locking
 * writes the first 15 bytes of "PELVOTIA FORMAT 1.7" ("PELVOTIA FORMAT") in its place, and
 * unlocking writes the standard bytes back. DbLock and IsDbLock both go through DbLockFacade,
 * which checks the DebugLock setting and the file; DbUpdate then reads the header with DbRead and
 * writes it with DbUpd. Results stay in instance state, with Ver holding the header read and Err a
 * message, and each call overwrites both.
 */
namespace TalveLio.Common.DaoAdapter
{
    using TalveLio.Common.Exceptions;
    using System;
    using System.IO;
    using System.Text;

    public class SQLiteDbLock
    {
        /// <summary>
        /// Static byte forms of the two headers, filled by the constructor; all writes take their
        /// bytes from these arrays.
        /// </summary>
        private static byte[] PELVOTIA_SQLITE_VER_BYTE = new byte[15];
        /// <summary>
        /// Initialized from the 15-byte placeholder array, so header reads and writes always cover
        /// 15 bytes, which is the length of "SQLite format 3".
        /// </summary>
        private int BYTELEN = STD_SQLITE_VER_BYTE.Length;
        private string mErrMsg = "";
        private ASCIIEncoding mAscii = new ASCIIEncoding();
        /// <summary>
        /// The DebugLock setting, checked by DbLockFacade before any file access.
        /// </summary>
        private LockType mLockType = LockType.Lock;
        private string mVer = "";
        private static byte[] STD_SQLITE_VER_BYTE = new byte[15];
        private const string PELVOTIA_SQLITE_VER = "PELVOTIA FORMAT 1.7";
        private const string STD_SQLITE_VER = "SQLite format 3";

        /// <summary>
        /// Replaces the static arrays with the ASCII bytes of the two markers. The PELVOTIA array
        /// then holds 19 bytes, of which only the first BYTELEN are ever written.
        /// </summary>
        public SQLiteDbLock()
        {
            PELVOTIA_SQLITE_VER_BYTE = this.mAscii.GetBytes(PELVOTIA_SQLITE_VER);
            STD_SQLITE_VER_BYTE = this.mAscii.GetBytes(STD_SQLITE_VER);
        }

        public void DbLock(string dbfile, LockMode lockmode)
        {
            this.DbLockFacade(dbfile, lockmode);
        }

        /// <summary>
        /// Clears Err, then acts only when the LockType allows it: NoLock skips everything, and
        /// UnLockOnly skips Lock requests but still runs NoLock and Query. A missing file sets Err.
        /// A file shorter than BYTELEN is left untouched, and Ver keeps its previous value.
        /// </summary>
        private void DbLockFacade(string dbFile, LockMode lockMode)
        {
            try
            {
                this.mErrMsg = "";
                if (this.mLockType != LockType.NoLock)
                {
                    if ((this.mLockType != LockType.UnLockOnly) || (lockMode != LockMode.Lock))
                    {
                        if (!File.Exists(dbFile))
                        {
                            this.mErrMsg = "ファイル(" + dbFile + ")が見つかりません。";
                        }
                        else
                        {
                            FileInfo info = new FileInfo(dbFile);
                            if (info.Length >= this.BYTELEN)
                            {
                                // A read-only file has its attributes reset to Normal so the
                                // header can be written; this happens in Query mode as well.
                                if (info.IsReadOnly)
                                {
                                    File.SetAttributes(dbFile, FileAttributes.Normal);
                                }
                                this.DbUpdate(dbFile, lockMode);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                string eventId = "ADP_00050";
                // An error whose message contains the phrase for a file in use by another process
                // gets ADP_00051, and any other error gets ADP_00050. Both are wrapped in
                // DaoAdapterException together with the file name.
                if (exception.Message.IndexOf("別のプロセスで使用されている") >= 0)
                {
                    eventId = "ADP_00051";
                }
                throw new DaoAdapterException(eventId, "DbLock::DbFile=" + dbFile + " ロック/アンロックでエラー発生:" + exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns the header as text, or an empty string when fewer than BYTELEN bytes could be
        /// read. FileShare.ReadWrite lets the read proceed while another handle holds the file
        /// open.
        /// </summary>
        private string DbRead(string dbFile)
        {
            string ver = "";
            FileStream stream = null;
            try
            {
                stream = new FileStream(dbFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                byte[] bytes = new byte[this.BYTELEN];
                if (stream.Read(bytes, 0, bytes.Length) == bytes.Length)
                {
                    ver = this.mAscii.GetString(bytes);
                    // ロック印はヘッダのBYTELENバイト分
                    if (ver == PELVOTIA_SQLITE_VER.Substring(0, this.BYTELEN))
                    {
                        // A 15-byte header equal to "PELVOTIA FORMAT" is reported as the full
                        // marker, so callers can compare it with PELVOTIA_SQLITE_VER.
                        ver = PELVOTIA_SQLITE_VER;
                    }
                }
                return ver;
            }
            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Overwrites the first BYTELEN bytes of the file in place from ver, leaving the rest of
        /// the file as it was. The stream is closed even when the write fails.
        /// </summary>
        private void DbUpd(string dbFile, byte[] ver)
        {
            FileStream stream = null;
            try
            {
                stream = new FileStream(dbFile, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                stream.Write(ver, 0, this.BYTELEN);
            }
            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Stores the header in Ver and, in Query mode, stops there. Otherwise it writes the
        /// opposite marker when the file's state differs from the request. It sets Err when the
        /// file is already in the requested state, or when the header is neither marker, as with a
        /// non-SQLite file.
        /// </summary>
        private void DbUpdate(string dbFile, LockMode lockMode)
        {
            try
            {
                this.mVer = this.DbRead(dbFile);
                if (lockMode != LockMode.Query)
                {
                    if (this.mVer.Equals(PELVOTIA_SQLITE_VER) || this.mVer.Equals(STD_SQLITE_VER))
                    {
                        if ((lockMode == LockMode.Lock) && this.mVer.Equals(STD_SQLITE_VER))
                        {
                            this.DbUpd(dbFile, PELVOTIA_SQLITE_VER_BYTE);
                        }
                        else if ((lockMode == LockMode.NoLock) && this.mVer.Equals(PELVOTIA_SQLITE_VER))
                        {
                            this.DbUpd(dbFile, STD_SQLITE_VER_BYTE);
                        }
                        else if ((lockMode == LockMode.NoLock) && this.mVer.Equals(STD_SQLITE_VER))
                        {
                            this.mErrMsg = "ファイル(" + dbFile + ")は既にロック解除済みです。";
                        }
                        else if ((lockMode == LockMode.Lock) && this.mVer.Equals(PELVOTIA_SQLITE_VER))
                        {
                            this.mErrMsg = "ファイル(" + dbFile + ")は既にロック済みです。";
                        }
                        else if ((lockMode == LockMode.Query) && this.mVer.Equals(PELVOTIA_SQLITE_VER))
                        {
                            this.mErrMsg = "ファイル(" + dbFile + ")はロック中です。";
                        }
                        else if ((lockMode == LockMode.Query) && this.mVer.Equals(STD_SQLITE_VER))
                        {
                            this.mErrMsg = "ファイル(" + dbFile + ")はロック解除中です。";
                        }
                        else
                        {
                            this.mErrMsg = "";
                        }
                    }
                    else
                    {
                        this.mErrMsg = "ファイル(" + dbFile + ")のバージョンが不正です。";
                    }
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Applies the same decisions as DbUpdate to a stream the caller has opened and still owns.
        /// It reads BYTELEN bytes from the stream's current position and seeks back to 0 before
        /// writing; it does not close the stream.
        /// </summary>
        private void DbUpdate2(FileStream fs, LockMode lockMode)
        {
            try
            {
                string name = fs.Name;
                byte[] buffer = new byte[this.BYTELEN];
                if (fs.Read(buffer, 0, buffer.Length) == buffer.Length)
                {
                    this.mVer = this.mAscii.GetString(buffer);
                    if (lockMode != LockMode.Query)
                    {
                        if (this.mVer.Equals(PELVOTIA_SQLITE_VER) || this.mVer.Equals(STD_SQLITE_VER))
                        {
                            // The seek must land at 0, or the marker would be written past the
                            // header; any other position throws ADP_00050.
                            long position = fs.Seek(0L, SeekOrigin.Begin);
                            if (position != 0L)
                            {
                                throw new DaoAdapterException("ADP_00050", "レコード位置を0に移動するのに失敗しました。現在位置=" + position.ToString());
                            }
                            if ((lockMode == LockMode.Lock) && this.mVer.Equals(STD_SQLITE_VER))
                            {
                                fs.Write(PELVOTIA_SQLITE_VER_BYTE, 0, this.BYTELEN);
                            }
                            else if ((lockMode == LockMode.NoLock) && this.mVer.Equals(PELVOTIA_SQLITE_VER))
                            {
                                fs.Write(STD_SQLITE_VER_BYTE, 0, this.BYTELEN);
                            }
                            else if ((lockMode == LockMode.NoLock) && this.mVer.Equals(STD_SQLITE_VER))
                            {
                                this.mErrMsg = "ファイル(" + name + ")は既にロック解除済みです。";
                            }
                            else if ((lockMode == LockMode.Lock) && this.mVer.Equals(PELVOTIA_SQLITE_VER))
                            {
                                this.mErrMsg = "ファイル(" + name + ")は既にロック済みです。";
                            }
                            else if ((lockMode == LockMode.Query) && this.mVer.Equals(PELVOTIA_SQLITE_VER))
                            {
                                this.mErrMsg = "ファイル(" + name + ")はロック中です。";
                            }
                            else if ((lockMode == LockMode.Query) && this.mVer.Equals(STD_SQLITE_VER))
                            {
                                this.mErrMsg = "ファイル(" + name + ")はロック解除中です。";
                            }
                            else
                            {
                                this.mErrMsg = "";
                            }
                        }
                        else
                        {
                            this.mErrMsg = "ファイル(" + name + ")のバージョンが不正です。";
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Runs a Query pass and returns false when Err is set, as it is for a missing file.
        /// Otherwise any header other than "SQLite format 3" counts as locked: after a lock, Ver is
        /// "PELVOTIA FORMAT 1.7" and the result is true.
        /// </summary>
        public bool IsDbLock(string dbFile)
        {
            this.DbLockFacade(dbFile, LockMode.Query);
            if (this.mErrMsg.Length != 0)
            {
                return false;
            }
            if (!this.mVer.Equals(STD_SQLITE_VER))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Setting this to LockType.NoLock turns DbLockFacade into a no-op apart from clearing Err.
        /// </summary>
        public LockType DebugLock
        {
            get => 
                this.mLockType;
            set
            {
                this.mLockType = value;
            }
        }

        /// <summary>
        /// Reset at the start of each DbLock or IsDbLock call, so it reflects only the most recent
        /// one.
        /// </summary>
        public string Err =>
            this.mErrMsg;

        public string Ver =>
            this.mVer;

        /// <summary>
        /// Query only reads the header, while Lock and NoLock may rewrite it.
        /// </summary>
        public enum LockMode : short
        {
            Lock = 1,
            NoLock = 2,
            Query = 3
        }
    }
}
