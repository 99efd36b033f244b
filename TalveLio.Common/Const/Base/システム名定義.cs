namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// システム名定義
    /// </summary>
    public class SubsystemName
    {

        /// <summary>ユーザ認証</summary>
        public const string ユーザ認証 = "ユーザ認証";

        /// <summary>端末設定ツール</summary>
        public const string 端末設定ツール = "端末設定";

    }
}
