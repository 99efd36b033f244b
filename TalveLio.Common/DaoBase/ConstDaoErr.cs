/*
 * Defines the string error codes of the data-access layer, most prefixed "DAO_" and some "ADP_",
 * and in ConstMessage the numeric message IDs 35805 to 35809 for ping, connection, access,
 * database-name and authentication failures. Both classes hold only constants.
 */
namespace TalveLio.Common.DaoBase
{
    //==========================================================
    //  DAO処理関数エラーコード
    //==========================================================
    /// <summary>
    /// DAO処理エラーコード定数
    /// </summary>
    public class ConstDaoErr
    {
        public const string ERROR_INNER_ERR = "DAO_00001"; // 内部エラー
        public const string ERROR_DB_INNER_ERR = "DAO_00002"; // DB内部エラー
        public const string ERROR_FIELD_SIZE = "DAO_00003"; // フィールドサイズ
        public const string ERROR_CONNECT_STIRNG_ERR = "DAO_00004"; // 接続文字列エラー
        ///160111外部連携対応-↓----
        public const string ERROR_SQLITE_FILE_NOT_FOUND = "ADP_00010"; // SQLiteファイルが見つからない
        public const string ERROR_LOG_NO_INSTANCE = "DAO_00020"; // ログ

        public const string ERROR_DB_ENV_ERR = "DAO_00032";     //環境変数
        
        public const string DB_CONNECT_ERR = "DAO_00050"; // DB接続エラー
        public const string DB_ATTCH_ERR = "DAO_00051"; // DBアタッチエラー

        /// <summary>
        /// Codes are not declared in numeric order; DAO_00010 and DAO_00011 sit after DAO_00050, so
        /// the whole list has to be checked for a free code before one is added.
        /// </summary>
        public const string READER_WRITER_ERR = "DAO_00010"; // 入出力エラー
        public const string FILE_NOT_FOUND = "DAO_00011"; // ファイルが見つからない
        public const string ERROR_DUPLICATE_ERR = "ADP_00010"; // データベース上の制約違反（主キー重複 等）

        public const string ERROR_KINOU_ID  = "DAO_00012";  // 処理機能が見つからない

        public const string ERROR_TANMATU_NENDO = "DAO_0061";   // 端末年度エラー
        public const string ERROR_TANMATU_INFO  = "DAO_0062";   // 端末情報エラー

        /// <summary>
        /// These three codes, with PING_ERROR and DB_CONNECT_ERR, carry the same descriptions as
        /// the five ConstMessage IDs, which run in the same order: ping 35805, connect 35806,
        /// refused 35807, not found 35808, authentication 35809.
        /// </summary>
        public const string SERVER_CONNECT_REFUSE = "ADP_00060";    // サーバに接続する権限がない
        public const string DATABASE_NOT_FOUND = "ADP_00061";   // アクセスしようとしているデータベースが見つかりません。ホスト名及びデータベース名を確認してください。
        public const string AUTH_FAILURE = "ADP_00062";     // 認証に失敗しました。

        public const string PING_ERROR = "DAO_00054";   // PING送信失敗
    }
}

namespace TalveLio.Common.DaoBase
{
    public class ConstMessage
    {
        public const int PINGエラー = 35805;                       // PING送信失敗
        public const int DB接続エラー = 35806;                         // DB接続エラー
        public const int DBアクセス拒否 = 35807;               // サーバに接続する権限がない
        public const int DB名が見つからない = 35808;               // アクセスしようとしているデータベースが見つかりません。ホスト名及びデータベース名を確認してください。
        public const int DB認証エラー = 35809;                         // 認証に失敗しました。
    }
}
