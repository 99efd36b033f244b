/*
 * Defines server type codes "1", "2" and "4" and returns the constant name for a given code.
 * サーバタイプ名 reflects over the class's public fields and returns the first name whose value equals
 * the input.
 */
using System;
using System.Reflection;

namespace TalveLio.Common.Const.SysManageCommon
{
    /// <summary>
    /// サーバタイプ
    /// </summary>
    public static class サーバタイプ
	{
        /// <summary>基準サーバ</summary>
        public const string 基準サーバ = "1";
        /// <summary>積算サーバ</summary>
        public const string 積算サーバ = "2";
		/// <summary>キャッシュサーバ</summary>
		public const string キャッシュサーバ = "4";

        /// <summary>
        /// 指定したサーバタイプより該当するサーバタイプの名称を取得する。
        /// </summary>
        /// <param name="server">調べたいサーバタイプ</param>
        /// <returns></returns>
        public static string サーバタイプ名(string server)
        {
            // The string must match this class's full name, or the lookup fails.
            Type type = Type.GetType("TalveLio.Common.Const.SysManageCommon.サーバタイプ");

            if (type == null)
            {
                throw new Exception("TalveLio.Common.Const.SysManageCommon.サーバタイプが見つからない");
            }

            foreach (FieldInfo fi in type.GetFields())
            {
                // Equals on the field value means a null server never matches. "3" also has no
                // field, so both end with an empty result.
                if ( ((string)fi.GetValue(null)).Equals(server) )
                {
                    return fi.Name;
                }
            }

            return "";
        }
    }
}
