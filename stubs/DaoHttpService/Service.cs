// Stand-in for the remote HTTP DAO web service (see Program.cs): its endpoints, written from what the client sends
// and reads (DaoAdapter.DaoHttp HttpCommand, HttpConnection). Every answer is
// JSON in the client's response classes; a failure is a non-200 status with {status: "NG", msg}.
// - every request: hashValue = lower-case hex SHA-256 of databaseKyokuCd + sysazaKyokuCd + sysazaUserId + hashkey
//   (else 401); sqlCommand(s) = Zip.DoZip(JSON), i.e. Base64 of gzipped UTF-8.
// - parameters: each ":" + name in the SQL becomes an Npgsql parameter, its value parsed from the .NET type name
//   (Base64 for System.Byte[], "yyyy-MM-dd HH:mm:ss" for System.DateTime, System.DBNull for NULL).
// - reader: data.fieldName and data.fieldType are JSON arrays (column names, .NET type names of the values as sent:
//   System.String for bytea, which travels as Base64), data.result is
//   Zip.DoZip of the rows, one JSON array of strings per row ending in "\n" (null for NULL, Base64 for bytea,
//   invariant culture), data.count the number of rows.
// - scalar: data.result = the value as a string (the same text as a reader cell); non-query and DDL: data.result
//   = the affected row count.
// - transactions: executeNonQueryT runs its batch in one PostgreSQL transaction in the background and answers its
//   id; transactions/ref answers STAT_START until the batch is done, then STAT_OK or STAT_NG with the error;
//   transactions/del forgets it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Npgsql;
using TalveLio.Common.DaoAdapter.DaoHttp;
using Status = TalveLio.Common.DaoAdapter.DaoHttp.CommandRequestTransApi.TransactionStatus;

namespace DaoHttpService
{
    public class Service
    {
        private readonly ConnectionSetup _setup;
        private readonly string _db;
        private readonly ConcurrentDictionary<string, CommandResponseTransApi> _batches = new ConcurrentDictionary<string, CommandResponseTransApi>();

        public Service(ConnectionSetup setup, string db)
        {
            _setup = setup;
            _db = db;
        }

        /// <summary>The table the client's connectivity probe reads (HttpConnection.Open).</summary>
        public void Prepare()
        {
            using (var con = Open())
            using (var cmd = new NpgsqlCommand("CREATE TABLE IF NOT EXISTS sys.mng_smt_kyoku (KyokuCd char(2) PRIMARY KEY, KyokuMei varchar(40))", con))
            {
                cmd.ExecuteNonQuery();
            }
        }

