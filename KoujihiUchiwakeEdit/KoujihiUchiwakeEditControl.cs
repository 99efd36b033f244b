/*
 * Loads and saves one cost breakdown document that is stored as a single encrypted XML entry
 * inside a zip file. FileOpen extracts the zip into a TMP folder, decrypts the entry with AES or
 * falls back to R3U, and parses it into the model through the XML utility. It then checks the file
 * version and records the zip and XML paths. The extracted XML is deleted again on every exit.
 * Save reverses this by writing the model to XML, re-encrypting with the scheme detected on open,
 * and zipping back over the recorded zip path, so Save(true) depends on an earlier successful
 * FileOpen. 積み上げフラグ picks the read and write modes in both directions and must be set before
 * either call.
 */
using System;
using TalveLio.Common.Exceptions;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeData;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeFileUtil;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeXMLUtil;
using DevExpress.XtraEditors;
using TalveLio.Common.Util;

namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit
{
    /// <summary>
    /// 工事費内訳書編集処理を行います。
    /// </summary>
    public class KoujihiUchiwakeEditControl
    {
        #region external-field

        /// <summary>
        /// Shared logger instance; each method logs a Debug entry on start and an Error entry
        /// before rethrowing.
        /// </summary>
        protected readonly LogService mログサービス = LogService.GetInstance();

        /// <summary> 工事費内訳書 </summary>
        public KoujihiUchiwakeInfoManage 工事費内訳書
        {
            get { return m工事費内訳書; }
            set { m工事費内訳書 = value; }
        }

        /// <summary> 編集フラグ</summary>
        public bool 編集フラグ
        {
            get { return m編集フラグ; }
            set { m編集フラグ = value; }
        }

        /// <summary> 案件番号 </summary>
        public string 案件番号
        {
            get { return m案件番号; }
            set { m案件番号 = value; }
        }

        /// <summary> 展開済フラグ </summary>
        public bool 展開済フラグ
        {
            get { return m展開済フラグ; }
            set { m展開済フラグ = value; }
        }

        /// <summary> 積み上げフラグ </summary>
        public bool 積み上げフラグ
        {
            // When true, reading and writing use the 積み上げ variants of the output mode instead of
            // the plain ones.
            get { return m積み上げフラグ; }
            set { m積み上げフラグ = value; }
        }

        /// <summary> 解凍先パス </summary>
        public string 解凍先パス
        {
            get { return m解凍先パス; }
            set { m解凍先パス = value; }
        }

        /// <summary> 解凍先ファイル名 </summary>
        public string 解凍先ファイル名
        {
            get { return m解凍先ファイル名; }
            set { m解凍先ファイル名 = value; }
        }

        /// <summary> 暗号化方式 </summary>
        public 暗号化方式 暗号化方式
        {
            // Set by MeltZipFile according to which decryption succeeded, and read by Save to pick
            // the matching encryption.
            get { return m暗号化方式; }
            set { m暗号化方式 = value; }
        }

        #endregion

        #region original-field

        /// <summary>
        /// Stays null until FileOpen parses the XML; Dispose and CheckFileVersion act on whatever
        /// is here.
        /// </summary>
        private KoujihiUchiwakeInfoManage m工事費内訳書 = null;
        private bool m編集フラグ = false;
        /// <summary>
        /// Holds the text before the first underscore of the zip entry name, filled in by
        /// MeltZipFile.
        /// </summary>
        private string m案件番号 = string.Empty;
        private bool m展開済フラグ = false;
        private bool m積み上げフラグ = false;
        private string m解凍先パス = string.Empty;
        private string m解凍先ファイル名 = string.Empty;
        /// <summary>
        /// Starts as the enum's default value and is overwritten by MeltZipFile before Save can
        /// read it.
        /// </summary>
        private 暗号化方式 m暗号化方式 = default;
        private 工事費内訳書実行モード m工事費内訳書実行モード = KoujihiUchiwakeCommon.工事費内訳書実行モード.施工業者;

        /// <summary>
        /// Zip path given to FileOpen; Save(true) writes the new zip over this path.
        /// </summary>
        private string m保存先フルパス = string.Empty;
        /// <summary>
        /// Points at the extracted XML, which FileOpen deletes; Save(true) uses only its file name.
        /// </summary>
        private string m保存先ＸＭＬフルパス = string.Empty;
        #endregion

        #region method

        /// <summary>
        /// 「KoujihiUchiwakeEditControl」コンストラクタ。
        /// </summary>
        /// <param name="mode">モード(施工業者、法人、Web法人・・・)</param>
        public KoujihiUchiwakeEditControl(KoujihiUchiwakeCommon.工事費内訳書実行モード mode)
        {
            m工事費内訳書実行モード = mode;
        }

        /// <summary>
        /// ファイルオープン処理を行います。
        /// </summary>
        /// <param name="zipFilePath">xmlファイルパス</param>
        /// <returns>成功:true、失敗:false</returns>
        internal bool FileOpen(string zipFilePath)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty);

                // Exceptions thrown inside MeltZipFile arrive here already wrapped as
                // MainException and are wrapped once more by this method's catch.
                if (!this.MeltZipFile(zipFilePath)) // zipファイルを解凍する
                {
                    this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty, Constant.KE109);
                    XtraMessageBox.Show(Constant.KE109, Constant.MSG_TITLE_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The read mode depends on 積み上げフラグ, so the flag has to be set before FileOpen is
                // called.
                this.GetZipInnerXMLData(Path.Combine(this.m解凍先パス, this.m解凍先ファイル名)); // 工事費内訳書に取り込む

                // This check reads the version from the parsed model, so it has to run after the
                // XML has been loaded.
                if (!this.CheckFileVersion())
                {
                    this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty, Constant.KE105);
                    XtraMessageBox.Show(Constant.KE105, Constant.MSG_TITLE_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Both paths are recorded only on full success, so a failed open leaves the
                // previous save targets in place.
                this.m保存先フルパス = zipFilePath;
                this.m保存先ＸＭＬフルパス = Path.Combine(this.m解凍先パス, this.m解凍先ファイル名);

                return true;
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty, ex.Message);
                throw new MainException(ex.Message, ex);
            }
            finally
            {
                // Runs on success, failure and exception alike, so plaintext XML does not remain
                // in TMP. The path comes from the fields, which hold the last values MeltZipFile
                // assigned.
                KoujihiUchiwakeFileUtil.KoujihiUchiwakeFileUtil.DeleteFile(Path.Combine(this.m解凍先パス, this.m解凍先ファイル名));
            }
        }

        /// <summary>
        /// ZIPファイルを解凍します。
        /// </summary>
        /// <param name="zipPath">工事費内訳書ファイルパス</param>
        /// <returns>成功:true、失敗:false</returns>
        private bool MeltZipFile(string zipPath)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty);
                // This empty list is replaced at once by the utility's result.
                List<string> zipFileNameList = new List<string>();

                // ZIPファイル内のファイルチェック
                zipFileNameList = KoujihiUchiwakeFileUtil.KoujihiUchiwakeFileUtil.GetFileNameInZipFile(zipPath);

                // ファイル数が0の場合終了
                if (zipFileNameList.Count <= 0) return false;
                // ファイル数が1以外の場合終了
                if (zipFileNameList.Count != 1) return false;
                // 拡張子が.xmlでない場合終了
                if (Path.GetExtension(zipFileNameList[0]).ToUpper() != ".XML".ToUpper()) return false;
                // 解凍先フォルダ外を指すファイル名の場合終了
                string 解凍先フォルダ = Path.GetDirectoryName(Application.StartupPath) + "\\TMP";
                // Together with the checks above, extraction proceeds only for a zip with exactly
                // one entry whose extension is .xml in any letter case. For example, "123_a.XML"
                // passes, but a zip holding two files does not.
                if (!KoujihiUchiwakeFileUtil.KoujihiUchiwakeFileUtil.IsInsideFolder(解凍先フォルダ, Path.Combine(解凍先フォルダ, zipFileNameList[0]))) return false;

                // TMPフォルダ作成
                this.m解凍先パス = Path.GetDirectoryName(Application.StartupPath) + "\\TMP";

                // 積算システム.zipファイルの解凍
                KoujihiUchiwakeFileUtil.KoujihiUchiwakeFileUtil.FileUnZip(zipPath, this.m解凍先パス);

                // Copy of the TMP path that is passed to the R3U decryption call in the fallback.
                string 解凍先フォルダのパス = this.m解凍先パス;
                // 内訳ファイルを取得
                List<string> 内訳ファイルの一覧 = new List<string>();
                // The zip is listed a second time, and its single entry name becomes the extracted
                // file name used by FileOpen's cleanup and by Save(false).
                内訳ファイルの一覧 = KoujihiUchiwakeFileUtil.KoujihiUchiwakeFileUtil.GetFileNameInZipFile(zipPath);
                this.m解凍先ファイル名 = 内訳ファイルの一覧[0];

                string xml解凍先 = Path.Combine(this.m解凍先パス, this.m解凍先ファイル名);

                try
                {
                    //ファイルはAES暗号化方式で暗号化されていると判断して先に暗号のコピーを作り
                    //そちらを優先的に解読して産出物を作る。作業途中にエラーが発生或いは産出物が
                    //生成されない時のみ、元のファイルを使って旧形式のR3Uで暗号を使って産出物を作る
                    this.m暗号化方式 = 暗号化方式.Aes;

                    //ファイルを暗号化されたままの状態で退避させておき、その上でAES暗号化処理をして
                    //退避側ファイルに代わって現役のファイル化してから解凍ファイルxmlを解読する。
                    Crypt.DecryptFile(xml解凍先, xml解凍先 + ".dec");
                    // The file is decrypted to a ".dec" copy, the encrypted original is deleted,
                    // and the copy is renamed into place, so that xml解凍先 ends up holding
                    // plaintext. If DecryptFile throws, the original is still untouched for the
                    // R3U attempt.
                    FileUtil.DeleteFile(xml解凍先, false);
                    FileUtil.RenameFile(xml解凍先 + ".dec", xml解凍先);

                }
                catch (Exception)
                {
                    //AES暗号化にて暗号化されたファイルでない場合の処理
                    //AES暗号化の失敗が想定されたケースに備える処理。
                    FileUtil.DeleteFile(xml解凍先 + ".dec", false);
                    // By this point any partial ".dec" output has been removed and the encrypted
                    // file is still in place.
                    this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty, Constant.KE009);
                    // Recording R3U here makes a later Save(true) re-encrypt the file with the
                    // same scheme it was opened with.
                    this.m暗号化方式 = 暗号化方式.R3U;
                    // R3U decrypts the file in place; a false result makes MeltZipFile return
                    // false, and FileOpen then shows KE109.
                    if (!KoujihiUchiwakeFileSecurity.FileDecrypt(解凍先フォルダのパス, xml解凍先))
                    {
                        this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty, Constant.KE010);
                        return false;
                    }
                }
                // The document number is taken from the zip entry name, not from the name of the
                // zip file.
                this.m案件番号 = this.GetAnkenBango(this.m解凍先ファイル名);
                return true;
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty, ex.Message);
                // Any unexpected failure, such as an unreadable zip, is wrapped and rethrown
                // instead of being turned into a false result.
                throw new MainException(ex.Message, ex);
            }
        }

        /// <summary>
        /// XMLファイル内のデータを取得します。
        /// </summary>
        /// <param name="xmlPath">XMLファイルパス</param>
        private void GetZipInnerXMLData(string xmlPath)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty);
                KoujihiUchiwakeXMLUtil.KoujihiUchiwakeXMLUtil xmlUtil = new KoujihiUchiwakeXMLUtil.KoujihiUchiwakeXMLUtil();

                if (m積み上げフラグ)
                {
                    m工事費内訳書 = xmlUtil.XMLRead(xmlPath, 工事費内訳書出力モード.積み上げ保存);
                }
                else
                {
                    m工事費内訳書 = xmlUtil.XMLRead(xmlPath, 工事費内訳書出力モード.保存);
                }
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty, ex.Message);
                throw new MainException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 案件積算システムのバージョンをチェックします。
        /// </summary>
        /// <returns>true:バージョン一致,false:バージョン不一致</returns>
        internal bool CheckFileVersion()
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty);

                //バージョン以内に対応しているかチェック
                if (FileVersion.CompareSupportFileVersion(this.m工事費内訳書.基本情報.ファイルバージョン) <= 0)
                {
                    // Accepts the file when the comparison returns zero or a negative number, and
                    // rejects it for any positive result. If the model is still null, the property
                    // access throws and the error is rethrown as MainException.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty, ex.Message);
                throw new MainException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ファイル名から案件番号を取得します。
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>案件番号</returns>
        private string GetAnkenBango(string fileName)
        {
            int index = 0;
            string rtnAnkenBango = string.Empty;
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty);

                // Finds the first underscore only. For example, "12345_a.xml" gives "12345",
                // "_a.xml" gives an empty string at index 0, and a name with no underscore gives
                // an empty string.
                index = fileName.IndexOf("_");

                // 数字部分のみ取得
                if (0 <= index)
                {
                    rtnAnkenBango = fileName.Substring(0, index);
                }
                else
                {
                    rtnAnkenBango = string.Empty;
                }

                return rtnAnkenBango;
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                throw new MainException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ファイル保存処理を行います。
        /// </summary>
        /// <param name="status">true:ファイル保存,false:解凍先へのXMLファイル出力</param>
        /// <returns>成功:true、失敗:false</returns>
        internal bool Save(bool status)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty);

                if (status)
                {
                    // TMPフォルダ作成
                    string tmpPath = Path.GetDirectoryName(Application.StartupPath) + "\\TMP";

                    //XMLファイル作成
                    tmpPath = Path.Combine(tmpPath, Path.GetFileName(this.m保存先ＸＭＬフルパス));
                    // The XML is written into TMP under the same name as the opened entry, with
                    // the mode chosen by 積み上げフラグ.
                    this.SaveXmlFile(tmpPath, status);

                    //ファイル暗号化
                    string folderPath = Path.GetDirectoryName(tmpPath);
                    string filePath = tmpPath;

                    //保存されているxmlファイルの暗号化方式が判明しているので
                    //判定結果を使って暗号化の種別を選択する。旧式のR3Uのみ選択肢として残す
                    if (m暗号化方式.Equals(暗号化方式.Aes))
                    {
                        // This mirrors the decryption on open: the file is encrypted to ".enc",
                        // the plain file is deleted, and the ".enc" file is renamed into place, so
                        // the zip step picks up the encrypted content.
                        Crypt.EncryptFile(filePath, filePath + ".enc");
                        FileUtil.DeleteFile(filePath, false);
                        FileUtil.RenameFile(filePath + ".enc", filePath);
                    }
                    else
                    {
                        // R3U encrypts the file in place inside folderPath.
                        KoujihiUchiwakeFileSecurity.FileEncrypt(folderPath, filePath);
                    }

                    //zipファイル作成
                    KoujihiUchiwakeFileUtil.KoujihiUchiwakeFileUtil.FileZip(tmpPath, this.m保存先フルパス);

                    //XMLファイル・TMPフォルダ削除
                    KoujihiUchiwakeFileUtil.KoujihiUchiwakeFileUtil.DeleteFile(tmpPath);
                }

                //XMLファイル作成
                else
                {
                    // This branch writes plain XML to the extracted location without encrypting or
                    // zipping it, and recreates the file that FileOpen deleted.
                    this.SaveXmlFile(Path.Combine(this.m解凍先パス, this.m解凍先ファイル名), status);
                }

                return true;
            }
            catch (MainException)
            {
                // A MainException from a nested call is replaced by a fixed message with no inner
                // exception. Other exceptions keep their message and are attached as the inner
                // exception.
                string message = "ファイル保存処理でエラーが発生しました。";
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty, message);
                throw new MainException(message);
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty, ex.Message);
                throw new MainException(ex.Message, ex);
            }
        }

        /// <summary>
        /// XMLファイル保存処理を行います。
        /// </summary>
        internal void SaveXmlFile(string savePath, bool status)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                KoujihiUchiwakeXMLUtil.KoujihiUchiwakeXMLUtil xmlUtil = new KoujihiUchiwakeXMLUtil.KoujihiUchiwakeXMLUtil();

                // The mode is chosen from four combinations: status true gives 保存 or 積み上げ保存, and
                // status false gives ＸＭＬ or 積み上げＸＭＬ, depending on 積み上げフラグ. For example, status
                // false with the flag set writes 積み上げＸＭＬ.
                if (status)
                {
                    if (m積み上げフラグ)
                    {
                        xmlUtil.XMLWrite(savePath, m工事費内訳書, 工事費内訳書出力モード.積み上げ保存);
                    }
                    else
                    {
                        xmlUtil.XMLWrite(savePath, m工事費内訳書, 工事費内訳書出力モード.保存);
                    }
                }
                else
                {
                    if (m積み上げフラグ)
                    {
                        xmlUtil.XMLWrite(savePath, m工事費内訳書, 工事費内訳書出力モード.積み上げＸＭＬ);
                    }
                    else
                    {
                        xmlUtil.XMLWrite(savePath, m工事費内訳書, 工事費内訳書出力モード.ＸＭＬ);
                    }
                }
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, String.Empty, ex.Message);
                throw new MainException(ex.Message, ex);
            }
        }

        #endregion

        /// <summary>
        /// オブジェクトの破棄を行います。
        /// </summary>
        public void Dispose()
        {
            // The model is released through the property with a null-conditional call, so nothing
            // is done to it when no file has been opened.
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                //コントロールの破棄
                工事費内訳書?.Dispose();
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                throw new MainException(ex.Message, ex);
            }
        }

    }
}
