/*
 * Handles PostgreSQL table metadata: it turns DAO column types into PostgreSQL type names and
 * checks whether tables or schemas exist. All queries go through NpgsqlCmdAdapter, so the
 * ConnectionAdapter passed in must be an NpgsqlConAdapter. The SQL text comes from PostgreSQLComm,
 * and the result is read from an IDataReader. Every failure reaches the caller as a
 * DaoAdapterException with code "ADP_00031".
 */
using System;
using System.Data;
using Npgsql;
using TalveLio.Common.DaoColType;

namespace TalveLio.Common.DaoAdapter
{
    public class NpgsqlCreateTable : CreateTableAdapter
    {
        #region DAOのColType型からPostgreSQL型に変換
        /// <summary>
        /// DAOのColType型を
        /// PostgreSQLの型名に変換します。
        /// </summary>
        /// <param name="type">列の型</param>
        /// <param name="len">列の長さ</param>
        /// <param name="point">列の少数点</param>
        /// <returns>PostgreSQL型</returns>
        public override string CreateDbSystem(ColType type, int len, int point)
        {
            //tablecreatorColTypeに変える（サイズも加味する或る型は。）
            string retType = "";
            // The DAO type and length are first normalized by DbColType; the switch then works on
            // that result, not on the raw arguments.
            ColType colType = DbColType.TypeConv(type);
            short size = DbColType.TypeSizeConv(type, (short)len);
            // A type with no case here leaves retType empty, and the empty string is returned.
            switch (colType)
            {
                case ColType.integer:    //int
                    retType = "smallint";
                    break;
                case ColType.integer4:   //int4
                    retType = "integer";
                    break;
                case ColType.integer8:   // int8
                    retType = "bigint";
                    break;
                case ColType.numeric:  //numeric
                    retType = StringSize("numeric", size, point);
                    break;
                case ColType.character:  //char
                    retType = StringSize("char", size, 0);
                    break;
                case ColType.varchar:    //varchar
                    retType = StringSize("varchar", size, 0);
                    break;
                // text has no case of its own in the output: it becomes a sized varchar, the same
                // as varchar.
                case ColType.text:   //text
                    retType = StringSize("varchar", size, 0);
                    break;
                case ColType.timestamp:  //timestamp
                    retType = "timestamp";
                    break;
                // date and time are stored as fixed-length char columns, not as native PostgreSQL
                // date/time types; GetFieldDate and GetFieldTime read them back as strings.
                case ColType.date:   //date
                    retType = StringSize("char", size, 0);
                    break;
                case ColType.time:   //time
                    retType = StringSize("char", size, 0);
                    break;
                case ColType.bytea:  //bytea
                    retType = StringSize("bytea", size, 0);
                    break;
            }

            return retType;
        }
        #endregion

        #region テーブルの構造を取得
        /// <summary>
        /// テーブルの構造を取得します。
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="con">コネクション</param>
        /// <returns>テーブルの内部構造</returns>
        public override TableStruct GetTableStruct(string tableName, ConnectionAdapter con)
        {
            try
            {
                PostgreSQLComm sv = new PostgreSQLComm();
                string sql = sv.GetSystemCatalogSQL(tableName);
                // The cast throws InvalidCastException for any other connection type; the catch
                // below wraps it.
                IDataReader dr = new NpgsqlCmdAdapter((NpgsqlConAdapter)con) { CommandText = sql}.ExecuteReader();
                TableStruct ts = sv.GetTableStruct(dr);
                // The reader is closed before the count check, so it is released even when the
                // table turns out to be missing.
                dr.Dispose();

                // No rows from the catalog query means the table was not found. This exception is
                // caught just below and reported as "ADP_00031", like a query failure.
                if (ts.Count == 0) { throw new Exception(tableName + "が見つかりません。"); }

                return ts;
            }
            catch (Exception e)
            {
                // Every failure, the not-found case included, leaves as "ADP_00031" with the
                // original exception kept as the inner one.
                throw new DaoAdapterException("ADP_00031", e);
            }
        }
        #endregion

        #region テーブルが存在するかを検査
        /// <summary>
        /// テーブルが存在するかを検査します。
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="con">コネクション</param>
        /// <returns>存在すればtrue</returns>
        public override bool IsTable(string tableName, ConnectionAdapter con)
        {
            try
            {
                PostgreSQLComm sv = new PostgreSQLComm();
                // Exceptions from IsObject are already DaoAdapterException; the catch here wraps
                // them one level deeper.
                return IsObject(sv.IsTableSQL(tableName), con);
            }
            catch (Exception e)
            {
                throw new DaoAdapterException("ADP_00031", e);
            }
        }
        #endregion

        #region スキーマが存在するかを検査
        /// <summary>
        /// スキーマが存在するかを検査します。
        /// </summary>
        /// <param name="schemaName">スキーマ名</param>
        /// <param name="con">コネクション</param>
        /// <returns>存在すればtrue</returns>
        public override bool IsSchema(string schemaName, ConnectionAdapter con)
        {
            try
            {
                PostgreSQLComm sv = new PostgreSQLComm();
                return IsObject(sv.IsSchemaSQL(schemaName), con);
            }
            catch (Exception e)
            {
                throw new DaoAdapterException("ADP_00031", e);
            }
        }

        /// <summary>
        /// オブジェクトが存在するかを検査します。
        /// </summary>
        /// <param name="sql">検査に使用するSQL</param>
        /// <param name="con">コネクション</param>
        /// <returns>存在すればtrue</returns>
        private bool IsObject(string sql, ConnectionAdapter con)
        {
            try
            {
                // Same cast rule as GetTableStruct: only an NpgsqlConAdapter works here.
                IDataReader dr = new NpgsqlCmdAdapter((NpgsqlConAdapter)con) { CommandText = sql }.ExecuteReader();
                bool retVal = false;
                // The object exists if the query returns at least one row; the loop stops after
                // the first, so the row count does not matter.
                while (dr.Read())
                {
                    retVal = true;
                    break;
                }
                dr.Dispose();

                return retVal;
            }
            catch (Exception e)
            {
                throw new DaoAdapterException("ADP_00031", e);
            }
        }
        #endregion

    }
}