        public void Handle(HttpListenerContext context)
        {
            int code = 200;
            object answer;
            try
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                answer = Answer(context.Request.Url.AbsolutePath.Trim('/'), body);
            }
            catch (HashException e)
            {
                code = 401;
                answer = new CommandResponse { status = "NG", msg = e.Message };
            }
            catch (Exception e)
            {
                code = 500;
                answer = new CommandResponse { status = "NG", msg = e.Message };
            }
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer, new StringEnumConverter()));
                context.Response.StatusCode = code;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("DaoHttpService: " + e.Message);
            }
        }

        private object Answer(string path, string body)
        {
            if (path == _setup.urlExecuteReaderZ.Trim('/')) return Run(body, Reader);
            if (path == _setup.urlExecuteScalar.Trim('/')) return Run(body, cmd => new CommandResponse.ResponseData { result = Text(cmd.ExecuteScalar()) });
            if (path == _setup.urlExecuteNonQuery.Trim('/') || path == _setup.urlExecuteDDL.Trim('/'))
            {
                return Run(body, cmd => new CommandResponse.ResponseData { result = cmd.ExecuteNonQuery().ToString(CultureInfo.InvariantCulture) });
            }
            if (path == _setup.urlExecuteNonQueryT.Trim('/')) return Batch(JsonConvert.DeserializeObject<CommandRequestT>(body));
            if (path == _setup.urlTransRef.Trim('/')) return BatchStatus(JsonConvert.DeserializeObject<CommandRequestTransApi>(body));
            if (path == _setup.urlTransDel.Trim('/'))
            {
                var request = JsonConvert.DeserializeObject<CommandRequestTransApi>(body);
                CheckHash(request.databaseKyokuCd, request.sysazaKyokuCd, request.sysazaUserId, request.hashValue);
                _batches.TryRemove(request.transactionId ?? "", out _);
                return new CommandResponse { status = "OK", msg = "" };
            }
            throw new InvalidOperationException("no such service: /" + path);
        }

        private void CheckHash(string dbKyokuCd, string kyokuCd, string userId, string hashValue)
        {
            using (var sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(dbKyokuCd + kyokuCd + userId + _setup.hashkey));
                if (!string.Equals(string.Concat(hash.Select(b => b.ToString("x2"))), hashValue, StringComparison.Ordinal))
                {
                    throw new HashException();
                }
            }
        }

        private NpgsqlConnection Open()
        {
            var con = new NpgsqlConnection(_db);
            con.Open();
            return con;
        }

        private CommandResponse Run(string body, Func<NpgsqlCommand, CommandResponse.ResponseData> execute)
        {
            var request = JsonConvert.DeserializeObject<CommandRequest>(body);
            CheckHash(request.databaseKyokuCd, request.sysazaKyokuCd, request.sysazaUserId, request.hashValue);
            var sql = JsonConvert.DeserializeObject<CommandRequestTList>(Zip.DoUnZip(request.sqlCommand));
            using (var con = Open())
            using (var cmd = Command(con, sql))
            {
                return new CommandResponse { status = "OK", msg = "", data = execute(cmd) };
            }
        }

        private static NpgsqlCommand Command(NpgsqlConnection con, CommandRequestTList sql)
        {
            var cmd = new NpgsqlCommand { Connection = con };
            string text = sql.commandText;
            int i = 0;
            foreach (var p in sql.parameters ?? new List<Parameter>())
            {
                string name = "@p" + i++;
                text = text.Replace(":" + p.name, name);
                cmd.Parameters.AddWithValue(name, Value(p));
            }
            cmd.CommandText = text;
            return cmd;
        }

        private static object Value(Parameter p)
        {
            switch (p.type)
            {
                case "System.DBNull": return DBNull.Value;
                case "System.Byte[]": return Convert.FromBase64String(p.value);
                case "System.DateTime": return DateTime.ParseExact(p.value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            Type type = Type.GetType(p.type);
            return type == null || type == typeof(string) ? p.value : Convert.ChangeType(p.value, type, CultureInfo.InvariantCulture);
        }

        private static string Text(object value)
        {
            if (value == null || value is DBNull) return null;
            if (value is byte[] bytes) return Convert.ToBase64String(bytes);
            if (value is DateTime date) return date.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
            return value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        private static CommandResponse.ResponseData Reader(NpgsqlCommand cmd)
        {
            using (var rdr = cmd.ExecuteReader())
            {
                var rows = new StringBuilder();
                int count = 0;
                while (rdr.Read())
                {
                    var row = new string[rdr.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                    {
                        row[i] = Text(rdr.GetValue(i));
                    }
                    rows.Append(JsonConvert.SerializeObject(row)).Append('\n');
                    count++;
                }
                var names = Enumerable.Range(0, rdr.FieldCount).Select(rdr.GetName);
                var types = Enumerable.Range(0, rdr.FieldCount).Select(i => rdr.GetFieldType(i) == typeof(byte[]) ? "System.String" : rdr.GetFieldType(i).FullName);
                return new CommandResponse.ResponseData
                {
                    result = Zip.DoZip(rows.ToString()),
                    fieldName = JsonConvert.SerializeObject(names),
                    fieldType = JsonConvert.SerializeObject(types),
                    count = count
                };
            }
        }

        private CommandResponseT Batch(CommandRequestT request)
        {
            CheckHash(request.databaseKyokuCd, request.sysazaKyokuCd, request.sysazaUserId, request.hashValue);
            var commands = JsonConvert.DeserializeObject<CommandRequestTCommands>(Zip.DoUnZip(request.sqlCommands)).sqlCommands;
            string id = Guid.NewGuid().ToString("N");
            var state = new CommandResponseTransApi { status = Status.STAT_START.ToString(), msg = "", data = new CommandResponseTransApi.ResponseData { status = Status.STAT_START } };
            _batches[id] = state;
            Task.Run(() =>
            {
                try
                {
                    using (var con = Open())
                    using (var tran = con.BeginTransaction())
                    {
                        foreach (var sql in commands)
                        {
                            using (var cmd = Command(con, sql))
                            {
                                cmd.Transaction = tran;
                                cmd.ExecuteNonQuery();
                            }
                        }
                        tran.Commit();
                    }
                    Finish(state, Status.STAT_OK, "");
                }
                catch (Exception e)
                {
                    Finish(state, Status.STAT_NG, e.Message);
                }
            });
            return new CommandResponseT { status = "OK", msg = "", data = new CommandResponseT.ResponseData { transactionid = id } };
        }

        private static void Finish(CommandResponseTransApi state, Status status, string msg)
        {
            state.msg = msg;
            state.status = status.ToString();
            state.data.status = status;
        }

        private CommandResponseTransApi BatchStatus(CommandRequestTransApi request)
        {
            CheckHash(request.databaseKyokuCd, request.sysazaKyokuCd, request.sysazaUserId, request.hashValue);
            if (!_batches.TryGetValue(request.transactionId ?? "", out var state))
            {
                throw new InvalidOperationException("no such transaction: " + request.transactionId);
            }
            return state;
        }

        private class HashException : Exception
        {
            public HashException() : base("hashValue does not match") { }
        }
    }
}
