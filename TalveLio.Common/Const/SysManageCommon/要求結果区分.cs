/*
 * Status codes for request results, plus a lookup for their display names. Most codes show their
 * own constant name, found by reflection over the class's fields. The exception is unprocessed
 * "0", which is shown with the same label as waiting "2".
 */
using System;
using System.Reflection;

namespace TalveLio.Common.Const.SysManageCommon
{
    /// <summary>
    /// 要求結果区分
    /// </summary>
    public static class 要求結果区分
    {
        /// <summary>未処理</summary>
        public const string 未処理 = "0";

        /// <summary>処理中</summary>
        public const string 処理中 = "1";

        /// <summary>処理待ち</summary>
        public const string 処理待ち = "2";

        /// <summary>正常終了</summary>
        public const string 正常終了 = "5";

        /// <summary>状態取得失敗</summary>
        public const string 状態取得失敗 = "8";

        /// <summary>エラー終了</summary>
        public const string エラー終了 = "9";

        /// <summary>
        /// 要求結果区分の名称を取得する
        /// </summary>
        /// <param name="kekka"></param>
        /// <returns></returns>
        public static string 要求結果区分名(string kekka)
        {
            // This check comes before the reflection loop, so "0" never yields "未処理". Both "0" and
            // "2" display as "処理待ち".
            if (kekka == 未処理)
            {
                return "処理待ち";
            }
            else
            {
                Type type = Type.GetType("TalveLio.Common.Const.SysManageCommon.要求結果区分");

                if (type == null)
                {
                    throw new Exception("TalveLio.Common.Const.SysManageCommon.要求結果区分が見つからない");
                }

                foreach (FieldInfo fi in type.GetFields())
                {
                    // This is an exact string comparison, so "5" gives "正常終了" and "9" gives
                    // "エラー終了". Unused codes such as "3" and null inputs fall through.
                    if (((string)fi.GetValue(null)).Equals(kekka))
                    {
                        return fi.Name;
                    }
                }
            }

            // This is reached only from the else branch, when no field matched.
            return "";
        }
    }
}
