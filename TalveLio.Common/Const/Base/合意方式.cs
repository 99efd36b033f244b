namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// 合意方式を定義する
    /// </summary>
    public class 合意方式
    {
        /// <summary>
        /// 指定なし(0)
        /// </summary>
        public static short 指定なし = 0;

        /// <summary>
        /// 単価個別合意方式型(1)
        /// </summary>
        public static short 単価個別合意方式 = 1;

        /// <summary>
        /// 包括的単価個別合意方式型(2)
        /// </summary>
        public static short 包括的単価個別合意方式 = 2;
    }
}
