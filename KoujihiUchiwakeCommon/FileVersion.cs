/*
 * Supplies the supported and output file version strings, both "03.00.00". It also compares a
 * file's version with the supported one part by part as integers, so leading zeros and different
 * part counts do not change the result.
 */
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
        /// <summary>
        /// ファイルバージョンとサポートバージョンを区切りごとに数値として比較します。
        /// </summary>
        /// <returns>負:サポートバージョンより前,0:同じ,正:サポートバージョンより後</returns>
        public static int CompareSupportFileVersion(string fileVersion)
        {
            string[] x = fileVersion.Split('.');
            string[] y = V3サポートバージョン.Split('.');
            for (int i = 0; i < System.Math.Max(x.Length, y.Length); i++)
            {
                // A missing part counts as zero. For example, "3.0" against "03.00.00" compares
                // 3=3, 0=0, 0=0 and returns 0, while "03.01" returns a positive value at the
                // second part. A part that is not numeric makes Convert.ToInt32 throw.
                int p = i < x.Length ? System.Convert.ToInt32(x[i]) : 0;
                int q = i < y.Length ? System.Convert.ToInt32(y[i]) : 0;
                if (p != q) return p.CompareTo(q);
            }
            return 0;
        }
    }
}
