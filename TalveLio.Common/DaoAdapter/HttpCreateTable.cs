/*
 * Maps the program's column types to PostgreSQL type names for CREATE statements and queries the
 * database catalog through an HTTP command adapter. CreateDbSystem first normalizes the type and
 * length with DbColType, then picks a type name, adding size text through the base class's
 * StringSize for sized types. GetTableStruct, IsTable and IsSchema each build their SQL text with
 * PostgreSQLComm and run it on an HttpCmdAdapter, so the ConnectionAdapter passed in must be an
 * HttpConAdapter. Failures in the catalog methods reach callers as DaoAdapterException with code
 * ADP_00031.
 */
using System;
using TalveLio.Common.DaoColType;

namespace TalveLio.Common.DaoAdapter
{
    /// <summary>
    /// HTTP用テーブル作成処理クラス
    /// </summary>
    public class HttpCreateTable : CreateTableAdapter
    {
        //----------------------------
        //　DB用Create文の制作
        //----------------------------
        /// <summary>
        /// DB用カラム型、カラム長、文字長に従ったCreateの文を制作する処理
        /// </summary>
        /// <param name="type">カラム型</param>
        /// <param name="len">カラム長</param>
        /// <param name="point">少数点の長さ</param>
        /// <returns>DBシステム用Create文定義</returns>
        public override string CreateDbSystem(ColType type, int len, int point)
        {
            string cre = "";

            // Both conversions run before the switch, so the case taken depends on the normalized
            // type, not on the caller's type. In an unchecked context the short cast keeps only
            // the low 16 bits, so a len of 40000 arrives as -25536.
            ColType ctype = DbColType.TypeConv(type);
            short slen = DbColType.TypeSizeConv(type, (short)len);

            // A type not listed below leaves cre as the empty string, and that empty string is
            // returned.
            switch (ctype)
            {
                case ColType.SHORT:
                    cre = "smallint";
                    break;
                case ColType.INT:
                    cre = "integer";
                    break;
                case ColType.LONG:
                    cre = "bigint";
                    break;
                case ColType.DECIMAL:
                    // Only DECIMAL passes point through; every other sized type is built with 0
                    // for the fractional part.
                    cre = StringSize("numeric", slen, point);
                    break;
                case ColType.CHAR:
                    cre = StringSize("char", slen, 0);
                    break;
                case ColType.STRING:
                    cre = StringSize("varchar", slen, 0);
                    break;
                // XML is stored as varchar of the converted length, not as a native xml column.
                case ColType.XML:
                    cre = StringSize("varchar", slen, 0);
                    break;
                case ColType.TIMESTAMP:
                    cre = "timestamp";
                    break;
                // DATE and TIME are kept as fixed-length char text rather than as PostgreSQL date
                // or time types.
                case ColType.DATE:
                    cre = StringSize("char", slen, 0);
                    break;
                case ColType.TIME:
                    cre = StringSize("char", slen, 0);
                    break;
                case ColType.BYTEA:
                    cre = StringSize("bytea", slen, 0);
                    break;
            }
            return cre;
        }

        //------------------------------------------
        //　TableStructの取得
        //------------------------------------------
        /// <summary>
        /// テーブル情報及び指定テーブル配置情報の基本定義を返却する処理
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <param name="con">DB接続</param>
        /// <returns>指定テーブル配置情報の基本定義</returns>
        public override TableStruct GetTableStruct(string tableName, ConnectionAdapter con)
        {
            try
            {
                PostgreSQLComm g = new PostgreSQLComm();

                // The cast throws InvalidCastException for any other adapter type, and the catch
                // below wraps that exception.
                HttpCmdAdapter cm = new HttpCmdAdapter((HttpConAdapter)con);
                cm.CommandText = g.GetSystemCatalogSQL(tableName);

                System.Data.IDataReader rdr = cm.ExecuteReader();

                TableStruct ts = g.GetTableStruct(rdr);

                rdr.Dispose();

                // An empty catalog result means the table was not found. The exception thrown here
                // is caught below, so callers see ADP_00031 and get this message only as the inner
                // exception.
                if (ts.Count == 0)
                {
                    throw new Exception(tableName + "が見つかりません。");
                }

                return ts;
            }
            catch (Exception e)
            {
                throw new DaoAdapterException("ADP_00031", e);
            }
        }

        //----------------------------
        //　テーブル存在確認メソッド
        //----------------------------
        /// <summary>
        /// テーブル存在確認を処理
        /// </summary>
        /// <param name="tableName">テーブル名（スキーマ名.テーブル名 または テーブル名のみ）</param>
        /// <param name="con">DB接続</param>
        /// <returns>
        ///    True：テーブル存在  False：テーブルなし
        /// </returns>
        public override bool IsTable(string tableName, ConnectionAdapter con)
        {
            try
            {
                PostgreSQLComm g = new PostgreSQLComm();
                string Sql = g.IsTableSQL(tableName);

                // IsObject already wraps its own failures in DaoAdapterException, so a failure
                // here reaches callers as one DaoAdapterException nested inside another.
                return IsObject(Sql, con);
            }
            catch (Exception e)
            {
                throw new DaoAdapterException("ADP_00031", e);
            }
        }

        //----------------------------
        //　スキーマ存在確認メソッド
        //----------------------------
        /// <summary>
        /// スキーマ存在確認を処理
        /// </summary>
        /// <param name="schemaName">スキーマ名</param>
        /// <param name="con">DB接続</param>
        /// <returns>
        ///    True：スキーマ存在  False：スキーマなし
        /// </returns>
        public override bool IsSchema(string schemaName, ConnectionAdapter con)
        {
            try
            {
                PostgreSQLComm g = new PostgreSQLComm();
                string Sql = g.IsSchemaSQL(schemaName);

                return IsObject(Sql, con);
            }
            catch (Exception e)
            {
                throw new DaoAdapterException("ADP_00031", e);
            }
        }

        //----------------------------
        //　DB存在確認メソッド（内部関数）
        //----------------------------
        private bool IsObject(string sql, ConnectionAdapter con)
        {
            try
            {
                HttpCmdAdapter cm = new HttpCmdAdapter((HttpConAdapter)con);
                cm.CommandText = sql;

                System.Data.IDataReader rdr = cm.ExecuteReader();

                bool ret = false;
                // The loop ends after the first successful Read, so the result is true for one or
                // more rows and false for none; rows are not counted.
                while (rdr.Read())
                {
                    ret = true;
                    break;
                }
                rdr.Dispose();
                return ret;
            }
            catch (Exception e)
            {
                throw new DaoAdapterException("ADP_00031", e);
            }
        }
    }
}
