/*
 * Builds an ALTER TABLE ... ADD COLUMN statement for one added field of a mapping.
 * SetFieldMap(map, idx) takes the table name and fills m_Field with a single column line typed
 * through the create adapter, and ToSQL wraps that line. The bool form of SetFieldMap throws, so
 * the create-table field loop is not used here.
 */
using System;
using TalveLio.Common.DaoAdapter;
using System.Reflection;
using TalveLio.Common.Logging;
using TalveLio.Common.DaoColType;
using TalveLio.Common.Util;

namespace TalveLio.Common.DaoBase
{
    public class SQLStdAlter : SQLStdCreate
    {
        #region コンストラクタ
        public SQLStdAlter(int size) : base(size) { }

        #endregion

        #region プロパティ

        public override SQLType SqlType
        {
            get { return SQLType.ALTER; }
        }
        /// <summary>
        /// Alter文を作成
        /// </summary>
        public override String ToSQL()
        {
            // m_Field is expected to hold the line written by SetFieldMap(map, idx), which ends in
            // ",\n".
            m_Sql.Remove(0, m_Sql.Length);

            m_Sql.Append("ALTER TABLE ");
            m_Sql.Append(TableName);
            m_Sql.Append(" ADD COLUMN ");

            m_Sql.Append(m_Field);
            // Drops the comma before the final newline, e.g. "\tage\t\t<type>,\n" ends as
            // "\tage\t\t<type>\n; \n".
            m_Sql.Remove(m_Sql.Length - 2, 1);
            m_Sql.Append("; \n");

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
            throw new System.Exception("SQLStdAlterはこのメソッドを使用できません。"
                + "SetFieldMap(OrMapBuffer, int)を使用してください");
        }

        /// <summary>
        /// フィールドをマッピング
        /// </summary>
        /// <param name="map"></param>
        public void SetFieldMap(OrMapBuffer map, int idx)
        {
            try
            {
                TableName = map.TableName;
                
                string str = "";

                OrMapControl ctrl = map.GetMapCtrl();

                m_Field.Remove(0, m_Field.Length);

                // The type text comes from the adapter chosen when DbSystem was set; an empty
                // result leaves m_Field empty.
                str = GetDbSystem(ctrl.GetAddFieldType(idx),
                     ctrl.GetAddFieldSize(idx), ctrl.GetAddFieldPoint(idx));

                if (str.Length != 0)
                {
                    m_Field.Append("\t" + ctrl.GetAddFieldName(idx) + "\t\t" + str + ",\n");
                }
              
            }
            catch (Exception e)
            {
                // 2011/7/20 ログ改修
                logger.Error(GetType().Name, MethodInfo.GetCurrentMethod().Name, "DAO_00002", e.Message);

                // Failures are logged and rethrown wrapped in DaoBaseException.
                throw new DaoBaseException("DAO_00001", e);
            }
        }
        #endregion
    }
}
