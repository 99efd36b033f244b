/*
 * Builds DROP TABLE SQL, optionally prefixing each statement with "--" so it becomes an SQL
 * comment. ToSQLAry returns a three-slot array with only the table drop in slot 0. The index-drop
 * branch of ToSQLDrop runs only when it is called with multi true, and names indexes the same way
 * the create builder does.
 */
using System;

namespace TalveLio.Common.DaoBase
{
    public class SQLStdDrop : SQLBufferBase
    {
        #region フィールド
        private Boolean mComment;

        #endregion

        #region コンストラクタ
        public SQLStdDrop()
        {
         }
        #endregion

        #region プロパティ
        /// <summary>
        /// コメントにするか
        /// </summary>
        public Boolean Comment
        {
            get { return mComment; } set { mComment = value; }
        }

        public override SQLType SqlType
        {
            get { return SQLType.DROP; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// これは使用しない　
        /// </summary>
        /// <returns></returns>

        public override String ToSQL()
        {
            throw new System.Exception("ToSQLAry()を使用してください");
        }

        /// <summary>
        /// フィールドをマッピング
        /// </summary>
        /// <param name="map"></param>
        public override void SetFieldMap(OrMapBuffer Map, bool param)
        {
            // なにもなし
        }

        public override string[] ToSQLAry
        {
            get
            {
                return ToSQLDrop(false);
            }
        }
        private string[] ToSQLDrop(bool multi)
        {
            // Slot 0 is the table drop; slots 1 and 2 hold index drops or empty strings.
            string[] dropSql = new string[3];

            String cas = "";
            if (mDbSystem == DbSystem.Oracle)
            {
                // Only Oracle gets CASCADE CONSTRAINTS appended.
                cas = " CASCADE CONSTRAINTS";
            }
            
            String comment = "";
            if (mComment)
            {
                comment = "--";
            }
            dropSql[0] = comment + "DROP TABLE " + TableName + cas + ";";

            for (int i = 1; i < dropSql.Length; i++)
            {
                dropSql[i] = "";
            }

            if (!multi)
            {
                return dropSql;
            }

            // Index drops are produced for PostgreSQL systems only, and only when multi is true.
            if (this.DbSystem == DbSystem.Npgsql || this.DbSystem == DbSystem.PgSql)
            {
                if (m_IndexName != null)
                {
                    string tName = TableName;
                    int idxNo = 0;
                    int point = tName.IndexOf('.');
                    if (point >= 0)
                    {
                        tName = TableName.Substring(point + 1);
                    }
                    // 最大3つ
                    for (int ii = 0; ii < m_IndexName.Length; ii++)
                    {
                        if (m_IndexName[ii].Count > 0)
                        {
                            // 2010/11/02 テーブル作成番号が上と合わなかったiを加算
                            idxNo = ii + 1;
                            // Dropped names match CreateIndexSql's, e.g. position 0 on table
                            // s.items gives "DROP INDEX items_FKEY1;" in slot 1.
                            dropSql[idxNo] = comment + "DROP INDEX " + tName + "_FKEY" + (idxNo).ToString() + ";";
                            
                        }
                    }
                }
            }
            return dropSql;
        }
        #endregion
    }
}
