/*
 * Keeps the logged-in session's environment (user, affiliation, clock offset, online state and
 * per-subsystem function-permission strings) in one static LoginEnv shared by the process, and
 * reads and writes it as a binary or XML file. GetInstance creates the object on first use through
 * InitInstance. InitInstance picks the login file by application type, builds a missing binary
 * file from a matching XML file through Compile, and loads it. After that, GetInstance rejects
 * requests for a different application type unless the first one was Tool. Permission checks find
 * a SubsystemInfo by menu ID, cache the last match in UseMenuId/UseSubsystemInfo, and read one
 * flag character per function ID. RootPath derives the root, BIN, RUN, user and database folders
 * on first use from the executing assembly's folder, an optional $ROOTPATH.DBG file and the
 * R3SYSTEM_DEBUG environment variable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Xml.Serialization;
using TalveLio.Common.Logging;
using TalveLio.Common.Util;

namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// ログイン後の環境
    /// </summary>
    [Serializable]
    public class LoginEnv
    {
        //=========================================================
        // ログイン者情報
        //=========================================================
        /// <summary>ログインID</summary>
        public string    UserId { get; set; }
        /// <summary>ログインID名前</summary>
        public string    UserName { get; set; }
        /// <summary>ユーザーグループID</summary>
        public string    UserGroupID { get; set; }
        /// <summary>ユーザーグループ名</summary>
        public string    UserGroupName { get; set; }
        /// <summary>マシンアカウント</summary>
        public string    MachineAccount { get; set; }
        /// <summary>マシンアカウント名</summary>
        public string    MachineAccountName { get; set; }
        /// <summary>所属局コード</summary>
        public string    SyozokuKyokuCode { get; set; }
        /// <summary>所属事業所コード</summary>
        public string    SyozokuJigyosyoCode { get; set; }
        /// <summary>所属支署コード</summary>
        public string    SyozokuShisyoCode { get; set; }
        /// <summary>認証日時</summary>
        public DateTime  NinsyoJikoku { get; set; }
        /// <summary>時刻差</summary>
        public Int64     JikokuSa { get; set; }
        /// <summary>ロックID</summary>
        public string    LockId { get; set; }


        /// <summary>オンライン状態</summary>
        public OnLineMode      OnLine { get; set; }
        /// <summary>キャッシュ状態</summary>
        public OnLineMode      CacheOnLine { get; set; }
        /// <summary>端末ID</summary>
        public string      TerminalID { get; set; }
        /// <summary>端末形態フラグ</summary>
        public TerminalFlag TerminalFlag { get; set; }

        //20130408 add UAP更新対応
        /// <summary>国営補助区分</summary>
        public Int16 KokueiHojyoKbn { get; set; }

        /// <summary>特殊アカウント</summary>
        public bool TokusyuAccount { get; set; }

        /// <summary>局名称</summary>
        public string KyokuMeisyo { get; set; }
        /// <summary>
        /// Menu ID of the entry cached in UseSubsystemInfo; -1 means no menu has been looked up
        /// yet, so the first SetUserSubsystem(short) call always scans the list.
        /// </summary>
        private short UseMenuId = -1;
        /// <summary>
        /// Subsystem entries filled by AddSubSystemInfo; lookups take the first entry with a
        /// matching MenuId, Save sorts the list in place with SubSystemInfoCompare, and Initialize
        /// or ClearSubSystemInfo empty it.
        /// </summary>
        private List<SubsystemInfo> mSubSystemItems = new List<SubsystemInfo>();

        /// <summary>
        /// Entry for UseMenuId, or null when that menu is not in the list; InitInstance presets it
        /// for Login and Tool without changing UseMenuId.
        /// </summary>
        private SubsystemInfo UseSubsystemInfo;

        /// <summary>システム情報</summary>
        public List<SubsystemInfo> SubSystemItems
        {
            // Returns the live list rather than a copy, so a caller's additions or removals change
            // what Save writes and what the permission lookups see.
            get { return mSubSystemItems; }
        }

        /// <summary>ログイン処理用のLoginEnvのXMLファイル名取得</summary>
        [XmlIgnore()]
        public static string XMLFile
        {
            // Path last chosen by InitInstance or NewInstance(ApplicationType); before either runs
            // it holds the field initializer's Login.dat path in the login folder.
            get { return mLoginFile; }
        }

        /// <summary>
        /// ログイン処理用のインスタンスを作成します。
        /// </summary>
        private LoginEnv() { }

        /// <summary>
        /// 業務側で使用する場合は、このGet()メソッドを利用してインスタンスを取得して使用してください。
        /// </summary>
        /// <returns>インスタンス</returns>
        public static LoginEnv GetInstance()
        {
            // The first parameterless call initializes as Normal; later calls return the existing
            // object without the application-type check, so a following
            // GetInstance(ApplicationType.Batch) would then fail the mismatch test.
            if (mMyObj == null) return GetInstance(ApplicationType.Normal);
            return mMyObj;
        }

        /// <summary>
        /// 業務側で使用する場合は、このGet()メソッドを利用してインスタンスを取得して使用してください。
        /// </summary>
        /// <param name="applType">アプリケーションタイプ</param>
        /// <returns>インスタンス</returns>
        public static LoginEnv GetInstance(ApplicationType applType)
        {

            // Every exception in this block, including the DAO_00032 mismatch thrown below, is
            // caught and rethrown as DAO_00001 with the same message, so callers see DAO_00001 in
            // both cases.
            try
            {
                //1.インスタンスが生成されているかをチェックする。
                if (mMyObj == null)
                {
                    // InitInstance sets both mMyObj and mApplType; if it throws, mMyObj stays
                    // null, so a later call attempts initialization again.
                    InitInstance(applType);
                }

                // ログインと業務で異なる場合
                if ((mApplType != ApplicationType.Tool)
                && (applType != mApplType))
                {
                    // An instance first created as Tool accepts any later type; otherwise the
                    // requested type must equal the first one. For example, a process that
                    // initialized as Menu and then asks for Batch gets an exception.
                    string mes1 = string.Format(Properties.Resources.ENV_INSTANCE_APPLCATION_TYPE_FAILURE, "LoginEnv", applType.ToString());
                    logger.Error("LoginEnv", System.Reflection.MethodBase.GetCurrentMethod().Name, "DAO_00032", mes1);
                    throw new DaoBaseException("DAO_00032", mes1);
                }

                //5.作成されているインスタンスを返却する。
                return mMyObj;
            }
            catch (Exception ex)
            {
                string mes1 = ex.Message;
                logger.Error("LoginEnv", System.Reflection.MethodBase.GetCurrentMethod().Name, "DAO_00001", mes1);
                throw new DaoBaseException("DAO_00001", mes1);
            }

        }

        /// <summary>
        /// 新規インスタンスを作成します。
        /// ApplicationTypeがMenu以外の場合に、この処理を実行した場合は、該当バイナリーファイルからLoadを行いインスタンスを
        /// 作成しません。
        /// </summary>
        /// <returns></returns>
        public static LoginEnv NewInstance()
        {
            // Builds a detached object reset by Initialize; it neither changes mLoginFile nor
            // replaces the shared instance. InitInstance uses it for types that are not read from
            // a file.
            LoginEnv myObj = new LoginEnv();
            myObj.Initialize();
            return myObj;
        }

        /// <summary>
        /// 新規インスタンスを作成します。
        /// Menu以外のアプリケーションタイプの場合は、バイナリーファイルの読込みを行いません。
        /// ApplicationTypeがMenu以外の場合に、この処理を実行した場合は、該当バイナリーファイルからLoadを行いインスタンスを
        /// 作成しません。
        /// </summary>
        /// <returns></returns>
        public static LoginEnv NewInstance(ApplicationType applType)
        {
            //20121029
            if (applType == ApplicationType.Batch)
            {
                // Unlike the parameterless overload, this one repoints the shared mLoginFile, so
                // later Compile, Save targets and XMLFile use this path. The returned object is
                // not passed through Initialize, so its string properties stay null.
                mLoginFile = ConstData.GetRunFolder() + ConstDao.PATH_CHAR + LoginEnvConst.BatLogFile;
            }
            else
            {
                mLoginFile = ConstData.GetLoginFolder() + ConstDao.PATH_CHAR + "Login.dat";
            }

            return new LoginEnv();
        }

        #region 内部関数

        /// <summary>
        /// 業務側で使用する場合は、このGet()メソッドを利用してインスタンスを取得して使用してください。
        /// </summary>
        /// <param name="applType">アプリケーションタイプ</param>
        private static void InitInstance(ApplicationType applType)
        {
            // 1.エラー処理の追加
            try
            {
                // Set only in the switch's default branch: any type other than Batch, Normal,
                // DevInit, Menu and Tool (Login, for instance) gets a fresh in-memory instance
                // instead of loading the file.
                bool newFlag = false;

                //20121029
                if (applType == ApplicationType.Batch)
                {
                    // Batch reads the batch file from the run folder; every other type uses
                    // Login.dat in the login folder.
                    mLoginFile = ConstData.GetRunFolder() + ConstDao.PATH_CHAR + LoginEnvConst.BatLogFile;
                }
                else
                {
                    switch (applType)
                    {
                        case ApplicationType.Normal:
                        case ApplicationType.DevInit:
                        case ApplicationType.Menu:
                        case ApplicationType.Tool:
                            mLoginFile = ConstData.GetLoginFolder() + ConstDao.PATH_CHAR + "Login.dat";
                            break;
                        default:
                            newFlag = true;
                            mLoginFile = ConstData.GetLoginFolder() + ConstDao.PATH_CHAR + "Login.dat";
                            break;
                    }
                }
                if (newFlag)
                {
                    mMyObj = LoginEnv.NewInstance();
                }
                else
                {
                    if (File.Exists(mLoginFile) == false)
                    {
                        // Compile converts the config folder's XML file into mLoginFile. If that
                        // XML is also absent, no file is written and the Load below throws, which
                        // surfaces as DAO_00032.
                        Compile(applType);
                    }
                    logger.Debug(1, 10, "LoginEnv", System.Reflection.MethodBase.GetCurrentMethod().Name, "読み込みログインファイル：" + mLoginFile);
                    // The login file is always read in binary form here; the XML form is only an
                    // input to Compile.
                    mMyObj = LoginEnv.Load(mLoginFile, true);

                }
                // Recorded only after loading succeeded; GetInstance compares every later typed
                // request against this value.
                mApplType = applType;

                // ログインまたはツールの場合
                if ((applType == ApplicationType.Login) || (applType == ApplicationType.Tool))
                {
                    // For Login and Tool, a user-authentication entry is preset so that permission
                    // calls have a subsystem before any menu list exists. Because UseMenuId stays
                    // -1, the first call to SetUserSubsystem(short) replaces this entry with a
                    // list lookup.
                    SubsystemInfo info = new SubsystemInfo();
                    info.MenuId = Const.Base.MenuId.ユーザ認証;  //ログインのメニューＩＤ設定
                    info.SubsystemName = "ユーザ認証";
                    mMyObj.UseSubsystemInfo = info;
                }
            }
            //2.異常処理
            catch (Exception ex)
            {
                logger.Error("LoginEnv", System.Reflection.MethodBase.GetCurrentMethod().Name, "DAO_00032", ex.Message);
                throw new DaoBaseException("DAO_00032", ex);
            }

        }

        /// <summary>
        /// 自プロセスが管理しているシステムの終了処理
        /// </summary>
        public virtual void Dispose()
        {
            // Clears the shared static reference, so the next GetInstance reloads from the file;
            // the fields of this object itself are left as they were.
            mMyObj = null;
            UseMenuId = -1;
        }

        /// <summary>
        /// アプリケーション環境の終了
        /// </summary>
        public static void End()
        {
            // Does nothing when no shared instance exists, so a second call after the first has no
            // effect.
            if (mMyObj != null)
            {
                mMyObj.Dispose();
            }
        }

        /// <summary>
        /// 自プロセスが管理しているシステムの初期化を行います。
        /// </summary>
        public void Initialize()
        {
            // Resets the login data to empty values. CacheOnLine, TokusyuAccount and the cached
            // menu selection (UseMenuId, UseSubsystemInfo) are not touched and keep their values.
            UserId = "";
            UserName = "";
            UserGroupID = "";
            UserGroupName = "";
            MachineAccount = "";
            MachineAccountName = "";
            SyozokuKyokuCode = "";
            SyozokuJigyosyoCode = "";
            SyozokuShisyoCode = "";
            // The authentication time starts as the local clock at reset time, with no JikokuSa
            // offset applied.
            NinsyoJikoku = DateTime.Now;
            JikokuSa = 0;
            LockId = string.Empty;
            OnLine = OnLineMode.Off;
            TerminalID = string.Empty;
            TerminalFlag = TerminalFlag.Off;
            KokueiHojyoKbn = 0;

            KyokuMeisyo = "";
            mSubSystemItems.Clear();
        }

        /// <summary>
        /// 指定したフォーマットでシステムの年月日時刻をアウトプットします。
        /// </summary>
        /// <param name="format">フォーマット</param>
        /// <returns>システムの年月日時刻</returns>
        public string GetDateString(string format)
        {
            // Takes a .NET date format string, for example "yyyyMMdd", applied to the
            // offset-corrected time from GetDateTime.
            return GetDateTime().ToString(format);
        }

        /// <summary>
        /// システムの年月日時刻をアウトプットします。
        /// </summary>
        /// <returns>システムの年月日時刻</returns>
        public DateTime GetDateTime()
        {
            // JikokuSa is added as milliseconds to the local clock; for example, JikokuSa = -1500
            // yields a time 1.5 seconds earlier than DateTime.Now, which is then passed through
            // DateConvert.DateCat.
            return DateConvert.DateCat(DateTime.Now.AddMilliseconds(JikokuSa));
        }

        /// <summary>
        /// サブシステム制限を取得します。（複数ログイン不可）
        /// </summary>
        /// <param name="menuId">メニューID</param>
        /// <param name="kinouId">機能ID</param>
        /// <returns></returns>
        public bool GetKinouSeigen(short menuId, short kinouId)
        {
            // The default logs a debug message when the menu is not found.
            return GetKinouSeigen(menuId, kinouId, true);
        }

        /// <summary>
        /// サブシステム制限を取得します。（複数ログイン不可）
        /// </summary>
        /// <param name="menuId">メニューID</param>
        /// <param name="kinouId">機能ID</param>
        /// <param name="errlog">エラーログ有り|無し</param>
        /// <returns></returns>
        public bool GetKinouSeigen(short menuId, short kinouId, bool errlog)
        {
            try
            {
                SubsystemInfo info = null;
                // Linear search that neither reads nor changes the UseMenuId cache; with duplicate
                // menu IDs the first entry in list order wins.
                foreach (SubsystemInfo wk in mSubSystemItems)
                {
                    if (wk.MenuId == menuId)
                    {
                        info = wk;
                        break;
                    }
                }
                if (info == null)
                {
                    if (errlog)
                    {
                        string mes1 = "機能制限の取得  メニューが見つからない:ID=" + menuId.ToString() + ",機能ID=" + kinouId.ToString();
                        logger.Debug("LoginEnv", System.Reflection.MethodBase.GetCurrentMethod().Name, mes1);
                    }
                    // An unknown menu counts as not permitted.
                    return false;
                }
                // Lookup failures and malformed flag strings are handled in the private overload,
                // which also returns false.
                return this.GetKinouSeigen(info, kinouId);
            }
            catch (Exception ex)
            {
                logger.Error("LoginEnv", System.Reflection.MethodBase.GetCurrentMethod().Name, "DAO_00012", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 機能制限対象か確認します。
        /// </summary>
        /// <returns></returns>
        public bool IsKinouSeigenMenu(short menuId)
        {
            try
            {
                SubsystemInfo info = null;
                foreach (SubsystemInfo wk in mSubSystemItems)
                {
                    if (wk.MenuId == menuId)
                    {
                        info = wk;
                        break;
                    }
                }
                // True whenever the menu is present, whatever its permission flags say.
                return info != null;
            }
            catch (Exception ex)
            {
                logger.Error("LoginEnv", System.Reflection.MethodBase.GetCurrentMethod().Name, "DAO_00012", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 子システム設定情報を取得します。（メニューIDでキャッシュしたデータを使用）
        /// </summary>
        /// <param name="menuId">メニューID</param>
        /// <param name="kinouId">機能ID</param>
        /// <returns></returns>
        public bool KinouSeigenWithCache(short menuId, short kinouId)
        {
            try
            {
                // Goes through the one-entry cache. For a menu missing from the list the cached
                // entry is null, and the call ends in the catch below with false.
                this.SetUserSubsystem(menuId);
                return this.GetKinouSeigen(this.UseSubsystemInfo, kinouId);
            }
            catch
            {
                string mes1 = String.Format(Properties.Resources.KINOUID_NOT_FOUND, menuId, kinouId);
                logger.Error("LoginEnv", System.Reflection.MethodBase.GetCurrentMethod().Name, "DAO_00012", mes1);
                return false;
            }
        }

        /// <summary>
        /// サブシステム権限を取得する
        /// </summary>
        /// <param name="info">サブシステム情報</param>
        /// <param name="kinouId">機能ID</param>
        /// <returns></returns>
        private bool GetKinouSeigen(SubsystemInfo info, short kinouId)
        {
            try
            {
                // Function IDs are 1-based. Flags are stored 100 per string in KinouSeigen, one
                // character each. For example, kinouId 150 gives 149, which is string 1, character
                // 49. IDs past the array or past that string's length give false. kinouId 0 gives
                // offset -1, Substring throws, and the catch returns false.
                int intKinouId = kinouId - 1;
                if ((intKinouId / 100) >= info.KinouSeigen.Length) return false;
                if ((intKinouId % 100) >= info.KinouSeigen[intKinouId / 100].Length) return false;
                string seigen = info.KinouSeigen[intKinouId / 100].Substring(intKinouId % 100, 1);
                // '1' allows, '0' denies, '2' allows only while OnLine is On; any other character
                // denies.
                if (seigen == "1") return true;
                if (seigen == "0") return false;
                if (seigen == "2" && OnLine == OnLineMode.On) return true;
                return false;
            }
            catch
            {
                string mes1 = String.Format(Properties.Resources.KINOUID_NOT_FOUND, info.MenuId, kinouId);
                logger.Error("LoginEnv", System.Reflection.MethodBase.GetCurrentMethod().Name, "DAO_00012", mes1);
                return false;
            }
        }

        /// <summary>
        /// サブシステム権限を設定する
        /// </summary>
        /// <param name="menuId">メニューID</param>
        /// <param name="kinouId">機能ID</param>
        /// <param name="value">値</param>
        public void SetKinouSeigen(short menuId, short kinouId, bool value)
        {
            try
            {
                // Selects the menu through the cache. If the menu is absent, a new SubsystemInfo
                // is created here but not added to mSubSystemItems. Because UseMenuId is already
                // menuId, later cached calls for that menu keep using this new entry.
                this.SetUserSubsystem(menuId);
                if (this.UseSubsystemInfo == null)
                {
                    this.UseSubsystemInfo = new SubsystemInfo();
                }
                int intKinouId = kinouId - 1;
                int postion = intKinouId / 100;
                int len = intKinouId % 100;

                // Grows the array so that index postion exists and fills the new slots with empty
                // strings. For example, kinouId 250 on a one-element array gives 249, postion 2
                // and len 49, so the array becomes three strings with [1] and [2] empty.
                if (postion >= this.UseSubsystemInfo.KinouSeigen.Length)
                {
                    // KinouSeigen配列を拡張する
                    string[] expand = new string[postion + 1];
                    for (int i = 0; i < this.UseSubsystemInfo.KinouSeigen.Length; i++)
                    {
                        expand[i] = this.UseSubsystemInfo.KinouSeigen[i];
                    }
                    for (int i = this.UseSubsystemInfo.KinouSeigen.Length; i <= postion ; i++)
                    {
                        expand[i] = "";
                    }
                    this.UseSubsystemInfo.KinouSeigen = expand;
                }

                // Pads a short flag string with '0' up to len+1 characters, keeping the existing
                // flags, and then writes the new flag. For example, "1" with len 49 becomes "1",
                // followed by 48 '0' characters and the flag. Only '1' or '0' are written here,
                // never '2'.
                if (this.UseSubsystemInfo.KinouSeigen[postion].Length <= len)
                {
                    // KinouSeigen(i)が長さが足りない場合は延ばす
                    char[] szKidou = new char[len + 1];
                    for (int j = 0; j <= len ; j++)
                    {
                        szKidou[j] = '0';
                    }
                    this.UseSubsystemInfo.KinouSeigen[postion].CopyTo(0, szKidou, 0, this.UseSubsystemInfo.KinouSeigen[postion].Length);
                    szKidou[len] = (value) ? '1' : '0';
                    this.UseSubsystemInfo.KinouSeigen[postion] = new string(szKidou);
                }
                else
                {
                    // The string is already long enough, so only the one character is replaced.
                    char[] szKidou = this.UseSubsystemInfo.KinouSeigen[postion].ToCharArray();
                    szKidou[len] = (value) ? '1' : '0';
                    this.UseSubsystemInfo.KinouSeigen[postion] = new string(szKidou);
                }
            }
            catch (Exception ex)
            {
                // Unlike the getters, which return false, a failure here is logged and rethrown as
                // DAO_00012.
                string mes1 = String.Format(Properties.Resources.KINOUID_NOT_FOUND, menuId, kinouId);
                logger.Error("LoginEnv", System.Reflection.MethodBase.GetCurrentMethod().Name, "DAO_00012", mes1);
                throw new DaoBaseException("DAO_00012", mes1, ex);
            }
        }

        /// <summary>
        /// システム名を取得します。
        /// </summary>
        /// <param name="menuId">メニューID</param>
        /// <returns>システム名</returns>
        public string GetSubsystemName(short menuId)
        {
            // Uses the same cache as the permission calls, so this also changes the selected menu
            // for later KinouSeigenWithCache and SetKinouSeigen calls.
            this.SetUserSubsystem(menuId);
            return this.UseSubsystemInfo.HyoujiName;
        }

        /// <summary>
        /// 利用中のサブシステム情報を変更します。（複数ログイン不可）
        /// </summary>
        /// <param name="info">サブシステム情報</param>
        public void SetUserSubsystem(SubsystemInfo info)
        {
            // Sets the cache directly, and the entry need not be in mSubSystemItems. Later calls
            // with the same menu ID use it without scanning the list.
            this.UseMenuId = info.MenuId;
            this.UseSubsystemInfo = info;
        }

        private void SetUserSubsystem(short menuId)
        {
            // The list is scanned only when the menu changes, so list edits made after a lookup
            // are not seen for the same menu ID; ClearSubSystemInfo also leaves the cached entry
            // in place.
            if (this.UseMenuId != menuId)
            {
                this.UseMenuId = menuId;
                this.UseSubsystemInfo = null;   // 見つからない場合は前のメニューの情報を残さない
                foreach (SubsystemInfo wk in mSubSystemItems)
                {
                    if (wk.MenuId == this.UseMenuId)
                    {
                        this.UseSubsystemInfo = wk;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// XMLファイルからログイン情報を作成します。
        /// </summary>
        /// <param name="applType">アプリケーションタイプ</param>
        public static void Compile(ApplicationType applType)
        {
            try
            {
                // The source is the config folder's Login.dat or batch file name with its
                // extension changed to .xml, for example Login.xml. It is written in binary to the
                // current mLoginFile, so the target depends on which path InitInstance or
                // NewInstance(ApplicationType) last set.
                string xmlFile = ConstData.GetCnfFolder() + ConstDao.PATH_CHAR + "Login.dat";

                if (applType == ApplicationType.Batch)
                {
                    xmlFile = ConstData.GetCnfFolder() + ConstDao.PATH_CHAR + LoginEnvConst.BatLogFile;
                }
                xmlFile = Path.ChangeExtension(xmlFile, "xml");
                
                if (File.Exists(xmlFile))
                {
                    // Nothing is written when the XML source is absent; the caller then finds no
                    // login file.
                    Save(Load(xmlFile, false), mLoginFile, true);
                }
            }
            catch (Exception ex)
            {
                logger.Error("LoginEnv", System.Reflection.MethodBase.GetCurrentMethod().Name, "DAO_00032", ex.Message);
                throw new DaoBaseException("DAO_00032", ex);
            }
        }

        #region ファイルからの読込・保存
        /// <summary>
        /// ログイン情報をファイルから読み込み、生成します。
        /// </summary>
        /// <param name="file">ログイン情報ファイル</param>
        /// <param name="binary">バイナリー形式を使用有り|無し</param>
        /// <returns></returns>
        public static LoginEnv Load(string file, bool binary)
        {
            // 1.ファイルの読込
            try
            {
                LoginEnv env = null;
                // Opens the file read-only. The binary form restores all instance fields,
                // including the private cached menu selection, but not the static fields such as
                // mLoginFile.
                using (FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    if (binary)
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        env = (LoginEnv)formatter.Deserialize(fileStream);
                    }
                    else
                    {
                        XmlSerializer xmlSer = new XmlSerializer(typeof(LoginEnv));
                        env = (LoginEnv)xmlSer.Deserialize(fileStream);
                    }
                    fileStream.Close();
                    if (env != null)
                    {
                        // A null MachineAccountName read from the file is replaced with "" so
                        // callers can use it without a null check.
                        if (env.MachineAccountName == null)
                        {
                            env.MachineAccountName = "";
                        }
                    }
                }
                return env;
            }
            // 2.異常処理（Exceptionのcatch）
            catch (Exception ex)
            {
                // Read and format errors are all rethrown as DAO_00032 with the file name added.
                string mes1 = string.Format(Properties.Resources.LOGIN_INFO_READ_FAILURE, file) + " " + ex.Message;
                logger.Error("LoginEnv", System.Reflection.MethodBase.GetCurrentMethod().Name, "DAO_00032", mes1);
                throw new DaoBaseException("DAO_00032", mes1, ex);
            }
        }

        /// <summary>
        /// ログイン情報をファイルに保存します。
        /// </summary>
        /// <param name="env">ログイン情報</param>
        /// <param name="saveFile">保存先ファイル</param>
        /// <param name="binary">バイナリー形式を使用有り|無し</param>
        public static void Save(LoginEnv env, string saveFile, bool binary)
        {
            try
            {
                SubSystemInfoCompare comp = new SubSystemInfoCompare();
                // Sorts the list of the object passed in, so the caller's in-memory order changes
                // as well.
                env.mSubSystemItems.Sort(comp);

                string dir = Path.GetDirectoryName(saveFile);
                if (Directory.Exists(dir) == false)
                {
                    Directory.CreateDirectory(dir);
                }
                // Any existing file is removed before a new one is created. If writing fails, the
                // catch deletes the partly written file, so no old copy remains either.
                FileUtil.DeleteFile(saveFile);
                //先に初期化
                using (FileStream fileStream = new FileStream(saveFile, FileMode.Create))
                {
                    if (binary)
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Serialize(fileStream, env);
                    }
                    else
                    {
                        XmlSerializer xmlSer = new XmlSerializer(typeof(LoginEnv));
                        xmlSer.Serialize(fileStream, env);
                    }
                    fileStream.Close();
                }
            }
            catch (Exception ex)
            {
                FileUtil.DeleteFile(saveFile, true);
                string mes1 = string.Format(Properties.Resources.LOGIN_INFO_WRITE_FAILURE, saveFile) + " " + ex.Message;
                logger.Error("LoginEnv", System.Reflection.MethodBase.GetCurrentMethod().Name, "DAO_00002", mes1);
                throw new DaoBaseException("DAO_00032", mes1, ex);
            }
        }

        #endregion

        #region ログイン用追加処理
        /// <summary>
        /// ログイン情報を追加します。（ログイン処理専用）
        /// </summary>
        /// <param name="info">追加する情報</param>
        public void AddSubSystemInfo(SubsystemInfo info)
        {
            // No duplicate check is made; lookups take the first entry with a matching MenuId, and
            // Save reorders the list.
            mSubSystemItems.Add(info);
        }

        /// <summary>
        /// ログイン情報をクリアします。（ログイン処理専用）
        /// </summary>
        public void ClearSubSystemInfo()
        {
            // Only the list is emptied; the UseMenuId/UseSubsystemInfo cache still refers to any
            // entry selected earlier.
            mSubSystemItems.Clear();
        }
        #endregion

        #region オブジェクト
        private static readonly LogService logger = LogService.GetInstance();
        /// <summary>
        /// Shared by all callers in the process; set by InitInstance and cleared by Dispose.
        /// </summary>
        private static LoginEnv mMyObj = null;
        /// <summary>
        /// Default login-file path, used until InitInstance or NewInstance(ApplicationType)
        /// replaces it with a path chosen by application type.
        /// </summary>
        private static string mLoginFile = ConstData.GetLoginFolder() + ConstDao.PATH_CHAR + "Login.dat";
        /// <summary>
        /// Type recorded by the first successful InitInstance; GetInstance's mismatch check
        /// compares against it.
        /// </summary>
        private static ApplicationType mApplType = ApplicationType.Normal;
        #endregion

        #endregion
    }

    /// <summary>
    /// Folder paths are computed once and cached in static fields. Every getter calls SetPath()
    /// first, so the first read resolves all of them and later reads reuse them until SetPath(null)
    /// clears the root.
    /// </summary>
    public static class RootPath
    {
        //コンパイラ定数
        private static char PATH_CHAR = System.IO.Path.DirectorySeparatorChar;

        private static string mRootPath = null;
        private static string mUserPath = null;
        private static string mBinPath = null;
        private static string mBinRunPath = null;
        private static string mTermName = null;
        private static string mAssemblyPath = "";
        private static string mDbPath = "";

        //R3SYSTEM
	    private static string mSystemId = "r3";

        /// <summary>
        /// SetPath() returns at once when mRootPath is already set, so calling it from each getter
        /// costs only that test after the first time.
        /// </summary>
        static public string Path
        {
            get
            {
                RootPath.SetPath();
                return RootPath.mRootPath;
            }
        }

        static public string BinPath
        {
            get
            {
                RootPath.SetPath();
                return RootPath.mBinPath;
            }
        }

        static public string AssemblyPath
        {
            get
            {
                RootPath.SetPath();
                return RootPath.mAssemblyPath;
            }
        }

        static public string BinRunPath
        {
            get
            {
                RootPath.SetPath();
                return RootPath.mBinRunPath;
            }
        }

        static public string TermName
        {
            get
            {
                RootPath.SetPath();
                return RootPath.mTermName;
            }
        }

        static public string UserPath
        {
            get
            {
                RootPath.SetPath();
                return RootPath.mUserPath;
            }
        }

        static public string DbPath
        {
            get
            {
                RootPath.SetPath();
                return RootPath.mDbPath;
            }
        }

        /// <summary>
        /// Sets the root explicitly and places BIN and BIN/RUN under it, with the user path equal
        /// to the root. For example, root X gives X\BIN and X\BIN\RUN. Passing null clears only the
        /// root and BIN path, so the next getter derives them again; mDbPath keeps its value.
        /// </summary>
        static public void SetPath(string value)
        {
            mRootPath = value;
            if (mRootPath == null)
            {
                mBinPath = null;
                return;
            }

            mBinPath = mRootPath + PATH_CHAR + "BIN";
            mBinRunPath = mBinPath + PATH_CHAR + "RUN";
            mUserPath = mRootPath;
        }

        static public void SetPath()
        {

            //パス情報が未設定の場合には、カレントパスよりPath情報を設定します。
            if (mRootPath == null)
            {
                //mAssemblyPathにMENUコンポネットのディレクトリが設定される
                mBinPath = GetDirectory();
                // The BIN folder comes from GetDirectory, which is either the assembly folder or
                // the PATH= value of $ROOTPATH.DBG with BIN appended; RUN sits under it.
                mBinRunPath = mBinPath + PATH_CHAR + "RUN";
                // The root is the BIN folder's parent.
                mRootPath = PathCat(mBinPath);
                if (mDbPath == "")
                {
                    // Only applies when $ROOTPATH.DBG gave no PATHDB= line; the database folder is
                    // then DBBIN beside the assembly's folder.
                    mDbPath = PathCat(mAssemblyPath) + PATH_CHAR + "DBBIN";
                }

                string termName = null;
                // R3SYSTEM_DEBUG is read case-insensitively. TERM_ON takes the terminal name from
                // CLIENTNAME and TERM_DEBUG from COMPUTERNAME; when both are present, TERM_DEBUG
                // is checked second and wins.
                string runFlg = System.Environment.GetEnvironmentVariable("R3SYSTEM_DEBUG");

                if (runFlg != null)
                {
                    if (runFlg.ToUpper().IndexOf("TERM_ON") >= 0)
                    {
                        termName = System.Environment.GetEnvironmentVariable("CLIENTNAME");
                    }
                    if (runFlg.ToUpper().IndexOf("TERM_DEBUG") >= 0)
                    {
                        termName = System.Environment.GetEnvironmentVariable("COMPUTERNAME");
                    }
                }

                if (termName == null) 
                {
                    // Without a terminal name, per-user files share the root folder.
                    mUserPath = mRootPath;
                    return;
                }

                // モード変更
                mUserPath = mRootPath + PATH_CHAR + "TERM" + PATH_CHAR + termName;

                // With a terminal name, the user folder ROOT\TERM\<name> and its own RUN folder
                // are created if missing, and BinRunPath moves there instead of BIN\RUN.
                if (Directory.Exists(mUserPath) == false)
                {
                    Directory.CreateDirectory(mUserPath);
                }

                // モード変更
                mBinRunPath = mUserPath + PATH_CHAR + "RUN";
			    if( Directory.Exists( RootPath.mBinRunPath ) == false )
			    {
				    Directory.CreateDirectory( mBinRunPath );
			    }
            }
        }

		/// <summary>
		/// システムパスの作成
		/// </summary>
		/// <param name="binPath">カレントパス</param>
		/// <returns></returns>
        static private string PathCat(string binPath)
        {
            // Drops the last path component. For example, "C:\APP\BIN" becomes "C:\APP". With a
            // trailing separator, "C:\APP\BIN\" splits to an empty last part, so only the
            // separator is removed. A path with no separator is returned unchanged.
            string path = "";
            string[] ar = binPath.Split(PATH_CHAR);

            if (ar.Length > 1)
            {
                path = binPath.Substring(0, binPath.Length - ar[ar.Length - 1].Length - 1);
            }
            else
            {
                path = binPath;
            }

            return path;
        }

        /// <summary>
        /// システムのディレクトリを取得
        /// </summary>
        /// <returns></returns>
        static private string GetDirectory()
        {

            try
            {
                // Also fills mAssemblyPath, which the DbPath default and DebugCancel use later.
                RootPath.mAssemblyPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                string rootFile = mAssemblyPath + PATH_CHAR + "$ROOTPATH.DBG";

                //System.Reflectionの処理中に、ファイルが見つからない場合は、カレントのBIN/
                //配下に＄rootpath.dbgのファイル生成しているか確認して下さい。
                string path = mAssemblyPath;
                
                if (File.Exists(rootFile))
                {
                    using (FileStream fileStream = new FileStream(rootFile,
                                                                    FileMode.Open, FileAccess.Read))
                    {

                        using (StreamReader streamReader = new StreamReader(fileStream, DaoEncoding.DefEncoding))
                        {

                            string line = "";
                            // Skips empty lines, lines starting with '#', and lines not longer
                            // than "PATH=" (5 characters). A PATHDB= line sets mDbPath, and the
                            // first line containing PATH= ends the scan. Both values are
                            // upper-cased.
                            while (true)
                            {
                                line = streamReader.ReadLine();
                                if (line == null) break;
                                if (line.Length > 0 )
                                {
                                    if (line.Substring(0, 1).Equals("#") == false)
                                    {
                                        if (line.Length > "PATH=".Length)
                                        {
                                            if (line.ToUpper().IndexOf("PATHDB=") >= 0)
                                            {
                                                mDbPath = line.ToUpper().Replace("PATHDB=", "").Trim(); ;
                                            }
                                            else if (line.ToUpper().IndexOf("PATH=") >= 0)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            // line is non-null only when the loop stopped at a PATH= line; if the
                            // file has none, the assembly folder stays the BIN folder.
                            if (line != null)
                            {
                                path = line.ToUpper().Replace("PATH=", "").Trim() + PATH_CHAR + "BIN";
                            }
                        }
                    }
                }
                return path;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// システムID
        /// </summary>
        /// <value>システムID</value>
        static public string SystemId
        {
            // Plain static value with the default "r3"; none of the path logic in this class reads
            // it.
            get { return mSystemId; }
            set { mSystemId = value; }
        }

        /// <summary>
        /// Runs the derivation first so that mAssemblyPath is filled, then resets the root to the
        /// assembly folder's parent. This discards a PATH= override and any terminal user folder,
        /// while mDbPath keeps its current value.
        /// </summary>
        public static void DebugCancel()
        {
            if (mRootPath == null)
            {
                RootPath.SetPath();
            }
            RootPath.SetPath(PathCat(mAssemblyPath));
        }
    }
}
