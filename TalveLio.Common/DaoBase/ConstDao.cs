/*
 * Gathers constants for the data-access layer: file names for login, connection and environment
 * settings, names of binary tables, placeholder tokens for path and connection text, escaped forms
 * of tab and line breaks, formats, extensions, debug keywords and trace levels. Nearly all of them
 * are compile-time constants; the one runtime value, PATH_CHAR, is set from the platform's
 * directory separator by the static constructor.
 */
using System.IO;


namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// DAO関連で使用する定数クラス
    /// </summary>
    public class ConstDao
    {
        public const int 国営各局MAXコード = 10;      // 全国の局コードの最大値

        /// <summary>
        /// パス区切り文字
        /// </summary>
        public static readonly string PATH_CHAR;
        //----パス区切り文字-↓----
        public const char SKC_DEL = '\t';                           // 区切り文字（タブ）
        /// <summary>
        /// The verbatim @"\t" is the two characters backslash and t, while TAB_STRING is one real
        /// tab character; in the same way CRLF_STRING_TXT is four characters and CRLF_STRING two,
        /// so the _TXT forms are the escaped text and the plain forms the control characters they
        /// stand for.
        /// </summary>
        public const string TAB_STRING_TXT = @"\t";               // タブ置き換え子
        public const string TAB_STRING = "\t";                      // タブ置き換え子
        /// <summary>
        /// When escaped text is turned back with plain string replacement, CRLF_STRING_TXT must go
        /// before LF_STRING_TXT: @"\n" also occurs inside @"\r\n", so the other order would leave a
        /// literal backslash-r in front of each line feed.
        /// </summary>
        public const string CRLF_STRING_TXT = @"\r\n";             // 改行コード置き換え子
        public const string LF_STRING_TXT = @"\n";                 // 改行コード置き換え子
        public const string CRLF_STRING = "\r\n";                   // 改行コード置き換え子
        public const string LF_STRING = "\n";                       // 改行コード置き換え子
        //----パス区切り文字-↑----
        //----ファイル名類------↓----
        public const string LOGINENV_FILE_NAME = "Login.dat";                               // ログイン環境ファイル名
        public const string BATCHENV_FILE_NAME = "LoginBach.dat";                           // ログイン環境ファイル名（バッチ処理用）
        public const string SYUYAKU_BATCH_FILE_NAME = "SyuyakuLogin.dat";                   // 集約システムログイン環境ファイル名（バッチ処理用）
        public const string TANKA_BATCH_FILE_NAME = "TankaLogin.dat";                       // 単価システムログイン環境ファイル名（バッチ処理用）
        public const string DB_CONNECT_FILE_NAME = "TalveLio.Common.DbConnectInfo.dat";    // DB接続環境ファイル名
        public const string BATCH_CONNECT_FILE_NAME = "DbConnectInfoBach.dat";                  // DB接続環境ファイル名（バッチ処理用）
        public const string DB_SYSTEM_DBF_NAME = "TalveLio.Common.System.sys";    //データベース定義DBF
        public const string TANMATU_FILE_NAME = "TalveLio.Common.Tanmatu.env";    //端末環境ファイル
        public const string TANMATU_FILE_NAME_TPL = "TalveLio.Common.Tanmatu.tpl";    //端末テンプレートファイル
        public const string DB_CONFIG_FILE_NAME = "TalveLio.Common.DbConfig.sys";    //接続先管理ファイル
        public const string DB_INFO_FILE_NAME = "TalveLio.Common.DbInfo.load";    //接続先管理ファイル
        public const string KISOTANKASIKI_FILE_NAME = "TalveLio.Common.Nsfbds.cnf";    //基礎単価設計ファイル
        public const string VIRTUAL_FILE_NAME = "VirtualDesktop.cnf";  //VirtualDesktopファイル
                                                                       //----テーブル名類------↓----
        public const string TBL_TABLEINFO = "bin_TableInfo";            //grpキー情報バイナリテーブル
        public const string TBL_TABLELIST_K = "bin_TableList_K";        //工種体系マスタ一覧バイナリテーブル
        public const string TBL_TABLELIST_H = "bin_TableList_H";        //標準歩掛マスタ一覧バイナリテーブル
        public const string TBL_TABLELIST_D = "bin_TableList_D";        //機械損料マスタ
        public const string TBL_TABLELIST_A = "bin_TableList_A";        //据付パワー損料マスタ
        public const string TBL_TABLELIST_HIKAKU = "bin_TableList_Hikaku";        //Cals機械・諸雑費・経費構成比テーブル
        //----テーブル名類------↑----
        //----設定ファイル類------↓----
        public const string APPLENV_FILE_NAME = "TalveLio.Common.Application.env";    //アプリケーション環境ファイル
        public const string APPLENV_FILE_NAME_TPL = "TalveLio.Common.Application.tpl";    //アプリケーションテンプレートファイル
                                                                                              //----パス名置き換え子-↓----
        public const string REPLACE_VARIABLE_ROOT_PATH = "$ROOTPATH";             //ルートパス
        public const string REPLACE_VARIABLE_NET_PATH = "$NETPATH";                       // NETパス
        public const string REPLACE_VARIABLE_SERVER = "$SERVER";                       // サーバ
        public const string REPLACE_VARIABLE_PORT = "$PORT";                       // ポート
        public const string REPLACE_VARIABLE_DB_NAME = "$DBNAME";                       // データベース名
        /// <summary>
        /// Tokens are literal text starting with "$"; "$USER" and "$PASS" are also the start of
        /// "$USER_OPE" and "$PASS_OPE", so with plain string replacement the longer tokens must be
        /// replaced first, or "$USER_OPE" becomes the user value followed by "_OPE".
        /// </summary>
        public const string REPLACE_VARIABLE_USER = "$USER";                       // ユーザ
        public const string REPLACE_VARIABLE_PASS = "$PASS";                       // パス
        public const string REPLACE_VARIABLE_USER_OPE = "$USER_OPE";                       // 業務支援大ユーザ
        public const string REPLACE_VARIABLE_PASS_OPE = "$PASS_OPE";                       // 業務支援大パス
        public const string REPLACE_VARIABLE_USER_EXTDB = "$EXTDB_USER";                    // 外部連携ユーザ
        public const string REPLACE_VARIABLE_PASS_EXTDB = "$EXTDB_PASS";                    // 外部連携パス
        public const string REPLACE_VARIABLE_DB_NAME_EXTDB = "$EXTDB_NAME";                 // 外部連携DB名
        public const string REPLACE_VARIABLE_SERVER_GMTDB = "$GMTSERVER";                    // 業務支援サーバ
        public const string REPLACE_VARIABLE_PORT_GMTDB = "$GMTPORT";                    // 業務支援ポート
        public const string REPLACE_VARIABLE_DB_NAME_GMTDB = "$GMTDBNAME";                 // 業務支援DB名
                                                                                           //----パス名置き換え子-↑----
                                                                                           //----記号類-------↓----
        public const string DATA_SOURCE = "data source=";                               // データソース
        public const string ASTERISK = "*";                                             // アスタリスク
        public const char SEMICOLON = ';';                                              // セミコロン
        /// <summary>
        /// Largest value that fits the five digits of FIRST_TIME_CREATED_FORMAT "d5"; "d6" below
        /// pads to six, so 99999 prints as "099999" there.
        /// </summary>
        public const int MAX_CONSECUTIVE_NUMBER = 99999;                               // （省略）
        public const string DB_TYPE_TIMER = "TIMER";                                    // DBタイプ TIMER
        /// <summary>
        /// Eight digits with no separators, year then month then day, so such strings sort in date
        /// order; TIME_FORMAT gives six 24-hour digits.
        /// </summary>
        public const string DATE_FORMAT = "yyyyMMdd";                                     // 日付フォーマット
        public const string TIME_FORMAT = "HHmmss";                                       // 時刻フォーマット
        /// <summary>
        /// Uses '-' and ':' plus three millisecond digits ("fff"), unlike the compact DATE_FORMAT
        /// and TIME_FORMAT.
        /// </summary>
        public const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss.fff";                 // 日付時刻フォーマット
        /// <summary>
        /// Standard numeric format giving a minimum digit count: 42.ToString("d5") gives "00042",
        /// and longer numbers are not cut, so 123456 stays "123456".
        /// </summary>
        public const string FIRST_TIME_CREATED_FORMAT = "d5";                             // （省略）
        public const string CONSECUTIVE_NUMBERS_FORMAT = "d6";                             // （省略）
        /// <summary>
        /// Extensions keep their leading dot, so they can be appended straight to a base name.
        /// </summary>
        public const string SQLITE_FILE_EXT = ".dbf";                                    // SQLiteファイル拡張子
        public const string TEXT_EXT = ".csv";                                   // テキスト変換ファイル拡張子
        public const string ZIP_EXT = ".bdt";                                    // 圧縮ファイル拡張子
                                                                                 //----記号類-------↑----
        public const short LOGUSER_SIZE = 30;

        /// <summary>
        /// Written in upper case, the case RunDebug.GetDebugString returns its text in, so a search
        /// for these keywords in that string can match.
        /// </summary>
        public const string DEBUG_NOCOMP = "_NOCOMP";
        public const string DEBUG_TEXT_NOCOMP = "TEXT_NOCOMP";
        public const string DEBUG_MEMORY_PRINT = "MEMORY_PRINT";


        public const short DB_CONTROL_TABLE_ID = 1; //DBコントロールテーブルTBL_CTL_DATABASEKANRI
        /// <summary>
        /// CONTROL_MARK is the common start of CLEAR_MARK and ADD_MARK, so a StartsWith test on
        /// "$$$_" catches both; the full marks must be compared to tell them apart.
        /// </summary>
        public const string CONTROL_MARK = "$$$_";    // クリア後データ、アドレス区切り
        public const string CLEAR_MARK = "$$$_*CLEAR*";
        public const string ADD_MARK = "$$$_*ADDR*";

        // ファイルのバッファーサイズ
        public const int FILE_BUFFER_SIZE = 30720;
        // 分割バッファーサイズ
        public const int FILE_DIVISIN_SIZE = 30720;

        /// <summary>
        /// トレースのレベル０　なし
        /// </summary>
        public const int SQL_TRACE_LEVEL_0 = 0;
        /// <summary>
        /// トレースのレベル１　SQL
        /// </summary>
        public const int SQL_TRACE_LEVEL_1 = 1;
        /// <summary>
        /// トレースのレベル２　SQL、パラメータ
        /// </summary>
        public const int SQL_TRACE_LEVEL_2 = 2;
        /// <summary>
        /// トレースのレベル３　開始・終了・SQL・パラメータ
        /// </summary>
        public const int SQL_TRACE_LEVEL_3 = 3;
        /// <summary>
        /// デバッグレベル　開始・終了・SQL・パラメータ・行数
        /// </summary>
        public const int SQL_TRACE_LEVEL_DEBUG = 4;

        /// <summary>
        /// The TRACE_LVL to DEBUG_REC constants below form a separate level scale (3 to 7, then 9)
        /// from the SQL_TRACE_LEVEL values 0 to 4 above: both have a 3, but DEBUG_LVL1 is 5 while
        /// SQL_TRACE_LEVEL_DEBUG is 4, so a value from one set cannot be tested against the other.
        /// </summary>
        public const short LOGID = 1;

        /// <summary>
        /// トレース
        /// </summary>
        public const short TRACE_LVL = 3;
        /// <summary>
        /// トレースの明細
        /// </summary>
        public const short TRACE_MEISAI_LVL = 4;
        /// <summary>
        /// デバッグ1
        /// </summary>
        public const short DEBUG_LVL1 = 5;
        /// <summary>
        /// デバッグ2
        /// </summary>
        public const short DEBUG_LVL2 = 6;
        /// <summary>
        /// デバッグ3
        /// </summary>
        public const short DEBUG_LVL3 = 7;
        /// <summary>
        /// トレースの行
        /// </summary>
        public const short DEBUG_REC = 9;
        /// <summary>
        /// ロックループの回数
        /// </summary>
        public const short VERY_RETRY_COUNT = 3;

        /// <summary>
        /// Same upper-case form as the DEBUG_ keywords above.
        /// </summary>
        public const string DEBUG_CONNECT = "DEBUG_CONNECT";
        public const string DEBUG_CONNECTLOG = "DEBUG_CONNECTLOG";
        public const string DEBUG_PROXYLOG = "DEBUG_PROXYLOG";
        /// <summary>
        /// 静的コンストラクタ
        /// </summary>
        static ConstDao()
        {
            // Runs once before PATH_CHAR is first read; reading a const does not trigger it, since
            // const values are compiled into the caller. PATH_CHAR is static readonly rather than
            // const because Path.DirectorySeparatorChar is only known at run time: '\\' on
            // Windows, '/' on Unix-like systems.
            char cSep = Path.DirectorySeparatorChar;
            PATH_CHAR = cSep.ToString();
            //パス区切り文字  Windws:"\\"  UNIX系：："/"
        }
    }

}
