namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// 一式化フラグを定義する
    /// </summary>
    public class 一式化フラグ
    {
        /// <summary>
        /// 一式以外(0) （「外の一式」もここに入る）
        /// </summary>
        public static int 一式以外 = 0;

        /// <summary>
        /// 工事数量表指定(1)
        /// </summary>
        public static int 工事数量表指定 = 1;

        /// <summary>
        /// 明細設定(2)
        /// </summary>
        public static int 明細設定 = 2;
    }
}
