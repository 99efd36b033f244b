/*
 * Builds the folder paths, database file names, schema names and tablespace names that the data
 * layer uses, all from a few inputs: an area code string (ryouiki), a data ID, and a year (nendo).
 * GetRyouikiName turns the area code into a folder or schema prefix, and AddRyouiki puts that
 * prefix and the SYS or DAT folder in order. GetFolder then adds year and category subfolders and
 * picks a root. The root can be the user path or a virtual desktop drive. The schema methods map
 * the same data IDs to local schema names, server schema names and display names. Unknown IDs or
 * area codes throw DaoBaseException with code DAO_00002.
 */
using System;
using TalveLio.Common.Const;
using TalveLio.Common.DaoAdapter;


namespace TalveLio.Common.DaoBase
{



	public static class ConstData
	{

        

        /// <summary>
        /// Path separator used in every path built here. Every path is joined by string
        /// concatenation with it, except the few methods that call Path.Combine.
        /// </summary>
        private static readonly string PATH_CHAR = ConstDao.PATH_CHAR;

        // データベースバックアップフォルダ
        public static string DB_BACKUP = "BACKUP" + ConstDao.PATH_CHAR + "DB";

        // コンストデーターID
		public const short マスタ系 = 0;
		public const short システムマスタ = 1;
		public const short 基準マスタ = 2;

		// 内部コード
		public const short 基礎単価 = 15;					// 内部コードデータID
		public const short 基礎単価ワーク = 33;					// 内部コードデータID

		/// <summary>
		/// The data ID constants below are the keys that the switch statements in GetFolder,
		/// GetDbFile, GetLocalSchema, GetServerSchema and GetServerSchemaName branch on, so a new
		/// ID must be added to each switch that should accept it.
		/// </summary>
		public const short 基準データ = 10;					// 基準データID
		public const short 積算体系 = 11;
		public const short 工事工種体系 = 12;
		public const short 明細ブロック = 13;
		public const short 施工単価 = 14;
		public const short 基準データソート = 16;

		public const short アカウント = 3;				//アカウントデータ
		public const short 環境データ = 4;				//環境データ

		public const short 積算書データ = 17;			//積算書データ

		public const short プログラム = 6;				//プログラムデータ
		public const short 制御データ = 7;				//制御データ
		public const short 変換データ = 5;
		public const short 業務支援 = 19;				//業務支援データ（１層）
		public const short 業務支援２層 = 20;				//業務支援データ（２層）

		public const short 外部連動データ = 40;				//業務支援データ（外部連動データ）

		public const short 実行データ = 8;				//実行データ

		// 業務支援の領域でしか使わない
		public const short 施工条件集計 = 34;				//業務支援データ（施工条件集計）
		public const short 施工条件集計基準データ = 35;				//業務支援データ（施工条件集計基準データ）
		public const short 施工条件集計統計データ = 36;				//業務支援データ（施工条件集計統計データ）

		public const short R3データ = 50;				//Ｒ３データ
		// フォルダレベルの定数（これをキーにidを求める）

		//積算データ系
		public const short デフォルト = 4;			//基準データ			0 = 「default」
		/// <summary>
		/// Has the same value as 環境データ, so a switch case on one also matches the other.
		/// </summary>
		public const short 基準カタログ = 10;			//基準データ			1 = 「std」			
		public const short 基準ファイルカタログ = 200;			//基準データ			0 = 「STD」+ file

		public const short 基準ファイル = 201;			//基準データ			0 = 「STD」+ file
		public const short 基準ソートカタログ = 202;			//

		public const short 施工単価データ = 411;			//施工単価データ		
		public const short 施工単価参考データ = 412;			//施工単価参考データ	
		public const short 施工単価使用手引書 = 413;			//施工単価使用手引書	

		public const short 明細ブロックデータ = 421;			//明細ブロックデータ	
		public const short 明細ブロック参考データ = 422;			//明細ブロック参考データ	
		public const short 明細ブロック使用手引書 = 423;			//明細ブロック使用手引書	

		public const short 工事工種体系データ = 431;			//工事工種体系データ	
		public const short 積算体系データ = 441;			//積算体系データ		

		public const short 積算書カタログ = 17;			//積算書

		public const short 積算書ファイル = 2001;			//積算書				
		/// <summary>
		/// Has the same value as 積算書ファイル, so every switch case written for 積算書ファイル also matches
		/// this ID.
		/// </summary>
		public const short 積算書外部ファイル = 2001;			//積算書				


		//プログラム系
		public const short プログラムカタログ = 6;			//プログラムデータ		0 = 「bin」 
		public const short プログラムファイル = 801;		//プログラム			0 = 「bin」 
		public const short 実行作業 = 802;		//実行作業			0 = 「bin」 

		// 業務支援で使用
		public const short 設定データ = 500;			//業務系の（-x- 設定-x-）を取る為にしか使いません

