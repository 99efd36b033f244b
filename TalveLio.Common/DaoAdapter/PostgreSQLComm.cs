/*
 * Builds PostgreSQL catalog queries that check whether a schema or table exists and that list a
 * table's columns. It also maps server error codes to event IDs and turns the column-listing
 * result into a TableStruct. GetSystemCatalogSQL and GetTableStruct form a pair: the reader passed
 * to GetTableStruct must come from the query GetSystemCatalogSQL builds, because columns are read
 * by position. Names are lowercased and their single quotes doubled before they are placed in SQL
 * literals. The class keeps no state, so its methods can be called in any order.
 */
namespace TalveLio.Common.DaoAdapter
{
    using Npgsql;
    using TalveLio.Common.DaoColType;
    using System;
    using System.Data;
    using System.Text;

    public class PostgreSQLComm
    {
        /// <summary>
        /// PostgreSQL SQLSTATE codes that Errmsg switches on: 28000 is invalid authorization, 3D000
        /// is an unknown database and 08006 is a connection failure.
        /// </summary>
        internal const string AUTH_FAILURE = "28000";
        /// <summary>
        /// Searched for in the message text when no SQLSTATE code is available.
        /// </summary>
        internal const string AUTH_FAILURE_STRING = "password authentication failed for user ";
        internal const string DATABASE_NOT_FOUND = "3D000";
        internal const string SERVER_CONNECT_REFUSE = "08006";

        /// <summary>
        /// Returns SQL listing one row per user column of the table, ordered by column number, with
        /// the columns scema, table, num, colname, coltype and len. A dotted name uses only its
        /// first two parts: "Sales.Orders" gives schema sales and table orders, and "a.b.c" gives
        /// schema a and table b.
        /// </summary>
        public string GetSystemCatalogSQL(string tableName)
        {
            string[] parts = tableName.ToLower().Split(new char[] { '.' });
            string schema = "";
            string table = "";
            if (parts.Length > 1)
            {
                schema = parts[0];
                table = parts[1];
            }
            else
            {
                // With no dot, the whole lowercased name is the table and the schema stays empty,
                // which selects the fallback schema filter below.
                table = tableName.ToLower();
            }
            StringBuilder builder = new StringBuilder(30);
            builder.Append("select\n");
            builder.Append("n.nspname as scema,\n");
            builder.Append("a.relname as table,\n");
            builder.Append("b.attnum as num,\n");
            builder.Append("b.attname as colname,\n");
            builder.Append("c.typname as coltype,\n");
            builder.Append("b.atttypmod as len\n");
            builder.Append("from \n");
            builder.Append("pg_class a,pg_attribute b,pg_type c,pg_namespace n\n");
            builder.Append("where\n");
            // Doubling single quotes keeps a name such as o'neil inside the string literal.
            builder.Append("a.relname = '").Append(table.Replace("'", "''")).Append("' and\n");
            if (schema.Length > 0)
            {
                builder.Append("n.nspname = '").Append(schema.Replace("'", "''")).Append("' and\n");
            }
            else
            {
                // Temporary tables live in pg_temp_N schemas, so the LIKE lets them match as well
                // as tables in public.
                builder.Append("( n.nspname = 'public' OR n.nspname like 'pg_temp%' ) and\n");
            }
            builder.Append("a.relnamespace = n.oid and\n");
            builder.Append("a.oid = b.attrelid and\n");
            builder.Append("b.atttypid = c.oid and\n");
            // System columns such as ctid have negative attnum, so this keeps only user columns.
            builder.Append("b.attnum > 0\n");
            builder.Append("order by b.attnum\n");
            return builder.ToString();
        }

        /// <summary>
        /// Returns SQL that yields one row if the lowercased schema exists and no rows otherwise.
        /// </summary>
        public string IsSchemaSQL(string schemaName)
        {
            string schema = schemaName.ToLower();
            StringBuilder builder = new StringBuilder(30);
            builder.Append("select \n");
            builder.Append("nspname\n");
            builder.Append("from ").Append("pg_namespace \n");
            builder.Append("where \n");
            builder.Append("nspname = '").Append(schema.Replace("'", "''")).Append("'");
            return builder.ToString();
        }

        /// <summary>
        /// Returns SQL yielding one row per matching relation in pg_class. It uses the same name
        /// splitting and schema fallback as GetSystemCatalogSQL, so an empty result means the name
        /// was not found.
        /// </summary>
        public string IsTableSQL(string tableName)
        {
            string[] parts = tableName.ToLower().Split(new char[] { '.' });
            string schema = "";
            string table = "";
            bool noSchema = false;
            if (parts.Length > 1)
            {
                schema = parts[0];
                table = parts[1];
            }
            else
            {
                table = tableName.ToLower();
                noSchema = true;
            }
            StringBuilder builder = new StringBuilder(30);
            builder.Append("SELECT\n");
            builder.Append("n.nspname AS scema,\n");
            builder.Append("a.relname AS table\n");
            builder.Append("FROM \n");
            builder.Append("pg_class a,pg_namespace n\n");
            builder.Append("WHERE\n");
            builder.Append("a.relname = '").Append(table.Replace("'", "''")).Append("' AND\n");
            if (noSchema)
            {
                builder.Append("( ");
                builder.Append("n.nspname = 'public' OR ");
                builder.Append("n.nspname like 'pg_temp%' ");
                builder.Append(") AND\n");
            }
            else
            {
                builder.Append("n.nspname = '").Append(schema.Replace("'", "''")).Append("' AND\n");
            }
            builder.Append("a.relnamespace = n.oid\n");
            return builder.ToString();
        }

