/*
 * Abstract base for table data access that builds on ViewBase and runs reads, inserts, updates,
 * deletes, replaces, truncates, creates, drops and structure checks through TableCtrl and Ctrl,
 * with MapBuff as the shared buffer of field names, keys and values. Most operations begin with
 * FieldCheck, which syncs the table and group ids into MapBuff, detects a reconnect and reloads
 * the field list when needed. The Facade methods then clear one part of MapBuff and call virtual
 * hooks that derived classes override to name fields, keys and values. Next, CommandAdapterCheck
 * drops cached commands if the connection's open count changed. Finally TableCtrl.Exec or Read
 * runs with a ref to one of the cached CommandAdapter fields so a built command can be kept for
 * reuse. Failures are logged and rethrown as DaoBaseException, and duplicates as
 * DataDuplicateException.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Text;
using System.Reflection;
using TalveLio.Common.DaoAdapter;
using TalveLio.Common.SysUser;

namespace TalveLio.Common.DaoBase
{
    //*****************************************************************************
    //        クラス名        ：P1010 / 見積書基ファイルテーブルDAOクラス
    //        バージョン      ：
    //*****************************************************************************
    /// <summary>
    ///	P1010_TableBaseクラス			取引製品用基ファイルをＤＢアクセスするためのクラスです。
    /// </summary>
    public abstract class TableBase : ViewBase
    {
        //*********************************************************
        // プロパティ
        //*********************************************************
        /// <summary>
        /// ReadCommand
        /// </summary>
        public CommandAdapter ReadCmd;
        /// <summary>
        /// BatchReaderCommand
        /// </summary>
        public CommandAdapter BatReaderCmd;
        /// <summary>
        /// UpdateCommand
        /// </summary>
        public CommandAdapter UpdateCmd;
        /// <summary>
        /// InsertCommand
        /// </summary>
        public CommandAdapter InsertCmd;
        /// <summary>
        /// ReplaceCommand
        /// </summary>
        public CommandAdapter ReplaceCmd;
        /// <summary>
        /// DeleteCommand
        /// </summary>
        public CommandAdapter DeleteCmd;

        // フィールド定義
        private int mFieldCount;
        /// <summary>
        /// Table id held by this instance; the TableId setter, MapBuffChck and FieldCheck copy it
        /// into MapBuff.TableId whenever the two differ.
        /// </summary>
        protected short mTableId;
        protected int mVer;
        /// <summary>
        /// Flag set through DuplicateNonLog. When true, InsertFacade and Replace skip logging a
        /// duplicate-key error. It is cleared in InsertFacade's catch blocks and on each exit path
        /// of Replace, so it only affects the next call.
        /// </summary>
        private bool mDuplicateNonLog;
        protected StructMode mStruct;
        /// <summary>
        /// When true, Create adds the TEMP option on a non-local DB, and every CheckTableStruct and
        /// CheckClassStruct overload returns success without checking.
        /// </summary>
        protected bool mTempTable;
        /// <summary>
        /// Set by the Area setter when the debug string contains TEMPTABLE_OFF; while true, Create
        /// never adds the TEMP option.
        /// </summary>
        private bool mTempDebug;
        /// <summary>
        /// Last Ctrl.OpenCount seen by CommandAdapterCheck; zero means no sync has happened yet,
        /// and the first sync does not log.
        /// </summary>
        protected int mOpenCount;
        /// <summary>
        /// Reset to zero by Move and GetFieldsFacade; no other member of this class reads it.
        /// </summary>
        protected int mFieldNo;
        /// <summary>
        /// Connection hash last seen by ReConnectCheck. Empty means none has been recorded, so the
        /// next check adopts the current code and reports no reconnect; Dispose empties it.
        /// </summary>
        protected string mOpenHashCode = "";
        protected string mStructMessege = "";
        /// <summary>
        /// Message logged and thrown with code DAO_00002 by MapBuffChck when MapBuff is null.
        /// </summary>
        private const string MAP_NULL_ERR = "マップバッファがnull。このインスタンスはDispose()されてます。再度領域を指定してください";
        /// <summary>
        /// 自動コミットフラグを取得・設定します
        /// </summary>
        protected bool mAutoCommit = true;
        
        //*********************************************************
        // コンストラクタ
        //*********************************************************
        /// <summary>デフォルトコンストラクタ。明示的に記述する必要がある</summary>
        public TableBase() : base()
        {
        }
        /// <summary>
        /// ファクトリーコンストラクタ
        /// </summary>
        /// <param name="Area">領域情報</param>
        public TableBase(Area Area) : base(Area) 
        { }
        /// <summary>
        /// Cached command adapters are disposed and the hash cleared before base.Dispose runs.
        /// </summary>
        public override void Dispose()
        {
            this.CommandDispose();
            this.mOpenHashCode = "";
            base.Dispose();
        }
        //*****************************************************************************
        //        機　能  ： SetError    入力されたエラーをセットします
        //        説　明  ：
        //        引　数  ：
        //        備　考  ：ロック用モードに設定
        //*****************************************************************************
        /// <summary>
        /// ErrLockを取得・設定します
        /// </summary>
        public bool ErrLock
        {
            // The flag lives on TableCtrl, not on this instance. When true, CreateIndex runs its
            // statements through the no-log path and swallows any error. CreateIndex's finally
            // block sets it back to false.
            get { return TableCtrl.ErrLock; }
            set { TableCtrl.ErrLock = value; }
        }
        //*****************************************************************************
        //        機　能  ： NonLogError    入力されたエラーをセットします
        //        説　明  ：
        //        引　数  ：
        //        備　考  ：ログ用モードに設定
        //*****************************************************************************
        /// <summary>
        /// NonLogErrorを取得・設定します
        /// </summary>
        public bool ErrNoLog
        {
            // Also stored on TableCtrl. When true, Create, Drop and CreateIndex skip logging an
            // error. After a failure, Create and Drop reset it to false, so the suppression lasts
            // for one failing call.
            get { return TableCtrl.ErrNoLog; }
            set { TableCtrl.ErrNoLog = value; }
        }
        /// <summary>列数</summary>
        public int FieldCount { get { return mFieldCount; } }
        /// <summary>
        /// ストラクチャーモード
        /// </summary>
        public StructMode Struct
        {
            get { return mStruct; }
            set { mStruct = value; }
        }
        /// <summary>
        /// StructMessege
        /// </summary>
        public string StructMessege
        {
            // Filled by CheckClassStruct; an empty string means that call found no difference.
            get { return mStructMessege;}
            set { mStructMessege = value; }
        }
        protected override void Init()
        {
            base.Init();
        }

        /// <summary>
        /// レコードインスタンスを返します。
        /// </summary>
        /// <returns>Recのインスタンスを返します。</returns>
        public virtual RecBase GetRecInstance()
        {
            // The base returns null; a record instance comes only from a derived override.
            return null;
        }

        /// <summary>
        /// テーブルIDを取得・設定します
        /// </summary>
        public short TableId
        {
            //*****************************************************************************
            //        機　能  ： TableId   = テーブルIDの取得
            //        説　明  ： セットされたテーブルIDを返します
            //        引　数  ： ないちです
            //        備　考  ：
            //*****************************************************************************
            get { return mTableId; }
            //*****************************************************************************
            //        機　能  ： TableId   = テーブルIDのセット
            //        説　明  ： テーブルIDをセットします
            //        引　数  ： tableid  テーブルID
            //        備　考  ：
            //*****************************************************************************
            set { 
                // Writes through to MapBuff at once, so MapBuff must exist when the id is set.
                mTableId=value;
                MapBuff.TableId = mTableId;
            }
        }
        /// <summary>
        /// VER項目の取得
        /// </summary>
        public int Ver { get { return mVer; } }
        
        /// <summary>
        /// 自動コミットフラグを取得・設定します
        /// </summary>
        public bool AutoCommit
        {
            // Passed to TableCtrl by the CheckTableStruct and CheckClassStruct methods.
            get { return mAutoCommit; }
            set { mAutoCommit = value; }

        }
        /// <summary>
        /// TEMPテーブルフラグを取得・設定します
        /// </summary>
        public bool TempTable
        {
            get { return mTempTable; }
            set
            {
                // Mirrored into MapBuff so the buffer knows the table is temporary.
                mTempTable = value;
                MapBuff.TempTable = mTempTable;
            }
        }
        
        //*****************************************************************************
        //        機　能  ： Area   = 領域情報の取得
        //        説　明  ： 領域情報を返します
        //        引　数  ： ないちです
        //        備　考  ：
        //*****************************************************************************
        public override Area Area
        {
            get { return mArea; }
            set
            {
                // The base setter runs first; TempTable is then taken from mArea.
                base.Area = value;
                mTempTable=mArea.TempTable;
                // 基本処理
                UpdateCmd = null;
                // Cached commands are nulled rather than disposed, so the next operation builds
                // them again for the new area.
                InsertCmd = null;
                DeleteCmd = null;
                ReplaceCmd = null;
                ReadCmd = null;
                BatReaderCmd = null;
                // Rebuilds the field list once to record the column count, then clears the buffer.
                GetFieldCount();
                // デバッグ追加
                String ss = RunDebug.GetDebugString();
                // A debug switch that turns off TEMP table creation; see Create.
                mTempDebug = ss.IndexOf("TEMPTABLE_OFF") >= 0;
            }
        }

        /// <summary>
        /// 重複エラーログ出力停止
        /// </summary>
        public bool DuplicateNonLog { set { mDuplicateNonLog = value; } }
        /// <summary>
        /// テーブル名の取得
        /// </summary>
        public string TableName
        {
            get {
                // Throws if MapBuff is null and resyncs MapBuff.TableId before the name is read;
                // the other name getters do the same.
                MapBuffChck(MethodBase.GetCurrentMethod().Name);
                return MapBuff.TableName; }
        }
        public string TableNameBase
        {
            get
            {
                MapBuffChck(MethodBase.GetCurrentMethod().Name);
                return MapBuff.TableNameBase;
            }
        }
        /// <summary>
        /// テーブルの名前の取得
        /// </summary>
        public string Name
        {
            get {
                MapBuffChck(MethodBase.GetCurrentMethod().Name);
                return MapBuff.Name;
            }
        }
        /// <summary>
        /// テーブルの存在 true:存在 , false:存在しない
        /// </summary>
        public bool IsTable { get { return this.Ctrl.IsTable(this.TableName); } }
        /// <summary>
        /// テーブル名の取得
        /// </summary>
        public virtual string DspName
        {
            get {
                MapBuffChck(MethodBase.GetCurrentMethod().Name);
                return MapBuff.DspName; }
        }

        /// <summary>
        /// テーブルのスキーマを返します
        /// </summary>
        /// <returns>テーブルのスキーマ</returns>
        public virtual string Scema
        {
            get
            {
                MapBuffChck(MethodBase.GetCurrentMethod().Name);
                // The schema is the part before the first dot. For example, "sales.orders" gives
                // "sales", and a name with no dot gives an empty string.
                String[] tableary = MapBuff.TableName.Split(new char[] { '.' });
                if (tableary.Length <= 1) return "";
                return tableary[0];
            }
        }
        /// <summary>
        /// テーブルの値の読込
        /// </summary>
        /// <returns>読込結果</returns>
        public virtual int Read(RecBase rec)
        {
            try
            {
                // FieldCheck receives ReadCmd; a null ReadCmd forces the field list to reload.
                // KeySet then fills key names and values from rec. ReadCmd is passed by ref so
                // TableCtrl can create and cache it.
                FieldCheck(ReadCmd);
                this.KeySet(rec);
                return TableCtrl.Read(this, rec, ref ReadCmd);
            }
            catch (Exception e)
            {
                String errcode = GetErrCode(e);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, e.Message);
                throw new DaoBaseException(errcode, e);
            }
        }
        /// <summary>
        /// ＵＰＱ結果を返すリーダーです。
        /// </summary>
        /// <returns>リーダー( Mapを基準としたオブジェクトを返す) 返却処理は空白の場合あり</returns>
        public virtual IDataReader DataReader()
        {
            // Uses MapBuff as it stands, with no FieldCheck or key setup, so the caller must have
            // prepared the buffer.
            return TableCtrl.DataReader(this.MapBuff);
        }
        /// <summary>
        /// ＵＰＱ結果を返すを返すリーダーです。
        /// </summary>
        /// <param name="mapBuff">OrMapBufferMaser</param>
        /// <returns>リーダー( Mapを基準としたオブジェクトを返す) 返却処理は空白の場合あり</returns>
        public virtual IDataReader DataReader(OrMapBuffer mapBuff)
        {
            return TableCtrl.DataReader(mapBuff);
        }
        /// <summary>
        /// ＵＰＱ結果を返すを返すリーダーです（ネットワーク上のDB用)。
        /// </summary>
        /// <returns>リーダー( Mapを基準としたオブジェクトを返す) 返却処理は空白の場合あり</returns>
        public virtual IDataReader BatchDataReader()
        {
            // On Npgsql this falls back to the plain DataReader. Other systems read with
            // CommandBehavior.SingleRow through the cached BatReaderCmd.
            if (TableCtrl.Ctrl.DbSystem == DbSystem.Npgsql)
            {
                return DataReader();
            }
            return TableCtrl.DataReader(MapBuff, CommandBehavior.SingleRow,ref BatReaderCmd);
        }
        /// <summary>
        /// SELECT結果を返すアダプターです。
        /// </summary>
        /// <returns>アドプター( Mapを基準としたオブジェクトを返す) 返却処理は空白の場合あり</returns>
        public virtual DataAdapterAdapter DataAdapter()
        {
            return TableCtrl.DataAdapter(MapBuff);
        }
        /// <summary>
        /// データアダプターを返します
        /// </summary>
        /// <param name="mapBuff">OrMapBufferMaser</param>
        /// <returns>SELECT結果を返すアダプターです。</returns>
        public virtual DataAdapterAdapter DataAdapter(OrMapBuffer mapBuff)
        {
            return TableCtrl.DataAdapter(mapBuff);
        }
        /// <summary>
        /// DataAdapterを返します
        /// </summary>
        public virtual DataAdapterAdapter DataAdapter(OrMapBuffer mapBuff, bool alias)
        {
            // alias is passed through to TableCtrl.DataAdapter unchanged.
            return TableCtrl.DataAdapter(mapBuff,alias);
        }
        /// <summary>
        /// INSERT文をコントロールBuffのみインスタンスを使用して実行します。
        /// ＤＢアクセス用失敗時共通エラーメッセージクラスに設定
        /// </summary>
        public virtual int Insert(RecBase rec)
        {
            try
            {
                // SQLStdInsert on Ctrl.CtrlBuff is shared, and Replace switches it to REPLACE, so
                // each insert path sets INSERT itself before running.
                Ctrl.CtrlBuff.SQLStdInsert.CmdFlag = SQLStdInsert.CmdType.INSERT;
                CommandAdapterCheck();
                return this.InsertFacade(rec, ref InsertCmd);
            }
            catch (DataDuplicateException e)
            {
                // Rethrown as DataDuplicateException so callers can tell duplicates apart;
                // InsertFacade has already logged it unless logging was suppressed.
                throw new DataDuplicateException(GetErrCode(e), e);
            }
            catch (Exception e)
            {
                String errcode = GetErrCode(e);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, e.Message);
                throw new DaoBaseException(errcode, e);
            }
        }
        /// <summary>
        /// Takes the column values from a DataRow instead of a record. Fields are loaded only when
        /// the field list is empty, and a duplicate message carries no key details here.
        /// </summary>
        public virtual int Insert(System.Data.DataRow row)
        {
            try
            {
                Ctrl.CtrlBuff.SQLStdInsert.CmdFlag = SQLStdInsert.CmdType.INSERT;
                // 列と型の列挙とバッファクリア
                FieldCheck(InsertCmd);
                // Clears any keys left by an earlier call so they do not reach the INSERT.
                MapBuff.KeyClear();
                if (MapBuff.FieldName.Count == 0) this.SetFieldsFacade();
                // クエリー発行
                TableCtrl.DataRowValueSet(MapBuff, row);
                CommandAdapterCheck();
                return TableCtrl.Exec(this.MapBuff, Ctrl.CtrlBuff.SQLStdInsert, ref InsertCmd);
            }
            catch (DataDuplicateException e)
            {
                throw new DataDuplicateException(GetErrCode(e), e);
            }
            catch (Exception e)
            {
                String errcode = GetErrCode(e);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, e.Message);
                throw new DaoBaseException(errcode, e);
            }
        }
        /// <summary>
        /// Shared by Insert(RecBase) and Replace. cmd is a ref to the cache field to use, InsertCmd
        /// or ReplaceCmd, and the statement kind comes from the CmdFlag the caller set.
        /// </summary>
        private int InsertFacade(RecBase rec, ref CommandAdapter cmd)
        {
            try
            {
                // Copies the suppression flag to the controller so the lower layer also sees it.
                TableCtrl.Ctrl.DuplicateNonLog = mDuplicateNonLog;
                // 列と型の列挙とバッファクリア
                FieldCheck(cmd);
                MapBuff.KeyClear();
                // 列と型の列挙とバッファクリア
                this.SetValuesFacade(rec);
                // Because cmd is a ref to one of the cache fields, CommandDispose nulling that
                // field here also hands Exec a null adapter instead of a disposed one.
                CommandAdapterCheck();
                // クエリー発行
                return TableCtrl.Exec(this.MapBuff, Ctrl.CtrlBuff.SQLStdInsert, ref cmd);
            }
            catch (DataDuplicateException e)
            {
                String errcode = GetErrCode(e);
                // DupMsg rebuilds the keys in MapBuff from rec to list the key values in the
                // message.
                String msg = DupMsg(rec) + e.Message;
                if (mDuplicateNonLog == false)
                {
                    logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,errcode, msg);
                }
                // The flag is cleared after this failure, so the next insert logs duplicates
                // again.
                mDuplicateNonLog = false;
                throw new DataDuplicateException(errcode, msg, e);
            }
            catch (Exception e)
            {
                String errcode = GetErrCode(e);
                mDuplicateNonLog = false;
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, e.Message);
                throw new DaoBaseException(errcode, e);
            }
        }
        /// <summary>
        /// REPLACE文を実行します。ＤＢアクセス用失敗時共通エラーメッセージクラスに設定
        /// テーブル：ローカルDBのときのみ実行できます。
        /// </summary>
        public virtual int Replace(RecBase rec)
        {
            // Records whether the failure came from the fallback insert. In that case InsertFacade
            // has already logged and built the key message, so the catch rethrows without adding
            // it again.
            bool ins = false;
            try
            {
                int cnt = 0;

                // Remote databases do not use a REPLACE statement; they emulate it below.
                if(!(TableCtrl.Ctrl.IsLocalDB()))
                {
                    // HTTP access deletes and then inserts. The delete count is overwritten, so
                    // the method returns the insert count.
                    if (TableCtrl.Ctrl.DbSystem == DbSystem.Http)
                    {
                        // WebAPIはDELETE/INSERTに変更
                        cnt = Delete(rec);
                        this.Ctrl.CtrlBuff.SQLStdInsert.CmdFlag = SQLStdInsert.CmdType.INSERT;
                        ins = true;
                        CommandAdapterCheck();
                        cnt = this.InsertFacade(rec, ref InsertCmd);
                    }
                    else
                    {
                        // リモートDBはUPDATE/INSERTに変更
                        cnt = Update(rec);
                        // Only when the UPDATE touched no row is an INSERT tried. For example, an
                        // update count of 0 leads to an insert, while 1 returns 1.
                        if (cnt < 1)
                        {
                            this.Ctrl.CtrlBuff.SQLStdInsert.CmdFlag = SQLStdInsert.CmdType.INSERT;
                            ins = true;
                            CommandAdapterCheck();
                            cnt = this.InsertFacade(rec, ref InsertCmd);
                        }
                    }
                    // Clears the flag on the remote path as well.
                    mDuplicateNonLog = false;
                    return cnt;
                }
                // ローカルＤＢの場合は「REPLACE」文を利用して処理する
                TableCtrl.Ctrl.DuplicateNonLog = mDuplicateNonLog;
                this.Ctrl.CtrlBuff.SQLStdInsert.CmdFlag = SQLStdInsert.CmdType.REPLACE;
                CommandAdapterCheck();
                cnt = this.InsertFacade(rec, ref ReplaceCmd);
                // Puts the shared flag back to INSERT after the REPLACE succeeds.
                this.Ctrl.CtrlBuff.SQLStdInsert.CmdFlag = SQLStdInsert.CmdType.INSERT;
                mDuplicateNonLog = false;
                return cnt;
            }
            catch (DataDuplicateException e)
            {
                String errcode = GetErrCode(e);
                // For failures outside the fallback insert, the key contents are added to the
                // message and logged unless suppressed.
                if (ins == false)
                {
                    String msg = DupMsg(rec) + e.Message;
                    if (mDuplicateNonLog == false)
                    {
                        logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, msg);
                        mDuplicateNonLog = false;
                    }
                    throw new DataDuplicateException(errcode, msg, e);
                }
                // A duplicate from the fallback insert is rethrown with only the error code.
                throw new DataDuplicateException(errcode,e);
            }
            catch (Exception e)
            {
                String errcode = GetErrCode(e);
                mDuplicateNonLog = false;
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, e.Message);
                throw new DaoBaseException(errcode, e);
            }
        }
        /// <summary>
        /// テーブルをトランケートする
        /// ＤＢアクセス用失敗時共通エラーメッセージクラスに設定
        /// </summary>
        public virtual void Truncate()
        {
            try
            {
                // A null command makes FieldCheck reload the field list before the TRUNCATE is
                // built.
                FieldCheck(null);
                TableCtrl.SimpleExec(this.MapBuff, Ctrl.CtrlBuff.SQLStdTruncate, null);
            }
            catch (Exception e)
            {
                String errcode = GetErrCode(e);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, e.Message);
                throw new DaoBaseException(errcode, e);
            }
        }
        /// <summary>
        /// テーブルをトランケートする
        /// ローカルテーブルの場合は強制的にDROP & CREATEする
        /// ＤＢアクセス用失敗時共通エラーメッセージクラスに設定
        /// </summary>
        /// <param name="localDrop">trueの場合は強制的にDROPする</param>
        public virtual void Truncate(Boolean localDrop)
        {
            try
            {
                FieldCheck(null);
                // Only a local DB with localDrop set is dropped and re-created; every other case
                // runs TRUNCATE.
                if (Ctrl.IsLocalDB() & localDrop)
                {
                    Drop();
                    Create();
                }
                else TableCtrl.SimpleExec(this.MapBuff, Ctrl.CtrlBuff.SQLStdTruncate, null);
            }
            catch (Exception e)
            {
                String errcode = GetErrCode(e);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, e.Message);
                throw new DaoBaseException(errcode, e);
            }
        }
        /// <summary>
        /// CREATE文をファイルを利用し実行します。
        /// </summary>
        /// ＤＢアクセス用失敗時共通エラーメッセージクラスに設定
        public virtual void Create(String file)
        {
            try
            {
                // Reloads fields and sets the primary keys so the CREATE statement can include
                // them.
                FieldCheck(null);
                MapBuff.KeyClear();
                SetPrimaryKeysFacade();
                String name = MapBuff.GetHashCode().ToString();

                // The TEMP option applies only to a temp table on a non-local DB and only when the
                // debug switch is off.
                if (mTempTable && (!Ctrl.IsLocalDB()) && (mTempDebug == false))
                {
                    Ctrl.CtrlBuff.SQLStdCreate.Option = "TEMP";
                }
                // file is handed to SimpleExec; Create() passes an empty string.
                TableCtrl.SimpleExec(this.MapBuff, Ctrl.CtrlBuff.SQLStdCreate, file);
                // SQLStdCreate is shared, so Option is cleared after success and again in the
                // catch block.
                Ctrl.CtrlBuff.SQLStdCreate.Option = "";
            }
            catch (Exception e)
            {
                Ctrl.CtrlBuff.SQLStdCreate.Option = "";
                String errcode = GetErrCode(e);
                if (ErrNoLog == false)
                {
                    logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, e.Message);
                }
                // One-shot suppression: cleared after the failure.
                ErrNoLog = false;
                throw new DaoBaseException(errcode, e);
            }
        }
        /// <summary>
        /// CREATE文を実行します。ＤＢアクセス用失敗時共通エラーメッセージクラスに設定
        /// </summary>
        public virtual void Create()
        {
            Create("");
        }
        /// <summary>
        /// あったらドロップして新しく生成する
        /// </summary>
        public virtual void CreateNew()
        {
            try
            {
                // Drops only if the table exists. The drop runs with logging suppressed, and its
                // error does not stop the create.
                if (this.IsTable)
                {
                    Boolean saveErrNoLog = this.ErrNoLog;
                    try
                    {
                        this.ErrNoLog = true;
                        this.Drop();
                    }
                    catch (Exception de)
                    {
                        // Inside a transaction on a non-local DB, a failed drop is logged and the
                        // transaction is rolled back and begun again, leaving a fresh transaction
                        // open.
                        if (!Ctrl.IsLocalDB() && Ctrl.IsTran)
                        {
                            //  2007 1202：エラーになってもトランザクション内であればRollBack()を行い不整合を回避する
                            //            Connectionが切れていると無視される。
                            String errcode = GetErrCode(de);
                            String msg = @"CreateNew() のDROP中にエラーが発生。強制的にRollback()&Begin()を実行した。" + de.Message;
                            logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, msg);
                            Ctrl.Rollback();
                            Ctrl.Begin();
                        }
                    }
                    // Drop resets ErrNoLog to false on failure, so the caller's value is put back
                    // here.
                    this.ErrNoLog = saveErrNoLog;
                }
                this.Create("");
            }
            catch (Exception e)
            {
                // Clears the suppression flag before logging and rethrowing the failure.
                ErrNoLog = false;
                String errcode = GetErrCode(e);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, e.Message);
                throw new DaoBaseException(errcode, e);
            }
        }
        /// <summary>
        /// テーブルに新しくINDEXを付けます。
        /// ＤＢアクセス用失敗時共通エラーメッセージクラスに設定
        /// </summary>
        public void CreateIndex()
        {
            CommandAdapter cmd=null;
            String tableName="";
            try
            {
                // Local databases get no index here; the method returns without doing anything.
                if (Ctrl.IsLocalDB()) {
                    return;
                }
                FieldCheck(null);
                MapBuff.KeyClear();
                SetPrimaryKeysFacade();
                String name = MapBuff.GetHashCode().ToString();
                // Uses the shared SQLStdCreate buffer, setting table name, tablespace, index name
                // and index info on it.
                SQLBufferBase sqlStdCreate = Ctrl.CtrlBuff.SQLStdCreate;
                MapBuff.GetMapCtrl();
                tableName = MapBuff.TableName;
                sqlStdCreate.TableName = MapBuff.TableName;
                // The tablespace is chosen from the area's region type, the buffer's group id and
                // the area's year.
                sqlStdCreate.TableSpace = ConstData.GetTableSpace(mArea.領域区分, MapBuff.GroupId, mArea.年度);
                sqlStdCreate.IndexName = MapBuff.IndexName;
                sqlStdCreate.IndexInfo = MapBuff.IndexInfo;
                sqlStdCreate.SetFieldMap(MapBuff, true);
                // Only elements of ToSQLAry from index 4 on are run here, one command each; empty
                // strings are skipped.
                for (int ix = 4; ix < sqlStdCreate.ToSQLAry.Length; ix++)
                {
                    if (sqlStdCreate.ToSQLAry[ix].Length > 0)
                    {
                        cmd = Ctrl.Command(sqlStdCreate.ToSQLAry[ix]); cmd.ErrNoLog = ErrNoLog;
                        // With ErrLock set, the statement runs through the no-log path.
                        if (ErrLock) { Ctrl.ExecuteNonQueryNoLog(cmd); }
                        else { Ctrl.ExecuteNonQuery(cmd); }
                    }
                }
            }
            catch (Exception e)
            {
                // With ErrLock set, any error is swallowed; the finally block still clears the
                // flag.
                if (ErrLock) return;
                String errcode = GetErrCode(e);
                String msg = tableName + @":" + e.Message;
                if (ErrNoLog == false)
                {
                    logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, msg);
                }
                throw new DaoBaseException(errcode, msg, e);
            }
            finally
            {
                // ErrLock applies to one call only. The most recently built command is disposed
                // here.
                ErrLock = false;
                if (cmd != null) { cmd.Dispose(); cmd = null; }
            }
        }
        public bool IsIndex(int no)
        {
            // Builds a name from the table name without its schema, adds "_FKEY" and the number,
            // and checks it in lower case. For example, "sales.Orders" with 2 checks
            // "orders_fkey2".
            String idxname = TableName;
            int idx=idxname.IndexOf('.');
            if (idx >= 0) idxname=TableName.Substring(idx+1);
            idxname = idxname + "_FKEY" + no.ToString();
            return Ctrl.IsTable(idxname.ToLower());
        }
        /// <summary>
        /// DROP文を実行
        /// ＤＢアクセス用失敗時共通エラーメッセージクラスに設定
        /// </summary>
        public virtual void Drop()
        {
            // Runs the drop with no file and with Comment set to false.
            Drop((String)null,false);

        }
        /// <summary>
        /// DROP文をファイルを利用し実行します。
        /// ＤＢアクセス用失敗時共通エラーメッセージクラスに設定
        /// </summary>
        public virtual void Drop(String file)
        {
            Drop(file, false);
        }
        /// <summary>
        /// DROP文をファイルを利用し実行します。
        /// ＤＢアクセス用失敗時共通エラーメッセージクラスに設定
        /// </summary>
        public virtual void Drop(String file,bool comment)
        {
            try
            {
                FieldCheck(null);
                // SQLStdDrop is shared, so Comment is set on every call.
                SQLStdDrop st=Ctrl.CtrlBuff.SQLStdDrop;
                st.Comment = comment;
                TableCtrl.SimpleExec(this.MapBuff, st, file);
            }
            catch (Exception e)
            {
                String errcode = GetErrCode(e);
                if (ErrNoLog == false)
                {
                    logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, e.Message);
                }
                ErrNoLog = false;
                throw new DaoBaseException(errcode, e);
            }
        }
        /// <summary>
        /// 結果文をレコードにセットします。
        /// ＤＢアクセス用失敗時共通エラーメッセージクラスに設定
        /// </summary>
        public void Move(IDataReader rdr, RecBase rec)
        {
            try
            {
                // The record is initialized first, so fields the hooks do not set keep their
                // initial values.
                rec.Initialize();
                mFieldNo = 0;
                GetFieldsFacade(rdr, rec);
            }
            catch (Exception e)
            {
                // On failure the controller's reader reference is cleared before rethrowing.
                Ctrl.DReader = null;
                String errcode = GetErrCode(e);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, e.Message);
                throw new DaoBaseException(errcode, e);
            }
        }
        /// <summary>
        /// UPDATE文を実行する
        /// ＤＢアクセス用失敗時共通エラーメッセージクラスに設定
        /// </summary>
        public virtual int Update(RecBase Rec)
        {
            try
            {
                // Keys are set before values, so the UPDATE gets both its WHERE part and its SET
                // part from rec.
                FieldCheck(UpdateCmd);
                this.KeySet(Rec);
                this.SetValuesFacade(Rec);
                CommandAdapterCheck();

                return TableCtrl.Exec(this.MapBuff, Ctrl.CtrlBuff.SQLStdUpdate, ref UpdateCmd);
            }
            catch (Exception e)
            {
                String errcode = GetErrCode(e);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, e.Message);
                throw new DaoBaseException(errcode, e);
            }
        }
        /// <summary>
        /// DataRowを指定して、UPDATE文を実行する
        /// </summary>
        /// <param name="row">条件、及びセットする内容はすべてDataRowから取得します</param>
        /// <returns>実行結果</returns>
        public virtual int Update(System.Data.DataRow row)
        {
            try
            {
                FieldCheck(UpdateCmd);

                // Fields are loaded only if the list is empty, then the key names are set. Both
                // key values and column values are then taken from the DataRow.
                if (MapBuff.FieldName.Count == 0) this.SetFieldsFacade();
                this.SetPrimaryKeysFacade();

                TableCtrl.DataRowKeySet(MapBuff, row);
                TableCtrl.DataRowValueSet(MapBuff, row);
                CommandAdapterCheck();

                return TableCtrl.Exec(this.MapBuff, Ctrl.CtrlBuff.SQLStdUpdate, ref UpdateCmd);
            }
            catch (Exception e)
            {
                String errcode = GetErrCode(e);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, e.Message);
                throw new DaoBaseException(errcode, e);
            }
        }
        /// <summary>
        /// パィルプライマリーキーを元にDELETE文を実行
        /// ＤＢアクセス用失敗時共通エラーメッセージクラスに設定
        /// </summary>
        public virtual int Delete(RecBase rec)
        {
            try
            {
                FieldCheck(DeleteCmd);
                // Only the key part of MapBuff is filled; the DELETE matches rows on the primary
                // key values from rec.
                this.KeySet(rec);
                CommandAdapterCheck();
                return TableCtrl.Exec(this.MapBuff, Ctrl.CtrlBuff.SQLStdDelete, ref DeleteCmd);
            }
            catch (Exception e)
            {
                String errcode = GetErrCode(e);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, e.Message);
                throw new DaoBaseException(errcode, e);
            }
        }

        /// <summary>
        /// DataRowを指定して、DELETE文を実行する
        /// </summary>
        /// <param name="row">条件は上書きされた場合にはDataRowから取得します。</param>
        /// <returns>実行結果</returns>
        public virtual int Delete(System.Data.DataRow row)
        {
            try
            {
                FieldCheck(DeleteCmd);
                // Key names come from the hook and key values from the row.
                this.SetPrimaryKeysFacade();

                TableCtrl.DataRowKeySet(MapBuff, row);
                CommandAdapterCheck();

                return TableCtrl.Exec(this.MapBuff, Ctrl.CtrlBuff.SQLStdDelete, ref DeleteCmd);
            }
            catch (Exception e)
            {
                String errcode = GetErrCode(e);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, e.Message);
                throw new DaoBaseException(errcode, e);
            }
        }
        /// <summary>
        /// キー指定要素を無視するSELECTで得られたパィルプライマリーキーを元にDELETE文を実行
        /// ＤＢアクセス用失敗時共通エラーメッセージクラスに設定
        /// </summary>
        public virtual int SelectDelete(RecBase rec, String name)
        {
            try
            {
                // Sets all primary keys from rec and then removes the key called name. The DELETE
                // therefore matches on the remaining keys and can hit several rows.
                FieldCheck(DeleteCmd);
                SetPrimaryKeysFacade();
                this.KeySet(rec);
                MapBuff.GetMapCtrl().DelKey(name);
                CommandAdapterCheck();
                CommandAdapter cmd = null;  // DeleteCmdは使わない（WHERE句が異なる）
                // Exec builds a command into the local variable, and it is disposed right after
                // use.
                int ret = TableCtrl.Exec(this.MapBuff, Ctrl.CtrlBuff.SQLStdDelete, ref cmd);
                if (cmd != null) { cmd.Dispose(); }
                return ret;
            }
            catch (Exception e)
            {
                String errcode = GetErrCode(e);
                logger.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, errcode, e.Message);
                throw new DaoBaseException(errcode, e);
            }
        }
        /// <summary>
        /// 該当テーブルの現在の件数を取得します
        /// </summary>
        /// <returns>現在の件数</returns>
        public int GetRecordCount()
        {
            // An empty condition counts every row.
            return GetRecordCount("");
        }
        /// <summary>
        /// カウント系メソッド用 SQL文引数(Where・Group By・Order By・Reserve)
        /// ＤＢアクセス用失敗時共通エラーメッセージクラスに設定
        /// 接続（ケース変換）場合はどちらも大きく変換
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>件数</returns>
        public int GetRecordCount(String where)
        {
            try
            {
                // Unlike the other operations, a failure here is rethrown without being logged.
                return TableCtrl.GetRecordCount(MapBuff, where);
            }
            catch (Exception e)
            {
                throw new DaoBaseException(GetErrCode(e), e);
            }
        }
        //*****************************************************************************
        //        機　能　：
        //        引　数　：
        //        備　考　：Mapを初期化する。
        //*****************************************************************************
        /// <summary>
        /// マップのセットします
        /// </summary>
        public override void SetMapCtrl()
        {
            // Re-applies this instance's TableId after the base sets up the map.
            base.SetMapCtrl();
            MapBuff.TableId = this.TableId;
        }
        /// <summary>
        /// 再接続チェック
        /// </summary>
        /// <returns>True=再接続した</returns>
        public Boolean ReConnectCheck()
        {
            // The first call adopts the current connection hash and returns false. Later calls
            // return true when the hash has changed, after nulling every cached command, including
            // the inherited SelectCmd, without disposing them.
            String code = this.Area.DefCtrl.OpenHashCode;
            if (mOpenHashCode.Length == 0) mOpenHashCode = code;
            if (mOpenHashCode.Equals(code)) return false;
            if (mOpenHashCode.Length != 0) {
                String ss = "再接続されたため,キャッシュCommandAdapterをクリア: OpenHashCode=" + mOpenHashCode;
                logger.Debug(LogLevel.LOG_LV9, GetType().Name, MethodBase.GetCurrentMethod().Name, ss);
            }
            SelectCmd=null;
            UpdateCmd = null;
            InsertCmd = null;
            DeleteCmd = null;
            ReplaceCmd = null;
            ReadCmd = null;
            this.BatReaderCmd = null;
            mOpenHashCode=code;
            return true;
        }
        /// <summary>
        /// テーブルインスタンス毎にもつDispose
        /// </summary>
        public void CommandDispose()
        {
            // Disposes and nulls each cached command; CommandAdapterCheck, Dispose and the
            // structure checks rely on this.
            if (UpdateCmd != null) {UpdateCmd.Dispose(); UpdateCmd = null;}
            if (InsertCmd != null) {InsertCmd.Dispose(); InsertCmd = null;}
            if (DeleteCmd != null) {DeleteCmd.Dispose(); DeleteCmd = null;}
            if (ReplaceCmd != null) {ReplaceCmd.Dispose(); ReplaceCmd = null;}
            if (ReadCmd != null) {ReadCmd.Dispose(); ReadCmd = null;}
            if (BatReaderCmd != null) {BatReaderCmd.Dispose(); BatReaderCmd = null;}
        }
        /// <summary>
        ///ＭＡＰバッファＣＬＡＳＳにテーブル名などを指定し、ＭＡＰセットを行うこと。
        /// </summary>
        private void MapBuffChck(String method)
        {
            //The 'this' object may have been disposed.    2014-07-30
            if (MapBuff == null)
            {
                logger.Error(GetType().Name, method, "DAO_00002", MAP_NULL_ERR);
                throw new DaoBaseException("DAO_00002", MAP_NULL_ERR);
            }
            // Keeps MapBuff's table id in line with this instance before the caller reads from it.
            if (mTableId != MapBuff.TableId)
            {
                MapBuff.TableId = mTableId;
            }
        }

        /// <summary>
        /// 管理テーブル名を領域区分を指定して取得する
        /// </summary>
        /// <param name="ryouiki">領域区分</param>
        /// <returns>物理テーブル名</returns>
        public String GetKanriTableName(String ryouiki)
        {
            // Looks up the table info for this TableId and asks DbManager for the physical name. A
            // copy of the area parameters with only the region type replaced is used, so
            // mArea.Param itself is left unchanged.
            TableInfo info = new TableInfo();
            info = this.Area.GetTableInfo(this.TableId);
            TableParam param = mArea.Param.NewCopy();
            param.領域区分 = ryouiki;
            return DbManager.GetInstance().GetPhysicalTableName(info, param, mArea.DefCtrl.DbSystem, mArea.DbKyoten);
        }
        public String DupMsg(RecBase rec)
        {
            // Builds a key description for duplicate messages by refilling MapBuff's keys from
            // rec. For example, aliases CODE and SEQ with values A01 and 2 give
            // "【キー内容：CODE=A01,SEQ=2】".
            StringBuilder keysb = new StringBuilder();
            try
            {
                // Overwrites MapBuff's key names and values, so the buffer no longer holds the
                // failed statement's keys.
                MapBuff.KeyClear();
                SetPrimaryKeysFacade();
                SetPrimaryKeyValuesFacade(rec);
                if (MapBuff.KeyAlias.Count > 0)
                {
                    keysb.Append("【キー内容：");
                    for (int ix2 = 0; ix2 < MapBuff.KeyAlias.Count; ix2++)
                    {
                        if (ix2 > 0) keysb.Append(",");
                        keysb.Append(MapBuff.KeyAlias[ix2]).Append("=");
                        // An alias with no matching value is printed with an empty value.
                        if (MapBuff.KeyValue.Count > ix2)
                        {
                            keysb.Append(MapBuff.KeyValue[ix2]);
                        }
                    }
                    keysb.Append("】");
                }
                return keysb.ToString();
            }
            catch
            {
                // Any failure while building the message gives a fixed placeholder instead of
                // throwing.
                return "【キー内容：?】";
            }
        }
        /// <summary>
        /// 文字列をブール変数に変える
        /// </summary>
        public bool IsFlag(String str)
        {
            return UtilDao.IsFlag(str);
        }

        /// <summary>
        /// フラグを文字列に変える
        /// </summary>
        public String SetFlag(Boolean flag)
        {
            // true becomes "1" and false becomes "0".
            if (flag)
            {
                return "1";
            }
            return "0";
        }
        public virtual int CtrlOpenCount { get { return this.Ctrl.OpenCount; } }
        public void CommandAdapterCheck()
        {
            // When Ctrl's open count differs from the stored one, every cached command is disposed
            // and the new count stored. For example, moving from 3 to 4 disposes all caches and
            // logs the change; moving from 0 does not log.
            if (mOpenCount == CtrlOpenCount) return;
            CommandDispose(); 
            if (mOpenCount != 0)
            {
                String ss = "CommandAdapterオブジェクト初期化 OpenCount=" + mOpenCount.ToString() + "から" + CtrlOpenCount.ToString() + "に更新 ";
                logger.Debug(LogLevel.LOG_LV1, LogKind.LOG_KIND10, GetType().Name, MethodBase.GetCurrentMethod().Name, ss + MemoryLog.Msg());
            }
            mOpenCount = CtrlOpenCount;
        }

        /// <summary>
        /// 継承したクラスで（）
        /// 指定された列名の追加処理を記述 
        /// カラム名の列挙を行うメソッド（子クラスで作成する）
        /// </summary>
        public virtual void SetFields()
        {
            // The default hooks only set up the map; derived classes override them to add fields,
            // keys and values.
            this.SetMapCtrl();
        }
        public virtual void SetTableFields()
        {
            this.SetMapCtrl();
        }
        public virtual void SetValues(RecBase rec)
        {
            this.SetMapCtrl();
        }
        public virtual void SetPrimaryKeys()
        {
            this.SetMapCtrl();
        }
        /// <summary>
        /// Order Byで使用したいKeyFieldを指定する
        /// Where条件で設定されるKey項目は除く（継承したクラスで）
        /// </summary>
        /// <remarks>Order By使用時のみ利用可能！SQL</remarks>
        public virtual void SetOrderKeyOnly()
        {
            // Sets the keys, then clears only the key-only part so the keys can be used for ORDER
            // BY.
            MapBuff.OrderOption = true;
            SetPrimaryKeysFacade();
            MapBuff.KeyOnlyClear();
        }
        public virtual void SetPrimaryKeyValues(RecBase rec)
        {
            this.SetMapCtrl();
        }
        /// <summary>
        /// 追加フィールドをセットする
        /// </summary>
        public virtual void SetAddFields()
        {
            // FieldCount is set to the base field count before the extra fields are appended. Each
            // extra field is added with its name used for both name arguments.
            MapBuff.FieldCount = MapBuff.FieldName.Count;
            for (int ix = 0; ix < MapBuff.AddCount; ix++)
            {
                MapBuff.GetMapCtrl().AddField(MapBuff.GetMapCtrl().GetAddFieldName(ix), MapBuff.GetMapCtrl().GetAddFieldName(ix),
                    (short)MapBuff.GetMapCtrl().GetAddFieldSize(ix), (short)MapBuff.GetMapCtrl().GetAddFieldPoint(ix), MapBuff.GetMapCtrl().GetAddFieldType(ix));
            }
        }
        /// <summary>
        /// 追加フィールドに値をセットする
        /// ※レコード項目に変更があった場合はRecBaseのClone()メソッドも修正すること！
        /// </summary>
        public virtual void SetAddValues(RecBase rec)
        {
            object obj = null;
            for (int ix = 0; ix < MapBuff.AddCount; ix++)
            {
                // A record with fewer extra values than the map defines gets a type-based initial
                // value for each missing one.
                if (rec.AddValue.Count > ix)
                {
                    obj = rec.AddValue[ix];
                }
                else
                {
                    obj = TableCtrl.GetInitData(MapBuff.GetMapCtrl().GetAddFieldType(ix));
                }
                MapBuff.GetMapCtrl().AddValue(MapBuff.GetMapCtrl().GetAddFieldName(ix), obj);
            }
        }
        public virtual void GetAddFields(RecBase rec, int no)
        {
            rec.AddValue.Clear();
            for (int ix = 0; ix < MapBuff.AddCount; ix++)
            {
                // Reads the extra columns in order starting at reader position no. The order must
                // match the one SetAddFields uses.
                rec.AddValue.Add(Ctrl.GetFieldObj(no++, MapBuff.AddField.ColName[ix]));
            }
        }

        /// <summary>
        /// 追加キーフィールドをセットする
        /// </summary>
        public virtual void SetAddPrimaryKeys()
        {
        }
        public virtual void SetAddPrimaryKeyValues(RecBase rec)
        {
        }
        public virtual void GetFields(IDataReader rdr, RecBase rec)
        {
            this.SetMapCtrl();
        }
        /// <summary>
        /// Each Facade prepares the map, clears one part of MapBuff and then calls its hook, so the
        /// hook always fills an empty section.
        /// </summary>
        public virtual void SetFieldsFacade()
        {
            SetMapCtrl();
            MapBuff.FieldClear();
            SetFields();
        }
        public virtual void SetValuesFacade(RecBase rec)
        {
            SetMapCtrl();
            MapBuff.ValueClear();
            SetValues(rec);
        }
        public virtual void SetPrimaryKeysFacade()
        {
            SetMapCtrl();
            MapBuff.KeyClear();
            SetPrimaryKeys();
        }
        public virtual void SetPrimaryKeyValuesFacade(RecBase rec)
        {
            SetMapCtrl();
            MapBuff.KeyValueClear();
            SetPrimaryKeyValues(rec);
        }
        public virtual void GetFieldsFacade(IDataReader Rdr, RecBase rec)
        {
            GetFields(Rdr, rec);
            // The counter is reset after the hook reads the row.
            mFieldNo = 0;
        }
        public int GetFieldIndx(String name)
        {
            // Matching is case-insensitive, and -1 means no match. The field list is loaded first
            // if it is empty.
            String name2 = name.ToLower();
            int mx = -1;
            if (MapBuff.FieldName.Count == 0) this.SetFieldsFacade();
            for (int ix = 0; ix < MapBuff.FieldName.Count; ix++)
            {
                if (MapBuff.FieldName[ix].ToLower().Equals(name2))
                {
                    mx = ix; break;
                }
            }
            return mx;
        }
        public void KeySet(RecBase rec)
        {
            // Key names must be set before their values; this call order gives that.
            SetPrimaryKeysFacade();
            SetPrimaryKeyValuesFacade(rec);
        }
        protected virtual void GetFieldCount()
        {
            SetFieldsFacade();
            // Counts the fields once, then clears the buffer so no field list is left from the
            // count.
            mFieldCount = MapBuff.GetMapCtrl().FieldCount;
            MapBuff.Clear();
        }
        public void FieldCheck(CommandAdapter cmd)
        {
            // Runs the inherited Check, then syncs the table and group ids into MapBuff.
            Check();
            if (MapBuff.TableId != mTableId)
            {
                MapBuff.TableId = mTableId;
            }
            if (MapBuff.GroupId != mGroupId)
            {
                MapBuff.GroupId = mGroupId;
            }
            Boolean reconn = ReConnectCheck();
            // The field list is rebuilt when it is empty, when no cached command is passed, or
            // when a reconnect was detected.
            if (MapBuff.FieldName.Count == 0 || cmd==null || reconn)
            {
                MapBuff.Clear();
                SetFieldsFacade();
            }
        }
        /// <summary>
        /// テーブルの構造を調べて差があれば、
        /// 差分を反映し、ALTER TABLE文で構成を変更する
        /// テーブルがない場合は、作成する。atlerTable=trueならば
        /// </summary>
        /// <returns>結果ステータス=0:正常,1:エラー 、テーブルが存在しない場合は作成。差分のある場合はALTER文実行</returns>
        public int CheckTableStruct(TableBase inTable,bool atlerTable)
        {
            // Temp tables are skipped with 0. The cached commands are disposed first, since the
            // table may be altered.
            if (mTempTable) return 0;
            CommandDispose();
            return TableCtrl.CheckTableStruct(inTable, this, atlerTable,AutoCommit);
        }

        /// <summary>
        /// テーブルの構造をテーブル
        /// DB上にあるテーブルの構音と比較し、差があれば、
        /// 差分を反映したメッセージを返す
        /// テーブルが無い場合は作成することも可能
        /// </summary>
        /// <param name="inTable">比較されるテーブル</param>
        /// <returns>結果ステータス=0:正常,1:エラー もしくはエラーメッセージ</returns>
        public int CheckTableStruct(TableBase inTable)
        {
            if (mTempTable) return 0;
            // This overload always allows ALTER and keeps the cached commands.
            return TableCtrl.CheckTableStruct(inTable, this,true, AutoCommit);
        }
        /// <summary>
        /// クラスのテーブル構造を調べて差があればメッセージを返し
        /// </summary>
        /// <returns>結果ステータスのみを返す</returns>
        public Boolean CheckClassStruct(bool atlerTable)
        {
            if (mTempTable) return true;
            CommandDispose();
            // TableCtrl returns a message describing the differences, and success means that
            // message is empty.
            mStructMessege = TableCtrl.CheckClassStruct(this, atlerTable, AutoCommit);
            return (mStructMessege.Length == 0);
        }

        /// <summary>
        /// クラスのテーブル構造をテーブルを参照して差があれば修正処理を行う
        /// </summary>
        /// <returns>True=正常  False=エラーあり</returns>
        public Boolean CheckClassStruct()
        {
            if (mTempTable) return true;
            // This overload always allows ALTER and does not dispose the cached commands.
            mStructMessege = TableCtrl.CheckClassStruct(this, true, AutoCommit);
            return (mStructMessege.Length == 0);
        }
        public Boolean CheckClassStruct(bool atlerTable, bool setinitvalue)
        {
            if (mTempTable) return true;
            CommandDispose();
            // setinitvalue is passed through to TableCtrl along with the other options.
            mStructMessege = TableCtrl.CheckClassStruct(this, atlerTable, AutoCommit, setinitvalue);
            return (mStructMessege.Length == 0);
        }

    }
}