		public const short 実行データBACK = 501;			//実行データのフォルダは特殊パスになっているためデータベースを指定

		public const short 基準VIEW = 3000;

		public const short 積算書コンテナ = 18;				//積算書コンテナ
		public const short 積算書コンテナ工事 = 5200;			//積算書コンテナ工事

		public const string 積算書全体情報 = "SKSZ";		//積算書コンテナ(全体情報 カタログの時）記号

		// フォルダ名
		public const string SYS = "SYS";
		public const string DAT = "DAT";
		public const string CNF = "CNF";
		public const string PRG = "PRG";
		public const string LOG = "LOG";
		public const string TMP = "TMP";
		public const string STDY = "stdy";
		public const string GMT = "GMT";
		public const string EXT = "EXT";
		public const string 手引書PDFフォルダ = "help";
		public const string GMT_DATA0 = "DATA0";

		// テンポラリーフォルダ
		public const string TMP_WORK = "WORK";
		public const string TMP_PRINT = "PRINT";
		public const string TMP_EXTPORT = "EXPORT";
		public const string TMP_IMPORT = "IMPORT";
		public const string TMP_BACKUP = "BACKUP";
		public const string TMP_SYSAZA_GAIBU = "SKCSV";

		// 領域区分なし
		public const string AREA_NONE = "$NONE";

		public const string LOG_DETAIL = "DETAIL";
		public const string DATA_BACKUP = "BACKUP";

		/// <summary>
		/// Same value as the "no catalog" result that GetCatalogTableId returns.
		/// </summary>
		public const short カタログ無し = -1;

		public const int CST_年度管理無し = 1;
		public const int CST_年度管理あり = 2;

		/// <summary>
		/// Assembles root + PATH_CHAR + relative path. Worked example with ryouiki "3", id 施工単価データ,
		/// nendo 2020 and root equal to RootPath.Path: rname is "WOK", subPath is SYS, WOK and
		/// Y2020 joined by PATH_CHAR, so path becomes SYS/WOK/Y2020/SKT/DAT (each "/" standing for
		/// PATH_CHAR). Because the area is "3", the root is switched to RootPath.UserPath.
		/// </summary>
		public static string GetFolder(string root, string ryouiki, short id, short nendo)
		{
			String path = "";
			String rname = GetRyouikiName(ryouiki).ToUpper();
			if (rname.Length != 0)
			{
				// Area "7" resolves to TMP, and its files sit one level deeper, in a "data"
				// subfolder under that name.
				if (ryouiki.Equals("7"))
				{
					rname += PATH_CHAR + "data";
				}
			}

			// Master-type IDs have no year level; they live directly in the SYS folder of the
			// area.
			if (id == システムマスタ || id == 基準マスタ
				|| id == アカウント || id == 環境データ
				|| id == プログラム || id == 制御データ
				|| id == 変換データ || id == 外部連動データ || id == マスタ系)
			{
				path = AddRyouiki(ryouiki, SYS, rname);

			}
			else
			{
				// The year is zero-padded to four digits with a "Y" prefix, e.g. nendo 5 gives
				// "Y0005" and 2020 gives "Y2020".
				string nendoPath = PATH_CHAR + "Y" + nendo.ToString("d4");
				string subPath = AddRyouiki(ryouiki, SYS, rname) + nendoPath;
				switch (id)
				{
					// The executable and run-work IDs return fixed locations at once, skipping the
					// root selection and the virtual desktop switch below.
					case 実行データ: return RootPath.BinPath;
					case 実行作業: return RootPath.BinRunPath;

					case プログラムファイル:
						// Area "A" maps its program files to the bin path; any other area uses a
						// PRG folder under its SYS folder.
						if (ryouiki.Equals("A"))
							return RootPath.BinPath;
						else
							path = AddRyouiki(ryouiki, SYS, rname) + PATH_CHAR + PRG;

						break;

					case 積算書コンテナ: path = AddRyouiki(ryouiki, DAT, rname) + nendoPath; break;

					case 積算書データ: path = AddRyouiki(ryouiki, DAT, rname); break;


					case 施工単価データ: path = subPath + PATH_CHAR + "SKT" + PATH_CHAR + DAT; break;
					case 施工単価参考データ: path = subPath + PATH_CHAR + "SKT" + PATH_CHAR + "SNK"; break;
					case 施工単価使用手引書: path = subPath + PATH_CHAR + "SKT" + PATH_CHAR + "SNH"; break;

					case 明細ブロックデータ: path = subPath + PATH_CHAR + "MBK" + PATH_CHAR + DAT; break;
					case 明細ブロック参考データ: path = subPath + PATH_CHAR + "MBK" + PATH_CHAR + "SNK"; break;
					case 明細ブロック使用手引書: path = subPath + PATH_CHAR + "MBK" + PATH_CHAR + "SNH"; break;

					case 工事工種体系データ: path = subPath + PATH_CHAR + "KKT" + PATH_CHAR + DAT; break;
					case 積算体系データ: path = subPath + PATH_CHAR + "SST" + PATH_CHAR + DAT; break;

					case 基準データ: path = subPath; break;
					case 基準データソート: path = subPath; break;
					case 基準ファイルカタログ: path = subPath; break;
					case 基礎単価: path = subPath; break;

					case 業務支援:
					// Both business-support layers ignore the area name and always resolve to
					// GMT/GMT/Y plus the four-digit year.
					case 業務支援２層: path = GMT + PATH_CHAR + GMT + PATH_CHAR + "Y" + nendo.ToString("d4"); break;

					case 設定データ: path = CNF; break;


					// Any ID not listed above, such as 基準ファイル or 積算書コンテナ工事, ends here.
					default: throw new DaoBaseException("DAO_00002", "GetFolder() id=" + id + " が見つかりません");
				}

			}
			//root (区分でかわる)
			string rootPath = root;
			// The root comparison ignores case. Only when the caller passes the main RootPath.Path
			// are areas "3" and "7" redirected to the user path; any other root is kept as given.
			if (root.ToUpper().Equals(RootPath.Path.ToUpper()))
			{
				if (ryouiki.Equals("3") || ryouiki.Equals("7")) rootPath = RootPath.UserPath;
			}
			// ワーク系がIDが該当する場合
			switch (id)
			{
				// For these work-type IDs, an active virtual desktop replaces whatever root was
				// chosen above with its drive letter followed by ":".
				case 積算書データ:
				case 積算書コンテナ:
				case 設定データ:
					VirtualDesktop virtualDesktop = VirtualDesktop.GetInstance();
					if (virtualDesktop.InOperation)
					{
						rootPath = virtualDesktop.DriveName + ":";
					}
					break;
			}



            return rootPath + PATH_CHAR + path;

		}
		// パス合成 SYS or DATA
		private static string AddRyouiki(string ryouiki, string sysdat, string rname)
		{
			if (ryouiki.Equals("5"))
			{
				return rname + PATH_CHAR + sysdat;
			}
			else
			{
				return sysdat + PATH_CHAR + rname;
			}
		}


