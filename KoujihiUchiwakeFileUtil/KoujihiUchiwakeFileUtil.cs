/*
 * Provides static file helpers: single-entry ZIP creation, extraction and listing with
 * SharpZipLib, Shift-JIS line reading and writing, existence and containment checks, and deletion,
 * renaming and in-use detection. Deletion, renaming and folder removal share one pattern: up to
 * ten attempts with a 300 ms sleep after each IOException. Any other exception is rethrown at
 * once, and the last IOException is thrown if every attempt fails. DeleteFile zero-fills a file
 * through OverWrite before deleting it, and DeleteFolder and IsFileUsing build on DeleteFile and
 * RenameFile, so their waits add up. Most methods rethrow failures as a plain Exception that keeps
 * only the message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Reflection;

namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeFileUtil
{
    /// <summary>
    /// ファイルの操作を行うクラスです。
    /// </summary>
    public sealed class KoujihiUchiwakeFileUtil
    {
        #region フィールド
        /// <summary>
        /// ファイルエンコーディング:Shift-JIS
        /// </summary>
        private const string ENCODING_SJIS = "Shift-JIS";

        /// <summary>
        /// ファイル削除時、少なくとも上書きしておくサイズ
        /// </summary>
        private const Int16 OVERWRITE_SIZE = 256;
        #endregion
        #region ファイル操作

        #region ファイルZIP
        /// <summary>
        /// ファイルZIP
        /// </summary>
        /// <param name="sourcefile">圧縮元ファイルパス</param>
        /// <param name="destinationfile">圧縮先ZIPファイルパス</param>
        /// <remarks>1ファイル単位でしか使用しないこと</remarks>
        public static void FileZip(
            string sourcefile,
            string destinationfile)
        {
            // Both streams are set to null after a normal close, so the finally closes only what
            // is still open and ignores errors from those closes.
            FileStream infs = null;
            FileStream outfs = null;
            try
            {
                // FileInfo.Length throws when the source is missing, and the outer catch then
                // reports it with the source path.
                FileInfo fileInfo = new FileInfo(sourcefile);
                Int64 filesize = fileInfo.Length;

                // The source is copied in reads of up to 20,480 bytes.
                byte[] buffer = new byte[20480];

                try
                {
                    //出力先ファイル名のファイルストリームオブジェクト生成
                    outfs = new
                        System.IO.FileStream(
                            destinationfile,
                            FileMode.Create,
                            FileAccess.Write,
                            FileShare.Write);
                    // ZIP出力ストリームを生成
                    ICSharpCode.SharpZipLib.Zip.ZipOutputStream s = new ZipOutputStream(outfs);

                    //圧縮レベルをセット 0:無圧縮 9:最高圧縮
                    s.SetLevel(6);

                    //ZIP内に作成するエントリ名を作成
                    ICSharpCode.SharpZipLib.Zip.ZipEntry entry =
                        new ICSharpCode.SharpZipLib.Zip.ZipEntry(
                            Path.GetFileName(sourcefile));
                    //ファイルの最終更新日を設定
                    entry.DateTime = fileInfo.LastWriteTime;
                    //エントリサイズを元ファイルサイズに設定
                    entry.Size = fileInfo.Length;
                    //作成したエントリ名をZIPに追加
                    s.PutNextEntry(entry);

                    //圧縮対象ファイルのストリームオブジェクト生成
                    infs =
                        new FileStream(sourcefile,
                        FileMode.Open,
                        FileAccess.Read,
                        FileShare.Read);

                    //読み込んだ元ファイルサイズ数
                    Int64 readSize = 0;

                    // BinaryReader.Read returns 0 at end of file, which ends the loop; e.g. a
                    // 50,000-byte file is written as 20,480, 20,480 and 9,040 bytes.
                    using (BinaryReader streamReader = new BinaryReader(infs))
                    {
                        while (true)
                        {
                            //20Kbyteずつ元ファイルを読み込む
                            readSize = streamReader.Read(buffer, 0, buffer.Length);

                            //EOF?
                            if (readSize < 1)
                            {
                                break;
                            }

                            //読み込んだ元ファイルのサイズ分をZIPファイルに書き込み
                            s.Write(buffer, 0, (int)readSize);
                        }

                        streamReader.Close();
                    }
                    infs.Close();
                    infs = null;

                    // Closing the ZIP stream finishes the archive and writes its trailing
                    // directory, so it must come before closing outfs.
                    s.Close();
                    // The ZIP's timestamp is set only after both streams are closed, so those
                    // final writes do not change it.
                    outfs.Close();
                    outfs = null;

                    //出力ファイルの最終更新日を入力ファイルと同じにする
                    System.IO.File.SetLastWriteTime(destinationfile, fileInfo.LastWriteTime);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }

            }
            catch (Exception ex)
            {
                // A failure at either level is reported here with the source path prefixed,
                // whatever the actual cause.
                throw new Exception("ファイル(" + sourcefile + ")が存在しません。" + ":" + ex.Message);
            }
            finally
            {
                try
                {
                    if (infs != null)
                        infs.Close();

                    if (outfs != null)
                        outfs.Close();
                }
                catch { }
            }
        }
        #endregion

        #region ファイルUNZIP
        /// <summary>
        /// ファイルUNZIP
        /// </summary>
        /// <param name="sourcefile">圧縮元ZIPファイルパス</param>
        /// <param name="destinationfolder">展開先フォルダパス</param>
        public static void FileUnZip(
            string sourcefile,
            string destinationfolder)
        {
            // The ZIP is opened inside this try, so a missing archive is reported by the outer
            // catch.
            try
            {
                //圧縮前のファイルに書き込む時に使用するバッファ
                byte[] buffer = new byte[20480];

                //圧縮したファイルのストリームオブジェクト生成
                Stream infs =
                    new FileStream(sourcefile,
                    FileMode.Open,
                    FileAccess.Read,
                    FileShare.Read);

                //圧縮前のファイルを書き出すストリームオブジェクト生成
                Stream outfs = null;
                ICSharpCode.SharpZipLib.Zip.ZipInputStream s = null;

                try
                {
                    //圧縮したファイルから読み込んだ量
                    Int64 readSize = 0;
                    //解凍ファイル名
                    string outname = string.Empty;
                    //ZIPファイルの圧縮対象ファイルを抽出するストリームオブジェクト生成
                    s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(infs);

                    //圧縮したファイルから圧縮前のファイルを取り出す
                    ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                    // Entries are read in archive order. Directory entries are skipped because the
                    // folders for file entries are created from their own paths.
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        //抽出対象ファイルがディレクトリだった場合
                        if (theEntry.IsDirectory)
                        {
                            continue;
                        }
                        else
                        {
                            // Only the last name part comes from GetFileName, so any ".." in the
                            // entry name ends up in the folder part checked next. E.g. entry
                            // "../x.txt" resolves outside destinationfolder and throws; files
                            // extracted before it remain.
                            string filename = Path.GetFileName(theEntry.Name);
                            string namesakifolder =
                                Path.Combine(destinationfolder,
                                Path.GetDirectoryName(theEntry.Name));
                            if (!IsInsideFolder(destinationfolder, namesakifolder))
                            {
                                throw new Exception("展開先フォルダ外のエントリ名です。(" + theEntry.Name + ")");
                            }

                            //解凍対象のフォルダがなかったらフォルダを作る
                            Directory.CreateDirectory(namesakifolder);

                            //解凍ファイル名をフルパスに変換
                            outname = Path.Combine(namesakifolder, filename);

                            //解凍ファイルのストリームオブジェクト生成
                            outfs =
                                new FileStream(
                                    outname,
                                    FileMode.Create,
                                    FileAccess.Write,
                                    FileShare.Write);

                            //圧縮されたファイルから圧縮前のファイルへ書き出し
                            while ((readSize = s.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                outfs.Write(buffer, 0, (int)readSize);
                            }

                            //ファイルストリームを閉じる
                            outfs.Close();
                            outfs = null;

                            //ファイルの最終更新日時のセット
                            DateTime dt = theEntry.DateTime;
                            // The entry's timestamp is applied after the stream is closed, so the
                            // writes do not change it.
                            System.IO.File.SetLastWriteTime(outname, theEntry.DateTime);
                        }
                    }

                    //解凍対象ファイルストリームを閉じる
                    s.Close();
                    // Closed streams are set to null so the finally closes only those left open by
                    // a failure.
                    s = null;

                    //読み込んだZIPファイルストリームを閉じる
                    infs.Close();
                    infs = null;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    try
                    { // ストリームを閉じる
                        if (infs != null)
                            infs.Close();

                        if (outfs != null)
                            outfs.Close();

                        if (s != null)
                            s.Close();
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("ファイル(" + sourcefile + ")が存在しません。" + ":" + ex.Message);
            }
        }
        #endregion

        #region ファイル読み込み

        /// <summary>
        /// 指定されたファイルを1行ずつ読み込みます
        /// </summary>
        /// <param name="filePath">ファイルのフルパス</param>
        /// <returns>ファイルの内容</returns>
        public static List<string> Read(string filePath)
        {
            // 読み込みに使用するストリーム
            StreamReader sr = null;
            try
            {
                // 指定された文字コードに変換して読み込む
                sr = new StreamReader(filePath, System.Text.Encoding.GetEncoding(ENCODING_SJIS));

                // Lines are decoded as Shift-JIS and returned without their line terminators; an
                // empty file gives an empty list.
                List<string> selectedRecord = new List<string>();

                // 1行ずつ取り出す
                string Line = "";

                // 最後まで持ってきているかのチェック
                while ((Line = sr.ReadLine()) != null)
                {
                    selectedRecord.Add(Line);
                }
                return selectedRecord;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                // ファイルを閉じる
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }
        }

        /// <summary>
        /// 指定されたファイルにデータを書き込む
        /// </summary>
        /// <param name="filePath">ファイルの保存先</param>
        /// <param name="writeData">保存するデータ1行ずつ</param>
        /// <param name="append">追加する場合はtrue 上書きの場合はfalse</param>
        public static void Write(string filePath, List<string> writeData, bool append)
        {

            // 書き込みに使用するストリーム
            StreamWriter sw = null;
            try
            {
                // 指定された文字コードに変換して書き込む
                sw = new StreamWriter(filePath, append, System.Text.Encoding.GetEncoding(ENCODING_SJIS));

                // Every item, including the last, is followed by a line break. With append false
                // the file is truncated first, so an empty list leaves an empty file.
                for (int i = 0; i < writeData.Count; i++)
                {
                    // 出力する
                    sw.WriteLine(writeData[i]);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                // ファイルを閉じる
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
            }
        }
        #endregion

        #region ファイル削除
        /// <summary>
        /// ファイル削除
        /// </summary>
        /// <param name="filePath">削除するファイルの絶対パス</param>
        public static void DeleteFile(string filePath)
        {
            try
            {

                #region チェック

                // A null path also returns quietly, because IsFileExist returns false for it; a
                // missing file is not an error.
                if (filePath == String.Empty)
                {
                    return;
                }

                // ファイルの存在チェック。
                if (!IsFileExist(filePath))
                {
                    return;
                }

                // メソッド名
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

                // 例外のハンドリング
                System.IO.IOException ex = null;

                // ファイルの存在チェック。
                if (!IsFileExist(filePath))
                {
                    return;
                }
                #endregion

                // ファイル削除を10回行うまで頑張ります。
                for (int i = 1; i <= 10; i++)
                {
                    // Each attempt clears read-only, zero-fills through OverWrite and deletes.
                    // With 10 attempts and 300 ms sleeps, a file that stays locked fails after
                    // about 3 seconds.
                    try
                    {
                        // 読みこみ専用属性が付加されている場合は、解除する。
                        FileInfo fileInfo = new FileInfo(filePath);
                        // Read-only is cleared first because OverWrite opens the file for writing.
                        // Assigning Normal also drops every other attribute.
                        if (fileInfo.IsReadOnly)
                        {
                            File.SetAttributes(filePath, FileAttributes.Normal);
                        }

                        // 上書き
                        try
                        {
                            OverWrite(filePath);
                        }
                        catch (Exception oe)
                        {
                            // OverWrite failures become IOException, so they are retried like a
                            // failed delete instead of ending the loop.
                            throw new System.IO.IOException(oe.Message);
                        }

                        System.IO.File.Delete(filePath);
                        ex = null;
                        break;

                    }
                    catch (System.IO.IOException e)
                    {
                        // 0.3秒待って処理の開放を待つ
                        ex = e;
                        System.Threading.Thread.Sleep(300);
                    }
                    catch (Exception e)
                    {
                        // Non-IO exceptions such as access denials end the retries at once.
                        throw e;
                    }
                }

                // 例外処理。
                if (ex != null)
                {
                    // After ten failed attempts the last IOException surfaces, reduced to its
                    // message by the outer catch.
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 指定したフォルダを削除する
        /// </summary>
        /// <param name="folderPath">削除対象のフォルダパス</param>
        /// <param name="targetDel">対象ファイルを削除する場合:true　対象フォルダ内のデータを削除する場合:false</param>
        public static void DeleteFolder(string folderPath, bool targetDel)
        {

            // メソッド名
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            // 例外のハンドリング
            System.IO.IOException ex = null;

            try
            {
                // フォルダがない場合は処理を終える
                if (!Directory.Exists(folderPath))
                {
                    // A missing folder is not an error.
                    return;
                }

                DirectoryInfo di = new DirectoryInfo(folderPath);

                // Read-only flags are cleared throughout the tree first, because deleting
                // read-only entries fails with UnauthorizedAccessException, which the delete loop
                // below does not retry.
                for (int i = 1; i <= 10; i++)
                {
                    try
                    {
                        // 読み取り専用の属性を削除
                        RemoveReadonlyAttribute(di);
                        ex = null;
                        break;
                    }
                    catch (System.IO.IOException e)
                    {
                        // 0.3秒待って処理の開放を待つ
                        ex = e;
                        System.Threading.Thread.Sleep(300);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }

                // 例外処理。
                if (ex != null)
                {
                    throw ex;
                }

                #region フォルダ削除

                // With targetDel true the folder and everything below it are removed; with false
                // the folder stays and only its contents go. A failed attempt restarts the whole
                // pass, and entries removed earlier are no longer listed.
                for (int i = 1; i <= 10; i++)
                {
                    // フォルダを削る
                    if (targetDel)
                    {
                        try
                        {
                            // 対象フォルダも削除するパターン
                            di.Delete(true);
                            ex = null;
                            break;
                        }
                        catch (System.IO.IOException e)
                        {
                            // 0.3秒待って処理の開放を待つ
                            ex = e;
                            System.Threading.Thread.Sleep(300);
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                    }
                    else
                    {
                        try
                        {
                            // 対象フォルダは残すパターン、
                            // フォルダ配下のファイル、フォルダを削除する
                            foreach (FileInfo fi in di.GetFiles())
                            {
                                // Only files directly in the folder go through DeleteFile and are
                                // zero-filled. Subfolders are removed with Delete(true), which
                                // deletes their files without overwriting them.
                                DeleteFile(fi.FullName);
                            }
                            foreach (DirectoryInfo dri in di.GetDirectories())
                            {
                                dri.Delete(true);
                            }
                            ex = null;
                            break;
                        }
                        catch (System.IO.IOException e)
                        {
                            ex = e;
                            System.Threading.Thread.Sleep(300);
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                    }
                }
                // 例外処理。
                if (ex != null)
                {
                    throw ex;
                }

                if (targetDel)
                {

                    // The folder's presence is polled up to 10 times, 300 ms apart; if it still
                    // exists after about 3 seconds, the method throws.
                    for (int i = 1; i <= 10; i++)
                    {
                        // フォルダが削除されていれば終了する
                        if (!Directory.Exists(folderPath))
                        {
                            return;
                        }

                        // 削除が完了するまで待機する
                        System.Threading.Thread.Sleep(300);
                    }

                    throw new Exception("フォルダ削除に失敗しました。（削除チェック)");
                }
                #endregion
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// ターゲット直下のファイル、フォルダに割り当てた
        /// ReadOnly属性を削除する
        /// </summary>
        /// <param name="path">処理対象のファイルパス</param> 
        public static void RemoveReadonlyAttribute(string path)
        {
            //フォルダなのかファイルなのか
            //ここで判定しておかないと、処理速度がかなり遅くなってしまう
            DirectoryInfo dir = new DirectoryInfo(path);
            // A directory path is handled for its whole tree; anything else is treated as a file,
            // and a path that is neither is silently ignored.
            if (dir.Exists)
            {
                //フォルダだったら、同様の処理を行う
                RemoveReadonlyAttribute(dir);
            }
            else
            {
                // Assigning Normal replaces all attributes, so hidden or system flags are dropped
                // along with read-only.
                FileInfo fi = new FileInfo(path);
                //ReadOnly属性が付いているか
                if (fi.Exists && (fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    //属性を削除する
                    fi.Attributes = FileAttributes.Normal;
                }
            }
        }

        /// <summary>
        /// ターゲット直下のファイル、フォルダに割り当てた
        /// ReadOnly属性を削除する
        /// </summary>
        /// <param name="dirInfo">処理対象のDirectoryInfoオブジェクト</param>
        private static void RemoveReadonlyAttribute(DirectoryInfo dirInfo)
        {
            // Recursing into each subdirectory makes this process the whole tree below dirInfo,
            // depth first, not just its direct children.
            try
            {
                //ディレクトリの属性を削除
                if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    dirInfo.Attributes = FileAttributes.Normal;
                }

                //直下のファイルを処理
                foreach (FileInfo fi in dirInfo.GetFiles())
                {
                    //ファイルの属性を削除
                    if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        fi.Attributes = FileAttributes.Normal;
                    }
                }

                //直下のディレクトリに対して、再帰的に処理
                foreach (DirectoryInfo di in dirInfo.GetDirectories())
                {
                    RemoveReadonlyAttribute(di);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region ファイルの存在チェック

        /// <summary>
        /// ファイル存在チェック
        /// </summary>
        /// <param name="filePath">存在チェックするファイルの絶対パス</param>
        /// <returns>
        /// true ：ファイルが存在する
        /// false：ファイルが存在しない</returns>
        public static bool IsFileExist(string filePath)
        {
            try
            {
                // File.Exists returns false rather than throwing for null, empty or invalid paths,
                // for inaccessible paths and for directories, so callers treat all of these as
                // absent.
                if (System.IO.File.Exists(filePath))
                {
                    //ファイルが存在する場合
                    return true;
                }
                else
                {
                    //ファイルが存在しない場合
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 指定されたパスにフォルダが存在するかチェックし、
        /// 存在する場合はtrue、存在しない場合はfalseを返す
        /// チェックに例外が発生した場合は、例外のスローを行う
        /// </summary>
        /// <param name="folderPath">処理対象のフォルダパス</param>
        /// <returns>指定したフォルダが存在する場合はtrue、
        /// 存在しない場合はfalse</returns>
        public static bool IsFolderExist(string folderPath)
        {
            // Directory.Exists likewise returns false for null, empty or inaccessible paths and
            // for a path that names a file.
            try
            {
                //フォルダの有無をチェック
                //存在しない場合はfalseが返ってくる
                if (System.IO.Directory.Exists(folderPath))
                {
                    //フォルダが存在する場合
                    return true;
                }
                else
                {
                    //フォルダが存在しない場合
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 指定されたパスが指定フォルダ内（フォルダ自身を含む）を指す場合はtrue、
        /// フォルダ外を指す場合はfalseを返す
        /// </summary>
        /// <param name="folderPath">基準のフォルダパス</param>
        /// <param name="path">判定対象のパス</param>
        /// <returns>フォルダ内の場合はtrue</returns>
        public static bool IsInsideFolder(string folderPath, string path)
        {
            // Both paths are made absolute, which resolves ".." segments, and get exactly one
            // trailing separator so a sibling sharing a prefix does not match. With folder C:\out,
            // both C:\out\sub and C:\out give true. C:\outer gives false because "C:\outer\" does
            // not start with "C:\out\".
            string folder = Path.GetFullPath(folderPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The comparison ignores case. GetFullPath throws for an empty path, and nothing here
            // catches it.
            return (Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar).StartsWith(folder, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// ファイルが使用中かどうかを判定する
        /// falseの場合はファイルが使用されていないか、ファイルが存在しない
        /// </summary>
        /// <param name="filePath">ファイル</param>
        /// <returns>使用中の場合はtrue</returns>
        public static bool IsFileUsing(string filePath)
        {
            try
            {
                // Starts as true, so any failure below reports the file as in use.
                bool retFileUsing = true;

                // ファイルの存在チェック。
                if (!IsFileExist(filePath))
                {
                    return false;
                }

                // 使用されている場合は移動できない（別のプロセスで操作されている。
                // 移動の成否で判断する。
                // エラー対策で削除されていないか、チェックを事前に行う
                string tempname = filePath + "_$$$";

                // 一時ファイルを削除する。
                try
                {
                    // A leftover temp file would make RenameFile refuse the move, so it is deleted
                    // first through DeleteFile, which zero-fills it; errors here are ignored.
                    DeleteFile(tempname);
                }
                catch
                {

                }

                // ここも念の為
                try
                {
                    // A file held open elsewhere cannot be moved. RenameFile retries for about 3
                    // seconds (10 × 300 ms) before failing, so a busy file takes that long to
                    // report true.
                    RenameFile(filePath, tempname);
                    // ファイルの存在チェック。
                    if (IsFileExist(tempname))
                    {
                        retFileUsing = false;
                        // 戻します
                        try
                        {
                            // The file is moved back under its original name.
                            RenameFile(tempname, filePath);
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
                return retFileUsing;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #endregion

        #region ファイル名変更

        /// <summary>
        /// ファイル名変更
        /// </summary>
        /// <param name="oldName">変更前ファイル名</param>
        /// <param name="newName">変更後ファイル名</param>
        public static void RenameFile(string oldName, string newName)
        {
            // メソッド名
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            // 例外のハンドリング
            System.IO.IOException ex = null;

            // Both preconditions are checked once before retrying, so an existing target or
            // missing source throws without any wait.
            try
            {
                // 変更前がなかったり、変更後がある場合は止める
                // 変更後
                if (System.IO.File.Exists(newName))
                {
                    throw new Exception("新ファイルが既に存在する");
                }

                // 変更前
                if (!System.IO.File.Exists(oldName))
                {
                    throw new Exception("変更前ファイルが見つかりません。");
                }

                // 名前の変更を10回行うまで頑張ります。
                for (int i = 1; i <= 10; i++)
                {
                    // Move is retried up to ten times, sleeping 300 ms after each IOException; the
                    // last one is thrown if every attempt fails.
                    try
                    {
                        System.IO.File.Move(oldName, newName);
                        ex = null;
                        break;

                    }
                    catch (System.IO.IOException e)
                    {
                        // 0.3秒待って処理の開放を待つ
                        ex = e;
                        System.Threading.Thread.Sleep(300);
                    }
                    catch (Exception e)
                    {
                        // Any non-IO exception ends the retries immediately.
                        throw e;
                    }
                }

                // 例外処理。
                if (ex != null)
                {
                    throw ex;
                }
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }
        #endregion


        #region ファイル上書き
        /// <summary>
        /// ファイル上書き
        /// ファイルの内容をすべて0で上書きする
        /// </summary>
        /// <param name="filePath">対象のファイル</param>
        private static void OverWrite(string filePath)
        {

            // Works in two passes on the same fs variable: it opens read-only just to learn the
            // length and closes. It then reopens with FileMode.Create, which truncates the file to
            // zero, and writes zeros back up to the original length.
            System.IO.FileStream fs = null;
            try
            {
                // ファイルサイズ
                Int64 wFileSize = 0;
                try
                {
                    // ファイルストリームを開く
                    fs = new System.IO.FileStream(filePath,
                                              System.IO.FileMode.Open,
                                              System.IO.FileAccess.Read);
                    // ファイルサイズを取得する
                    wFileSize = fs.Length;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    // ファイルストリームを閉じる
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                }

                try
                {
                    // ファイルストリームを開く（書き込み）
                    fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);

                    // ファイルサイズ分、256バイトずつ0を書込む
                    byte[] TempD = new byte[OVERWRITE_SIZE];
                    // Full 256-byte blocks reuse the zero buffer, and only the tail gets a smaller
                    // one; e.g. 600 bytes are written as 256, 256 and 88. A zero-length file is
                    // only truncated.
                    while (wFileSize != 0)
                    {
                        // 要領チェック
                        if (wFileSize < OVERWRITE_SIZE)
                        {
                            TempD = new byte[wFileSize];
                            wFileSize = 0;
                        }
                        else
                        {
                            wFileSize -= OVERWRITE_SIZE;
                        }

                        fs.Write(TempD, 0, TempD.Length);
                    }
                }
                // 例外処理
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                // ファイルストリームを閉じる
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }

        }
        #endregion

        #region 圧縮ファイルの定義ファイル名を返す

        /// <summary>
        /// 圧縮ファイルの定義ファイル名を返す
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>
        /// 圧縮ファイルの定義ファイル名
        /// </returns>
        public static List<string> GetFileNameInZipFile(string filePath)
        {
            try
            {
                // Entry names are returned as stored, including any folder part, in archive order.
                // Directory entries are skipped, so an archive holding only folders yields an
                // empty list.
                List<string> zipFileNames = new List<string>();

                using (Stream zipInput = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(zipInput))
                    {
                        // 圧縮したファイルから圧縮前のファイルを取り出す
                        ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                        while ((theEntry = s.GetNextEntry()) != null)
                        {
                            //抽出対象ファイルがディレクトリだった場合
                            if (theEntry.IsDirectory)
                            {
                                continue;
                            }
                            else
                            {
                                zipFileNames.Add(theEntry.Name);
                            }
                        }

                        s.Close();
                    }

                    zipInput.Close();
                }

                return zipFileNames;
            }
            catch (Exception ex)
            {
                // Any failure, not only a missing file, is reported here with the archive path
                // prefixed.
                throw new Exception("ファイル(" + filePath + ")が存在しません。" + ":" + ex.Message);
            }
        }
        #endregion
        #endregion
    }
}
