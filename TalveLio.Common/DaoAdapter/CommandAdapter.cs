/*
 * Defines the abstract command wrapper that the data-access layer runs SQL through: subclasses map
 * CommandText, CommandTimeout, CommandType and Parameters onto a provider command and implement
 * the execute, parameter, cancel and dispose calls. A command is tied to a ConnectionAdapter, kept
 * in the protected connection field, and may carry a TransactionAdapter, a table name and two
 * error-handling flags that are held here as plain state. Each instance gets its logger from
 * LogService.GetInstance and exposes it through Log.
 */
namespace TalveLio.Common.DaoAdapter
{
    using System.Data;
    using TalveLio.Common.Logging;
    using TalveLio.Common.DaoAdapter.DaoRdb;
    using TalveLio.Common.DaoAdapter.Common;

    public abstract class CommandAdapter
    {
        /// <summary>
        /// ログサービス
        /// </summary>
        /// <returns></returns>
        private readonly LogService logger = LogService.GetInstance();
        /// <summary>
        /// Protected so subclasses can assign it directly; HttpCmdAdapter sets it in its
        /// constructor and again whenever its Connection property is set.
        /// </summary>
        protected ConnectionAdapter connection;
        /// <summary>
        /// Starts as an empty string rather than null, so TableName can be read before any
        /// assignment.
        /// </summary>
        private string mTableName = "";
        /// <summary>
        /// Only stored and returned through the Transaction property in this class.
        /// </summary>
        private TransactionAdapter transaction;
        /// <summary>
        /// エラー発生時のロック処理を制御するモード
        /// </summary>     
        private bool mErrLock = false;
        /// <summary>
        /// Like mErrLock, defaults to false and is only read and written through its property here.
        /// </summary>
        private bool mErrNoLog = false;

        #region プロパティ

        public abstract string CommandText { get; set; }

        public abstract int CommandTimeout { get; set; }

        public abstract CommandType CommandType { get; set; }

        public abstract IDataParameterCollection Parameters { get; }

        public abstract ConnectionAdapter Connection { get; set; }

        /// <summary>
        /// Default query for the current time: LOCALTIMESTAMP is standard SQL for the session's
        /// local timestamp without time zone, returned under the column name NowDateTime; a
        /// subclass may override the text.
        /// </summary>
        public virtual string DateSQL { get { return "SELECT LOCALTIMESTAMP AS NowDateTime;"; } }

        public bool ErrLock
        {
            get { return mErrLock; }
            set { mErrLock = value; }
        }
        public bool ErrNoLog
        {
            get { return mErrNoLog; }
            set { mErrNoLog = value; }
        }

        public string TableName
        {
            get { return mTableName; }
            set { mTableName = value; }
        }

        #endregion

        /// <summary>
        /// ログサービス
        /// </summary>
        /// <returns></returns>
        public LogService Log
        {
            get
            {
                return logger;
            }
        }

        public TransactionAdapter Transaction
        {
            get { return transaction; }
            set { transaction = value; }
        }


        #region メソッド
        /// <summary>
        /// NonQueryタイプのSQL文を実行する
        /// </summary>
        /// <returns></returns>
        public abstract int ExecuteNonQuery();

        /// <summary>
        /// NonQueryタイプのDDL文を実行する
        /// </summary>
        /// <returns></returns>
        public abstract int ExecuteDDL();

        /// <summary>
        /// オブジェクトの取得
        /// </summary>
        /// <returns></returns>
        public abstract IDataReader ExecuteReader();

        /// <summary>
        /// オブジェクトの取得
        /// </summary>
        /// <param name="behavior"></param>
        /// <returns></returns>
        public abstract IDataReader ExecuteReader(CommandBehavior behavior);

        /// <summary>
        /// Scalarタイプのステートメントの実行
        /// </summary>
        /// <returns></returns>
        public abstract object ExecuteScalar();
        /// <summary>
        /// パラメータの追加
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public abstract void AddParameter(string name, object value);

        /// <summary>
        /// パラメータの追加(byte型)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public abstract void AddParameterByteA(string name, byte[] value);

        /// <summary>
        /// パラメータの追加(xml型)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public abstract void AddParameterXml(string name, string value);
        /// <summary>
        /// コマンドのキャンセル
        /// </summary>
        public abstract void Cancel();
        /// <summary>
        /// リソースの開放処理
        /// </summary>
        public abstract void Dispose();
        #endregion
    }
}
