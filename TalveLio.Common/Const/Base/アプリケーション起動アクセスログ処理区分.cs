namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// アプリケーション起動アクセスログ処理区分クラス
    /// </summary>
    public class アプリケーション起動アクセスログ処理区分
    {
        /// <summary>
        /// アプリケーション"起動"のアクセスログ処理区分
        /// </summary>
        public static string 起動 = "000";

        /// <summary>
        /// アプリケーション”終了”のアクセスログ処理区分
        /// </summary>
        public static string 終了 = "999";
    }

}
