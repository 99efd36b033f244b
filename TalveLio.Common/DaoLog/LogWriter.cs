/*
 * Appends text lines to a size-limited log file and rolls it into numbered backups. Open (with a
 * file id) builds the path from LogPath and the id, creates the directory if needed, and opens an
 * appending StreamWriter. It starts the running byte count from the file's existing length. Each
 * WriteLine adds the line's UTF-8 byte count plus two, flushes periodically, and calls Rooling
 * once the count reaches the active limit. Rooling shifts log1..logN-1 up by one, moves the live
 * file to log1 and reopens a fresh file under the same name. Deletes and renames retry on
 * IOException.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace TalveLio.Common.DaoLog
{
  public class LogWriter : IDisposable
    {
        /// <summary>
        /// Separator placed between LogPath and the file id when LogFile is built.
        /// </summary>
        private static readonly string PATH_CHAR = Path.DirectorySeparatorChar.ToString();

        /// <summary>
        /// Lines written since the last periodic flush; reset after a flush or a roll.
        /// </summary>
        private int mCnt = 0;

        private string mFileId = "";
        /// <summary>
        /// Estimated bytes in the current file: the existing length on Open plus what WriteLine has
        /// added since.
        /// </summary>
        private long mFileSize = 0;

        /// <summary>
        /// Byte limits derived from the kilobyte sizes by the MaxSize1/MaxSize2 setters;
        /// MaxSizeByte chooses between them.
        /// </summary>
        private long mMaxSizeByte1 = 0;
        private long mMaxSizeByte2 = 0;
        private int mMaxSize1 = 0;
        private int mMaxSize2 = 0;

        public LogWriter()
        {
            Init();
        }
        public LogWriter(string path)
        {
            LogPath = path;
            Init();
        }
        private void Init()
        {
            IsOpen = false;
            // Defaults come from application settings; zero values are replaced below.
            FlushCount = TalveLio.Common.DaoLog.Properties.Settings.Default.FlushCount;
            MaxSize1 = TalveLio.Common.DaoLog.Properties.Settings.Default.MaxSize;
            MaxSize2 = TalveLio.Common.DaoLog.Properties.Settings.Default.MaxSize2;
            RollBackups = TalveLio.Common.DaoLog.Properties.Settings.Default.RollBackups;

            if (FlushCount == 0)
            {
                FlushCount = 50;
            }
            // The setter has already run, so the backing field reflects the configured value; 0
            // becomes 5000 KB, which is 5,120,000 bytes.
            if (mMaxSize1 == 0)
            {
                MaxSize1 = 5000;
            }
            // An unset second limit copies the first, so switching SizeNo to 2 changes nothing
            // unless MaxSize2 is configured.
            if (mMaxSize2 == 0)
            {
                MaxSize2 = mMaxSize1;
            }
            if (RollBackups == 0)
            {
                RollBackups = 9;
            }
            // Selects the first size limit; MaxSize and MaxSizeByte use the second only when
            // SizeNo is 2 and MaxSize2 is nonzero.
            SizeNo = 1;
        }
        //----------------------------------------
        // プロパティ
        //----------------------------------------
        //フラッシュ回数
        public int FlushCount { get; set; }
        //ログファイルの最大サイズKByte
        //最大サイズ定義を見て現在の出力先として設定する
        public int MaxSize
        {
            get
            {
                if (SizeNo == 2 && mMaxSize2 != 0)
                {
                    return mMaxSize2;
                }
                return mMaxSize1;
            }
        }
        public long MaxSizeByte
        {
            get
            {
                if (SizeNo == 2 && mMaxSize2 != 0)
                {
                    return mMaxSizeByte2;
                }
                return mMaxSizeByte1;
            }
        }
        public int MaxSize1
        {
            set
            {
                mMaxSize1 = value;
                // Stores the limit in bytes; for example, 5000 becomes 5000 * 1024 = 5,120,000.
                mMaxSizeByte1 = mMaxSize1 * 1024;
            }
        }
        public int MaxSize2
        {
            set
            {
                mMaxSize2 = value;
                mMaxSizeByte2 = mMaxSize2 * 1024;
            }
        }
        //ログローリング個数の最大値
        public int RollBackups { get; set; }
        //ログを出力するパス
        public string LogPath { get; set; }//出力先のパス
        //----------------------------------------
        //別クラスで使用
        //出力先stream
        public System.IO.StreamWriter Wr { get; set; }
        //----------------------------------------
        //出力先ファイル名
        //出力先のパス＋"￥"＋ファイル名～＞C:¥log¥20150304￥business.log
        public string LogFile
        {
            get
            {
                // Built on every read, so changing LogPath or calling Open(fileId) redirects later
                // Open and Rooling calls.
                return LogPath + PATH_CHAR + mFileId;
            }
        }

        //ログローリング中のフラグ
        public bool RoolingLock { get; set; }
        //ファイルは開いているか
        public bool IsOpen { get; private set; }

        //出力先の要素番号
        public int SizeNo { get; set; }

        //----------------------------------------
        //ファイルオープン
        //----------------------------------------
        //パラメータ有りオーバーロード メソッド
        public void Open(string fileId)
        {
            try
            {
                // Open() without an id relies on LogPath and mFileId being set, so this overload
                // is the usual first call.
                if (LogPath == null|| LogPath.Length == 0)
                {
                    throw new Exception("パスが指定されていません。");
                }
                else
                {
                    mFileId = fileId;
                    Open();
                }
            }
            catch (Exception e)
            {
                // Rewraps the error with the same message and keeps the original as the inner
                // exception.
                throw new Exception(e.Message, e);
            }
        }
        //パラメータ無しオーバーロード メソッド
        public void Open()
        {
            try
            {
                string file = LogFile;//出力先のファイルの名前
                System.IO.FileInfo fi = new System.IO.FileInfo(file);

                // For an existing file, the counter starts at its current length, so appending to
                // a large file can trigger a roll on the first WriteLine.
                if (System.IO.File.Exists(file))
                {
                    mFileSize = fi.Length;//ファイルのサイズ
                }
                else
                {
                    mFileSize = 0;//ファイルのサイズ
                    if (!System.IO.Directory.Exists(fi.DirectoryName))
                    {
                        System.IO.Directory.CreateDirectory(fi.DirectoryName);
                    }
                }
                
                // AppendText opens for appending and creates the file if it is absent.
                Wr = System.IO.File.AppendText(file);//ファイルの末尾に出力する準備
                IsOpen = true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        //----------------------------------------
        //ログローリング
        //----------------------------------------
        public void Rooling()
        {
            try
            {
                //ロック中であればローリングしない
                if (RoolingLock)
                {
                    // A set lock skips exactly one roll request and clears itself; the next
                    // request rolls normally.
                    RoolingLock = false;
                    return;
                }
                string tmpFile = "";

                string file = LogFile;
                // Name of the oldest kept backup; for example, with RollBackups 9 it is
                // business.log9.
                string file2 = file + RollBackups.ToString();

                string file3 = "";

                //最大なファイルは一時退避、ﾛｰﾘﾝｸﾞカウントを増やして退避したものを削除
                if (System.IO.File.Exists(file2))
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(file2);
                    // The note goes into the current file, which becomes backup 1 later in this
                    // method.
                    Wr.WriteLine("$ROLLING$ 保存最大値を超えたファイルを削除した。(" + fi.Name + ")");
                    System.Exception lastEx = null;
                    // The oldest backup is moved out of the numbered range so the shift below has
                    // a free slot. With RollBackups 9, candidates are log10 through log100.
                    int first = Math.Max(10, RollBackups + 1);     // 一時退避の番号は保存する世代の後から
                    for (int i = first; ; i++)
                    {
                        // Gives up after 91 candidate names and rethrows the last rename error.
                        if (i > first + 90)
                        {
                            throw new Exception(lastEx.Message, lastEx);
                        }
                        file3 = file + i.ToString();
                        if (System.IO.File.Exists(file3))
                        {
                            DeleteFile(file3);
                            // A leftover file with this number is deleted first, and the wait
                            // gives the file system time before the rename is tried.
                            System.Threading.Thread.Sleep(3000);
                        }
                        try
                        {
                            this.RenameFile(file2, file3);
                            tmpFile = file3;//退避したファイルを削除
                            break;
                        }
                        catch (Exception ex)
                        {
                            lastEx = ex;
                        }
                    }
                }
                ////////ログ名変更////////
                //staffManage.log9-->staffManage.log10
                // : : : : : : : : : : : : :
                //staffManage.log₁ -->staffManage.log₂
                //staffManage.log -->staffManage.log₁
                int no = 0;

                // Runs from the highest slot downward so each target has been vacated before it is
                // filled. With 9 backups the moves are log8→log9 … log1→log2, and missing files
                // are skipped.
                for (int i = RollBackups; i > 1; i--)
                {
                    no = i - 1;
                    file2 = file + no.ToString();
                    if (!System.IO.File.Exists(file2))
                    {
                        continue;
                    }
                    file3 = file + i.ToString();
                    this.RenameFile(file2, file3);
                }
                
                // The writer is closed before the live file is renamed, because an open handle can
                // block the move on some platforms.
                Wr.Close();

                IsOpen = false;

                if (System.IO.File.Exists(file))
                {
                    file3 = file + 1.ToString();
                    this.RenameFile(file, file3);
                }

                // The set-aside oldest backup is deleted only after all renames succeed. Open()
                // then starts a new file, and its size resets to 0 because the name is now free.
                if (tmpFile != "")
                {
                    this.DeleteFile(tmpFile);
                }

                //ファイル名変更したのち、ファイル名宛にNEWになって出力する
                this.Open();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        //----------------------------------------
        //１行出力
        //----------------------------------------
        public bool WriteLine(string str)
        {
            bool rtn = false;
            try
            {
                // Clears any pending lock so that a roll triggered by this write is not skipped.
                RoolingLock = false;//ローリングしても問題ないフラグにする
                WrCheck();//ストリーム遮断状況の確認->例外スロー
                Wr.WriteLine(str);//strの出力
                // Counts UTF-8 bytes plus two for the line end; for example, "abc" adds 5 and "あ"
                // adds 3 + 2 = 5.
                mFileSize += GetByte(str) + 2;//文字列のバイト＋改行コード

                if (mFileSize < MaxSizeByte)
                {
                    //SIZEより小さかったら何もしない
                    mCnt++;
                    // The count must exceed FlushCount, so with 50 the flush happens on the 51st
                    // buffered line; a FlushCount of zero or less disables periodic flushing.
                    if (FlushCount > 0)
                    {
                        //一定回数以上の出力があったらフラッシュ
                        if (mCnt > FlushCount)
                        {
                            Flush();
                            mCnt = 0;
                        }
                    }
                }
                else//最大バイトを超えたらローリングをする
                {
                    // A roll reopens the file, so lines buffered before the roll were written out
                    // when the writer closed; the return value true tells the caller that a roll
                    // happened.
                    mCnt = 0;
                    Rooling();
                    rtn = true;
                }
                return rtn;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        //---------------------------------------
        //UTF8のバイトを返す
        //---------------------------------------
        private int GetByte(string str)
        {
            // Matches the UTF-8 encoding that File.AppendText uses, so the estimate tracks the
            // bytes actually written.
            return System.Text.Encoding.UTF8.GetByteCount(str);
        }
        //----------------------------------------
        // フラッシュする
        //----------------------------------------
        public void Flush()
        {
            if (Wr != null)
            {
                Wr.Flush();
            }
        }
        //----------------------------------------
        // ファイルをクローズする
        //----------------------------------------
        public void Close()
        {
            if (Wr != null)
            {
                // Leaves Wr null afterwards, so a later WriteLine fails in WrCheck until Open is
                // called again.
                Wr.Close();
            }
            IsOpen = false;
            Wr = null;//遮断状態になる
        }
        public void Dispose()
        {
            // Unlike Close, this does not change IsOpen.
            if (Wr != null)
            {
                Wr.Close();
                Wr.Dispose();
            }
            Wr = null;
        }
        //****************************************
        //privateメソッド
        // ファイル削除
        //****************************************
        private void DeleteFile(string file)
        {
            System.IO.IOException lastEx = null;
            string message = "";
            try
            {
                // A missing file counts as already deleted, with no error.
                if (!System.IO.File.Exists(file))
                    return;
                // Each attempt that hits an IOException waits WAIT_TIME; with 20 retries of 3 s, a
                // locked file is retried for about a minute.
                for (int i = 1; i <= RETRY_COUNT; i++)
                {
                    try
                    {
                        System.IO.FileInfo fi = new System.IO.FileInfo(file);
                        //@fileを読み取り専用属性を解除して
                        if (fi.IsReadOnly)
                        {
                            // Read-only files are made normal first because File.Delete refuses
                            // read-only files.
                            System.IO.File.SetAttributes(file, System.IO.FileAttributes.Normal);
                        }
                        System.IO.File.Delete(file);//@fileを削除
                        lastEx = null;
                        break;
                    }
                    catch (System.IO.IOException e)
                    {
                        lastEx = e;
                        System.Threading.Thread.Sleep(WAIT_TIME);
                    }
                    catch (Exception e)
                    {
                        // Errors other than IOException stop the retries at once.
                        throw e;
                    }
                }
                if (lastEx != null)
                {
                    throw lastEx;
                }
            }
            catch (Exception e)
            {
                message = "ファイル削除エラー=" + file + "  " + e.Message;
                // The new exception carries the file name and the message but not the original
                // exception.
                throw new Exception(message);
            }
        }
        //----------------------------------------
        // ファイル名変更
        //----------------------------------------
        private void RenameFile(string oldName, string newName)
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            string message = "";
            System.IO.IOException lastEx = null;
            try
            {
                //oldnameがnewnameになる
                if (System.IO.File.Exists(newName))
                {
                    // Refuses to overwrite; Rooling avoids this by deleting or shifting the target
                    // first.
                    throw new Exception("新ファイル" + newName + "が既に存在する。");
                }
                if (!System.IO.File.Exists(oldName))
                {
                    throw new Exception("変更前ファイル" + oldName + "が見つかりません。");
                }
                //ファイル操作後例外処理
                for (int i = 1; i <= RETRY_COUNT; i++)
                {
                    try
                    {
                        // Move is a rename when both names are on the same volume, which holds
                        // here because all names share LogFile's directory.
                        System.IO.File.Move(oldName, newName);
                        lastEx = null;
                        break;
                    }
                    catch (System.IO.IOException e)
                    {
                        lastEx = e;
                        System.Threading.Thread.Sleep(WAIT_TIME);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
                if (lastEx != null)
                {
                    throw lastEx;
                }
            }
            catch (Exception e)
            {
                message = "ファイル移動エラー=" + oldName + "→ " + newName + "  " + e.Message;
                // All failures, including the two checks above, come out as a plain Exception
                // naming both files.
                throw new Exception(message);
            }
        }
        //----------------------------------------
        // ストリームチェック
        //----------------------------------------
        private void WrCheck()
        {
            // Raised when WriteLine runs after Close or Dispose, or before any Open.
            if (Wr == null)
            {
                throw new Exception("StreamWriter=Wrがnullです");
            }
        }
        /// <summary>
        /// Retry limit and delay in milliseconds shared by DeleteFile and RenameFile.
        /// </summary>
        private static int RETRY_COUNT = 20;
        private static int WAIT_TIME = 3000;
    }
}
