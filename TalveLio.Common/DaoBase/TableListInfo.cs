/*
 * Decides whether a given table is in scope for a given function ID by reading a per-table flag
 * string from a list table in the program database. The flag strings are loaded lazily into a
 * dictionary by Load the first time GetTaisyo needs them. GetTaisyo picks one character of the
 * flag string, chosen by the function ID. IsTaisyo turns that character into a yes/no answer from
 * the connection type (SQLite or not), ServerType, install mode and the primary flag. Which list
 * table and column get loaded depends on the kyoten level, KokueiHojyo, the Briladex mode and the
 * terminal's debug string, all resolved inside Load.
 */
using System;
using System.Reflection;

using TalveLio.Common.Logging;
using TalveLio.Common.DaoColType;
using TalveLio.Common.DaoAdapter;
using TalveLio.Common.Const;
using TalveLio.Common.Exceptions;
using System.Text;
using TalveLio.Common.Util;
using System.Collections.Generic;

namespace TalveLio.Common.DaoBase
{
    public class TableListInfo
    {
        private eServer mServer;
        /// <summary>
        /// Maps TableId to its flag string, where character N-1 is the flag for function ID N; it
        /// stays null until Load runs, and a null here makes the next GetTaisyo call load it.
        /// </summary>
        private Dictionary<short, string> mTableList;
        readonly LogService logger = LogService.GetInstance();

        /// <summary>
        /// Set to true when the function ID is 20. It makes Load read the ListAry2 column whatever
        /// the level is, and it forces tables 301 and 304 to be in scope.
        /// </summary>
        private bool mインストールモード = false;
        public bool インストールモード
        {
            get { return this.mインストールモード; }
            set { this.mインストールモード = value; }
        }

        /// <summary>
        /// Only read by Load, and only when mKokueiHojyo is 1, where it can switch to
        /// bin_TableList_A and override the level used to pick the column.
        /// </summary>
        private BriladexMode mBRILADEX;
        public BriladexMode Briladex
        {
            get { return this.mBRILADEX; }
            set { this.mBRILADEX = value; }
        }
        #region Init

        /// <summary>
        /// The -1 values and the empty strings mean "not given"; Load fills these from the terminal
        /// and login environment.
        /// </summary>
        private short mKyotenLevel = -1;
        private int mFuncId = -1;
        private string mKyokuCd = "";
        private short mKokueiHojyo = -1;
        private string mServerType = "";


        public TableListInfo(DbControl destCtl)
        {
            this.Init(-1, -1, destCtl);
        }

        /// <summary>
        /// mFuncId is assigned before Init because Init checks it against 20 to switch on install
        /// mode.
        /// </summary>
        public TableListInfo(DbControl destCtl,int funcId)
        {
            this.mFuncId = funcId;
            this.Init(-1, -1, destCtl);
        }

        public TableListInfo(short kokueiHojyo, short kyotenLevel, DbControl destCtl)
        {
            this.Init(kokueiHojyo, kyotenLevel, destCtl);
        }

        public TableListInfo(short kokueiHojyo, short kyotenLevel, DbControl destCtl, int funcId)
        {
            this.mFuncId = funcId;
            this.Init(kokueiHojyo, kyotenLevel, destCtl);
        }

        public TableListInfo(short kokueiHojyo, short kyotenLevel, string kyokuCd, DbControl destCtl, int funcId)
        {
            this.mFuncId = funcId;
            this.mKyokuCd = kyokuCd;
            this.Init(kokueiHojyo, kyotenLevel, destCtl);
        }

