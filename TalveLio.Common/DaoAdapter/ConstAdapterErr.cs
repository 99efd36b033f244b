/*
 * Error code strings that the adapters attach to DaoAdapterException and its subclasses, so
 * callers can branch on a stable code instead of provider messages.
 */
namespace TalveLio.Common.DaoAdapter {
    public class ConstAdapterErr {
        public const string ERROR_SQLITE_FILE_NOT_FOUND = "ADP_00010";

        public const string ERROR_SQLITE_FILE_EXISTED = "ADP_00011";

        public const string ERROR_SQLITE_FILE_READONRLY = "ADP_00012";

        public const string ERROR_SCHEMA_NOT_FOUND = "ADP_00004";

        public const string ERROR_SCHEMA_EXIST = "ADP_00005";

        public const string ERROR_TABLE_NOT_FOUND = "ADP_00001";

        public const string ERROR_TABLE_EXIST = "ADP_00002";

        /// <summary>
        /// SQLiteCmdAdapter compares the classified code to this value with Equals to decide
        /// whether to throw AdpDuplicateException instead of DaoAdapterException.
        /// </summary>
        public const string ERROR_DUPLICATE_ERR = "ADP_0003";

        public const string ERROR_COLUMN_NOT_FOUND = "ADP_00006";

        /// <summary>
        /// Fallback code for SQLite failures that match no more specific case, and for non-SQLite
        /// exceptions wrapped by the SQLite adapters.
        /// </summary>
        public const string ERROR_SQLITE_ERR = "ADP_00030";

        /// <summary>
        /// Its value, ADP_00031, is also passed as a literal by some SQLite adapter methods.
        /// </summary>
        public const string ERROR_POSGRE_ERR = "ADP_00031";

        public const string ERROR_ORACLE_ERR = "ADP_00033";

        public const string ERROR_ORACLE_RESOURCE_BUSY = "ADP_00034";

        public const string ERROR_SQLITE_LOCK_ERR = "ADP_00050";

        public const string ERROR_SQLITE_FILE_LOCK = "ADP_00051";

        public const string SERVER_CONNECT_REFUSE = "ADP_00060";

        public const string DATABASE_NOT_FOUND = "ADP_00061";

        public const string AUTH_FAILURE = "ADP_00062";
    }
}
