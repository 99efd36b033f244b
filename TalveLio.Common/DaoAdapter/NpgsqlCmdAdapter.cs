/*
 * Wraps an NpgsqlCommand behind the library's CommandAdapter interface and passes text, timeout,
 * type and parameters straight through to it. The parameterless constructor creates the command
 * unattached, to be bound later through the Connection setter; the other constructor creates it
 * from the adapter's connection. On the execution paths, NpgErr turns an NpgsqlException into the
 * library's code and message, and the non-query paths choose AdpDuplicateException when the code
 * is ADP_0003. Any other exception is logged and wrapped with code ADP_00031. The parameter
 * helpers add values either with an inferred type or with an explicit bytea or xml type.
 */
using System;
using System.Reflection;
using Npgsql;
using NpgsqlTypes;
using System.Data;
using TalveLio.Common.DaoAdapter.Properties;

namespace TalveLio.Common.DaoAdapter
{
    /// <summary>
    /// PostgreSQL用コマンドクラス
    /// </summary>
    public class NpgsqlCmdAdapter : CommandAdapter
    {
        internal const string UNIQUE_VIOLATION = "23505";
        internal const string TABLE_NOT_FOUND = "42P01";

        /// <summary>
        /// The wrapped command that every property and execution call here reaches; both
        /// constructors assign it.
        /// </summary>
        NpgsqlCommand cmd;

        /// <summary>
        /// Npgsqlのコマンドプロパティ
        /// </summary>
        public NpgsqlCommand Command
        {
            get { return cmd; }
        }

        #region "プロパティアルゴリズム CommandText"
        /// <summary>
        /// コマンドテキストの設定と取得
        /// </summary>
        /// <value>コマンドテキスト</value>
        public override String CommandText
        {
            get	{ return cmd.CommandText ;}
            set	{ cmd.CommandText = value;}
        }
        #endregion

        #region "プロパティアルゴリズム CommandTimeout"
        /// <summary>
        /// コマンドタイムアウトの設定と取得
        /// </summary>
        /// <value>コマンドタイムアウト時間</value>
        public override Int32 CommandTimeout
        {
            get { return cmd.CommandTimeout; }
            set { cmd.CommandTimeout = value; }
        }
        #endregion

        #region "プロパティアルゴリズム CommandType"
        /// <summary>
        /// コマンドタイプの設定と取得
        /// </summary>
        /// <value>コマンドタイプ</value>
        public override System.Data.CommandType CommandType
        {
            get { return cmd.CommandType; }
            set { cmd.CommandType = value; }
        }
        #endregion

        #region "プロパティアルゴリズム Parameters"
        /// <summary>
        /// パラメータを列挙するデータパラメータコレクションの取得
        /// </summary>
        /// <value>パラメータコレクション</value>
        public override IDataParameterCollection Parameters
        {
            get { return cmd.Parameters; }
        }
        #endregion

