namespace TalveLio.Common.Const.SysManageCommon
{
    /// <summary>
    /// BCPのReady/Standbyの状態
    /// </summary>
    public static class BCPステータス
    {
        /// <summary>
        /// Ready
        /// </summary>
        public const string レディ = "1";

        /// <summary>
        /// Standby
        /// </summary>
        public const string スタンバイ = "2";

        /// <summary>
        /// 状態に応じた文字列を返す
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static string GetMeisyo(string status)
        {
            // Exact ordinal match. A value such as " 1" or "01", or null, falls to default and
            // yields "".
            switch (status)
            {
                case BCPステータス.レディ:
                    return "レディ";
                case BCPステータス.スタンバイ:
                    return "スタンバイ";
                default:
                    return "";
            }
        }
    }
    /// <summary>
    /// BCPモードの状態
    /// </summary>
    public static class BCPモード
    {
        /// <summary>
        /// 通常
        /// </summary>
        public const string 通常 = "1";

        /// <summary>
        /// 局センター
        /// </summary>
        public const string 局センター = "2";

        /// <summary>
        /// 中国四国農政局
        /// </summary>
        public const string 中国四国農政局 = "3";

        /// <summary>
        /// 状態に応じた文字列を返す
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string GetMeisyo(string mode)
        {
            // "3" is a code separate from 局センター, not an alias. Anything other than "1" to "3"
            // gives "".
            switch (mode)
            {
                case BCPモード.通常:
                    return "通常";
                case BCPモード.局センター:
                    return "局センター";
                case BCPモード.中国四国農政局:
                    return "中国四国農政局";
                default:
                    return "";
            }
        }
    }

    /// <summary>
    /// メンテナンスモードの状態
    /// </summary>
    public static class メンテナンスモード
    {
        /// <summary>
        /// 通常
        /// </summary>
        public const string 通常 = "0";

        /// <summary>
        /// メンテナンス
        /// </summary>
        public const string メンテナンス = "1";

        /// <summary>
        /// メンテナンスかどうか
        /// </summary>
        /// <param name="mainte"></param>
        /// <returns></returns>
        public static string GetMeisyo(string mainte)
        {
            // Only "0" and "1" are named. Any other value, including null, shows as an empty
            // string, not as 通常.
            switch (mainte)
            {
                case メンテナンスモード.通常:
                    return "通常";
                case メンテナンスモード.メンテナンス:
                    return "メンテナンス";
                default:
                    return "";
            }
        }
    }

    /// <summary>
    /// システム間連携動作の状態
    /// </summary>
    public static class システム間連携処理フラグ
    {
        /// <summary>
        /// オフ
        /// </summary>
        public const string オフ = "0";

        /// <summary>
        /// オン
        /// </summary>
        public const string オン = "1";

        /// <summary>
        /// 動作可能かどうか
        /// </summary>
        /// <param name="flg"></param>
        /// <returns></returns>
        public static string GetMeisyo(string flg)
        {
            // Case order does not matter, since the labels are distinct constants. Values other
            // than "0" and "1" give "".
            switch (flg)
            {
                case システム間連携処理フラグ.オン:
                    return "オン";
                case システム間連携処理フラグ.オフ:
                    return "オフ";
                default:
                    return "";
            }
        }
    }

    /// <summary>
    /// 夜間同期処理の状態
    /// </summary>
    public static class 夜間同期処理フラグ
    {
        /// <summary>
        /// オフ
        /// </summary>
        public const string オフ = "0";

        /// <summary>
        /// オン
        /// </summary>
        public const string オン = "1";

        /// <summary>
        /// 動作可能かどうか
        /// </summary>
        /// <param name="flg"></param>
        /// <returns></returns>
        public static string GetMeisyo(string flg)
        {
            // Values other than "0" and "1", and null, give "".
            switch (flg)
            {
                case 夜間同期処理フラグ.オン:
                    return "オン";
                case 夜間同期処理フラグ.オフ:
                    return "オフ";
                default:
                    return "";
            }
        }
    }

    /// <summary>
    /// プロキシサーバー接続方式
    /// </summary>
    public static class プロキシ接続方式
    {
        /// <summary>
        /// 使用しない
        /// </summary>
        public const string 使用しない = "0";

        /// <summary>
        /// 使用する_認証なし
        /// </summary>
        public const string 使用する_認証なし = "1";

        /// <summary>
        /// 使用する_認証あり
        /// </summary>
        public const string 使用する_認証あり = "2";

        /// <summary>
        /// 使用する_システムの設定_認証なし
        /// </summary>
        public const string 使用する_システムの設定_認証なし = "3";

        /// <summary>
        /// 使用する_システムの設定_認証あり
        /// </summary>
        public const string 使用する_システムの設定_認証あり = "4";

        /// <summary>
        /// モードに応じた文字列を返す
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string GetMeisyo(string mode)
        {
            // Codes 3 and 4 are shown as using the Windows settings. Unlike the other GetMeisyo
            // methods here, unknown codes get a visible placeholder instead of "".
            switch (mode)
            {
                case プロキシ接続方式.使用しない:
                    return "使用しない";
                case プロキシ接続方式.使用する_認証なし:
                    return "使用する（認証無し）";
                case プロキシ接続方式.使用する_認証あり:
                    return "使用する（認証あり）";
                case プロキシ接続方式.使用する_システムの設定_認証なし:
                    return "Windowsの設定を使用する（認証無し）";
                case プロキシ接続方式.使用する_システムの設定_認証あり:
                    return "Windowsの設定を使用する（認証あり）";
                default:
                    return "（不明な設定）";
            }
        }

    }
}
