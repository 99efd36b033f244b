/*
 * Runs SQL against a remote database by posting JSON over HTTP instead of opening a direct
 * database connection. Each execute method copies the connection's identity values and hash into a
 * CommandRequest, wraps the SQL and its parameters in a CommandRequestTList, compresses that with
 * Zip.DoZip, and posts it to a URL taken from the connection setup. ExecuteReader fetches rows in
 * pages of 10000 and joins them into one HttpDataReader. When the connection's TransactionFlg is
 * set, ExecuteNonQuery and ExecuteDDL only queue the command on the connection's CommandList and
 * send nothing. Parameters are turned into name, type and string-value triples by SetParameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Net.Http;
using System.Text;
using TalveLio.Common.DaoAdapter.http;
using Newtonsoft.Json;
using TalveLio.Common.Logging;
using System.Net;

namespace TalveLio.Common.DaoAdapter.DaoHttp
{
    /// <summary>
    /// Http通信でDBコマンドを動かす
    /// </summary>
    [DesignerCategory("")]
    public class HttpCommand : DbCommand, ICloneable
    {
        //**********************************************
        //フィールド
        //**********************************************
        // ====== privateフィールド==========
        //DB接続コネクション
        private HttpConnection _con;

        //DBコマンド
        private string _commandtext = "";

        //DBコマンドタイムアウト
        private int _commandtimeout = 20;

        //パラメータ
        private HttpParameterCollection _parameters;

        // レストクライアント
        private static RestClient _restClient;

        //**********************************************
        //コンストラクタ・デストラクタ
        //**********************************************
        public HttpCommand(HttpConnection con)
        {
            _con = con;
            _parameters = new HttpParameterCollection();
            // The client is static, so every HttpCommand shares it, and each new command replaces
            // it with one built from its own connection's ConSetup; all commands then post through
            // the most recently built client.
            _restClient = new RestClient(con.ConSetup, false);
        }

        //**********************************************
        //プロパティ
        //**********************************************
        //プロパティ
        public HttpParameterCollection Parameters => _parameters;
        /// <summary>
        /// ExecuteReader trims this text and strips trailing semicolons before nesting it in a
        /// paging query, while the other execute methods send it unchanged.
        /// </summary>
        public override string CommandText
        {
            get
            {
                return _commandtext;
            }
            set
            {
                _commandtext = value;
            }
        }
        /// <summary>
        /// Defaults to 20 and is only stored and returned here.
        /// </summary>
        public override int CommandTimeout
        {
            get
            {
                return _commandtimeout;
            }
            set
            {
                _commandtimeout = value;
            }
        }

        //プロパティ
        public override CommandType CommandType
        {
            // Both accessors throw, as do those of DesignTimeVisible and UpdatedRowSource below,
            // so callers must not touch these properties.
            set
            {
                throw new NotImplementedException();
            }
            get
            {
                throw new NotImplementedException();
            }
        }
        public override bool DesignTimeVisible
        {
            set
            {
                throw new NotImplementedException();
            }
            get
            {
                throw new NotImplementedException();
            }
        }
        public override UpdateRowSource UpdatedRowSource
        {
            set
            {
                throw new NotImplementedException();
            }
            get
            {
                throw new NotImplementedException();
            }
        }
        protected override DbConnection DbConnection
        {
            set
            {
                // The cast throws InvalidCastException for any connection that is not an
                // HttpConnection.
                _con = (HttpConnection)value;
            }
            get
            {
                return _con;
            }
        }
        protected override DbParameterCollection DbParameterCollection
        {
            get
            {
                // Throws, so the base DbCommand.Parameters property fails; parameters must be
                // added through the Parameters property declared in this class.
                throw new NotImplementedException();
            }
        }
        protected override DbTransaction DbTransaction
        {
            // Throws; grouping work uses the connection's TransactionFlg and CommandList instead
            // of a DbTransaction.
            set
            {
                throw new NotImplementedException();
            }

            get
            {
                throw new NotImplementedException();
            }
        }

        //**********************************************
        //メソッド
        //**********************************************
        public override void Cancel()
        {
            // Cancel is not supported; it throws.
            throw new NotImplementedException();
        }
        /// <summary>
        /// ICloneableの実装：未実装
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 複数レコードを返却する場合
        /// </summary>
        /// <returns></returns>
        public HttpDataReader ExecuteReader()
        {
            // Sends the query page by page and appends every page's unzipped text into one string,
            // then builds a single reader from it.
            try
            {
                //json文字列を作成
                var request = new CommandRequest();
                request.databaseKyokuCd = this._con.DbKyokuCd;
                request.sysazaKyokuCd = this._con.UserKyokuCd;
                request.sysazaUserId = this._con.UserID;
                // The hash is computed by the connection from the same three values sent beside
                // it, so all four must come from one connection state.
                request.hashValue = this._con.CalHashValue(this._con.DbKyokuCd, this._con.UserKyokuCd, this._con.UserID);

                string uri = this._con.ConSetup.GetUrl(this._con.ConSetup.urlExecuteReaderZ, this._con.DomainType);

                string json;
                string result = "";//データを全て格納
                string fieldName = "";
                string fieldType = "";

                CommandRequestTList tlist = new CommandRequestTList();
                // Parameters are built once and reused unchanged for every page request.
                tlist.parameters = SetParameters();

                int offset = 0;
                while(true)
                {
                    // The command is nested as a subquery, which is why GetSqlString removes a
                    // trailing ';'. For example, "SELECT a FROM t;" becomes "SELECT * FROM (SELECT
                    // a FROM t) AS PAGE LIMIT 10000 OFFSET 0".
                    tlist.commandText = string.Format("SELECT * FROM ({0}) AS PAGE LIMIT {1} OFFSET {2}", this.GetSqlString(CommandText), 10000, offset);
                    json = JsonConvert.SerializeObject(tlist);
                    // The inner command JSON is compressed and sent as one field of the outer
                    // request, which is then serialized a second time.
                    request.sqlCommand = Zip.DoZip(json);
                    json = JsonConvert.SerializeObject(request);
                    HttpContent c = new StringContent(json, Encoding.UTF8, "application/json");
                    // Reading .Result blocks the calling thread until the response arrives.
                    var task = HttpCommand._restClient.Client.PostAsync(uri, c);

                    CommandResponse res = JsonConvert.DeserializeObject<CommandResponse>(task.Result.Content.ReadAsStringAsync().Result);
                    // When the body cannot be read as a CommandResponse, the raw response's
                    // ToString supplies the error message instead.
                    if (task.Result.StatusCode != System.Net.HttpStatusCode.OK)
                    {
                        string msg = res == null ? task.Result.ToString() : res.msg;
                        throw new Exception("ExecuteReaderの実行に失敗しました。" + msg);
                    }

                    // Each page's compressed result is unzipped and appended as text, and
                    // HttpDataReader parses the combined text.
                    result += Zip.DoUnZip(res.data.result);

                    // Field names and types are overwritten on every page, so the values from the
                    // last page reach the reader.
                    fieldName = res.data.fieldName;
                    fieldType = res.data.fieldType;

                    // A short page ends the loop. With 25000 rows the offsets are 0, 10000 and
                    // 20000, and the third page returns 5000. With exactly 20000 rows a third
                    // request returns a count of 0.
                    if (res.data.count < 10000)
                    {
                        break;
                    }
                    offset += 10000;
                }

                //リーダー作る
                var retvar = new HttpDataReader(fieldName, fieldType, result);

                //リターン
                return retvar;
            }
            catch (Exception exc)
            {
                // Any failure is rethrown with the same message and the original kept as the inner
                // exception.
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// ';'を削除
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private string GetSqlString(string sql)
        {
            // Surrounding whitespace goes first so the semicolon is at the end: "SELECT 1; "
            // becomes "SELECT 1".
            return sql.Trim().TrimEnd(';');
        }

        /// <summary>
        /// 複数レコードを返却する場合:動作は同じである
        /// </summary>
        /// <param name="behavior"></param>
        /// <returns></returns>
        public HttpDataReader ExecuteReader(CommandBehavior behavior)
        {
            // The behavior argument is ignored.
            return this.ExecuteReader();
        }
        public override object ExecuteScalar()
        {
            // Sends the SQL once, untrimmed and without paging, and returns the result field of
            // the response.
            try
            {
                //json文字列を作成
                var request = new CommandRequest();
                request.databaseKyokuCd = this._con.DbKyokuCd;
                request.sysazaKyokuCd = this._con.UserKyokuCd;
                request.sysazaUserId = this._con.UserID;
                request.hashValue = this._con.CalHashValue(this._con.DbKyokuCd, this._con.UserKyokuCd, this._con.UserID);

                CommandRequestTList tlist = new CommandRequestTList();
                tlist.commandText = CommandText;
                tlist.parameters = SetParameters();
                var json = JsonConvert.SerializeObject(tlist);
                request.sqlCommand = Zip.DoZip(json);
                json = JsonConvert.SerializeObject(request);

                HttpContent content = new StringContent(json, Encoding.UTF8, "application/json");
                string uri = this._con.ConSetup.GetUrl(this._con.ConSetup.urlExecuteScalar, this._con.DomainType);
                var task = HttpCommand._restClient.Client.PostAsync(uri, content);

                CommandResponse res = JsonConvert.DeserializeObject<CommandResponse>(task.Result.Content.ReadAsStringAsync().Result);
                if (task.Result.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    string msg = res == null ? task.Result.ToString() : res.msg;
                    throw new Exception("ExecuteScalerの実行に失敗しました。" + msg);
                }

                // A null result is turned into an empty string, so callers never get null from
                // this method.
                if (res.data.result == null)
                {
                    return "";
                }

                // The value is returned as the response string and is not converted to any column
                // type.
                return res.data.result;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// 通常のExecuteNonQuery
        /// </summary>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public override int ExecuteNonQuery()
        {
            try
            {
                // In transaction mode the command is only queued on the connection with its
                // parameters already built, and 0 is returned because nothing has run yet.
                if (this._con.TransactionFlg)
                {
                    // リストに追加するだけ
                    CommandRequestTList t = new CommandRequestTList();
                    t.commandText = CommandText;
                    t.parameters = SetParameters();
                    this._con.CommandList.Add(t);
                    return 0;
                }
                //json文字列を作成
                var request = new CommandRequest();
                request.databaseKyokuCd = this._con.DbKyokuCd;
                request.sysazaKyokuCd = this._con.UserKyokuCd;
                request.sysazaUserId = this._con.UserID;
                request.hashValue = this._con.CalHashValue(this._con.DbKyokuCd, this._con.UserKyokuCd, this._con.UserID);

                CommandRequestTList t_ = new CommandRequestTList();
                t_.commandText = CommandText;
                t_.parameters = SetParameters();
                string _tListJson = JsonConvert.SerializeObject(t_);
                request.sqlCommand = Zip.DoZip(_tListJson);

                string json = JsonConvert.SerializeObject(request);

                HttpContent c = new StringContent(json, Encoding.UTF8, "application/json");
                string uri = this._con.ConSetup.GetUrl(this._con.ConSetup.urlExecuteNonQuery, this._con.DomainType);

                var task = HttpCommand._restClient.Client.PostAsync(uri, c);

                //レスポンスを受け取る
                task.Wait();
                // The explicit Wait calls block the thread just as reading .Result does in the
                // other methods.
                var task2 = task.Result.Content.ReadAsStringAsync();
                task2.Wait();
                CommandResponse res = JsonConvert.DeserializeObject<CommandResponse>(task2.Result);
                if (task.Result.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    string msg = res == null ? task.Result.ToString() : res.msg;
                    throw new Exception("ExecuteNonQueryの実行に失敗しました。" + msg);
                }

                // The server's result is parsed as the affected-row count; non-numeric text makes
                // int.Parse throw, which the catch below rewraps.
                return int.Parse(res.data.result);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// DDL発行
        /// </summary>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public int ExecuteDDL()
        {
            try
            {
                // Queues in transaction mode exactly as ExecuteNonQuery does.
                if (this._con.TransactionFlg)
                {
                    // リストに追加するだけ
                    CommandRequestTList t = new CommandRequestTList();
                    t.commandText = CommandText;
                    t.parameters = SetParameters();
                    this._con.CommandList.Add(t);
                    return 0;
                }
                //json文字列を作成
                var request = new CommandRequest();
                request.databaseKyokuCd = this._con.DbKyokuCd;
                request.sysazaKyokuCd = this._con.UserKyokuCd;
                request.sysazaUserId = this._con.UserID;
                request.hashValue = this._con.CalHashValue(this._con.DbKyokuCd, this._con.UserKyokuCd, this._con.UserID);

                CommandRequestTList t_ = new CommandRequestTList();
                t_.commandText = CommandText;
                t_.parameters = SetParameters();
                string _tListJson = JsonConvert.SerializeObject(t_);
                request.sqlCommand = Zip.DoZip(_tListJson);

                string json = JsonConvert.SerializeObject(request);

                HttpContent c = new StringContent(json, Encoding.UTF8, "application/json");
                // The only difference from ExecuteNonQuery is the target URL, urlExecuteDDL.
                string uri = this._con.ConSetup.GetUrl(this._con.ConSetup.urlExecuteDDL, this._con.DomainType);

                var task = HttpCommand._restClient.Client.PostAsync(uri, c);

                //レスポンスを受け取る
                CommandResponse res = JsonConvert.DeserializeObject<CommandResponse>(task.Result.Content.ReadAsStringAsync().Result);
                if (task.Result.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    string msg = res == null ? task.Result.ToString() : res.msg;
                    throw new Exception("ExecuteDDLの実行に失敗しました。" + msg);
                }

                // As in ExecuteNonQuery, the result must be numeric text.
                return int.Parse(res.data.result);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// パラメータ作成
        /// </summary>
        /// <returns></returns>
        private List<Parameter> SetParameters()
        {
            try
            {
                string type = "";
                string name = "";
                string value = "";

                var retlist = new List<Parameter>();
                // Parameters are sent longest name first: "@id10", "@id2" and "@id" are ordered in
                // that sequence whatever order they were added in.
                foreach (var param in this.Parameters.OrderByDescending(p => p.ParameterName.Length))
                {
                    // The type is sent as the full runtime type name, such as "System.Int32".
                    type = param.Value.GetType().ToString();
                    name = param.ParameterName;
                    // A null Value makes GetType throw a NullReferenceException here, which the
                    // catch below rewraps.
                    if (param.Value.GetType() == typeof(byte[]))
                    {
                        // Byte arrays travel as Base64 text.
                        value = Convert.ToBase64String((byte[])param.Value);
                    }
                    else if(param.Value.GetType() == typeof(DateTime))
                    {
                        // DateTime values are formatted to whole seconds, so milliseconds are
                        // dropped.
                        value = ((DateTime)param.Value).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        // All other values use their own ToString.
                        value = param.Value.ToString();
                    }
                    retlist.Add(new Parameter { type = type, name = name, value = value });
                }
                return retlist;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Prepare is not supported; it throws.
        /// </summary>
        public override void Prepare()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Parameters cannot be created through the base class; this throws.
        /// </summary>
        protected override DbParameter CreateDbParameter()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws, so calling ExecuteReader through a DbCommand reference fails; only the
        /// ExecuteReader declared in this class works.
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            throw new NotImplementedException();
        }
    }
}
