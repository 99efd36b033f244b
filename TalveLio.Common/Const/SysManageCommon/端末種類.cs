/*
 * Terminal kind codes "0" to "5", and a Convert method that derives one from a server type and a
 * machine type. A server or client machine needs a matching server type, while a standalone
 * machine ignores the server type.
 */
using System;

namespace TalveLio.Common.Const.SysManageCommon
{
    /// <summary>
    /// 端末種類
    /// </summary>
    public static class 端末種類
    {
        /// <summary>基準管理サーバ</summary>
        public const string 基準管理サーバ = "0";
        
        /// <summary>基準クライアント</summary>
        public const string 基準クライアント = "1";
        
        /// <summary>積算データ管理サーバ</summary>
        public const string 積算データ管理サーバ = "2";
        
        /// <summary>積算サーバ</summary>
        public const string 積算サーバ = "3";
        
        /// <summary>積算クライアント</summary>
        public const string 積算クライアント = "4";

        /// <summary>スタンドアロン</summary>
        public const string スタンドアロン = "5";
   

		/// <summary>
		/// サーバタイプとマシンタイプより端末種類を返却
		/// </summary>
		/// <param name="serverType"></param>
		/// <param name="machineType"></param>
		/// <returns></returns>
		public static string  Convert(string serverType, short machineType)
        {
            string terminalKind = string.Empty;

            // For a server machine, "1" gives 基準管理サーバ "0" and "2" gives 積算サーバ "3". Any other
            // server type, including キャッシュサーバ "4", leaves the result empty.
            if (machineType == マシンタイプ.サーバ)
            {
                if (serverType == サーバタイプ.基準サーバ)
                {
                    terminalKind = 端末種類.基準管理サーバ;
                }
                else if (serverType == サーバタイプ.積算サーバ)
                {
                    terminalKind = 端末種類.積算サーバ;
                }
            }
            else if (machineType == マシンタイプ.クライアント)
            {
                // For example, ("2", クライアント) gives 積算クライアント "4", and ("1", クライアント) gives 基準クライアント
                // "1".
                if (serverType == サーバタイプ.基準サーバ)
                {
                    terminalKind = 端末種類.基準クライアント;
                }
                else if (serverType == サーバタイプ.積算サーバ)
                {
                    terminalKind = 端末種類.積算クライアント;
                }
            }
            else if (machineType == マシンタイプ.スタンドアロン)
            {
                // The result is "5" whatever serverType holds, even null.
                terminalKind = 端末種類.スタンドアロン;
            }

            // The result is empty when machineType is not 1, 2 or 3.
            return terminalKind;
        }
    }
}
