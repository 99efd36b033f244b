/*
 * Empties a table through a DELETE FROM statement built from TableName alone, with no WHERE
 * clause, while reporting its kind as TRUNCATE.
 */
using System;



namespace TalveLio.Common.DaoBase
{
    public class SQLStdTruncate : SQLBufferBase
    {
        #region フィールド
        /// <summary>
        /// Set by DbControlBuffer when it creates this builder.
        /// </summary>
        private DbControl mCtrl;

        #endregion

        #region コンストラクタ
        public SQLStdTruncate()
        {
        }
        #endregion


        #region プロパティ
        public override SQLType SqlType
        {
            get { return SQLType.TRUNCATE; }
        }
        public DbControl Ctrl
        {
            set { mCtrl = value; }
        }

        #endregion

        #region メソッド
        /// <summary>
        /// トランケートを使用するとトランザクションが無効になって失敗する。
        /// DELETE文で対応する。
        /// </summary>
        /// <returns></returns>

        public override String ToSQL()
        {
            return "DELETE FROM " + TableName;
        }
        #endregion
    }
}
