/*
 * Holds settings and file helpers shared by text import and export: the text folder, file
 * extensions, encoding, header flag and a work folder created on first use. Compress writes an
 * archive beside a text file, and UnZip extracts an archive into the work folder and returns the
 * first matching file. Dispose drops the work folder. The TEXT_NOCOMP debug switch turns off
 * compression on export and changes the default extension used for import.
 */
using System.Reflection;
using System.IO;
using TalveLio.Common.Logging;
using TalveLio.Common.Util;
using System.Text;
using TalveLio.Common.DaoBase.Properties;

namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// テキストファイル転送機能基本クラス
    /// </summary>
    public class DaoTextBase
    {
        /// <summary>
        /// Optional compression settings passed straight to Compression; null is allowed, and
        /// FileBufferClear resets the field to it.
        /// </summary>
        private BufferProperty mFileBuffer;

        /// <summary>
        /// Created the first time WokPath is read; until then WokPathClass returns null unless a
        /// value was assigned.
        /// </summary>
        private WorkFolder mWokPath;

        private bool mHeadOption;

        /// <summary>
        /// Set by the most recent existence check: the export target before it is opened, or the
        /// archive inside Compress.
        /// </summary>
        protected bool mExistFlag;

        /// <summary>
        /// When null, DaoWriter falls back to DaoEncoding.DefEncoding.
        /// </summary>
        protected Encoding mEncoding;

        #region ロガー定義
        protected readonly LogService logger = LogService.GetInstance();
        #endregion

        #region privateフィールド定義

        /// <summary>
        /// Empty by default, which makes export write into the work folder.
        /// </summary>
        private string mTextPath = "";

        private string mTextExt = ".csv";

        private string mZipExt = ".bdt";
        
        #endregion

        #region publicメソッド(コンストラクタ)

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DaoTextBase()
        {
        }

        protected bool IsNoComp()
        {
            // A substring match, so TEXT_NOCOMP anywhere in the debug string turns compression
            // off.
            return RunDebug.GetDebugString().IndexOf("TEXT_NOCOMP") > -1;
        }

        #endregion

        #region publicメソッド(プロパティ)

        /// <summary>
        /// TextPathを取得・設定
        /// </summary>
        /// <value>textPath</value>
        /// <returns>テキストファイルの保管場所のパス名</returns>
        public string TextPath
        {
            get
            {
                return mTextPath;
            }
            set
            {
                mTextPath = value;
                // Assigning a path creates the folder right away.
                if (!Directory.Exists(mTextPath))
                {
                    Directory.CreateDirectory(mTextPath);
                }
            }
        }

        /// <summary>
        /// 文字コードの設定
        /// </summary>
        public Encoding Encoding
        {
            set
            {
                mEncoding = value;
            }
        }

        /// <summary>
        /// テキスト拡張子
        /// </summary>
        public string TextExt
        {
            get
            {
                return mTextExt;
            }
            set
            {
                mTextExt = value;
            }
        }

        /// <summary>
        /// 圧縮拡張子
        /// </summary>
        public string ZipExt
        {
            get
            {
                return mZipExt;
            }
            set
            {
                mZipExt = value;
            }
        }

        public string Ext
        {
            get
            {
                // Extension that import adds to the default file name.
                return IsNoComp() ? TextExt : ZipExt;
            }
        }

        /// <summary>
        /// テキストファイルにヘッダー項目を出力するオプションフラグ
        /// </summary>
        public bool HeadOption
        {
            get
            {
                return mHeadOption;
            }
            set
            {
                mHeadOption = value;
            }
        }

        /// <summary>
        /// ファイルの存在確認
        /// </summary>
        public bool ExistFlag
        {
            get
            {
                return mExistFlag;
            }
        }

        /// <summary>
        /// ワークフォルダー取得
        /// </summary>
        public string WokPath
        {
            get
            {
                // Built on first access, so no work folder is made unless a path is needed.
                if (mWokPath == null)
                {
                    mWokPath = GetWorkFolder();
                }
                return mWokPath.Path;
            }
        }

        /// <summary>
        /// ワークフォルダークラスを取得する
        /// </summary>
        public WorkFolder WokPathClass
        {
            get
            {
                return mWokPath;
            }
            set
            {
                mWokPath = value;
            }
        }

        /// <summary>
        /// 圧縮・展開処理のBufferサイズ
        ///   Example:
        ///   this.IDao.FileBuffer.cBuffertSize = 12800;
        ///   this.IDao.FileBuffer.cCompressMethod = Compression.DeflateMethod.Default;
        /// </summary>
        public BufferProperty FileBuffer
        {
            get
            {
                return mFileBuffer;
            }
            set
            {
                mFileBuffer = value;
            }
        }

        /// <summary>
        /// 圧縮・展開処理のBufferサイズを初期化する
        /// </summary>
        public void FileBufferClear()
        {
            mFileBuffer = null;
        }

        #endregion



        #region protectedメソッド

        #region ワーク環境の構築

        /// <summary>
        /// ワークフォルダーを取得する
        /// </summary>
        public static WorkFolder GetWorkFolder()
        {
            // The work folder's path is relative: DaoBase, PATH_CHAR, Compress.
            string workPath = "DaoBase" + ConstDao.PATH_CHAR
                              + "Compress";
            return new WorkFolder(workPath);
        }

        //------
        //-- 圧縮

        /// <summary>
        /// 指定したファイルを圧縮
        /// </summary>
        /// <param name="inTextFile">指定するテキストファイル</param>
        /// <returns>圧縮したファイル</returns>
        public string Compress(string inTextFile)
        {
            return Compress(inTextFile, false);
        }

        /// <summary>
        /// 指定したファイルを圧縮
        /// </summary>
        /// <param name="inTextFile">指定するテキストファイル</param>
        /// <param name="noExists">すでに存在していたら、作成しないことフラグ</param>
        /// <returns>圧縮したファイル</returns>
        public string Compress(string inTextFile, bool noExists)
        {
            try
            {
                // Example: dir/EMP.csv gives dir/EMP.bdt under the default ZipExt.
                string exportFile = Path.GetDirectoryName(inTextFile) + ConstDao.PATH_CHAR +
                                    Path.GetFileNameWithoutExtension(inTextFile) + ZipExt;
                mExistFlag = File.Exists(exportFile);
                if (mExistFlag)
                {
                    // With noExists an existing archive is returned without recompressing;
                    // otherwise it is deleted and rebuilt.
                    if (noExists)
                    {
                        return exportFile;
                    }

                    FileUtil.DeleteFile(exportFile);
                }

                Compression.FileCompress(inTextFile, exportFile, FileBuffer);
                return exportFile;
            }
            catch (System.Exception e)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }
        }

        //------
        //-- 解凍

        /// <summary>
        /// 指定した圧縮ファイル解凍
        /// </summary>
        /// <param name="inZipFile">指定圧縮ファイル</param>
        /// <returns>解凍した一番目のテキストファイル</returns>
        public string UnZip(string inZipFile)
        {
            try
            {
                string targetFile = "";
                // Extracted files land in the work folder, not beside the archive.
                Compression.FileUnZip(inZipFile, WokPath, FileBuffer);
                DirectoryInfo dir = new DirectoryInfo(WokPath);
                // Example: an archive named EMP.bdt gives the pattern EMP.*, and the first file
                // GetFiles returns for it is used.
                string name = Path.GetFileNameWithoutExtension(inZipFile) + ".*";
                FileInfo[] files = dir.GetFiles(name);
                foreach (FileInfo file in files)
                {
                    targetFile = file.FullName;
                    break;
                }

                // No match raises DAO_00001, which the handler below rewraps as DAO_00002.
                if (targetFile.Length == 0)
                {
                    string msg = string.Format(Resources.FILE_NOT_FOUND, name);
                    throw new DaoBaseException("DAO_00001", msg);
                }

                return targetFile;
            }
            catch (System.Exception e)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }

        }

        /// <summary>
        /// ワークフォルダーのクリアー
        /// </summary>
        public virtual void WorkClear()
        {
            // Only a work folder that was created or assigned gets dropped.
            if (mWokPath != null)
            {
                mWokPath.Drop();
            }
        }

        public virtual void Dispose()
        {
            WorkClear();
        }

        #endregion

        #endregion
    }
}
