namespace TalveLio.Common.Const.SysManageCommon
{
    /// <summary>
    /// サーバＩＰアドレスのConstクラス
    /// </summary>
    public static class サーバＩＰアドレス
    {
        /// <summary>
        /// ループバックＩＰアドレス
        /// </summary>
        public const string LoopBackIP = "127.0.0.1";

        /// <summary>
        /// ローカルホスト
        /// </summary>
        public static string LocalHost = "LocalHost";
    }
}