        private void Init(short kokueiHojyo, short kyotenLevel, DbControl ctl)
        {
            // A SQLite connection counts as Local; every other database system counts as Server,
            // and flag codes "2" and "3" depend on this.
            if (ctl.DbSystem == DbSystem.SQLite)
            {
                this.mServer = eServer.Local;
            }
            else
            {
                this.mServer = eServer.Server;
            }
            // Only -1 (unset) and levels 1 to 3 are accepted; anything else throws at construction
            // time.
            switch (kyotenLevel)
            {
                case -1:
                case 1:
                case 2:
                case 3:
                    break;
                default:
                    throw new Exception("拠点レベルが不正です。値=" + kyotenLevel.ToString());
            }
            this.mKyotenLevel = kyotenLevel;

            this.mKokueiHojyo = kokueiHojyo;

            if (mFuncId == 20)
            {
                mインストールモード = true;
            }

            return;
        }
        #endregion Init

        public int KyotenLevel
        {
            get { return this.mKyotenLevel; }
        }
        public int FuncId
        {
            get { return this.mFuncId; }
            set { this.mFuncId = value; }
        }
        public string ServerType
        {
            get { return this.mServerType; }
            set { this.mServerType = value; }
        }
        public string KyokuCd
        {
            get { return this.mKyokuCd; }
            set { this.mKyokuCd = value; }
        }
        /// <summary>
        /// Drops the cached flags, so a later GetTaisyo call reloads them from the database.
        /// </summary>
        public void Dispose()
        {
            try
            {
                this.mTableList = null;
            }
            catch (Exception e)
            {
                this.logger.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00001", e);
            }
        }


        /// <summary>
        /// The PimaryTaisyo overloads pass primary=true, which matters only when the flag is "8".
        /// The plain IsTaisyo overloads pass false.
        /// </summary>
        public bool IsPimaryTaisyo(short tableId)
        {
            return this.IsTaisyo(this.mFuncId, tableId, true);
        }
        public bool IsPimaryTaisyo(int funcId, short tableId)
        {
            return this.IsTaisyo(funcId, tableId, true);
        }
        public bool IsTaisyo(short tableId)
        {
            return this.IsTaisyo(this.mFuncId, tableId, false);
        }
		public bool IsTaisyo(int funcId, short tableId)
		{
			return this.IsTaisyo(funcId, tableId, false);
		}
        public bool IsTaisyo(int funcId, short tableId, bool primary)
        {
            try
            {
                string func = "";
                bool rc = IsTaisyo(funcId, tableId, out func);
                if (rc == true)
                {
                    // Flag "8" is in scope only for primary callers. This runs after the
                    // install-mode override, so it can still turn tables 301 and 304 back to
                    // false.
                    if (func == "8")
                    { // このモードの場合は、PIMARYのみ対象
                        rc = primary;
                    }
                }
                return rc;
            }
            catch (Exception e)
            {
                this.logger.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00001", e);
            }

        }

        public bool IsTaisyo(int funcId, short tableId, out string func)
        {
            try
            {
				func = GetTaisyo(funcId, tableId);
				bool rc = false;
				// Flags "1", "8" and "9" are always in scope, "2" only on Server and "3" only on
				// Local. "5" and "6" compare ServerType with "1" and "2". "A", "0", the empty
				// string and unknown codes give false.
				switch (func) 
				{
					case "1":
                        rc = true;
						break;
					case "2":
                        rc = (mServer == eServer.Server);
						break;
                    case "3":
                        rc = (mServer == eServer.Local);
                        break;
					case "5":
                        // ServerType defaults to "", so flags "5" and "6" are false until a caller
                        // sets it.
                        rc = (ServerType.Equals("1"));
						break;
					case "6":
                        rc = (ServerType.Equals("2"));
						break;
					case "8":
                        rc = true;
						break;
					case "9":
						rc = true;
						break;
					case "A":
						rc = false;
						break;
					case "0":
                    default:
						break;
				}

                if (インストールモード == true)
                {
                    // テーブルIDが301(IPサーバ接続先テーブル)、304(利用局順リストテーブル)の場合は特別処理
                    // ※対象とする
                    switch (tableId)
                    {
                        case 301:
                            rc = true;
                            break;
                        case 304:
                            rc = true;
                            break;
                    }
                }

                return rc;
            }
            catch (Exception e)
            {
                this.logger.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00001", e);
            }
        }

