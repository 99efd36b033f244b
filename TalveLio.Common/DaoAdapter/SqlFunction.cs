/*
 * Abstract hook for a database-specific IfNull SQL expression string.
 */
using TalveLio.Common.DaoAdapter.DaoRdb;

namespace TalveLio.Common.DaoAdapter
{
   public abstract class SqlFunction
    {
        public abstract string IfNull(string param);
    }
}