        /// <summary>
        /// Returns a two-element array: index 0 is an event ID chosen from the SQLSTATE code, and
        /// index 1 is the CONNECTION_OPEN_FAILURE text formatted with "code:message". A null code
        /// is handled like an empty one.
        /// </summary>
        internal string[] Errmsg(string code, string message)
        {
            string[] err = new string[] { "", string.Format(Properties.Resources.CONNECTION_OPEN_FAILURE, code + ":" + message) };
            switch (code ?? "")
            {
                case SERVER_CONNECT_REFUSE:
                    err[0] = "ADP_00060";
                    break;

                case DATABASE_NOT_FOUND:
                    err[0] = "ADP_00061";
                    break;

                case AUTH_FAILURE:
                    err[0] = "ADP_00062";
                    break;

                // With no code, an authentication failure is recognized only from the message
                // text, and IndexOf > 0 requires the phrase to start after the first character;
                // anything else gets ADP_00031.
                case "":
                    if (message.IndexOf(AUTH_FAILURE_STRING) > 0)
                    {
                        err[0] = "ADP_00062";
                        break;
                    }
                    err[0] = "ADP_00031";
                    break;

                default:
                    err[0] = "ADP_00031";
                    break;
            }
            return err;
        }

        /// <summary>
        /// Reads every row of the GetSystemCatalogSQL result into a new TableStruct, adding one
        /// entry to each of its four lists per row so the lists stay index-aligned. Ordinals 3, 4
        /// and 5 are colname, coltype and len in that query.
        /// </summary>
        internal TableStruct GetTableStruct(IDataReader rd)
        {
            TableStruct tableStruct = new TableStruct();
            string typeName = "";
            ColType type = ColType.UNKNOWN;
            int len = 0;
            int precision = 0;
            int scale = 0;
            string colName = "";
            try
            {
                while (rd.Read())
                {
                    colName = rd.GetString(3);
                    typeName = rd.GetString(4);
                    len = rd.GetInt32(5);
                    // Only the integer, bpchar/varchar, timestamp, numeric and bytea names get a
                    // specific ColType, with bpchar and varchar sharing VC. Every other name,
                    // listed or not, becomes UNKNOWN, while ColOrgType keeps the raw name.
                    switch (typeName)
                    {
                        case "int2":
                            type = ColType.H;
                            break;

                        case "int4":
                            type = ColType.I;
                            break;

                        case "int8":
                            type = ColType.O;
                            break;

                        case "bpchar":
                            type = ColType.VC;
                            break;

                        case "varchar":
                            type = ColType.VC;
                            break;

                        case "timestamp":
                            type = ColType.DA;
                            break;

                        case "numeric":
                            type = ColType.X;
                            break;

                        case "bytea":
                            type = ColType.BL;
                            break;

                        case "char":
                            type = ColType.UNKNOWN;
                            break;

                        case "bool":
                            type = ColType.UNKNOWN;
                            break;

                        case "float4":
                            type = ColType.UNKNOWN;
                            break;

                        case "text":
                            type = ColType.UNKNOWN;
                            break;

                        case "name":
                            type = ColType.UNKNOWN;
                            break;

                        default:
                            type = ColType.UNKNOWN;
                            break;
                    }
                    tableStruct.ColName.Add(colName);
                    tableStruct.ColType.Add(type);
                    tableStruct.ColOrgType.Add(typeName);
                    // atttypmod is -1 when the type carries no modifier (int4 or text, for
                    // example), and such a column is stored with length 0.
                    if (len < 0)
                    {
                        tableStruct.ColLen.Add(0);
                    }
                    else
                    {
                        // The typmod includes a 4-byte header, and numeric packs precision in the
                        // high 16 bits and scale in the low ones. For example, numeric(10,2) has
                        // typmod 655366, which gives 655362, precision 10, scale 2 and len 1002.
                        // varchar(20) has typmod 24, which gives 20 and len 2000.
                        len -= 4;
                        if (typeName.Equals("numeric"))
                        {
                            precision = len / 0x10000;
                            scale = len - (precision * 0x10000);
                            len = (precision * 100) + scale;
                        }
                        else
                        {
                            len *= 100;
                        }
                        tableStruct.ColLen.Add(len);
                    }
                }
                // The reader is disposed here, once all rows have been read.
                rd.Dispose();
                return tableStruct;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
