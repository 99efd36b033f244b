namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// 合意対象行フラグを定義
    /// </summary>
    public class 合意対象行フラグ
    {
        /// <summary>
        /// 合意対象外(0)
        /// </summary>
        public static int 合意対象外 = 0;

        /// <summary>
        /// 合意対象(1)
        /// </summary>
        public static int 合意対象 = 1;
    }
}
