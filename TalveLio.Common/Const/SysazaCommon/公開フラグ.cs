using System;

namespace TalveLio.Common.Const.SysazaCommon
{
    /// <summary>
    /// 公開フラグに関連するクラス
    /// </summary>
    public static class 公開フラグ
    {
        /// <summary>
        ///　設定なし
        /// </summary>
        public const string 設定なし = "";

        /// <summary>
        ///　非公開
        /// </summary>
        public const string 非公開 = "0";

        /// <summary>
        ///　公開
        /// </summary>
        public const string 公開 = "1";

        /// <summary>
        /// 公開日時のフォーマット
        /// </summary>
        public const string 公開日時フォーマット = "yyyy/MM/dd HH:mm";

        /// <summary>
        /// 公開日時未設定
        /// </summary>
        public static readonly DateTime 公開日時未設定 = new DateTime(1980, 1, 1);
        
    }
}
