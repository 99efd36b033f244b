namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// 利用者管理区分
    /// </summary>
    public class 利用者管理区分
    {
        /// <summary>
        /// 通常
        /// </summary>
        public const string 通常 = "0";
        /// <summary>
        /// 外部連携
        /// </summary>
        public const string 連携 = "1";
    }
}
