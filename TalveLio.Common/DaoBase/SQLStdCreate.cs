/*
 * Builds CREATE TABLE SQL and its follow-up statements from a field mapping. Setting DbSystem
 * through this class picks a create-table adapter that turns column types into database type text.
 * SetFieldMap then fills the column and primary-key lists. ToSQLAry assembles the table statement
 * plus, for PostgreSQL systems, grants, a table comment and index statements. ToSQL throws because
 * the result is several statements, and ToSQLCreateInex returns only the index statements.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TalveLio.Common.DaoAdapter;
using System.Reflection;
using TalveLio.Common.Logging;
using TalveLio.Common.DaoColType;
using TalveLio.Common.Util;

namespace TalveLio.Common.DaoBase
{
    public class SQLStdCreate : SQLBufferBase
    {
        #region フィールド
        /// <summary>
        /// Column lines, each "\t&lt;name&gt;\t\t&lt;type&gt;,\n".
        /// </summary>
        protected StringBuilder m_Field;
        /// <summary>
        /// Comma-separated primary-key column names, with the trailing comma trimmed by
        /// SetFieldMap.
        /// </summary>
        protected StringBuilder m_Key;
        protected StringBuilder m_Sql;
        
        /// <summary>
        /// Chosen once by the DbSystem setter; it stays null for systems the setter does not list.
        /// </summary>
        CreateTableAdapter m_CreateAdp;

        private String mOption = "";
        #endregion

        #region コンストラクタ
        public SQLStdCreate(int size)
        {
            m_Field = new StringBuilder(size);

            m_Key = new StringBuilder();

            m_Sql = new StringBuilder(size + 100);
        }
        #endregion

        #region プロパティ

        public override SQLType SqlType
        {
            get { return SQLType.CREATE; }
        }

        /// <summary>
        /// Hides the base property, so the adapter is chosen only when DbSystem is set through an
        /// SQLStdCreate-typed reference; assigning via a SQLBufferBase reference stores the value
        /// without choosing one. Only the first assignment picks the adapter, and later ones only
        /// change the stored system.
        /// </summary>
        public new DbSystem DbSystem
        {
            get { return mDbSystem; }
            set
            {
                this.mDbSystem = value;
                if (m_CreateAdp == null)
                {
                    switch (this.mDbSystem)
                    {
                        case DbSystem.PgSql:
                        case DbSystem.Npgsql:
                            m_CreateAdp = new NpgsqlCreateTable();
                            break;
                        case DbSystem.Http:
                            m_CreateAdp = new HttpCreateTable();
                            break;
                        case DbSystem.SQLite:
                            m_CreateAdp = new SQLiteCreateTable();
                            break;
                            
                    }
                }
            }
        }

        /// <summary>
        /// createオプション
        /// </summary>
        public String Option
        {
            get { return mOption; } set { mOption = value; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// DBから接続しているデータベースにあわせたデータ型を返す
        /// </summary>
        /// <param name="type"></param>
        /// <param name="size"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        protected String GetDbSystem(ColType type, int size, int point ){
            // Generic types are mapped to SQL names before the adapter sees them: STRING to
            // VARCHAR, DECIMAL to NUMERIC, FIXSTRING to CHAR; other types pass through unchanged.
            ColType wkType = type;

            if (type == ColType.STRING)
            {
                wkType = ColType.VARCHAR;
            }
            else if (type == ColType.DECIMAL)
            {
                // DECIMALはNUMERIC型とする
                wkType = ColType.NUMERIC;
            }
            else if (type == ColType.FIXSTRING)
            {
                wkType = ColType.CHAR;
            }
            return m_CreateAdp.CreateDbSystem(wkType, size, point);
        }

        /// <summary>
        /// これは使用しない　
        /// </summary>
        /// <returns></returns>
    
        public override String ToSQL()
        {
            throw new System.Exception("CREATEは "+
                "ToSQL()ではなく "+
                "ToSQLAry[]を使用してください");
        }

        /// <summary>
        /// Create文を作成
        /// </summary>
        public override String[] ToSQLAry
        {
            get
            { 
                return ToSQLCreate();
            }
        }

        private string[] ToSQLCreate()
        {
            // Fixed slots are used: 0 table, 1 admin grant, 2 group grant, 3 comment, and 4 onward
            // one index each; unused slots stay empty strings.
            string[] createSql = new string[8];

            String tName = TableName;
            // The schema prefix is cut for constraint naming, e.g. "s.items" gives "items", so the
            // key is named items_PKey while the table is still created as s.items.
            int point = tName.IndexOf('.');
            if (point >= 0)
            {
                tName = TableName.Substring(point + 1);
            }

            m_Sql.Remove(0, m_Sql.Length);

            m_Sql.Append("CREATE ");
            // Option is inserted between CREATE and TABLE when set.
            if (mOption.Length != 0)
            {
                m_Sql.Append(mOption);
                m_Sql.Append(" ");
            }
            m_Sql.Append("TABLE ");
            m_Sql.Append(TableName);
            m_Sql.Append(" (\n");

            m_Sql.Append(m_Field);

            if (m_Key.Length == 0)
            {
                // Without a key the last column line is final, so its comma is removed and the
                // newline kept; with a key the comma stays because the CONSTRAINT line follows.
                m_Sql.Remove(m_Sql.Length - 2, 1);
            }
            else
            {
                m_Sql.Append("\tCONSTRAINT ");
                m_Sql.Append(tName);
                m_Sql.Append("_PKey");
                m_Sql.Append(" PRIMARY KEY (" + m_Key.ToString() + ")\n");


            }

            
            // TABLESPACE is written only for PostgreSQL systems; other systems ignore TableSpace
            // here.
            if (this.DbSystem == DbSystem.Npgsql || this.DbSystem == DbSystem.PgSql)
            {
                if (TableSpace.Length != 0)
                {
                    m_Sql.Append(") \n");
                    m_Sql.Append("TABLESPACE ").Append(TableSpace).Append(";\n");
                }
                else
                {
                    m_Sql.Append("); \n");
                }
            }
            else
            {
                m_Sql.Append("); \n");
            }

            createSql[0] = m_Sql.ToString();

            // Slot 0 is already set, so the loop starts at 1.
            for (int ii = 1; ii < createSql.Length ; ii++)
            {
                createSql[ii] = "";
            }
            if (this.DbSystem == DbSystem.Npgsql || this.DbSystem == DbSystem.PgSql)
            {
                if (Admin.Length != 0)
                {
                    createSql[1] = "GRANT ALL ON TABLE " + TableName + " TO  " + Admin + ";\n";
                }
                if (GroupRole.Length != 0)
                {
                    createSql[2] = "GRANT ALL ON TABLE " + TableName + " TO  " + GroupRole + ";\n";
                }
                if (Meisyo.Length != 0)
                {
                    // Single quotes in the description are doubled to keep the literal intact,
                    // e.g. it's becomes 'it''s'.
                    createSql[3] = "COMMENT ON TABLE  " + TableName + " IS  '" + Meisyo.Replace("'", "''") + "';\n";
                }


                // Index position n goes to slot 4 + n with index number n + 1, matching the names
                // the drop builder uses, and an empty list leaves its slot empty. IndexInfo needs
                // an entry for each position with a non-empty list.
                if (m_IndexName != null)
                {
                    // 最大3つ
                    for (int ii = 0; ii < m_IndexName.Length; ii++)
                    {
                        if (m_IndexName[ii].Count > 0)
                        {
                            createSql[4 + ii]
                                    = CreateIndexSql(ii + 1, m_IndexInfo[ii], m_IndexName[ii]);

                        }
                    }
                }
            }
            

            return createSql;

        }
        /// <summary>
        /// 他のデータＢＯＸへＩＮＤＥＸのみ接続する時利用
        /// </summary>
        /// <returns></returns>
        public string[] ToSQLCreateInex()
        {
            // Index statements go to slots 0 onward. Slots with no index, and all slots for
            // non-PostgreSQL systems, stay null rather than empty.
            string[] createSql = new string[3];

            if (this.DbSystem == DbSystem.Npgsql || this.DbSystem == DbSystem.PgSql)
            {
                if (m_IndexName != null)
                {
                    // 最大3つ
                    for (int ii = 0; ii < m_IndexName.Length; ii++)
                    {
                        if (m_IndexName[ii].Count > 0)
                        {
                            createSql[ii]
                                    = CreateIndexSql(ii + 1, m_IndexInfo[ii], m_IndexName[ii]);

                        }
                    }
                }
            }
            return createSql;
        }

        /// <summary>
        /// The index name is the schema-less table name plus _FKEY and the number. E.g. no 1 on
        /// s.items with unique "UNIQUE" and columns a, b gives "CREATE UNIQUE INDEX items_FKEY1 ON
        /// s.items (a,b) ;", with TABLESPACE added before the semicolon when set.
        /// </summary>
        private String CreateIndexSql(int no, String unique, List<string> nameList)
        {
            try
            {
                StringBuilder sBuf = new StringBuilder();

                String tName = TableName;
                int point = tName.IndexOf('.');
                if (point >= 0)
                {
                    tName = TableName.Substring(point + 1);
                }

                bool first = true;
                sBuf.Append("CREATE ");
                if (unique != null && unique.Length != 0)
                {
                    sBuf.Append(unique).Append(" ");
                }
                sBuf.Append("INDEX ");

                sBuf.Append(tName);
                sBuf.Append("_FKEY").Append(no);
                sBuf.Append(" ON ").Append(TableName);


                // UNIQUEINDEXくらい
                if (unique != null && unique.Length != 0)
                {
                    sBuf.Append(" (");
                }
                else
                {
                    sBuf.Append(" (");
                }


                // Columns are joined with commas and no spaces; an empty list yields "()".
                foreach (String str in nameList)
                {
                    if (!first)
                    {
                        sBuf.Append(",");
                    }
                    sBuf.Append(str);
                    first = false;
                }
                sBuf.Append(") ");

                if (TableSpace.Length != 0)
                {
                    sBuf.Append("TABLESPACE ").Append(TableSpace);
                }
                sBuf.Append(";");

                return sBuf.ToString();
            }
            catch (Exception e)
            {
                // 2011/7/20 ログ改修
                logger.Error(GetType().Name, MethodInfo.GetCurrentMethod().Name, "DAO_00002", e.Message);

                throw new DaoBaseException("DAO_00001", e);
            }
        }

        /// <summary>
        /// フィールドをマッピング
        /// </summary>
        /// <param name="map"></param>
        public override void SetFieldMap(OrMapBuffer map, bool param)
        {
            try
            {
                String str = "";

                OrMapControl ctrl = map.GetMapCtrl();

                // Both buffers are cleared first, so a second call replaces rather than appends.
                m_Field.Remove(0, m_Field.Length);
                m_Key.Remove(0, m_Key.Length);

                for (int i = 0; i < ctrl.FieldCount; i++)
                {
                    str = GetDbSystem(ctrl.GetFieldType(i), ctrl.GetFieldSize(i), ctrl.GetFieldPoint(i)); ;
                    // Columns whose type the adapter renders as empty are left out of the table.
                    if (str.Length != 0)
                    {
                        m_Field.Append("\t" + ctrl.GetFieldName(i) + "\t\t" + str + ",\n");
                    }
                }
                for (int i = 0; i < ctrl.KeyCount; i++)
                {
                    m_Key.Append(ctrl.GetKeyName(i) + ",");
                }
                // Removes the trailing comma, e.g. "id,seq," becomes "id,seq"; with no keys the
                // buffer stays empty and ToSQLAry adds no constraint.
                StringCat(m_Key, ",");
            }
            catch (Exception e)
            {
                // 2011/7/20 ログ改修
                logger.Error(GetType().Name, MethodInfo.GetCurrentMethod().Name, "DAO_00002", e.Message);

                throw new DaoBaseException("DAO_00001", e);
            }
        }
        #endregion
    }
}
