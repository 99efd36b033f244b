/*
 * Static helpers that delete, rename, copy, create and check folders and files. They wrap
 * System.IO calls in retry loops, and most of them log a failure and rethrow it as MainException
 * with code CPUT_0002. Every retry loop reads the static RETRY_COUNT, so a call to SetRetryCout
 * changes the behaviour of all later calls from anywhere. In each loop an IOException waits, logs
 * a warning and tries again, while any other exception leaves the loop at once for the method's
 * outer handler. DeleteDirectory clears read-only attributes across the whole tree before
 * deleting, then polls until the folder is gone. IsActiveDirectory tests whether a folder is in
 * use by renaming it away and back through RenameDirectory, and the create and copy methods make
 * sure the target folder exists first.
 */
using System;
using System.Text;
using System.IO;
using TalveLio.Common.Logging;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Util.Properties;
namespace TalveLio.Common.Util {
    //=========================================================================
    /// <summary>
    /// ファイルユーティリティー
    /// </summary>
    //=========================================================================
    public sealed class FileUtil {
        //リトライ回数
        //static 初期化用
        private static int RETRY_COUNT = 10;

        /// <summary>
        /// Sets the attempt count for every retry loop in this class; the field is static, so the
        /// new value holds for all callers. With zero or less, no attempt is made: the move and
        /// delete loops finish without acting or failing, while DeleteDirectory's final existence
        /// check still throws because the folder remains.
        /// </summary>
        public static void SetRetryCout(int cnt) {
            //リトライ回数を設定
            RETRY_COUNT = cnt ;
        }
        /// <summary>
        /// Read by reflection inside the static initializer, so it holds the declaring type's name,
        /// which every log call passes as its class tag.
        /// </summary>
        private static readonly string CLASS_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
        /// <summary>
        /// One shared log service instance, used by all methods for their warnings and errors.
        /// </summary>
        private static readonly LogService logger = LogService.GetInstance();
        #region ディレクトリ

