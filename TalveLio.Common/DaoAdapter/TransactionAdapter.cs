namespace TalveLio.Common.DaoAdapter
{
    using TalveLio.Common.Logging;

    /// <summary>
    /// Abstract transaction wrapper. Each instance takes its LogService from GetInstance when it is
    /// constructed. Subclasses implement Commit, Rollback and Dispose. HttpTranAdapter logs each
    /// failure and rethrows it as DaoAdapterException.
    /// </summary>
    public abstract class TransactionAdapter
    {
        /// <summary>
        /// ログサービス
        /// </summary>
        /// <returns></returns>
        private readonly LogService logger = LogService.GetInstance();

        /// <summary>
        /// ログサービス
        /// </summary>
        /// <returns></returns>
        public LogService Log
        {
            get
            {
                return logger;
            }
        }

        /// <summary>
        ///  トランザクションをコミットする
        /// </summary> 
        public abstract void Commit();
        /// <summary>
        /// トランザクションの本体をロールバックする
        /// </summary>
        public abstract void Rollback();
        /// <summary>
        /// リソースを開放する
        /// </summary>
        public abstract void Dispose();
    }
}
