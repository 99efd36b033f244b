namespace TalveLio.Common.Util
{
    /// <summary>
    /// 共通ログのレベル（Network.Debug から LogService.Debug の第1引数に渡す。NetUse と同じ 5）
    /// </summary>
    public static class CommonLogLevel
    {
        /// <summary>
        /// Bound to the shared DEBUG_LVL1 constant, so changing that constant changes this level
        /// too.
        /// </summary>
        public const short DEBUG = TalveLio.Common.Const.Base.ログレベル.DEBUG_LVL1;
    }

    /// <summary>
    /// 共通ログの区分（Network.Debug から LogService.Debug の第2引数に渡す。NetUse と同じ 4）
    /// </summary>
    public static class CommonLogSegment
    {
        public const short BDB = 4;
    }
}
