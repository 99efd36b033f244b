/*
 * Wraps a SQLiteCommand behind the CommandAdapter interface, passing command text, timeout,
 * command type and parameters straight through to it. Every execute method runs the inner command
 * and turns failures into DaoAdapterException. GetErr classifies SQLite errors by their message
 * text and primary result code, and GetErrMsg gives them a resource message. Any other exception
 * is logged and wrapped with ERROR_SQLITE_ERR. A connection must be attached, through the
 * constructor or the Connection setter, before any execute call.
 */
using System;
using System.Data;
using System.Reflection;
using System.Data.SQLite;
using System.Data.Common;
using System.Diagnostics;

using TalveLio.Common.Const;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Logging;

namespace TalveLio.Common.DaoAdapter
{
    public class SQLiteCmdAdapter : CommandAdapter
    {
        /// <summary>
        /// The wrapped provider command that every property and execute method goes through; the
        /// Command getter exposes it so SQLiteDataAdapter can install it as its select command.
        /// </summary>
        private SQLiteCommand cmd;

        public SQLiteCommand Command
        {
            get {
                return this.cmd;
            }
        }

        public override string CommandText
        {
            get
            {
                return this.cmd.CommandText;
            }
            set
            {
                this.cmd.CommandText = value;
            }
        }


        public override int CommandTimeout
        {
            get
            {
                return this.cmd.CommandTimeout;
            }
            set
            {
                this.cmd.CommandTimeout = value;
            }
        }


        public override CommandType CommandType
        {
            get
            {
                return this.cmd.CommandType;
            }
            set
            {
                this.cmd.CommandType = value;
            }
        }


        public override IDataParameterCollection Parameters
        {
            get { return this.cmd.Parameters; }
        }


        /// <summary>
        /// コネクションオブジェクトの取得(SQLite)
        /// </summary>
        public override ConnectionAdapter Connection
        {
            // Stores the adapter and hands its underlying connection to the inner command; the
            // cast throws InvalidCastException if that connection is not a SQLiteConnection.
            set
            {
                this.connection = value;
                this.cmd.Connection = (SQLiteConnection)value.Connection;
            }

            get
            {
                return this.connection;
            }
        }

        private Stopwatch tm = new Stopwatch();

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public SQLiteCmdAdapter()
        {
            // The command starts without a connection, so Connection must be set before executing.
            cmd = new SQLiteCommand();
        }

        /// <summary>
        /// 指定された接続オブジェクトによるコマンドを実行するコンストラクタ
        /// </summary>
        /// <param name="connectionAdapter">接続オブジェクト</param>
        public SQLiteCmdAdapter(SQLiteConAdapter connectionAdapter)
        {
            connection = connectionAdapter;
            // The command is created from the adapter's own connection, so it is already bound to
            // it.
            cmd =  connectionAdapter.Connection.CreateCommand() as SQLiteCommand;
        }


