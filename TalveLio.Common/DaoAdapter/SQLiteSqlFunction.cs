/*
 * Builds SQLite's IfNull call by wrapping the given argument text unchanged.
 */
using System.Data.SQLite;


namespace TalveLio.Common.DaoAdapter
{
    public class SQLiteSqlFunction : SqlFunction
    {
        public override string IfNull(string param)
        {
            return "IfNull(" + param + ")";
        }

    }
}
