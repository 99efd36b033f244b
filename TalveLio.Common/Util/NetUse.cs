/*
 * Windows network-share helpers built on mpr.dll: a UNC path or a server/share pair is turned into
 * "\\server\share", any earlier connection to it is dropped, and a new one is opened with the
 * given credentials or the login user's. Failure codes are turned into MainException objects
 * carrying system message text and a MessageID, and the share's write permission is then tested by
 * writing a probe file. MapDisk and DisConnectMapDisk do the same for a drive letter, and IsExist
 * checks that a folder is reachable. The second class, DoEvent, limits Application.DoEvents calls
 * so they run at most once per configured interval.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using TalveLio.Common.Exceptions;
using TalveLio.Common.Logging;

namespace TalveLio.Common.Util
{
    /// <summary>
    /// ユーティリティクラスです。ネットワーク接続をします。
    /// 使用手順：
    ///  NetUse.ConnectDisk( ... );     ネット接続する
    ///  ...該当フォルダにファイル読込する
    ///  NetUse.DisConnectDisk( ... );  切断する
    /// </summary>
    public class NetUse
    {
        #region 変数

        /// <summary>
        /// クラス名
        /// </summary>
        private static readonly string CLASS_NAME = MethodBase.GetCurrentMethod().DeclaringType.Name;

        /// <summary>
        /// ログクラス
        /// </summary>
        private static readonly LogService logger = LogService.GetInstance();

        /// <summary>
        /// パスの区切り文字。windowsは￥。
        /// </summary>
        public static readonly string PATH_CHAR = Path.DirectorySeparatorChar.ToString();

        // サーバ接続情報ＤＥＢＵＧ用（ここをTRUEにすれば、接続情報をログ出力できる）
        public static bool DebugPrintConnectInfo = false;

        #endregion

        #region ネットワークへ接続設定をするコード

        /// <summary>
        /// 競合しない場合はこのメソッドを使用して接続して下さい。
        /// 競合しないかどうか事前にチェックをしておきます。
        /// 上手く出来た場合は０が返ってきます。
        /// エラーの場合は例外が発生します。
        /// 
        /// 使用手順：
        ///  NetUse.ConnectDisk( ... );     ネット接続する
        ///  ...該当フォルダにファイル読込する
        ///  NetUse.DisConnectDisk( ... );  切断する
        /// </summary>
        public static int ConnectDisk(string remoteName)
        {
            // Passing null for both user and password makes the connection use the current Windows
            // login credentials.
            return ConnectDisk(remoteName, null, null);
        }

        /// <summary>
        /// 競合しない場合はこのメソッドを使用して接続して下さい。
        /// 競合しないかどうか事前にチェックをしておきます。
        /// 上手く出来た場合は０が返ってきます。
        /// エラーの場合は例外が発生します。
        /// 
        /// 使用手順：
        ///  NetUse.ConnectDisk( ... );     ネット接続する
        ///  ...該当フォルダにファイル読込する
        ///  NetUse.DisConnectDisk( ... );  切断する
        /// </summary>
        public static int ConnectDisk(string remoteName, string user, string pass)
        {
            // パスからサーバ名、共有名を取得
            string[] paths = remoteName.Split('\\');
            // Splitting on backslash gives one empty element for each leading backslash, so
            // "\\srv\share" becomes ["", "", "srv", "share"] and the server and share sit at index
            // 2 and 3.
            string server = "";
            string folder = "";
            // Fewer than four parts means no share part: a bare "share" with no backslashes gives
            // one part and the "not specified" message, while something like "\\srv" gives three
            // parts and the "invalid" message.
            if (paths.Length < 4)
            {
                if (paths.Length == 1)
                {
                    throw new ArgumentException("共有フォルダ名が指定されていません。UNC=" + remoteName);
                }
                else
                {
                    throw new ArgumentException("共有フォルダ名の指定が不正です。UNC=" + remoteName);
                }
            }
            else if (paths.Length == 4)
            {
                // Exactly four parts is the only accepted shape; "\\\share" still splits into four
                // but has an empty server and is rejected on the next line.
                server = paths[2];
                folder = paths[3];
                if (server == "") throw new ArgumentException("サーバ名が指定されていません。UNC=" + remoteName);
                if (folder == "") throw new ArgumentException("共有フォルダ名が指定されていません。UNC=" + remoteName);
            }
            else
            {
                // Five or more parts means a subfolder below the share, such as "\\srv\share\sub",
                // which this overload does not accept.
                throw new ArgumentException("共有フォルダ名の指定が不正です。UNC=" + remoteName);
            }
            // ネットワーク接続
            return ConnectDisk(server, folder, user, pass);
        }

        /// <summary>
        /// 指定サーバの共有フォルダへ接続
        /// </summary>
        /// <param name="server">Serverの名前</param>
        /// <param name="folder">Share Folderの名前</param>
        /// <param name="user">ユーザー名</param>
        /// <param name="pass">パスワード</param>
        /// <returns>0：成功 -1以下：エラーコード</returns>
        public static int ConnectDisk(string server, string folder, string user, string pass)
        {
            return ConnectDisk(server, folder, user, pass, true);
        }

        /// <summary>
        /// 指定サーバの共有フォルダに接続します
        /// </summary>
        /// <param name="server">Serverの名前</param>
        /// <param name="folder">Share Folderの名前</param>
        /// <param name="user">ユーザー名</param>
        /// <param name="pass">パスワード</param>
        /// <param name="doWriteCheck">共有フォルダへの書き込みチェックを行うかどうか</param>
        /// <returns>0：成功 -1以下：エラーコード</returns>
        public static int ConnectDisk(string server, string folder, string user, string pass, bool doWriteCheck)
        {
            // Empty strings are rejected here, while null server or folder values are not checked
            // before they reach GetPath.
            if (server == "") throw new System.ArgumentNullException();
            if (folder == "") throw new System.ArgumentNullException();

            // 共有フォルダのパスを作る
            string path = NetUse.GetPath(server, folder);

            // 情報ログ
            // ネットワーク切断しておく
            string userLog = ((user == null) ? GetLoginUserName() + "(ログインユーザ)" : user);
            // The password is masked so that neither the debug log nor the error text built from
            // condLog ever contains it; condLog holds only the path and user.
            string passLog = ((pass == null) ? "(ログインユーザのパスワード)" : "********");
            string condLog = "パス=" + path + ", ユーザID=" + userLog;

            // トラブル調査用
            if (NetUse.DebugPrintConnectInfo)
            {
                // The debug line is written only when DebugPrintConnectInfo is switched on, and it
                // holds the path, the resolved user name and the masked password marker.
                StringBuilder msg = new StringBuilder();
                msg.Append("キャッシュ接続情報【DEBUG_CONNECTLOG】（");
                msg.Append("path=" + path);
                msg.Append(", user=" + userLog);
                msg.Append(", pw=" + passLog);
                msg.Append(")");
                logger.Debug(5, 4, CLASS_NAME, MethodBase.GetCurrentMethod().Name, msg.ToString());
                // Turning the flag off after one write means each switch to true produces a single
                // debug entry, not one per connection.
                NetUse.DebugPrintConnectInfo = false;   // 一度DEBUGが出れば終了
            }

            // Any existing connection to the same path is force-closed first so the new
            // credentials are applied to a fresh session; its return code is ignored, so a path
            // that was never connected does not stop the connect.
            NetUse.DisConnectDisk(path);

            // Every failure inside this block leaves as a MainException: those thrown here are
            // logged and rethrown, and any other exception is logged and wrapped.
            try
            {

                // ネットワーク接続
                int ret = NetUse.Connect(path, user, pass);

                //もし処理がエラーの場合はExceptionを発生させます。
                ErrorCodes status = (ErrorCodes)ret;
                // Zero is success; any other code, including -1 from Connect when the native call
                // itself threw, is sorted by the switch below.
                if (status != 0)
                {
                    string cd = "";
                    // The code string chosen here only decides whether to throw; the exception's
                    // message id comes from GetMsgId(ret), not from cd.
                    switch (status)
                    {
                        // These three conflict codes leave cd empty, so no exception is thrown:
                        // the nonzero code goes on to the write check and is returned to the
                        // caller as the result.
                        case ErrorCodes.ERROR_ALREADY_ASSIGNED:
                        case ErrorCodes.ERROR_DEVICE_ALREADY_REMEMBERED:
                        case ErrorCodes.ERROR_SESSION_CREDENTIAL_CONFLICT:
                            break;
                        case ErrorCodes.ERROR_BAD_NETPATH:
                            cd = "CPUT_0103";//未指定または利用できない共有ネットワーク リソース名です。
                            break;
                        case ErrorCodes.ERROR_BAD_NET_NAME:
                            cd = "CPUT_00110";//ネットワークリソース名が見つかりません。
                            break;
                        case ErrorCodes.ERROR_ACCESS_DENIED:
                            cd = "CPUT_00112";//アクセスが拒否されました。
                            break;
                        case ErrorCodes.ERROR_LOGON_FAILURE:
                        case ErrorCodes.ERROR_ACCOUNT_RESTRICTION:
                        case ErrorCodes.ERROR_INVALID_LOGON_HOURS:
                        case ErrorCodes.ERROR_INVALID_WORKSTATION:
                        case ErrorCodes.ERROR_PASSWORD_EXPIRED:
                        case ErrorCodes.ERROR_ACCOUNT_DISABLED:
                            cd = "CPUT_00114";//ローカルコンピューターではユーザー名が不明か、またはパスワードが間違っています。
                            break;
                        case ErrorCodes.ERROR_INVALID_PASSWORD:
                            cd = "CPUT_00113";//不正なパスワードです。
                            break;
                        case ErrorCodes.ERROR_BAD_USERNAME:
                            cd = "CPUT_00115";//ユーザー名が正しくありません。
                            break;

                        // Every code not listed above, such as ERROR_BUSY (170) or -1, also sets
                        // cd and so throws.
                        default:
                            cd = "CPUT_0103";//未指定または利用できない共有ネットワーク リソース名です。
                            break;
                    }
                    if (cd != "")
                    {
                        // The message is the code in brackets plus the system text, followed by
                        // the path and user, for example "(5)" plus the access-denied text for
                        // code 5.
                        throw new MainException(null, false, GetMsg(ret) + condLog, GetMsgId(ret));
                    }
                }

                //書き込みチェック
                if (doWriteCheck && !IsKakikomiKengen(path))
                {
                    // The write check runs after a successful or tolerated connection; with
                    // doWriteCheck false this step is skipped and only the connection result
                    // counts.
                    throw new MainException(null, false, Util.Properties.Resources.SHARE_FOLDER_WRITE_ERROR + condLog, MessageID.SHARE_FOLDER_WRITE_ERROR);
                    //共有フォルダへの書き込み権限がありません。共有フォルダへの書き込み権限を確認して下さい。
                }
                // Reaching this point returns 0 on success, or one of the three tolerated conflict
                // codes.
                return ret;
            }
            catch (MainException ex)
            {
                // The MainException is logged with its own error code before being rethrown to the
                // caller.
                logger.Error(CLASS_NAME, MethodBase.GetCurrentMethod().Name, ex.ErrorCode, ex.Message);
                throw ex;
            }
            catch (Exception ex)
            {
                // Unexpected exceptions, for example from GetLoginUserName or the write probe, are
                // logged under a fixed code and wrapped so callers only need to catch
                // MainException.
                logger.Error(CLASS_NAME, MethodBase.GetCurrentMethod().Name, "CPUT_0103", ex.Message);
                throw new MainException(ex);
            }
        }

        /// <summary>
        /// エラーコードのメッセージを取得する
        /// </summary>
        /// <param name="retCd">エラーコード</param>
        /// <returns>エラーメッセージ</returns>
        private static string GetMsg(int retCd)
        {
            // A 1024-character buffer is passed with its capacity as the size, so the system text
            // is cut off if it is longer.
            StringBuilder lpBuffer = new StringBuilder(1024);
            // 0x1000 is the same value WindowUtil names FORMAT_MESSAGE_FROM_SYSTEM, so the text is
            // taken from the system message table for retCd; the returned length is not checked,
            // so an unknown code just yields empty text.
            NetUse.FormatMessage(0x1000, IntPtr.Zero, (uint)retCd, 0, lpBuffer, lpBuffer.Capacity, IntPtr.Zero);
            // The numeric code is always prefixed, so even an empty lookup still shows which code
            // failed, such as "(1219)".
            return "(" + retCd.ToString() + ")" + lpBuffer.ToString();
        }

        /// <summary>
        /// エラーコードに対応するメッセージIDを設定する
        /// </summary>
        /// <param name="retCd">エラーコード</param>
        /// <returns></returns>
        public static int GetMsgId(int retCd)
        {
            // Each listed Win32 code maps to the MessageID constant of the same name, so callers
            // can show a specific message for each connection failure.
            switch ((ErrorCodes)retCd)
            {
                case ErrorCodes.ERROR_ALREADY_ASSIGNED: return MessageID.ERROR_ALREADY_ASSIGNED;        //ローカルデバイスが既に接続されています。
                case ErrorCodes.ERROR_DEVICE_ALREADY_REMEMBERED: return MessageID.ERROR_DEVICE_ALREADY_REMEMBERED;//ローカルデバイスは現在の設定で使用されるため、接続できません。
                case ErrorCodes.ERROR_SESSION_CREDENTIAL_CONFLICT: return MessageID.ERROR_SESSION_CREDENTIAL_CONFLICT;//証明書を使用して複数のユーザーによる、サーバまたは共有リソースへの同時アクセスは許可されていません。既存の接続をすべて切断してから再試行してください。
                case ErrorCodes.ERROR_BAD_NETPATH: return MessageID.ERROR_BAD_NETPATH;//ネットワークパスが見つかりません。
                case ErrorCodes.ERROR_BAD_NET_NAME: return MessageID.ERROR_BAD_NET_NAME;//ネットワーク名が見つかりません。
                case ErrorCodes.ERROR_ACCESS_DENIED: return MessageID.ERROR_ACCESS_DENIED;//アクセスが拒否されました。
                case ErrorCodes.ERROR_INVALID_PASSWORD: return MessageID.ERROR_INVALID_PASSWORD;//不正なパスワードです。
                case ErrorCodes.ERROR_BAD_USERNAME: return MessageID.ERROR_BAD_USERNAME;//ユーザー名が正しくありません。
                case ErrorCodes.ERROR_BAD_DEV_TYPE: return MessageID.ERROR_BAD_DEV_TYPE;//ネットワーク リソース種別が一致しません。
                case ErrorCodes.ERROR_BUSY: return MessageID.ERROR_BUSY;//リソースまたはデバイスがビジーです。
                case ErrorCodes.ERROR_INVALID_ADDRESS: return MessageID.ERROR_INVALID_ADDRESS;//指定されたネットワーク名が無効です。
                case ErrorCodes.ERROR_BAD_DEVICE: return MessageID.ERROR_BAD_DEVICE ;//デバイスが不正です。
                case ErrorCodes.ERROR_NO_NET_OR_BAD_PATH: return MessageID.ERROR_NO_NET_OR_BAD_PATH;//ネットワークに接続されていないか、デバイスを使用するのに不適切な通信経路です。
                case ErrorCodes.ERROR_BAD_PROVIDER: return MessageID.ERROR_BAD_PROVIDER;//ネットワーク名はネットワーク プロバイダで認識されません。
                case ErrorCodes.ERROR_CANNOT_OPEN_PROFILE: return MessageID.ERROR_CANNOT_OPEN_PROFILE;//プロファイルを開けません。
                case ErrorCodes.ERROR_BAD_PROFILE: return MessageID.ERROR_BAD_PROFILE;//プロファイルが不正です。
                case ErrorCodes.ERROR_EXTENDED_ERROR: return MessageID.ERROR_EXTENDED_ERROR;//コンピューターまたはネットワーク上でエラーが発生しました。
                case ErrorCodes.ERROR_NO_NETWORK: return MessageID.ERROR_NO_NETWORK;//ネットワークに接続されていません。
                case ErrorCodes.ERROR_CANCELLED: return MessageID.ERROR_CANCELLED;//取り消されました。
                case ErrorCodes.ERROR_NOT_CONNECTED: return MessageID.ERROR_NOT_CONNECTED;//ネットワークリソースが接続されていません。
                case ErrorCodes.ERROR_DEVICE_IN_USE: return MessageID.ERROR_DEVICE_IN_USE;//デバイスは現在使用中のため、要求された動作を完了できません。
                case ErrorCodes.ERROR_LOGON_FAILURE: return MessageID.ERROR_LOGON_FAILURE;//ローカルコンピューターではユーザー名が不明か、またはパスワードが間違っています。
                case ErrorCodes.ERROR_ACCOUNT_RESTRICTION: return MessageID.ERROR_ACCOUNT_RESTRICTION;//ユーザーアカウントの制約により、要求したリソースへの接続が妨げられます。
                case ErrorCodes.ERROR_INVALID_LOGON_HOURS: return MessageID.ERROR_INVALID_LOGON_HOURS;//アカウントのログオン時間が制限されています。
                case ErrorCodes.ERROR_INVALID_WORKSTATION: return MessageID.ERROR_INVALID_WORKSTATION;//ワークステーションの操作が制限されています。
                case ErrorCodes.ERROR_PASSWORD_EXPIRED: return MessageID.ERROR_PASSWORD_EXPIRED;//アカウントのパスワードが有効期限切れです。
                case ErrorCodes.ERROR_ACCOUNT_DISABLED: return MessageID.ERROR_ACCOUNT_DISABLED;//アカウントが使用禁止になっています。
            }
            // Codes with no case above, including ERROR_PASSWORD_MUST_CHANGE (1907) and the -1
            // that Connect returns when the call throws, fall back to INTERNAL_ERROR.
            return MessageID.INTERNAL_ERROR;//ネットワーク接続に失敗しました。
        }




        /// <summary>
        /// ネットワーク接続
        /// </summary>
        /// <param name="remoteName">リモートパス</param>
        /// <returns>ERROR_SUCCESS(0):成功】その他:エラー</returns>
        private static int Connect(string remoteName, string user, string pass)
        {
            // -1 stands for "the native call did not complete" and is what the caller sees if the
            // P/Invoke itself throws.
            int ret = -1;
            try
            {
                // The scope, display type, usage and comment fields keep their default zero or
                // null values; only the type, the names and the provider are filled in.
                NETRESOURCE netResource = new NETRESOURCE();
                netResource.dwType = (uint)ResourceType.RESOURCETYPE_DISK;
                // An empty local name connects to the share without assigning a drive letter, so
                // files are reached through the UNC path itself.
                netResource.lpLocalName = "";       //ローカルネーム  例：→V
                netResource.lpRemoteName = remoteName;    //リモートネーム
                netResource.lpProvider = null; 
                // The password comes before the user name in the native signature; null for either
                // makes Windows use the current login's value.
                ret = (int)NetUse.WNetAddConnection3(IntPtr.Zero, ref netResource, pass, user, 1);
            }
            catch {
                // Any exception from the interop call, such as failure to load mpr.dll, becomes -1
                // instead of propagating.
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// ネットワークのマッピング
        /// </summary>
        /// <param name="drive">ドライブ</param>
        /// <param name="remoteName">リモートパス</param>
        public static int MapDisk(string drive, string remoteName)
        {
            // With null credentials the drive is mapped using the current login user and password.
            return NetUse.MapDisk(drive, remoteName, null, null);
        }
        public static int MapDisk(string drive,string remoteName,string user,string pass)
        {
            // Only empty strings are rejected; the native result code is returned as is, and
            // nothing is thrown for connection failures.
            if (drive == "") throw new System.ArgumentNullException();
            if (remoteName == "") throw new System.ArgumentNullException();


            int ret = -1;
            try
            {
                NETRESOURCE netResource = new NETRESOURCE();
                netResource.dwType = (uint)ResourceType.RESOURCETYPE_DISK;
                // Unlike Connect, the drive is passed as the local device name, so a drive letter
                // is assigned to the share.
                netResource.lpLocalName = drive;       //ローカルネーム  例：→V
                netResource.lpRemoteName = remoteName;    //リモートネーム
                netResource.lpProvider = null;  
                // The raw Win32 result is returned, 0 on success, and the caller must interpret
                // other codes, for example with GetMsgId.
                ret = (int)NetUse.WNetAddConnection3(IntPtr.Zero, ref netResource, pass, user, 1);
            }
            catch {
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// ネットワーク切断
        /// </summary>
        /// <param name="remoteName">リモートパス</param>
        /// <returns>ERROR_SUCCESS(0):成功】その他:エラー</returns>
        public static int DisConnectDisk(string remoteName)
        {
            // Returns the native result, or -1 if the interop call throws.
            int ret = -1;
            int flags = 0;
            try
            {
                // The last argument forces the connection closed even if files are still open on
                // it; ConnectDisk relies on this when it clears old sessions.
                ret = (int)WNetCancelConnection2A(remoteName, flags, true);
            }
            catch {
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// ネットワークマッピング切断
        /// </summary>
        /// <param name="drive">ドライブパス</param>
        /// <param name="remoteName">リモートパス</param>
        /// <returns>ERROR_SUCCESS(0):成功 ERROR_DEVICE_IN_USE(2404)：デバイスが使われています。 その他:エラー</returns>
        public static int DisConnectMapDisk(string drive, string remoteName)
        {
            // The result is 0 only when both the drive and the remote connection were cancelled;
            // otherwise it is the first failing code or -1.
            int ret = -1;
            int flags = 0;
            try
            {
                // The drive mapping is removed first, and the UNC connection is cancelled only if
                // that succeeded; for example, ERROR_DEVICE_IN_USE (2404) on the drive leaves the
                // remote connection in place and is returned.
                ret = (int)WNetCancelConnection2A(drive, flags, true);
                if (ret == (int)ErrorCodes.NO_ERROR)
                {
                    ret = (int)WNetCancelConnection2A(remoteName, flags, true);
                }
            }
            catch {
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// 共有フォルダに書き込み権限があるかどうか
        /// ※テスト用ファイルを作成して、該当パスに書き込める権限を持っているか調べる
        /// </summary>
        /// <param name="folder">調べるパス</param>
        /// <returns>true：あり false：なし</returns>
        public static bool IsKakikomiKengen(string folder)
        {
            try
            {
                // The probe file name is the current time to the second plus ".txt", fourteen
                // digits in all, so repeated checks rarely reuse a name.
                String fileName = DateTime.Now.ToString("yyyyMMddhhmmss") + ".txt";
                String path = folder + PATH_CHAR + fileName;
                // Creating the file is the permission test itself: any exception here goes to the
                // outer catch and the result is false.
                FileUtil.CreateFile(path, "このファイルは書き込みテストで作成されました。");
                try
                {
                    // The probe file is deleted straight away so the check leaves nothing in the
                    // share.
                    FileUtil.DeleteFile(path);
                }
                catch (Exception ex)
                {
                    //削除エラー、このエラーは無視する
                    string emsg = Util.Properties.Resources.SHARE_FOLDER_WRITE_ERROR + "フォルダ=" + folder + "  " + ex.Message;
                    logger.Error(CLASS_NAME, MethodBase.GetCurrentMethod().Name, "CPUT_0002", emsg);
                }
                // The result is true whenever the create succeeded, even if the delete failed,
                // because write access has been shown.
                return true;
            }
            catch (Exception ex)
            {
                // The failure is logged with the folder and exception text and reported as false,
                // not thrown; ConnectDisk turns that false into its own write-error exception.
                string emsg = Util.Properties.Resources.SHARE_FOLDER_WRITE_ERROR + "フォルダ=" + folder + "  " + ex.Message;
                logger.Error(CLASS_NAME, MethodBase.GetCurrentMethod().Name, "CPUT_0002", emsg);
                return false;
            }
        }

        /// <summary>
        /// 共有フォルダ存在チェック
        /// </summary>
        /// <param name="folder">フォルダパス</param>
        /// <returns>true：あり false：なし</returns>
        public static bool IsExist(string folder)
        {
            // The method name is read once and reused in both the debug and the error log lines.
            string MethodName = MethodBase.GetCurrentMethod().Name;
            try
            {
                // A missing folder returns false without an exception, and the result is only
                // logged at debug level.
                bool isExist = FileUtil.IsExistDirectory(folder);
                if (isExist)
                {
                    Network.Debug(MethodName, "共有フォルダＯＫ。");
                }
                else
                {
                    Network.Debug(MethodName, "共有フォルダＮＧ！！");
                }
                return isExist;
            }
            catch (Exception ex)
            {
                // Errors while checking, for example an unreachable server, are logged as a read
                // error and also reported as false, so callers cannot tell "missing" from "failed
                // to check".
                string emsg = Util.Properties.Resources.SHARE_FOLDER_READ_ERROR + "フォルダ=" + folder + "  " + ex.Message;
                logger.Error(CLASS_NAME, MethodName, "CPUT_0002", emsg);
                return false;
            }
        }

        /// <summary>
        /// パスを取得する
        /// </summary>
        /// <param name="server">サーバ名</param>
        /// <param name="folder">フォルダ名</param>
        /// <returns>パス</returns>
        public static string GetPath(string server, string folder)
        {
            // With server "srv" and folder "share" this gives "\\srv\share" on Windows, which is
            // the form that ConnectDisk splits apart and passes to the network calls.
            return PATH_CHAR + PATH_CHAR + server + PATH_CHAR + folder;
        }

        /// <summary>
        /// ユーザ取得し、ドメイン指定があれば付加する
        /// </summary>
        /// <param name="user">ユーザ</param>
        /// <param name="domain">ドメイン</param>
        /// <returns>ドメイン付きのユーザ</returns>
        public static string GetUser(string user, string domain)
        {
            if (domain != "")
            {
                user = domain + PATH_CHAR + user;
            }
            return user;
        }

        /// <summary>
        /// ログインユーザを取得する
        /// </summary>
        /// <returns>ログインユーザ</returns>
        public static string GetLoginUserName()
        {
            string user = "";
            if (user == "")
            {
                System.Security.Principal.WindowsIdentity wind = System.Security.Principal.WindowsIdentity.GetCurrent();
                System.DirectoryServices.DirectoryEntry domain = new System.DirectoryServices.DirectoryEntry(@"WinNT://" + wind.Name.Replace("\\", "/"));
                user = Convert.ToString(domain.Properties["FullName"].Value);
                // The value returned is the directory entry's Name, which is used only to show the
                // user in log text when no user was given.
                user = domain.Name;
            }
            return user;
        }

        #endregion

        /// <summary>
        /// DLLインポート
        /// </summary>

        [DllImport("mpr.dll")]
        private static extern uint WNetAddConnection3(
            [In] IntPtr hwndOwner,
            [In] ref NETRESOURCE lpNetResource,
            [In] string lpPassword,
            [In] string lpUsername,
            [In] int dwFlags);

        /// <summary>
        /// The A suffix is the ANSI entry point; with no CharSet given, the string argument is
        /// marshalled as ANSI to match it.
        /// </summary>
        [DllImport("mpr.dll")]
        private static extern uint WNetCancelConnection2A(
            [In] string lpName,
            [In] int dwFlags,
            [In] bool fForce);

        /// <summary>
        /// With no CharSet, lpBuffer is marshalled as ANSI, so GetMsg receives the system message
        /// in the system's ANSI code page.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint FormatMessage(
            uint dwFlags,
            IntPtr lpSource,
            uint dwMessageId,
            uint dwLanguageId,
            StringBuilder lpBuffer,
            int nSize,
            IntPtr Arguments);


        /// <summary>
        /// スコープを示します。
        /// </summary>
        [Flags]
        private enum ResourceScope : uint
        {
            RESOURCE_CONNECTED = 0x00000001,
            RESOURCE_GLOBALNET = 0x00000002,
            RESOURCE_REMEMBERED = 0x00000003,
        }

        /// <summary>
        /// ネットワークリソースの種類を定義します。
        /// </summary>
        [Flags]
        private enum ResourceType : uint
        {
            RESOURCETYPE_ANY = 0x00000000,
            //不明なリソースです。RESOURCETYPE_DISK、RESOURCETYPE_PRINT、または RESOURCETYPE_ANY ビットマスク以外のビットが設定された値は、不明の値とみなされます。
            RESOURCETYPE_UNKNOWN = 0xFFFFFFFF,
            //ディスクリソースであることを示します。
            RESOURCETYPE_DISK = 0x00000001,
            //印刷リソースであることを示します。
            RESOURCETYPE_PRINT = 0x00000002,
        }


        /// <summary>
        /// ネットワークリソースの表示タイプを定義します
        /// </summary>
        [Flags]
        private enum ResourceDisplayType : uint
        {
            //一般的なネットワークリソース表示オプションです。
            RESOURCEDISPLAYTYPE_GENERIC = 0x00000000,
            //グループなどのドメインリソース表示オプションです。
            RESOURCEDISPLAYTYPE_DOMAIN = 0x00000001,
            //サーバなどのサーバリソース表示オプションです。
            RESOURCEDISPLAYTYPE_SERVER = 0x00000002,
            //共有名などの共有リソース表示オプションです。
            RESOURCEDISPLAYTYPE_SHARE = 0x00000003,
            //ファイルリソース表示オプションです。
            RESOURCEDISPLAYTYPE_FILE = 0x00000004,
            // グループリソース表示オプションです。
            RESOURCEDISPLAYTYPE_GROUP = 0x00000005,
            //ネットワークの階層構造のリソースであることを示します。
            RESOURCEDISPLAYTYPE_TREE = 0x0000000A,
            //Novell NDS のコンテナリソースであることを示します。
            RESOURCEDISPLAYTYPE_NDSCONTAINER = 0x0000000B
        }


        /// <summary>
        /// ネットワークリソースの使用法を定義します。
        /// </summary>
        [Flags]
        private enum ResourceUsage : uint
        {
            //接続可能なネットワークリソースです。
            RESOURCEUSAGE_CONNECTABLE = 0x00000001,
            //呼出し用に他のネットワークリソースを含むことができるコンテナリソースです。
            RESOURCEUSAGE_CONTAINER = 0x00000002,
            //接続されているネットワークリソースです。
            RESOURCEUSAGE_ATTACHED = 0x00000010,
            //リソースの使用目的を内部呼出し用にし、それ以外は使用しません。
            RESOURCEUSAGE_RESERVED = 0x80000000,
            //呼出しに属すすべての値を合計したものです (RESOURCEUSAGE_CONNECTABLE、RESOURCEUSAGE_CONTAINER、およびRESOURCEUSAGE_ATTACHED)
            RESOURCEUSAGE_ALL = (RESOURCEUSAGE_CONNECTABLE | RESOURCEUSAGE_CONTAINER | RESOURCEUSAGE_ATTACHED),
        }
        /// <summary>
        /// エラーコードを定義します。
        /// </summary>
        public enum ErrorCodes : int
        {
            //警告なし、エラーなし。
            NO_ERROR = 0,
            //アクセスが拒否されました。
            ERROR_ACCESS_DENIED = 5,
            //ローカルデバイスが既に接続されています。
            ERROR_ALREADY_ASSIGNED = 85,
            //不正なパスワードです。
            ERROR_INVALID_PASSWORD = 86,
            //未指定または利用できない共有ネットワーク リソース名です。
            ERROR_BAD_NETPATH = 53,
            //ネットワーク リソース種別が一致しません。
            ERROR_BAD_DEV_TYPE = 66,
            //ネットワーク名が見つかりません。
            ERROR_BAD_NET_NAME = 67,
            //リソースまたはデバイスがビジーです。
            ERROR_BUSY = 170,
            //指定されたネットワーク名が無効です。 このエラーは、リモート システム上で WNetAddConnection2、または WNetAddConnection3が失敗したときに返される場合がることを示します。
            ERROR_INVALID_ADDRESS = 487,
            //デバイスが不正です。
            ERROR_BAD_DEVICE = 1200,
            //ローカルデバイスは現在の設定で使用されるため、接続できません。
            ERROR_DEVICE_ALREADY_REMEMBERED = 1202,
            //ネットワークに接続されていないか、デバイスを使用するのに不適切な通信経路です。
            ERROR_NO_NET_OR_BAD_PATH = 1203,
            //ネットワーク名はネットワーク プロバイダで認識されません。
            ERROR_BAD_PROVIDER = 1204,
            //プロファイルを開けません。
            ERROR_CANNOT_OPEN_PROFILE = 1205,
            //プロファイルが不正です。
            ERROR_BAD_PROFILE = 1206,
            //コンピューターまたはネットワーク上でエラーが発生しました。
            ERROR_EXTENDED_ERROR = 1208,
            //証明書を使用して複数のユーザーによる、サーバまたは共有リソースへの同時アクセスは許可されていません。既存の接続をすべて切断してから再試行してください。
            ERROR_SESSION_CREDENTIAL_CONFLICT = 1219,
            //ネットワークに接続されていません。
            ERROR_NO_NETWORK = 1222,
            //取り消されました。
            ERROR_CANCELLED = 1223,
            //ローカルコンピューターではユーザー名が不明か、またはパスワードが間違っています。
            ERROR_LOGON_FAILURE = 1326,
            //ユーザーアカウントの制約により、要求したリソースへの接続が妨げられます。
            ERROR_ACCOUNT_RESTRICTION = 1327,
            //アカウントのログオン時間が制限されています。
            ERROR_INVALID_LOGON_HOURS = 1328,
            //ワークステーションの操作が制限されています。
            ERROR_INVALID_WORKSTATION = 1329,
            //アカウントのパスワードが有効期限切れです。
            ERROR_PASSWORD_EXPIRED = 1330,
            //アカウントが使用禁止になっています。
            ERROR_ACCOUNT_DISABLED = 1331,
            //この ユーザー アカウントのパスワードは変更する必要があります。
            ERROR_PASSWORD_MUST_CHANGE = 1907,
            //ユーザー名が正しくありません。
            ERROR_BAD_USERNAME = 2202,
            //ネットワークリソースが接続されていません。
            ERROR_NOT_CONNECTED = 2250,
            //デバイスは現在使用中のため、要求された動作を完了できません。
            ERROR_DEVICE_IN_USE = 2404
        }

        /// <summary>
        /// WNetAddConnection3のパラメータで使用する構造体を定義します。
        /// </summary>
        private struct NETRESOURCE
        {
            /// <summary>
            /// The fields must stay in this order because the struct is passed by reference to
            /// WNetAddConnection3 and C# structs use sequential layout by default.
            /// </summary>
            public uint dwScope;        //ResourceScope型の値
            public uint dwType;         //ResourceType型の値
            public uint dwDisplayType;  //ResourceDisplayType型の値
            public uint dwUsage;        //ResourceUsage型の値
            //ローカルネーム
            public string lpLocalName;
            //リモートネーム
            public string lpRemoteName;
            //コメント
            public string lpComment;
            //プロバイダ
            public string lpProvider;
        }
    } // class

    /// <summary>
    /// A throttle for Application.DoEvents, meant to be called often from a long loop on the UI
    /// thread; each instance keeps its own last run time and interval.
    /// </summary>
    public class DoEvent
    {
        #region 現在時刻を保持
        /// <summary>
        /// DoEvent最終実行日時を取得します。
        /// </summary>
        public DateTime SaveTime { get { return mSaveTime; } }

        /// <summary>
        /// Starting at MinValue makes the first Do call always see a very large gap, so it always
        /// pumps messages.
        /// </summary>
        private DateTime mSaveTime = DateTime.MinValue;
        #endregion

        #region 最大実行間隔（秒）
        /// <summary>
        /// 最大実行間隔（秒）を取得、設定します。
        /// </summary>
        public double Max
        {
            set
            {
                // The seconds value and its TimeSpan copy are set together so Do compares against
                // the current setting; TimeSpan.FromSeconds throws for NaN or values outside the
                // TimeSpan range, leaving mMaxTime unchanged but mMax already set.
                mMax = value;
                mMaxTime = TimeSpan.FromSeconds(mMax);
            }
            get { return mMax; }
        }

        /// <summary>
        /// 最大実行間隔（秒）
        /// </summary>
        private double mMax = DEF_TIME;
        /// <summary>
        /// デフォルト値
        /// </summary>
        private const double DEF_TIME = 1.0;
        #endregion

        #region 最大実行間隔（場合によっては時刻）
        /// <summary>
        /// 最大実行間隔
        /// </summary>
        private TimeSpan mMaxTime = TimeSpan.FromSeconds(DEF_TIME);
        #endregion

        #region 現在時刻と最終実行日時との間隔
        /// <summary>
        /// 現在時刻と最終実行日時との間隔を取得します。（秒）
        /// </summary>
        public TimeSpan Sa { get { return mSa; } }

        /// <summary>
        /// MinValue only marks "Do not called yet"; after the first call Sa holds the gap measured
        /// by the latest Do.
        /// </summary>
        private TimeSpan mSa = TimeSpan.MinValue;
        #endregion

        #region 実行ステータス

        /// <summary>DoEventを呼び出す</summary>
        public bool Do()
        {
            bool ret = false;
            // The gap is measured from the last actual pump, not from the last call to Do, so
            // calls that skip pumping do not restart the wait.
            DateTime dt = DateTime.Now;
            mSa = dt.Subtract(mSaveTime);
            // The gap must strictly exceed the interval: with Max 1.0, a gap of exactly one second
            // does not pump, but 1.001 seconds does.
            if (mSa.CompareTo(mMaxTime) > 0)
            {
                // DoEvents processes pending window messages, so UI events can run inside the
                // caller's loop at this point.
                Application.DoEvents();
                // A fresh time is taken after pumping, so the time spent inside DoEvents is not
                // counted toward the next interval.
                mSaveTime = DateTime.Now;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 日時を現在日時にする。
        /// </summary>
        public void Reset()
        {
            // Marks now as the last run, so the next Do pumps only after another full interval has
            // passed.
            mSaveTime = DateTime.Now;
        }

        #endregion
    }
}
