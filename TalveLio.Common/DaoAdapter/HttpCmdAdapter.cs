/*
 * Implements the command wrapper on top of an HttpCommand taken from an HttpConAdapter's
 * connection. The four command properties and the execute calls forward straight to that command;
 * execute failures are logged under ADP_00031 and rethrown as DaoAdapterException. Parameters are
 * added as HttpParameter objects after a leading colon is stripped from the name, and XML
 * parameters also lose an XMLPARSE(DOCUMENT ...) wrapper. HttpConAdapter.CreateCommand builds
 * instances through the connection constructor, and HttpDataAdapter reaches the inner command
 * through Command.
 */
using System;
using System.Data;
using TalveLio.Common.Logging;
using System.Data.Common;
using System.Reflection;
using TalveLio.Common.DaoAdapter.DaoRdb;
using TalveLio.Common.DaoAdapter.Partner;
using TalveLio.Common.DaoAdapter.DaoHttp;
using TalveLio.Common.DaoAdapter.DaoHttp.common;

namespace TalveLio.Common.DaoAdapter
{
    public class HttpCmdAdapter : CommandAdapter
    {

        #region 定数
        internal const string UNIQUE_VIOLATION = "23505";
        internal const string TABLE_NOT_FOUND = "42P01";
        #endregion

        /// <summary>
        /// Created only by the connection constructor; the parameterless constructor leaves it
        /// null, and the forwarding members below dereference it.
        /// </summary>
        HttpCommand cmd;
        /// <summary>
        /// Exposes the inner HttpCommand so HttpDataAdapter can hand it to its inner data adapter
        /// as the select command.
        /// </summary>
        public HttpCommand Command
        {
            get
            {
                return cmd;
            }
        }
        #region プロパティ
        public override string CommandText
        {
            get { return cmd.CommandText; }
            set { cmd.CommandText = value; }
        }

        public override int CommandTimeout
        {
            get { return cmd.CommandTimeout; }
            set { cmd.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return cmd.CommandType; }
            set { cmd.CommandType = value; }
        }

        public override IDataParameterCollection Parameters
        {
            get { return cmd.Parameters; }
        }

        public override ConnectionAdapter Connection
        {
            get { return connection; }
            // Both the base field and the inner command's connection are replaced;
            // value.Connection must be an HttpConnection or the cast throws InvalidCastException,
            // and a null value is stored in the field before NullReferenceException is thrown.
            set
            {
                connection = value;
                cmd.Connection = (HttpConnection)value.Connection;
            }
        }
        #endregion

        public HttpCmdAdapter()
        {
        }

        /// <summary>
        /// Ties the command to the given adapter and asks its HttpConnection for a new command; any
        /// failure there, such as the result not being an HttpCommand, is logged and wrapped with
        /// the INITIALIZATION_FAILURE text.
        /// </summary>
        public HttpCmdAdapter(HttpConAdapter connectionAdapter)
        {
            try
            {
                connection = connectionAdapter;
                cmd = (HttpCommand)connectionAdapter.Connection.CreateCommand();
            }
            catch (Exception ex)
            {
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", string.Format(Properties.Resources.INITIALIZATION_FAILURE, GetType().Name));
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", string.Format(Properties.Resources.INITIALIZATION_FAILURE, GetType().Name), ex);
            }
        }

        #region メソッド
        /// <summary>
        /// NonQueryタイプのステートメントの実行
        /// </summary>
        /// <returns></returns>
        public override int ExecuteNonQuery()
        {
            try
            {
                // Returns whatever count HttpCommand.ExecuteNonQuery reports; failures are logged
                // with the raw message and wrapped without extra text.
                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", ex.Message);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", ex);
            }
        }