		//@@@@@廃止予定@@@@@
		public static string GetFolderKjn(string root, string ryouiki, short id, short nendo)
		{
			string folder;
			switch (id)
			{
				case 施工単価データ:
				case 施工単価参考データ:
				case 施工単価使用手引書:
				case 明細ブロックデータ:
				case 明細ブロック参考データ:
				case 明細ブロック使用手引書:
				case 工事工種体系データ:
				case 積算体系データ:
					folder = GetFolder(root, ryouiki, id, nendo);
					// Drops the last four characters of the GetFolder result. For these IDs that
					// result ends in PATH_CHAR plus a three-letter leaf (DAT, SNK or SNH), so with
					// a one-character separator this returns the category folder such as .../SKT.
					return folder.Substring(0, folder.Length - 4);
				default:
					{
						throw new Exception("基準データのデータIDを使用してください。ID=" + id);
					}
			}
		}

		//@@@@@廃止予定@@@@@
		private static string GetFolder(short id)
		{
			//上払い運送の手引書パスのために追加
			return GetFolder(RootPath.Path, AREA_NONE, id, 0);
		}

		//領域取得
		public static string GetKjnAreaFolder(string ryouiki)
		{
			string rname = GetRyouikiName(ryouiki);

			// Unlike GetFolder, this always roots at the user path and does not upper-case the
			// area name.
			return RootPath.UserPath + PATH_CHAR + AddRyouiki(ryouiki, SYS, rname);
		}
		//領域取得
		public static string GetSksAreaFolder(string ryouiki)
		{
			string rname = GetRyouikiName(ryouiki);

			return RootPath.UserPath + PATH_CHAR + AddRyouiki(ryouiki, DAT, rname);
		}
		//仮想デスクトップ
		//.USER\DAT\WOK
		public static string GetSksAreaFolder4Virtual()
		{
			VirtualDesktop virtualDesktop = VirtualDesktop.GetInstance();

			// Always uses the work area "3", so the result is the virtual drive followed by
			// DAT/WOK. It reads DriveName even when the virtual desktop is not in operation.
			return virtualDesktop.DriveName + ":" + PATH_CHAR + AddRyouiki("3", DAT, GetRyouikiName("3"));
		}

