/*
 * Holds four public string key fields; Initialize puts back the same defaults the field
 * initializers set, so a used key can be reset.
 */
namespace TalveLio.Common.DaoBase
{
    public class KyotenKey
    {
        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            局コード = "00";
            事業所コード = "000";
            支所コード = "00";
            対象年度 = "";
        }
        public string 局コード = "00";
        public string 事業所コード = "000";
        public string 支所コード = "00";
        public string 対象年度 = "";
    }
}
