/*
 * Holds the string codes passed to MainException and LogService.Error; BufferProperty, Compression
 * and Dataedit raise every failure with INTERNAL_ERROR. Because these are const, each value is
 * copied into calling assemblies at compile time, so changing one requires rebuilding those
 * callers.
 */
namespace TalveLio.Common.Util
{
    /// <summary>
    /// ユーティリティで使用する エラーメッセージコード
    /// </summary>
    public class ErrorCode
    {
        public const string INTERNAL_ERROR = "CPUT_0001";			// 処理に失敗しました。
        public const string SYSTEM_IO_ERROR = "CPUT_0002";			// システムエラー
        public const string INSTANCE_ERROR = "CPUT_0003";           // インスタンスエラー
        public const string INVALID_OBJECT_ERROR = "CPUT_0004";     // オブジェクト不正エラー

        // ファイル操作系エラー
        public const string 名前解決エラー = "CPUT_0101";
        public const string PINGエラー = "CPUT_0102";				// IPアドレスがネットワーク上存在しない
        public const string 接続エラー = "CPUT_0103";				// 対象サーバへのネットワークの接続・通信が出来ない
        public const string タイムアウトエラー = "CPUT_0104";		// 応答がタイムアウト
        public const string 認証エラー = "CPUT_0105";				// パスワードが異なる
        public const string 参照権限エラー = "CPUT_0106";			// ファイルの参照権限が無い
        public const string 書込権限エラー = "CPUT_0107";			// ファイルの書込権限権限が無い
        public const string IP_INVALID = "CPUT_0108";               // IPアドレスのフォーマットが不正
        public const string PING_SEND_FAILED = "CPUT_0109";         // PingReply.Statusが不正
        /// <summary>
        /// From here on, the codes have five digits after CPUT_ instead of four, so match them
        /// through these constants rather than with a fixed-length pattern.
        /// </summary>
        public const string 共有フォルダがない = "CPUT_00110";        // 共有フォルダがない
        public const string ネットワークエラー = "CPUT_00111";        // ネットワークエラー
        public const string アクセス拒否 = "CPUT_00112";               //  アクセスが拒否された
        public const string パスワード不正 = "CPUT_00113";             // ログインパスワードが不正
        public const string ログイン失敗 = "CPUT_00114";               // ログインに失敗した
        public const string ユーザアカウント不正 = "CPUT_00115";       // ユーザーアカウントが不正
    }
}