		//テンポラリーパス
		public static string GetTempFolder()
		{
			return System.IO.Path.Combine(RootPath.UserPath, TMP);
		}
		//ワーク用テンポラリー
		public static string GetTempWorkFolder(string proj)
		{
			// All the temp helpers nest a per-project folder under USER/TMP/<purpose>, e.g. proj
			// "P1" gives UserPath/TMP/WORK/P1.
			return RootPath.UserPath + PATH_CHAR + TMP + PATH_CHAR + TMP_WORK + PATH_CHAR + proj;
		}
		//印刷用テンポラリー
		public static string GetTempPrintFolder(string proj)
		{
			return RootPath.UserPath + PATH_CHAR + TMP + PATH_CHAR + TMP_PRINT + PATH_CHAR + proj;
		}
		//エクスポート用テンポラリー
		public static string GetTempExportFolder(string proj)
		{
			return RootPath.UserPath + PATH_CHAR + TMP + PATH_CHAR + TMP_EXTPORT + PATH_CHAR + proj;
		}
		//インポート用テンポラリー
		public static string GetTempImportFolder(string proj)
		{
			return RootPath.UserPath + PATH_CHAR + TMP + PATH_CHAR + TMP_IMPORT + PATH_CHAR + proj;
		}
		//バックアップ用テンポラリー TMPの中のBACKUPフォルダ
		public static string GetTempBackupFolder(string proj)
		{
			return RootPath.UserPath + PATH_CHAR + TMP + PATH_CHAR + TMP_BACKUP + PATH_CHAR + proj;
		}
		//バックアップ用フォルダ USERのBACKUPフォルダ
		public static string GetDataBackupFolder(string data)
		{
			return RootPath.UserPath + PATH_CHAR + DATA_BACKUP + PATH_CHAR + data;
		}
		//データ用バックアップフォルダ USERのBACKUPフォルダの中のSKSフォルダ
		public static string GetSksDataBackupFolder()
		{
			return GetDataBackupFolder("SKS");
		}
		//データベースバックアップ用フォルダ
		public static string GetDbBackupFolder(string data)
		{
			// DB_BACKUP already holds two levels (BACKUP and DB), so this yields
			// UserPath/BACKUP/DB/<data>.
			return RootPath.UserPath + PATH_CHAR + DB_BACKUP + PATH_CHAR + data;
		}
		//積算外部データ
		public static string GetSysazaGaibuFolder()
		{
			return RootPath.UserPath + PATH_CHAR + TMP + PATH_CHAR + TMP_SYSAZA_GAIBU;
		}
		public static string GetLoginFolder()
		{
			return GetRunFolder();
		}
		public static string GetBinFolder()
		{
			// Resolves through the private GetFolder, which returns RootPath.BinPath directly for
			// 実行データ.
			return GetFolder(実行データ);
		}
		public static string GetDbBinFolder()
		{
			return RootPath.DbPath + PATH_CHAR + "BIN";
		}

		//ログDBの出力先
		//仮想デスクトップ使用中は仮想ドライブになります。
		public static string GetLogFolder()
		{
			VirtualDesktop virtualDesktop = VirtualDesktop.GetInstance();
			if (virtualDesktop.InOperation)
			{
				// While the virtual desktop is active, logs go to the LOG folder on its drive
				// instead of the user path.
				return virtualDesktop.DriveName + ":" + PATH_CHAR + LOG;
			}
			return System.IO.Path.Combine(RootPath.UserPath, LOG);
		}

		//ログ詳細ファイルの出力先
		public static string GetLogDetailFolder()
		{
			return System.IO.Path.Combine(GetLogFolder(), LOG_DETAIL);
		}

		public static string GetRunFolder()
		{
			return GetFolder(実行作業);
		}
		public static string GetRseFolder()
		{
			return GetBinFolder() + ConstDao.PATH_CHAR + "rse";
		}
		public static string GetXltFolder()
		{
			return GetBinFolder() + ConstDao.PATH_CHAR + "xlt";
		}
		public static string GetTebikisyoFolder()
		{
			return System.IO.Path.Combine(GetBinFolder(), 手引書PDFフォルダ);
		}
		public static string GetCnfFolder()
		{
			return GetFolder(設定データ);
		}
		public static string GetServerCacheFolder()
		{
			// Builds the server cache folder from the main root and the area name for code "5"
			// ("CAH").
			return RootPath.Path + PATH_CHAR + GetRyouikiName("5").ToUpper();
		}
		//業務支援領域は設定ファイルから検索
		public static string GetGmtExtenFolder(short nendo, string kyokuCd)
		{
			// Always uses the business-support area "9" and the main root, then appends the bureau
			// code as the last folder.
			return GetFolder(RootPath.Path, "9", 業務支援, nendo) + PATH_CHAR + kyokuCd;
		}
		/// <summary>
		/// Master-type IDs fall through with the default "sys.dbf"; IDs not listed throw.
		/// </summary>
		public static string GetDbFile(short id)
		{

			string dbName = "sys.dbf";
			switch (id)
			{
				case 基礎単価: dbName = "stdy.dbf"; break;
				case 基礎単価ワーク: dbName = "stdy.dbf"; break;
				case 基準データ: dbName = "stdy.dbf"; break;
				case 基準ファイルカタログ: dbName = "stdy.dbf"; break;
				case 基準データソート: dbName = "stdy.dbf"; break;
				case 積算書データ: dbName = "sks.dbf"; break;
				case 業務支援: dbName = "gmt.dbf"; break;
				case 業務支援２層: dbName = "gmt2.dbf"; break;
				case 外部連動データ: dbName = "ext.dbf"; break;
				case 実行データ: dbName = "bin.dbf"; break;
				case 実行データBACK: dbName = "binB.dbf"; break;

				case マスタ系:
				case システムマスタ:
				case 基準マスタ:
				case アカウント:
				case 環境データ:
				case 変換データ:
				case プログラム:
				case 制御データ:
					break;

				default: throw new DaoBaseException("DAO_00002", "GetDbFile() id=" + id + " が見つかりません");
			}

			return dbName;
		}
		public static string GetTmpDbFile(short nendo)
		{
			// The year is padded to four digits, e.g. 2020 gives "tmp2020.dbf".
			return "tmp" + nendo.ToString("d4") + ".dbf";
		}
		public static string GetTmpCacheDbFile(short nendo)
		{
			return "tmpCache" + nendo.ToString("d4") + ".dbf";
		}

