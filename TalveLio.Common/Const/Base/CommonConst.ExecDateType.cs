namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// Backed by byte and numbered from 1, so default(ExecDateType), which is 0, matches no named
    /// member.
    /// </summary>
    public enum ExecDateType : byte
    {
        /// <summary>
        /// 1:一回
        /// </summary>
        一回 = 1,

        /// <summary>
        /// 2:毎日
        /// </summary>
        毎日 = 2,

        /// <summary>
        /// 3:毎週
        /// </summary>
        毎週 = 3,

        /// <summary>
        /// 4:毎月
        /// </summary>
        毎月 = 4,

        /// <summary>
        /// 5:月末
        /// </summary>
        月末 = 5,
    }
}
