using TalveLio.Common.DaoAdapter.DaoRdb;
using TalveLio.Common.Logging;
using TalveLio.Common.DaoAdapter.Common;
using TalveLio.Common.DaoAdapter.DaoHttp;

namespace TalveLio.Common.DaoAdapter
{
   /// <summary>
   /// Base for database-specific table helpers. Each virtual method returns an empty default ("",
   /// null or false). A subclass that does not override one therefore reports "no type", "no
   /// structure" or "not found" instead of failing.
   /// </summary>
   public  abstract class CreateTableAdapter
    {
        /// <summary>
        /// ColTypeからDbシステム型文字列を作る
        /// </summary>
        /// <param name="type"></param>
        /// <param name="len"></param>
        /// <param name="point"></param>
        /// <returns></returns>
       public virtual string CreateDbSystem(TalveLio.Common.DaoColType.ColType type, int len, int point)
        {
            return "";
        }
        /// <summary>
        /// フィールド文字列を作る
        /// </summary>
        /// <param name="type"></param>
        /// <param name="len"></param>
        /// <param name="point"></param>
        /// <returns></returns>
       protected string StringSize(string type , int len,int point)
        {
            // Examples: ("numeric", 10, 2) gives "numeric(10,2)" and ("varchar", 20, 0) gives
            // "varchar(20)". A len of 0 gives the bare type even when point is not 0. Negative
            // values are not checked and are written out as they are.
            if (len == 0)
            {
                return type;

            }
            if (point == 0)
            {
                return type + "(" + len.ToString() + ")";
            }
            return type + "(" + len.ToString() + "," + point.ToString() + ")";
        }
        /// <summary>
        /// テーブル構造のオブジェクトを返す
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="con"></param>
        /// <returns></returns>
       public virtual TableStruct GetTableStruct(string tableName, ConnectionAdapter con)
        {
            return null;
        }
        /// <summary>
        /// テーブルがあるかチェック
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="con"></param>
        /// <returns></returns>
       public virtual bool IsTable(string tableName, ConnectionAdapter con)
        {
            return false;
        }

        /// <summary>
        /// スキーマがあるかチェック
        /// </summary>
        /// <param name="schemaName"></param>
        /// <param name="con"></param>
        /// <returns></returns>
       public virtual bool IsSchema(string schemaName, ConnectionAdapter con)
        {
            return false;
        }
    }
}