		public static string GetViewDbFile(short nendoId)
		{
			// No padding is applied here, so nendoId 5 gives "view5.dbf".
			return "view" + nendoId.ToString() + ".dbf";
		}


		// 施工単価・明細ブロックのカタログ番号
		public static int GetCatalogIndex(short id)
		{
			// Numbers the catalog kinds the same way for both construction cost and detail blocks:
			// 1 is the data, 2 is the usage guide and 3 is the reference data.
			int n;
			switch (id)
			{
				case 施工単価データ:
				case 明細ブロックデータ:
					n = 1;
					break;

				case 施工単価使用手引書:
				case 明細ブロック使用手引書:
					n = 2;
					break;

				case 施工単価参考データ:
				case 明細ブロック参考データ:
					n = 3;
					break;

				default:
					throw new DaoBaseException("DAO_00002", "GetCatalogIndex() id=" + id + " が見つかりません");

			}
			return n;
		}

		public static short GetCatalogTableId(short tableId)
		{
			// The default of 702 applies to table IDs 100 to 599, through the empty cases for
			// hundreds 1 to 5. Results of -1 mean the table has no catalog.
			short catalogId = 702;
			// Groups table IDs by their hundreds through integer division, e.g. 1042 / 100 is 10
			// and 1501 / 100 is 15.
			short n = (short)(tableId / 100);
			switch (n)
			{
				case 10:
					catalogId = -1;
					// In the 1000s group, only the listed IDs map to a catalog: 1042 maps to 1041
					// and 1034 maps to 1031. Every other 10xx ID, including 1041 itself, gives -1.
					switch (tableId)
					{
						case 1042:
						case 1044:
						case 1045:
							catalogId = 1041;
							break;

						case 1032:
						case 1034:
						case 1035:
							catalogId = 1031;
							break;
					}
					break;

				case 15:
					// A table in the group points to the group's catalog table; the catalog table
					// itself (1501) gets -1.
					if (tableId != 1501)
					{
						catalogId = 1501;
					}
					else
					{
						catalogId = -1;
					}
					break;

				case 16:
					// Every ID in this group lies between 1600 and 1699, so each maps to 1051.
					if (tableId != 1051)
					{
						catalogId = 1051;
					}
					else
					{
						catalogId = -1;
					}
					break;

				case 6:
					if (tableId != 601)
					{
						catalogId = 601;
					}
					else
					{
						catalogId = -1;
					}
					break;

				case 4:
				case 1:
				case 2:
				case 3:
				case 5:
					break;

				default:
					// IDs below 100, negative IDs and groups not listed get -1.
					catalogId = -1;
					break;
			}
			return catalogId;
		}

		public static bool RootPathCheck()
		{
			// Splits the bin folder on the platform separator character and returns false when it
			// has more than three segments. For example C:\A\BIN gives three segments and returns
			// true, while C:\A\B\BIN gives four and returns false.
			string binFolder = GetBinFolder().ToString();
			string root = "";
			string[] split = binFolder.Split(System.IO.Path.DirectorySeparatorChar);
			if (split.Length > 1)
			{
				root = binFolder.Substring(0, binFolder.Length - split[split.Length - 1].Length - 1);
				if (split.Length > 3)
				{
					return false;
				}

				int index = root.IndexOf(' ');
			}
			return true;
		}


