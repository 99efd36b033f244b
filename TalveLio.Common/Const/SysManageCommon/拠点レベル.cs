/*
 * Base levels 1 to 3, from bureau center down to office, together with a property that hands out
 * this class's Type.
 */
namespace TalveLio.Common.Const.SysManageCommon
{
    /// <summary>
    /// 拠点レベル
    /// </summary>
    public static class 拠点レベル
    {
        /// <summary>局センター(BRILADEX)</summary>
        public const int 局センター_BRILADEX = 1;
        /// <summary>技術事務所/団体</summary>
        public const int 技術事務所_団体 = 2;
        /// <summary>事業所/団体事務所</summary>
        public const int 事業所_団体事務所 = 3;

        /// <summary>
        /// 拠点レベルの型
        /// </summary>
        public static System.Type Type
        {
            get
            {
                // Inside this class the bare name Type refers to the property itself, so
                // System.Type is written in full. The lookup resolves because the call sits in the
                // declaring assembly.
                return System.Type.GetType("TalveLio.Common.Const.SysManageCommon.拠点レベル");
            }
        }
    }
}
