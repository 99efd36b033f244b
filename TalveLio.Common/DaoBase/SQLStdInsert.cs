/*
 * Builds an INSERT or REPLACE statement listing every mapped field and its parameter name.
 * SetFieldMap writes the column list and VALUES list into m_Field, which Buffer exposes for direct
 * editing. ToSQL prefixes the command word and TableName.
 */
using System;
using System.Reflection;
using System.Text;
using TalveLio.Common.Logging;
using TalveLio.Common.Util;

namespace TalveLio.Common.DaoBase
{
    public class SQLStdInsert : SQLBufferBase
    {
        #region enum
        public enum CmdType : short
        {
            INSERT = 0,     //INSERT INTO
            REPLACE = 1     //REPLACE
        }
        #endregion

        #region フィールド        
        private StringBuilder m_Field;        
        private StringBuilder m_Sql;
        /// <summary>
        /// Defaults to INSERT, the enum's zero value.
        /// </summary>
        private SQLStdInsert.CmdType mCmdType;
        #endregion

        #region コンストラクタ
        public SQLStdInsert(int size)
        {
            m_Field = new StringBuilder(size);            
            m_Sql = new StringBuilder(size + 100);            
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// SQL文を取得
        /// </summary>
        /// <returns></returns>
        public override String ToSQL()
        {
            m_Sql.Remove(0, m_Sql.Length);

            // Any value other than INSERT produces REPLACE.
            if (mCmdType == CmdType.INSERT)
            {
                m_Sql.Append("INSERT");
            }
            else
            {
                m_Sql.Append("REPLACE");
            }

            m_Sql.Append(" INTO ");

            m_Sql.Append(TableName);

            // m_Field begins with a newline, so the column list starts on its own line after the
            // table name.
            m_Sql.Append(m_Field.ToString());
            
            return m_Sql.ToString();

        }

        public SQLStdInsert.CmdType CmdFlag
        {
            get { return mCmdType; }
            set { mCmdType = value; }
        }

        public override SQLType SqlType
        {
            get { return SQLType.INSERT; }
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

                m_Field.Append("\n(\n");
                for (int i = 0; i < ctrl.FieldCount; i++)
                {
                    m_Field.Append("\t" + ctrl.GetFieldName(i) + ",\n");
                }

                // Removes only the last field's ",\n". For fields a, b with parameters pa, pb the
                // finished buffer is "\n(\n\ta,\n\tb\n) Values (pa,pb)".
                StringCat(m_Field, ",\n");

                m_Field.Append("\n) Values (");

                for (int i = 0; i < ctrl.FieldCount; i++)
                {

                    m_Field.Append(ctrl.GetFieldParamName(i) + ",");
                }


                StringCat(m_Field, ",");
                m_Field.Append(")");
            }
            catch (Exception e)
            {
                // 2011/7/20 ログ改修
                logger.Error(GetType().Name, MethodInfo.GetCurrentMethod().Name, "DAO_00002", e.Message);

                throw new DaoBaseException("DAO_00001", e);
            }
        }

        /// <summary>
        /// Changes made through this buffer appear in the next ToSQL and are discarded by the next
        /// SetFieldMap.
        /// </summary>
        public StringBuilder Buffer
        {
            get { return m_Field; }
        }

        #endregion
    }
}
