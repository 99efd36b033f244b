/*
 * Compresses a single file or a whole folder tree into a zip archive and extracts archives back to
 * disk, using SharpZipLib streams. The level, password, buffer size and encryption flag are static
 * fields shared by every call. When encryption is on, compression writes the zip to a ".tmp" file
 * in a random work folder, then CryptBase encrypts it into the destination. Extraction first
 * probes the source with GetFileList and decrypts it to a temp file if it cannot be read as a zip.
 * The optional ZipGamenMethod callback is invoked after each file and can stop the loop by
 * returning false.
 */
using System;

using System.Collections.Generic;

using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;

using System.IO;

using TalveLio.Common.UtilBase;

using System.Reflection;

using System.Collections.Specialized;

namespace TalveLio.Common.Zip
{
    /// <summary>
    /// ファイル・フォルダをZip形式で圧縮・解凍する。
    /// </summary>
    /// <history>
    /// 20151004 @03.31     版数保持機能追加
    /// </history>
    public static class ZipEx
    {
        /// <summary>
        /// A value of -1 means the version has not been computed yet; the getter fills it on first
        /// read and reuses it afterwards.
        /// </summary>
        private static short m圧縮バージョン = -1;
        /// <summary>
        /// 圧縮バージョンを取得する
        /// </summary>
        /// <remarks>
        /// メジャーバージョン(x) * 100 + マイナーバージョン(yy) * 10　+ ビルド番号(z)
        /// を取得する。
        /// ビルド時に AssemblyInformationalAttribute が付与されていること
        /// </remarks>
        public static short 圧縮バージョン
        {
            get
            {
                // The value is set to 1000 before parsing, so it stays 1000 when the attribute is
                // missing, has fewer than three parts, or a part is not numeric.
                if (m圧縮バージョン < 0)
                {
                    m圧縮バージョン = 1000;

                    Crc32 util = new Crc32();     // 圧縮情報取得用ユーティリティ
                    // The assembly is located through Crc32's type, so the version read is that of
                    // the assembly defining Crc32, not the one holding this class.
                    Assembly asm = Assembly.GetAssembly(util.GetType());
                    var attrs = asm.GetCustomAttributes(
                        typeof(AssemblyInformationalVersionAttribute),
                        false);

                    if (0 < attrs.Length)
                    {
                        var attr = (AssemblyInformationalVersionAttribute)attrs[0];
                        string[] version = attr.InformationalVersion.Split('.');
                        // Only the first three dot-separated parts are used; for example "1.2.3"
                        // gives 1*100 + 2*10 + 3 = 123.
                        if (2 < version.Length)
                        {
                            // int.Parse throws on a part such as "3-beta"; the empty catch
                            // swallows that and keeps the fallback of 1000.
                            try
                            {
                                m圧縮バージョン = (short)(int.Parse(version[0]) * 100 + int.Parse(version[1]) * 10 + int.Parse(version[2]));
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                return m圧縮バージョン;
            }
        }

        /// <summary>
        /// The platform separator, used to turn file paths into "/" entry names and to compare
        /// folder prefixes in IsInsideFolder.
        /// </summary>
        private static readonly string PATH_CHAR = Path.DirectorySeparatorChar.ToString();
        /// <summary>
        /// Passed unchecked to ZipOutputStream.SetLevel each time a compression stream is created;
        /// it has no effect on extraction.
        /// </summary>
        private static int mi圧縮レベル = 6;
        /// <summary>
        /// 圧縮レベル
        /// </summary>
        public static int 圧縮レベル
        {
            get
            {
                return mi圧縮レベル;
            }
            set
            {
                mi圧縮レベル = value;
            }
        }

        /// <summary>
        /// Applied to both output and input zip streams, so it is used when writing and when
        /// reading archives (including the validity probe in GetFileList).
        /// </summary>
        private static string msパスワード = "";
        /// <summary>
        /// 解凍するパスワード
        /// </summary>
        public static string パスワード
        {
            get
            {
                return msパスワード;
            }
            set
            {
                msパスワード = value;
            }
        }
        /// <summary>
        /// Only FileUnZip sizes its copy buffer from this value; the compression methods size the
        /// buffer from each source file's length.
        /// </summary>
        private static int mバッファサイズ = 1024 * 10;
        /// <summary>
        /// バッファサイズ
        /// </summary>
        public static int バッファサイズ
        {
            get
            {
                return mバッファサイズ;
            }
            set
            {
                mバッファサイズ = value;
            }
        }

        /// <summary>
        /// Read by FileCompress and FolderCompress only; FileUnZip takes its own cryptflg argument
        /// instead of this flag.
        /// </summary>
        private static bool m暗号化モード = true;
        /// <summary>
        /// 一時ファイルを暗号化するかのフラグ
        /// </summary>
        public static bool 暗号化モード
        {
            get
            {
                return m暗号化モード;
            }
            set
            {
                m暗号化モード = value;
            }
        }

        private static readonly string CLASS_NAME = MethodBase.GetCurrentMethod().DeclaringType.Name;

        #region メソッド

        /// <summary>
        /// バッファーを取得
        /// </summary>
        /// <param name="buf">バッファー使用クラス</param>
        /// <param name="fileSz">ファイル容量</param>
        /// <returns>バッファー</returns>
        private static byte[] GetBuffer(ZipBuffer buf, int fileSz)
        {
            // バッファー
            byte[] bData = null;

            // バッファーが未作成
            if (buf == null)
            {
                // バッファー作成
                bData = new byte[fileSz];
            }
            // バッファーが作成されている
            else
            {
                // バッファーが利用するファイルの容量より少ない場合
                if (fileSz > buf.Length)
                {
                    // バッファーのサイズを変更
                    buf.ReSize(fileSz);
                }

                // バッファー設定
                bData = buf.buffer;
            }

            // With no ZipBuffer a new array of exactly fileSz bytes is returned, so a zero-byte
            // file gives an empty array and the read loop ends at once. With a ZipBuffer, ReSize
            // is called only when fileSz exceeds its length, and its buffer is returned, so the
            // array can be longer than the file.
            return bData;
        }

        /// <summary>
        /// ファイルの圧縮
        /// </summary>
        /// <param name="sourcefile">圧縮するファイル名</param>
        /// <param name="destinationfile">圧縮されたファイル名</param>
        public static void FileCompress(string sourcefile, string destinationfile)
        {
            // ファイルの圧縮
            FileCompress(sourcefile, destinationfile, null);
        }

        /// <summary>
        /// ファイルの圧縮
        /// </summary>
        /// <param name="sourcefile">圧縮するファイル名</param>
        /// <param name="destinationfile">圧縮されたファイル名</param>
        /// <param name="buf">バッファー</param>
        public static void FileCompress(string sourcefile, string destinationfile, ZipBuffer buf )
        {
            // Declared outside the try so the finally block can close whichever stream is still
            // open when an exception occurs.
            FileStream fs = null;
            FileStream os = null;

            try
            {
                FileInfo fi = new FileInfo(sourcefile);
                // The whole file length is used as the buffer size, so with a fresh buffer the
                // file is read in one chunk; the cast to int limits this to files under 2 GB.
                int shrinkFileSz = (int)fi.Length;
                byte[] data = GetBuffer(buf, shrinkFileSz);
                // With encryption on, the zip is first written to "<work
                // folder>/<random>/<destination name>.tmp", e.g. "a.zip" becomes
                // ".../x1y2z3/a.zip.tmp", and only the encrypted result reaches destinationfile.
                string sOpTempDir = "";
                string tmpfile = "";

                // 一時ファイルを暗号化
                if (m暗号化モード)
                {
                    // 一時ワークフォルダ取得
                    sOpTempDir = DaoBase.ConstData.GetTempWorkFolder("COMP");
                    // ランダムフォルダを設定
                    sOpTempDir = Path.Combine(sOpTempDir, Path.GetRandomFileName().Replace(".", ""));
                    // A fresh random subfolder per call keeps temp files of calls with the same
                    // destination name from colliding.
                    Directory.CreateDirectory(sOpTempDir);
                    // 一時ファイルのファイル名を作成
                    tmpfile = Path.GetFileName(destinationfile);
                    tmpfile = Path.Combine(sOpTempDir, tmpfile + ".tmp");
                }
                else
                {
                    // Encryption off: the archive is written straight to the destination.
                    tmpfile = destinationfile;
                }

                try
                {
                    // 圧縮オブジェクト作成
                    Crc32 crc = null;
                    ZipOutputStream zipStream = null;
                    // 圧縮ユーティリティ作成
                    crc = new Crc32();
                    // Zipストリーム作成
                    os = new FileStream(tmpfile, FileMode.Create, FileAccess.Write, FileShare.Write);
                    // Level and password must be set before the first entry is written so they
                    // apply to it.
                    zipStream = new ZipOutputStream(os);
                    zipStream.SetLevel(mi圧縮レベル);
                    zipStream.Password = msパスワード;

                    // 圧縮
                    ZipEntry ZipEntry = new ZipEntry(Path.GetFileName(sourcefile));
                    // The entry holds only the file name without folders, plus the source's last
                    // write time and length.
                    ZipEntry.DateTime = fi.LastWriteTime;
                    ZipEntry.Size = fi.Length;
                    // PutNextEntry must be called before any data is written for the entry.
                    zipStream.PutNextEntry(ZipEntry);
                    crc.Reset();
                    fs = new FileStream(sourcefile, FileMode.Open, FileAccess.Read, FileShare.Read);
                    long sizeRead = 0;
                    // ファイルを逐次読み込む
                    using (BinaryReader reader = new BinaryReader(fs))
                    {
                        // Reads until Read returns 0; only the bytes actually read are written, so
                        // a buffer larger than the file is fine.
                        while (true)
                        {
                            // ファイルから基本サイズ逐次読み込む
                            sizeRead = reader.Read(data, 0, data.Length);
                            if (sizeRead < 1) break;

                            // 圧縮オブジェクトでデータを追加
                            crc.Update(data);
                            zipStream.Write(data, 0, (int)sizeRead);
                        }
                        reader.Close();
                    }
                    fs.Close(); fs = null;
                    // Closing the zip stream finishes the archive; this must happen before the
                    // temp file is encrypted or the destination gets a truncated zip.
                    zipStream.Close();
                    os.Close(); os = null;

                    // 一時ファイルを暗号化する場合
                    if (m暗号化モード)
                    {
                        // 暗号化
                        CryptBase.EncryptFile(tmpfile, destinationfile);
                        // ファイル削除 暗号化した場所はワークフォルダなので失敗しても処理を続行
                        try { Directory.Delete(sOpTempDir, true); }
                        catch (Exception ex) { }
                    }

                    //圧縮ファイルの最終更新日を、元ファイルの最終更新日と同じにする
                    File.SetLastWriteTime(destinationfile, fi.LastWriteTime);
                }
                catch (Exception ex)
                {
                    // The inner catch keeps only the message; the outer catch then prefixes it
                    // with the "file does not exist" text, so every failure surfaces with that
                    // prefix.
                    throw new Exception(ex.Message);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("ファイル(" + sourcefile + ")が存在しません。:" + ex.Message);
            }
            finally
            {
                // エラー防止のためにコネクション切断
                try
                {
                    // Closing errors are ignored here so they do not replace the exception already
                    // being thrown.
                    if(fs != null) fs.Close();
                    if(os != null) os.Close();
                }
                catch
                { }
            }
        }

        /// <summary>
        /// フォルダの圧縮
        /// </summary>
        /// <remarks>圧縮するフォルダのフォルダ名は除いて圧縮。</remarks>
        /// <param name="sourcefolder">圧縮するフォルダ名</param>
        /// <param name="destinationfile">圧縮されたファイル名</param>
        /// <returns>フォルダをすべて圧縮できればtrue、できなければfalse</returns>
        public static bool FolderCompress(string sourcefolder, string destinationfile)
        {
            // Defaults: no shared buffer.
            return FolderCompress(sourcefolder, destinationfile, null);
        }
        public static bool FolderCompress(string sourcefolder, string destinationfile, ZipBuffer buf)
        {
            // Defaults: no progress callback.
            return FolderCompress(sourcefolder, destinationfile, buf, null);
        }
        public static bool FolderCompress(string sourcefolder, string destinationfile, ZipBuffer buf, ZipGamenMethod gamen)
        {
            // Defaults: entry names keep their folder path.
            return FolderCompress(sourcefolder, destinationfile, buf, gamen, true);
        }

        /// <summary>
        /// フォルダ圧縮
        /// </summary>
        /// <param name="sourcefolder">圧縮フォルダ</param>
        /// <param name="destinationfile">圧縮したファイル</param>
        /// <param name="buf">バッッファー</param>
        /// <param name="gamen">画面に対する処理</param>
        /// <param name="includeDirectory">圧縮データにディレクトリを含めるかどうか</param>
        /// <returns>内部でキャンセルされなければtrue</returns>
        public static bool FolderCompress(string sourcefolder, string destinationfile, ZipBuffer buf, ZipGamenMethod gamen, bool includeDirectory)
        {
            FileStream fs = null;
            byte[] data;
            // Stays true unless the callback returns false; that value becomes the return value.
            bool bRes = true;

            FileStream os = null;
            // 圧縮オブジェクト作成
            Crc32 crc = null;
            // Declared outside the try so the finally block can close the zip stream if the loop
            // throws.
            ZipOutputStream zipStream = null;
            try
            {
                string sOpTempDir = "";
                string tmpfile = "";

                // 一時ファイルを暗号化
                if (m暗号化モード)
                {
                    // 一時ワークフォルダ取得
                    sOpTempDir = DaoBase.ConstData.GetTempWorkFolder("COMP");
                    // ランダムフォルダを設定
                    sOpTempDir = Path.Combine(sOpTempDir, Path.GetRandomFileName().Replace(".", ""));
                    Directory.CreateDirectory(sOpTempDir);
                    // 一時ファイルのファイル名を作成
                    tmpfile = Path.GetFileName(destinationfile);
                    tmpfile = Path.Combine(sOpTempDir, tmpfile + ".tmp");
                }
                else
                {
                    tmpfile = destinationfile;
                }

                // ファイルリストの取得
                string sbase = Directory.GetParent(sourcefolder).ToString();
                // Entry names are made relative to the parent of sourcefolder, so they start with
                // the folder's own name: "C:\data\docs\sub\a.txt" minus "C:\data" gives
                // "\docs\sub\a.txt", then "/docs/sub/a.txt", then "docs/sub/a.txt". An empty
                // folder yields an empty list and an archive with no entries.
                string[] sFileList = GetFileList(sourcefolder);

                // 圧縮ユーティリティ作成
                crc = new Crc32();
                // Zipストリーム作成
                os = new FileStream(tmpfile, FileMode.Create, FileAccess.Write, FileShare.Write);
                zipStream = new ZipOutputStream(os);
                zipStream.SetLevel(mi圧縮レベル);
                zipStream.Password = msパスワード;

                int fileSz = 0;
                long sizeRead = 0;
                // Each file becomes one entry. With includeDirectory false only the file name is
                // kept, so files with the same name in different subfolders get entries with
                // identical names.
                for (int idx = 0; idx < sFileList.Length; idx++)
                {
                    // ファイル・ディレクトリの基本情報取得（ファイル情報）
                    FileInfo fi = new FileInfo(sFileList[idx]);

                    //圧縮文字列基本情報取得
                    string sentryname = sFileList[idx].Replace(sbase, "");
                    sentryname = sentryname.Replace(PATH_CHAR, "/");
                    // Strips the single leading "/" left after removing the base path;
                    // Substring(0, 1) needs a non-empty name.
                    if (sentryname.Substring(0, 1) == "/")
                    {
                        sentryname = sentryname.Substring(1, sentryname.Length - 1);
                    }
                    // Zipストリームに格納するファイルの名称作成
                    ZipEntry ZipEntry = new ZipEntry(includeDirectory
                                                ? sentryname
                                                : Path.GetFileName(sentryname));
                    // ファイル・ディレクトリの基本情報取得（圧縮予定サイズ）
                    ZipEntry.Size = fi.Length;
                    // ファイル・ディレクトリの基本情報取得（日付情報）
                    ZipEntry.DateTime = fi.LastWriteTime;

                    // 圧縮ファイル作り出し処理
                    zipStream.PutNextEntry(ZipEntry);
                    // The reset CRC is not read anywhere in this method.
                    crc.Reset();
                    // ファイルを開く
                    fs = new FileStream(sFileList[idx], FileMode.Open, FileAccess.Read, FileShare.Read);
                    // The buffer is sized per file; with a shared ZipBuffer it grows to the
                    // largest file seen so far and is reused.
                    fileSz = (int)fs.Length;
                    data = GetBuffer(buf, fileSz);
                    // ファイルを逐次読み込む
                    using (BinaryReader reader = new BinaryReader(fs))
                    {
                        while (true)
                        {
                            // ファイルから基本サイズ逐次読み込む
                            sizeRead = reader.Read(data, 0, data.Length);
                            if (sizeRead < 1) break;

                            crc.Update(data);
                            zipStream.Write(data, 0, (int)sizeRead);
                        }
                        reader.Close();
                    }
                    fs.Close(); fs = null;
                    // Ends the current entry so the next PutNextEntry starts a new one.
                    zipStream.CloseEntry();

                    // The callback gets the file name and a 1-based count after each entry.
                    // Returning false stops the loop, but the archive is still closed, encrypted
                    // and written with the files done so far, and the method returns false.
                    if (gamen != null)
                    {
                        bRes = gamen(fi.Name, idx + 1);
                        if (bRes == false)
                        {
                            break;
                        }
                    }
                }

                // Each stream is set to null after closing so the finally block does not close it
                // again.
                zipStream.Close(); zipStream = null;
                os.Close(); os = null;
                
                // 一時ファイルを暗号化する場合
                if (m暗号化モード)
                {
                    // 暗号化
                    CryptBase.EncryptFile(tmpfile, destinationfile);
                    // ファイル削除 暗号化した場所はワークフォルダなので失敗しても処理を続行
                    try { Directory.Delete(sOpTempDir, true); }
                    catch (Exception ex) { }
                }

                // True means every file was added; false means the callback cancelled.
                return bRes;
            }
            catch (Exception ex)
            {
                // Only the message is kept from the caught exception.
                throw new Exception(ex.Message);
            }
            finally
            {
                // エラー防止のためにコネクション切断
                try
                {
                    // Failures while closing are ignored so they do not hide the original
                    // exception.
                    if(fs != null) fs.Close();
                    if (os != null) os.Close();
                    if (zipStream != null) zipStream.Close();
                }
                catch
                { }
            }
        }

        /// <summary>
        /// ファイルの解凍
        /// </summary>
        /// <param name="sourcefile">解凍するファイル</param>
        /// <param name="destinationfolder">解凍先</param>
        public static string FileUnZip(string sourcefile, string destinationfolder)
        {
            // Defaults: no buffer, no callback, decryption check on.
            return FileUnZip(sourcefile, destinationfolder, null, null);
        }

        public static string FileUnZip(string sourcefile, string destinationfolder, ZipBuffer buf)
        {
            // Delegates to the four-argument overload, which turns the decryption check on.
            return FileUnZip(sourcefile, destinationfolder, buf, null);
        }
        public static string FileUnZip(string sourcefile, string destinationfolder, bool cryptflg)
        {
            // Uses the caller's cryptflg with no buffer or callback.
            return FileUnZip(sourcefile, destinationfolder, null, null, cryptflg);
        }
        public static string FileUnZip(string sourcefile, string destinationfolder, ZipBuffer buf, bool cryptflg)
        {
            return FileUnZip(sourcefile, destinationfolder, buf, null, cryptflg);
        }

        public static string FileUnZip(string sourcefile, string destinationfolder, ZipBuffer buf, ZipGamenMethod gamen)
        {
            // Turns the decryption check on.
            return FileUnZip(sourcefile, destinationfolder, buf, gamen, true);
        }
        public static string FileUnZip(string sourcefile, string destinationfolder, ZipBuffer buf, ZipGamenMethod gamen, bool cryptflg)
        {
            // Stays null when cryptflg is false, which tells the cleanup step there is no temp
            // folder to delete.
            string sOpTempDir = null;
            try
            {
                if (cryptflg)
                {
                    // Decryption uses a random subfolder under ApplicationData\TalveLio\tmp, not
                    // the work folder used by compression.
                    sOpTempDir = System.Environment.GetFolderPath(
                                System.Environment.SpecialFolder.ApplicationData);
                    sOpTempDir = Path.Combine(sOpTempDir, "TalveLio", "tmp");
                    sOpTempDir = Path.Combine(sOpTempDir, Path.GetRandomFileName().Replace(".", ""));
                    Directory.CreateDirectory(sOpTempDir);
                    // 一時ファイルを作成
                    string tmpfile = sourcefile;
                    tmpfile = Path.GetFileName(tmpfile);
                    tmpfile = Path.Combine(sOpTempDir, tmpfile + ".tmp");

                    // If decryption itself throws, this outer catch leaves sourcefile pointing at
                    // the original file, and extraction is then attempted on it as is.
                    try
                    {
                        // 暗号化ないzipかどうかのチェック
                        try
                        {
                            // Listing the entries is used as a test: if it succeeds with the
                            // current password the source is treated as a plain zip and left
                            // alone; any exception is taken to mean the file is encrypted.
                            List<CompFileInfo> FileInfoList = new List<CompFileInfo>();
                            GetFileList(sourcefile, FileInfoList);
                        }
                        catch (Exception ex)
                        {
                            // 復号化
                            CryptBase.DecryptFile(sourcefile, tmpfile);
                            // From here on, extraction reads the decrypted temp copy.
                            sourcefile = tmpfile;
                        }
                    }
                    catch (Exception)
                    {
                        // 復号できない場合はそのままのファイル
                        tmpfile = "";
                    }
                }

                // バッファーが未設定の場合
                byte[] data = GetBuffer(buf, mバッファサイズ);

                // 圧縮から解凍用に、ZIPオブジェクト作成
                FileStream fs = new FileStream(sourcefile, FileMode.Open, FileAccess.Read, FileShare.Read);
                FileStream os = null;
                ZipInputStream zipStream = null;
                // Counts extracted files only; directory entries do not advance it.
                int idx = 0;
 
                try
                {
                    // ストリーム中から取得したカレントファイル(entry）を1つ取り出す
                    // ZIPストリーム中のループに移行(終了条件entry==Nothing）
                    int rSize = 0;
                    string fname = "";
                    // The name of the first extracted file, without folders, is returned; it stays
                    // "" when the archive has no file entries.
                    string firstFileName = "";
                    string sz_data_name = "";

                    zipStream = new ZipInputStream(fs);
                    zipStream.Password = msパスワード;

                    ZipEntry entry;
                    // Loops until GetNextEntry returns null; directory entries are skipped because
                    // folders are created from each file's path.
                    while ((entry = zipStream.GetNextEntry()) != null)
                    {
                        // 取り出したZIPエントリがディレクトリかそうでないかをチエック
                        if (!entry.IsDirectory)   // ファイルのとき
                        {
                            fname = Path.GetFileName(entry.Name);

                            //解凍後ファイル作成のためのディレクトリ作成
                            // 宛先をファイルに出力する形態でディレクトリ作成
                            string dirPath = Path.Combine(destinationfolder, Path.GetDirectoryName(entry.Name));
                            // Entry "docs/sub/a.txt" with destination "D:\out" gives dirPath
                            // "D:\out\docs\sub" and target "D:\out\docs\sub\a.txt".
                            sz_data_name = Path.Combine(dirPath, fname);
                            // An entry such as "../x.txt" resolves outside the destination and
                            // throws; through the outer catches this aborts the whole extraction,
                            // and files already written stay on disk.
                            if (!IsInsideFolder(destinationfolder, dirPath) || !IsInsideFolder(destinationfolder, sz_data_name))
                            {
                                throw new IOException("解凍先フォルダの外を指すエントリです。:" + entry.Name);
                            }
                            // CreateDirectory does nothing when the folder already exists, so
                            // entries sharing a folder are fine.
                            Directory.CreateDirectory(dirPath);

                            // 圧縮ファイルを解凍先ファイルに転記処理
                            os = new FileStream(sz_data_name, FileMode.Create, FileAccess.Write, FileShare.Write);
                            // Read returns decompressed bytes of the current entry only and
                            // returns 0 at its end.
                            while ((rSize = zipStream.Read(data, 0, data.Length)) > 0)
                            {
                                os.Write(data, 0, rSize);
                            }
                            // The file is closed before its timestamp is set so no pending write
                            // changes the time afterwards.
                            os.Close();
                            os = null;

                            //解凍後ファイルの最終更新日を、圧縮データに書き込まれていた圧縮前のファイル最終更新日にする
                            File.SetLastWriteTime(sz_data_name, entry.DateTime);

                            if (firstFileName.Length == 0)
                                firstFileName = fname;

                            if (gamen != null)
                            {
                                // Pre-increment makes the count 1-based. Returning false stops
                                // extraction; the remaining entries are skipped, but the method
                                // still cleans up and returns normally.
                                if (gamen(fname, ++idx) == false)
                                {
                                    break;
                                }
                            }
                        }
                    }//（Ａ）の処理を繰り返す

                    // Closed and set to null so the finally block does not close them again.
                    zipStream.Close(); zipStream = null;
                    fs.Close(); fs = null;

                    // フォルダ削除エラーは無視
                    try
                    {
                        // Whenever cryptflg is true the temp folder exists, even if the source
                        // proved to be a plain zip, so it is removed here; failures are ignored.
                        if (sOpTempDir != null)
                        {
                            Directory.Delete(sOpTempDir, true);
                        }
                    }
                    catch (Exception ex)
                    {}

                    // Only the file name is returned, not its path inside the archive or
                    // destination.
                    return firstFileName;
                }
                catch (Exception ex)
                {
                    // The inner catch keeps only the message; the outer catch adds the "file does
                    // not exist" prefix for every failure.
                    throw new Exception(ex.Message);
                }
                finally
                {
                    // エラー防止のためにコネクション切断
                    try
                    {
                        // Cleanup after success or failure; closing errors are swallowed so they
                        // do not mask the original error.
                        if (fs != null) fs.Close();
                        if (os != null) os.Close();
                        if (zipStream != null) zipStream.Close();
                    }
                    catch { }
                }

            }
            catch (Exception ex)
            {
                throw new Exception("ファイル(" + sourcefile + ")が存在しません。:" + ex.Message);
            }
        }

        /// <summary>
        /// Zipファイル内の情報を取得
        /// </summary>
        /// <param name="sourcefile">調査対象ファイル（zipファイル）</param>
        /// <param name="colFileInfo">ファイル情報を格納</param>
        /// <history>
        /// 20110224 @01.83     v1.8.5対応
        /// </history>
        public static void GetFileList(string sourcefile, 
            List<CompFileInfo> colFileInfo)
        {
            // Reads entry headers without extracting and appends one record per file entry to the
            // caller's list, which is not cleared first. FileUnZip also calls this to probe
            // whether a file can be read as a zip. Names keep their full path inside the archive.
            try
            {
                // 圧縮から解凍用に、ZIPオブジェクト作成
                FileStream fs = new FileStream(sourcefile, FileMode.Open, FileAccess.Read, FileShare.Read);

                try
                {
                    // ストリーム中から取得したカレントファイル(entry）を1つ取り出す
                    // ZIPストリーム中のループに移行(終了条件entry==Nothing）
                    string fname = "";

                    // The static password is applied, so reading encrypted entries depends on the
                    // same password used for extraction.
                    ZipInputStream zipStream = new ZipInputStream(fs);
                    zipStream.Password = msパスワード;

                    ZipEntry entry;
                    while ((entry = zipStream.GetNextEntry()) != null)
                    {
                        // 取り出したZIPエントリがディレクトリかそうでないかをチエック
                        if (!entry.IsDirectory)   // ファイルのとき
                        {
                            CompFileInfo info = new CompFileInfo();
                            fname = entry.Name;
                            info.ファイル名 = fname;
                            info.更新日時 = entry.DateTime;
                            // The size is taken from the entry header as the stream reports it.
                            info.サイズ = entry.Size;

                            colFileInfo.Add(info);
                        }
                    }//（Ａ）の処理を繰り返す

                    // Entries are only enumerated; no data is copied out.
                    zipStream.Close();
                }
                catch (Exception ex)
                {
                    // Only the message is kept; the outer catch adds the file prefix.
                    throw new Exception(ex.Message);
                }
                finally
                {
                    // ZIPクラスクローズ
                    if (fs != null) fs.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("ファイル(" + sourcefile + ")が存在しません。:" + ex.Message);
            }
        }

        // パスが基準フォルダ配下にあるかを判定する
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // An empty or null base becomes the current directory. Both paths are made absolute
            // and given a trailing separator, so "D:\out\" does not match "D:\output\x\", and a
            // path equal to the base counts as inside. The comparison ignores case.
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!baseFull.EndsWith(PATH_CHAR))
            {
                baseFull += PATH_CHAR;
            }
            string full = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path);
            if (!full.EndsWith(PATH_CHAR))
            {
                full += PATH_CHAR;
            }
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        // フォルダ配下のファイルリストを取得する(すべてのサブフォルダも含む）
        private static string[] GetFileList(string sfolder)
        {
            // Lists the folder's own files first, then recurses depth-first into each subfolder,
            // converting "/" to the platform separator. Any failure, including one in a subfolder,
            // is wrapped with a "folder does not exist" message, so nested failures carry nested
            // prefixes.
            try
            {
                StringCollection stringList = new StringCollection();
                string path = sfolder.Replace("/", PATH_CHAR);

                string[] files = Directory.GetFiles(path);
                foreach (string file in files)
                {
                    stringList.Add(file);
                }

                string[] folders = Directory.GetDirectories(path);
                foreach (string folder in folders)
                {
                    string[] StrArr = GetFileList(folder);
                    if (StrArr != null)
                        stringList.AddRange(StrArr);
                }

                // Copies the collected paths into a plain array in the order they were added.
                string[] Arr = new string[stringList.Count];
                stringList.CopyTo(Arr, 0);

                return Arr;
            }
            catch (Exception ex)
            {
                throw new Exception("フォルダ(" + sfolder + ")が存在しません。:" + ex.Message);
            }
        }

        #endregion
    }
}
