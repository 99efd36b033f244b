namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// 案件番号管理区分
    /// </summary>
    public class 案件番号管理区分
    {
        /// <summary>
        /// 通常
        /// </summary>
        public const string 通常 = "0";
        /// <summary>
        /// 仮案件
        /// </summary>
        public const string 仮案件 = "1";
    }
}
