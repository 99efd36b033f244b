/*
 * Turns a failed Npgsql call into this layer's error code and a resource message, chosen by the
 * SQLSTATE the PostgreSQL server reported. GetErr and GetErrMsg switch on the same six states, and
 * NpgsqlDataAdapter.Fill(DataSet, string) calls both on one exception. A state added to one switch
 * should also go into the other, or the code and the text will no longer match.
 */
using Npgsql;
using TalveLio.Common.DaoAdapter.Properties;

namespace TalveLio.Common.DaoAdapter
{
    internal class NpgErr
    {
        /// <summary>
        /// SQLSTATE values defined by PostgreSQL; the two switches below compare the server's state
        /// string against them.
        /// </summary>
        internal const string UNIQUE_VIOLATION = "23505";
        internal const string TABLE_NOT_FOUND = "42P01";
        internal const string SCHEMA_NOT_FOUND = "3F000";
        internal const string TABLE_EXIST = "42P07";
        internal const string SCHEMA_EXIST = "42P06";
        internal const string COLUMN_NOT_FOUND = "42703";


        internal string GetErr(NpgsqlException e)
        {
            string rtn = "ADP_00031";

            // An NpgsqlException that is not a PostgresException carries no server state, so the
            // switch value is null, no case matches and the default "ADP_00031" is returned.
            switch ((e as PostgresException)?.SqlState)
            {
                case TABLE_NOT_FOUND:
                    rtn = "ADP_00001";
                    break;

                case TABLE_EXIST:
                    rtn = "ADP_00002";
                    break;

                case SCHEMA_NOT_FOUND:
                    rtn = "ADP_00004";
                    break;

                case SCHEMA_EXIST:
                    rtn = "ADP_00005";
                    break;

                case UNIQUE_VIOLATION:
                    rtn = "ADP_0003";
                    break;
                case COLUMN_NOT_FOUND:
                    rtn = "ADP_00006";
                    break;
            }

            return rtn;
        }


        internal string GetErrMsg(NpgsqlException e)
        {
            // Used when the state is null or not one of the six listed, so every failure still
            // gets a message.
            string rtn = Resources.SQL_STATEMENT_FAILURE;

            switch ((e as PostgresException)?.SqlState)
            {
                case TABLE_NOT_FOUND:
                    rtn = Resources.TABLE_NOT_FOUND;
                    break;

                case TABLE_EXIST:
                    rtn = Resources.TABLE_EXIST;
                    break;

                case SCHEMA_NOT_FOUND:
                    rtn = Resources.SCHEMA_NOT_FOUND;
                    break;

                case SCHEMA_EXIST:
                    rtn = Resources.SCHEMA_EXIST;
                    break;

                case UNIQUE_VIOLATION:
                    rtn = Resources.DATA_DUPLICATE;
                    break;

                case COLUMN_NOT_FOUND:
                    rtn = Resources.COLUMN_NOT_FOUND;
                    break;
            }

            // Each resource text is used as a format string: e.Message fills its {0} placeholder,
            // so the driver's own wording follows the localized text.
            return string.Format(rtn, e.Message);
        }
    }
}
