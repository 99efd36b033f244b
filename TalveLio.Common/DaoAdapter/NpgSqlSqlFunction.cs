/*
 * PostgreSQL form of the SQL helper functions; the NULL substitute is written with COALESCE.
 */
using Npgsql;

namespace TalveLio.Common.DaoAdapter
{
    public class NpgsqlSqlFunction : SqlFunction
    {
        #region IfNull(string param)
        /// <summary>
        /// NULLのとき代替処理をする関数
        /// </summary>
        /// <param name="param">SQLのパラメータ</param>
        /// <returns>変換した文字列表現</returns>
        public override string IfNull(string param)
        {
            // param goes inside the parentheses unchanged, so it must hold the whole argument
            // list: "price, 0" gives " COALESCE(price, 0)". The leading space keeps it apart from
            // the SQL before it.
            return " COALESCE(" + param + ")";
        }
        #endregion
    }
}
