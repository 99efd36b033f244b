/*
 * Translates a PostgreSQL error into the adapter's error code and a resource message. Both methods
 * read SqlState only when the exception is a PostgresException. Any other exception, or a state
 * not listed, falls back to ADP_00031 and the SQL statement failure message.
 */
using System;
using Npgsql;
using TalveLio.Common.DaoAdapter.Properties;

namespace TalveLio.Common.DaoAdapter
{
    /// <summary>
    /// HTTP用エラークラス
    /// </summary>
    class HttpErr
    {
        /// <summary>
        /// These are standard PostgreSQL SQLSTATE codes: unique violation, undefined table, invalid
        /// schema name, duplicate table, duplicate schema and undefined column.
        /// </summary>
        internal const string UNIQUE_VIOLATION = "23505";
        internal const string TABLE_NOT_FOUND = "42P01";
        internal const string SCHEMA_NOT_FOUND = "3F000";
        internal const string TABLE_EXIST = "42P07";
        internal const string SCHEMA_EXIST = "42P06";
        internal const string COLUMN_NOT_FOUND = "42703";

        /// <summary>
        /// エラーを取得する
        /// </summary>
        /// <param name="e">例外</param>
        /// <returns>エラー</returns>
        internal String GetErr(Exception e)
        {

            string er = "ADP_00031";
        
            switch ((e as PostgresException)?.SqlState)
            {
                case TABLE_NOT_FOUND:
                    er = "ADP_00001";
                    break;

                case TABLE_EXIST:
                    er = "ADP_00002";
                    break;

                case SCHEMA_NOT_FOUND:
                    er = "ADP_00004";
                    break;

                case SCHEMA_EXIST:
                    er = "ADP_00005";
                    break;

                case UNIQUE_VIOLATION:
                    // This is the same literal string that NpgsqlCmdAdapter compares against when
                    // choosing AdpDuplicateException, so the two must stay identical.
                    er = "ADP_0003";
                    break;

                case COLUMN_NOT_FOUND:
                    er = "ADP_00006";
                    break;
            }
            return (er);
        }

        /// <summary>
        /// エラーメッセージを取得する
        /// </summary>
        /// <param name="e">例外</param>
        /// <returns>エラーメッセージ</returns>
        internal String GetErrMsg(Exception e)
        {
            string er = Resources.SQL_STATEMENT_FAILURE;
        
            switch ((e as PostgresException)?.SqlState)
            {
                case TABLE_NOT_FOUND:
                    er = Resources.TABLE_NOT_FOUND;
                    break;

                case TABLE_EXIST:
                    er = Resources.TABLE_EXIST;
                    break;

                case SCHEMA_NOT_FOUND:
                    er = Resources.SCHEMA_NOT_FOUND;
                    break;

                case SCHEMA_EXIST:
                    er = Resources.SCHEMA_EXIST;
                    break;

                case UNIQUE_VIOLATION:
                    er = Resources.DATA_DUPLICATE;
                    break;

                case COLUMN_NOT_FOUND:
                    er = Resources.COLUMN_NOT_FOUND;
                    break;
            }
            // e.Message is supplied as format argument 0 for whichever resource text was chosen
            // above.
            return string.Format(er, e.Message);
        }
    }
}
