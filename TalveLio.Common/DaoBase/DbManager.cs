/*
 * Keeps one process-wide DbManager that owns the database environment, the SQL log, the DbControl
 * connections indexed by DbServer, and the queries on the table-info table. GetInstance creates it
 * and runs Init, which sets up the logger, LogInit, the DbEnv and then InitFacade. Failures are
 * stored in the static mErrMsg and mException and are not thrown to the caller. InitFacade opens
 * the system DB into mCtrl, fills the LocalCon routing table, opens or creates the run DB file,
 * and then attaches the master file or opens the server control. GetDefConnect picks a DbServer
 * for each area code and group, and the table-info readers share mCtrl.DReader and mSQLBuf.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Data;
using System.Text;
using System.Reflection;

using TalveLio.Common.DaoAdapter;
using TalveLio.Common.DaoLog;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Logging;
using TalveLio.Common.DaoColType;

using TalveLio.Common.SysUser;
using TalveLio.Common.Util;

namespace TalveLio.Common.DaoBase
{

    /////////////////////////////////////////////////////////////////////
    //
    // クラス 名: TalveLio.Common.DaoBase.DbManager（即時生成）    
    //
    // 機能概要
    //      データアクセス層で使用する、定数及びデータアクセス用クラスのインスタンスと、
    //      その生成メソッド等を定義する。
    //
    // 作成日 : 2008/10/20
    //
    // 修正履歴
    //
    //
    /////////////////////////////////////////////////////////////////////
    //
    //
    public class DbManager
    {
        /// <summary>
        /// Flag stored in each LocalCon slot to route that group's tables to the server.
        /// IsLocalConnect treats every slot that does not hold CST_LOCAL_ID as server.
        /// </summary>
        private const char CST_SERVER_ID = 'S';
        /// <summary>
        /// Flag that marks a LocalCon slot as local. It is the only value IsLocalConnect reports as
        /// true.
        /// </summary>
        private const char CST_LOCAL_ID = 'L';
        /// <summary>
        /// Size of AryCtrl. GetCtrl casts a DbServer to short and uses it as the index, so every
        /// DbServer value passed there must be below 12.
        /// </summary>
        private const short CTRL_CNT = 12;
        private static readonly string PATH_CHAR = ConstDao.PATH_CHAR;

        /// <summary>
        /// The single process-wide instance. GetInstance assigns it before Init runs, so code
        /// inside Init can reach the object being built through MyObj. Dispose sets it back to null
        /// so that the next GetInstance builds a new one.
        /// </summary>
        private static DbManager MyObj = null;
        /// <summary>
        /// Static error text from the most recent GetInstance. Init can also set it when the
        /// terminal check fails. It is read through the instance property ErrMsg.
        /// </summary>
        private static string mErrMsg = "";
        /// <summary>
        /// Static exception from the most recent GetInstance or terminal check. Callers must test
        /// ErrException, because GetInstance returns the instance even when initialization failed.
        /// </summary>
        private static Exception mException = null;
        /// <summary>
        /// Becomes true only when SystemSysInit opens an existing system DB file. It is false when
        /// the file had to be created. Dispose resets it.
        /// </summary>
        private static bool mMessgeOK = false;
        /// <summary>
        /// One-shot switch. When the system DB file is missing, SystemSysInit creates it only if
        /// this is true, and clears it right after creating.
        /// </summary>
        private static bool mCreateSystemDB = false;
        /// <summary>
        /// Copied into DbEnv.DbgProxy only inside Init, so it must be set before the first
        /// GetInstance to have any effect.
        /// </summary>
        private static bool mDbgProxy = false;
        /// <summary>
        /// Extra bureau code, parsed from text. KisotankaKyokuCdServer accepts it besides codes up
        /// to 国営各局MAXコード.
        /// </summary>
        private static int int局センター = int.Parse("99");
        /// <summary>
        /// Second extra bureau code accepted by KisotankaKyokuCdServer. Tables 403 and 404 reject
        /// it.
        /// </summary>
        private static int intＡＲＩＣ = int.Parse("98");

        private DbEnv mDbEnv;
        private DbControl mCtrl;
        private SQLog mSqLog;
        private LogService logger;
        private ApplicationType mApplType;
        private bool mExceptionFlag;
        /// <summary>
        /// Filled lazily by GetCtrl, one control per DbServer value. Close shuts every non-null
        /// entry and clears it.
        /// </summary>
        private DbControl[] AryCtrl = new DbControl[CTRL_CNT];
        /// <summary>
        /// Two view controls, both created as DbServer.ViewLocal. GetViewCtrl indexes them with 0
        /// or 1.
        /// </summary>
        private DbControl[] AryViewCtrl = new DbControl[2];
        /// <summary>
        /// Shared SQL builder, cleared at the start of every query builder. Because of this, two
        /// SQL strings cannot be built at the same time.
        /// </summary>
        private StringBuilder mSQLBuf = new StringBuilder(512);
        /// <summary>
        /// Table name used in every table-info FROM clause in this class.
        /// </summary>
        private string mEnv_TableInfo = "bin_TableInfo";
        private string mAsbPath = "";
        /// <summary>
        /// Routing table of 21 slots. Slots 0 to 19 hold group minus one, and slot 20 is reserved
        /// for 積算書コンテナ, as LocalConnectIdx maps them.
        /// </summary>
        private char[] LocalCon = new char[21];
        private string mProcId = "";
        /// <summary>
        /// Full path of the system DB, fixed when the object is constructed from RootPath.BinPath
        /// and the name shown.
        /// </summary>
        private string mSystemDB = RootPath.BinPath + ConstDao.PATH_CHAR + "TalveLio.Common.System.sys";
        /// <summary>
        /// Indexes into AryCtrl that take part in transactions. Begin, Commit and Rollback visit
        /// slot 2 and then slot 1, and skip every other slot.
        /// </summary>
        private short[] aryCtrlSort = { 2, 1 };
        /// <summary>
        /// When non-empty, this value is appended to the first startup log line written by Init.
        /// </summary>
        private string mdebugVer = "01.00.00";

        ////////////////////////////////////////////////////////////////////////
        //
        // メソッド名：TalveLio.Common.DaoBase.DbManager.GetInstance（static）
        //
        // 機能：
        //      プロセスに１つのDbManager のためのGetInstance
        //           
        // パラメータ：
        //      procId　　：起動プロセスID "etc" CommonLibなど　"scd":資産管理　"skk"工事管理など
        //      applType　：起動アプリケーションタイプ
        // 戻り値：
        //      DbManager　：生成インスタンス
        //
        public static DbManager GetInstance()
        {
            // Same as the full overload with an empty process id and ApplicationType.Normal. With
            // an empty procId, LogInit and the logger prefix use an empty id.
            return GetInstance("",ApplicationType.Normal);
        }//GetInstance()


        public static DbManager GetInstance(ApplicationType applType)
        {
            // Empty process id with the given application type. After the first call, the
            // arguments only matter if Init has to run again.
            return GetInstance("",applType);
        }//GetInstance()


        public static DbManager GetInstance(string procId, ApplicationType applType)
        {
            // Cleared on every call, so ErrMsg and ErrException describe only failures from this
            // call's Init, re-Init, flag test or the terminal check inside Init.
            mException = null;
            mErrMsg = "";
            // On the first call the object is created and Init runs. Each exception type is caught
            // and turned into mException, and the instance is still returned below.
            if (MyObj == null)
            {
                MyObj = new DbManager();
                try
                {
                     MyObj.Init(procId, applType);
                }
                catch (TanmatuException ex)
                {
                    // Only mException is set for a TanmatuException. It keeps the inner message
                    // under code DAO_0062, and mErrMsg is not written here.
                    mException = new TanmatuException("DAO_0062", ex.Message);
                }
                catch (EnvironmentException ex)
                {
                    // Each branch builds its own user message and wraps the exception in the same
                    // type, so callers can still branch on the exception type.
                    mErrMsg = "データベース環境情報取得中にエラーが発生しました。 詳細:" + ex.Message;
                    mException = new EnvironmentException(ex);
                }
                catch (TalveLio.Common.Exceptions.MainException ex)
                {
                    mErrMsg = "データベース接続中にエラーが発生しました　詳細:" + ex.Message;
                    mException = new TalveLio.Common.Exceptions.MainException(ex);
                }
                catch (DaoBaseException ex)
                {
                    // A DaoBaseException keeps its type, and its message goes through the
                    // DBMANAGER_FAILURE resource format.
                    mErrMsg = string.Format(Properties.Resources.DBMANAGER_FAILURE, ex.Message);
                    mException = new DaoBaseException(ex);
                }
                catch (Exception ex)
                {
                    mErrMsg = string.Format(Properties.Resources.DBMANAGER_FAILURE, ex.Message);
                    // Any other exception type is replaced by a plain Exception whose message is
                    // the formatted mErrMsg.
                    mException = new Exception(mErrMsg);
                }
            }
            else
            {
                // mSqLog is null after Close, after ReInit, or when an earlier Init failed before
                // LogInit. In those cases the existing object runs Init again with the new
                // arguments.
                if (MyObj.mSqLog == null)
                {
                    try
                    {
                        MyObj.Init(procId, applType);
                    }
                    catch (TanmatuException ex)
                    {
                        mException = new TanmatuException("DAO_0062", ex.Message);
                    }
                    catch (EnvironmentException ex)
                    {
                        mErrMsg = "データベース環境情報取得中にエラーが発生しました。 詳細:" + ex.Message;
                        mException = new EnvironmentException(ex);
                    }
                    catch (TalveLio.Common.Exceptions.MainException ex)
                    {
                        mErrMsg = "データベース接続中にエラーが発生しました　詳細:" + ex.Message;
                        mException = new TalveLio.Common.Exceptions.MainException(ex);
                    }
                    catch (Exception ex)
                    {
                        // This re-Init path has no separate DaoBaseException branch, so such an
                        // exception ends up here as a plain Exception with the formatted message.
                        mErrMsg = string.Format(Properties.Resources.DBMANAGER_FAILURE, ex.Message);
                        mException = new Exception(mErrMsg);
                    }
                }
                // With ExceptionFlag set, an existing instance reports the forced test exception
                // through mException and does not throw it.
                if (MyObj.ExceptionFlag)
                {
                    try
                    {
                        MyObj.TestException();
                    }
                    catch (Exception ex)
                    {
                        mErrMsg = string.Format(Properties.Resources.DBMANAGER_FAILURE, ex.Message);
                        mException = ex;
                    }
                }
            }
            // When something failed and no system-DB control exists, SystemSysInit is tried alone
            // so that mCtrl and mMessgeOK may still be set. Errors from that attempt are
            // discarded. A terminal-check failure leaves mCtrl set and skips this step.
            if (mException != null && MyObj.mCtrl == null)
            {
                try
                {
                    MyObj.SystemSysInit();
                }
                catch (Exception)
                {
                }
            }
            return MyObj;

        }//GetInstance()

        //
        // メソッド名：CheckInstance
        //
        // 機能：
        //      static初期化完了のチェック
        //
        //  
        // パラメータ：
        //      exceptionMode　true  スク例外　false true/false;
        // 戻り値：
        //      true/false
        //
        public static bool CheckInstance(bool exceptionMode)
        {
            // In exception mode a missing instance throws DAO_00001, so the method only ever
            // returns true. In the other mode it simply reports whether MyObj exists.
            if (exceptionMode)
            {
                if (MyObj == null)
                {
                    throw new DaoBaseException("DAO_00001", "ＤＢマネージャーが生成されていません");
                }
                return true;
            }
            return MyObj != null;
        }

        //
        // メソッド名：SetInstallParam
        //
        // 機能：
        //      インストール初期の状況によるワーニング時　端末設定XMLをアプリからセットする。
        //      
        // パラメータ：
        //
        // 戻り値：
        public void SetInstallParam(short KokueiHojyoKbn, short KyotenLevel)
        {
            // Writes straight into the shared DbEnv and needs mDbEnv from Init. KokueiHojyoKbn
            // later decides, through GetKoueiHojyo, whether GetTableInfoItem swaps PrimaryId for
            // HPrimaryId.
            mDbEnv.Tanmatu.KyotenLevel = KyotenLevel;
            mDbEnv.LoginEnv.KokueiHojyoKbn = KokueiHojyoKbn;
        }

        ////////////////////////////////////////////////////////////////////////
        //
        // preferties（定数等）
        //
        public string ErrMsg
        {
            // Instance getter over static state, so every reference reports the same latest
            // GetInstance result.
            get { return mErrMsg; }
        }//ErrMsg


        public Exception ErrException
        {
            get { return mException; }
        }//ErrException

        //プロセスID
        public String ProcId
        {
            // Set by Init from procId. LogInit uses it to choose the SQL log folder.
            get { return mProcId; }
            set { mProcId = value; }
        }

        //システムＤＢ生成
        public static bool CreateSystemDB
        {
            // Must be set to true before the first GetInstance on a machine without the system DB
            // file. Otherwise SystemSysInit throws DAO_00032.
            get { return mCreateSystemDB; }
            set { mCreateSystemDB = value; }
        }

        
        public ApplicationType ApplType
        {
            // Stored by InitFacade. BinFile reads it to choose the backup run file for Batch.
            get { return mApplType; }
        }


        public bool ExceptionFlag
        {
            // When true, TestException throws a fixed test exception. Every method that calls it,
            // including Begin, Commit and the table-info readers, then fails through its usual
            // catch path.
            get { return mExceptionFlag; }
            set { mExceptionFlag = value; }
        }//ExceptionFlag

        //
        // メソッド名：TalveLio.Common.DaoBase.DbManager.DbEnv(ReadOnly)
        //
        // 機能：
        //      プロパティーメソッド
        //
        // 作成日::2008/09/02

        public DbEnv DbEnv
        {
            // Null until Init runs DbEnv.GetInstance, or until SystemSysInit creates a fallback
            // environment after a failure.
            get { return mDbEnv; }
        }

        //
        // メソッド名：TalveLio.Common.DaoBase.DbManager.Log(ReadOnly)
        //
        // 機能：
        //      プロパティーメソッド
        //
        // 作成日::2008/09/02

        public SQLog Log
        {
            // The SQL log created by LogInit. Close sets it to null, and GetInstance uses that
            // null as the sign that the object needs Init again.
            get { return mSqLog; }
        }

        //
        // メソッド名：TalveLio.Common.DaoBase.DbManager.BinCtrl(ReadOnly)
        //
        // 機能：
        //      プロパティーメソッド
        //
        // 作成日::2008/09/02

        public DbControl BinCtrl
        {
            // Returns mCtrl, the control opened on the system DB by SystemSysInit. It is not the
            // run-file control, which GetCtrl(DbServer.Local) returns.
            get { return mCtrl; }
        }

        //
        // メソッド名：TalveLio.Common.DaoBase.DbManager.AssemblyPath(ReadOnly)
        //
        // 機能：
        //      プロパティーメソッド
        //
        // 作成日::2008/09/02

        public string AssemblyPath { get { return mAsbPath; } }

        //
        // メソッド名：TalveLio.Common.DaoBase.DbManager.Env_TableInfo(ReadOnly)
        //
        // 機能：
        //      プロパティーメソッド
        //
        // 作成日::2008/09/02

        public string Env_TableInfo
        {
            // Fixed table-info table name used by the SQL builders here.
            get { return mEnv_TableInfo; }
        }

        public static bool MessgeOK
        {
            // True only after an existing system DB file was opened. Callers can test it even when
            // initialization failed.
            get { return mMessgeOK; }
        }

        //ＳＱＬデバッグ
        public static bool DbgProxy
        {
            // Changing this after the first GetInstance does not reach DbEnv, because only Init
            // copies the value.
            get { return mDbgProxy; }
            set { mDbgProxy = value; }
        }


        //
        // メソッド名：close
        //
        // 機能：
        //      全てのアクセスを終了
        //
        //
        ////////////////////////////////////////////////////////////////////////
        public void Close()
        {
            // Order of shutdown: the system control, every pooled control, the view controls, and
            // the SQL log last. Clearing mSqLog is what makes GetInstance and Dispose treat the
            // object as uninitialized.
            if (mCtrl != null)
            {
                mCtrl.Close();
                mCtrl = null;
            }
            for (short i = 0; i < AryCtrl.Length; i++)
            {
                if (AryCtrl[i] != null)
                {
                    // ServerMode is switched off on each pooled control before it is closed.
                    AryCtrl[i].ServerMode = false;
                    AryCtrl[i].Close();
                    AryCtrl[i] = null;
                }
            }
            for (short i = 0; i < AryViewCtrl.Length; i++)
            {
                if (AryViewCtrl[i] != null)
                {
                    AryViewCtrl[i].Close();
                    AryViewCtrl[i] = null;
                }
            }

            if (mSqLog != null)
            {
                mSqLog.Dispose();
                mSqLog = null;
            }
        }//close


        //
        // メソッド名：TalveLio.Common.DaoBase.DbManager.Dispose()
        //
        // 機能：
        //      インスタンスの解放
        //           
        ////////////////////////////////////////////////////////////////////////
        public void Dispose()
        {
            try
            {
                // mSqLog exists only once LogInit has run, so for an object whose Init failed
                // early, Close is skipped.
                if (mSqLog != null)
                {//初期化メソッド条件付完了しているか
                    Close();
                }
                if (mDbEnv != null)
                {
                    mDbEnv.Dispose();
                }
                // Static view state and the shared control area are reset so that the next
                // instance starts without leftovers.
                NendoView.Dispose();
                DbControlArea.Initialize();
                logger.Debug(logId: 1, level: 10, className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "GC.Collect()");
                // With ExceptionFlag set, the resources are already released at this point, but
                // the throw leaves MyObj and mMessgeOK unchanged and comes back as DAO_00001.
                TestException();
                mMessgeOK = false;

                // Dropping the static reference lets the next GetInstance build and initialize a
                // new object.
                MyObj = null;
                GC.Collect();
            }
            catch (Exception e)
            {
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00001", e);
            }
        }//Dispose()

        public static void End()
        {
            // End works with or without an instance. It disposes MyObj when present and then
            // resets the static helpers, even though Dispose already reset NendoView and
            // DbControlArea.
            if (MyObj != null)
            {
                MyObj.Dispose();
            }
            NendoView.Dispose();
            DbControlArea.Initialize();
            DbEnv.End();
            RunDebug.End();
        }

  

        //
        // メソッド名：Begin　Commit  Rollback
        //
        // 機能：
        //      ローカル　サーバ　トランザクション処理
        //      サーバコントロールは起動されていれば開始する。
        //      
        ////////////////////////////////////////////////////////////////////////
        public void Begin()
        {
            try
            {

                // Only the slots listed in aryCtrlSort are visited, slot 2 first and then slot 1.
                // Null or closed controls are skipped, so a transaction starts only on connections
                // that are open.
                short ctrlIdx = 0;
                for (short i = 0; i < aryCtrlSort.Length; i++)
                {
                    ctrlIdx = aryCtrlSort[i];
                    if (AryCtrl[ctrlIdx] != null)
                    {
                        if (AryCtrl[ctrlIdx].IsOpen())
                        {
                            AryCtrl[ctrlIdx].Begin();
                        }
                    }
                }
                // Any failure, forced or real, is logged and rethrown as DAO_00001 with the
                // original exception inside.
                TestException();
            }
            catch (Exception e)
            {
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00001", e);
            }
        }//Begin()

        //
        // メソッド名：
        //
        // 機能：
        //      トランザクション処理
        //      
        ////////////////////////////////////////////////////////////////////////
        public void Commit()
        {
            try
            {
                // Commits in the same slot order as Begin. Controls that were never opened or were
                // closed in between are skipped.
                short ctrlIdx = 0;
                for (short i = 0; i < aryCtrlSort.Length; i++)
                {
                    ctrlIdx = aryCtrlSort[i];
                    if (AryCtrl[ctrlIdx] != null)
                    {
                        if (AryCtrl[ctrlIdx].IsOpen())
                        {
                            AryCtrl[ctrlIdx].Commit();
                        }
                    }
                }
                TestException();
            }
            catch (Exception e)
            {
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00001", e);
            }
        }//Commit()

        //
        // メソッド名：
        //
        // 機能：
        //      トランザクション処理
        //      
        ////////////////////////////////////////////////////////////////////////
        public void Rollback()
        {
            try
            {

                // Rolls back in the same slot order as Begin and Commit. An exception from slot 2
                // stops the loop before slot 1 is rolled back.
                short ctrlIdx = 0;
                for (short i = 0; i < aryCtrlSort.Length; i++)
                {
                    ctrlIdx = aryCtrlSort[i];
                    if (AryCtrl[ctrlIdx] != null)
                    {
                        if (AryCtrl[ctrlIdx].IsOpen())
                        {
                            AryCtrl[ctrlIdx].Rollback();
                        }
                    }
                }
                TestException();
            }
            catch (Exception e)
            {
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00001", e);
            }
        }//Rollback()


        //
        // メソッド名：EnvAttach
        //
        // 機能：
        //      TableInfo参照用にＤＢをアタッチする
        //      設置初期の値を設定する。
        //
        //
        public void EnvAttach(ApplicationType applType)
        {
            try
            {
                // Area "6" with the default group decides which control to use. Only when that
                // control is a local DB does the master file get attached.
                DbServer server = GetDefConnect("6");
                DbControl ctrl = GetCtrl(server);
                if (ctrl.IsLocalDB())
                {
                    string sysfile = SysPath + PATH_CHAR + SysFile;
                    // When the master file is missing, DevInit and Install create it. Install then
                    // returns without attaching, and DevInit goes on to attach the new empty file.
                    if (UtilDao.IsExistFile(sysfile) == false)
                    {
                        //存在しない場合は、とりあえずクリエイトする。
                        if (applType == ApplicationType.DevInit || applType == ApplicationType.Install)
                        {
                            // A temporary local control is used only to create the file, and its
                            // buffers are released at once. The attach below still goes through
                            // ctrl.
                            DbControl DCtrl = new DbControl(DbServer.Local);
                            DCtrl.Create(sysfile);
                            DCtrl.DisposeCtrlBuff();
                            if (applType == ApplicationType.Install)
                            {
                                return;
                            }
                        }
                        else
                        {
                            //ファイルが見つかりません。
                            string _msg = string.Format(Properties.Resources.DATABASE_FILE_NOT_FOUND, sysfile);
                            logger.Error(className: GetType().Name,
                                methodName: MethodBase.GetCurrentMethod().Name, "DAO_00032", _msg);
                            // Every other application type treats a missing master file as fatal.
                            // The outer catch logs it again and wraps it as DAO_00001.
                            throw new DaoBaseException("DAO_00032", _msg);
                        }
                    }
                    // The file is attached under SysScema, so SQL on this control can qualify
                    // master tables with that schema name.
                    ctrl.Attach(SysScema, sysfile);

                }
                TestException();
            }
            catch (Exception e)
            {
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00001", e);
            }
        }//EnvAttach()

        //
        // メソッド名：ReInit
        //
        // 機能：
        //      初期化のみ実行
        //
        //
        public void ReInit()
        {
            // ReInit with ApplicationType.Normal.
            ReInit(ApplicationType.Normal);
        }

        public void ReInit(ApplicationType applType)
        {
            // Closes everything and runs InitFacade again without Init. DbEnv and the logger are
            // kept, but mSqLog stays null afterwards, so a later GetInstance runs Init on this
            // object again.
            Close();
            InitFacade(applType, MethodBase.GetCurrentMethod().Name);
        }//

        //
        // メソッド名：LogInit
        //
        // 機能：
        //      ログのプロセス初期化
        //
        //
        private void LogInit(ApplicationType applType)
        {
            try
            {
                string procId = mProcId;
                // For "etc" and "cmp" the log id is nested as procId + PATH_CHAR + procId, for
                // example "etc" becomes etc, PATH_CHAR, etc. Any other id is used as it is.
                if (mProcId == "etc" || mProcId == "cmp")
                {
                    procId = mProcId + ConstDao.PATH_CHAR + mProcId;
                }
                // The SQL log is created under RootPath.UserPath, not under RunPath.
                mSqLog = SQLog.GetInstance(RootPath.UserPath, procId);

                // When the log-id settings load, the debug, timer and SQL trace levels come from
                // element 1 of each id array, and the info level comes from the loaded object. A
                // null result leaves the levels unchanged.
                LogIdInfo info = new LogIdLoader() { RootPath = RootPath.Path }.Load(logger.LogId, logger.TimerLogId, mSqLog.SqlLogId);
                if (info!= null)
                {
                    logger.DebugOutLevel = logger.LogId[1];
                    logger.TimerOutLevel = logger.TimerLogId[1];
                    logger.InfoOutLevel = info.InfoOutLevel;
                    logger.LogIdLoadFlag = true;
                    mSqLog.TraceLevel = mSqLog.SqlLogId[1];
                    mSqLog.LogIdLoadFlag = true;
                }
            }
            catch (Exception e)
            {
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                // A failure here is wrapped as DAO_00002. Init rethrows it unchanged.
                throw new DaoBaseException("DAO_00002", e);
            }
        }//LogInit()

        //
        // メソッド名：Init
        //
        // 機能：
        //      初期化の実行
        //
        //  
        // パラメータ：
        //      procId　　：起動プロセスID "etc" CommonLibなど　"scd":資産管理　"skk"工事管理など
        // 戻り値：
        //      なし。エラー時はthrowする。
        //
        private void Init(string procId, ApplicationType applType)
        {
            // Order matters: the logger first, because every catch logs through it; then the run
            // folder and log; then DbEnv and its checks; then InitFacade; and the terminal check
            // last.
            string method = MethodBase.GetCurrentMethod().Name;
            mProcId = procId;

            try
            {
                // A failure to create the logger is wrapped without logging, since no logger
                // exists yet.
                logger = LogService.GetInstance(logFilePrefix: procId);
             }
            catch (Exception e)
            {
                throw new DaoBaseException("DAO_00002", e);
            }



            try
            {
                // RunPath is created up front because InitFacade opens or creates the run DB file
                // there.
                if (Directory.Exists(RunPath) == false)
                {
                    Directory.CreateDirectory(RunPath);
                }

                LogInit(applType);

                string debugVerMsg = mdebugVer.Length == 0 ? "" : " DebugVer=" + mdebugVer;
                InfoLogDbg1(method, "DB Manager Log設定完了　処理開始 DbManager " + debugVerMsg);
                // Set before DbEnv.GetInstance so that the environment being created sees the
                // debug switch.
                DbEnv.DbgProxy = mDbgProxy;
                mDbEnv = DbEnv.GetInstance(applType);
                //開発モードならば、常にローカルで動作する。
                if (applType == ApplicationType.DevInit)
                {
                    // MachineType 3 makes LocalConnectInit mark every group local and makes
                    // GetDefConnect always choose Local.
                    mDbEnv.Tanmatu.MachineType = 3;
                    InfoLogDbg1(method, "開発用 DevInitで起動したためスタンドアロンで実行");
                }
                if (mDbEnv == null)
                {
                    string msg = Properties.Resources.DB_CONFIG_ACQUISITION_FAILURE;
                    logger.Error(className: GetType().Name, methodName: method, "DAO_00032", msg);
                    throw new DaoBaseException("DAO_00032", msg);
                }
                // Install, Recover and NonDB skip both the connect-file check below and the
                // terminal check after InitFacade.
                bool setupOperateCheckOutside = (applType == ApplicationType.Install
                    ||applType==ApplicationType.Recover
                    ||applType==ApplicationType.NonDB);
                // Only MachineType 1 needs the connect file. The plain Exception thrown here
                // reaches the general catch and is wrapped as DAO_00002.
                if (setupOperateCheckOutside==false && mDbEnv.DbConnectInfo.IsConnectFile == false && (mDbEnv.Tanmatu.MachineType == 1))
                {//セットアップ時は無視する
                    throw new Exception("接続情報ファイルが見つかりません。["+DbConnectInfo.XMLFile(applType)+ "]");
                }
                // The SQL log date comes from the login environment in yyyyMMdd form.
                mSqLog.LogDate = mDbEnv.LoginEnv.GetDateString("yyyyMMdd");
                
                InfoLogDbg1(method, "DB Manager 環境情報取得完了 初期化開始");
                // Does the file, attach and view setup. Errors thrown from it keep their type
                // through the catches below.
                InitFacade(applType, method);
                
                // The terminal check does not throw. It records DAO_0062 in the static error
                // state, so GetInstance returns an initialized object that has an error attached.
                // MyObj is this same object at this point.
                if (setupOperateCheckOutside==false && applType != ApplicationType.ServerInstall)
                {
                    bool OnLine = (MyObj.mDbEnv.LoginEnv.OnLine == OnLineMode.On) ? true : false;
                    string errMsgTanmatu = MyObj.mDbEnv.Tanmatu.Check(OnLine);
                    if (errMsgTanmatu.Length != 0)
                    {
                        mErrMsg = "端末設定情報が不正:"
                             + errMsgTanmatu;

                        mException = new TanmatuException("DAO_0062", mErrMsg);
                    }
                }
                InfoLogDbg1(method, "DB Manager 初期化完了");

            }
            catch (TanmatuException te)
            {
                // Known exception types pass through unchanged so that GetInstance can give each
                // one its own message. Only other types are logged and wrapped here.
                throw te;
            }
            catch (EnvironmentException ee)
            {
                throw ee;
            }
            catch (TalveLio.Common.Exceptions.MainException me)
            {
                throw me;
            }
            catch (DaoBaseException de)
            {
                throw de;
            }
            catch (Exception e)
            {
                
                logger.Error(className: GetType().Name,
                    methodName: method, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }
        }//Init()

        //
        // メソッド名：
        //
        // 機能：
        //      システムメッセージＤＢの初期化
        //
        //       
        // パラメータ：
        //
        // 戻り値：
        //      なし。
        //
        ////////////////////////////////////////////////////////////////////////
        private bool SystemSysInit()
        {
            // Returns true only when an existing system DB file was opened. Creating a new file
            // returns false, and that makes InitFacade stop before any other setup.
            bool status = false;
            mMessgeOK = false;
            // After an Init failure there may be no environment. A new one is made and registered
            // so that the control below can be built.
            if (mDbEnv == null)
            {
                mDbEnv = DbEnv.NewInstance();
                DbEnv.SetInstance(mDbEnv);
            }
            if (mDbEnv.DbConfig == null)
            {
                // When no configuration was loaded, a single SQLite entry for DbServer.Program is
                // added before that control is requested.
                mDbEnv.DbConfig = DbConfig.NewInstance();
                DbConfigItem item = new DbConfigItem();
                item.DbServer = DbServer.Program;
                item.DbSystem = DbSystem.SQLite;
                item.ConnectString = "Version=3;Data Source=$DBFILE;";
                mDbEnv.DbConfig.Item.Add(item);
            }
            mCtrl = GetCtrl(DbServer.Program);
            // For a missing file: when CreateSystemDB is set, the file is created and the switch
            // cleared, so only one call creates it. Otherwise DAO_00032 is thrown and nothing is
            // opened.
            if (UtilDao.IsExistFile(SystemDB) == false)
            {
                if (CreateSystemDB)
                {
                    mCtrl.NoLock = true;
                    mCtrl.Create(SystemDB);
                    CreateSystemDB = false;
                }
                else
                {
                    string _msg = string.Format(Properties.Resources.DATABASE_FILE_NOT_FOUND,SystemDB);
                    throw new DaoBaseException("DAO_00032", _msg);
                }
            }
            else
            {
                // NoLock is set before Open, the same as before Create above.
                mCtrl.NoLock = true;
                mCtrl.Open(SystemDB);
                mMessgeOK = true;
                status = true;
            }
            return status;
        }


        //
        // メソッド名：InitFacade
        //
        // 機能：
        //      各ＤＢファイルの作成完了
        //      TableInfo参照用にＤＢをアタッチする
        //      設置初期の値を設定する。
        //
        //  
        // パラメータ：なし
        // 戻り値：なし
        //
        private void InitFacade(ApplicationType applType, string method)
        {
            try
            {
                // mApplType is stored first so that BinFile chooses the run file for this type.
                mApplType = applType;
                // MemoryLog printing is switched on when the terminal's debug string contains
                // MEMORY_PRINT.
                MemoryLog.MsgPrint = (RunDebug.GetDebugString(mDbEnv.Tanmatu).IndexOf("MEMORY_PRINT") > -1);
                // Three early exits happen before the routing table, run file, attach and
                // NendoView: no existing system DB, Menu, and NonDB.
                if (SystemSysInit() == false)
                {//Menuの呼出など
                    return;
                }
                if (applType == ApplicationType.Menu)
                {
                    return;
                }
                if (applType == ApplicationType.NonDB)
                {//LogIDの取得のみIの場合とかの場合がある。
                    return;
                }
                // LocalCon must be filled before GetDefConnect, because area "6" consults
                // IsLocalConnect for the default group.
                LocalConnectInit();
           
                DbServer server = GetDefConnect("6");
                DbControl Ctrl = GetCtrl(DbServer.Local);
                DbControl sCtrl = GetCtrl(server);
                // BinFile depends on mApplType, so Batch opens the backup run file. A missing file
                // is created and opened; an existing one is opened unless its control is already
                // open.
                string RunFile = RunPath + PATH_CHAR + BinFile;
                
                if (UtilDao.IsExistFile(RunFile) == false)
                {
                    Ctrl.CreateOpen(RunFile);
                }
                else
                    if (Ctrl.IsOpen() == false)
                {
                    Ctrl.Open(RunFile);
                }
                // When the default routing is Local, view files 1 and 2 are created if missing and
                // the master file is attached. Otherwise the server control is opened with
                // JyouchuuOpen.
                if (server == DbServer.Local)
                {
                    for (short i = 1; i <= 2; i++)
                    {
                        string viewFile = RunPath + PATH_CHAR + ViewFile(i);
                        if (UtilDao.IsExistFile(viewFile) == false)
                        {
                            Ctrl.Create(viewFile);
                        }
                    }
                    EnvAttach(applType);

                }
                else
                {
                    sCtrl.JyouchuuOpen();
                }
                // AssemblyPath is taken from the folder of the assembly that defines DbControl.
                string assemblyFullName = GetCtrl(DbServer.Local).GetType().Assembly.Location;
                mAsbPath = Path.GetDirectoryName(assemblyFullName);

                ConectLog(method);
                // Install and ServerInstall skip the NendoView setup. Every other type builds it
                // from the default-routed control sCtrl.
                switch (applType)
                {
                    case ApplicationType.Install:
                    case ApplicationType.ServerInstall:
                        break;
                    default:
                        GetNendo(sCtrl);
                        break;

                }
            }
            catch (EnvironmentException ee)
            {
                // EnvironmentException and MainException are logged and rewrapped in their own
                // types. A DaoBaseException from the inner calls falls to the last catch and
                // becomes DAO_00002.
                logger.Error(className: GetType().Name,
                    methodName: method, "DAO_00050", ee.Message);
                throw new EnvironmentException(ee);
            }
            catch (TalveLio.Common.Exceptions.MainException em)
            {
                logger.Error(className: GetType().Name,
                    methodName: method, "DAO_00050", em.Message);
                throw new TalveLio.Common.Exceptions.MainException(em);
            }
            catch (Exception e)
            {
                logger.Error(className: GetType().Name,
                    methodName: method, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }
        }//InitFacade()

        //
        // メソッド名：ConectLog
        //
        // 機能：
        //      接続情報をログ出力する。
        //      
        private void ConectLog(string method)
        {
            // Writes one info line for the local DB and its attachments. A second line for the
            // server is added only when online and not MachineType 3.
            StringBuilder sbBuf = new StringBuilder();

            sbBuf.Append("【ローカルＤＢ接続情報】");
            string fullpath = RunPath + PATH_CHAR + BinFile;
            sbBuf.Append("RootPath=").Append(RootPath.Path);           

            // Paths are logged relative to RootPath.Path through getDbFile.
            sbBuf.Append(",File=").Append(getDbFile(fullpath));

            DbControl Ctrl = GetCtrl(DbServer.Local);

            //ローカルＤＢ　アタッチ情報
            for (int i = 0; i < Ctrl.AttchSchemaAry.Length; i++)
            {
                // Attachment slots with an empty schema name are skipped. Each used slot is logged
                // as ATTCH(schema)= followed by the relative file.
                if (Ctrl.AttchSchema[i].Length != 0)
                {
                    sbBuf.Append(",ATTCH(").Append(Ctrl.AttchSchema[i]).Append(")=");
                    sbBuf.Append(getDbFile(Ctrl.AttchDbFileAry[i]));
                }
            }
            InfoLog(method, sbBuf.ToString());

            //サーバ接続情報
            if (DbEnv.OnLine == OnLineMode.On && DbEnv.Tanmatu.MachineType != 3)
            {

                sbBuf = new StringBuilder();
                sbBuf.Append("【サーバＤＢ接続情報】");

                // GetCtrl creates the Server control if it does not exist yet, so this logging can
                // add a control to AryCtrl.
                sbBuf.Append("Server DB Adapter=").Append(GetCtrl(DbServer.Server).DbSystem);

                // The connect id is shown only when connect ids were loaded and the default one is
                // non-empty. With no ids at all, a marker is logged.
                if (mDbEnv.DbConnectInfo.Id.Count > 0)
                {
                    string connectID = mDbEnv.DbConnectInfo.Def.接続識別;
                    if (connectID.Length != 0)
                    {
                        sbBuf.Append(" , Server ConnectID =").Append(connectID);
                    }

                }
                else
                {
                    sbBuf.Append(" , 接続情報取得無し★");
                }
                InfoLog(method, sbBuf.ToString());

            }
        }//ConectLog()


        //
        // メソッド名：getDbFile
        //
        // 機能：
        //      ルートパスを除いたファイル名を返す。
        //      
        private string getDbFile(string full)
        {
            // Replace removes every occurrence, not only the leading one. With root R, the path R
            // + PATH_CHAR + "a" + PATH_CHAR + "b" becomes "a" + PATH_CHAR + "b".
            return full.Replace(RootPath.Path + PATH_CHAR,"");
        }//getDbFile()


        //
        // メソッド名：GetNendo
        //
        // 機能：
        //        丸め込みテーブルで年度条件によりCreateView用意
        //
        private void GetNendo(DbControl ctrl)
        {
            try
            {
                // Looks up CTL_年度管理 by table id alone (group -1 turns into no group filter). It
                // then builds the physical name for area "1" with DbKyotenType.Nendo and passes
                // that name to NendoView.
                TableInfo info = new TableInfo();
                TableParam tableParam = new TableParam();
                tableParam.領域区分 = "1";                
                GetTableInfo(info, -1, ConstTableId.CTL_年度管理);
                String table = GetPhysicalTableName(info,tableParam, ctrl.DbSystem, DbKyotenType.Nendo);
                NendoView.GetInstance(ctrl, tbl: table);
            }
            catch (Exception e)
            {
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }

        }//GetNendo()

        //
        // メソッド名：GetNendo
        //
        // 機能：
        //      丸め込みテーブルで年度条件によりCreateView用意
        //
        public void GetNendo()
        {
            try
            {

                // Public form that routes through area "6" and the default group. Callers use it
                // to rebuild NendoView after routing or environment changes.
                DbControl ctrl = GetCtrl(GetDefConnect("6"));
                GetNendo(ctrl);
            }
            catch (Exception e)
            {
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }

        }//GetNendo()

        //
        // メソッド名：LocalConnectInit
        //
        // 機能：
        //     メニュー上で指定されているローカル接続情報取得
        //
        private void LocalConnectInit()
        {
            string method = MethodBase.GetCurrentMethod().Name;
            try
            {
                // With ExceptionFlag set, this throws before LocalCon is touched, so the previous
                // routing stays.
                TestException();
                //初期化　IndexがGroup番号ではないので注意
                bool serverflag = mDbEnv.Tanmatu.MachineType == 1;
                bool localflag = mDbEnv.Tanmatu.MachineType == 3;
                // Every slot is reset first: all server for MachineType 1, all local otherwise.
                // Later changes build on top of this.
                char initFlag = serverflag ? CST_SERVER_ID : CST_LOCAL_ID;
                for (int i = 0; i < LocalCon.Length; i++)
                {
                    LocalCon[i] = initFlag;
                }



                // MachineType 1 and 3 stop here with a uniform table. Any other machine type goes
                // on to the mixed rules.
                if (serverflag)
                {
                    InfoLogDbg1(method, "動作領域:全てサーバ");
                    return;
                }
                if (localflag)
                {
                    InfoLogDbg1(method, "動作領域:全てローカル");
                    return;
                }

                // These nine groups default to server before the terminal's LocalConnect entries
                // are applied.
                LocalCon[LocalConnectIdx(ConstGroup.基準マスタ)] = CST_SERVER_ID;
                LocalCon[LocalConnectIdx(ConstGroup.基礎単価)] = CST_SERVER_ID;
                LocalCon[LocalConnectIdx(ConstGroup.基準データ)] = CST_SERVER_ID;
                LocalCon[LocalConnectIdx(ConstGroup.積算体系)] = CST_SERVER_ID;
                LocalCon[LocalConnectIdx(ConstGroup.工事工種体系)] = CST_SERVER_ID;
                LocalCon[LocalConnectIdx(ConstGroup.明細ブロック)] = CST_SERVER_ID;
                LocalCon[LocalConnectIdx(ConstGroup.施工単価)] = CST_SERVER_ID;
                LocalCon[LocalConnectIdx(ConstGroup.積算書データ)] = CST_SERVER_ID;
                LocalCon[LocalConnectIdx(ConstGroup.業務支援)] = CST_SERVER_ID;

                // Each entry has the form NAME=VALUE, compared in upper case. Entries without "="
                // are ignored. An index from ConstGroup.GetIndex that LocalConnectIdx rejects
                // makes the whole setup fail with DAO_00002.
                List<string> strconnectAry = mDbEnv.Tanmatu.LocalConnect;
                if (strconnectAry.Count > 0)
                {
                    string[] ary;
                    short groupId = 0;
                    for (int i = 0; i < strconnectAry.Count; i++)
                    {
                        ary = strconnectAry[i].ToUpper().Split('=');
                        if (ary.Length > 1)
                        {
                            // An ALL entry sets all 21 slots, to server if the value contains
                            // SERVER and to local otherwise, and stops reading further entries.
                            if (ary[0].ToUpper().Equals("ALL"))
                            {
                                char allFlag = ary[1].IndexOf("SERVER") >= 0 ? CST_SERVER_ID : CST_LOCAL_ID;
                                for (int j = 0; j < LocalCon.Length; j++)
                                {
                                    LocalCon[j] = allFlag;
                                }
                                break;
                            }
                            groupId = ConstGroup.GetIndex(ary[0]);
                            // Defaults differ by group. For 積算書コンテナ, "X=" gives local and only
                            // SERVER gives server. For any other group, "X=" gives server and only
                            // LOCAL gives local.
                            if (groupId == ConstGroup.積算書コンテナ)
                            {
                                LocalCon[LocalConnectIdx(groupId)] = ary[1].IndexOf("SERVER") >= 0 ? CST_SERVER_ID : CST_LOCAL_ID;
                            }
                            else
                                LocalCon[LocalConnectIdx(groupId)] = ary[1].IndexOf("LOCAL") >= 0 ? CST_LOCAL_ID : CST_SERVER_ID;
                        }
                    }
                    InfoLogDbg1(method, "動作領域:一部サーバ");
                }
                else
                {
                    // With no entries, only the nine forced server groups differ from the local
                    // default.
                    InfoLogDbg1(method, "動作領域:取込年度によりサーバ・ローカルを切り換える");
                }
            }
            catch (Exception e)
            {
                logger.Error(className: GetType().Name,
                    methodName: method, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }
        }//LocalConnectInit()

        public void LocalConnectReInit()
        {
            // Rebuilds LocalCon from the current terminal settings. It does not reopen controls or
            // rebuild NendoView.
            LocalConnectInit();
        }

        //
        // メソッド名：LocalConnectIdx
        //
        // 機能：
        //     Index は　グループ番号-1
        //
        private int LocalConnectIdx(short group)
        {
            // 積算書コンテナ always maps to the reserved slot 20. Any other group must be from 1 to
            // GroupId_Max minus 1 and maps to group minus 1, so group 4 uses slot 3.
            if (group == ConstGroup.積算書コンテナ)
            { //丸め込み　Idxは20
                return 20;
            }

            // Slots up to 19 stay clear of the reserved slot only while GroupId_Max is at most 21.
            if (group < 1 || group >= ConstGroup.GroupId_Max)
            { //定義エラー
                string msg = string.Format(Properties.Resources.GROUP_ID_FAILURE,group);
                logger.Error(className: GetType().Name, methodName: MethodBase.GetCurrentMethod().Name, "DAO_00032", msg);
                throw new DaoBaseException("DAO_00032", msg);
            }
            return group - 1;
        }

        public String RunPath
        {
            get
            {
                // Folder of the run DB and view files. Init creates it when it is missing.
                return ConstData.GetRunFolder();
            }
        }//RunPath  

        public string BinFile
        {
            get
            {
#pragma warning disable CS0618 // 型またはメンバーが旧型式です
                // The obsolete Batch type uses the backup run file. Every other type uses the
                // normal run file.
                if (ApplicationType.Batch == mApplType)
#pragma warning restore CS0618 // 型またはメンバーが旧型式です
                {
                    return ConstData.GetDbFile(ConstData.実行データBACK);
                }
                return ConstData.GetDbFile(ConstData.実行データ);
            }
        }//BinFile

        /// <summary>
        /// InitFacade calls this with 1 and 2.
        /// </summary>
        public string ViewFile(short i)
        {
            return ConstData.GetViewDbFile(i);
        }//ViewFile

        /// <summary>
        /// システムＤＢファイルの物理名
        /// </summary>
        public string SysFile
        {
            get
            {
                // File name of the master DB that EnvAttach creates or attaches.
                return ConstData.GetDbFile(ConstData.マスタ系);
            }
        }//SysFile

        public String SysPath
        {
            get
            {
                // Folder of the master DB, built from RootPath.Path with area "1".
                return ConstData.GetFolder(RootPath.Path, "1", ConstData.マスタ系, 0);
            }
        }//SysPath

        public String SysScema
        {
            get
            {
                // Schema name under which EnvAttach attaches the master DB.
                return ConstData.GetLocalSchema(ConstData.マスタ系, 0, "1", 0);
            }
        }//SysScema

        internal string SystemDB
        {
            // Same path as mSystemDB, fixed at construction.
            get { return mSystemDB; }
        }

        //
        // メソッド名：IsLocalConnect
        //
        // 機能：
        //     グループ単位要ローカルかのフラッグ
        //
        public bool IsLocalConnect(short group)
        {
            try
            {
                string groupName = ConstGroup.GetName((short)LocalConnectIdx(group));
                char si = LocalCon[LocalConnectIdx(group)];
                // True only for the local flag. A group that LocalConnectIdx rejects throws there,
                // and the throw is wrapped as DAO_00002.
                return LocalCon[LocalConnectIdx(group)] == CST_LOCAL_ID;
            }
            catch (Exception e)
            {
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }
        }//IsLocalConnect()

        //
        // メソッド名：
        //
        // 機能：
        //      データベース接続先情報の判断
        //      　処理メソッド
        //
        ////////////////////////////////////////////////////////////////////////
        public DbServer GetDefConnect(string ryouiki, short group, short nendo)
        {
            // Starts from Server and applies the overrides in order: areas 3 and 7, offline, and
            // MachineType 3 all set Local. MachineType 1 returns early. The per-group rules then
            // apply to area "6".
            DbServer RtnServer = DbServer.Server;


            //集計関係は常にローカル
            if (ryouiki.Equals("3"))
            {
                RtnServer = DbServer.Local;
            }

            if (ryouiki.Equals("7"))
            {//集計前計
                RtnServer = DbServer.Local;
            }

            if (mDbEnv.LoginEnv.OnLine == OnLineMode.Off)
            {
                RtnServer = DbServer.Local;
            }

            if (mDbEnv.Tanmatu.MachineType == 3)
            {
                RtnServer = DbServer.Local;
            }

            //サーバは全てがサーバとなる
            if (mDbEnv.Tanmatu.MachineType == 1)
            {
                // MachineType 1 overrides the earlier steps: only area "3" stays Local. Area "7"
                // and offline both give Server, and the SysazaLocal step below is never reached.
                if (ryouiki.Equals("3"))
                {
                    RtnServer = DbServer.Local;
                }
                else
                {
                    RtnServer = DbServer.Server;
                }
                return RtnServer;
            }

            // Only area "6" that is still Server gets the group rules. For example, offline area
            // "6" is already Local and skips them.
            if (RtnServer == DbServer.Server && ryouiki.Equals("6"))
            {//都度作動機能のみの場合

                // A group marked local in LocalCon always becomes Local here.
                if (IsLocalConnect(group))
                {//個別設定により、ローカル動作
                    RtnServer = DbServer.Local;
                }
                else
                {//接続情報のメニュー制御より送信可能の場合
                    // These six groups stay on Server unless a positive nendo appears in
                    // TorikomiYear. For example, 基礎単価 with a nendo from that list becomes Local,
                    // and with nendo 0 it stays Server. Every other group becomes Local.
                    switch (group)
                    {
                        case ConstGroup.基準データ:
                        case ConstGroup.積算体系:
                        case ConstGroup.工事工種体系:
                        case ConstGroup.明細ブロック:
                        case ConstGroup.施工単価:
                        case ConstGroup.基礎単価:

                            if (nendo > 0)
                            {//作業年度がセットされた場合は取込年度を調整する。
                             //コード情報は取込年度になければ、年度に 0 を指定する。
                                List<short> torikomiary = mDbEnv.Tanmatu.TorikomiYear;
                                for (int i = 0; i < torikomiary.Count; i++)
                                {
                                    if (nendo == torikomiary[i])
                                    {
                                        RtnServer = DbServer.Local;
                                        break;
                                    }
                                }
                            }
                            break;
                        default: //ローカルの場合
                            RtnServer = DbServer.Local;
                            break;
                    }

                }
            }
            // メニュー　工事から稼動時　工事別の業務は、サーバが存在しない　ローカルのみ
            if(RtnServer == DbServer.Local && group== ConstGroup.積算書コンテナ)
            {
                // Any Local result for 積算書コンテナ is turned into SysazaLocal, including results that
                // came from offline or MachineType 3.
                RtnServer=DbServer.SysazaLocal;
            }
            return RtnServer;
        }//GetDefConnect()

        //
        // メソッド名：
        //
        // 機能：
        //      データベース接続先情報の判断
        //      　共有年度無し版
        //
        ////////////////////////////////////////////////////////////////////////
        public DbServer GetDefConnect(string ryouiki)
        {
            // Uses group 4 and nendo 0, so the TorikomiYear check never applies. Only LocalCon and
            // the group switch decide.
            return GetDefConnect(ryouiki, 4, 0);
        }//GetDefConnect()

        //
        // メソッド名：
        //
        // 機能：
        //      データベースの管理コントローラ取得
        //      管理コントローラの生成および、初期値取得
        //
        ////////////////////////////////////////////////////////////////////////
        public DbControl GetCtrl(DbServer sever)
        {
            // One control per DbServer value, created on first request and reused until Close
            // clears it. A value of 12 or more would be outside AryCtrl.
            if (AryCtrl[(short)sever] == null)
            {
                AryCtrl[(short)sever] = new DbControl(sever);
            }
            return AryCtrl[(short)sever];
        }//GetCtrl()

        public DbControl GetViewCtrl(short n)
        {
            // n must be 0 or 1. The control is created on first use and cleared by Close.
            if (AryViewCtrl[n] == null)
            {
                AryViewCtrl[n] = new DbControl(DbServer.ViewLocal);
            }
            return AryViewCtrl[n];
        }//GetViewCtrl()

        //
        // メソッド名：
        //
        // 機能：
        //      データベースのデフォルト管理コントローラ取得
        //      管理コントローラの生成および、初期値取得
        //
        ////////////////////////////////////////////////////////////////////////
        public DbControl GetDefCtrl(string ryouiki)
        {
            // The control for area code ryouiki under default group 4 and nendo 0.
            return GetCtrl(GetDefConnect(ryouiki));
        }//GetDefCtrl()

        //
        // メソッド名：
        //
        // 機能：
        //      Studybyで生成されるテーブルクラスの生成
        //      セキサンシステム新型システムに合わせた作り
        //      標準メーカなど単位によりアセンブリを分割する
        //
        //
        //  
        // パラメータ：
        //      group　：　業務グループ　　　　
        //      clsType　：　来歴クラスの取得
        // 戻り値：
        //      　オブジェクト 
        //
        public string GetTableAssemblyId(short group, ConstClass.ClassType clsType)
        {
            String asmblyInfo = "";
            // The prefix comes from the group and the suffix from the class type. For example,
            // 業務支援 with VIEW gives "GmtView", and a default group with REC gives "StdTableRec".
            switch (group)
            {
                case ConstGroup.積算書コンテナ:
                    asmblyInfo = "Skc";
                    break;
                case ConstGroup.業務支援:
                    asmblyInfo = "Gmt";
                    break;
                case ConstGroup.業務支援２層:
                    asmblyInfo = "Gmt";
                    break;
                default:
                    asmblyInfo = "Std";
                    break;
            }

            // Class types other than these three add no suffix, so a default group yields just
            // "Std".
            switch (clsType)
            {
                case ConstClass.ClassType.REC:
                    asmblyInfo += "TableRec";
                    break;
                case ConstClass.ClassType.TABLE:
                    asmblyInfo += "Table";
                    break;
                case ConstClass.ClassType.VIEW:
                    asmblyInfo += "View";
                    break;
            }
            return asmblyInfo;
        }//GetTableAssemblyId()

        //
        // メソッド名：
        //
        // 機能：
        //      Studybyで生成されるテーブルクラスの生成
        //      セキサンシステム新型システムに合わせた作り
        //      標準メーカなど単位によりアセンブリを分割する
        //
        //
        //  
        // パラメータ：
        //      group　：　業務グループ　　　　
        // 戻り値：
        //      　グループクラスのフルネーム 
        //
        public string GetGroupClassFullName(short group)
        {
            // The namespace shown followed by "Group" and the group name from ConstGroup.GetName.
            return "TalveLio.Common.DaoStandard.Group" + ConstGroup.GetName(group);
        }//GetGroupClassFullName()


        //
        // メソッド名：
        //
        // 機能：
        //      Studybyで生成されるテーブルクラスの生成
        //      セキサンシステム新型システムに合わせた作り
        //      標準メーカなど単位によりアセンブリを分割する
        //
        //
        //  
        // パラメータ：
        //      group　：　業務グループ　　　　
        //      clsType　：　来歴クラスの取得
        // 戻り値：
        //      　オブジェクト 
        //
        public string GetTableClassFullName(short group, short tableId, ConstClass.ClassType clsType)
        {

            try
            {
                TestException();
                TableInfo info = new TableInfo();
                // Loads the table-info row for this group and table. A missing row throws, and
                // that is reported below with the group and table id.
                GetTableInfo(info, group, tableId);

                string className = info.TableName +
                    ConstClass.ClassTypeName(clsType);
                // The part before the first underscore is upper-cased. TableName "abc_Foo" gives
                // "ABC_Foo" followed by the class-type suffix, and a name without an underscore is
                // left as it is.
                int idx = info.TableName.IndexOf("_");
                //アロー方式だとテーブルクラスの生成はＣＳ側に渡した
                //段階では「TB_100_ShoriNendo」のままになっており
                //年度カタロクＩＤなどとした場合にのエラーになる
                //対応の為　大文字化する
                if (idx >= 0)
                {
                    className = className.Substring(0, idx).ToUpper()
                        + className.Substring(idx, className.Length - idx);
                }



                // The result is TalveLio.Common.DaoStandard, then the assembly id from
                // GetTableAssemblyId, then the class name, joined by dots.
                string assemblyInfo = GetTableAssemblyId(group, clsType);
                string fullpath = "TalveLio.Common.DaoStandard." + assemblyInfo + ".";
                return fullpath + className;
            }
            catch (Exception e)
            {
                string _msg = string.Format(Properties.Resources.TABLE_CLASS_NAME_ACQUISITION_FAILURE,group,tableId);
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", _msg);
                throw new DaoBaseException("DAO_00002", _msg, e);
            }
        }//GetTableClassFullName()

        //
        // メソッド名：ClassGetInstance
        //
        // 機能：
        //      クラスフィールド名からアセンブリを取得し、インスタンスを返す
        ////////////////////////////////////////////////////////////////////////
        public object ClassGetInstance(Assembly asm, string classFullName)
        {
            try
            {
                TestException();

                Type type = null;
                //プログラムないのクラスはTYPEで獲得するかAssemblyはnull(nullだとSysazaだとバグの可能性あり）
                if (asm == null)
                {
                    // Type.GetType with a name that is not assembly-qualified only searches the
                    // calling assembly and the core library, so types in other assemblies need
                    // asm.
                    type = System.Type.GetType(classFullName);
                }
                else
                {
                    type = asm.GetType(classFullName);
                }
                if (type == null)
                {
                    string _msg = string.Format(Properties.Resources.TYPE_NOT_FOUND, classFullName);
                    throw new DaoBaseException("DAO_00002", _msg);
                }

                // Activator needs a public parameterless constructor. Both DaoBaseExceptions
                // thrown in this try are caught below and wrapped again with the instance-creation
                // message plus the inner message.
                object rtnObj = Activator.CreateInstance(type);
                if( rtnObj == null)
                {
                    string _msg = string.Format(Properties.Resources.CREATE_INSTANCE_FAILURE, classFullName);
                    throw new DaoBaseException("DAO_00002", _msg);
                }

                return rtnObj;
            }
            catch (Exception e)
            {
                string _msg = string.Format(Properties.Resources.CREATE_INSTANCE_FAILURE, classFullName) + " " + e.Message;
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", _msg);
                throw new DaoBaseException("DAO_00002", _msg, e);
            }
        }//ClassGetInstance()

        //
        // メソッド名：
        //
        // 機能：
        //      テーブル情報マスターより　集約情報・物理名・更新情報などの取得
        //
        //  
        // パラメータ：
        //      group　：　業務グループ　　　　
        //      tableId　：　テーブルID
        // 戻り値：
        //      　なし 
        //
        public void GetTableInfo(TableInfo info, short group, short tableId)
        {
            // Reads through mCtrl, the system DB control, and stores the reader in the shared
            // DReader so that the GetField calls in GetTableInfoItem read from it.
            mCtrl.DReader = null;
            try
            {
                mCtrl.DReader = GetTableInfoFacade(group, tableId);
                // Stays true only when the reader returned no row. When rows exist, only the first
                // one is used.
                bool foundmasterData = true;
                while (mCtrl.DReader.Read())
                {
                    GetTableInfoItem(info);
                    foundmasterData = false;
                    break;
                }
                if (foundmasterData)
                {
                    // Group values of 0 or less and negative table ids are left out of the text.
                    // Group 0 with table 5 gives " TableId=5" followed by the not-found text.
                    string errMsg = (group > 0 ? "GroupId =" + group.ToString() : "")
                        + (tableId < 0 ? "" : " TableId=" + tableId.ToString()) + " がみつかりません";

                    throw new DaoBaseException("DAO_00002", errMsg);
                }

                TestException();
            }
            catch (Exception e)
            {
                // Logged to both the SQL log and the logger. The not-found DAO_00002 thrown above
                // is wrapped again here.
                mSqLog.Error(e.Message, (CommandAdapter)null, e);
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }
            finally
            {
                // The reader is always disposed and cleared, so that the next table-info query
                // starts with an empty DReader.
                if (mCtrl.DReader != null)
                {
                    mCtrl.DReader.Dispose();
                    mCtrl.DReader = null;
                }
            }

        }//GetTableInfo()

        //
        // メソッド名：
        //
        // 機能：
        //      テーブル情報マスターより　集約情報・物理名・更新情報などの取得
        //      のリスト
        //
        //  
        // パラメータ：
        //      group　：　業務グループ　　　　
        // 戻り値：
        //      　オブジェクト 
        //
        public void GetTableInfoList(List<TableInfo> infoList, short group, DbServer dbServer)
        {
            mCtrl.DReader = null;
            try
            {
                // The group must be above 0. Otherwise GetTableInfoFacade has neither a group nor
                // a table id and throws. The list is cleared before reading, so a failure leaves
                // it partly filled.
                bool isLocal = (dbServer == DbServer.Local);
                infoList.Clear();
                mCtrl.DReader = GetTableInfoFacade(group, -1);

                while (mCtrl.DReader.Read())
                {
                    TableInfo info = new TableInfo();
                    GetTableInfoItem(info);
                    //ログインテーブルは、来歴が残らない為を除く
                    if (info.TableId == 801 || info.TableId == 1534)
                    {
                        continue;
                    }
                    //ローカルファイルはサーバに連結しない
                    if (isLocal &&
                        (IsFileDB(info.TableId)
                        || group == ConstGroup.業務支援
                        || group == ConstGroup.業務支援２層))
                    {
                        continue;
                    }
                    infoList.Add(info);
                }
                TestException();
            }
            catch (Exception e)
            {
                mSqLog.Error(e.Message, (CommandAdapter)null, e);
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }
            finally
            {
                if (mCtrl.DReader != null)
                {
                    mCtrl.DReader.Dispose();
                    mCtrl.DReader = null;
                }
            }

        }//GetTableInfoList()

        //
        // メソッド名：GetTableInfoItem
        //
        // 機能：
        //      個別のＤｉｃｔからＩｎｆｏを求める
        //
        public void GetTableInfoItem(TableInfo info)
        {
            try
            {
                // Reads by column position, so the order must match the SELECT list built in
                // GetTableInfoFacade.
                TestException();
                //順序はGetTableInfoFacade()に従う
                info.GroupId = mCtrl.GetFieldShort(0, "GroupId");
                info.TableId = mCtrl.GetFieldShort(1, "TableId");
                info.Name = mCtrl.GetFieldString(2, "NameJ");
                info.TableName = mCtrl.GetFieldString(3, "TableName");
                info.Ver = mCtrl.GetFieldInt(4, "Ver");
                info.Opt = mCtrl.GetFieldString(5, "Opt");
                info.Sort = mCtrl.GetFieldInt(6, "Sort");
                info.KPrimaryId = mCtrl.GetFieldShort(7, "PrimaryId");
                // PrimaryId starts equal to KPrimaryId. It is replaced by HPrimaryId at the end
                // only when GetKoueiHojyo returns 1 and HPrimaryId is non-zero.
                info.PrimaryId = info.KPrimaryId;
                info.HPrimaryId = mCtrl.GetFieldShort(8, "HPrimaryId");
                info.Syubetsu = mCtrl.GetFieldString(9, "Syubetsu");
                info.VerCatlogId = mCtrl.GetFieldShort(10, "VerCatlogId");
                info.TestFlag = mCtrl.GetFieldShort(11, "TestFlag");
                info.DspName = mCtrl.GetFieldString(12, "DspName");
                info.DspNamePri = mCtrl.GetFieldString(13, "DspNamePri");
                //頭の工事情報などを除く
                if(info.DspName.Length == 0){
                    // An empty DspName falls back to the text after the first underscore in Name.
                    // "A_B" gives "B", "A_" stays "A_", and a name with no underscore is used
                    // whole.
                    info.DspName = info.Name;
                    int idx = info.Name.IndexOf('_');
                    if (idx >= 0)
                    {
                        idx++;
                        if (idx < info.Name.Length)
                        {
                            info.DspName = info.Name.Substring(idx);
                        }
                    }
                }
                if (info.DspNamePri.Length == 0)
                {
                    // An empty DspNamePri copies the DspName value from above.
                    info.DspNamePri = info.DspName;
                }
                //公営補助ありの場合
                if (GetKoueiHojyo() == 1)
                {
                    if (info.HPrimaryId != 0)
                    {
                        info.PrimaryId = info.HPrimaryId;
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }
        }//GetTableInfoItem

        private short GetKoueiHojyo()
        {
            // Returns 0 when the environment or the login environment is missing, so early calls
            // never switch PrimaryId.
            short kokueiHojyoKbn = 0;

            if (mDbEnv == null)
            {
                return kokueiHojyoKbn;
            }
            if (mDbEnv.LoginEnv == null)
            {
                return kokueiHojyoKbn;
            }
            return mDbEnv.LoginEnv.KokueiHojyoKbn;
        }

        public void GetTableIdList(List<short> tableList, short group, DbServer dbServer)
        {
            //
            // メソッド名：
            //
            // 機能：
            //      指定グループ内のテーブルIDのリストを返す
            //      DbServerがLocalの場合に　Local接続情報内にあるテーブルのみに適用する
            //  
            // パラメータ：
            //      group　：　業務グループ　　　　
            //      dbServer　：　データベースサーバ区分（ローカルとサーバ判断用
            // 戻り値：
            //      　テーブルリスト 
            //
            short[] ary = { group };
            // Wraps the single group in an array for the overload below.
            GetTableIdList(tableList, ary, dbServer);
        }//GetTableIdList()

        //
        // メソッド名：
        //
        // 機能：
        //      指定グループ内のテーブルIDのリストを返す
        //      DbServerがLocalの場合に　Local接続情報内にあるテーブルのみに適用する
        //  
        // パラメータ：
        //      group　：　業務グループ　　　　
        //      dbServer　：　データベースサーバ区分（ローカルとサーバ判断用
        // 戻り値：
        //      　テーブルリスト 
        //
        public void GetTableIdList(List<short> tableList, short[] groupAry, DbServer dbServer)
        {
            CommandAdapter objComm = null;
            mCtrl.DReader = null;
            try
            {
                TestException();
                bool isLocal = (dbServer == DbServer.Local);
                tableList.Clear();
                // TraceLock is set before each command built on mCtrl, the same as in the other
                // table-info queries.
                mCtrl.TraceLock = true;

                // GetTableIdListSQL returns an empty string when every group is skipped. That
                // string is still passed to Command.
                objComm = mCtrl.Command(GetTableIdListSQL(groupAry,isLocal));
                mCtrl.DReader = mCtrl.ExecuteReader(objComm);

                short tbl = 0;
                while (mCtrl.DReader.Read())
                {
                    tbl = mCtrl.GetFieldShort(0, "TableId");
                    //ログインテーブルは、来歴が残らない為を除く
                    if (tbl == 801
                        || tbl == 1534)
                    {//常にサーバでバッチ入行済み
                        continue;
                    }
                    //ローカルファイルはサーバに連結しない　ただし、ローカルＤＢはＤＬ対象 2010/09/21 ローカルＤＬしない
                    if (isLocal && IsFileDB(tbl))
                    {
                        continue;
                    }

                    tableList.Add(tbl);
                }
                TestException();
            }
            catch (Exception e)
            {
                // objComm is passed to the SQL log so that the failing statement is recorded. The
                // command and reader are released in finally.
                mSqLog.Error(e.Message, objComm, e);
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }
            finally
            {
                if (objComm != null)
                {
                    objComm.Dispose();
                    objComm = null;
                }
                if (mCtrl.DReader != null)
                {
                    mCtrl.DReader.Dispose();
                    mCtrl.DReader = null;
                }
            }
        }//GetTableIdList()

        //
        // メソッド名：
        //
        // 機能：
        //      指定グループ内のテーブルIDで　辞書クラスを返します
        //      WebServiceでの取込存在チェック等で利用
        //  
        // パラメータ：
        //      group　：　業務グループ　　　　
        // 戻り値：
        //      　テーブルリスト 
        //
        public void GetTableIdDic(Dictionary<short, TableInfo> tableDic, short[] groupAry, DbServer dbServer)
        {
            mCtrl.DReader = null;
            try
            {
                bool isLocal = (dbServer == DbServer.Local);
                tableDic.Clear();
                // Reads every table-info column through GetTableInfoFacade so that full TableInfo
                // values can be stored.
                mCtrl.DReader = GetTableInfoFacade(groupAry, -1);

                while (mCtrl.DReader.Read())
                {
                    TableInfo info = new TableInfo();
                    GetTableInfoItem(info);
                    //ログインテーブルは、来歴が残らない為を除く
                    if (info.TableId == 801 || info.TableId == 1534)
                    {
                        continue;
                    }
                    //ローカルファイルはサーバに連結しない　ただし、ローカルＤＢはＤＬ対象
                    if (isLocal && (IsFileDB(info.TableId) || info.GroupId == ConstGroup.業務支援))
                    {
                        continue;
                    }

                    // Dictionary.Add throws when two rows share a TableId, and that aborts the
                    // whole read with DAO_00002.
                    tableDic.Add(info.TableId, info);
                }
                TestException();
            }
            catch (Exception e)
            {
                mSqLog.Error(e.Message, (CommandAdapter)null, e);
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }
            finally
            {
                if (mCtrl.DReader != null)
                {
                    mCtrl.DReader.Dispose();
                    mCtrl.DReader = null;
                }
            }
        }//GetTableIdDic()


        //
        // メソッド名：
        //
        // 機能：
        //      指定グループ内のテーブルID取得SQL
        //      
        //  
        // パラメータ：
        //      group　：　業務グループ　　　　
        // 戻り値：
        //      　テーブルリスト 
        //
        //
        //SELECT TableId
        //FROM [グループ情報]
        //WHERE GroupId IN ( group )
        //ORDER BY TableId
        private string GetTableIdListSQL(short[] groupAry,bool isLocal)
        {
            try
            {
                // For groups {3, 5} with a non-local target, the result is SELECT TableId FROM
                // bin_TableInfo WHERE GroupId IN ( 3,5 ) followed by ORDER BY TableId.
                mSQLBuf.Remove(0, mSQLBuf.Length);
                mSQLBuf.Append("SELECT ");
                mSQLBuf.Append("TableId");
                mSQLBuf.Append(" FROM ");
                mSQLBuf.Append(Env_TableInfo);
                mSQLBuf.Append(" WHERE ");

                mSQLBuf.Append("GroupId");
                mSQLBuf.Append(" IN ( ");
                bool nodata=true;
                for (int i = 0; i < groupAry.Length; i++)
                {
                    //丸め込みはローカルでは不要
                    if (isLocal && groupAry[i] == ConstGroup.業務支援)
                    {
                        // A Local target leaves 業務支援 out of the IN list.
                        continue;
                    }
                    if (nodata == false)
                    {
                        mSQLBuf.Append(",");
                    }
                    mSQLBuf.Append(groupAry[i]);
                    nodata = false;
                }
                // An empty array, or an array that holds only 業務支援 for a local target, returns an
                // empty string instead of SQL.
                if (nodata)
                {
                    return "";
                }
                mSQLBuf.Append(" ) ");
                mSQLBuf.Append(" ORDER BY ");
                mSQLBuf.Append("TableId");
                return mSQLBuf.ToString();
            }
            catch (Exception e)
            {
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }
        }//GetTableIdListSQL()



        //
        // メソッド名：
        //
        // 機能：
        //      テーブルバージョン取得
        //
        //
        //  
        // パラメータ：
        //      group　：　業務グループ　　　　
        // 戻り値：
        //      　テーブルバージョン最大値
        //　
        //  Attachしていれない場合は他のグループがまだ来ていない可能性がある。
        //  Attachを実行後呼び出すこと
        //
        public int GetTableVerList(short group)
        {
            CommandAdapter objComm = null;
            try
            {
                TestException();
                // A group of 0 or less reads MAX(Ver) over the whole table, and a positive group
                // filters by GroupId.
                mSQLBuf.Remove(0, mSQLBuf.Length);
                mSQLBuf.Append("SELECT ");
                mSQLBuf.Append("MAX(").Append("Ver").Append(")");
                mSQLBuf.Append(" FROM ");
                mSQLBuf.Append(Env_TableInfo);
                //引数０はすべて
                if (group > 0)
                {
                    mSQLBuf.Append(" WHERE ");
                    mSQLBuf.Append("GroupId").Append(" = ");
                    mSQLBuf.Append(group);
                }
                mCtrl.TraceLock = true;
                objComm = mCtrl.Command(mSQLBuf.ToString());
                // When no rows match, MAX gives NULL. DBNull converts to an empty string, so the
                // method returns 0.
                string ret = mCtrl.ExecuteScalar(objComm).ToString();
                if (ret == null || ret.Length == 0)
                {
                    return 0;
                }
                return int.Parse(ret);

            }
            catch (Exception e)
            {
                mSqLog.Error(e.Message, objComm, e);
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }
            finally
            {
                if (objComm != null)
                {
                    objComm.Dispose();
                    objComm = null;
                }
            }
        }//GetTableVerList()


        //
        // メソッド名：
        //
        // 機能：
        //      
        //
        //  
        // パラメータ：
        //      tableParam　：テーブルパラメータ
        //      dbSystem　：　DBシステム 
        //      kyoten　：　各 region local など　または　各局・日本超 
        // 戻り値：
        //      対象クラスの物理テーブル名称を戻します。
        //               Server:サーバ各局　国家局日本超などを指定する場合                        　
        //
        public string GetPhysicalTableName(TableInfo info, TableParam tableParam, DbSystem dbSystem, DbKyotenType dbKyoten)
        {
            // Builds the physical name and drops the flag that says whether a bureau code was
            // appended.
            bool status = false;
            return GetPhysicalTableName(info, tableParam, dbSystem, dbKyoten, out status);
        }//GetPhysicalTableName()

        //
        // メソッド名：
        //
        // 機能：
        //      指定テーブルの時の局コード割り振りなしの局コード版を返す
        //
        //  
        // パラメータ：
        //      tableParam　：テーブルパラメータ
        //      dbSystem　：　DBシステム 
        //      kyoten　：　各 region local など　または　各局・日本超 
        // 戻り値：
        //      対象クラスの物理テーブル名称を戻します。
        //               Server:サーバ各局　国家局日本超などを指定する場合                        　
        //
        public bool GetTableNameKyokuCd(TableInfo info, TableParam tableParam, DbSystem dbSystem, DbKyotenType dbKyoten)
        {
            // Runs the same name building only for its flag: true when a bureau code was appended
            // to the name.
            bool status = false;
            GetPhysicalTableName(info, tableParam, dbSystem, dbKyoten, out status);
            return status;
        }//GetTableNameKyokuCd()


        //
        // メソッド名：
        //
        // 機能：
        //      
        //
        //  
        // パラメータ：
        //      tableParam　：テーブルパラメータ
        //      dbSystem　：　DBシステム 
        //      kyoten　：　各 region local など　または　各局・日本超 
        //      status　:　このテーブルは局単位のテーブルか trueのテーブルは局コード・年度
        //                 によりテーブルが分割されている場合がある。
        //                 戻り値
        // 戻り値：
        //      対象クラスの物理テーブル名称を戻します。
        //               Server:サーバ各局　国家局日本超などを指定する場合                        　
        //
        private string GetPhysicalTableName(TableInfo info, TableParam tableParam, DbSystem dbSystem, DbKyotenType dbKyoten, out bool status)
        {
            try
            {
                TestException();
                // status becomes true only in the SQLite branch and in the default server-area
                // branch, and only when a bureau code is found.
                status = false;
                String pname = "";
                short group = info.GroupId;
                short tId = info.TableId;
                String tableName = info.TableName;
                // A table-info row without a table name cannot be mapped, so it throws. The catch
                // below wraps the error as DAO_00002.
                if (tableName.Length == 0)
                {
                    throw new Exception("groupId=" + group.ToString() + " テーブル名が指定されていません");
                }
                string kyokucd = "";
                String schema = "";
                short localKoujiSeq = 0;
                if (dbSystem == DbSystem.SQLite)
                {
                    // For 積算書コンテナ, names whose first four letters are not SKSZ take the per-job
                    // sequence into the schema. Substring(0,4) needs at least four characters.
                    if (group == ConstGroup.積算書コンテナ 
                        && tableName.Substring(0,4).ToUpper() != "SKSZ")//審査基準表は除くd
                    {
                        localKoujiSeq = tableParam.工事別工事連番;
                    }
                    schema = ConstData.GetLocalSchema(group, tableParam.年度, tableParam.領域区分, localKoujiSeq);
                    kyokucd = KisotankaKyokuCdLocal(info.TableId, tableParam);
                    status = kyokucd.Length == 0 ? false : true;
                    // With schema "S1", table "T" and bureau code "05", the result is "S1.T05".
                    // With an empty schema it is just "T05".
                    pname = (schema.Length == 0) ? tableName + kyokucd : schema + "." + tableName + kyokucd;
                }
                else if (dbSystem == DbSystem.Oracle)
                {
                    // Oracle uses the bare table name with no schema or bureau code, and status
                    // stays false.
                    pname = tableName;
                }
                else
                {
                    short nendo = tableParam.年度;
                    // In 積算書データ, tables 2001 and 2002 use nendo 0 unless the area is "9". Every
                    // other table in this group takes its schema as group 2001.
                    if (info.GroupId == ConstGroup.積算書データ)
                    {//マスタ情報様固定　基礎情報にのみ道府県共在するため
                        if (info.TableId == 2001 || info.TableId == 2002)
                        {
                            //指定が地帯でなければ共同No0（地帯別のみ
                            if (!tableParam.領域区分.Equals("9"))
                            {
                                nendo = 0;
                            }
                        }
                        else
                        {
                            group = 2001;
                        }
                    }

                    // The schema comes from the area, the adjusted group, the table id, the nendo
                    // and the bureau code. Each branch below decides whether the schema is used.
                    schema = ConstData.GetServerSchema(tableParam.領域区分, group, tId, nendo, tableParam.局コード);
                    switch (tableParam.領域区分)
                    {
                        // Area "9": a temp table keeps its bare name, anything else gets the
                        // schema. 積算書データ then gets the four-digit year, so schema "X", table "T"
                        // and 年度 7 give "X.T0007".
                        case "9": //サーバーローカルは、ファイルはS_以外は無し
                            if (info.TempTable)
                            {//更新テーブル
                                pname = tableName;
                            }
                            else
                            {
                                pname = schema + "." + tableName;
                            }
                            switch (info.GroupId)
                            {
                                case ConstGroup.積算書コンテナ:
                                case ConstGroup.業務支援:
                                    break;
                                case ConstGroup.積算書データ:
                                    pname += tableParam.年度.ToString("d4");
                                    break;
                            }
                            break;
                        // Areas B, S and 10 to 12 follow the same schema rule without any suffix.
                        case "B":
                            if (!info.TempTable)
                            {
                                pname = schema + "." + tableName;
                            }
                            else
                            {
                                pname = tableName;
                            }
                            break;
                        case "S":
                            if (!info.TempTable)
                            {
                                pname = schema + "." + tableName;
                            }
                            else
                            {
                                pname = tableName;
                            }
                            break;
                        case "10":
                        case "11":
                        case "12":
                            if (!info.TempTable)
                            {
                                pname = schema + "." + tableName;
                            }
                            else
                            {
                                pname = tableName;
                            }
                            break;
                        default:
                            // Other areas: areas 7, 5, E and temp tables get the area name, an
                            // underscore, the table and the bureau code, with no schema. Anything
                            // else is also prefixed with the schema and a dot.
                            kyokucd = KisotankaKyokuCdServer(info.TableId, dbKyoten, tableParam);
                            status = kyokucd.Length == 0 ? false : true;
                            if (tableParam.領域区分.Equals("7")
                                || tableParam.領域区分.Equals("5")
                                || tableParam.領域区分.Equals("E")
                                || info.TempTable)
                            {//静的テーブル
                                pname = ConstData.GetRyouikiName(tableParam.領域区分) + "_"
                                                                + tableName + kyokucd;

                            }
                            else
                            {//動的テーブルなどは局コードを含む schemaと業務テーブル名
                                pname = (schema
                                        + "."
                                        + ConstData.GetRyouikiName(tableParam.領域区分) + "_"
                                        + tableName + kyokucd);
                            }
                            break;
                    }
                }
                return pname;
            }
            catch (Exception e)
            {
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00002", e);
            }
        }//GetPhysicalTableName()

        //
        // メソッド名：
        //
        // 機能：
        //      サーバＤＢテーブルの局区分取得　局別・日本超・国家局
        //      クラス条件により、名称が分割されたテーブルの場合に名称を取得する。
        //  
        // パラメータ：
        //      テーブルID
        //      kyoten　：　各局・日本超・国家局などの区分
        // 戻り値：
        //      局コードもしくは、局区分（超　国家局）
        //      
        private string KisotankaKyokuCdServer(short tableId, DbKyotenType dbKyoten, TableParam tableParam)
        {
            // Returns a code only for DbKyotenType.KyokuKijyun. A non-numeric 局コード makes Parse
            // throw, the catch swallows it, and the result is empty.
            string rtnSrc = "";
            if (dbKyoten == DbKyotenType.KyokuKijyun)
            {
                if (IsKisotankaKobetu(tableId))
                {
                    try
                    {
                        // Tables in the first list take the code only when it is at most
                        // 国営各局MAXコード.
                        if (int.Parse(tableParam.局コード) <= ConstDao.国営各局MAXコード)
                        {
                            rtnSrc = tableParam.局コード;
                        }
                    }
                    catch { }
                }
                else if (IsKyokubetu(tableId))
                {
                    try
                    {
                        //サーバには98のデータはないため見ない
                        if ((tableId == 403
                            || tableId == 404) &&
                            tableParam.局コード.Equals("98"))
                        {
                            return rtnSrc;
                        }
                        int koku = Int32.Parse(tableParam.局コード);
                        if (koku <= ConstDao.国営各局MAXコード      //10までだが特別局があるため個別に比較
                            || koku == int局センター
                            || koku == intＡＲＩＣ)
                        {
                            rtnSrc = tableParam.局コード;
                        }
                    }
                    catch { }
                }
            }
            return rtnSrc;
        }//KisotankaKyoku

        //
        // メソッド名：
        //
        // 機能：
        //      ローカルＤＢテーブルの局区分取得　局別・日本超・国家局
        //      クラス条件により、名称が分割されたテーブルの場合に名称を取得する。
        //  
        // パラメータ：
        //      tableId　：　テーブルID
        //      tableParam　：テーブルパラメータ
        // 戻り値：
        //      局コードもしくは、局区分（超　国家局）
        //      
        private string KisotankaKyokuCdLocal(short tableId, TableParam tableParam)
        {
            String rtnSrc = "";
            Tanmatu tanmatu = mDbEnv.Tanmatu;
            // Only a terminal whose KyokuCd is "99" gets a bureau suffix, and only for tables in
            // IsKisotankaKobetu with a numeric code no higher than 国営各局MAXコード.
            if (tanmatu != null && tanmatu.KyokuCd.Equals("99"))
            {
                if (IsKisotankaKobetu(tableId))
                {
                    try
                    {
                        if (Int32.Parse(tableParam.局コード) <= ConstDao.国営各局MAXコード)
                        {
                            rtnSrc = tableParam.局コード;
                        }
                    }
                    catch { }
                }
            }
            return rtnSrc;
        }//KisotankaKyoku()

        public static bool IsKisotankaKobetu(short tableId)
        {
            // True for the twelve table ids listed, false for every other id.
            bool status = true;
            switch (tableId)
            {
                case 1503:
                case 1504:

                case 1507:
                case 1508:
                case 1511:
                case 1512:

                case 1515:
                case 1516:

                case 1519:
                case 1520:
                case 1525:
                case 1526:
                    break;
                default:
                    status = false;
                    break;
            }
            return status;
        }

        public static bool IsKyokubetu(short tableId)
        {
            // True for tables 312, 403 and 404 only.
            bool status = true;
            switch (tableId)
            {
                case 312: //集計結果管理情報
                case 403: //積算連携情報
                    break;
                case 404:
                    break;
                default:
                    status = false;
                    break;
            }
            return status;
        }

        //
        // メソッド名：
        //
        // 機能：
        //      ローカルＤＢがファイル分割されている項目の所属ＤＢファイル取得
        //  
        // パラメータ：
        //      テーブルID
        // 戻り値：
        //      True:　ローカルＤＢがファイル分割　False:単一ファイル
        //
        public bool IsFileDB(short tableId)
        {
            // The ids listed return true. The table-id and table-info readers use this to drop
            // those tables when the target is Local.
            bool rtnStatus = false;
            switch (tableId)
            {
                case 1043:
                case 1044:
                case 1045:   
                    rtnStatus = true;
                    break;

                case 1033:
                case 1034:
                case 1035:
                    rtnStatus = true;
                    break;

                case 1023:
                    rtnStatus = true;
                    break;

                case 1013:
                    rtnStatus = true;
                    break;
                //積算管理の中でリストアップする工事用明細
                case 2004:
                case 2005:
                case 2006:
                case 2007:
                case 2008:
                case 2009:
                case 2010:
                    rtnStatus = true;
                    break;
                case 602: //工事開設情報
                    rtnStatus = true;
                    break;
            }
            return rtnStatus;
        }//IsFileDB()

        //
        // メソッド名：GetTableInfoFacade
        //
        // 機能：
        //      テーブルインフォーより　全部の取得
        //  
        // 戻り値：
        //      テーブル情報のデータリーダー
        //
        private System.Data.IDataReader GetTableInfoFacade(short group, short tblId)
        {
            short[] groupAry = null;
            // A group of 0 or less turns into no group filter, so the query then depends on a
            // positive table id.
            if (group > 0)
            {
                groupAry = new short[1];
                groupAry[0] = group;
            }
            return GetTableInfoFacade(groupAry, tblId);
        }
        private System.Data.IDataReader GetTableInfoFacade(short[] group, short tblId)
        {

            // At least a group array or a positive table id is required. Otherwise the query would
            // have no WHERE condition, and DAO_00002 is thrown.
            if (group == null && tblId <= 0)
            {
                string errMsg = "テーブルIDが指定されてません　TableId=" + tblId.ToString() + " and Group[]=null";
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", errMsg);
                throw new DaoBaseException("DAO_00002", errMsg);

            }
            CommandAdapter objComm = null;
            StringBuilder sbGroup = new StringBuilder();
            try
            {
                if (group != null)
                {
                    for (int i = 0; i < group.Length; i++)
                    {
                        if (i != 0)
                        {
                            sbGroup.Append(",");
                        }
                        sbGroup.Append(group[i]);
                    }
                }
                //提供元システムの通算コード・年度カタログＩＤ・事務所コードは項目からは省略
                mSQLBuf.Remove(0, mSQLBuf.Length);
                // The column order is the contract with the positional reads in GetTableInfoItem.
                // The last column is appended without AddSql so that no trailing comma is left.
                mSQLBuf.Append("SELECT ");
                AddSql("GroupId");
                AddSql("TableId");
                AddSql("NameJ");
                AddSql("TableName");
                AddSql("Ver");
                AddSql("Opt");
                AddSql("Sort");
                AddSql("PrimaryId");
                AddSql("HPrimaryId");
                AddSql("Syubetsu");
                AddSql("VerCatlogId");
                AddSql("TestFlag");
                AddSql("DspName");
                mSQLBuf.Append("DspNamePri");
                mSQLBuf.Append(" FROM "+Env_TableInfo);
                //システムDBは　GroupIdようのindex　必要
                mSQLBuf.Append(" WHERE ");
                // Group {2} with table 7 gives WHERE GroupId IN ( 2 ) AND TableId = 7, then ORDER
                // BY GroupId,TableId.
                if (group != null)
                {
                    mSQLBuf.Append("GroupId");
                    mSQLBuf.Append(" IN ( ");
                    mSQLBuf.Append(sbGroup.ToString());
                    mSQLBuf.Append(" ) ");
                }

                if (tblId > 0)
                {
                    if (group != null)
                    {
                        mSQLBuf.Append(" AND ");
                    }
                    mSQLBuf.Append("TableId");
                    mSQLBuf.Append(" = ");
                    mSQLBuf.Append(tblId.ToString());
                }
                mSQLBuf.Append(" ORDER BY ");
                mSQLBuf.Append("GroupId");
                mSQLBuf.Append(",");
                mSQLBuf.Append("TableId");//一覧表示ΟＫ
                mCtrl.TraceLock = true;
                objComm = mCtrl.Command(mSQLBuf.ToString());
                // The caller owns the returned reader and must dispose it. The command is disposed
                // in finally once ExecuteReader has returned.
                return mCtrl.ExecuteReader(objComm);
            }
            catch (Exception e)
            {
                string errMsg = "TableId=" + tblId.ToString() + " " + e.Message;
                if (group != null)
                {
                    errMsg = " GroupId =" + sbGroup.ToString() + ","+errMsg;
                }
                mSqLog.Error(errMsg, objComm, e);
                logger.Error(className: GetType().Name,
                    methodName: MethodBase.GetCurrentMethod().Name, "DAO_00002", errMsg);
                throw new DaoBaseException("DAO_00002", errMsg, e);
            }
            finally
            {
                if (objComm != null)
                {
                    objComm.Dispose();
                    objComm = null;
                }
            }
        }//GetTableInfoFacade()

        private void AddSql(string fld)
        {
            // Every field is followed by a comma, which is why the final column is appended
            // separately.
            mSQLBuf.Append(fld);
            mSQLBuf.Append(",");
        }//AddSql


        private void InfoLog(string method, string msg)
        {
            // Level 4 is used for connection summaries.
            InfoLog(4, method, msg);
        }
        private void InfoLogDbg1(string method, string msg)
        {
            // Level 5 is used for startup progress messages.
            InfoLog(5, method, msg);
        }//InfoLogDbg1()

        private void InfoLogDbg3(string method, string msg)
        {
            // Level 7, for the most detailed debug output.
            InfoLog(7, method, msg);
        }
        //
        // メソッド名：InfoLog
        //
        // 機能：
        //      状況により起動時にログ出力
        //  
        // パラメータ：
        //      出力レベル
        //      メソッド 文字列
        //      文字列
        // 戻り値：
        //      無し
        //
        private void InfoLog(short level, string method, string msg)
        {
            // All the InfoLog helpers write through logger.Debug with log id 1 and differ only in
            // level.
            logger.Debug(logId:1,level:level,className: GetType().Name,
                methodName: method, msg);
        }//InfoLog()

        //
        // メソッド名：TestException
        //
        // 機能：
        //      内部エラーチェック
        //  
        // パラメータ：
        //      無し
        // 戻り値：
        //      無し
        //
        private void TestException()
        {
            // Throws only while ExceptionFlag is set. Every method that calls it then takes its
            // normal error path.
            if (mExceptionFlag)
            {
                throw new Exception("テスト用エラー強制発生");              
            }
        }//TestException()

    }//of class DbManager
}
