using TalveLio.Common.Logging;
using System.Data;
using System.Data.Common;

namespace TalveLio.Common.DaoAdapter
{
    /// <summary>
    /// Abstract wrapper around a database's DbDataAdapter. The select command goes through
    /// CommandAdapter, so filling a DataSet or DataTable uses the same command abstraction as
    /// direct execution. Each instance takes its LogService from GetInstance when it is
    /// constructed.
    /// </summary>
    public abstract class DataAdapterAdapter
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
        /// DbDataAdapter
        /// </summary>
        /// <value></value>
        public abstract DbDataAdapter DbDataAdapter { get; }


        /// <summary>
        /// SelectCommand
        /// </summary>
        /// <value></value>
        public abstract CommandAdapter SelectCommand { get; set; }

        /// <summary>
        /// Fillメソッド
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public abstract int Fill(DataSet dataSet);

        /// <summary>
        /// Fillメソッド
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="srcTable"></param>
        /// <returns></returns>
        public abstract int Fill(DataSet dataSet , string srcTable);

        /// <summary>
        /// Fillメソッド
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public abstract int Fill(DataTable dataTable);

        /// <summary>
        /// リソースの開放を行う
        /// </summary>
        public abstract void Dispose();
    }
}
