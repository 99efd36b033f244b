/*
 * Builds a DELETE statement whose WHERE clause matches every key column of a mapping against its
 * parameter name. SetFieldMap fills the condition buffer, and ToSQL combines it with TableName,
 * which is set separately.
 */
using System;
using System.Text;
using System.Reflection;
using TalveLio.Common.Logging;
using TalveLio.Common.Util;

namespace TalveLio.Common.DaoBase
{
    public class SQLStdDelete : SQLBufferBase
    {
        #region フィールド
		private StringBuilder m_Where;
        private StringBuilder m_Sql;
		#endregion

		#region コンストラクタ
        public SQLStdDelete(int size)
        {
            m_Where = new StringBuilder( size);
            m_Sql = new StringBuilder(size + 100);
		}
		#endregion

        #region プロパティ

        public override SQLType SqlType
        {
            get { return SQLType.DELETE; }
        }
        /// <summary>
        ///  SQL文を取得
        /// </summary>
        /// <returns></returns>
        public override String ToSQL()
        {
            m_Sql.Remove(0, m_Sql.Length);

            m_Sql.Append("DELETE FROM ");
            m_Sql.Append(TableName);

            m_Sql.Append(" \n");

            // When the mapping has no keys the WHERE clause is omitted and the statement covers
            // the whole table.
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
                m_Where.Remove(0, m_Where.Length);
                for (int i = 0; i < ctrl.KeyCount; i++)
                {
                    m_Where.Append(ctrl.GetKeyName(i) + " =  " + ctrl.GetKeyParamName(i));
                    m_Where.Append(" AND ");
                }

                // Strips the final AND, e.g. "id =  <p> AND " becomes "id =  <p>  " with the
                // spaces left behind.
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
