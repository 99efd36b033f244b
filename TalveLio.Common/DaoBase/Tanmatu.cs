/*
 * Keeps one process-wide terminal configuration, loaded with XmlSerializer or built from defaults
 * depending on the ApplicationType given to the first GetInstance call, and written back by Save.
 * Port and password fields are passed through UtilDao.Crypt before writing and through
 * UtilDao.Decrypt after loading and after saving. Fiscal-year state is held four ways: the
 * serialized "year,flag" string list, a year-to-flag dictionary, the list of years whose import
 * flag is on, and a parallel bool list. The Set* methods rebuild these four from one another.
 * Check validates an instance and returns the first error text, or an empty string when every rule
 * passes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Xml.Serialization;
using TalveLio.Common.Util;
using TalveLio.Common.Logging;
using TalveLio.Common.DaoAdapter;
using TalveLio.Common.Const;
using TalveLio.Common.Exceptions;
using TalveLio.Common.SysUser;

namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// クラス: 端末情報
    /// </summary>
    public class Tanmatu
    {
        // 読み込み制御データ
        public const string TORIKOMI_ON = "1";
        /// <summary>
        /// These two values are the flag half of each "year,flag" entry in UseYearList and the
        /// values stored in UseYearDic; SetNendoParam treats any other flag text as off.
        /// </summary>
        public const string TORIKOMI_OFF = "0";

        /// <summary>
        /// ＤＢサーバIPアドレス
        /// </summary>
        public string DbServerIp { get; set; }
        /// <summary>
        /// ＤＢサーバ名
        /// </summary>
        public string DbServerName { get; set; }
        /// <summary>
        /// デバッグ用ポート
        /// </summary>
        public string DebugPort { get; set; }
        /// <summary>
        /// デバッグ用ＤＢ名
        /// </summary>
        public string DebugDbName { get; set; }
        /// <summary>
        /// デバッグ用IPアドレス
        /// </summary>
        public string DebugIp { get; set; }
        /// <summary>
        /// デバッグ用キャプション
        /// </summary>
        public string DebugCaption { get; set; }
        /// <summary>
        /// サーバIPアドレス
        /// </summary>
        public string ServerIp { get; set; }
        /// <summary>
        /// サーバ名
        /// </summary>
        public string ServerName { get; set; }
        /// <summary>
        /// DBポート
        /// </summary>
        public string DbPort { get; set; }
        /// <summary>
        /// コントロール用ポート
        /// </summary>
        public string SockPort { get; set; }
        /// <summary>
        /// bcp結果移行フラグ
        /// </summary>
        public bool BcpMigrateFlag { get; set; }
        /// <summary>
        /// マシンタイプ 3:スタンドアロン 1:サーバ 2:クライアント
        /// mApplType=ServerInstallの場合には1に設定される。
        /// </summary>
        public short MachineType { get; set; }
        /// <summary>
        /// デバッグ用型
        /// </summary>
        public string DebugString { get; set; }
        /// <summary>
        /// 端末フラグ
        /// </summary>
        public bool TerminalFlag { get; set; }
        /// <summary>
        /// 利用組合せリスト
        /// </summary>
        private List<string> mUseYearList = new List<string>();

        /// <summary>
        /// 利用組合せディクショナリ
        /// </summary>
        private Dictionary<short, string> mUseYearDic = new Dictionary<short, string>();


        /// <summary>
        /// スキンスタイル
        /// </summary>
        public string SkinStyle { get; set; }
        /// <summary>
        /// アイコンサイズ
        /// </summary>
        public string IconSize { get; set; }
        /// <summary>
        /// 局コード 数値の文字列の扱いとする。
        /// </summary>
        public string KyokuCd { get; set; }
        /// <summary>
        /// 事業所コード 数値の文字列の扱いとする。
        /// </summary>
        public string JigyosyoCd { get; set; }
        /// <summary>
        /// 支所コード 数値の文字列の扱いとする。
        /// </summary>
        public string ShisyoCd { get; set; }
        /// <summary>
        /// キャッシュサイズ
        /// </summary>
        public int CacheSize { get; set; }
        /// <summary>
        /// 環境キャッシュ回数
        /// </summary>
        public int CacheKjnCount { get; set; }
        /// <summary>
        /// 環境キャッシュ回数
        /// </summary>
        public int CacheEnvCount { get; set; }
        /// <summary>
        /// リアルタイム通知レベル
        /// </summary>
        public short InfoOutLevel { get; set; }
        /// <summary>
        /// キャッシュサーバ
        /// </summary>
        public string CacheServer { get; set; }
        /// <summary>
        /// キャッシュサーバＩＰアドレス
        /// </summary>
        public string CacheServerIp { get; set; }
        /// <summary>
        /// キャッシュドメイン
        /// </summary>
        public string CacheServerDomain { get; set; }
        /// <summary>
        /// 共有フォルダ=15文字以内
        /// </summary>
        public string CacheShareFolder { get; set; }
        /// <summary>
        /// サーバ種別 1:サーバ専用機 2:クライアント兼用機
        /// </summary>
        public string ServerType { get; set; }
        /// <summary>
        /// マシン固有のアカウント
        /// </summary>
        public string MacAccount { get; set; }
        /// <summary>
        /// 拠点レベル
        /// </summary>
        public short KyotenLevel { get; set; }
        /// <summary>
        /// 管理区分 
        /// </summary>
        public string KanriKbn { get; set; }
        /// <summary>
        /// OSのシステムフォルダ
        /// </summary>
        public string WordPath { get; set; }
        /// <summary>
        /// ＋ＥＸＣＥＬフォルダパス
        /// </summary>
        public string ExcelPath { get; set; }
        /// <summary>
        /// 集信更新処理時仮式待機時間
        /// </summary>
        public int TensoProcWaitTime { get; set; }
        /// <summary>
        /// 集信更新処理時件数
        /// </summary>
        public int TensoProcLineCount { get; set; }    // 30 集信担当区間対応
        /// <summary>
        /// サーバ起動済フラグ
        /// </summary>
        public bool ServerConnectConf { get; set; }
        /// <summary> 閲覧モードでServerInstall
        /// </summary>
        public bool WebServerConnect { get; set; }

        /// <summary>
        /// 会計年度リスト
        /// </summary>
        public List<string> UseYearList
        {
            // Returns the live backing list, not a copy. XmlSerializer fills this get-only list
            // from the file on Load, and SetNendoParam can swap in the caller's own list. Edits
            // made here do not reach the dictionary or flag lists until SetNendoParam() runs.
            get { return mUseYearList; }

        }

        /// <summary>
        /// ユーザー利用範囲
        /// </summary>
        private List<string> mUseUserList = new List<string>();

        /// <summary>
        /// ユーザー利用範囲リスト
        /// </summary>
        public List<string> UseUserList
        {
            // Live list; SetUseUser replaces it with a fresh copy, so a reference taken earlier
            // stops tracking later updates.
            get { return mUseUserList; }
        }

        /// <summary>
        /// 取込会計年度フラグリスト
        /// </summary>
        [XmlIgnore()]
        public Dictionary<short, string> UseYearDic
        {
            // Excluded from XML so that only UseYearList is persisted; after Load, SetNendoParam
            // rebuilds this dictionary from that list.
            get { return mUseYearDic; }

        }

        /// <summary>
        /// 利用会計年度
        /// </summary>
        [XmlIgnore()]
        public ReadOnlyCollection<short> UseYear
        {
            get
            {
                // Read from NendoView on every access, so SetTorikomiYear(List) and SetTorikomiFlg
                // use whatever year order that view holds at call time.
                return NendoView.GetInstance().UseYear;
            }
        }

        /// <summary>
        /// オーバーロード可能なデフォルトの会計年度を取得する
        /// </summary>
        [XmlIgnore()]
        public short DefYear
        {
            get
            {
                // Falls back to 0 both when no NendoView instance exists and when it has no years;
                // otherwise returns the first entry of UseYear.
                if (NendoView.IsInstance())
                {
                    if (UseYear.Count >= 1)
                    {
                        return UseYear[0];
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 取込会計年度Listへのアクセス
        /// </summary>
        [XmlIgnore()]
        public List<short> TorikomiYear
        {
            get
            {
                // Returns the list last assigned through the setter or rebuilt by a Set* method;
                // it can be the caller's own list object.
                return mTorikomiYear;
            }
            set
            {
                SetTorikomiYear(value);
            }
        }

        /// <summary>
        /// 取込会計年度Setterメソッド
        /// </summary>
        /// <param name="torikomiYear"></param>
        private void SetTorikomiYear(List<short> torikomiYear)
        {
            // Stored by reference, not copied; the loop below fills only the other three views and
            // leaves this list as the caller passed it.
            mTorikomiYear = torikomiYear;
            try
            {
                mUseYearList.Clear();       //YYYY,0
                mUseYearDic.Clear();
                mTorikomiFlg.Clear();

                // Rebuilds the other views in UseYear order. Years in torikomiYear that are absent
                // from UseYear stay in mTorikomiYear but get no entry elsewhere. Example: UseYear
                // [2024, 2023] and torikomiYear [2023] give the list "2024,0","2023,1", flags
                // [false, true] and dictionary {2024:"0", 2023:"1"}. A repeated year in UseYear
                // would make Dictionary.Add throw.
                foreach (short key in UseYear)
                {
                    if (torikomiYear.Contains(key))
                    {
                        mTorikomiFlg.Add(true);
                        mUseYearList.Add(key.ToString() + "," + TORIKOMI_ON); //YYYY,0
                        mUseYearDic.Add(key, TORIKOMI_ON);
                    }
                    else
                    {
                        mTorikomiFlg.Add(false);
                        mUseYearList.Add(key.ToString() + "," + TORIKOMI_OFF); //YYYY,0
                        mUseYearDic.Add(key, TORIKOMI_OFF);
                    }
                }
            }
            catch (Exception se)
            {
                // Any exception from the rebuild is logged and rethrown as DaoBaseException
                // DAO_00032, with the original as the inner exception.
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00032", se.Message);
                throw new DaoBaseException("DAO_00032", se);
            }
        }

        /// <summary>
        /// 取込会計年度Setterメソッド
        /// </summary>
        /// <param name="useYearDic"></param>
        private void SetTorikomiYear(Dictionary<short, string> useYearDic)
        {
            // Called by AddTorikomiYear and DeleteTorikomiYear after they edit mUseYearDic. The
            // dictionary is the source here, so it is read but not cleared. The year, flag and
            // string lists are rebuilt in the dictionary's key enumeration order.
            try
            {
                mTorikomiFlg.Clear();
                // mTorikomiYear may be a list handed in through the TorikomiYear setter, so this
                // clear also empties that caller's list.
                mTorikomiYear.Clear();
                mUseYearList.Clear();
                foreach (short key in useYearDic.Keys)
                {
                    // Any value other than TORIKOMI_ON, including unexpected text, is treated as
                    // off.
                    if (useYearDic[key] == TORIKOMI_ON)
                    {
                        mTorikomiFlg.Add(true);
                        mTorikomiYear.Add(key);
                        mUseYearList.Add(key.ToString() + "," + TORIKOMI_ON); //YYYY,0
                    }
                    else
                    {
                        mTorikomiFlg.Add(false);
                        mUseYearList.Add(key.ToString() + "," + TORIKOMI_OFF); //YYYY,0
                    }
                }
            }
            catch (Exception se)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00032", se.Message);
                throw new DaoBaseException("DAO_00032", se);
            }
        }

        /// <summary>
        /// 取込会計年度フラグListへのアクセス
        /// </summary>
        [XmlIgnore()]
        public List<bool> TorikomiFlg
        {
            get
            {
                return mTorikomiFlg;
            }
            set
            {
                SetTorikomiFlg(value);
            }
        }

        /// <summary>
        /// 取込会計年フラグSetterメソッド
        /// </summary>
        /// <param name="torikomiFlg"></param>
        private void SetTorikomiFlg(List<bool> torikomiFlg)
        {
            // Stored by reference, so the padding below also changes the caller's list.
            mTorikomiFlg = torikomiFlg;
            try
            {
                mUseYearList.Clear();
                mTorikomiYear.Clear();
                mUseYearDic.Clear();
                for (int i = 0; i < UseYear.Count; i++)
                {
                    short key = UseYear[i];
                    // A flag list shorter than UseYear is padded with false so that indexing stays
                    // in range. For example, UseYear [2024, 2023, 2022] with flags [true] becomes
                    // [true, false, false] and TorikomiYear [2024]. Flags beyond UseYear's count
                    // stay in the list but are ignored.
                    if (torikomiFlg.Count < i + 1)
                    {
                        torikomiFlg.Add(false);
                    }
                    if (torikomiFlg[i])
                    {
                        mTorikomiYear.Add(key);
                        mUseYearList.Add(key.ToString() + "," + TORIKOMI_ON); //YYYY,0
                        mUseYearDic.Add(key, TORIKOMI_ON);
                    }
                    else
                    {
                        mUseYearList.Add(key.ToString() + "," + TORIKOMI_OFF); //YYYY,0
                        mUseYearDic.Add(key, TORIKOMI_OFF);
                    }
                }
            }
            catch (Exception se)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00032", se.Message);
                throw new DaoBaseException("DAO_00032", se);
            }
        }

        /// <summary>
        /// Years whose import flag is on; the Set* methods keep it in step with the string list,
        /// the dictionary and the flag list.
        /// </summary>
        private List<short> mTorikomiYear = new List<short>();

        /// <summary>
        /// One bool per year, at the same position as the matching entry of the source it was built
        /// from.
        /// </summary>
        private List<bool> mTorikomiFlg = new List<bool>();

        /// <summary>
        /// 正式文書ビューワのProxy経由
        /// 1: AdobeReaderのプロキシ使用 設定ファイルからの取得 3: IE設定
        /// </summary>
        public short DomainType { get; set; } = 1;

        /// <summary>
        /// InternetExplorerのProxy経由
        /// 0: Proxy未使用 ２:自動設定 ３:IE設定 4:HttpClient 5:HttpSocket
        /// </summary>
        public string ProxyMode { get; set; } = "3";
        /// <summary>
        /// InternetExplorerのProxy経由
        /// スキーマ 
        /// </summary>
        public string ProxySchema { get; set; } = "http";
        /// <summary>
        /// InternetExplorerのProxy経由
        /// host 
        /// </summary>
        public string ProxyHost { get; set; } = "";
        /// <summary>
        /// InternetExplorerのProxy経由
        /// ポート番号
        /// </summary>
        public int ProxyPort { get; set; } = 3128;
        /// <summary>
        /// InternetExplorerのProxy経由
        /// アカウント
        /// </summary>
        public string ProxyAccount { get; set; } = "";
        /// <summary>
        /// InternetExplorerのProxy経由
        /// パスワード
        /// </summary>
        public string ProxyPassword { get; set; } = "";

        /// <summary>
        /// 連携システムリストへのアクセス
        /// </summary>
        public List<string> LocalConnect = new List<string>(); // 30

        /// <summary>
        /// private指定
        /// </summary>
        private Tanmatu()
        {

        }
        /// <summary>
        /// Shared instance returned by the GetInstance methods; null until the first successful
        /// InitInstance, and null again after Dispose or End.
        /// </summary>
        private static Tanmatu myObj = null;
        /// <summary>
        /// Application type of the last successful InitInstance; Dispose does not reset it, and
        /// both Check and GetInstance read it.
        /// </summary>
        private static ApplicationType mApplType = ApplicationType.Normal;

        /// <summary>
        /// When nothing is loaded yet, initializes as ApplicationType.Login; once an instance
        /// exists, it is returned with no application-type check.
        /// </summary>
        public static Tanmatu GetInstance()
        {
            if (myObj == null)
            {
                return GetInstance(ApplicationType.Login);
            }
            return myObj;
        }

        /// <summary>
        /// インスタンスの取得処理(Bin用)
        /// </summary>
        /// <returns></returns>
        public static Tanmatu GetInstanceBin()
        {
            // The path switches to the run-folder file only when no instance exists yet. From then
            // on, XMLFile and the Recover branch use that path.
            if (myObj == null)
            {
                mXMLFile = DEF_FILE_BIN;
                return GetInstance(ApplicationType.Login);
            }
            return myObj;
        }

        /// <summary>
        /// ※Common.Applicationを推奨。インスタンスの取得処理
        /// </summary>
        public static Tanmatu GetInstance(ApplicationType applType)
        {
            if (myObj == null)
            {
                // Only the first call, or the first after Dispose, chooses how the instance is
                // built; for later calls, applType is used only in the check below.
                InitInstance(applType);
            }
            // Once loaded, asking for a different type throws unless the request is NonDB or the
            // instance was created as Tool. Example: after a first load as Menu,
            // GetInstance(Login) throws DAO_00032 while GetInstance(NonDB) returns the instance.
            if (applType != ApplicationType.NonDB && mApplType != ApplicationType.Tool && applType != mApplType)
            {
                string msg = string.Format(DaoBase.Properties.Resources.ENV_INSTANCE_APPLCATION_TYPE_FAILURE, "Tanmatu", applType.ToString());
                logger.Error("Tanmatu", MethodBase.GetCurrentMethod().Name, "DAO_00032", msg);
                throw new DaoBaseException("DAO_00032", msg);
            }
            return myObj;
        }

        /// <summary>
        /// Shared by static and instance methods to log each error before it is rethrown.
        /// </summary>
        private static readonly LogService logger = LogService.GetInstance();

        // 拡張用
        public static Tanmatu NewInstance()
        {
            // Returns a bare instance with no defaults set; every call in this class follows it
            // with Initialize.
            return new Tanmatu();
        }

        /// <summary>
        /// インスタンスの初期化処理
        /// </summary>
        private static void InitInstance(ApplicationType applType)
        {
            try
            {
                // Install and NonDB never read the file and start from Initialize defaults.
                if (applType == ApplicationType.Install || applType == ApplicationType.NonDB)
                {
                    myObj = NewInstance();
                    myObj.Initialize();
                }
                else if (applType == ApplicationType.ServerInstall)
                {
                    myObj = NewInstance();
                    myObj.Initialize();
                    // ServerInstall starts from defaults, then forces the server machine type and
                    // the local-host DB server address from SysManageCommon.
                    myObj.MachineType = Const.SysManageCommon.マシンタイプ.サーバ;
                    myObj.DbServerIp = Const.SysManageCommon.サーバＩＰアドレス.LocalHost;
                }
                else if (applType == ApplicationType.Recover)
                {
                    // Recover loads the file when it exists and otherwise falls back to defaults
                    // instead of failing.
                    if (File.Exists(XMLFile))
                    {
                        myObj = Load(XMLFile);
                    }
                    else
                    {
                        myObj = NewInstance();
                        myObj.Initialize();
                    }
                }
                else
                {
                    // Every other type, including Login and Menu, requires the file. A missing or
                    // unreadable file comes out of Load as DaoBaseException, which is logged and
                    // wrapped again below.
                    myObj = Load(XMLFile);
                }
                // Recorded only after a successful build, so a failed initialization leaves the
                // previous type in place.
                mApplType = applType;
            }
            catch (Exception e)
            {
                logger.Error("Tanmatu", MethodBase.GetCurrentMethod().Name, "DAO_00032", e.Message);
                throw new DaoBaseException("DAO_00032", e);
            }
        }

        /// <summary>
        /// 会計年度パラメータのセッティング
        /// </summary>
        public void SetNendoParam()
        {
            // Re-derives the dictionary, year list and flag list from the current string list, for
            // example after it was edited through UseYearList.
            SetNendoParam(mUseYearList);
        }

        /// <summary>
        /// 会計年度のParamを設定
        /// </summary>
        /// <param name="useYearList"></param>
        public void SetNendoParam(List<string> useYearList)
        {
            try
            {
                // Takes the caller's list by reference and sorts it in place, so the argument
                // itself is reordered.
                mUseYearList = useYearList;

                // A string sort followed by Reverse gives descending order, which matches numeric
                // order for years with the same digit count. Example: "2023,1","2024,0" becomes
                // "2024,0","2023,1".
                mUseYearList.Sort();
                mUseYearList.Reverse();
                mTorikomiYear.Clear();
                mTorikomiFlg.Clear();
                mUseYearDic.Clear();
                string[] use;
                foreach (string str in mUseYearList)
                {
                    // 年度,取込フラグ
                    use = new string[] { "0", "" };
                    // Each entry must be "year,flag". An entry without a comma fails on use[1], a
                    // non-numeric or out-of-range year fails Int16.Parse, and a repeated year
                    // fails Dictionary.Add; each surfaces as DaoBaseException DAO_00032.
                    use = str.Split(',');

                    short year = Int16.Parse(use[0]);
                    string torikomi = use[1];
                    // 取込フラグオンの場合
                    if (torikomi == Tanmatu.TORIKOMI_ON)
                    {
                        mTorikomiYear.Add(year);
                        mTorikomiFlg.Add(true);
                    }
                    else
                    {
                        mTorikomiFlg.Add(false);
                    }
                    // The flag text is stored as read, so a value other than TORIKOMI_ON stays in
                    // the dictionary even though it counts as off.
                    mUseYearDic.Add(year, torikomi);
                }
            }
            catch (Exception se)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00032", se.Message);
                throw new DaoBaseException("DAO_00032", se);
            }
        }

        /// <summary>
        /// 初期状態のObjectを生成する。
        /// </summary>
        public void Initialize()
        {
            // Resets persisted settings to empty or zero values, with MachineType set to
            // standalone and KanriKbn to "00". DomainType, the Proxy settings, WebServerConnect
            // and DebugCaption are not touched. An instance reset here still fails Check, because
            // JigyosyoCd is empty.
            CacheEnvCount = 0;
            CacheKjnCount = 0;
            CacheServer = "";
            CacheServerIp = "";
            CacheServerDomain = "";
            CacheShareFolder = "";
            CacheSize = 0;
            DebugDbName = "";
            this.DebugPort = "";
            this.DebugIp = "";
            this.DebugString = "";
            ExcelPath = "";
            InfoOutLevel = 0;
            JigyosyoCd = "";
            KyokuCd = "";
            KyotenLevel = 0;
            LocalConnect.Clear();
            MacAccount = "";
            MachineType = Const.SysManageCommon.マシンタイプ.スタンドアロン;
            ServerType = "";
            KanriKbn = "00";
            ShisyoCd = "";
            SkinStyle = "";
            IconSize = "";
            ServerIp = "";
            ServerName = "";
            this.DbPort = "";
            this.SockPort = "";
            this.BcpMigrateFlag = false;
            DbServerIp = "";
            DbServerName = "";
            this.TerminalFlag = false;
            WordPath = "";
            TensoProcWaitTime = 0;
            TensoProcLineCount = 0;     // 30 集信担当区間対応
            ServerConnectConf = false;

            // Clears all five collections in place, so references previously obtained through
            // UseYearList, TorikomiYear or TorikomiFlg also see the empty state.
            mUseYearList.Clear();
            mTorikomiYear.Clear();
            mTorikomiFlg.Clear();
            mUseYearDic.Clear();
            mUseUserList.Clear();
        }


        /// <summary>
        /// オブジェクトのコピーを生成する。
        /// </summary>
        /// <returns></returns>
        public Tanmatu Clone()
        {
            // 新たに生成する。初期化処理で初期化する
            Tanmatu newInstance = new Tanmatu();
            // Initialize runs first, so fields not copied below, such as LocalConnect, start
            // empty; DebugCaption is set by neither step and stays null.
            newInstance.Initialize();
            Tanmatu myObj = this;       // コピー元はこのインスタンスの設定

            newInstance.CacheEnvCount = myObj.CacheEnvCount;
            newInstance.CacheKjnCount = myObj.CacheKjnCount;
            newInstance.CacheServer = myObj.CacheServer;
            newInstance.CacheServerDomain = myObj.CacheServerDomain;
            newInstance.CacheShareFolder = myObj.CacheShareFolder;
            newInstance.CacheSize = myObj.CacheSize;
            newInstance.DebugDbName = myObj.DebugDbName;
            newInstance.DebugPort = myObj.DebugPort;
            newInstance.DebugString = myObj.DebugString;
            newInstance.DebugIp = myObj.DebugIp;
            newInstance.ExcelPath = myObj.ExcelPath;
            newInstance.InfoOutLevel = myObj.InfoOutLevel;
            newInstance.JigyosyoCd = myObj.JigyosyoCd;
            newInstance.KyokuCd = myObj.KyokuCd;
            newInstance.KyotenLevel = myObj.KyotenLevel;
            newInstance.MacAccount = myObj.MacAccount;
            newInstance.MachineType = myObj.MachineType;
            newInstance.ServerType = myObj.ServerType;
            newInstance.KanriKbn = myObj.KanriKbn;
            newInstance.ShisyoCd = myObj.ShisyoCd;
            newInstance.SkinStyle = myObj.SkinStyle;
            newInstance.IconSize = myObj.IconSize;
            newInstance.SockPort = myObj.SockPort;
            newInstance.TerminalFlag = myObj.TerminalFlag;
            newInstance.WordPath = myObj.WordPath;
            // A copy of the string list is passed to SetNendoParam so that the clone's sort and
            // rebuild never reorder this instance's list.
            newInstance.SetNendoParam(new List<string>(myObj.UseYearList));
            newInstance.DbServerIp = myObj.DbServerIp;
            newInstance.DbServerName = myObj.DbServerName;
            newInstance.ServerName = myObj.ServerName;
            newInstance.ServerIp = myObj.ServerIp;
            newInstance.DbPort = myObj.DbPort;
            newInstance.BcpMigrateFlag = myObj.BcpMigrateFlag;
            newInstance.CacheServerIp = myObj.CacheServerIp;
            // SetUseUser copies element by element, so the two instances do not share the user
            // list.
            newInstance.SetUseUser(myObj.UseUserList);    // 30
            newInstance.TensoProcWaitTime = myObj.TensoProcWaitTime;
            newInstance.TensoProcLineCount = myObj.TensoProcLineCount;            // 30 集信担当区間対応
            newInstance.ServerConnectConf = myObj.ServerConnectConf;
            newInstance.WebServerConnect = myObj.WebServerConnect;
            newInstance.DomainType = myObj.DomainType;
            newInstance.ProxyMode = myObj.ProxyMode;
            newInstance.ProxySchema = myObj.ProxySchema;
            newInstance.ProxyHost = myObj.ProxyHost;
            newInstance.ProxyPort = myObj.ProxyPort;
            newInstance.ProxyAccount = myObj.ProxyAccount;
            newInstance.ProxyPassword = myObj.ProxyPassword;
            return newInstance;
        }

        /// <summary>
        /// エラーが存在しない場合は空白を返却する。
        /// </summary>
        public string Check(bool onLine)
        {
            // Returns the first failing rule's message, checking in this order: machine type,
            // server settings when required, the site codes, skin style, machine account,
            // KyotenLevel 1 to 3, and KanriKbn.
            Tanmatu myObj = this;       // チェックするのはこのインスタンスの設定
            bool isCheck;               // サーバの情報のチェック
            switch (myObj.MachineType)
            {
                case 3: // スタンドアロン
                    isCheck = false;
                    break;
                case 1: // サーバ
                    isCheck = true;
                    break;
                case 2: // クライアント
                    // The client case reads the static mApplType of the shared instance, not data
                    // on this object. Login and Menu skip server checks, and other types check
                    // them only when onLine is true. Example: MachineType 2, mApplType Normal and
                    // onLine false go straight to the JigyosyoCd check.
                    if (mApplType == ApplicationType.Login || mApplType == ApplicationType.Menu)
                    {
                        isCheck = false;
                    }
                    else
                    {
                        if (onLine)
                        {
                            isCheck = true;
                        }
                        else
                        {
                            isCheck = false;
                        }
                    }
                    break;
                default: return ("マシンタイプの値が不正"); ;
            }
            if (isCheck)
            {
                if (myObj.ServerIp == null || myObj.ServerIp.Length == 0)
                {
                    return ("コントロール IPが設定されていない。");
                }
                if (myObj.SockPort == null || myObj.SockPort.Length == 0)
                {
                    return ("コントロール ポート番号が設定されていない。");
                }
                if (myObj.DbServerIp == null || myObj.DbServerIp.Length == 0)
                {
                    return ("ＤＢ IPが設定されていない。");
                }
                // Only "1" and "2" pass, and this check is reached only when server settings are
                // being checked.
                switch (myObj.ServerType)  // サーバタイプ
                {
                    case "1":
                    case "2":
                        break;
                    default: return ("サーバタイプの値が不正"); ;
                }
            }
            if (myObj.JigyosyoCd == null || myObj.JigyosyoCd.Length == 0)
            {
                return ("事業所コードが設定されていない。");
            }
            if (myObj.KyokuCd == null || myObj.KyokuCd.Length == 0)
            {
                return ("局コードが設定されていない。");
            }
            if (myObj.ShisyoCd == null || myObj.ShisyoCd.Length == 0)
            {
                return ("支所コードが設定されていない。");
            }
            if (myObj.SkinStyle == null || myObj.SkinStyle.Length == 0)
            {
                return ("スキンスタイルが設定されていない。");
            }
            if (myObj.MacAccount == null || myObj.MacAccount.Length == 0)
            {
                return ("マシンアカウントが設定されていない。");
            }
            switch (myObj.KyotenLevel)
            {
                case 1:
                case 2:
                case 3:
                    break;
                default:
                    return ("拠点レベルの値が不正");  ; ;
            }
            // KanriKbn is the last rule, so a value in this list is what makes the method return
            // the empty success string.
            switch (myObj.KanriKbn)  // 管理区分
            {
                case "00": // 通常
                case "11":
                case "12":
                case "21":
                case "22":
                case "31":
                case "32":
                case "33":
                    return "";
                default:
                    return ("管理区分が設定が不正"); ;
            }
        }

        /// <summary>
        /// 取込月引数会計年度判別メソッド("0"～"12")
        /// </summary>
        /// <param name="yy">会計年度</param>
        public bool IsNendo(short yy)
        {
            // Gives the same result as IsTorikomi by a linear scan, reading through the
            // TorikomiYear property instead of the field.
            for (int i = 0; i < this.TorikomiYear.Count; i++)
            {
                if (TorikomiYear[i] == yy)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 取込会計年度判別メソッド
        /// </summary>
        /// <param name="yyyy">会計年度</param>
        public bool IsTorikomi(short yyyy)
        {
            // True only when the year is in the import-on list; a year held in UseYearDic with its
            // flag off returns false, the same as an unknown year.
            for (int i = 0; i < mTorikomiYear.Count; i++)
            {
                if (mTorikomiYear[i] == yyyy)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 使用年度リストによる取込区分取得
        /// </summary>
        /// <param name="yy">会計年度</param>
        public string IsTorikomiList(short yy)
        {
            try
            {
                // Defaults to TORIKOMI_OFF, so a year not found in the string list reads as off.
                string strResult = TORIKOMI_OFF;
                //使用会計年度リスト
                foreach (string useNendo in mUseYearList)
                {
                    string[] nendo = useNendo.Split(',');
                    // Unlike SetNendoParam, entries without a comma are skipped here instead of
                    // failing. The flag of the first matching entry is returned as stored, and a
                    // non-numeric year still throws and is rethrown as DAO_00032.
                    if (nendo.Length > 1)
                    {
                        short nen = short.Parse(nendo[0]);
                        string flg = nendo[1];
                        //指定会計年度の場合
                        if (nen == yy)
                        {
                            strResult = flg;
                            break;
                        }
                    }
                }
                return strResult;
            }
            catch (Exception se)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00032", se.Message);
                throw new DaoBaseException("DAO_00032", se);
            }
        }

        /// <summary>
        /// Static initializers run in textual order and mXMLFile is assigned further down, so this
        /// reads null when the type loads. It stays null until Load runs, which is why Reload falls
        /// back to XMLFile.
        /// </summary>
        private static string mFilePath = XMLFile;

        /// <summary>
        /// Default file in the config folder; DEF_FILE_BIN has the same file name in the run folder
        /// and is selected through GetInstanceBin.
        /// </summary>
        private static string DEF_FILE = ConstData.GetCnfFolder() + ConstDao.PATH_CHAR + "TalveLio.Common.Tanmatu.env";

        private static string DEF_FILE_BIN = ConstData.GetRunFolder() + ConstDao.PATH_CHAR + "TalveLio.Common.Tanmatu.env";

        /// <summary>
        /// Path used by InitInstance; only GetInstanceBin changes it.
        /// </summary>
        private static string mXMLFile = DEF_FILE;

        /// <summary>
        /// ＸＭＬファイルのパス
        /// Getメソッドで使用
        /// </summary>
        public static string XMLFile { get { return mXMLFile; } }

        /// <summary>
        /// リードメソッド
        /// </summary>
        public Tanmatu Reload()
        {
            // Replaces the shared instance, whichever instance this is called on, by reloading
            // from the last path given to Load. If Load throws, myObj stays null and the next
            // GetInstance initializes again; mApplType is kept.
            Dispose();      // 一度破棄する。
            myObj = Load(mFilePath ?? XMLFile);
            return myObj;
        }

        /// <summary>
        /// 指定したパスからファイルを読み込み、オブジェクトを生成して返す。
        /// 引数　　：String
        /// 戻り値　：Tanmatu
        /// </summary>
        public static Tanmatu Load(string file)
        {
            // Set before the try, so even a failed load changes the path that Reload uses next.
            mFilePath = file;

            // Names the current step so that the error message shows where reading stopped.
            string debugLog = "file Load";
            try
            {
                Tanmatu tm = null;

                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    // XmlSerializer fills the get-only UseYearList and UseUserList through their
                    // getters and skips the XmlIgnore members, so only the year string list is
                    // read and the rest is derived next.
                    XmlSerializer xs = new XmlSerializer(typeof(Tanmatu));
                    tm = (Tanmatu)xs.Deserialize(fs);
                    fs.Close();
                }
                debugLog = "SetNendoParam";
                // Must run before anything reads TorikomiYear, TorikomiFlg or UseYearDic, which
                // are not in the file; bad list entries fail here and are reported with
                // step=SetNendoParam.
                tm.SetNendoParam(tm.UseYearList);       // 会計年度のParamを設定
                debugLog = "Decrypt DebugPort";
                // These fields sit in the file in the form UtilDao.Crypt produced in Save, and are
                // turned back here.
                tm.DebugPort = UtilDao.Decrypt(tm.DebugPort);
                debugLog = "Decrypt DebugDbName";
                tm.DebugDbName = UtilDao.Decrypt(tm.DebugDbName);
                debugLog = "Decrypt SockPort";
                tm.SockPort = UtilDao.Decrypt(tm.SockPort);
                debugLog = "Decrypt DbPort";
                tm.DbPort = UtilDao.Decrypt(tm.DbPort);
                // After decryption, a non-empty port longer than five characters that does not
                // begin with "***" is replaced with the fixed value below.
                if (tm.SockPort.Length != 0 && !tm.SockPort.StartsWith("***", StringComparison.Ordinal) && tm.SockPort.Length > 5)
                {
                    tm.SockPort = "34544";
                }
                // proxyPasswordの暗号化/復号化
                tm.ProxyPassword = UtilDao.Decrypt(tm.ProxyPassword);

                // ＩＰアドレス、ホスト名がnull場合、""に設定する
                if (tm.DebugCaption == null)
                {
                    tm.DebugCaption = "";
                }
                // Nulls from missing XML elements become empty strings so that the Length checks
                // below, and the one in Save's finally block, do not throw.
                if (tm.DbServerIp == null)
                {
                    tm.DbServerIp = "";
                }
                if (tm.ServerIp == null)
                {
                    tm.ServerIp = "";
                }
                if (tm.CacheServerIp == null)
                {
                    tm.CacheServerIp = "";
                }
                // An empty cache server IP takes CacheServer. An empty DB server IP takes both
                // ServerIp and ServerName.
                if (tm.CacheServerIp.Length == 0)
                {
                    tm.CacheServerIp = tm.CacheServer;
                }
                if (tm.DbServerIp.Length == 0)  // ＤＢサーバＩＰの設定がない場合
                {
                    tm.DbServerIp = tm.ServerIp;
                    tm.DbServerName = tm.ServerName;
                }
                return tm;
            }
            catch (Exception e)
            {
                // Any failure, including a missing file, is logged with the file path and the
                // step, then rethrown as DaoBaseException DAO_00032 with the original as the inner
                // exception.
                string msg = string.Format(DaoBase.Properties.Resources.TANMATSU_CONFIG_READ_FAILURE, file) + " step=" + debugLog + "：" + e.Message;
                logger.Error("Tanmatu", MethodBase.GetCurrentMethod().Name, "DAO_00032", msg);
                throw new DaoBaseException("DAO_00032", msg, e);
            }
        }

        /// <summary>
        /// 指定したファイルにObjectを保存する。
        /// 引数　　：tm　Tanmatu  IN
        /// 引数　　：saveFile  String  IN
        /// </summary>
        public void Save(Tanmatu tm, string saveFile)
        {
            string ip = "";
            string svr = "";
            try
            {
                // The DB server IP and name are captured before writing so that the finally block
                // can put them back on tm whether or not the write succeeds, provided the IP was
                // non-empty.
                ip = tm.DbServerIp;
                svr = tm.DbServerName;

                // These steps change this instance's own fields into their stored form; the object
                // written is tm, and the decrypt steps after the write return the fields to plain
                // values.
                DebugPort = UtilDao.Crypt(DebugPort);
                DebugDbName = UtilDao.Crypt(DebugDbName);
                SockPort = UtilDao.Crypt(SockPort);
                DbPort = UtilDao.Crypt(DbPort);
                ProxyPassword = UtilDao.Crypt(ProxyPassword);

                // The string list is sorted descending in place, the same order SetNendoParam
                // produces, before it is written.
                mUseYearList.Sort();
                mUseYearList.Reverse();

                // The old file is deleted and then recreated with FileMode.Create, so the output
                // holds only the new serialization.
                FileUtil.DeleteFile(saveFile, true);

                using (FileStream fs = new FileStream(saveFile, FileMode.Create))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(Tanmatu));
                    xs.Serialize(fs, tm);
                    fs.Close();
                }
                DebugPort = UtilDao.Decrypt(DebugPort);
                DebugDbName = UtilDao.Decrypt(DebugDbName);
                SockPort = UtilDao.Decrypt(SockPort);
                DbPort = UtilDao.Decrypt(DbPort);
                ProxyPassword = UtilDao.Decrypt(ProxyPassword);
            }
            catch (Exception e)
            {
                string msg = string.Format(DaoBase.Properties.Resources.TANMATSU_CONFIG_WRITE_FAILURE, XMLFile) + "  " + e.Message;
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00032", msg);
                throw new DaoBaseException("DAO_00032", msg, e);
            }
            finally
            {
                if (ip.Length != 0)
                {
                    tm.DbServerIp = ip;
                    tm.DbServerName = svr;
                }
            }
        }


        /// <summary>
        /// staticのインスタンス変数を解放する。
        /// </summary>
        public virtual void Dispose()
        {
            // Only clears the shared reference; mApplType, the path fields and this instance's
            // data are kept.
            myObj = null;
        }

        /// <summary>
        /// インスタンスの終了処理
        /// </summary>
        public static void End()
        {
            // Does nothing when no instance is loaded.
            if (myObj != null)
            {
                myObj.Dispose();
            }
        }

        /// <summary>
        /// 取込値の追加、更新
        /// </summary>
        public void AddTorikomiYear(short nendo, bool isTorikomi)
        {
            try
            {
                if (isTorikomi)
                {
                    // Turning a year on adds it to the dictionary if needed, and the rebuild runs
                    // only when the stored flag actually changes. Example: {2024:"0"} with (2024,
                    // true) becomes {2024:"1"} and TorikomiYear [2024].
                    if (!mUseYearDic.ContainsKey(nendo) || mUseYearDic[nendo] != TORIKOMI_ON)
                    {
                        mUseYearDic[nendo] = TORIKOMI_ON;
                        SetTorikomiYear(mUseYearDic);
                    }
                }
                else
                {
                    // Turning off a year that is not in the dictionary does nothing; the year is
                    // not added with an off flag.
                    if (mUseYearDic.ContainsKey(nendo))
                    {
                        mUseYearDic[nendo] = TORIKOMI_OFF;
                        SetTorikomiYear(mUseYearDic);
                    }
                }
            }
            catch (Exception se)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00032", se.Message);
                throw new DaoBaseException("DAO_00032", se);
            }
        }

        /// <summary>
        /// 取込値の除外
        /// </summary>
        public void DeleteTorikomiYear(short nendo)
        {
            try
            {
                if (mUseYearDic.ContainsKey(nendo))
                {
                    // Removing the year from the dictionary drops it from the string list, year
                    // list and flag list through the dictionary-based rebuild.
                    mUseYearDic.Remove(nendo);
                    SetTorikomiYear(mUseYearDic);
                }
            }
            catch (Exception se)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00032", se.Message);
                throw new DaoBaseException("DAO_00032", se);
            }
        }

        // 利用会計年度の値更新時に使用する。
        public void ClearUseYearList()
        {
            // Clears only the string list and the dictionary; mTorikomiYear and mTorikomiFlg keep
            // their values until the next Set* call.
            mUseYearList.Clear();
            mUseYearDic.Clear();
        }

        // ユーザー利用範囲Setメソッド
        public void SetUseUser(List<string> useUserList)
        {
            try
            {
                // Builds a new list instead of clearing the old one, so the argument is copied and
                // not shared. A null argument fails in the loop and is rethrown as
                // DaoBaseException DAO_0062.
                mUseUserList = new List<string>();
                foreach (string arr in useUserList)
                {
                    mUseUserList.Add(arr);
                }
            }
            catch (Exception se)
            {
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00032", se.Message);
                throw new DaoBaseException("DAO_0062", se);
            }
        }
    }
}
