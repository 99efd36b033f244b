/*
 * Builds a SELECT statement from an OrMapBuffer mapping. SetFieldMap must run first: it resets and
 * refills the field list, FROM, WHERE, ORDER BY and GROUP BY parts kept in the instance fields.
 * ToSQL then joins whatever those parts hold into one string. Explicit SqlFrom, SqlWhere, SqlOrder
 * and SqlGroup text on the map takes precedence over clauses derived from the map's fields, keys
 * and order entries, and mapping failures are logged and rethrown as DaoBaseException.
 */
using System;
using System.Reflection;
using System.Text;
using TalveLio.Common.Logging;
using TalveLio.Common.Util;

namespace TalveLio.Common.DaoBase
{
    public class SQLStdSelect : SQLBufferBase
    {
        #region フィールド
        /// <summary>
        /// These hold clause bodies between SetFieldMap and ToSQL, and m_Sql is reused as the
        /// output buffer on every ToSQL call.
        /// </summary>
        private StringBuilder m_Field;
        private StringBuilder m_Where;
        private StringBuilder m_Order;
        private StringBuilder m_Sql;		
        /// <summary>
        /// An empty string means no GROUP BY is written and, until SetFieldMap runs, the FROM
        /// target is empty.
        /// </summary>
        private String m_Group = "";
        private String m_From = "";
        #endregion

        #region コンストラクタ
        /// <summary>
        /// size only sets the initial capacity of the field list, and the output buffer gets 100
        /// more for keywords.
        /// </summary>
        public SQLStdSelect(int size)
        {
            m_Field = new StringBuilder(size);
            m_Where = new StringBuilder();
            m_Order = new StringBuilder();
            m_Sql = new StringBuilder(size + 100);
        }
        #endregion

        #region プロパティ
        public override SQLType SqlType
        {
            get { return SQLType.SELECT; }
        }

        /// <summary>
        /// SQL文を取得
        /// </summary>
        /// <returns></returns>
        public override String ToSQL()
        {
            // Empties the reused buffer so repeated calls do not pile up earlier output.
            m_Sql.Remove(0, m_Sql.Length);

            m_Sql.Append("SELECT \n");
          
            m_Sql.Append(m_Field.ToString());
            
            m_Sql.Append(" \n");

            m_Sql.Append("FROM ");
            m_Sql.Append(m_From);

            // Optional clauses are added only when non-empty, so a mapping with no keys, order or
            // group yields just SELECT ... FROM.
            if (m_Where.Length != 0)
            {
                m_Sql.Append("\n WHERE ");
                m_Sql.Append(m_Where.ToString());
            }
            if (m_Group.Length != 0)
            {
                m_Sql.Append("\n GROUP BY ");
                m_Sql.Append(m_Group);

            }
            if (m_Order.Length != 0)
            {
                m_Sql.Append("\n ORDER BY ");
                m_Sql.Append(m_Order.ToString());

            }
            return m_Sql.ToString();

        }

        #endregion

        #region メソッド
        /// <summary>
        /// クリア
        /// </summary>
        public override void Clear()
        {
            // Only TableName is reset here, while the clause builders are emptied at the start of
            // SetFieldMap.
            TableName = "";
        }

        /// <summary>
        /// フィールドをマッピング
        /// </summary>
        /// <param name="map"></param>
        public override void SetFieldMap(OrMapBuffer map, bool param)
        {
            SetFieldMap(map, param, true);
		}

        public override void SetFieldMap(OrMapBuffer map,bool param, bool alias)
        {
            try
            {
                OrMapControl ctrl = map.GetMapCtrl();
                m_Field.Remove(0, m_Field.Length);
                m_Where.Remove(0, m_Where.Length);
                m_Order.Remove(0, m_Order.Length);
                m_Group = "";

                #region フィールドマッピング

                StringBuilder tmpSB = new StringBuilder();

                // Each field becomes a tab, its name, an optional " AS alias" and ",\n", so field
                // ID with alias Id gives "\tID AS Id,\n".
                for (int i = 0; i < ctrl.FieldCount; i++)
                {
                    tmpSB.Remove(0, tmpSB.Length);
                    tmpSB.Append("\t").Append(ctrl.GetFieldName(i));
                    if (alias)
                    {
                        tmpSB.Append(GetAlias(ctrl.GetFieldAlias(i)));
                    }
                    tmpSB.Append(",\n");
                    m_Field.Append(tmpSB.ToString());
                }
                #endregion

                // Explicit FROM text on the map wins, and otherwise the TableName set at the time
                // of this call is used.
                if (map.SqlFrom.Length > 0)
                {
                    m_From = map.SqlFrom;
                }
                else
                {
                    m_From = TableName;
                }

                StringCat(m_Field, ",\n");

                #region WHERE句
                if (map.SqlWhere.Length > 0)
                {
                    m_Where.Append(map.SqlWhere.ToString());
                }
                else
                {
                    for (int i = 0; i < ctrl.KeyCount; i++)
                    {
                        // A key is used only when its value, read as a string with non-strings
                        // read as empty, differs from ctrl.NO_OBJ.
                        if (!(ctrl.GetKeyValue(i) is String? (String)ctrl.GetKeyValue(i): "").Equals(ctrl.NO_OBJ))
                        {
                            m_Where.Append(ctrl.GetKeyName(i) + " =  ");
                            // With param set, the key's parameter name is written, and otherwise
                            // the value is inlined as a literal through GetSQLValue.
                            m_Where.Append(param ? ctrl.GetKeyParamName(i) : GetSQLValue(ctrl.GetKeyValue(i)));
                            m_Where.Append(" AND ");
                        }
                    }
                    StringCat(m_Where, "AND");
                }
                #endregion

                #region OrderBy句

                if (map.SqlOrder.Length > 0)
                {
                    m_Order.Append(map.SqlOrder.ToString());
                }
                else
                {
                    for (int i = 0; i < ctrl.OrderCount; i++)
                    {
                        // Name and sort text are joined with no space between them, so any spacing
                        // must come from GetOrderSort.
                        m_Order.Append(ctrl.GetOrderName(i) + ctrl.GetOrderSort(i) + ",");
                    }
                    StringCat(m_Order, ",");
                }
                #endregion

                #region Group句

                if (map.SqlGroup.Length > 0)
                {
                    m_Group = map.SqlGroup;
                }
                #endregion
            }
            catch (Exception e)
            {
                // 2011/7/20 ログ改修
                logger.Error(GetType().Name, MethodInfo.GetCurrentMethod().Name, "DAO_00002", e.Message);

                // After its message is logged, the caught exception is kept as the inner
                // exception.
                throw new DaoBaseException("DAO_00001", e);
            }
        }

        private String GetSQLValue(Object value)
		{
			if(value is String)
			{
				// Single quotes are doubled, so O'Neil becomes 'O''Neil'.
				return "'" + value.ToString().Replace("'", "''") + "'";
			}
			if(value is char)
			{
				return "'" + value.ToString().Replace("'", "''") + "'";
			}
			// Other types, such as numbers, are written unquoted through ToString.
			return value.ToString();
		}

        /// <summary>
        /// A null or empty alias adds nothing, so only the plain field name is selected.
        /// </summary>
        private String GetAlias(String alias)
        {
            if (alias == null || alias.Length == 0)
            {
                return "";
            }
            return " AS " + alias;
        }
        #endregion
    }
}
