/*
 * Holds the constants shared by the breakdown tools: row level labels, element, attribute and
 * level names for the breakdown XML and its stylesheet, and stylesheet column widths. It also
 * holds flag texts, settings and log file names, folder suffixes, and file filters with their
 * extensions. Everything is const, so each value is copied into calling code at compile time, and
 * changing one needs those callers rebuilt.
 */
namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{
    public class KoujihiUchiwakeConst
    {
        /// <summary>
        /// These are the labels returned by GetHyojiLevel. 明細A is shown for any row whose
        /// calculation method is 明細計上.
        /// </summary>
        public static class レベル文字列
        {
            public const string 工事名 = "工事名";
            public const string 費目1 = "費目1";
            public const string 費目2 = "費目2";
            public const string 費目3 = "費目3";
            public const string 費目4 = "費目4";
            public const string 費目5 = "費目5";
            public const string 費目6 = "費目6";
            public const string 費目7 = "費目7";
            public const string 明細A = "A";
            public const string 明細B0 = "B0";
            public const string 明細B1 = "B1";
            public const string 明細B2 = "B2";
            public const string 明細B3 = "B3";
            public const string 明細C1 = "C1";
            public const string 業務名 = "業務名";
        }

        public static class 工事費内訳書XML
        {
            /// <summary>
            /// The header declares Shift_JIS, so any text written after it must be encoded the same
            /// way for the declaration to hold.
            /// </summary>
            public const string ヘッダ = "<?xml version=\"1.0\" encoding=\"Shift_JIS\" ?>";

            /// <summary>
            /// The href matches スタイルシート名 further down, so change both together.
            /// </summary>
            public const string スタイルシート = "<?xml-stylesheet type=\"text/xsl\" href=\"sysaza.xsl\" ?>";

            public static class タグ
            {
                /// <summary>
                /// These are element names in the breakdown XML. The _基本 and _明細 pairs use distinct
                /// element names: GyoumuFlag and GyoumuFlagM, SekiTaikeiSyubetsu and
                /// TaikeiSyubetsuM.
                /// </summary>
                public const string 雛形タグ = "HinagataInfo";

                public const string 基本情報タグ = "KihonInfo";

                public const string 明細行情報タグ = "MeisaiInfo";

                public const string 内訳タグ = "Uchiwake";

                public const string 全体工事名 = "ZentaiKoujiMei";

                public const string コメント = "Comment";

                public const string 工事別工事名 = "KoujibetsuKoujiMei";

                public const string 工事数 = "KoujiCount";

                public const string 工事番号 = "KoujiBango";

                public const string 積算書管理番号 = "KanriNo";

                public const string 全体鏡更新日時 = "SysazaUpDate";

                public const string 積算体系種別_基本 = "SekiTaikeiSyubetsu";

                public const string ファイルバージョン = "FileVersion";

                public const string XML出力日時 = "XMLOutPutDate";

                public const string XML出力回数 = "SaveCount";

                public const string 会社名 = "CompanyName";

                public const string 積算方法 = "SysazaPattern";

                public const string 積算ソフト名 = "SysazaSoft";

                public const string 結合済みフラグ = "CombineFlag";

                public const string 業務積算フラグ_基本 = "GyoumuFlag";

                public const string 乖離率セットフラグ = "KairiSetFlag";

                public const string インデックス = "LineNo";

                public const string レベル = "Level";

                public const string 親インデックス = "ParentHimoku";

                public const string 計算方法 = "HimokuKeisan";

                public const string 名称 = "KoumokuMei";

                public const string 数量 = "Suryo";

                public const string 単位 = "Tanni";

                public const string 金額 = "Kingaku";

                public const string 設計金額 = "SekkeiKingaku";

                public const string 金額入力済みフラグ = "InputFlag";

                public const string 明細ID = "MeisaiID";

                public const string 費目コード = "HiumokuCode";

                public const string 積算体系種別_明細 = "TaikeiSyubetsuM";

                public const string 分類コード = "BunruiCode";

                public const string 入力必須 = "IsInput";

                public const string 業務積算フラグ_明細 = "GyoumuFlagM";

                public const string 乖離率チェック対象フラグ = "KairiCheckFlag";
            }

            public static class パラメータ
            {
                /// <summary>
                /// Attribute names are lower case and kept apart from the element names above.
                /// </summary>
                public const string ID = "id";

                public const string インデント = "indent";

                public const string レベル = "level";
            }

            public static class レベル
            {
                /// <summary>
                /// Values for the level attribute, one per tree level, including ALEVEL for 明細A.
                /// </summary>
                public const string 総工事価格 = "SOUGOU";

                public const string 工事別工事名 = "KOJIBETSU";

                public const string 費目1 = "HIMOKU1";

                public const string 費目2 = "HIMOKU2";

                public const string 費目3 = "HIMOKU3";

                public const string 費目4 = "HIMOKU4";

                public const string 費目5 = "HIMOKU5";

                public const string 費目6 = "HIMOKU6";

                public const string 費目7 = "HIMOKU7";

                public const string 明細A = "ALEVEL";

                public const string 明細B0 = "B0LEVEL";

                public const string 明細B1 = "B1LEVEL";

                public const string 明細B2 = "B2LEVEL";

                public const string 明細B3 = "B3LEVEL";

                public const string 明細C1 = "C1LEVEL";
            }
        }

        public const string 折りたたみ = "◆";

        public static class 明細Ｂ０適用開始積算体系年月
        {
            /// <summary>
            /// Year and month are held as separate ints rather than as one date value.
            /// </summary>
            public const int 積算体系年 = 2010;
            public const int 積算体系月 = 4;
        }

        /// <summary>
        /// The widths are strings, ready to insert into stylesheet text without conversion.
        /// </summary>
        public const string スタイルシートレベル列長 = "50";

        public const string スタイルシート数量列長 = "40";

        public const string スタイルシート単位列長 = "40";

        public const string スタイルシート金額列長 = "160";

        public const int CONST_UCHIWAKE_ID = 902;

        /// <summary>
        /// This is a string so that the leading zero of "026" is kept.
        /// </summary>
        public const string CONST_IKKATSUKEIJO_CODE = "026";

        /// <summary>
        /// Matches 36 letters, digits or hyphens, then any one character, because the dot is
        /// unescaped, then "dat". The pattern has no anchors, so it can match inside a longer name.
        /// </summary>
        public const string CONST_DAT_REGEX = "[a-zA-Z0-9-]{36}.dat";

        /// <summary>
        /// There are two encodings of true: "1"/"0" here and "-1"/"0" in
        /// CONST_XML_TRUE/CONST_XML_FALSE; use the pair that fits the target.
        /// </summary>
        public const string CONST_TRUE = "1";
        public const string CONST_FALSE = "0";

        /// <summary>
        /// Uses 24-hour time with slashes between the date parts and includes seconds.
        /// </summary>
        public const string CONST_DATE_FORMAT = "yyyy/MM/dd HH:mm:ss";

        public const string CONST_XML_TRUE  = "-1";
        public const string CONST_XML_FALSE = "0";

        /// <summary>
        /// Settings file names that KoujihiUchiwakeCommon joins to the CNF folder.
        /// </summary>
        public const string     CONST_FILE_HINAGATA = "TalveLio.KoujihiUchiwake.HinagataSetInfo.env";

        public const string     CONST_FILE_EDIT     = "TalveLio.KoujihiUchiwake.EditSetInfo.env";

        /// <summary>
        /// スタイルシート名
        /// </summary>
        public const string スタイルシート名 = "sysaza.xsl";

        /// <summary>
        /// ログファイル名(全実行ファイルで共通)
        /// </summary>
        public const string ログファイル名   = "dinp_error.log";

        public const string 雛形CSVファイル名 = "SKDINP.CSV";

        //
        //工事費内訳一覧作成機能追加に伴い追加　2011.11.24　@Ver.1.1.X
        //
        public const string CONST_FILE_UCHIWAKELIST = "TalveLio.KoujihiUchiwake.ListSetInfo.env";
        public const string CONST_FILE_UCHIWAKELIST_TEMPLATE = "KoujihiUchiwakeList.XLTX";

        public const string CONST_FILE_HOJYO_UCHIWAKELIST = "TalveLio.HojyoKoujihiUchiwake.ListSetInfo.env";
        public const string CONST_FILE_HOJYO_UCHIWAKELIST_TEMPLATE = "SKHDINLIST.xltm";
        public const string CONST_FILE_WITHOUT_MONEY = "_kinnuki";

        /// <summary>
        /// Folder suffixes begin with a backslash and are appended straight onto a directory path,
        /// as LogService does with CONST_FOLDER_LOG.
        /// </summary>
        public const string CONST_FOLDER_CNF = "\\CNF";
        public const string CONST_FOLDER_LOG = "\\LOG";
        public const string CONST_FOLDER_TMP = "\\TMP";

        /// <summary>
        /// A two-level suffix: BIN, then XLT.
        /// </summary>
        public const string CONST_FOLDER_UCHIWAKELIST_TEMPLATE = "\\BIN\\XLT";

        /// <summary>
        /// XMLファイルフィルタ
        /// </summary>
        public const string CONST_FILTER_XML = "*.XML|*.XML";
        /// <summary>
        /// XMLファイル拡張子
        /// </summary>
        public const string CONST_EXT_XML = ".XML";

        /// <summary>
        /// 内訳ファイルフィルタ
        /// </summary>
        public const string CONST_FILTER_UCHIWAKE = "*.R3U|*.R3U";
        /// <summary>
        /// 内訳ファイル拡張子
        /// </summary>
        public const string CONST_EXT_UCHIWAKE = ".R3U";

        /// <summary>
        /// Each filter has the description|pattern shape, with both halves holding the same
        /// pattern.
        /// </summary>
        public const string CONST_FILTER_ZI = "*.zi_|*.zi_";
        public const string CONST_EXT_ZI = ".zi_";


        /// <summary>
        /// ZIPファイルフィルタ
        /// </summary>
        public const string CONST_FILTER_ZIP = "*.ZIP|*.ZIP";
        /// <summary>
        /// ZIPファイル拡張子
        /// </summary>
        public const string CONST_EXT_ZIP = ".ZIP";

        /// <summary>
        /// エクセルファイルフィルタ
        /// </summary>
        public const string CONST_FILTER_XLS = "*.XLSX|*.XLSX";
        /// <summary>
        /// エクセルファイル拡張子
        /// </summary>
        public const string CONST_EXT_XLS = ".XLSX";

        /// <summary>
        /// An extension with no filter constant of its own, unlike .XLSX.
        /// </summary>
        public const string CONST_EXT_XLSM = ".XLSM";


        /// <summary>
        /// DATファイルフィルタ
        /// </summary>
        public const string CONST_FILTER_DAT = "*.DAT|*.DAT";
        /// <summary>
        /// DATファイル拡張子
        /// </summary>
        public const string CONST_EXT_DAT = ".DAT";
        /// <summary>
        /// DATファイル拡張子
        /// </summary>
        public const string CONST_EXT_LOWER_DAT = ".dat";
        /// <summary>
        /// 復号化ファイル
        /// </summary>
        public const string CONST_EXT_DECRYPT_FILE = ".dec";
        /// <summary>
        /// 暗号化ファイル
        /// </summary>
        public const string CONST_EXT_ENCRYPT_FILE = ".enc";
    }
    }
