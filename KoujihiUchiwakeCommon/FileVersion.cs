namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{
    /// <summary>
    /// ファイルバージョン管理クラス
    /// </summary>
    public class FileVersion
    {
        private const string V3サポートバージョン = "03.00.00";
        private const string V3出力バージョン = "03.00.00";
        /// <summary>
        /// サポートバージョンの取得
        /// </summary>
        /// <returns></returns>
        public static string GetSupportFileVersion()
        {
            return V3サポートバージョン;
        }
        /// <summary>
        /// 出力バージョンの取得
        /// </summary>
        /// <returns></returns>
        public static string GetOutputFileVersion()
        {
            return V3出力バージョン;
        }
    }
}