		// ※ローカルSchema取得
		//		idは	マスタデータ情報テーブルのIDを使う
		//		Common.DaoColType.cs　にも定義しているIDです
		public static string GetLocalSchema(short id, short nendo, string ryouiki, short kouji)
		{

			string schemaName = "sys";
			// Only the last two digits of the year are used, e.g. 2020 gives "stdy20".
			short nenNo = (short)(nendo % 100);
			string stdy = STDY + nenNo.ToString("d2");
			short tableID = id;
			if (id == 積算書コンテナ)
			{
				// A container with a positive construction number is redirected to the
				// per-construction schema, e.g. kouji 3 gives "j03".
				if (kouji > 0)
				{
					tableID = 積算書コンテナ工事;
				}
			}
			DbManager dbmgr = DbManager.GetInstance();

			switch (tableID)
			{

				case 基礎単価: schemaName = stdy; break;
				case 基礎単価ワーク: schemaName = stdy; break;
				case 基準データ: schemaName = stdy; break;
				case 基準ファイルカタログ: schemaName = stdy; break;
				case 基準データソート: schemaName = stdy; break;
				// The business-support area "9" stores its estimate data without a local schema;
				// other areas use "sks".
				case 積算書データ: if (ryouiki.Equals("9")) { schemaName = ""; } else { schemaName = "sks"; } break;
				case 業務支援: schemaName = "gmt"; break;
				case 業務支援２層: schemaName = "gmt2"; break;
				case 外部連動データ: schemaName = "ext"; break;
				case 積算書コンテナ: schemaName = ""; break;
				case 積算書コンテナ工事: schemaName = "j" + kouji.ToString("d2"); break;
				case 実行データ: schemaName = ""; break;

				case マスタ系:
				case システムマスタ:
				case 基準マスタ:
				case アカウント:
				case 環境データ:
				case 変換データ:
				case プログラム:
				case 制御データ:
					break;

				default: throw new DaoBaseException("DAO_00002", "GetLocalschema() id=" + id + " が見つかりません");
			}

			// Areas "7" and "5" replace any sys or yearly standard schema with the shared "tmp" or
			// "cah" schema. Because this check runs first, those areas skip the missing-year check
			// below.
			if (ryouiki.Equals("7"))
			{
				if (schemaName.Equals("sys") || schemaName.Equals(stdy))
				{
					return GetLocalTmpSchema();
				}
			}
			// カレントデータの場合の対応
			if (ryouiki.Equals("5"))
			{
				if (schemaName.Equals("sys") || schemaName.Equals(stdy))
				{
					return GetCacheTmpSchema();
				}
			}
			// Year 0 (or any year ending in 00) gives "stdy00" for the standard-data IDs, which is
			// treated as a missing year.
			if (schemaName.Equals("stdy00"))
			{
				throw new DaoBaseException("DAO_00002", "GetLocalschema() id=" + id + " 年度が指定されてません。SchemId=" + schemaName);
			}
			// Non-empty names get the area name as prefix, e.g. area "3", 基準データ and year 2020 give
			// "WOK_stdy20". An empty name stays empty, with no prefix.
			if (schemaName.Length != 0)
			{
				schemaName = GetRyouikiName(ryouiki) + "_" + schemaName;
			}

			return schemaName;
		}

		// ローカルテンポラリースキーマ名を取得
		public static string GetLocalTmpSchema()
		{
			return "tmp";
		}
		// サーバキャッシュテンポラリースキーマ名を取得
		public static string GetCacheTmpSchema()
		{
			return "cah";
		}

		// ※サーバSchema取得
		//		idは	マスタデータ情報テーブルのIDを使う
		//		Common.DaoColType.cs　にも定義しているIDです

