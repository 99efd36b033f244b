namespace TalveLio.Common.DaoAdapter
{
    /// <summary>
    /// HTTP用命令文修飾子定義クラス
    /// </summary>
    public class HttpSqlFunction : SqlFunction
    {
        /// <summary>
        /// Null置換関数(COALESCEに置き換え)
        /// </summary>
        /// <param name="param">任意パラメータ</param>
        /// <returns>COALESCE句</returns>
        public override string IfNull(string param)
        {
            // param is inserted unchanged, so it must already hold the full argument list, e.g.
            // "col, 0".
            return " COALESCE(" + param + ")";
        }
    }
}