        public string GetTaisyo(int funcId, short tableId)
        {
            try
            {
                // A function ID of 0 is rejected; -1 is not rejected and gives position -2, which
                // the length check turns into "".
                if (funcId == 0)
                {
                    throw new Exception("機能IDが設定されていません。");
                }
                int fid = funcId;
                // Function 20 reads the same flag position as function 12.
                if (fid == 20)
                {
                    fid = 12;
                }
                if (this.mTableList == null)
                {
                    Load();
                }
                // Example: funcId 3 with a stored string "12A" gives pos 2, so the result is "A";
                // funcId 5 on the same string fails the length check and returns "".
                int pos = fid - 1;
                if (mTableList.ContainsKey(tableId) == true)
                {
                    string sw = mTableList[tableId];
                    if ((sw.Length > pos))
                    {
                        return sw.Substring(pos, 1);
                    }
                }
                return "";
            }
            catch (Exception e)
            {
                this.logger.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00001", e);
            }
        }

		public void Load()
        {
			// Passing -1 leaves KokueiHojyo to come from the constructor or, failing that, from
			// LoginEnv.
			Load(-1);
        }
		public void Load(short kokueihojyo)
        {
            DbManager dbmgr = null;
            try
            {
                dbmgr = DbManager.GetInstance();
                if (dbmgr.ErrMsg.Length > 0)
                {
                    throw new Exception("TableListInfoクラス起動に失敗。DbManagerエラー:" + dbmgr.ErrMsg);
                }

                // 拠点レベルが未設定の場合、端末情報の拠点レベルを利用
                if (this.mKyotenLevel < 0)
                {
                    // A level resolved here is kept for every later load.
                    this.mKyotenLevel = dbmgr.DbEnv.Tanmatu.KyotenLevel;
                }

                // 拠点レベルと局コードの整合を行う
                string kyoku = this.KyokuCd;
                // A KyokuCd set on the instance takes precedence over the terminal's KyokuCd.
                if (kyoku == "")
                {
                    kyoku = dbmgr.DbEnv.Tanmatu.KyokuCd;
                }
                bool kyokukyoku = false;
                if (kyoku.Equals("99") == true || kyoku.Equals("98") == true)
                {
                    kyokukyoku = true;
                }
                bool err = false;
                // Level 1 requires the kyoku code to be "99" or "98". Every other level must not
                // use those codes, otherwise the load fails.
                if (this.mKyotenLevel == 1)
                {
                    err = !(kyokukyoku);
                }
                else
                {
                    err = kyokukyoku;
                }
                if (err)
                {
                    throw new Exception("拠点レベルと局コードが一致しません。局レベル=" + this.mKyotenLevel.ToString() + ",局コード=" + kyoku);
                }

                // The precedence order is the constructor value, then the argument, then LoginEnv.
                // Once it is non-negative, later calls cannot change it.
                if (this.mKokueiHojyo < 0) this.mKokueiHojyo = kokueihojyo;

                if (this.mKokueiHojyo < 0) this.mKokueiHojyo = dbmgr.DbEnv.LoginEnv.KokueiHojyoKbn;

                string tableListName = "";
                short levelget = this.mKyotenLevel;

                // When KokueiHojyo is 1, the default table is bin_TableList_H. The three Briladex
                // modes other than ARIC以外 switch to bin_TableList_A and fix levelget at 1, 2 or 3.
                // Any other KokueiHojyo value uses bin_TableList_K.
                if (this.mKokueiHojyo == 1)
                {
                    tableListName = "bin_TableList_H";
                    switch (this.Briladex)
                    {
                        case BriladexMode.基準管理サーバ:
                            tableListName = "bin_TableList_A";
                            levelget = 1;
                            break;
                        case BriladexMode.管理サーバ:
                            tableListName = "bin_TableList_A";
                            levelget = 2;
                            break;
                        case BriladexMode.ARICツール:
                            tableListName = "bin_TableList_A";
                            levelget = 3;
                            break;
                    }

                }
                else
                {
                    tableListName = "bin_TableList_K";
                }
                //ダウングレード判定
                if (RunDebug.GetDebugString(dbmgr.DbEnv.Tanmatu).IndexOf("TABLELIST_D") >= 0)
                {
                    // The debug marker replaces whichever table was chosen above.
                    tableListName = "bin_TableList_D";
                }

                DbControl wctl = DbManager.GetInstance().GetCtrl(DbServer.Program);

                StringBuilder sb = new StringBuilder();
                string colname = "ListAry";

                // This repeats the check in Init so that setting FuncId to 20 after construction
                // also turns on install mode before the column is chosen.
                if (mFuncId == 20)
                {
                    mインストールモード = true;
                }
                if (mインストールモード == true)
                {
                    colname += "2";
                }
                else
                {
                    // levelget selects ListAry1 to ListAry3; an unset or out-of-range level throws
                    // here.
                    switch (levelget)
                    {
                        case 1:
                            colname += "1";
                            break;
                        case 2:
                            colname += "2";
                            break;
                        case 3:
                            colname += "3";
                            break;
                        default:
                            throw new System.Exception("拠点レベルが不正です。値=" + levelget);
                    }
                }

                //データの読み込み
                sb.Append("SELECT ");
                sb.Append("TableId").Append(",");
                sb.Append(colname);
                sb.Append(" FROM ").Append(tableListName);
                sb.Append(" ORDER BY ").Append("TableId").Append(";");

                // A new dictionary replaces any previous one, so calling Load again fully reloads
                // the flags.
                this.mTableList = new Dictionary<short, string>();
                int renban = 0;
                CommandAdapter comm = wctl.Command(sb.ToString());
                using (System.Data.IDataReader ireader = wctl.ExecuteReader(comm))
                {
                    wctl.DReader = ireader;
                    while (ireader.Read() == true)
                    {
                        short tableid = wctl.GetFieldShort(0, "TableId");
                        string sw = wctl.GetFieldString(1, colname);
                        // Add throws on a repeated TableId, and that error is wrapped like the
                        // others below.
                        this.mTableList.Add(tableid, sw);
                        renban++;
                    }
                    ireader.Dispose();
                }


                // Logs the settings that were actually used together with the row count.
                StringBuilder logmsg = new StringBuilder();
                logmsg.Append("【データリストLoad】 ");
                logmsg.Append("国営補助区分=").Append(this.mKokueiHojyo).Append(", ");
                logmsg.Append("使用テーブル=").Append(tableListName).Append(", ");
                logmsg.Append("拠点レベル=").Append(levelget).Append(", ");
                if (mインストールモード == true)
                {
                    logmsg.Append("インストールモード=true,");
                }
                logmsg.Append("件数=").Append(renban).Append(" ");
                this.Log(MethodBase.GetCurrentMethod().Name, logmsg.ToString());


                return;
            }
            catch (Exception e)
            {
                // Every failure is logged under DAO_00002 and rethrown as DaoBaseException
                // DAO_00001 with the original as the inner exception; mTableList may already have
                // been replaced by a partly filled dictionary.
                this.logger.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "DAO_00002", e.Message);
                throw new DaoBaseException("DAO_00001", e);
            }
            finally
            {
                dbmgr = null;
            }
        }
        
		private void Log(string method, string msg)
        {
            this.logger.Debug(1, 4, this.GetType().Name, method, msg);
        }


        #region enum
        /// <summary>
        /// Local corresponds to a SQLite connection and Server to any other.
        /// </summary>
        private enum eServer : short
        {
            Local = 0, Server = 1
        }
        public enum BriladexMode : short
        {
            ARIC以外 = 0, 基準管理サーバ = 1, 管理サーバ = 2, ARICツール = 3
        }
        #endregion
    }
}
