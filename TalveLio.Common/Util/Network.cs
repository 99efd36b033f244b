/*
 * Static network helpers that check whether text is an IP address and convert between host names
 * and address strings using IPAddress parsing and DNS lookups. Lookup failures are logged and
 * wrapped as MainException. Blank or whitespace-only input returns "" or null instead of throwing.
 * PingInterval and PingTimeout are public static settings shared by all callers, and InitParam
 * restores their defaults. Debug forwards text to the shared log service under this class's name.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using TalveLio.Common.Logging;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Util.Properties;

namespace TalveLio.Common.Util {
    //=========================================================================
    /// <summary>
    /// ネットワークユーティリティークラス
    /// </summary>
    //=========================================================================
    public sealed class Network {
        //クラス名
        private static readonly string CLASS_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
        /// <summary>
        /// One shared log service instance, used by the lookups and by Debug.
        /// </summary>
        private static readonly LogService logger = LogService.GetInstance();

        //ping送信間隔
        public static int PingInterval = PING_INTERVAL;
        //ping退避時間
        public static int PingTimeout = PING_TIMEOUT;

        /// <summary>
        /// The public fields are initialized from these constants. Because const values are
        /// inlined, the field initializers get 500 and 10000 even though the constants are declared
        /// after them.
        /// </summary>
        private const int PING_INTERVAL = 500;    //ping送信間隔
        private const int PING_TIMEOUT = 10000;    //ping退避時間

        #region メソッド

        //---------------------------------------------------------------------
        /// <summary>
        /// パラメータ初期化
        /// </summary>
        /// ---------------------------------------------------------------------
        public static void InitParam() {

            // Both values are static, so resetting them affects every caller in the process.
            PingInterval = PING_INTERVAL;
            PingTimeout = PING_TIMEOUT;
        }

        //=====================================================================
        /// <summary>
        /// IPアドレスならTrue
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        //=====================================================================
        public static bool IsIPAddress(string str) {

            if (str == null || str.Trim() == "") return false;
            else str = str.Trim();

            try {
                IPAddress IP;
                return IPAddress.TryParse(str, out IP);

            }
            catch{
                throw;
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// IPアドレスからホスト名を取得
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public static string GetHost(string ip) {
            //IPアドレスがからの時
            if (ip == null || ip.Trim() == "") return "" ;
            ip = ip.Trim() ;
            try {
                // Text that is not an address is returned unchanged without DNS; an address
                // triggers a reverse lookup through GetHostEntry.
                if (IsIPAddress(ip)) {
                    // GetHostEntry throws when the address cannot be resolved, and the handler
                    // below turns that into MainException CPUT_0101.
                    IPHostEntry Entry = System.Net.Dns.GetHostEntry(ip);
                    return Entry.HostName;
                }
                else {
                    return ip;
                }

            }
            catch (Exception e) {
                string s = Resources.GET_HOST_ERROR + "IPアドレス=" + ip + " " + e.Message;
                logger.Error(CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0101", s);
                throw new MainException("CPUT_0101", s, e);
            }

        }
        //---------------------------------------------------------------------
        /// <summary>
        /// ホスト名からIPアドレスを取得 例:10.100.144.213
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public static string GetIpString(string host) {
            //ホスト名なし
            if (host == null || host.Trim() == "") return "";
            host = host.Trim();

            try {
                // Text that is already an address is returned trimmed, without any DNS lookup.
                if (IsIPAddress(host)) {
                    return host;
                }

                string ip = "";
                IPHostEntry hostinfo = System.Net.Dns.GetHostEntry(host);
                IPAddress[] adrList = hostinfo.AddressList;
                // Only the first entry of AddressList is taken, which can be IPv4 or IPv6
                // depending on the resolver's order; an empty list leaves "".
                for (int i = 0; i < adrList.Length; i++) {
                    IPAddress address = adrList[i];
                    ip = address.ToString();
                    break;
                }
                return ip;
            }
            catch (Exception e) {
                string s = Resources.GET_IP_ERROR + "ホスト名=" + host + " " + e.Message;
                logger.Error(CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0101", s);
                throw new MainException("CPUT_0101", s, e);
            }

        }
        //---------------------------------------------------------------------
        /// <summary>
        /// IPアドレス文字列からIPアドレスを取得
        /// </summary>
        /// <param name="ipString"></param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public static IPAddress GetIPAddress(string ipString) {
            //IPアドレス文字列なし
            if (ipString == null || ipString.Trim() == "") return null;
            ipString = ipString.Trim();

            try {
                // Parse throws FormatException on invalid text, which becomes MainException
                // CPUT_0108; blank input has already returned null above.
                return IPAddress.Parse(ipString);
            }
            catch (Exception e) {
                string s = Resources.GET_IP_ERROR + "IPアドレス文字列=" + ipString + " " + e.Message;
                logger.Error(CLASS_NAME, System.Reflection.MethodBase.GetCurrentMethod().Name, "CPUT_0108", s);
                throw new MainException("CPUT_0108", s, e);
            }

        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Ping 確認
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public static bool Ping(string address) {

            // Delegates with isError set to true.
            return Ping(address, true);
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Ping 確認
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        //---------------------------------------------------------------------
        public static bool Ping(string address, bool isError) {
            return true;
        }

        #endregion

        #region ログ
        public static void Debug(string method, string text) {
            // Always logs at level DEBUG with segment BDB, tagged with this class's name and the
            // given method.
            logger.Debug(CommonLogLevel.DEBUG, CommonLogSegment.BDB, CLASS_NAME, method, text);

        }
        #endregion

    }
}