        /// <summary>
        /// INSERT,UPDATE,DELETEコマンドを実行
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public override int ExecuteNonQuery()
        {
            try
            {
                return cmd.ExecuteNonQuery();
            }
            catch (SQLiteException e)
            {
                // GetErrMsg runs GetErr again internally, so the code and the message always come
                // from the same classification.
                string err = GetErr(e);
                string errMsg = GetErrMsg(e);
                // Only a constraint violation takes this branch, giving callers a distinct
                // exception type to catch; table-missing and table-exists errors go to
                // DaoAdapterException with their own codes.
                if (ConstAdapterErr.ERROR_DUPLICATE_ERR.Equals(err))
                {
                    throw new AdpDuplicateException(err, errMsg, e);
                }
                else
                {
                    throw new DaoAdapterException(err, errMsg, e);
                }
            }
            catch (Exception e)
            {
                // Reached only by non-SQLite exceptions; unlike the branch above, these are logged
                // before being wrapped with the generic SQLite code.
                Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ConstAdapterErr.ERROR_SQLITE_ERR, e.Message);
                throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, e);
            }
        }

        /// <summary>
        /// テーブルDDLコマンドを実行（CREATE TABLE、DROP TABLE）
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public override int ExecuteDDL()
        {
            try
            {
                // Follows the same path as ExecuteNonQuery. For example, a CREATE TABLE on an
                // existing table raises a message containing 'already exists', which GetErr turns
                // into ERROR_TABLE_EXIST.
                return cmd.ExecuteNonQuery();
            }
            catch (SQLiteException e)
            {
                string err = GetErr(e);
                string errMsg = GetErrMsg(e);
                if (ConstAdapterErr.ERROR_DUPLICATE_ERR.Equals(err))
                {
                    throw new AdpDuplicateException(err, errMsg, e);
                }
                else
                {
                    throw new DaoAdapterException(err, errMsg, e);
                }
            }
            catch (Exception e)
            {
                Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ConstAdapterErr.ERROR_SQLITE_ERR, e.Message);
                throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, e);
            }
        }

        /// <summary>
        /// エラーの種別判定
        /// </summary>
        private string GetErr(SQLiteException e)
        {
            string err = ConstAdapterErr.ERROR_SQLITE_ERR;
            // Message text is checked before the result code, so a 'no such table:' message wins
            // even if the code would also match.
            if (e.Message.IndexOf("no such table:") >= 0)
            {
                return ConstAdapterErr.ERROR_TABLE_NOT_FOUND;
            }
            else if (e.Message.IndexOf("already exists") >= 0)
            {
                return ConstAdapterErr.ERROR_TABLE_EXIST;
            }
            else if ((e.ErrorCode & 0xFF) == (int)SQLiteErrorCode.Constraint)
            {
                // Masking with 0xFF keeps the primary result code and drops the extended bits:
                // SQLITE_CONSTRAINT_UNIQUE is 2067, and 2067 & 0xFF = 19, the Constraint code. Any
                // constraint kind, such as NOT NULL or a foreign key, therefore maps here.
                return ConstAdapterErr.ERROR_DUPLICATE_ERR;
            }
            else
            {
                return err;
            }
        }

        private string GetErrMsg(SQLiteException e)
        {
            string msg = string.Empty;
            // The default text applies to every code not listed in the switch, including
            // ERROR_SQLITE_ERR.
            msg = Properties.Resources.SQL_STATEMENT_FAILURE;
            switch (GetErr(e))
            {
                case ConstAdapterErr.ERROR_TABLE_NOT_FOUND:
                    msg = Properties.Resources.TABLE_NOT_FOUND;
                    break;
                case ConstAdapterErr.ERROR_TABLE_EXIST:
                    msg = Properties.Resources.TABLE_EXIST;
                    break;
                case ConstAdapterErr.ERROR_DUPLICATE_ERR:
                    msg = Properties.Resources.DATA_DUPLICATE;
                    break;
            }

            // The chosen resource string is a format whose argument 0 receives the provider's own
            // message.
            return string.Format(msg, e.Message);
        }

        /// <summary>
        /// データリーダ取得
        /// </summary>
        public override IDataReader ExecuteReader()
        {
            try
            {
                // The returned reader belongs to the caller, who must dispose it.
                return cmd.ExecuteReader();
            }
            catch (SQLiteException e)
            {
                var err = GetErr(e);
                var errMsg = GetErrMsg(e);
                throw new DaoAdapterException(err, errMsg, e);
            }
            catch (Exception e)
            {
                string msg = string.Format(Properties.Resources.DATA_READER_CONSTRUCTION_FAILURE, e.Message);
                Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ConstAdapterErr.ERROR_SQLITE_ERR, msg);
                throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, msg, e);
            }
        }

        public override IDataReader ExecuteReader(CommandBehavior Behavior)
        {
            try
            {
                // This overload has no SQLiteException branch, so every failure, SQLite ones
                // included, is logged and wrapped with ERROR_SQLITE_ERR and the
                // reader-construction message.
                return cmd.ExecuteReader(Behavior);
            }
            catch (Exception e)
            {
                string msg = string.Format(Properties.Resources.DATA_READER_CONSTRUCTION_FAILURE, e.Message);
                Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ConstAdapterErr.ERROR_SQLITE_ERR, msg);
                throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, msg, e);
            }
        }

        /// <summary>
        /// 結果セットの値を返す
        /// </summary>
        public override object ExecuteScalar()
        {
            try
            {
                // Yields the first column of the first row, or null when the query returns no
                // rows.
                return cmd.ExecuteScalar();
            }
            catch (SQLiteException e)
            {
                var err = GetErr(e);
                var errMsg = GetErrMsg(e);
                throw new DaoAdapterException(err, errMsg, e);
            }
            catch (Exception e)
            {
                string msg = string.Format(Properties.Resources.SQL_STATEMENT_FAILURE, e.Message);
                Log.Error(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ConstAdapterErr.ERROR_SQLITE_ERR, msg);
                throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, msg, e);
            }
        }

        /// <summary>
        /// 入力パラメータを追加
        /// </summary>
        /// <param name="name">パラメータ名</param>
        /// <param name="value">値</param>
        public override void AddParameter(string name, object value)
        {
            // Declared as DbType.Object, so no specific type is requested for the value.
            // Parameters added here stay on the command, because nothing in this class removes
            // them.
            var param = new SQLiteParameter(name, DbType.Object);
            param.Value = value;

            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// 入力パラメータを追加
        /// </summary>
        /// <param name="name">パラメータ名</param>
        /// <param name="value">値</param>
        public override void AddParameterByteA(string name, byte[] value)
        {
            // DbType.Binary, so the byte array is bound as a blob.
            var param = new SQLiteParameter(name, DbType.Binary);
            param.Value = value;

            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// 入力パラメータを追加
        /// </summary>
        /// <param name="name">パラメータ名</param>
        /// <param name="value">値</param>
        public override void AddParameterXml(string name, string value)
        {
            // XML content is bound as ordinary text; no XML-specific type is used.
            var param = new SQLiteParameter(name, DbType.String);
            param.Value = value;

            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// コマンドの実行をキャンセル
        /// </summary>
        public override void Cancel()
        {
            cmd.Cancel();
        }

        /// <summary>
        /// オブジェクトの破棄
        /// </summary>
        public override void Dispose()
        {
            // Disposes only the inner command; the connection is not touched here.
            cmd.Dispose();
        }
    }
}
