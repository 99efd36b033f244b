namespace TalveLio.Common.Const.MessageId
{
    #region 共通メッセージ定義

    /// <summary>
    /// 共通メッセージを定義
    /// </summary>
    public static class CommonMessageId
    {
        /// <summary>
        /// エラーメッセージ(ログ用)
        /// </summary>
        public const int MSG_NAIBU_ERROR = 4201;	

		/// <summary>
        /// DB初期化エラーメッセージ
        /// </summary>
        public const int MSG_DB_INIT_ERROR = 4202;

        /// <summary>
        /// 動作エリアエラーメッセージ
        /// </summary>
        public const int MSG_DOUSA_AREA_ERROR = 4203;

        /// <summary>
        /// 動作環境取得エラーメッセージ
        /// </summary>
        public const int MSG_ENV_ACCESS_ERROR = 4204;
    }
    #endregion
}
