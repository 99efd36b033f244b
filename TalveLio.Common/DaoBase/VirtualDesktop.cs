/*
 * Loads virtual-desktop settings once per process from VirtualDesktop.cnf in a RUN folder beside
 * the executing assembly and keeps them in a static singleton. If the file exists it is
 * deserialized with XmlSerializer and marked in operation; without it the defaults apply and
 * InOperation stays false. SQLog.LogPath reads InOperation and DriveName to place logs on the
 * desktop drive. Save deletes the file and rewrites it only while InOperation is true, and End
 * clears the singleton so the next GetInstance reads the file again.
 */
using System;
using TalveLio.Common.Logging;
using System.Xml.Serialization;
using System.Reflection;
using System.IO;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Util;

namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// 仮想デスクトップ用クラス
    /// </summary>
    public class VirtualDesktop
    {
        /// <summary>自身のインスタンス</summary>
        private static VirtualDesktop myObj = null;

        /// <summary>ロガー</summary>
        private static readonly LogService logger = LogService.GetInstance();

        /// <summary>XMLﾌｧｲﾙ</summary>
        private static string mXMLFile = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private VirtualDesktop()
        {
        }

        /// <summary>
        /// インスタンスの取得
        /// </summary>
        /// <returns></returns>
        public static VirtualDesktop GetInstance()
        {
            //  静的であるのでﾛｰﾄﾞ時に一回だけｲﾆｼｬﾙｲｽﾞすればよい。
            if (myObj == null)
            {
                // The first caller loads the file; if loading throws, myObj stays null and the
                // next call tries again.
                InitInstance();
            }
            return myObj;
        }

        /// <summary>
        /// テスト用に作る。
        /// </summary>
        /// <returns></returns>
        public static VirtualDesktop NewInstance()
        {
            // Bypasses the singleton and the file; DriveName and SysazaRoot stay null and
            // InOperation false until Initialize or assignment.
            return new VirtualDesktop();
        }

        /// <summary>
        /// コンフィグファイルの読み込み
        /// </summary>
        private static void InitInstance()
        {
            try
            {
                string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Fixed from the assembly location; Load and Save both use this path.
                mXMLFile = Path.Combine(dir, "RUN", "VirtualDesktop.cnf");
                myObj = Load();
            }
            catch (Exception e)
            {
                logger.Error(nameof(VirtualDesktop),
                MethodBase.GetCurrentMethod().Name,
                "DAO_00032",
                e.Message);
                throw new DaoBaseException("DAO_00032", e);
            }
        }

        /// <summary>
        /// 仮想デスクトップ運用中フラグ
        /// </summary>
        [XmlIgnore]
        public bool InOperation { get; set; }

        /// <summary>
        /// 仮想デスクトップのドライブ名
        /// </summary>
        public string DriveName { get; set; }

        /// <summary>
        /// 積算のルートパス
        /// </summary>
        public string SysazaRoot { get; set; }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            InOperation = false;
            DriveName = "N";
            SysazaRoot = "R3System";
        }

        /// <summary>インスタンスをコピー</summary>
        /// <returns>インスタンスをコピー</returns>
        public VirtualDesktop Clone()
        {
            //  インスタンス化
            VirtualDesktop clone = new VirtualDesktop();
            clone.Initialize();
            // Initialize runs first, and all three properties are then overwritten from this
            // instance, so the clone matches it.
            VirtualDesktop myObj = this;       // コピー元はこのインスタンスの設定

            clone.InOperation = myObj.InOperation;
            clone.DriveName = myObj.DriveName;
            clone.SysazaRoot = myObj.SysazaRoot;

            return clone;
        }

        /// <summary>
        /// ロード
        /// </summary>
        /// <returns></returns>
        public static VirtualDesktop Load()
        {
            try
            {
                VirtualDesktop virtualDesktop = null;
                if (File.Exists(mXMLFile))
                {
                    using (FileStream stream = new FileStream(mXMLFile, FileMode.Open, FileAccess.Read))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(VirtualDesktop));
                        virtualDesktop = (VirtualDesktop)serializer.Deserialize(stream);
                        stream.Close();
                    }
                    // InOperation is marked XmlIgnore, so it is never read from the file; the
                    // file's presence alone sets it.
                    virtualDesktop.InOperation = true;
                }
                else
                {
                    virtualDesktop = new VirtualDesktop();
                    // No file gives drive N, root R3System and InOperation false, so SQLog writes
                    // under its own root path.
                    virtualDesktop.Initialize();
                }
                return virtualDesktop;
            }
            catch (Exception e)
            {
                string message = string.Format(Properties.Resources.VIRTUALDSK_CONFIG_READ_FAILURE, mXMLFile) + "：" + e.Message;
                logger.Error(nameof(VirtualDesktop),
                MethodBase.GetCurrentMethod().Name,
                "DAO_00032",
                message);
                throw new DaoBaseException("DAO_00032", message, e);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            try
            {
                //  念のため、既存のファイルを消しておく
                FileUtil.DeleteFile(mXMLFile);
                // With InOperation false the file stays deleted, so saving an object that is not
                // in operation removes the configuration.
                if (InOperation)
                {
                    using (FileStream stream = new FileStream(mXMLFile, FileMode.Create))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(VirtualDesktop));
                        serializer.Serialize(stream, this);
                        stream.Close();
                    }
                }
            }
            catch (Exception e)
            {
                string message = string.Format(Properties.Resources.VIRTUALDSK_CONFIG_WRITE_FAILURE, mXMLFile) + "  " + e.Message;
                logger.Error(GetType().Name,
                MethodBase.GetCurrentMethod().Name,
                "DAO_00032",
                message);
                throw new DaoBaseException("DAO_00032", message, e);
            }
        }

        /// <summary>廃棄</summary>
        public virtual void Dispose()
        {
            // Clears only the static reference; GetInstance loads a fresh object next time, while
            // callers holding the old one keep using it.
            myObj = null;
        }

        /// <summary>
        /// 後片付け
        /// </summary>
        public static void End()
        {
            if (myObj != null)
            {
                myObj.Dispose();
            }
        }
    }
}
