/*
 * Holds the identity and endpoint settings that every HttpCommand request reads, and checks that
 * the HTTP database service can be reached. Open posts a fixed SELECT to the paged-read endpoint
 * and sets State to Open only after an HTTP 200. Commands come from CreateCommand and read
 * DbKyokuCd, UserKyokuCd, UserID, ConSetup and CalHashValue for each request. While TransactionFlg
 * is true they append to CommandList instead of executing. ExecuteTransaction sends that list as
 * one compressed batch, polls a status endpoint until the server reports completion, then clears
 * the list, resets the flag and deletes the server-side status. RollbackTransaction only clears
 * locally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using TalveLio.Common.DaoAdapter.http;
using TalveLio.Common.Logging;
using System.Security.Cryptography;
using System.Net;


namespace TalveLio.Common.DaoAdapter.DaoHttp
{
    /// <summary>
    /// Http通信でDBに接続する
    /// </summary>
    [DesignerCategory("")]
    public class HttpConnection : DbConnection, ICloneable
    {
        //**********************************************
        //フィールド
        //**********************************************
        // ====== privateフィールド==========
        //コネクションの状態
        private ConnectionState _state = ConnectionState.Broken;

        //接続タイプ
        private int _connecttype;

        //接続先ドメイン
        private int _domaintype;

        //接続で使用するので
        private string _dbkyokucd = "";
        private string _userkyokucd = "";
        private string _userid = "";

        //HttpObjectを生成するために使用する
        private ConnectionSetup _consetup = null;

        //httptster
        private RestClient _client;

        // レストクライアント
        private static RestClient _restClient;

        //ロガー
        private LogService logging = LogService.GetInstance();

        /// <summary>
        /// Holds commands queued by HttpCommand.ExecuteNonQuery and ExecuteDDL while _tran is true,
        /// in call order. ExecuteTransaction and RollbackTransaction empty it.
        /// </summary>
        private List<CommandRequestTList> _commands = new List<CommandRequestTList>();
        private bool _tran = false;

        public List<CommandRequestTList> CommandList { get => _commands; set => _commands = value; }
        /// <summary>
        /// Nothing in this class sets the flag to true; callers turn it on before queuing.
        /// ExecuteTransaction, including its early return, and RollbackTransaction both turn it
        /// off.
        /// </summary>
        public bool TransactionFlg { get => _tran; set => _tran = value; }

        //**********************************************
        //コンストラクタ・デストラクタ
        //**********************************************
        //引数無しコンストラクタ
        public HttpConnection()
        {
        }

        //**********************************************
        //プロパティ
        //**********************************************
        //プロパティ
        public override string ConnectionString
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
        public override string Database => throw new NotImplementedException();
        public override string DataSource => throw new NotImplementedException();
        public override string ServerVersion => throw new NotImplementedException();
        /// <summary>
        /// State starts as Broken, not Closed, and becomes Open only after Open succeeds. Close
        /// sets Closed without contacting the server.
        /// </summary>
        public override ConnectionState State => this._state;
        public RestClient Client { get { return this._client; } }
        public int CommandTimeout { get; }

        /// <summary>
        /// 接続モードの切替
        /// </summary>
        public int ConnectType
        {
            get { return this._connecttype; }
            set { this._connecttype = value; }
        }
        /// <summary>
        /// Passed to ConSetup.GetUrl on every request, together with the endpoint name, to build
        /// the target URL.
        /// </summary>
        public int DomainType
        {
            get { return this._domaintype; }
            set { this._domaintype = value; }
        }
        public string DbKyokuCd
        {
            get { return this._dbkyokucd; }
            set { this._dbkyokucd = value; }
        }
        public string UserKyokuCd
        {
            get { return this._userkyokucd; }
            set { this._userkyokucd = value; }
        }
        public string UserID
        {
            get { return this._userid; }
            set { this._userid = value; }
        }
        /// <summary>
        /// Must be set before Open and before any command executes, because URL building and
        /// CalHashValue both read it.
        /// </summary>
        public ConnectionSetup ConSetup
        {
            get { return this._consetup; }
            set { this._consetup = value; }
        }

        //**********************************************
        //メソッド
        //**********************************************
        public override void ChangeDatabase(string databaseName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 切断
        /// </summary>
        public override void Close()
        {
            this._state = ConnectionState.Closed;
        }

        /// <summary>
        /// ハッシュ値を計算
        /// </summary>
        /// <param name="dbkyokucd"></param>
        /// <param name="kyokucd"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public string CalHashValue(string dbkyokucd, string kyokucd, string userid)
        {
            // Appends ConSetup.hashkey to the three identity values, so a null ConSetup throws
            // NullReferenceException here.
            return this.CalHashValue(dbkyokucd, kyokucd, userid, this._consetup.hashkey);
        }
        /// <summary>
        /// ハッシュ値を計算
        /// </summary>
        /// <param name="dbkyokucd"></param>
        /// <param name="kyokucd"></param>
        /// <param name="userid"></param>
        /// <param name="hashkey"></param>
        /// <returns></returns>
        public string CalHashValue(string dbkyokucd, string kyokucd, string userid, string hashkey)
        {
            try
            {
                // The parts are joined with no separator in this order: dbkyokucd, kyokucd,
                // userid, hashkey. A null part adds nothing, because C# string concatenation
                // treats null as empty.
                string val = dbkyokucd + kyokucd + userid + hashkey;
                return CalHashValue(val);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// ハッシュ値を計算
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string CalHashValue(string value)
        {
            try
            {
                // Returns 64 lowercase hex characters: the 32-byte SHA-256 digest of the UTF-8
                // bytes, with two "x2" digits per byte.
                byte[] b_val = Encoding.UTF8.GetBytes(value);

                // ハッシュ値を計算
                SHA256Managed sha256 = new SHA256Managed();
                byte[] hashBytes = sha256.ComputeHash(b_val);

                StringBuilder hashValue = new StringBuilder();

                foreach (byte b in hashBytes)
                {
                    hashValue.Append(b.ToString("x2"));
                }

                return hashValue.ToString();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// メインの処理:通常
        /// </summary>
        /// <exception cref="Exception"></exception>
        /// <exception cref="IOException"></exception>
        public override void Open()
        {
            try
            {
                // 通信できるか確認
                _restClient = new RestClient(this._consetup, true);

                CommandRequest request = new CommandRequest();
                request.databaseKyokuCd = this.DbKyokuCd;
                request.sysazaKyokuCd = this.UserKyokuCd;
                request.sysazaUserId = this.UserID;
                request.hashValue = this.CalHashValue(this.DbKyokuCd, this.UserKyokuCd, this.UserID);
                // A fixed probe query sent with no parameters. Open succeeds or fails on the HTTP
                // status, and the returned rows are not kept.
                var t = new CommandRequestTList()
                {
                    commandText = "SELECT * FROM sys.mng_smt_kyoku;",
                    parameters = new List<Parameter>()
                };
                var tjson = JsonConvert.SerializeObject(t);
                request.sqlCommand = Zip.DoZip(tjson);
                string json = JsonConvert.SerializeObject(request);
                HttpContent content = new StringContent(json, Encoding.UTF8, "application/json");
                string uri = this._consetup.GetUrl(this._consetup.urlExecuteReaderZ, this.DomainType);
                // Blocking on .Result means a network failure arrives as an AggregateException and
                // is handled by the general catch below.
                var task = _restClient.Client.PostAsync(uri, content);

                // 接続できなければエラー
                if (task.Result == null)
                {
                    throw new Exception("サーバーに接続できませんでした。");
                }

                // レスポンスの状態チェック
                if (task.Result.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception("サーバーに接続できませんでした。" + task.Result.ToString());
                }

                // リターン
                CommandResponse res = JsonConvert.DeserializeObject<CommandResponse>(task.Result.Content.ReadAsStringAsync().Result);
                // Only a 200 response whose body deserializes reaches this line. Any exception
                // leaves _state at its previous value.
                this._state = ConnectionState.Open;
            }
            catch (IOException e)
            {
                // IOException skips the message flattening below and is rethrown as is.
                throw e;
            }
            catch (Exception e)
            {
                // Flattens the exception chain into one message, outermost first. For example, an
                // AggregateException wrapping an HttpRequestException wrapping a socket error
                // gives three lines, one per message.
                string msg = e.Message;
                Exception inner = e.InnerException;

                while (inner != null)
                {
                    msg += Environment.NewLine + inner.Message;
                    inner = inner.InnerException;
                }

                throw new Exception(msg, e);
            }
        }

        /// <summary>
        /// コマンドを作成
        /// </summary>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public HttpCommand CreateCommand()
        {
            try
            {
                // Each new command also rebuilds the static RestClient inside HttpCommand.
                return new HttpCommand(this);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // Returns a new HttpTransaction. This class changes neither TransactionFlg nor
            // CommandList here.
            return new HttpTransaction();
        }
        protected override DbCommand CreateDbCommand()
        {
            try
            {
                return new HttpCommand(this);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        object ICloneable.Clone()
        {
            throw new NotImplementedException();
        }

        public void ExecuteTransaction()
        {
            string _tListJson = "";
            string transactionId = "";
            try
            {
                // An empty queue returns at once without any request. The finally block still
                // runs, so TransactionFlg is reset to false.
                if (this._commands.Count == 0)
                {
                    return;
                }

                // 通信できるか確認
                _restClient = new RestClient(this._consetup, true);

                CommandRequestT request = new CommandRequestT();
                request.databaseKyokuCd = this.DbKyokuCd;
                request.sysazaKyokuCd = this.UserKyokuCd;
                request.sysazaUserId = this.UserID;
                request.hashValue = this.CalHashValue(this.DbKyokuCd, this.UserKyokuCd, this.UserID);
                // All queued commands go into one CommandRequestTCommands and are compressed as a
                // unit into sqlCommands, keeping the order in which they were queued.
                var t = new CommandRequestTCommands()
                {
                    sqlCommands = this._commands
                };
                _tListJson = JsonConvert.SerializeObject(t);
                request.sqlCommands = Zip.DoZip(_tListJson);

                string json = JsonConvert.SerializeObject(request);
                HttpContent content = new StringContent(json, Encoding.UTF8, "application/json");
                // The batch endpoint replies with a transaction id rather than results, and the
                // batch outcome is only known by polling it in WaitTransaction.
                string uri = this.ConSetup.GetUrl(this.ConSetup.urlExecuteNonQueryT, this.DomainType);
                var task = _restClient.Client.PostAsync(uri, content);

                // リターン
                CommandResponseT res = JsonConvert.DeserializeObject<CommandResponseT>(task.Result.Content.ReadAsStringAsync().Result);
                if (task.Result.StatusCode != HttpStatusCode.OK)
                {
                    string msg = res == null ? task.Result.ToString() : res.msg;
                    throw new Exception("ExecuteNonQueryTの実行に失敗しました。" + msg);
                }

                transactionId = res.data.transactionid;

                // 準備ができるまで待つ
                this.WaitTransaction(transactionId);

                return;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                // Runs on success, on failure and on the early return. The queue is cleared and
                // the flag reset in every case, so CommandList no longer holds a failed batch. The
                // status is deleted only when an id was received. If that delete throws, its
                // exception replaces any exception already in flight.
                this._commands.Clear();
                this._commands.TrimExcess();
                this.TransactionFlg = false;
                if (transactionId != "")
                {
                    this.DeleteTransactionStatus(transactionId);
                }
            }
        }

        private bool WaitTransaction(string transactionid)
        {
            string json = "";
            try
            {
                CommandRequestTransApi request = new CommandRequestTransApi();
                request.databaseKyokuCd = this.DbKyokuCd;
                request.sysazaKyokuCd = this.UserKyokuCd;
                request.sysazaUserId = this.UserID;
                request.transactionId = transactionid;
                request.hashValue = this.CalHashValue(this.DbKyokuCd, this.UserKyokuCd, this.UserID);
                json = JsonConvert.SerializeObject(request);

                string uri = this.ConSetup.GetUrl(this.ConSetup.urlTransRef, this.DomainType);
                // Timing: a 500 ms first wait, then up to 600 polls, each followed by a 3000 ms
                // sleep. That is roughly 1800 seconds plus request time before the timeout
                // exception.
                Thread.Sleep(500);
                for (int i = 0; i < 600; i++)
                {
                    // The same JSON is reposted on every poll, wrapped in a new StringContent each
                    // time.
                    HttpContent content = new StringContent(json, Encoding.UTF8, "application/json");
                    var task = _restClient.Client.PostAsync(uri, content);

                    // リターン
                    CommandResponseTransApi res = JsonConvert.DeserializeObject<CommandResponseTransApi>(task.Result.Content.ReadAsStringAsync().Result);
                    if (task.Result.StatusCode != HttpStatusCode.OK)
                    {
                        string msg = res == null ? task.Result.ToString() : res.msg;
                        throw new Exception("transactions/refの実行に失敗しました。" + msg);
                    }

                    // STAT_NG and STAT_TIMEOUT throw with the top-level status and msg, and
                    // STAT_OK returns true. STAT_WAIT and STAT_START fall through to the sleep,
                    // and since the switch has no default, any other status value keeps polling
                    // too.
                    switch (res.data.status)
                    {
                        case CommandRequestTransApi.TransactionStatus.STAT_NG:
                        case CommandRequestTransApi.TransactionStatus.STAT_TIMEOUT:
                            throw new Exception(string.Format("status:{0},{1}", res.status, res.msg));
                        case CommandRequestTransApi.TransactionStatus.STAT_OK:
                            // サーバー側で処理が終了した判断
                            return true;
                        case CommandRequestTransApi.TransactionStatus.STAT_WAIT:
                        case CommandRequestTransApi.TransactionStatus.STAT_START:
                            break;
                    }
                    Thread.Sleep(3000);
                }

                throw new Exception("所定の時間を過ぎましたが処理が終了しませんでした。サーバーに問題が発生している可能性があります。");
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// トランザクションとステータスを削除
        /// </summary>
        /// <param name="transactionid"></param>
        /// <exception cref="Exception"></exception>
        private void DeleteTransactionStatus(string transactionid)
        {
            // Called from ExecuteTransaction's finally block and uses the static client that
            // ExecuteTransaction created. The response body is only read for its msg when the
            // status is not 200.
            try
            {
                CommandRequestTransApi request = new CommandRequestTransApi();
                request.databaseKyokuCd = this.DbKyokuCd;
                request.sysazaKyokuCd = this.UserKyokuCd;
                request.sysazaUserId = this.UserID;
                request.transactionId = transactionid;
                request.hashValue = this.CalHashValue(this.DbKyokuCd, this.UserKyokuCd, this.UserID);
                var json = JsonConvert.SerializeObject(request);

                HttpContent c = new StringContent(json, Encoding.UTF8, "application/json");
                string uri = this.ConSetup.GetUrl(this.ConSetup.urlTransDel, this.DomainType);

                var task = _restClient.Client.PostAsync(uri, c);

                CommandResponse res = JsonConvert.DeserializeObject<CommandResponse>(task.Result.Content.ReadAsStringAsync().Result);

                if (task.Result.StatusCode != HttpStatusCode.OK)
                {
                    string msg = res == null ? task.Result.ToString() : res.msg;
                    throw new Exception("transactions/delの実行に失敗しました。" + msg);
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// トランザクション:ロールバック
        /// </summary>
        /// <exception cref="Exception"></exception>
        public void RollbackTransaction()
        {
            try
            {
                // Only discards the local queue. Queued commands were never sent, so the server is
                // not contacted.
                this._commands.Clear();
                this._commands.TrimExcess();
                this.TransactionFlg = false;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// デバック
        /// </summary>
        /// <param name="request"></param>
        public void DebugCommandRequest(CommandRequest request)
        {
            // Writes the identity fields and the compressed sqlCommand to the console with no
            // separator between fields; the hash value is not printed.
            StringBuilder buf = new StringBuilder();
            buf.Append(DateTime.Now.ToString());
            buf.Append("DbKyokuCd:" + request.databaseKyokuCd);
            buf.Append("UserKyokuCd:" + request.sysazaKyokuCd);
            buf.Append("UserId:" + request.sysazaUserId);
            buf.Append("SqlCommand:" + request.sqlCommand);
            Console.WriteLine(buf.ToString());
        }
        /// <summary>
        /// デバック
        /// </summary>
        /// <param name="request"></param>
        public void DebugCommandRequest(CommandRequestT request)
        {
            // This batch variant prints only the identity fields, not the queued commands.
            StringBuilder buf = new StringBuilder();
            buf.Append(DateTime.Now.ToString());
            buf.Append("DbKyokuCd:" + request.databaseKyokuCd);
            buf.Append("UserKyokuCd:" + request.sysazaKyokuCd);
            buf.Append("UserId:" + request.sysazaUserId);
            Console.WriteLine(buf.ToString());
        }
    }
}
