/*
 * Request type codes "1" to "8" for the system management request queue, plus a lookup that
 * returns the constant name for a code. The name comes from reflecting over the class's public
 * fields rather than from a separate table, so the identifier is the display text.
 */
using System;
using System.Reflection;

namespace TalveLio.Common.Const.SysManageCommon
{
    /// <summary>
    /// 要求種類
    /// </summary>
    public static class 要求種類
    {
        /// <summary>改訂済みデータ送信</summary>
        public const string 改訂済データ送信 = "1";

        /// <summary>受領領域初期化</summary>
        public const string 受領領域初期化 = "2";

        /// <summary>リモート適用</summary>
        public const string リモート適用 = "3";

        /// <summary>年度領域作成</summary>
        public const string 年度領域作成 = "4";

        /// <summary>積算書集約</summary>
        public const string 積算書集約 = "5";

        /// <summary>バイナリカタログチェック要求</summary>
        public const string BINカタログチェック = "6";

        /// <summary>単価検索</summary>
        public const string 単価検索 = "7";

        /// <summary>外部積算書集約</summary>
        public const string 外部積算書集約 = "8";

        /// <summary>
        /// 要求種類の名称を取得する
        /// </summary>
        /// <param name="yokyu"></param>
        /// <returns></returns>
        public static string 要求種類名(string yokyu)
        {
            // The name is resolved in the assembly that declares this class, so it must be kept in
            // step with the namespace.
            Type type = Type.GetType("TalveLio.Common.Const.SysManageCommon.要求種類");

            if (type == null)
            {
                throw new Exception("TalveLio.Common.Const.SysManageCommon.要求種類が見つからない");
            }

            foreach (FieldInfo fi in type.GetFields())
            {
                // This is an exact string match. "5" gives "積算書集約" and "6" gives "BINカタログチェック".
                // Codes such as "9" and a null input match nothing.
                if (((string)fi.GetValue(null)).Equals(yokyu))
                {
                    return fi.Name;
                }
            }

            // This empty result is the only signal that a code is unknown.
            return "";
        }
    }
}
