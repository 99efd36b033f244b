namespace TalveLio.Common.Util
{
    /// <summary>
    /// メッセージＩＤ定義<br/>
    /// TalveLio.Common.Util クラス ライブラリ
    /// </summary>
    public class MessageID
    {
        /// <summary>ユーティリティー • メッセージＩＤ開始</summary>
        public const int 口口ユーティリティ口口 = 5601;			//	 5601
        /// <summary>処理に失敗しました。メッセージをご確認ください。</summary>
        public const int INTERNAL_ERROR                       = 5602;			//	 5602
        /// <summary>認証エラー。アクセス権がありません。</summary>
        public const int ERROR_ACCESS_DENIED                  = 5603;			//	 5603
        /// <summary>このローカルデバイス名は、既に接続中です。削除したあとにやりなおして下さい。</summary>
        public const int ERROR_ALREADY_ASSIGNED               = 5604;          //    5604
        /// <summary>無効なネットワークリソースの種類。</summary>
        public const int ERROR_BAD_DEV_TYPE                   = 5605;          //    5605
        /// <summary>ネットワークが認識できないローカルデバイス名です。</summary>
        public const int ERROR_BAD_DEVICE                     = 5606;          //    5606
        /// <summary>ネットワーク名が見つかりません。</summary>
        public const int ERROR_BAD_NET_NAME                   = 5607;          //    5607
        /// <summary>ネットワーク経路が見つかりません。</summary>
        public const int ERROR_BAD_NETPATH                    = 5608;          //    5608
        /// <summary>指定されたプロファイルの書式が無効です。</summary>
        public const int ERROR_BAD_PROFILE                    = 5609;          //    5609
        /// <summary>記録媒体プロバイダが、無効なプロバイダ名を返しました。</summary>
        public const int ERROR_BAD_PROVIDER                   = 5610;          //    5610
        /// <summary>ユーザー名が無効です。</summary>
        public const int ERROR_BAD_USERNAME                   = 5611;          //    5611
        /// <summary>ネットワークが忙しいです。</summary>
        public const int ERROR_BUSY                           = 5612;          //    5612
        /// <summary>操作がキャンセルされました。</summary>
        public const int ERROR_CANCELLED                      = 5613;          //    5613
        /// <summary>ネットワーク接続プロファイルが開けません。</summary>
        public const int ERROR_CANNOT_OPEN_PROFILE            = 5614;          //    5614
        /// <summary>このネットワークに対する既存の接続があります。</summary>
        public const int ERROR_DEVICE_ALREADY_REMEMBERED      = 5615;          //    5615
        /// <summary>ネットワーク接続が使用中です。</summary>
        public const int ERROR_DEVICE_IN_USE                  = 5616;          //    5616
        /// <summary>エラーは、直前に起こったエラーの原因を更新しようとしています。</summary>
        public const int ERROR_EXTENDED_ERROR                 = 5617;          //    5617
        /// <summary>ネットワークアドレスが有効でありません。</summary>
        public const int ERROR_INVALID_ADDRESS                = 5618;          //    5618
        /// <summary>無効なパスワード</summary>
        public const int ERROR_INVALID_PASSWORD               = 5619;          //    5619
        /// <summary>ネットワークユーザ名が有効でありません。</summary>
        public const int ERROR_LOGON_FAILURE                  = 5620;          //    5620
        /// <summary>ネットワーク経路が見つかりません。</summary>
        public const int ERROR_NO_NET_OR_BAD_PATH             = 5621;          //    5621
        /// <summary>ネットワーク上にネットワーク接続がありません。</summary>
        public const int ERROR_NO_NETWORK                     = 5622;          //    5622
        /// <summary>ネットワーク接続が存在しません。</summary>
        public const int ERROR_NOT_CONNECTED                  = 5623;          //    5623
        /// <summary>ネットワーク接続が競合しています。</summary>
        public const int ERROR_SESSION_CREDENTIAL_CONFLICT    = 5624;          //    5624
        /// <summary>ユーザー名またはパスワードが正しくありません。パスワードかユーザー名を再入力してください。</summary>
        public const int ERROR_ACCOUNT_RESTRICTION            = 5625;          //    5625
        /// <summary>選択したユーザーが、このコンピュータへのアクセスを許可していません。利用が許可されている時刻を確認して、アクセスを試してください。</summary>
        public const int ERROR_INVALID_LOGON_HOURS            = 5626;          //    5626
        /// <summary>指定されたネットワークのコンピュータ名が見つかりませんでした。</summary>
        public const int ERROR_INVALID_WORKSTATION            = 5628;          //    5628
        /// <summary>パスワードは、正しくありません。パスワード変更してください。</summary>
        public const int ERROR_PASSWORD_EXPIRED               = 5629;          //    5629
        /// <summary>ユーザーアカウントが無効です。パスワードかユーザー名を再入力してください。</summary>
        public const int ERROR_ACCOUNT_DISABLED               = 5630;          //    5630
        /// <summary>ネットワーク上のコンピュータまたは共有が見つかりません。パスワードかユーザー名を再入力してください。</summary>
        public const int SHARE_FOLDER_CONNECT_FAILURE         = 5651;          //    5651
        /// <summary>ネットワーク共有フォルダの読み取りに失敗しました。</summary>
        public const int SHARE_FOLDER_READ_ERROR              = 5652;          //    5652
        /// <summary>ネットワーク共有フォルダの書き込みに失敗しました。</summary>
        public const int SHARE_FOLDER_WRITE_ERROR             = 5653;          //    5653
    }
}
