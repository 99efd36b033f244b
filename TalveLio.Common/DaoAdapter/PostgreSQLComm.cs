namespace TalveLio.Common.DaoAdapter
{
    using Npgsql;
    using TalveLio.Common.DaoColType;
    using System;
    using System.Data;
    using System.Text;

    public class PostgreSQLComm
    {
        internal const string AUTH_FAILURE = "28000";
        internal const string AUTH_FAILURE_STRING = "password authentication failed for user ";
        internal const string DATABASE_NOT_FOUND = "3D000";
        internal const string SERVER_CONNECT_REFUSE = "08006";

        public string GetSystemCatalogSQL(string tableName)
        {
            string[] strArray = tableName.ToLower().Split(new char[] { '.' });
            string str = "";
            string str2 = "";
            if (strArray.Length > 1)
            {
                str = strArray[0];
                str2 = strArray[1];
            }
            else
            {
                str2 = tableName.ToLower();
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
            builder.Append("a.relname = '").Append(str2.Replace("'", "''")).Append("' and\n");
            if (str.Length > 0)
            {
                builder.Append("n.nspname = '").Append(str.Replace("'", "''")).Append("' and\n");
            }
            else
            {
                builder.Append("( n.nspname = 'public' OR n.nspname like 'pg_temp%' ) and\n");
            }
            builder.Append("a.relnamespace = n.oid and\n");
            builder.Append("a.oid = b.attrelid and\n");
            builder.Append("b.atttypid = c.oid and\n");
            builder.Append("b.attnum > 0\n");
            builder.Append("order by b.attnum\n");
            return builder.ToString();
        }

        public string IsSchemaSQL(string schemaName)
        {
            string str = schemaName.ToLower();
            StringBuilder builder = new StringBuilder(30);
            builder.Append("select \n");
            builder.Append("nspname\n");
            builder.Append("from ").Append("pg_namespace \n");
            builder.Append("where \n");
            builder.Append("nspname = '").Append(str.Replace("'", "''")).Append("'");
            return builder.ToString();
        }

        public string IsTableSQL(string tableName)
        {
            string[] strArray = tableName.ToLower().Split(new char[] { '.' });
            string str = "";
            string str2 = "";
            bool flag = false;
            if (strArray.Length > 1)
            {
                str = strArray[0];
                str2 = strArray[1];
            }
            else
            {
                str2 = tableName.ToLower();
                flag = true;
            }
            StringBuilder builder = new StringBuilder(30);
            builder.Append("SELECT\n");
            builder.Append("n.nspname AS scema,\n");
            builder.Append("a.relname AS table\n");
            builder.Append("FROM \n");
            builder.Append("pg_class a,pg_namespace n\n");
            builder.Append("WHERE\n");
            builder.Append("a.relname = '").Append(str2.Replace("'", "''")).Append("' AND\n");
            if (flag)
            {
                builder.Append("( ");
                builder.Append("n.nspname = 'public' OR ");
                builder.Append("n.nspname like 'pg_temp%' ");
                builder.Append(") AND\n");
            }
            else
            {
                builder.Append("n.nspname = '").Append(str.Replace("'", "''")).Append("' AND\n");
            }
            builder.Append("a.relnamespace = n.oid\n");
            return builder.ToString();
        }

        internal string[] Errmsg(string code, string str)
        {
            string[] strArray = new string[] { "", string.Format(Properties.Resources.CONNECTION_OPEN_FAILURE, code + ":" + str) };
            switch (code ?? "")
            {
                case SERVER_CONNECT_REFUSE:
                    strArray[0] = "ADP_00060";
                    break;

                case DATABASE_NOT_FOUND:
                    strArray[0] = "ADP_00061";
                    break;

                case AUTH_FAILURE:
                    strArray[0] = "ADP_00062";
                    break;

                case "":
                    if (str.IndexOf(AUTH_FAILURE_STRING) > 0)
                    {
                        strArray[0] = "ADP_00062";
                        break;
                    }
                    strArray[0] = "ADP_00031";
                    break;

                default:
                    strArray[0] = "ADP_00031";
                    break;
            }
            return strArray;
        }

        internal TableStruct GetTableStruct(IDataReader rd)
        {
            TableStruct struct2 = new TableStruct();
            string str = "";
            ColType type = ColType.UNKNOWN;
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            string item = "";
            try
            {
                while (rd.Read())
                {
                    item = rd.GetString(3);
                    str = rd.GetString(4);
                    num = rd.GetInt32(5);
                    switch (str)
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
                    struct2.ColName.Add(item);
                    struct2.ColType.Add(type);
                    struct2.ColOrgType.Add(str);
                    if (num < 0)
                    {
                        struct2.ColLen.Add(0);
                    }
                    else
                    {
                        num -= 4;
                        if (str.Equals("numeric"))
                        {
                            num2 = num / 0x10000;
                            num3 = num - (num2 * 0x10000);
                            num = (num2 * 100) + num3;
                        }
                        else
                        {
                            num *= 100;
                        }
                        struct2.ColLen.Add(num);
                    }
                }
                rd.Dispose();
                return struct2;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
