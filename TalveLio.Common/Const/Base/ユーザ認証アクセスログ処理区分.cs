namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// ユーザ認証／ログオフ／データ更新キャンセルのアクセスログ処理区分
    /// </summary>
    public class ユーザ認証アクセスログ処理区分
    {

        /// <summary>
        /// ユーザ認証処理の「601」
        /// </summary>
        public static string ユーザ認証 = "601";

        /// <summary>
        /// ログオフ処理の「602」
        /// </summary>
        public static string ログオフ = "602";

        /// <summary>
        /// データ更新キャンセル処理の「603」
        /// </summary>
        public static string データ更新キャンセル = "603";

        /// <summary>
        /// 端末設定変更処理の「604」
        /// </summary>
        public static string 端末設定変更 = "604";
    }

}
