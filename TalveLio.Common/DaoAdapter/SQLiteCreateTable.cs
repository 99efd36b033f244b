/*
 * Supplies the SQLite side of table handling. CreateDbSystem turns an abstract column type and
 * size into a SQLite type name. GetTableStruct learns a table's columns by filling a DataTable
 * from a query that returns no rows, and IsTable looks the name up in sqlite_master. Failures are
 * wrapped in DaoAdapterException.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;

using TalveLio.Common.DaoAdapter.Properties;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Logging;
using TalveLio.Common.DaoColType;

namespace TalveLio.Common.DaoAdapter
{
    /// <summary>
    /// CraeteTableアダプタの実装クラス
    /// </summary>
    public class SQLiteCreateTable : CreateTableAdapter
    {
        /// <summary>
        /// 列の型情報からSQLiteの型名を作成する
        /// </summary>
        /// <param name="type">列の型</param>
        /// <param name="len">桁数</param>
        /// <param name="point">小数桁数</param>
        /// <returns>型名</returns>
        public override string CreateDbSystem(ColType type, int len,int point)
        {
            string dbsystem = "";

            // Both the type and the size are normalized through DbColType first; len is cast to
            // short, so values above 32767 do not pass through unchanged.
            var colType = DbColType.TypeConv(type);
            var info = DbColType.TypeSizeConv(type, (short)len);

            // A type with no case here yields an empty string. INT and LONG both become integer,
            // DATE and TIME become sized char columns, and BOOLEAN becomes varchar(1).
            switch (colType)
            {
                case ColType.SMALLINT:
                    dbsystem = "smallint";
                    break;
                case ColType.INT:
                    dbsystem = "integer";
                    break;
                case ColType.LONG:
                    dbsystem = "integer";
                    break;
                case ColType.NUMERIC:
                    dbsystem = StringSize("numeric", info, point);
                    break;
                case ColType.CHAR:
                    dbsystem = StringSize("char", info, 0);
                    break;
                case ColType.VARCHAR:
                    dbsystem = StringSize("varchar", info, 0);
                    break;
                case ColType.XML:
                    dbsystem = StringSize("varchar", info, 0);
                    break;
                case ColType.TIMESTAMP:
                    dbsystem = "timestamp";
                    break;
                case ColType.DATE:
                    dbsystem = StringSize("char", info, 0);
                    break;
                case ColType.TIME:
                    dbsystem = StringSize("char", info, 0);
                    break;
                case ColType.BOOLEAN:
                    dbsystem = "varchar(1)";
                    break;
      
            }
            return dbsystem;
        }

        /// <summary>
        /// テーブルの構成を返す
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="con">対象コネクションクラス</param>
        /// <returns>取得したテーブルの構造</returns>
        public override TableStruct GetTableStruct(string tableName, ConnectionAdapter con)
        {
            try
            {
                var sql = new StringBuilder(30);
                // The NOT EXISTS condition is false whenever the table has a row, and an empty
                // table has nothing to return, so the result is always empty and only column
                // metadata is read. For table t the text is SELECT * FROM t WHERE NOT EXISTS
                // (SELECT * FROM t).
                sql.Append("SELECT * FROM ").Append(tableName);
                sql.Append(" WHERE NOT EXISTS (SELECT * FROM ").Append(tableName).Append(")");
                // This resolves to the wrapper class in this namespace, not the provider's class,
                // so failures arrive as DaoAdapterException.
                SQLiteDataAdapter da = new SQLiteDataAdapter(sql.ToString(), con);
                System.Data.DataTable dt = new System.Data.DataTable();

                da.Fill(dt);

                var tbls = new TableStruct();
                int col_len = 0;
                foreach (DataColumn col in dt.Columns)
                {
                    tbls.ColName.Add(col.ColumnName);
                    tbls.ColType.Add(DbColType.GetColType(col.DataType));
                    tbls.ColOrgType.Add(col.DataType.ToString());
                    // A negative MaxLength, meaning no length is known, becomes 0; otherwise the
                    // length is multiplied by 100, so 10 is recorded as 1000.
                    col_len = (col.MaxLength < 0) ? 0 : col.MaxLength * 100;
                    tbls.ColLen.Add(col_len);
                }
                dt.Dispose();
                return tbls;
            }
            catch (Exception e)
            {
                throw new DaoAdapterException(ConstAdapterErr.ERROR_SQLITE_ERR, e);
            }
        }

        /// <summary>
        /// 対象テーブルがあるかを確認
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="con">対象コネクションクラス</param>
        /// <returns>true → あり、false → なし</returns>
        public override bool IsTable(string tableName, ConnectionAdapter con)
        {
            try
            {
                // For main.users the prefix becomes main. and the lookup runs against
                // main.sqlite_master for users; with no dot the default sqlite_master is used.
                // Parts after a second dot are ignored.
                string[] arrtbl = tableName.Split('.');
                string 接頭辞 = "";
                string 末尾 = "";
                if (arrtbl.Length > 1)
                {
                    接頭辞 = arrtbl[0] + ".";
                    末尾 = arrtbl[1].ToLower();
                }
                else
                {
                    末尾 = tableName.ToLower();
                }
                var sql = new StringBuilder(30);
                sql.Append("SELECT type,tbl_name FROM ");
                sql.Append(接頭辞).Append("sqlite_master ");
                // Both sides are lowercased, so the match ignores case; the name is bound as a
                // parameter while the prefix is placed into the text.
                sql.Append(" where type='table' and lower(tbl_name) = @tbl_name");

                var cmd = new SQLiteCmdAdapter((SQLiteConAdapter)con);
                cmd.CommandText = sql.ToString();
                cmd.AddParameter("@tbl_name", 末尾);
                IDataReader rdr = cmd.ExecuteReader();
                bool retflg = false;
                // The first row found is enough; the loop exits after one Read.
                while (rdr.Read())
                {
                    retflg = true;
                    break;
                }
                rdr.Dispose();
                return retflg;
            }
            catch (Exception e)
            {
                // Any failure, including an unknown database prefix, is reported with code
                // ADP_00031.
                throw new DaoAdapterException("ADP_00031", e);
            }
        }

        /// <summary>
        /// 対象スキーマがあるかを確認
        /// </summary>
        /// <param name="schemaName">スキーマ名</param>
        /// <param name="con">対象コネクションクラス</param>
        /// <returns>true → あり、false → なし</returns>
        public override bool IsSchema(string schemaName, ConnectionAdapter con)
        {
            try
            {
                throw new Exception("実装されてません");
            }
            catch (Exception e)
            {
                throw new DaoAdapterException("ADP_00031", e);
            }
        }


    }
}