        #region "プロパティアルゴリズム Connection"
        /// <summary>
        /// 関連付けられている接続オブジェクトを設定し取得
        /// </summary>
        /// <value>接続オブジェクト</value>
        public override ConnectionAdapter Connection
        {
            get
            {
                // Returns the adapter last stored, either by the setter or by the constructor that
                // takes a connection adapter.
                return connection;
            }
            set
            {
                // The adapter is stored in the base field, and its raw connection is handed to the
                // command. A ConnectionAdapter whose Connection is not an NpgsqlConnection throws
                // InvalidCastException here, after the adapter field has already been replaced.
                connection = value;
                cmd.Connection = (NpgsqlConnection)value.Connection;

            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NpgsqlCmdAdapter() : base()
        {
            // The command starts with no connection, so Connection must be set before any Execute
            // call.
            cmd = new NpgsqlCommand();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="connectionAdapter">接続</param>
        public NpgsqlCmdAdapter(NpgsqlConAdapter connectionAdapter)
            : base()
        {

            try
            {
                this.connection = connectionAdapter;
                // CreateCommand on the underlying connection already associates the command with
                // that connection, so no separate Connection assignment is made.
                this.cmd = (NpgsqlCommand)connectionAdapter.Connection.CreateCommand();
            }
            catch (Exception ex)
            {
                // A null adapter or a failing CreateCommand is logged and reported as ADP_00031,
                // with the class name formatted into the message.
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", String.Format(Resources.INITIALIZATION_FAILURE, this.GetType().Name));
                throw new DaoAdapterException("ADP_00031", String.Format(Resources.INITIALIZATION_FAILURE, this.GetType().Name), ex);
            }
        }

        #region "Publicメソッド (ExecuteNonQuery)メソッド定義"
        /// <summary>
        /// コマンド実行の処理
        /// </summary>
        /// <returns>処理成立件数(0:処理不成立時)</returns>
        public override int ExecuteNonQuery()
        {
            try
            {
                // Returns the affected row count reported by Npgsql.
                return this.cmd.ExecuteNonQuery();
            }
            catch (NpgsqlException e)
            {
                // Server errors are not logged on this path. NpgErr supplies both the code and the
                // message, and ADP_0003 marks a duplicate key so callers can catch
                // AdpDuplicateException on its own.
                NpgErr err = new NpgErr();

                string strErr   = err.GetErr(e);
                string strErrMsg = err.GetErrMsg(e);

                if ("ADP_0003".Equals(strErr))
                {
                    throw new AdpDuplicateException(strErr, strErrMsg, e);
                }
                else
                {
                    throw new DaoAdapterException(strErr, strErrMsg, e);
                }
            }
            catch (Exception ex)
            {
                // Only failures that are not NpgsqlException are logged, using the raw exception
                // message.
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", ex.Message);
                throw new DaoAdapterException("ADP_00031", ex);
            }
        }

        /// <summary>
        /// DDLコマンド実行の処理
        /// </summary>
        /// <returns>処理成立件数(0:処理不成立時)</returns>
        public override int ExecuteDDL()
        {
            try
            {
                // Runs DDL through the same underlying ExecuteNonQuery call, with the same error
                // mapping as ExecuteNonQuery above.
                return cmd.ExecuteNonQuery();
            }
            catch (NpgsqlException e)
            {
                NpgErr err = new NpgErr();

                string strErr = err.GetErr(e);
                string strErrMsg = err.GetErrMsg(e);

                if ("ADP_0003".Equals(strErr))
                {
                    throw new AdpDuplicateException(strErr, strErrMsg, e);
                }
                else
                {
                    throw new DaoAdapterException(strErr, strErrMsg, e);
                }
            }
            catch (Exception ex)
            {
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", ex.Message);
                throw new DaoAdapterException("ADP_00031", ex);
            }
        }
        #endregion
        #region "Publicメソッド (ExecuteReader)メソッド定義"
        /// <summary>
        /// SELECT文実行処理
        /// </summary>
        /// <returns>データリーダー</returns>
        public override System.Data.IDataReader ExecuteReader()
        {
            try
            {
                // The reader is returned open; the caller owns it and must dispose it.
                return cmd.ExecuteReader();
            }
            catch (NpgsqlException e)
            {
                NpgErr err = new NpgErr();
                // Reader failures are mapped through NpgErr as on the non-query path, but never
                // raise AdpDuplicateException.
                throw new DaoAdapterException(err.GetErr(e), err.GetErrMsg(e),e);
            }
            catch (Exception ex)
            {
                string msg = string.Format(Resources.DATA_READER_CONSTRUCTION_FAILURE, ex.Message);
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", msg);
                throw new DaoAdapterException("ADP_00031", msg, ex);
            }
        }

        /// <summary>
        /// SELECT文実行（動作指定）処理
        /// </summary>
        /// <param name="Behavior">Behavior</param>
        /// <returns>データリーダー</returns>
        public override System.Data.IDataReader ExecuteReader(CommandBehavior Behavior)
        {
            try
            {
                // Behavior is passed through unchanged, for example CommandBehavior.SingleRow or
                // CommandBehavior.CloseConnection.
                return cmd.ExecuteReader(Behavior);
            }
            catch (NpgsqlException e)
            {
                NpgErr err = new NpgErr();
                throw new DaoAdapterException(err.GetErr(e), err.GetErrMsg(e),e);
            }
            catch (Exception ex)
            {
                string msg = string.Format(Resources.DATA_READER_CONSTRUCTION_FAILURE, ex.Message);
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", msg);
                throw new DaoAdapterException("ADP_00031", msg, ex);
            }
        }

        /// <summary>
        /// 最初の行の最初の列を返します。
        /// </summary>
        /// <returns>最初の行の最初の列のカラム値</returns>
        public override object ExecuteScalar()
        {
            try
            {
                // Returns the first column of the first row. Following ADO.NET, the result is null
                // when there are no rows and DBNull.Value when that cell is SQL NULL.
                return cmd.ExecuteScalar();
            }
            catch (NpgsqlException e)
            {
                NpgErr err = new NpgErr();
                throw new DaoAdapterException(err.GetErr(e), err.GetErrMsg(e), e);
            }
            catch (Exception ex)
            {
                string msg = string.Format(Resources.SQL_STATEMENT_FAILURE, ex.Message);
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", msg);
                throw new DaoAdapterException("ADP_00031", msg, ex);
            }
        }
        #endregion
        #region "パラメータ追加"

        /// <summary>
        /// パラメータ追加
        /// </summary>
        /// <param name="name">パラメータ名</param>
        /// <param name="value">パラメータ名に対応する動的データバインドプレースホルダの値</param>
        public override void AddParameter(string name, object value)
        {
            // Npgsql infers the database type from the value's .NET type.
            cmd.Parameters.Add(new NpgsqlParameter(name, value));
        }

        /// <summary>
        /// Blobパラメータ追加
        /// </summary>
        /// <param name="name">パラメータ名</param>
        /// <param name="value">パラメータ名に対応する動的データバインドプレースホルダの値</param>
        public override void AddParameterByteA(string name, byte[] value)
        {
            // The type is set explicitly so the array is sent as bytea.
            NpgsqlParameter param = new NpgsqlParameter(name, NpgsqlDbType.Bytea);
            param.Value = value;
            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// Xmlパラメータ追加
        /// </summary>
        /// <param name="name">パラメータ名</param>
        /// <param name="value">パラメータ名に対応する動的データバインドプレースホルダの値</param>
        public override void AddParameterXml(string name, string value)
        {
            // Setting Xml explicitly keeps the string from being sent as plain text.
            NpgsqlParameter param = new NpgsqlParameter(name, NpgsqlDbType.Xml);
            param.Value = value;
            cmd.Parameters.Add(param);
        }
        #endregion

        #region "Publicメソッド (Cancel,Dispose)メソッド定義"
        //--------------------------------------------------------------------------
        //　メソッド定義
        //--------------------------------------------------------------------------
        #region "Publicメソッド (Cancel)メソッド定義"
        /// <summary>
        /// コマンド実行の処理を取り消す処理
        /// </summary>
        public override void Cancel()
        {
            // Asks the server to cancel the running command; the command is neither disposed nor
            // detached.
            this.cmd.Cancel();
        }
        #endregion
        #region "(Publicメソッド) Dispose()"
        /// <summary>
        /// オブジェクトの使用終了・メモリ解放処理
        /// </summary>
        public override void Dispose()
        {
            try
            {
                // Disposing the command does not close the connection, which the connection
                // adapter owns.
                this.cmd.Dispose();
            }
            catch (Exception ex)
            {
                Log.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", Resources.DISOPSE_FAILURE);
                throw new DaoAdapterException("ADP_00031", Resources.DISOPSE_FAILURE, ex);
            }
        }
        #endregion
        #endregion
    }
}
