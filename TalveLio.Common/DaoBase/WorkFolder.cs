/*
 * Creates a uniquely named temporary folder under the work area and removes it again on request.
 */
using System.IO;

namespace TalveLio.Common.DaoBase
{
    /// <summary>
    ///  ワークフォルダー
    ///   一時ワークフォルダ（TMP/WORK）の指定フォルダの下にランダムフォルダを作成し、Drop()で削除する
    /// </summary>
    public class WorkFolder
    {
        /// <param name="folder">一時ワークフォルダからの相対フォルダ（例 DaoBase/Compress）</param>
        public WorkFolder(string folder)
        {
            // GetRandomFileName gives a name like "x3f9k2ab.q1c", and the dot is removed so the
            // folder name has none.
            Path = System.IO.Path.Combine(ConstData.GetTempWorkFolder(folder), System.IO.Path.GetRandomFileName().Replace(".", ""));
            // Also creates any parent folders that are missing.
            Directory.CreateDirectory(Path);
        }

        /// <summary>
        /// ワークフォルダーのパス
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// ワークフォルダーを削除する
        /// </summary>
        public void Drop()
        {
            if (Directory.Exists(Path))
            {
                // Deletes recursively, so files and subfolders inside go too; a second Drop finds
                // no folder and does nothing.
                Directory.Delete(Path, true);
            }
        }
    }
}
