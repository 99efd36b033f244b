/*
 * Base for the statement builders, holding table metadata that subclasses read when building SQL:
 * name, schema, description, roles, tablespace and index definitions. Its ToSQL returns whatever
 * was put in SQLString, and ToSQLAry wraps ToSQL in a one-element array. Subclasses override these
 * and override SetFieldMap to fill their clause buffers from a mapping.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TalveLio.Common.Logging;
using TalveLio.Common.Util;
namespace TalveLio.Common.DaoBase
{
    public class SQLBufferBase
    {
        // 2010/01/31 ログ改修
        protected readonly LogService logger = LogService.GetInstance();

        #region フィールド
        private string m_str = "";
		private string m_Table = "";
        private string m_Meisyo = "";
        private string m_Schema = "";
        private string m_DbFile = "";
        protected DbSystem mDbSystem;
        private string mGroupRole = "";
        private string mAdmin = "";
        private string mTableSpace = "";
        /// <summary>
        /// One column-name list per index; IndexInfo at the same position holds the word placed
        /// before INDEX, such as a UNIQUE keyword, or is empty.
        /// </summary>
        protected List<String>[] m_IndexName;
        protected String[] m_IndexInfo;
		#endregion

        #region プロパティ
        public String SQLString
        {
            get { return m_str; } set { m_str = value; }
        }

        public virtual SQLType SqlType
        {
            get { return SQLType.ETC; }
        }

        public virtual String ToSQL()
        {
            return m_str;
        }

        public virtual String[] ToSQLAry
        {
            get
            {
                string[] retSQL = { ToSQL() };
                return retSQL;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Resets only table, schema and file; description, roles, tablespace and index settings
        /// keep their values.
        /// </summary>
        public virtual void Clear()
        {

			m_Table = "";
            m_Schema = "";
            m_DbFile = "";
		}

        public virtual void SetFieldMap(OrMapBuffer map, bool param, bool alias)
        {
        }

        public virtual void SetFieldMap(OrMapBuffer map, bool param)
        {
        }

        /// <summary>
        /// Dispatches virtually, so a subclass override of the two-argument form runs with param
        /// set to true.
        /// </summary>
        public virtual void SetFieldMap(OrMapBuffer map)
        {
            SetFieldMap(map, true);
        }
		#endregion
		
		#region プロパティ
        public String TableName
        {
            get { return m_Table; } set { m_Table = value; }
        }
        public String Meisyo
        {
            get { return m_Meisyo; } set { m_Meisyo = value; }
        }
        public String Schema
        {
            get { return m_Schema; } set { m_Schema = value; }
        }
        public String DbFile
        {
            get { return m_DbFile; } set { m_DbFile = value; }
        }
        public DbSystem DbSystem
        {
            get { return mDbSystem; } set { mDbSystem = value; }
        }

        public String GroupRole
        {
            get { return mGroupRole; } set { mGroupRole = value; }
        }
        public String TableSpace
        {
            get { return mTableSpace; } set { mTableSpace = value; }
        }
        public String Admin
        {
            get { return mAdmin; } set { mAdmin = value; }
        }

        public List<String>[] IndexName
        {
            get { return m_IndexName; } set { m_IndexName = value; }
        }
        public String[] IndexInfo
        {
            get { return m_IndexInfo; } set { m_IndexInfo = value; }
        }
        #endregion

        /// <summary>
        /// StringCatと文字をつけると最後に指定した文字を削除します
        /// </summary>
        /// <param name="sBuf"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        protected StringBuilder StringCat(StringBuilder sBuf,String str)
        {
            // Finds the last occurrence anywhere in the text, not only at the end, and a match at
            // index 0 is left in place. Example: "a = :a AND " with "AND" becomes "a = :a  ", and
            // the trailing spaces stay.
            int p = sBuf.ToString().LastIndexOf(str);
            if (p > 0)
            {
                sBuf.Remove(p, str.Length);
            }
            return sBuf;
        }
    }
}
