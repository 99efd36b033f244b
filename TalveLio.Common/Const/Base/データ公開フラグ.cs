namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// 基礎単価などの公開フラグ
    /// </summary>
    public class データ公開フラグ
    {
        /// <summary>
        /// 非公開
        /// </summary>
        public const string 非公開 = "0";
        /// <summary>
        /// 公開中
        /// </summary>
        public const string 公開中 = "1";

        /// <summary>
        /// 指定したＩＤから名称を取得する
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetName(string id)
        {
            // A null or unknown flag falls to default and gives an empty string, never an
            // exception.
            switch (id)
            {
                case データ公開フラグ.非公開:
                    return "非公開";
                case データ公開フラグ.公開中:
                    return "公開中";
                default:
                    return "";
            }
        }

    }
}
