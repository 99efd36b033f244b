/*
 * Caches table information keyed by table ID in a static dictionary, loaded on first access
 * through DbManager.GetTableIdDic for a fixed list of IDs from the server; Init drops the cache so
 * the next access reloads it.
 */
using TalveLio.Common.DaoColType;
using System;
using System.Collections.Generic;


namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// テーブル情報ディクショナリクラス
    /// </summary>
    public class TableDictionary
    {
        private static Dictionary<short, TableInfo> mTableDic;
        /// <summary>
        /// テーブル情報ディクショナリを取得する
        /// </summary>
        public static Dictionary<short, TableInfo> TableDic
        {
            get
            {
                Dictionary<short, TableInfo> dic = mTableDic;
                if (dic == null)
                {
                    dic = new Dictionary<short, TableInfo>();
                    //テーブル情報マスタの取得
                    DbManager dbm = DbManager.GetInstance();
                    short[] arr = { 1, 2, 10, 16, 15, 4, 3, 7, 6, 5 };
                    dbm.GetTableIdDic(dic, arr, DbServer.Server);
                    // Stored only after GetTableIdDic has filled it, so if that call throws
                    // nothing is cached and the next access tries again.
                    mTableDic = dic;
                }
                return dic;
            }
        }
        public static void Init()
        {
            mTableDic = null;
        }
        /// <summary>
        /// ディクショナリからテーブル情報を取得する
        /// </summary>
        /// <returns>テーブル情報</returns>
        public static TableInfo GetTableDic(short tableId)
        {
            try
            {
                // Goes through the TableDic property, so the first call may load from the
                // database; an unknown table ID returns null rather than throwing.
                if (TableDic.ContainsKey(tableId))
                {
                    return (TableDic[tableId]);
                }
                //ないの場合はnullを返却
                return null;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
