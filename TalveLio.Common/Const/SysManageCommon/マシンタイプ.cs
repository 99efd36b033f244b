/*
 * Defines machine types 1 for server, 2 for client and 3 for standalone, and resolves a type back
 * to its constant name by reflecting over the class's fields. 端末種類.Convert uses these values with
 * サーバタイプ to derive a terminal kind.
 */
using System;
using System.Reflection;

namespace TalveLio.Common.Const.SysManageCommon
{
    /// <summary>
    /// マシンタイプ
    /// </summary>
    public static class マシンタイプ
    {
        /// <summary>サーバ</summary>
        public const short サーバ = 1;
        /// <summary>クライアント</summary>
        public const short クライアント = 2;
        /// <summary>スタンドアロン</summary>
        public const short スタンドアロン = 3;

        /// <summary>
        /// マシンタイプの名称を取得する。
        /// </summary>
        /// <param name="macType"></param>
        /// <returns></returns>
        public static string マシンタイプ名(short macType)
        {
            short macTypeWk = 0;

            Type type = Type.GetType("TalveLio.Common.Const.SysManageCommon.マシンタイプ");

            if ( type == null )
            {
                throw new Exception("TalveLio.Common.Const.SysManageCommon.マシンタイプが見つからない");
            }

            foreach ( FieldInfo fi in type.GetFields() )
            {
                // The unboxing cast needs every public field to be a short.
                macTypeWk = (short)fi.GetValue(null);

                // For example, 2 matches クライアント, and 4 or 0 match nothing.
                if ( macTypeWk.Equals(macType) )
                {
                    return fi.Name;
                }
            }

            return "";
        }

    }
}