		public static string GetServerSchema(string ryouiki, short id, short nendo, string kyoku)
		{
			// Passes table ID 0, which selects "std_bmt" for 基礎単価 and the layer-1 type from
			// GmtType.
			return GetServerSchema(ryouiki, id, 0, nendo, kyoku);
		}
		public static string GetServerSchema(string ryouiki, short id, short tableid, short nendo, string kyoku)
		{
			// システムマスタデータ
			string schemaName = "sys";
			// The server schemas use the full four-digit year, e.g. 2020 gives "y2020", so 基準ファイル
			// maps to "stdy2020".
			string nyNo = "y" + nendo.ToString("d4");

			//基準データ
			string stdj = "std" + nyNo;
			//積算共通データ
			string sxs = "sk";
			//積算書データ
			string sxsj = "skdat";
			//業務支援データ
			string gmtj = "gmt";
			//業務支援２層データ
			string gmt2j = "l2" + nyNo;
			string gmtdat = gmtj;
			// ROOTの積算書データが入っているスキーマ
			string sxsroot = "syu";
			//一時集約データ
			string catalog = "l1catalog";
			string sinkan = "l1" + nyNo + "_k" + kyoku;
			string gmt1 = "gmt";
			string gmt2 = "gmt";
			string gmt3 = "gmt";


			switch (id)
			{

				case 基礎単価:
					// Only table 1501 of the base unit prices lives in "std"; every other table
					// ID, including 0, uses "std_bmt".
					if (tableid == 1501)
					{
						schemaName = "std";
					}
					else
					{
						schemaName = "std_bmt";
					}
					break;
				case 基礎単価ワーク: schemaName = ""; break;
				case 基準データ: schemaName = "std"; break;
				case 積算体系: schemaName = "std_sst"; break;
				case 工事工種体系: schemaName = "std_kkt"; break;
				case 明細ブロック: schemaName = "std_mbk"; break;
				case 施工単価: schemaName = "std_skt"; break;
				case 基準データソート: schemaName = "std"; break;

				case 基準ファイルカタログ: schemaName = stdj; break;
				case 基準ファイル: schemaName = stdj; break;

				case 積算書データ:
					if (ryouiki.Equals("9"))
					{
						schemaName = catalog;
					}
					else
					{
						if (ryouiki.Equals("S"))
						{
							schemaName = sxsroot;
						}
						else
						{
							// Outside areas "9" and "S", year 0 selects the shared estimate schema
							// "sk" and any other year selects "skdat".
							schemaName = nendo == 0 ? sxs : sxsj;
						}
					}
					break;

				case 積算書ファイル:
					if (ryouiki.Equals("S"))
					{
						schemaName = sxsroot;
					}
					else
					{
						schemaName = sxsj;
					}
					break;


				case 積算書コンテナ: schemaName = sxsj; break;
				case 業務支援:
					if (!ryouiki.Equals("9"))
					{
						// Business-support data is refused outside area "9".
						throw new DaoBaseException("DAO_00002", "業務支援データは、業務支援領域でしか使用できない　TableId=" + tableid);
					}
					schemaName = gmtj;
					int idType = GmtType(tableid);
					switch (idType)
					{
						case 2: schemaName = gmtdat; break;
					}
					break;

				case 業務支援２層: schemaName = gmt2j; break;
				case 外部連動データ:
					schemaName = "";

					break;
				case 施工条件集計: schemaName = gmt1; break;
				case 施工条件集計基準データ: schemaName = gmt2; break;
				case 施工条件集計統計データ: schemaName = gmt3; break;

				case R3データ: schemaName = "r3data"; break;

				// In C# the default label can appear before other labels; the master-type cases
				// below still match and leave "sys".
				default: throw new DaoBaseException("DAO_00002", "GetServerschema() ConstDataId=" + id + " が見つかりません");

				case マスタ系:
				case システムマスタ:
				case 基準マスタ:
				case アカウント:
				case 環境データ:
				case 変換データ:
				case プログラム:
				case 制御データ:
				case 実行データ: break;

			}
			return schemaName;
		}

		// ※サーバSchema名取得
		//		idは	マスタデータ情報テーブルのIDを使う
		//		Common.DaoColType.cs　にも定義しているIDです

		public static string GetServerSchemaName(string ryouiki, short id, short nendo, string kyoku)
		{
			return GetServerSchemaName(ryouiki, id, 0, nendo, kyoku);
		}