        /// <summary>
        /// NonQueryタイプのDDLステートメントの実行
        /// </summary>
        /// <returns></returns>
        public override int ExecuteDDL()
        {
            try
            {
                // Same forwarding and error wrapping as ExecuteNonQuery, but through HttpCommand's
                // own ExecuteDDL.
                return cmd.ExecuteDDL();
            }
            catch (Exception ex)
            {
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", ex.Message);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", ex);
            }
        }

        /// <summary>
        /// DataReaderをDataSetに格納して取得する
        /// </summary>
        /// <returns>DataReader</returns>
        public override IDataReader ExecuteReader()
        {
            try
            {
                return cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.DATA_READER_CONSTRUCTION_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }

        /// <summary>
        /// DataReaderをDataSetに格納して取得する
        /// </summary>
        /// <returns>DataReader</returns>
        public override IDataReader ExecuteReader(CommandBehavior Behavior)
        {
            try
            {
                return cmd.ExecuteReader(Behavior);
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.DATA_READER_CONSTRUCTION_FAILURE ,  ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }


        /// <summary>
        /// Scalarタイプのステートメントの実行
        /// </summary>
        /// <returns></returns>
        public override object ExecuteScalar()
        {
            try
            {
                // Failures are reported with the SQL_STATEMENT_FAILURE text rather than the
                // data-reader text used by ExecuteReader.
                return cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                var logmsg = string.Format(Properties.Resources.SQL_STATEMENT_FAILURE , ex.Message);
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", logmsg);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", logmsg , ex);
            }
        }

        /// <summary>
        /// パラメータの追加
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public override void AddParameter(string name, object value)
        {
            // Names may be given with a leading colon as written in SQL: ":id" becomes "id" and
            // "id" stays as it is. An empty name makes Substring(0, 1) throw
            // ArgumentOutOfRangeException, which is not wrapped.
            var paramname = name;
            if (name.Substring(0, 1) == ":")
            {
                paramname = name.Substring(1, name.Length - 1);
            }
            
            // No HttpDbType is given here, so the parameter's type is left to HttpParameter's
            // (name, value) constructor.
            cmd.Parameters.Add(new HttpParameter(paramname, value));
        }

        /// <summary>
        /// パラメータの追加(byte型)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public override void AddParameterByteA(string name, byte[] value)
        {
            var paramname = name;
            if (name.Substring(0, 1) == ":")
            {
                paramname = name.Substring(1, name.Length - 1);
            }

            // Sets HttpDbType.Bytea explicitly, so the parameter is tagged as binary whatever its
            // value, including null.
            HttpParameter param = new HttpParameter(paramname, HttpDbType.Bytea);
            param.Value = value;
            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// パラメータの追加(xml型)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public override void AddParameterXml(string name, string value)
        {
            // Strips the SQL wrapper so the placeholder maps back to a plain name:
            // "XMLPARSE(DOCUMENT :doc)" becomes ":doc" and then "doc". Every closing parenthesis
            // anywhere in the name is removed, not just the wrapper's.
            var paramname = name.Replace("XMLPARSE(DOCUMENT " , "");
            paramname = paramname.Replace(")", "");
            // 先頭に":" が付いている場合は削除する
            if (paramname.Substring(0, 1) == ":")
            {
                paramname = paramname.Substring(1, paramname.Length - 1);
            }

            // Tagged HttpDbType.Xml rather than typed from the string value.
            HttpParameter param = new HttpParameter(paramname, HttpDbType.Xml);
            param.Value = value;
            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// コマンドのキャンセル
        /// </summary>
        public override void Cancel()
        {
            // Forwards to HttpCommand.Cancel with no logging or wrapping, unlike the other calls.
            this.cmd.Cancel();
        }
        /// <summary>
        /// リソースの開放処理
        /// </summary>
        public override void Dispose()
        {
            try
            {
                // Only the inner command is disposed; the connection adapter is not touched here.
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                // WriteErrorLogで出力する
                Log.Error(GetType().Name, MethodBase.GetCurrentMethod().Name, "ADP_00031", Properties.Resources.DISOPSE_FAILURE);
                // 内部例外にErrorLogで出力した例外を指定する
                throw new DaoAdapterException("ADP_00031", Properties.Resources.DISOPSE_FAILURE, ex);
            }
        }
        #endregion
    }
}
