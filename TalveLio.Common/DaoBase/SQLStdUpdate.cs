/*
 * Builds an UPDATE statement that sets every mapped field to its parameter name and filters on
 * every key column. SetFieldMap fills the SET list and WHERE buffer. ToSQL combines them with
 * TableName, which is set separately.
 */
using System;
using System.Text;
using System.Reflection;
using TalveLio.Common.Logging;
using TalveLio.Common.Util;

namespace TalveLio.Common.DaoBase
{
    public class SQLStdUpdate : SQLBufferBase
    {
        #region フィールド
        private StringBuilder m_Field;
		private StringBuilder m_Where;
        private StringBuilder m_Sql;
		#endregion

		#region コンストラクタ
        public SQLStdUpdate(int size)
        {
            m_Field = new StringBuilder(size);
            m_Where = new StringBuilder();
            m_Sql = new StringBuilder(size + 100);
		}
		#endregion

        #region プロパティ
        public override SQLType SqlType
        {
            get { return SQLType.UPDATE; }
        }
        /// <summary>
        ///  SQL文を取得
        /// </summary>
        /// <returns></returns>
        public override String ToSQL()
        {
            m_Sql.Remove(0, m_Sql.Length);

            m_Sql.Append("UPDATE ");
            m_Sql.Append(TableName);

            m_Sql.Append(" SET \n");

            // The SET lines carry no trailing comma because SetFieldMap trims it.
            m_Sql.Append(m_Field.ToString());

            m_Sql.Append("\n");

            // With no keys the WHERE clause is left out and every row is updated.
            if (m_Where.Length != 0)
            {
                m_Sql.Append("WHERE ");
                m_Sql.Append(m_Where.ToString());
            }

            return m_Sql.ToString();
        }
        #endregion

        #region メソッド

        /// <summary>
        /// フィールドをマッピング
        /// </summary>
        /// <param name="map"></param>
        public override void SetFieldMap(OrMapBuffer map, bool param)
        {
            try
            {
                OrMapControl ctrl = map.GetMapCtrl();
                m_Field.Remove(0, m_Field.Length);
				m_Where.Remove(0, m_Where.Length);
                
				for (int i = 0; i < ctrl.FieldCount; i++)
				{
                    m_Field.Append("\t" + ctrl.GetFieldName(i) + " = " + ctrl.GetFieldParamName(i) + ",\n");
				}
                // Removes the last ",\n", e.g. fields a, b give "\ta = pa,\n\tb = pb".
                StringCat(m_Field, ",\n");

                for (int i = 0; i < ctrl.KeyCount; i++)
                {
                    m_Where.Append(ctrl.GetKeyName(i) + " =  " + ctrl.GetKeyParamName(i));
                    m_Where.Append(" AND ");
                }

                // Strips the final AND, leaving e.g. "k1 =  pk1 AND k2 =  pk2  ".
                StringCat(m_Where, "AND");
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
