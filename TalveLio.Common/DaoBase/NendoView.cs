/*
 * Keeps one shared instance that holds the years read from a year-management table, newest first.
 * The internal GetInstance(ctrl, tbl) must run first: it creates the instance and loads the years.
 * The public GetInstance() only returns that instance and fails if it does not exist yet. GetNendo
 * clears the list and refills it by querying the table through the stored DbControl. Dispose drops
 * the instance, so the next internal call builds and loads a fresh one.
 */
using TalveLio.Common.DaoAdapter;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Text;


namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// 年度管理情報VIEWクラスです。
    /// ※シングルトン
    /// </summary>
    public class NendoView
    {
        /// <summary>
        /// クラス名 
        /// </summary>
        private static readonly string CLASS_NAME = MethodBase.GetCurrentMethod().DeclaringType.Name;


        //
        // 定義情報
        //

        /// <summary>
        /// フィールド名 : 年度
        /// </summary>
        private const string FLD_年度 = "Nendo";


        /// <summary>
        /// ログ出力
        /// </summary>
        static private readonly LogService logger = LogService.GetInstance();


        /// <summary>
        /// DAO操作クラス
        /// </summary>
        private DbControl mCtrl;


        /// <summary>
        /// テーブル名
        /// </summary>
        private string mTableName;


        /// <summary>
        /// The shared instance is null until the internal GetInstance creates it, and null again
        /// after Dispose.
        /// </summary>
        private static NendoView mMyObj = null;


        /// <summary>
        /// 使用年度メンバ
        /// </summary>
        private List<Int16> mUseYear = new List<Int16>();
        /// <summary>
        /// UseYear is a read-only view over the same list, so later GetNendo calls show through it.
        /// UseYearSource hands out the list itself, so callers can change the years that every user
        /// of the instance sees.
        /// </summary>
        public ReadOnlyCollection<Int16> UseYear { get { return mUseYear.AsReadOnly(); } }
        public List<Int16> UseYearSource { get { return mUseYear; } }


        /// <summary>
        /// DBインスタンスを返します。
        /// </summary>
        /// <param name="ctrl">DAO操作クラス</param>
        /// <param name="tbl">年度管理テーブル名</param>
        /// <returns>NendoView</returns>
        internal static NendoView GetInstance(DbControl ctrl, string tbl)
        {
            try
            {
                // ctrl and tbl are used only on the first call; later calls return the existing
                // instance and ignore both arguments.
                if (mMyObj == null)
                {
                    mMyObj = new NendoView();
                    mMyObj.mCtrl = ctrl;
                    mMyObj.mTableName = tbl;

                    // A failed load is swallowed so the instance is still returned, with the year
                    // list empty or holding only the years read before the error; GetNendo has
                    // already logged that error.
                    try
                    {
                        // 年度情報取得
                        mMyObj.GetNendo();
                    }
                    catch
                    {
                        //
                        // 本メッソド失敗時はこの処理ブロックへ
                        //   →管理テーブル無しのプログラムのディフォルト
                    }
                }
                return mMyObj;
            }
            catch (Exception error)
            {
                string mess = "インスタンス取得エラー  " + error.Message;
                logger.Error(CLASS_NAME, MethodBase.GetCurrentMethod().Name, "DAO_00002", mess);
                throw new DaoBaseException("DAO_00002", mess, error);
            }
        }


        /// <summary>
        /// DBインスタンスを返します。
        /// </summary>
        /// <returns>NendoView</returns>
        public static NendoView GetInstance()
        {
            try
            {
                // Throws DAO_00002 when the internal GetInstance has not created the instance yet,
                // or when Dispose has cleared it.
                if (mMyObj == null)
                    throw new Exception("DbManagerを本メソッドの前に実行してください。");
                return mMyObj;
            }
            catch (Exception error)
            {
                logger.Error(CLASS_NAME, MethodBase.GetCurrentMethod().Name, "DAO_00002", error.Message);
                throw new DaoBaseException("DAO_00002", error);
            }
        }


        /// <summary>
        /// 解放を行います。
        /// </summary>
        public static void Dispose()
        {
            // This only drops the reference and does not touch the DbControl; the next internal
            // GetInstance call reloads the years.
            mMyObj = null;
        }


        /// <summary>
        /// インスタンスの有無を返します。
        /// </summary>
        /// <returns>True : あり ／ False : なし</returns>
        public static bool IsInstance()
        {
            return (mMyObj != null);
        }


        /// <summary>
        /// 年度情報取得済みか返します。
        /// </summary>
        /// <returns>bool</returns>
        public static bool IsNendo()
        {
            bool ret = false;
            // Reports whether the connection is open, not whether any years were loaded; it is
            // false when there is no instance or no DbControl.
            if (mMyObj != null && mMyObj.mCtrl != null)
            {
                ret = mMyObj.mCtrl.IsOpen();
            }
            return ret;
        }


        /// <summary>
        /// 年度情報を取得します。
        /// </summary>
        public void GetNendo()
        {
            var methodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                // 使用年度クリア
                mUseYear.Clear();

                // テーブルの有無
                if (mCtrl.IsTable(mTableName) == false)
                {
                    logger.Warn(CLASS_NAME, methodName, "年度管理テーブルが存在しません (" + mTableName + ")  ");
                    return;
                }


                //
                //  取得SQL作成
                //
                var sb = new StringBuilder();
                // Builds "SELECT Nendo FROM <table> ORDER BY Nendo desc", so UseYear[0] is the
                // latest year.
                sb.Append("SELECT ")
                  .Append(FLD_年度);
                sb.Append(" FROM ")
                  .Append(mTableName);
                sb.Append(" ORDER BY ")
                  .Append(FLD_年度)
                  .Append(" desc");


                //
                //  SQL実行・データ取得
                //
                CommandAdapter command = mCtrl.Command(sb.ToString());
                using (var rdr = mCtrl.ExecuteReader(command))
                {
                    // The reader is set on the DbControl before any rows are read, because each
                    // row's value is taken through mCtrl rather than from rdr directly.
                    mCtrl.DReader = rdr;
                    while (rdr.Read())
                    {
                        mUseYear.Add(mCtrl.GetFieldShort(0, FLD_年度));
                    }
                }
            }
            catch (Exception error)
            {
                // Any failure, including one from the table check, is logged and rethrown as
                // DAO_00002 with the table name added.
                string mess = "年度管理テーブル取得エラー (" + mTableName + ")  " + error.Message;
                logger.Error(CLASS_NAME, methodName, "DAO_00002", mess);
                throw new DaoBaseException("DAO_00002", mess, error);
            }
        }
    }
}
