/*
 * Declares the JSON shapes exchanged with the HTTP data service, one class per request or
 * response. A single statement travels as CommandRequest, whose sqlCommand is the compressed text
 * of one CommandRequestTList. A transaction travels as CommandRequestT with a compressed
 * CommandRequestTCommands and is answered by CommandResponseT with a transaction id.
 * CommandRequestTransApi then quotes that id to query or delete the server-side transaction.
 * Serialization goes by field name, so renaming any member changes the JSON.
 */
using System.Collections.Generic;

namespace TalveLio.Common.DaoAdapter.DaoHttp
{
    // Http通信で送受信するJSONの型（メンバ名はJSONの名前）

    /// <summary>SQLの要求（sqlCommand = Zip.DoZip(CommandRequestTListのJSON)）</summary>
    public class CommandRequest
    {
        /// <summary>
        /// The four identity fields plus hashValue are repeated in every request type; only the
        /// payload field differs.
        /// </summary>
        public string databaseKyokuCd, sysazaKyokuCd, sysazaUserId, hashValue, sqlCommand;
    }

    /// <summary>トランザクションの要求（sqlCommands = Zip.DoZip(CommandRequestTCommandsのJSON)）</summary>
    public class CommandRequestT
    {
        /// <summary>
        /// sqlCommands here is one compressed string, not a list; the list lives inside it as
        /// CommandRequestTCommands.
        /// </summary>
        public string databaseKyokuCd, sysazaKyokuCd, sysazaUserId, hashValue, sqlCommands;
    }

    /// <summary>SQL文とパラメータ</summary>
    public class CommandRequestTList
    {
        public string commandText;
        /// <summary>
        /// Each entry is sent as text: type names the .NET type and value holds the string form.
        /// </summary>
        public List<Parameter> parameters;
    }

    /// <summary>トランザクションで実行するSQLのリスト</summary>
    public class CommandRequestTCommands
    {
        public List<CommandRequestTList> sqlCommands;
    }

    /// <summary>トランザクションの状態の参照・削除の要求</summary>
    public class CommandRequestTransApi
    {
        /// <summary>
        /// transactionId carries the transactionid returned in CommandResponseT.ResponseData; the
        /// two JSON names differ in letter case.
        /// </summary>
        public string databaseKyokuCd, sysazaKyokuCd, sysazaUserId, transactionId, hashValue;

        /// <summary>サーバー側のトランザクションの状態</summary>
        public enum TransactionStatus { STAT_NG, STAT_TIMEOUT, STAT_OK, STAT_WAIT, STAT_START }
    }

    /// <summary>パラメータ（type：.NETの型名、value：byte[]はBase64、DateTimeはyyyy-MM-dd HH:mm:ss）</summary>
    public class Parameter
    {
        /// <summary>
        /// All three are strings, so every value, numbers and dates included, is formatted as text
        /// before sending.
        /// </summary>
        public string type, name, value;
    }

    /// <summary>SQLの応答（result：ExecuteReaderではZip.DoZip(行)、それ以外は値の文字列）</summary>
    public class CommandResponse
    {
        public string status, msg;
        public ResponseData data;

        public class ResponseData
        {
            /// <summary>
            /// fieldName and fieldType are JSON arrays in text form and go together with result
            /// into HttpDataReader.
            /// </summary>
            public string result, fieldName, fieldType;
            public int count;
        }
    }

    /// <summary>トランザクションの応答</summary>
    public class CommandResponseT
    {
        public string status, msg;
        public ResponseData data;

        public class ResponseData
        {
            public string transactionid;
        }
    }

    /// <summary>トランザクションの状態の応答</summary>
    public class CommandResponseTransApi
    {
        public string status, msg;
        public ResponseData data;

        public class ResponseData
        {
            /// <summary>
            /// Newtonsoft maps a numeric status by the enum's position (STAT_NG = 0 through
            /// STAT_START = 4), so reordering TransactionStatus members changes how numbers are
            /// read; a status sent as text is matched by name.
            /// </summary>
            public CommandRequestTransApi.TransactionStatus status;
        }
    }
}
