/*
 * Compresses a single file or a whole folder tree into a zip archive, and extracts an archive into
 * a folder, using SharpZipLib streams. Compression level, zip password, extraction buffer size and
 * an encryption flag live in static fields. They keep their values across calls and are shared by
 * every caller, so set them before compressing or extracting. When the flag is on, compression
 * writes the zip into a temporary work folder and hands it to CryptBase.EncryptFile for the final
 * output. Extraction ignores the flag: it probes the archive by listing it, and decrypts to a
 * temporary file only when that listing throws. An optional ZipBuffer lets callers reuse one read
 * buffer, and a ZipGamenMethod callback is told after each file and can stop the loop.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Reflection;
namespace TalveLio.Common.Zip
{
	public static class Zip
    {
		/// <summary>
		/// Resolved once through reflection when the class is initialised, giving the declaring
		/// type's own name.
		/// </summary>
		private static readonly String CLASS_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;

		/// <summary>
		/// -1 means not yet computed; the getter replaces it on first read and returns the cached
		/// value afterwards.
		/// </summary>
		private static short m圧縮バージョン = -1;
		public static short 圧縮バージョン
        {
			get
            {
                if (m圧縮バージョン < 0)
                {
	                // Fallback kept when the library's informational version attribute is missing,
	                // has fewer than three dot-separated parts, or a part fails to parse.
	                m圧縮バージョン = 1000;
	                ICSharpCode.SharpZipLib.Checksum.Crc32 crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
	                object[] attrs = Assembly.GetAssembly(crc.GetType()).GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
                    if (attrs.Length > 0)
                    {
		                string[] rel = ((AssemblyInformationalVersionAttribute)attrs[0]).InformationalVersion.Split(new char[]{'.'});
		                if (rel.Length > 2)
		                {
			                try
			                {
				                // The first three parts are weighted by 100, 10 and 1, so an
				                // informational version of "1.2.3" gives 100 + 20 + 3 = 123.
				                m圧縮バージョン = (short)(int.Parse(rel[0]) * 100 + int.Parse(rel[1]) * 10 + int.Parse(rel[2]));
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
        /// Used both to turn platform separators into '/' in entry names and to close the root
        /// prefix checked in GetEntryPath.
        /// </summary>
        private static readonly String PATH_CHAR = System.IO.Path.DirectorySeparatorChar.ToString();

		/// <summary>
		/// Default 6, passed to SetLevel by both FileZip and FolderZip.
		/// </summary>
		private static int mi圧縮レベル = 6;
		/// <summary>
		/// 圧縮レベルを表します。
		/// </summary>
		public static int 圧縮レベル
		{
			get{return mi圧縮レベル;}
			set{mi圧縮レベル = value;}
		}

		/// <summary>
		/// FileZip, FileUnZip and GetFileList apply this zip password; FolderZip writes its entries
		/// with an empty password instead.
		/// </summary>
		private static String msパスワード="";
		/// <summary>
		/// 暗号化のパスワードを設定します。
		/// </summary>
		public static String パスワード
		{
			get{return msパスワード;}
			set{msパスワード = value;}
		}

		/// <summary>
		/// Read only by FileUnZip, where it sizes the buffer used to copy each entry out.
		/// </summary>
		private static int mバッファサイズ = 20480;
		/// <summary>
		/// 解凍時に使用するバッファサイズを設定する
		/// </summary>
		public static int バッファサイズ
		{
			get{return mバッファサイズ;}
			set{mバッファサイズ = value;}
		}

		/// <summary>
		/// Checked only on the compression side; because it defaults to true, output goes through
		/// CryptBase unless a caller clears it first.
		/// </summary>
		private static bool m暗号化モード = true;		//暗号化フラグ
		/// <summary>
		/// 暗号化の有無を表します
		/// </summary>
		public static bool 暗号化モード
		{
			get{return m暗号化モード;}
			set{m暗号化モード = value;}
		}

        /// <summary>
        /// 圧縮用のバッファが設定されていない場合は、対象サイズのバッファを作成する
        /// </summary>
        /// <param name="buf">設定用のバッファ情報</param>
        /// <param name="fileSz">対象のサイズ</param>
        private static Byte[] GetBuffer(ZipBuffer buf, int fileSz)
        {
            Byte[] Buffer = null;
            if (buf == null)
            {
                // With no shared buffer the array is exactly fileSz bytes. A zero-length source
                // therefore gives an empty array, and the read loop stops on its first pass.
                Buffer = new byte[fileSz];
            }
            else
            {
                //設定されているバッファよりサイズが大きい場合は、リサイズする
                if (fileSz > buf.Length)
                {
                    buf.ReSize(fileSz);
                }
                // The returned array can still be shorter than fileSz, because ZipBuffer caps its
                // length at MaxSize. Callers read in a loop, so a shorter array only means more
                // passes.
                Buffer = buf.buffer;
            }
            return Buffer;
        }

        /// <summary>
        /// 解凍先フォルダ内におけるエントリの出力先パスを取得する
        /// </summary>
        /// <param name="baseFolder">解凍先フォルダ</param>
        /// <param name="entryName">エントリ名</param>
        private static String GetEntryPath(String baseFolder, String entryName)
        {
            // A null or empty folder resolves against the current directory.
            String root = System.IO.Path.GetFullPath(String.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            String full = System.IO.Path.GetFullPath(System.IO.Path.Combine(root, entryName));
            // Closing the prefix with a separator stops a sibling folder such as C:\out2 from
            // counting as inside C:\out.
            String prefix = root.EndsWith(PATH_CHAR) ? root : root + PATH_CHAR;
            // For example, root C:\out with entry "../x.txt" resolves to C:\x.txt, which lacks the
            // prefix "C:\out\", so the call throws. The comparison ignores case.
            if (!full.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("エントリ(" + entryName + ")が解凍先フォルダの外を指しています。");
            }
            return full;
        }
        
        /// <summary>
        /// ファイルの圧縮
        /// </summary>
        /// <param name="sourcefile">圧縮元ファイル名</param>
        /// <param name="destinationfile">圧縮先ファイル名</param>
        public static void FileZip(String sourcefile, String destinationfile)
        {
            // With no shared buffer, GetBuffer allocates an array the size of the source file.
            FileZip(sourcefile, destinationfile, null);
        }

        /// <summary>
        /// ファイルの圧縮
        /// </summary>
        /// <param name="sourcefile">圧縮元ファイル名</param>
        /// <param name="destinationfile">圧縮先ファイル名</param>
        /// <param name="buf">圧縮用バッファ</param>
        public static void FileZip(String sourcefile, String destinationfile, ZipBuffer buf)
        {
            System.IO.FileStream iFs = null;
            FileStream fs = null;
            try
            {
                System.IO.FileInfo iFi = new System.IO.FileInfo(sourcefile);
                // The length, cast to int, is what GetBuffer uses to size the read buffer.
                int fileSz = (int)iFi.Length;

                //サイズの大きいバッファで作成
                Byte[] cbuf = GetBuffer(buf, fileSz);

                String tmpwPath = "";
                String tmpfile = "";
                //暗号化の場合は、作業用のパスを設定して、ファイルを保存
                if (m暗号化モード)
                {
                    // A randomly named subfolder per call gives each compression its own work
                    // file, so the unencrypted zip never lands at destinationfile.
                    tmpwPath = TalveLio.Common.DaoBase.ConstData.GetTempWorkFolder("COMP");
                    tmpwPath = System.IO.Path.Combine(tmpwPath, System.IO.Path.GetRandomFileName().Replace(".", ""));
                    System.IO.Directory.CreateDirectory(tmpwPath);
                    tmpfile = System.IO.Path.GetFileName(destinationfile);
                    tmpfile = System.IO.Path.Combine(tmpwPath, tmpfile + ".tmp");
                }
                else
                {
                    // Without encryption the zip stream writes straight to the destination.
                    tmpfile = destinationfile;
                }
                try
                {
                    ICSharpCode.SharpZipLib.Checksum.Crc32 crc = null;
                    ICSharpCode.SharpZipLib.Zip.ZipOutputStream zips = null;
                
                    crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
                    fs = new FileStream(tmpfile, FileMode.Create, FileAccess.Write, FileShare.Write);
                    zips = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(fs);
                    zips.SetLevel(mi圧縮レベル);

                    // This is the zip format's own password and is separate from the CryptBase
                    // encryption applied afterwards.
                    zips.Password = msパスワード;
                    // The entry name is only the file name, with no folder part, so extraction
                    // writes it directly into the target folder.
                    ICSharpCode.SharpZipLib.Zip.ZipEntry ze = new ICSharpCode.SharpZipLib.Zip.ZipEntry(System.IO.Path.GetFileName(sourcefile));
                    ze.DateTime = iFi.LastWriteTime;
                    ze.Size = iFi.Length;
                    zips.PutNextEntry(ze);
                    crc.Reset();

                    //圧縮元ファイルを開く
                    iFs = new FileStream(sourcefile, FileMode.Open, FileAccess.Read, FileShare.Read);

                    long sz = 0;
                    using (BinaryReader r = new BinaryReader(iFs))
                    {
                        //最終行まで移動
                        while (true)
                        {
                            // Reads until Read returns 0; each chunk's byte count decides how much
                            // is written.
                            sz = r.Read(cbuf, 0, cbuf.Length);
                            if (sz < 1)
                            {
                                break;
                            }
                            crc.Update(cbuf);
                            zips.Write(cbuf, 0, (int)sz);
                        }
                        r.Close();
                    }
                    iFs.Close();
                    iFs = null;

                    // Closing the zip stream completes the archive before the file stream closes;
                    // the temporary zip must be whole before EncryptFile reads it.
                    zips.Close();
                    fs.Close();
                    fs = null;

                    //暗号化の場合は、暗号化をして、指定したファイル名で保存
                    if (m暗号化モード)
                    {
                        // EncryptFile turns the temporary zip into destinationfile. Errors while
                        // removing the work folder are swallowed, so a leftover folder does not
                        // fail the call.
                        TalveLio.Common.UtilBase.CryptBase.EncryptFile(tmpfile, destinationfile);
                        try
                        {
                            System.IO.Directory.Delete(tmpwPath, true);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    //元のファイルと作成日時を同一のものにする
                    System.IO.File.SetLastWriteTime(destinationfile, iFi.LastWriteTime);
                }
                catch (Exception ex)
                {
                    // Only the message is carried over.
                    throw new Exception(ex.Message);
                }
            }
            catch (Exception ex)
            {
                // Every failure in this method, not only a missing source, reaches the caller with
                // this prefix plus the inner message. The original exception type and stack trace
                // are not kept.
                throw new Exception("ファイル(" + sourcefile + ")が存在しません。:" + ex.Message);
            }
            finally
            {
                // Closes whichever stream an exception left open; errors while closing are ignored
                // so the rethrown exception is what the caller sees.
                try
                {
                    if (iFs != null)
                    {
                        iFs.Close();
                    }
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// フォルダの圧縮
        /// </summary>
        /// <param name="sourcefolder">圧縮元フォルダ</param>
        /// <param name="destinationfile">圧縮先ファイル名</param>
        /// <returns>true:正常に処理  false:中断時</returns>
        public static Boolean FolderZip(String sourcefolder, String destinationfile)
        {
            // Chains to the four-argument overload with no buffer and no callback.
            return FolderZip(sourcefolder, destinationfile, null);
        }

        /// <summary>
        /// フォルダの圧縮
        /// </summary>
        /// <param name="sourcefolder">圧縮元フォルダ</param>
        /// <param name="destinationfile">圧縮先ファイル名</param>
        /// <param name="buf">圧縮用バッファ</param>
        /// <returns>true:正常に処理  false:中断時</returns>
        public static Boolean FolderZip(String sourcefolder, String destinationfile, ZipBuffer buf)
        {
            return FolderZip(sourcefolder, destinationfile, buf, null);
        }

        /// <summary>
        /// フォルダの圧縮
        /// </summary>
        /// <param name="sourcefolder">圧縮元フォルダ</param>
        /// <param name="destinationfile">圧縮先ファイル名</param>
        /// <param name="buf">圧縮用バッファ</param>
        /// <param name="gamen">プログレスバー連携用</param>
        /// <returns>true:正常に処理  false:中断時</returns>
        public static Boolean FolderZip(String sourcefolder, String destinationfile, ZipBuffer buf, ZipGamenMethod gamen)
        {
            System.IO.FileStream iFs = null;
            Byte[] cbuf;
			Boolean reVal = true;

            FileStream fs = null;
			System.IO.FileInfo iFi;

			ICSharpCode.SharpZipLib.Checksum.Crc32 crc = null;
            ICSharpCode.SharpZipLib.Zip.ZipOutputStream zips = null;

            try
            {
                String tmpwPath = "";
                String tmpfile = "";
                //暗号化の場合は、作業用のパスを設定して、ファイルを保存
                if (m暗号化モード)
                {
                    tmpwPath = TalveLio.Common.DaoBase.ConstData.GetTempWorkFolder("COMP");
                    tmpwPath = System.IO.Path.Combine(tmpwPath, System.IO.Path.GetRandomFileName().Replace(".", ""));
                    System.IO.Directory.CreateDirectory(tmpwPath);
                    tmpfile = System.IO.Path.GetFileName(destinationfile);
                    tmpfile = System.IO.Path.Combine(tmpwPath, tmpfile + ".tmp");
                }
                else
                {
                    tmpfile = destinationfile;
                }

				// The parent of the source folder is cut from each file path, so entry names begin
				// with the source folder's own name.
				String dirPath = System.IO.Directory.GetParent(sourcefolder).ToString();
				// Holds every file under the folder, searched recursively; an empty folder yields
				// an archive with no entries.
				String[] files = GetFileList(sourcefolder);
				crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
				fs = new FileStream(tmpfile, FileMode.Create, FileAccess.Write, FileShare.Write);
                zips = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(fs);
				zips.SetLevel(mi圧縮レベル);
				// FolderZip writes its entries with an empty zip password, whatever パスワード holds.
				zips.Password = "";
				Int32 fileSz = 0;
				long sz = 0;

				for (Int32 i = 0; i < files.Length; i++)
				{
					iFi = new System.IO.FileInfo(files[i]);
					// Example: source C:\data\in, parent C:\data, file C:\data\in\a\b.txt. Cutting
					// the parent leaves \in\a\b.txt, the separator swap gives /in/a/b.txt, and
					// dropping the leading slash gives in/a/b.txt.
					String strEntry = files[i].Replace(dirPath, "");
					strEntry = strEntry.Replace(PATH_CHAR, "/");
					if (strEntry.Substring(0, 1) == "/")
                    {
						strEntry = strEntry.Substring(1, strEntry.Length - 1);
					}
					ICSharpCode.SharpZipLib.Zip.ZipEntry ze = new ICSharpCode.SharpZipLib.Zip.ZipEntry(strEntry);
					ze.Size = iFi.Length;
					ze.DateTime = iFi.LastWriteTime;
					zips.PutNextEntry(ze);
					crc.Reset();
					iFs = new FileStream(files[i], FileMode.Open, FileAccess.Read, FileShare.Read);
					// The buffer is sized per file. A shared ZipBuffer only grows across files, up
					// to its MaxSize, while without one a new array is allocated for each file.
					fileSz = (Int32)iFs.Length;

					//サイズの大きいバッファで作成
					cbuf = GetBuffer(buf, fileSz);

					using (BinaryReader r = new BinaryReader(iFs))
					{
						//最終行まで移動
						while (true)
						{
							sz = r.Read(cbuf, 0, cbuf.Length);
							if (sz < 1)
								break;
							crc.Update(cbuf);
							zips.Write(cbuf, 0, (Int32)sz);
						}
						r.Close();
					}
					iFs.Close();
					iFs = null;
					// The entry is finished before the callback runs, so a stop request leaves
					// only complete entries in the archive.
					zips.CloseEntry();
					// The callback gets the file name without its folder and a count starting at
					// 1. If it returns false the loop ends, but the archive is still closed,
					// encrypted when enabled, and saved with the files added so far.
					if (gamen != null)
					{
						reVal = gamen.Invoke(iFi.Name, i + 1);
						if (!reVal)
						{
							break;
						}
					}
				}
                zips.Close();
                zips = null;
				fs.Close();
				fs = null;
                //暗号化の場合は、暗号化をして、指定したファイル名で保存
                if (m暗号化モード)
                {
                    TalveLio.Common.UtilBase.CryptBase.EncryptFile(tmpfile, destinationfile);
                    try
                    {
                        System.IO.Directory.Delete(tmpwPath, true);
                    }
                    catch (System.Exception)
                    {
                    }
                }
				// True unless the callback stopped the loop.
				return reVal;
			}
			catch (Exception ex)
			{
				// Only the message is carried over.
				throw new Exception(ex.Message);
			}
			finally
			{
				// Closes whatever an exception left open, including the zip stream; close errors
				// are ignored.
				try
				{
					if (iFs != null)
					{
						iFs.Close();
					}
					if (fs != null)
					{
						fs.Close();
					}
					if (zips != null)
					{
						zips.Close();
					}
				}
				catch{}
			}
		}

        /// <summary>
        /// ファイルの解凍
        /// </summary>
        /// <param name="sourcefile">解凍元ファイル名</param>
        /// <param name="destinationfolder">解凍先フォルダ名</param>
        /// <returns>解凍先の最初のファイル</returns>
        public static String FileUnZip(String sourcefile, String destinationfolder)
        {
            // Chains to the four-argument overload with no buffer and no callback.
            return FileUnZip(sourcefile, destinationfolder, null, null);
        }

        /// <summary>
        /// ファイルの解凍
        /// </summary>
        /// <param name="sourcefile">解凍元ファイル名</param>
        /// <param name="destinationfolder">解凍先フォルダ名</param>
        /// <param name="buf">解凍用バッファ</param>
        /// <returns>解凍先の最初のファイル</returns>
        public static String FileUnZip(String sourcefile, String destinationfolder, ZipBuffer buf)
        {
            return FileUnZip(sourcefile, destinationfolder, buf, null);
        }
        /// <summary>
        /// ファイルの解凍
        /// </summary>
        /// <param name="sourcefile">解凍元ファイル名</param>
        /// <param name="destinationfolder">解凍先フォルダ名</param>
        /// <param name="buf">解凍用バッファ</param>
        /// <param name="gamen">プログレスバー連携用</param>
        /// <returns>解凍先の最初のファイル</returns>
        public static String FileUnZip(String sourcefile, String destinationfolder, ZipBuffer buf, ZipGamenMethod gamen)
        {
            try
            {
                //一時フォルダ作成
                String tmpPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                tmpPath = System.IO.Path.Combine(tmpPath, "TalveLio", "tmp");
                tmpPath = System.IO.Path.Combine(tmpPath, System.IO.Path.GetRandomFileName().Replace(".", ""));
                System.IO.Directory.CreateDirectory(tmpPath);
                //作業ファイル
                String tmpfile = System.IO.Path.GetFileName(sourcefile);
                tmpfile = System.IO.Path.Combine(tmpPath, tmpfile + ".tmp");
                // If decryption itself throws, tmpfile is cleared and sourcefile stays unchanged,
                // so the original file is opened below as an ordinary zip and any error comes from
                // reading it.
                try
                {
                    try
                    {
                        //暗号化はされていない状態でファイル一覧取得できれば、
                        //解凍ファイル一覧はそのままのファイル
                        //暗号化されている場合は、例外が発生する
                        List<CompFileInfo> fileinfo = new List<CompFileInfo>();
                        // The list is discarded; the call only tests whether the file reads as a
                        // zip with the current password, and any exception counts as "encrypted".
                        GetFileList(sourcefile, fileinfo);
                    }
                    catch (Exception)
                    {
                        //解凍ファイル一覧が作成できない場合は、暗号化されたファイル
                        //ファイルを復号化する
                        TalveLio.Common.UtilBase.CryptBase.DecryptFile(sourcefile, tmpfile);
                        //復号化されたファイルで置き換える
                        sourcefile = tmpfile;
                    }
                }
                catch (Exception)
                {
                    //作業ファイル
                    tmpfile = "";
                }

                Byte[] cbuf;
                // Sized from バッファサイズ, not from entry sizes. A shared ZipBuffer grows to at least
                // that size, within its MaxSize.
                cbuf = GetBuffer(buf, mバッファサイズ);

                FileStream fI = new FileStream(sourcefile, FileMode.Open, FileAccess.Read, FileShare.Read);
                FileStream fw = null;
                ICSharpCode.SharpZipLib.Zip.ZipInputStream zipI = null;
                Int32 cnt = 0;

                try
                {
                    Int32 sz = 0;
                    String destPath;
                    String destFile;
                    String dirPath;
                    String firstFileName = "";

                    zipI = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(fI);
                    // Must match the password used when the entries were written.
                    zipI.Password = msパスワード;
                    ICSharpCode.SharpZipLib.Zip.ZipEntry thisEntry;
                    // GetNextEntry returns null after the last entry. Directory entries are
                    // skipped because CreateDirectory builds each file's folder as it is needed.
                    while ((thisEntry = zipI.GetNextEntry()) != null)
                    {
                        if (!thisEntry.IsDirectory)
                        {
                            // Only the file name part, which is used for the callback and the
                            // return value.
                            destFile = System.IO.Path.GetFileName(thisEntry.Name);
                            // An entry whose name points outside the destination throws here and
                            // aborts the whole extraction; files already written stay on disk.
                            destPath = GetEntryPath(destinationfolder, thisEntry.Name);
                            dirPath = System.IO.Path.GetDirectoryName(destPath);
                            System.IO.Directory.CreateDirectory(dirPath);
                            fw = new FileStream(destPath, FileMode.Create, FileAccess.Write, FileShare.Write);
                            while ((sz = zipI.Read(cbuf, 0, cbuf.Length)) > 0)
                            {
                                fw.Write(cbuf, 0, sz);
                            }
                            fw.Close();
                            fw = null;
                            // Set after the stream is closed, so no pending write changes the time
                            // again.
                            System.IO.File.SetLastWriteTime(destPath, thisEntry.DateTime);

                            // Keeps the name of the first file extracted, without its folder; the
                            // result stays "" when the archive has no file entries.
                            if (firstFileName.Length == 0)
                            {
                                firstFileName = destFile;
                            }
                            cnt++;
                            if (gamen != null)
                            {
                                // Returning false stops the extraction, keeps the files written so
                                // far and still returns the first file's name.
                                if (!gamen.Invoke(destFile, cnt))
                                {
                                    break;
                                }
                            }
                        }
                    }
                    zipI.Close();
                    zipI = null;
                    fI.Close();
                    fI = null;
                    // The work folder is removed after the streams close; a failed delete is
                    // ignored.
                    try
                    {
                        System.IO.Directory.Delete(tmpPath, true);
                    }
                    catch (System.Exception)
                    {
                    }
                    return firstFileName;
                }
                catch (Exception ex)
                {
                    // Only the message is carried over.
                    throw new Exception(ex.Message);
                }
                finally
                {
                    try
                    {
                        if (fI != null)
                        {
                            fI.Close();
                        }
                        if (fw != null)
                        {
                            fw.Close();
                        }
                        if (zipI != null)
                        {
                            zipI.Close();
                        }
                    }
                    catch{}
                }
            }
            catch (Exception ex)
            {
                // The prefix shows sourcefile, which by this point may be the decrypted temporary
                // copy rather than the caller's path.
                throw new Exception("ファイル(" + sourcefile + ")が存在しません。:" + ex.Message);
            }
        }
        /// <summary>
        /// 圧縮ファイル情報の取得
        /// </summary>
        /// <param name="sourcefile">取得対象の圧縮ファイル</param>
        /// <param name="colFileInfo">取得情報設定用</param>
		public static void GetFileList(String sourcefile, List<CompFileInfo> colFileInfo)
		{

			// Appends one CompFileInfo per file entry to colFileInfo without clearing it, and
			// skips directory entries. It reads with パスワード, and FileUnZip treats an exception from
			// here as a sign of encryption.
			FileStream fI;
			ICSharpCode.SharpZipLib.Zip.ZipInputStream zipI = null;

			try
			{
				fI = new FileStream(sourcefile, FileMode.Open, FileAccess.Read, FileShare.Read);
				try
				{
					zipI = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(fI);
					zipI.Password = msパスワード;
					ICSharpCode.SharpZipLib.Zip.ZipEntry thisEntry;
					while ((thisEntry = zipI.GetNextEntry()) != null)
					{
						if (!thisEntry.IsDirectory)
						{
                            CompFileInfo info = new CompFileInfo();
                            info.ファイル名 = thisEntry.Name;
                            info.更新日時 = thisEntry.DateTime;
                            info.サイズ = thisEntry.Size;
                            colFileInfo.Add(info);
						}
					}
					// Closing ends the zip stream; the file stream is also closed in the finally
					// block below.
					zipI.Close();
				}
				catch (Exception ex)
				{
					throw new Exception(ex.Message);
				}
				finally
				{
					// The file stream is closed even when reading the archive throws.
					if (fI != null)
						fI.Close();
				}
			}
			catch (Exception ex)
			{
				// Every failure gets this prefix, whether or not the file exists.
				throw new Exception("ファイル(" + sourcefile + ")が存在しません。:" + ex.Message);
			}
		}
		/// <summary>
		/// フォルダ内ファイル、ディレクトリの取得
		/// </summary>
		/// <param name="sfolder">対象フォルダ</param>
		/// <returns>対象ファイル名</returns>
		private static String[] GetFileList(String sfolder)
		{
			try
			{
				StringCollection sc = new StringCollection();
				// Forward slashes in the input become the platform separator before the folder is
				// listed.
				String folder = sfolder.Replace("/", PATH_CHAR);

				// Files of this folder come first, then those of each subfolder, depth first.
				String[] files = System.IO.Directory.GetFiles(folder);
				for (Int32 i = 0; i < files.Length; i++)
				{
					String sbuf = files[i];
					sc.Add(sbuf);
				}
				files = System.IO.Directory.GetDirectories(folder);
				for (Int32 i = 0; i < files.Length; i++)
				{
					// Each nested call wraps its own errors, so a failure deep in the tree comes
					// back with one prefix per folder level.
					String[] tbuf = GetFileList(files[i]);
					if (tbuf != null)
					{
						sc.AddRange(tbuf);
					}
				}
				String[] retVal = new String[sc.Count];
				sc.CopyTo(retVal, 0);
				return retVal;
			}
			catch (Exception ex)
			{
				throw new Exception("フォルダ(" + sfolder + ")が存在しません。:" + ex.Message);
			}
		}
	}

	/// <summary>
	/// プログレスバーの表示、中断処理外部インターフェース
	/// </summary>
	public delegate Boolean ZipGamenMethod(String msg, Int32 iX);
}