        //=====================================================================
        /// <summary>
        /// フォルダ削除
        /// </summary>
        /// <param name="dir"></param>
        //=====================================================================
        public static void DeleteDirectory(string dir) {
            string s = "";
            string method = System.Reflection.MethodBase.GetCurrentMethod().Name;
            IOException err = null;
            try {
                // A missing folder counts as already deleted and returns without error or log.
                if (!Directory.Exists(dir)) {
                    return;
                }
                var d =  dir;
                // The trailing backslash lets the root test match, because GetDirectoryRoot
                // returns a form such as "C:\" and a bare "C:" would not compare equal.
                if (!d.EndsWith("\\")) d += "\\";
                //Rootフォルダは削除不可
                if (Directory.GetDirectoryRoot(d) == d) {
                    // A drive root is left alone and the method returns silently, with no
                    // exception.
                    return ; 
                }
                DirectoryInfo dInfo = new DirectoryInfo(dir);
                // 読取専用属性解除
                for (int i = 1; i <= RETRY_COUNT; i++) {
                    // Delete fails on read-only entries, so their attributes are cleared first. An
                    // IOException, for example from a file held open elsewhere, waits one second
                    // and retries up to RETRY_COUNT times. Any other exception goes straight to
                    // the outer handler.
                    try {
                        RemoveReadonlyAttribute(dInfo);
                        err = null;
                        break;
                    }
                    catch (IOException e) {
                        err = e;
                        System.Threading.Thread.Sleep(1000);
                        s = dir + " 読取属性変更エラー　再度実行する(" + i + ") err:" + e.Message;
                        logger.Warn(CLASS_NAME, method, s);
                    }
                    catch (Exception e) {
                        throw e;
                    }
                }
                
                // Only the last IOException is kept; with the default count of 10 it is thrown
                // after ten attempts and about ten seconds of sleeping.
                if (err != null) {
                    throw err;
                }

                for (int i = 1; i <= RETRY_COUNT; i++) {
                    try {
                        // Deletes the whole tree recursively, using the same one-second
                        // IOException retry as the attribute step.
                        dInfo.Delete(true);
                        err = null;
                        break;
                    }
                    catch (IOException e) {
                        err = e;
                        System.Threading.Thread.Sleep(1000);
                        s = dir + " フォルダ削除エラー　再度実行する(" + i + ") err:" + e.Message;
                        logger.Warn(CLASS_NAME, method, s);
                    }
                    catch (Exception e) {
                        throw e;
                    }
                }
                if (err != null) {
                    throw err;
                }
                // 削除できたのを確認
                for (int i = 1; i <= RETRY_COUNT; i++) {
                    // Existence is polled once per second up to RETRY_COUNT times, and if the
                    // folder still exists after the last poll, the exception below is thrown.
                    if (!Directory.Exists(dir)) {
                        return;
                    }
                    System.Threading.Thread.Sleep(1000);
                    s = dir + " フォルダ削除確認エラー　再度実行する(" + i + ") ";
                    logger.Warn(CLASS_NAME, method, s);
                }

                throw new Exception("フォルダ削除に失敗しました。（削除チェック)");
            }
            catch (Exception e) {
                // Every failure from the steps above is logged and wrapped in MainException
                // CPUT_0002 with the folder path appended, including a MainException already
                // raised by the attribute helper, which is wrapped a second time.
                s = Resources.FOLDER_DELETE_ERROR + "対象フォルダ=" + dir + " " + e.Message;
                logger.Error(CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0002", s);
                throw new MainException("CPUT_0002", s, e);
            }
        }
        //=====================================================================
        /// <summary>
        /// 指定したフォルダ／ファイルのReadOnly属性を解除します。
        /// </summary>
        /// <remarks>
        /// 指定したパスがフォルダの場合はフォルダ内の全ファイルも対象です。
        /// </remarks>
        /// <param name="path"></param>
        //=====================================================================
        public static void RemoveReadonlyAttribute(string path) {
            // A path naming an existing folder goes to the recursive DirectoryInfo overload; any
            // other path is treated as a file, and a path that is neither is ignored without
            // error.
            DirectoryInfo dInfo = new DirectoryInfo(path);
            if (dInfo.Exists == true) {
                RemoveReadonlyAttribute(dInfo);
            }
            else {
                System.IO.FileInfo fInfo = new System.IO.FileInfo(path);
                if (fInfo.Exists == true) {
                    if ((fInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
                        // Setting Normal clears every other attribute as well, such as Hidden or
                        // Archive, not just ReadOnly.
                        fInfo.Attributes = System.IO.FileAttributes.Normal;
                    }
                }
            }
        }
        //=====================================================================
        /// <summary>
        /// ディレクトリ情報にあたるディレクトリのReadOnly属性を解除します。
        /// </summary>
        /// <param name="path"></param>
        //=====================================================================
        public static void RemoveReadonlyAttributeDirectory(string path) {
            // Does the same as the folder branch of RemoveReadonlyAttribute, but a file path or a
            // missing path is ignored silently.
            DirectoryInfo dInfo = new DirectoryInfo(path);
            if (dInfo.Exists == true) {
                RemoveReadonlyAttribute(dInfo);
            }
        }
        //=====================================================================
        /// <summary>
        /// ディレクトリ情報にあたるファイルのReadOnly属性を解除します。
        /// </summary>
        /// <remarks>
        /// 指定したディレクトリ情報内のファイルを対象とします。
        /// </remarks>
        /// <param name="dirInfo"></param>
        //=====================================================================
        private static void RemoveReadonlyAttribute(DirectoryInfo dirInfo) {
            // fi holds the last file of this folder that was visited, so the error message can
            // name that file, or the folder itself if no file had been reached yet.
            FileInfo fi = null;
            try {
                // 指定DirectoryInfoの読取専用属性解除
                if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
                    // Normal replaces all of the folder's attributes, not only ReadOnly.
                    dirInfo.Attributes = FileAttributes.Normal;
                }

                // Only the direct files are handled here; deeper levels are reached by the
                // recursion below, so the whole tree is visited depth first.
                foreach (FileInfo fInfo in dirInfo.GetFiles()) {
                    fi = fInfo;
                    // 指定DirectoryInfo内にあるFileの読取専用属性解除
                    if ((fInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
                        fInfo.Attributes = FileAttributes.Normal;
                    }
                }

                foreach (DirectoryInfo dInfo in dirInfo.GetDirectories()) {
                // 指定DirectoryInfo内にあるDirectoryをさらに指定してメソッド自身を呼び出す
                RemoveReadonlyAttribute(dInfo);
                }
            }
            catch (Exception e) {
                // A failure in a subfolder arrives here as a MainException from the nested call
                // and is logged and wrapped again, once at each level on the way up.
                string s = Resources.FILE_ATTRIBUTE_ERROR + "対象ファイル=" + (fi != null ? fi.FullName : dirInfo.FullName) + " " + e.Message;
                logger.Error(CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0002", s);
                throw new MainException("CPUT_0002", s, e);
            }
        }
        //=====================================================================
        /// <summary>
        /// フォルダをリネーム(移動)する<br />
        /// 既にフォルダが存在した時はfalse
        /// </summary>
        /// <param name="oldName">変更前フォルダ</param>
        /// <param name="newName">変更後フォルダ</param>
        /// <returns>$false:既にフォルダが存在した時</returns>
        //=====================================================================
        public static bool RenameDirectory(string oldName, string newName) {
            // Defaults: an existing destination returns false rather than throwing, and any other
            // failure is logged and thrown.
            return RenameDirectory(oldName, newName, false);
        }
        //=====================================================================
        /// <summary>
        /// フォルダをリネーム(移動)する<br />
        /// 新名フォルダが既にあった時は、エラーにする。
        /// </summary>
        /// <param name="oldName">変更前フォルダ</param>
        /// <param name="newName">変更後フォルダ</param>
        /// <param name="opt">既存フォルダが存在した時はエラーにする</param>
        /// <returns> trueにする</returns>
        //=====================================================================
        public static bool RenameDirectory(string oldName, string newName, bool opt) {
            // err defaults to true, so failures are logged and thrown as MainException instead of
            // giving false.
            return RenameDirectory(oldName, newName, opt, true);
        }
        //=====================================================================
        /// <summary>
        /// フォルダをリネーム(移動)する<br />
        /// 新名フォルダが既にあった時は、エラーにする。
        /// </summary>
        /// <param name="oldName">変更前フォルダ</param>
        /// <param name="newName">変更後フォルダ</param>
        /// <param name="opt">既存フォルダが存在した時はエラーにする</param>
        /// <param name="err">trueの時はエラー発生時の例外を投げる</param>
        /// <returns> trueにする</returns>
        //=====================================================================
        public static bool RenameDirectory(string oldName, string newName, bool opt, bool err) {
            string method = System.Reflection.MethodBase.GetCurrentMethod().Name;
            DirectoryInfo dInfo = null;
            string s = "";
            IOException err0 = null;
            try {
                // The destination is checked before the source. With opt false, an existing target
                // returns false at once. With opt true it becomes an exception, which err then
                // turns into either MainException or false.
                if (Directory.Exists(newName)) {
                    if (opt) {
                        throw new Exception("新フォルダが既に存在する");
                    }
                    else {
                        return false;
                    }
                }
                if (!Directory.Exists(oldName)) {
                    throw new Exception("変更前フォルダが見つかりません。");
                }
                dInfo = new DirectoryInfo(oldName);

                for (int i = 1; i <= RETRY_COUNT; i++) {
                     try {
                        // MoveTo renames or moves the folder within one volume. An IOException
                        // waits 300 ms and retries, logging a warning only when err is true; any
                        // other exception goes straight to the outer handler.
                        dInfo.MoveTo(newName);
                        err0 = null;
                        break;
                    }
                    catch (IOException e) {
                        err0 = e;
                        System.Threading.Thread.Sleep(300);
                        if (err) {
                            s = "フォルダ " + oldName + "→" + newName + " 移動失敗 再度実行する(" + i + ") err:" + e.Message;
                            logger.Warn(CLASS_NAME, method, s);
                        }
                    }
                    catch (Exception e) {
                        throw e;
                    }
                }
                if (err0 != null) {
                    throw err0;
                }
                return true;
            }
            catch (Exception e) {
                // With err false, every failure returns false, including a missing source and
                // exhausted retries, so the caller gets the same result as for an existing
                // destination.
                if (err) {
                    s = string.Format(Resources.FOLDER_RENAME_ERROR, oldName, newName) + "  " + e.Message;
                    logger.Error(CLASS_NAME, method, "CPUT_0002", s);
                    throw new MainException("CPUT_0002", s, e);
                }
                else {
                    return false;
                }
            }
        }

        /// <summary>
        /// Tests whether a folder is in use by renaming it to dir + "_$$$" and back. A successful
        /// rename shows nothing holds it, so the result is false; a failed rename leaves the result
        /// true. A folder that does not exist also returns true.
        /// </summary>
        public static bool IsActiveDirectory( string dir) {
            string method  = System.Reflection.MethodBase.GetCurrentMethod().Name ;
            try {
                bool isActive = true ;
                if (!Directory.Exists(dir)) {
                    return isActive;
                }
                // Any folder already at the probe path is deleted first, with errors ignored, so
                // that it cannot make the rename fail.
                string d1 = dir +  "_$$$";
                try {
                    FileUtil.DeleteDirectory(d1);
                }
                catch { 
                }
                try {
                    // Passing err false makes a failed rename return false instead of throwing.
                    // The rename back uses opt and err true, so a failure to restore the original
                    // name throws MainException, which the next handler rethrows rather than
                    // swallowing.
                    if (FileUtil.RenameDirectory(dir, d1, false, false)) {
                        isActive = false;
                        FileUtil.RenameDirectory(d1, dir, true , true);
                    }
                }
                catch (MainException) {
                    throw;
                }
                catch {
                }
                return isActive ;
            }
            catch (Exception e) {
                // A rethrown restore failure is logged and wrapped once more here as MainException
                // CPUT_0002.
                logger.Error(CLASS_NAME, method, "CPUT_0002", e.Message);
                throw new MainException("CPUT_0002", e);            
            }
        }


        //=====================================================================
        /// <summary>
        /// フォルダが存在するかを調べる
        /// </summary>
        /// <param name="dir">フォルダ</param>
        /// <returns></returns>
        //=====================================================================
        public static bool IsExistDirectory(string dir) {
            try {
                // Directory.Exists returns false rather than throwing for null, invalid or
                // inaccessible paths.
                if (Directory.Exists(dir)) {
                    return true;
                }
                else {
                    return false;
                }
            }
            catch (Exception e) {
                string s = Resources.FOLDER_EXIST_ERROR + "フォルダ=" + dir + "  " + e.Message;
                logger.Error(CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0002", s);
                throw new MainException("CPUT_0002", s, e);
            }
        }

        //=====================================================================
        /// <summary>
        /// フォルダ作成<br />
        /// 
        /// </summary>
        /// <param name="path">フォルダ</param>
        //=====================================================================
        public static void CreateDirectory(string path) {
            try {
                // Creates every missing parent folder too, and does nothing if the folder already
                // exists.
                Directory.CreateDirectory(path);
            }
            catch (Exception e) {
                // The framework message is matched by its Japanese text for a part of the path not
                // being found, and that case is reported as missing write permission. The match
                // depends on the runtime's message language. Any other failure gets the generic
                // message with the path. Neither case is logged.
                if (e.Message.IndexOf("の一部が見つかりませんでした。") > -1) {
                    string s1 = "フォルダの書込み権限がありません。:" + e.Message;
                    throw new MainException("CPUT_0002", s1, e);
                }
                string s = "フォルダ(" + path + ")が作成できませんでした。:" + e.Message;
                throw new MainException("CPUT_0002", s, e);
            }
        }
        //=====================================================================
        /// <summary>
        /// ファイルのフォルダ作成<br />
        /// 
        /// </summary>
        /// <param name="file">ファイル</param>
        //=====================================================================
        public static void CreateFileDirectory(string file) {
            try {
                // DirectoryName is the parent of the file path; for example C:\a\b\x.txt gives
                // C:\a\b, which is created along with its parents when absent.
                FileInfo fi = new FileInfo(file);
                if (!Directory.Exists(fi.DirectoryName)) {
                    Directory.CreateDirectory(fi.DirectoryName);
                }
            }
            catch (Exception e) {
                string s = "ファイル(" + file + ")のフォルダが作成できませんでした。:" + e.Message;
                throw new MainException("CPUT_0002", s, e);
            }
        }
        #endregion
        #region ファイル

        //---------------------------------------------------------------------
        /// <summary>
        /// ファイル作成
        /// </summary>
        /// <param name="file">作成対象パス</param>
        /// <remarks>作成対象パスに同名のファイルが存在する場合は上書きされます。</remarks>
        //---------------------------------------------------------------------
        public static FileStream Create(string file) {
            // The null or empty check sits outside the try, so such input surfaces as
            // ArgumentNullException rather than MainException.
            if (string.IsNullOrEmpty(file)) throw new System.ArgumentNullException();

            try {
                //ファイルのフォルダが無いときは作成する
                string dir = System.IO.Path.GetDirectoryName(file);
                if (!IsExistDirectory(dir)) {
                    CreateDirectory(dir);
                }
                // File.Create truncates an existing file and returns an open stream, which the
                // caller has to dispose.
                return System.IO.File.Create(file);
            }
            catch (Exception e) {
                string s = Resources.FILE_CREATE_ERROR + "ファイル=" + file + "  " + e.Message;
                logger.Error(CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0002", s);
                throw new MainException("CPUT_0002", s, e);
            }
        }
        /// <summary>
        /// Writes text to a file, creating its folder when needed and overwriting any existing
        /// file. Null or empty text leaves an empty file.
        /// </summary>
        public static void CreateFile(string file, string text) {
            if (string.IsNullOrEmpty(file)) throw new System.ArgumentNullException();
            try {
                //ファイルのフォルダが無いときは作成する
                string dir = System.IO.Path.GetDirectoryName(file);
                if (!IsExistDirectory(dir)) {
                    CreateDirectory(dir);
                }
                // The using block closes the stream before the method returns, even when the write
                // throws.
                using (FileStream fs = System.IO.File.Create(file)) {
                    //TEXTが存在するとき
                    if ( text !=  null) {
                        if ( text !=  "") {
                            // The true argument only affects GetPreamble; GetBytes never adds a
                            // byte order mark, so the file holds the plain UTF-8 bytes of the
                            // text.
                            byte[] bytes = new System.Text.UTF8Encoding(true).GetBytes(text);
                            fs.Write(bytes, 0, bytes.Length);
                        }
                    }
                }
            }
            catch (Exception e) {
                string s = Resources.FILE_CREATE_ERROR + "ファイル=" + file + "  " + e.Message;
                logger.Error(CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0002", s);
                throw new MainException("CPUT_0002", s, e);
            }
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// ファイル削除
        /// </summary>
        /// <param name="file">ファイル</param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public static void DeleteFile(string file){
            // option true: a missing file is skipped silently instead of raising an error.
            DeleteFile(file, true);
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// ファイル削除
        /// </summary>
        /// <param name="file">ファイル</param>
        /// <param name="option">falseの時は、削除失敗でエラーにする</param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public static void DeleteFile(string file, bool option) {
            string method = System.Reflection.MethodBase.GetCurrentMethod().Name;
            IOException err = null;
            string s = "";
            try {
                // With option true a missing file returns silently. With option false it throws
                // MainException, which the outer handler wraps in a second MainException.
                if (option) {
                    if (!IsExistFile(file)) return ;  //ファイルが無い場合は、削除しない
                }
                else {
                    if (!IsExistFile(file)) {
                        throw new MainException("CPUT_0002", "ファイルが見つかりません。");
                    }
                }
                for (int i = 1; i <= RETRY_COUNT; i++) {
                    try {
                        // The read-only check is repeated on each attempt before File.Delete,
                        // because Delete fails on read-only files. An IOException waits 300 ms and
                        // retries up to RETRY_COUNT times.
                        var fi = new FileInfo(file);
                        if (fi.IsReadOnly) {
                            File.SetAttributes(file, FileAttributes.Normal);
                        }
                        System.IO.File.Delete(file);
                        err = null;
                        break;
                    }
                    catch (System.IO.IOException e) {
                        err = e;
                        System.Threading.Thread.Sleep(300);
                        s = "ファイル " + file + " 削除失敗 再度実行する(" + i + ") err:" + e.Message;
                        logger.Warn(CLASS_NAME, method, s);
                    }
                    catch (Exception e) {
                        throw e;
                    }
                }
                if (err != null) {
                    throw err;
                }
            }
            catch (Exception e) {
                s = Resources.FILE_DELETE_ERROR + "ファイル=" + file + "  " + e.Message;
                logger.Error(CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0002", s);
                throw new MainException("CPUT_0002", s, e);
            }
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// ファイルをリネームする
        /// </summary>
        /// <param name="oldName">変更前ファイル名</param>
        /// <param name="newName">変更後ファイル名</param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public static void RenameFile(string oldName, string newName) {
            string method = System.Reflection.MethodBase.GetCurrentMethod().Name;
            string s = "";
            IOException err = null;
            try {
                // Unlike RenameDirectory, an existing destination always throws; there is no
                // option to return quietly.
                if (System.IO.File.Exists(newName)) {
                    throw new Exception("新ファイルが既に存在する");
                }
                if (!System.IO.File.Exists(oldName)) {
                    throw new Exception("変更前ファイルが見つかりません。");
                }
                for (int i = 1; i <= RETRY_COUNT; i++) {
                    try {

                        // File.Move can also move the file into another folder. An IOException
                        // waits 300 ms and retries; other exceptions go straight to the outer
                        // handler.
                        System.IO.File.Move(oldName, newName);
                        err = null;
                        break;
                    }
                    catch (System.IO.IOException e) {
                        err = e;
                        System.Threading.Thread.Sleep(300);
                        s = "ファイル " + oldName + "→" + newName + " 移動失敗 再度実行する(" + i + ") err:" + e.Message;
                        logger.Warn(CLASS_NAME, method, s);
                    }
                    catch (Exception e) {
                        throw e;
                    }
                }
                if (err != null) {
                    throw err;
                }
            }
            catch (Exception e) {
                s = string.Format(Resources.FILE_RENAME_ERROR, oldName, newName) + "  " + e.Message;
                logger.Error(CLASS_NAME, method, "CPUT_0002", s);
                throw new MainException("CPUT_0002", s, e);
            }
        }
        #region コピー関数
        //---------------------------------------------------------------------
        /// <summary>
        /// ファイルコピー
        /// </summary>
        /// <param name="source">コピー元ファイル</param>
        /// <param name="dest">コピー先ファイル</param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public static void CopyFile(string source, string dest) {
            // createPath defaults to true, so a missing destination folder is created rather than
            // reported.
            CopyFile(source, dest, true);
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// ファイルのコピー先に出力先フォルダが無い時の処理を指定して　ファイルコピー
        /// </summary>
        /// <param name="source"></param>
        /// <param name="dest"></param>
        /// <param name="createPath"></param>
        //---------------------------------------------------------------------
        public static void CopyFile(string source, string dest, bool createPath) {
            string method = System.Reflection.MethodBase.GetCurrentMethod().Name;
            IOException err = null;
            string s = "";
            try {
                var dir = Path.GetDirectoryName(dest);
                // When the destination folder already exists, the destination file's read-only
                // attribute is cleared first so the overwriting copy can succeed. If the file is
                // not there yet, that call does nothing.
                if (!IsExistDirectory(dir)) {
                    if (createPath) {
                        CreateDirectory(dir);
                    }
                    else {
                        throw new Exception("出力先フォルダが見つかりません");
                    }
                }
                else {
                    RemoveReadonlyAttribute(dest);
                }
                for (int i = 1; i <= RETRY_COUNT; i++) {
                    try {
                        // overwrite true replaces an existing destination file; an IOException
                        // waits 300 ms and retries.
                        File.Copy(source, dest, true);
                        err = null;
                        break;
                    }
                    catch (IOException e) {
                        err = e;
                        System.Threading.Thread.Sleep(300);
                        s = source + " ファイルコピーエラー　再度実行する(" + i + ") err:" + e.Message;
                        logger.Warn(CLASS_NAME, method, s);
                    }
                    catch (Exception e) {
                        throw e;
                    }
                }
                if (err != null) {
                    throw err;
                }
            }
            catch (Exception e) {
                s = string.Format(Resources.FILE_COPY_ERROR, source, dest) + e.Message;
                logger.Error(CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0002", s);
                throw new MainException("CPUT_0002", s, e);
            }
        }
        #endregion
        //---------------------------------------------------------------------
        /// <summary>
        /// ファイルが存在するかを調べる
        /// </summary>
        /// <param name="file">ファイル</param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public static bool IsExistFile(string file) {
            try {
                // File.Exists returns false rather than throwing for null, invalid or unreadable
                // paths, and also for a path that names a folder.
                if (File.Exists(file)) {
                    return true;
                }
                else {
                    return false;
                }
            }
            catch (Exception e) {
                string s = Resources.FILE_EXIST_ERROR + "ファイル=" + file + "  " + e.Message;
                logger.Error(CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0002", s);
                throw new MainException("CPUT_0002", s, e);
            }
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// ファイルを開く
        /// </summary>
        /// <param name="file">ファイル</param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public static void OpenFile(string file) {
            try {
                if (IsExistFile(file)) {
                    // Process.Start given a file path opens it with the program associated with it
                    // in the shell. A missing file shows a message box rather than throwing.
                    System.Diagnostics.Process.Start(file);
                }
                else {
                    System.Windows.Forms.MessageBox.Show( Resources.FILE_NOT_EXIST + "ファイル=" + file);
                }
            }
            catch (Exception e) {
                string s = Resources.FILE_OPEN_ERROR + "ファイル=" + file + "  " + e.Message;
                logger.Error(CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0002", s);
                throw new MainException("CPUT_0002", s, e);
            }
        }
        //=====================================================================
        /// <summary>
        /// 指定したパスに、有効なパスか調べる
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        //=====================================================================
        public static bool IsFilePathValidity(string file) {
            try {
                // GetFullPath checks only that the path is well formed, so the path need not
                // exist. Malformed input, such as illegal characters or a bad format, throws and
                // returns false, while a SecurityException is logged and thrown as MainException.
                string fullPath = System.IO.Path.GetFullPath(file);
                return true;
            }
            catch (System.Security.SecurityException e) {
                string s = "ファイル=" + file + "  " + e.Message;
                logger.Error(CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0002", s);

                throw new MainException("CPUT_0002", s, e);
            }
            catch (Exception ) {
                return false;
            };
        }

        /// <summary>
        /// Replaces each character that is not allowed in a file name with a space; for example
        /// "a/b:c" becomes "a b c". Path separators count as invalid, so a full path is flattened
        /// into one name. On an error, such as null input, the error is logged and the input is
        /// returned unchanged.
        /// </summary>
        public static string CorrectFileName(string filename) {
            try {
                string ret = filename;
                char[] invalid = System.IO.Path.GetInvalidFileNameChars();
                if (ret.IndexOfAny(invalid) != -1) {
                    for (int i = 0; i < invalid.Length; i++) {
                        ret = ret.Replace(invalid[i], ' ');
                    }
                }
                return ret;
            }
            catch (Exception e) {
                logger.Error(CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0002", e.Message);
                return filename;
            }
        }
        #endregion

        #region copy-directory

        /// <summary>
        /// Recursively copies a folder tree. A missing destination folder is created and given the
        /// source folder's attributes, and bOverwrite is forced to true there and in every
        /// subfolder below it. For an existing destination, bOverwrite decides whether existing
        /// files are replaced or kept. Errors are logged and rethrown as a plain Exception carrying
        /// the same message, not as MainException.
        /// </summary>
        public static void CopyDirectory(string stSourcePath, string stDestPath, bool bOverwrite) {
            try {
                //コピー先のディレクトリがなければ作成する
                if (System.IO.Directory.Exists(stDestPath) == false) {
                    CreateDirectory(stDestPath);
                    File.SetAttributes(stDestPath, File.GetAttributes(stSourcePath));
                    bOverwrite = true;
                }

                if (bOverwrite) {
                    //コピー先のディレクトリにおいて、
                    //同じファイルが存在していたら、常に上書きする
                    foreach (string stSourceFile in System.IO.Directory.GetFiles(stSourcePath)) {
                        string stDestFile =
                            System.IO.Path.Combine(stDestPath,
                            System.IO.Path.GetFileName(stSourceFile));
                        //同じファイルが存在していたら、常に上書きする
                        File.Copy(stSourceFile, stDestFile, true);
                    }
                }
                else {
                    //コピー先のディレクトリにおいて、
                    //同じファイルが存在していたら、常に上書きしない
                    foreach (string stSourceFile in System.IO.Directory.GetFiles(stSourcePath)) {
                        string stDestFile =
                            System.IO.Path.Combine(stDestPath,
                            System.IO.Path.GetFileName(stSourceFile));
                        //同じファイルが存在していたら、常に上書きしない
                        if (File.Exists(stDestFile) == false) {
                            // Existence is checked first, so files already in the destination are
                            // skipped rather than making File.Copy throw.
                            File.Copy(stSourceFile, stDestFile, false);
                        }
                    }
                }

                //コピー元のディレクトリのサブディレクトリを取得する
                foreach (string stSourceFolder in
                    System.IO.Directory.GetDirectories(stSourcePath)) {
                    //コピー先のディレクトリ名を決める
                    string stDestFolder =
                        System.IO.Path.Combine(stDestPath,
                        System.IO.Path.GetFileName(stSourceFolder));

                    //再帰を使用して、サブディレクトリもコピーする
                    CopyDirectory(stSourceFolder, stDestFolder, bOverwrite);
                }
            }
            catch (Exception e) {
                logger.Error(CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0002", e.Message);
                // Each level of the recursion logs and wraps again, so a failure deep in the tree
                // is logged once for each level above it.
                throw new Exception(e.Message, e);
            }
        }

        #endregion
    }
}