		/// <summary>
		/// Returns a human-readable label for the same inputs that GetServerSchema takes. IDs 積算体系,
		/// 工事工種体系, 明細ブロック and 施工単価 are not listed here and reach the default case, which throws.
		/// </summary>
		public static string GetServerSchemaName(string ryouiki, short id, short tableid, short nendo, string kyoku)
		{
			// システムマスタデータ
			string schemaName = "システムデータ";
			string nyNo = nendo.ToString("d4") + "年度 基準データ";

			//基準データ
			string stdj = nyNo;
			//積算共通データ
			string sxs = "積算共通データ";
			//積算書データ
			string sxsj = nendo.ToString("d4") + "年度 積算書データ";
			//業務支援データ
			string gmtj = "業務支援データ";
			//業務支援２層データ
			string gmt2j = nendo.ToString("d4") + "年度 業務支援２層データ";
			string gmtdat = gmtj;
			//一時集約データ
			string catalog = "積算書集約データ";
			string ryouikiGmt = "業務支援１層データ";
			// Label for the layer-1 business-support data of one bureau, e.g. year 2020 and kyoku
			// "01" gives "2020年度 業務支援１層データ（01）".
			string sinkan = nendo.ToString("d4") + "年度 業務支援１層データ（" + kyoku + "）";
			string gmt1 = nendo.ToString("d4") + "年度 施工条件集計データ";
			string gmt2 = "施工条件集計基準データ";
			string gmt3 = nendo.ToString("d4") + "年度 施工条件集計統計データ";

			switch (id)
			{
				case 基礎単価: schemaName = stdj; break;
				case 基礎単価ワーク: schemaName = "基礎単価ワーク"; break;
				case 基準データ: schemaName = stdj; break;
				case 基準データソート: schemaName = stdj; break;
				case 基準ファイルカタログ: schemaName = stdj; break;
				case 基準ファイル: schemaName = stdj; break;
				case 積算書データ:
					if (ryouiki.Equals("9"))
					{
						schemaName = ryouikiGmt;
					}
					else
					{
						if (ryouiki.Equals("S"))
						{
							schemaName = catalog;
						}
						else
						{
							schemaName = nendo == 0 ? sxs : sxsj;
						}
					}
					break;

				case 積算書ファイル:

					if (ryouiki.Equals("S"))
					{
						schemaName = catalog;
					}
					else
					{
						schemaName = sxsj;
					}
					break;

				case 積算書コンテナ:
					// Only area "9" gives a container a label; any other area gives an empty
					// string.
					if (ryouiki.Equals("9"))
					{ schemaName = sinkan; }
					else
					{ schemaName = ""; }
					break;

				case 業務支援:

					schemaName = gmtdat;
					int idType = GmtType(tableid);
					switch (idType)
					{
						case 1: schemaName = gmtj; break;
					}
					break;
				case 業務支援２層: schemaName = gmt2j; break;
				case 外部連動データ: schemaName = "外部連動データ"; break;
				case 施工条件集計: schemaName = gmt1; break;
				case 施工条件集計基準データ: schemaName = gmt2; break;
				case 施工条件集計統計データ: schemaName = gmt3; break;

				case R3データ: schemaName = "R3データ"; break;

				default: throw new DaoBaseException("DAO_00002", "GetServerschemaNam() id=" + id + " が見つかりません");

				case マスタ系:
				case システムマスタ:
				case 基準マスタ:
				case アカウント:
				case 環境データ:
				case 変換データ:
				case プログラム:
				case 制御データ:
				case 実行データ: break;
			}
			return schemaName;
		}

		// 業務支援データを使用されている工事を絞り込むために使用
		// idType　1:業務支援1層 2:業務支援２層
		public static int GmtType(short tableid)
		{
			// Tables 3012 and 3013 are layer-2 (result 2); every other table ID, including 0, is
			// layer-1 (result 1).
			int idType = 2;
			if (tableid != 3012 &&
				tableid != 3013
			)
			{
				idType = 1;
			}
			return idType;
		}

		//テーブルスペース
		public static string GetTableSpace(string ryoiki, short id, short nendo)
		{
			// The area code is checked first. Only areas not listed fall through to the ID-based
			// choice, where estimate IDs map to "sks" and business support maps to "gmt".
			string ospace = "sys";
			switch (ryoiki)
			{
				case "9":
					ospace = "gmt";
					if (id == 積算書コンテナ)
					{
						ospace = "gmtl";
					}
					break;

				case "B":
				case "11":
				case "12":
				case "10":
					ospace = "gmtl";
					break;

				case "S":
					ospace = "gmt";
					break;

				default:

					switch (id)
					{
						case 積算書データ:
						case 積算書コンテナ:
						case 積算書ファイル:
							ospace = "sks";
							break;

						case 業務支援:
							ospace = "gmt";
							break;
					}
					break;

			}
			short dn = 1;
			// The suffix is always "01", so area "3" with 積算書データ gives "datasks01" and area "9"
			// with a container gives "datagmtl01".
			return "data" + ospace + dn.ToString("d2");
		}

		public static string GetRyouikiName(string ryouiki)
		{
			// Maps area codes to their folder and schema prefix. Codes "1" and "6" both give MNG,
			// and "3" and "C" both give WOK.
			switch (ryouiki)
			{
				case "1": return "MNG";
				case "2": return "SAV"; // ERASE_OK
				case "4": return "RCV";   // 業務支援 単体コピー
				case "3": return "WOK";    // 施工用WORK
				case "8": return "CWK";    // 積算用WORK
				case "C": return "WOK"; // 業務支援工事作業用 ワーク領域に移行
				case "6": return "MNG"; // 個別データ用
				case "A": return "BIN"; // カレント管理バイナリ用
				case "7": return TMP;
				case "5": return "CAH"; // キャッシュ
				case "T": return "TST"; // ERASE_OK テスト用
				case "9": return GMT;
				case "B": return "GMT2";
				case "S": return "SYU";
				case "E": return EXT;
				case "10": return "SJSG";
				case "11": return "SJSGK";
				case "12": return "SJSGT";

				// 工事区分が無い場合
				case AREA_NONE: return "";

				// Codes not listed, including null, end here. Callers such as GetFolder and
				// GetLocalSchema let this exception propagate.
				default: throw new DaoBaseException("DAO_00002", "GetRyouikiName() 領域区分=" + ryouiki + " が見つかりません");
			}
		}
	}
}
