using System.Xml.Serialization;

namespace TalveLio.Common.Zip
{
    /// <summary>
    /// ファイルの圧縮・解凍中に画面に対して処理させる
    /// </summary>
    /// <param name="name">処理中のファイル名</param>
    /// <param name="cnt">処理中のファイル番号</param>
    /// <returns>処理を続ける場合はtrue</returns>
    public delegate bool ZipGamenMethod(string name, int cnt);
}
