namespace TalveLio.Common.DaoBase
{
    /// <summary>テーブルIDに定義されたバージョンを定義するクラスです。</summary>
    public class ConstTableVer
    {
		#region ■ システム管理データベース用 ■

        /// <summary>システム管理マスタテーブルの管理バージョン</summary>
	    public const int SYS_TABLE_MAX_VER = 2022001;

		#endregion /ConstVal
    
		#region ■ 積算システムデータベース用 ■

        /// <summary>積算システムマスタテーブルの管理バージョン</summary>
	    public const int SKS_TABLE_MAX_VER = 2022001;

		#endregion /ConstVal

    }

    /// <summary>テーブルＩＤを定義するクラスです。</summary>
	public class ConstTableId
    {

		#region ■ テーブル名定義 ■

		#region SMT:マスタ(基準)
		/// <summary>局マスタテーブル</summary>
		public const short SMT_局 = 101;
		/// <summary>事業所マスタテーブル</summary>
		public const short SMT_事業所 = 102;
		/// <summary>事業所事業関連マスタテーブル</summary>
		public const short SMT_事業所事業関連 = 103;
		/// <summary>事業所地区関連マスタテーブル</summary>
		public const short SMT_事業所地区関連 = 104;
		/// <summary>事業マスタテーブル</summary>
		public const short SMT_事業 = 105;
		/// <summary>事業区分マスタテーブル</summary>
		public const short SMT_事業区分 = 106;
		/// <summary>地域マスタテーブル</summary>
		public const short SMT_地域 = 107;
		/// <summary>局地域関連マスタテーブル</summary>
		public const short SMT_局地域関連 = 108;
		/// <summary>地区マスタテーブル</summary>
		public const short SMT_地区 = 109;
		/// <summary>地区電力会社関連マスタテーブル</summary>
		public const short SMT_地区電力会社関連 = 110;
		/// <summary>電力会社マスタテーブル</summary>
		public const short SMT_電力会社 = 111;
		/// <summary>事業所関連マスタテーブル</summary>
		public const short SMT_事業所関連 = 112;
		/// <summary>局変換マスタテーブル</summary>
		public const short SMT_局変換 = 113;
		/// <summary>国営局マスタテーブル</summary>
		public const short SMT_国営局 = 114;
       /// <summary>接続情報マスタテーブル</summary>
       public const short SMT_接続情報 = 115;
       /// <summary>サーバ情報マスタテーブル</summary>
       public const short SMT_サーバ情報 = 116;
	    #endregion /SMT

		#region KMT:マスタ(共通)
		/// <summary>種別マスタテーブル</summary>
		public const short KMT_種別 = 201;
		/// <summary>分類１マスタテーブル</summary>
		public const short KMT_分類１ = 202;
		/// <summary>分類２マスタテーブル</summary>
		public const short KMT_分類２ = 203;
		/// <summary>レベル条件マスタテーブル</summary>
		public const short KMT_レベル条件 = 204;
		/// <summary>レベル条件項目マスタテーブル</summary>
		public const short KMT_レベル条件項目 = 205;
		/// <summary>レベル条件ソートマスタテーブル</summary>
		public const short KMT_レベル条件ソート = 206;
		/// <summary>単位分類マスタテーブル</summary>
		public const short KMT_単位分類 = 207;
		/// <summary>単位マスタテーブル</summary>
		public const short KMT_単位 = 208;
		/// <summary>単位ソートマスタテーブル</summary>
		public const short KMT_単位ソート = 209;
		/// <summary>特殊マスタテーブル</summary>
		public const short KMT_特殊 = 210;
		/// <summary>特殊集計マスタテーブル</summary>
		public const short KMT_特殊集計 = 211;
		/// <summary>特殊集計分類マスタテーブル</summary>
		public const short KMT_特殊集計分類 = 212;
		/// <summary>積算体系分類マスタテーブル</summary>
		public const short KMT_積算体系分類 = 213;
		/// <summary>工種区分マスタテーブル</summary>
		public const short KMT_工種区分 = 214;
		/// <summary>積算費目マスタテーブル</summary>
		public const short KMT_積算費目 = 215;
		/// <summary>積算費目分類マスタテーブル</summary>
		public const short KMT_積算費目分類 = 216;
		/// <summary>明細項目マスタテーブル</summary>
		public const short KMT_明細項目 = 217;
		/// <summary>工事内容規格マスタテーブル</summary>
		public const short KMT_工事内容規格 = 218;
		/// <summary>工事内容項目マスタテーブル</summary>
		public const short KMT_工事内容項目 = 219;
		/// <summary>歩掛管理マスタテーブル</summary>
		public const short KMT_歩掛管理 = 220;
		/// <summary>基準データバージョン指定マスタテーブル</summary>
		public const short KMT_基準データバージョン指定 = 221;
		/// <summary>基礎単価バージョン指定マスタテーブル</summary>
		public const short KMT_基礎単価バージョン指定 = 222;
		/// <summary>基礎単価置換マスタテーブル(単価ＤＢ)</summary>
		public const short KMT_基礎単価置換 = 223;
		/// <summary>基礎単価更新ファイル作成設定マスタテーブル</summary>
		public const short KMT_基礎単価更新ファイル作成設定 = 224;
		/// <summary>標準代表規格単価マスタテーブル</summary>
		public const short KMT_標準代表規格単価マスタ = 225;
		/// <summary>標準代表規格単価バージョンマスタテーブル</summary>
		public const short KMT_標準代表規格単価バージョン = 226;
		/// <summary>金額抜きマスタ_鏡出力設定テーブル</summary>
		public const short KMT_金額抜きマスタ_鏡出力設定 = 227;
		/// <summary>金額抜きマスタ_単価出力設定テーブル</summary>
		public const short KMT_金額抜きマスタ_単価出力設定 = 228;
		/// <summary>金額抜きマスタ_施工条件出力設定テーブル</summary>
		public const short KMT_金額抜きマスタ_施工条件出力設定 = 229;
		/// <summary>不要単価非表示マスタテーブル</summary>
		public const short KMT_不要単価非表示 = 230;
		/// <summary>不要単価非表示名称マスタテーブル</summary>
		public const short KMT_不要単価非表示名称 = 231;
       #endregion /KMT

		#region ACT:アカウント管理

		/// <summary>マシンアカウント(基本)マスタテーブル</summary>
		public const short ACT_マシンアカウント基本 = 301;
		/// <summary>マシンアカウント(標準)マスタテーブル</summary>
		public const short ACT_マシンアカウント標準 = 302;
		/// <summary>マシンアカウント(一般)マスタテーブル</summary>
		public const short ACT_マシンアカウント一般 = 303;
		/// <summary>マシンアカウント(明細基本)マスタテーブル</summary>
		public const short ACT_マシンアカウント明細基本 = 304;
		/// <summary>マシンアカウント(明細標準)マスタテーブル</summary>
		public const short ACT_マシンアカウント明細標準 = 305;
		/// <summary>マシンアカウント(明細一般)マスタテーブル</summary>
		public const short ACT_マシンアカウント明細一般 = 306;
		/// <summary>メニューマスタテーブル</summary>
		public const short ACT_メニュー = 307;
		/// <summary>ユーザグループ(基本)マスタテーブル</summary>
		public const short ACT_ユーザグループ基本 = 308;
		/// <summary>ユーザグループ(一般)マスタテーブル</summary>
		public const short ACT_ユーザグループ一般 = 309;
		/// <summary>ユーザグループ(明細基本)マスタテーブル</summary>
		public const short ACT_ユーザグループ明細基本 = 310;
		/// <summary>ユーザグループ(明細一般)マスタテーブル</summary>
		public const short ACT_ユーザグループ明細一般 = 311;
		/// <summary>利用者マスタテーブル</summary>
		public const short ACT_利用者 = 312;
		/// <summary>利用者ゲストマスタテーブル</summary>
		public const short ACT_利用者ゲスト = 313;
		/// <summary>契約明細マスタテーブル</summary>
		public const short ACT_契約明細 = 314;
		/// <summary>契約管理マスタテーブル</summary>
		public const short ACT_契約管理 = 315;
		/// <summary>契約項目機能関連マスタテーブル</summary>
		public const short ACT_契約項目機能関連 = 316;
		/// <summary>市町村マスタテーブル</summary>
		public const short ACT_市町村マスタ = 317;
		/// <summary>機能IDマスタテーブル</summary>
		public const short ACT_機能ID = 318;
		/// <summary>端末マスタテーブル</summary>
		public const short ACT_端末マスタ = 319;
		///  <summary>認証マスタテーブル</summary>
		public const short ACT_認証 = 320;
		///  <summary>インストール履歴マスタテーブル</summary>
		public const short ACT_インストール履歴 = 321;
		///  <summary>メニューグループマスタテーブル</summary>
		public const short ACT_メニューグループ = 322;
		///  <summary>契約項目メニュー関連マスタテーブル</summary>
		public const short ACT_契約項目メニュー関連 = 323;
		///  <summary>マシンアカウントソートマスタテーブル</summary>
		public const short ACT_マシンアカウントソート = 324;
		///  <summary>修正データ反映結果マスタテーブル</summary>
		public const short ACT_修正データ反映結果 = 325;
		///  <summary>マシンアカウント(特殊)マスタテーブル</summary>
		public const short ACT_マシンアカウント特殊 = 326;
		///  <summary>マシンアカウント(明細特殊)マスタテーブル</summary>
		public const short ACT_マシンアカウント明細特殊 = 327;
		///  <summary>反映結果管理マスタテーブル</summary>
		public const short ACT_反映結果管理 = 328;
		#endregion /ACT

		#region ENV:環境

		/// <summary>環境基本マスタテーブル</summary>
		public const short ENV_環境基本 = 401;
		/// <summary>環境基本明細マスタテーブル</summary>
		public const short ENV_環境基本明細 = 402;
		/// <summary>環境土技所団体マスタテーブル</summary>
		public const short ENV_環境土技所団体 = 403;
		/// <summary>環境土技所団体明細マスタテーブル</summary>
		public const short ENV_環境土技所団体明細 = 404;
		/// <summary>ARICマスタテーブル</summary>
		public const short ENV_BRILADEX = 405;
		/// <summary>ARIC明細マスタテーブル</summary>
		public const short ENV_ARIC明細 = 406;
       /// <summary>外部ファイル連動定義_国営マスタテーブル</summary>
       public const short ENV_外部ファイル連動定義_国営 = 407;
       /// <summary>外部ファイル連動定義_補助マスタテーブル</summary>
       public const short ENV_外部ファイル連動定義_補助 = 408;

		#endregion /ENV

		#region CNV:変換
		/// <summary>基礎単価変換マスタテーブル</summary>
		public const short CNV_基礎単価変換マスタ = 501;
		#endregion /CNV

		#region PRG:プログラム
		/// <summary>プログラムカタログマスタテーブル</summary>
		public const short PRG_プログラムカタログ = 601;
		/// <summary>プログラムファイルマスタテーブル</summary>
		public const short PRG_プログラムファイル = 602;
		/// <summary>実行プログラムカタログマスタテーブル</summary>
		public const short PRG_実行プログラムカタログ = 603;
		#endregion /EXE

		#region CTL:管理
		/// <summary>カタログ管理カタログマスタテーブル</summary>
		public const short CTL_カタログ管理カタログ = 701;
		/// <summary>マスタ管理カタログマスタテーブル</summary>
		public const short CTL_マスタ管理カタログ = 702;
		/// <summary>年度管理マスタテーブル</summary>
		public const short CTL_年度管理 = 703;
		/// <summary>システム運用管理ログマスタテーブル</summary>
		public const short CTL_システム運用管理ログ = 704;
		/// <summary>運用管理マスタテーブル</summary>
		public const short CTL_運用管理 = 705;
       /// <summary>テーブルバージョン履歴ファイル</summary>
       public const short CTL_テーブルバージョン履歴 = 706;
      /// <summary>要求送信マスタテーブル</summary>
      public const short CTL_要求送信 = 707;
      /// <summary>要求受信マスタテーブル</summary>
      public const short CTL_要求受信 = 708;
      /// <summary>要求送信明細マスタテーブル</summary>
      public const short CTL_要求送信明細 = 709;
      /// <summary>要求受信明細マスタテーブル</summary>
      public const short CTL_要求受信明細 = 710;
      /// <summary>送信履歴マスタテーブル</summary>
      public const short CTL_送信履歴 = 711;
      /// <summary>送信履歴明細マスタテーブル</summary>
      public const short CTL_送信履歴明細 = 712;
      /// <summary>受信履歴マスタテーブル</summary>
      public const short CTL_受信履歴 = 713;
      /// <summary>通知メッセージ履歴マスタテーブル</summary>
      public const short CTL_通知メッセージ履歴 = 714;
      /// <summary>データベース管理マスタテーブル</summary>
      public const short CTL_データベース管理 = 715;
      /// <summary>ヘッダ拠点明細マスタテーブル</summary>
      public const short CTL_要求拠点明細 = 716;
      /// <summary>ヘッダ工程明細マスタテーブル</summary>
      public const short CTL_要求工程明細 = 717;
      /// <summary>積算書アクセスログマスタテーブル</summary>
      public const short CTL_積算書アクセスログ = 718;
      /// <summary>サーバーステータスマスタテーブル</summary>
      public const short CTL_サーバステータス = 719;
      /// <summary>ログ収集管理マスタテーブル</summary>
      public const short CTL_ログ収集管理 = 720;
      /// <summary>ログ収集ファイルデータマスタテーブル</summary>
      public const short CTL_ログ収集ファイルデータ = 721;
      /// <summary>積算者通知メッセージマスタテーブル</summary>
      public const short CTL_積算者通知メッセージ = 722;
      /// <summary>年度改訂管理マスタテーブル</summary>
      public const short CTL_年度改訂管理 = 723;
      /// <summary>トランザクション管理マスタテーブル</summary>
      public const short CTL_トランザクション管理 = 724;
		#endregion /CTL

		#region BIN:バインド
      /// <summary>テーブル管理マスタテーブル</summary>
      public const short BIN_テーブル管理 = 801;
      /// <summary>メッセージマスタテーブル</summary>
      public const short BIN_メッセージ = 802;
		#endregion /BIN

		#region SST:積算体系
		/// <summary>積算体系カタログマスタテーブル</summary>
      public const short SST_積算体系カタログ = 1011;
		/// <summary>積算体系データカタログファイル</summary>
      public const short SST_積算体系データカタログ = 1012;
		/// <summary>積算体系データファイル</summary>
      public const short SST_積算体系データファイル = 1013;
		#endregion /SST

		#region KKT:工事工種体系
		/// <summary>工事工種体系カタログマスタテーブル</summary>
		public const short KKT_工事工種体系カタログ = 1021;
		/// <summary>工事工種体系データカタログマスタテーブル</summary>
		public const short KKT_工事工種体系データカタログ = 1022;
      /// <summary>工事工種体系データファイル</summary>
		public const short KKT_工事工種体系データファイル = 1023;
		#endregion /KKT

		#region MBK:明細ブロック
		/// <summary>明細ブロックカタログマスタテーブル</summary>
		public const short MBK_明細ブロックカタログ = 1031;
		/// <summary>明細ブロックデータカタログマスタテーブル</summary>
		public const short MBK_明細ブロックデータカタログ = 1032;
      /// <summary>明細ブロックデータファイル</summary>
		public const short MBK_明細ブロックデータファイル = 1033;
		/// <summary>明細ブロック使用手引書ファイル</summary>
		public const short MBK_明細ブロック使用手引書ファイル = 1034;
		/// <summary>明細ブロック参考データファイル</summary>
		public const short MBK_明細ブロック参考データファイル = 1035;
		#endregion /MBK

		#region SKT:施工単価

		/// <summary>施工単価のカタログファイルテーブルの番号</summary>
      public const short SKT_施工単価カタログ = 1041;
		/// <summary>施工単価のデータカタログファイルテーブルの番号</summary>
      public const short SKT_施工単価データカタログ = 1042;
		/// <summary>施工単価のデータファイルテーブルの番号</summary>
      public const short SKT_施工単価データファイル = 1043;
		/// <summary>施工単価使用手引書ファイルテーブルのテーブル番号</summary>
      public const short SKT_施工単価使用手引書ファイル = 1044;
		/// <summary>施工単価参考データファイルテーブルのテーブル番号</summary>
      public const short SKT_施工単価参考データファイル = 1045;
		#endregion /SKT

		#region SST:積算体系データ
		/// <summary>積算体系基本情報テーブルの番号</summary>
		public const short SST_基本情報 = 1101;
		/// <summary>積算体系対応工種区分テーブルの番号</summary>
		public const short SST_対応工種区分 = 1102;
		/// <summary>積算体系費目情報テーブルの番号</summary>
		public const short SST_費目情報 = 1103;
		/// <summary>積算体系率算定情報テーブルの番号</summary>
		public const short SST_率算定情報 = 1104;
		/// <summary>積算体系率算定Y情報テーブルの番号</summary>
		public const short SST_率算定Y情報 = 1105;
		/// <summary>積算体系対象金額情報テーブルの番号</summary>
		public const short SST_対象金額情報 = 1106;
		/// <summary>積算体系補正値情報テーブルの番号</summary>
		public const short SST_補正値情報 = 1107;
		/// <summary>積算体系処分費情報テーブルの番号</summary>
		public const short SST_処分費情報 = 1108;
		/// <summary>積算体系特殊集計情報テーブルの番号</summary>
		public const short SST_特殊集計情報 = 1109;
		/// <summary>積算体系上限下限情報テーブルの番号</summary>
		public const short SST_上限下限情報 = 1110;
		/// <summary>積算体系週休2日補正設定情報テーブルの番号</summary>
		public const short SST_週休2日補正設定情報 = 1111;
		/// <summary>積算体系週休2日補正値情報テーブルの番号</summary>
		public const short SST_週休2日補正値情報 = 1112;
		/// <summary>積算体系週休2日補正交替制テーブルの番号</summary>
		public const short SST_週休2日補正交替制 = 1113;
		/// <summary>積算体系週休2日補正値交替制テーブルの番号</summary>
		public const short SST_週休2日補正値交替制 = 1114;
		#endregion /SST:積算体系データ

		#region KKT:工事工種体系データ
		/// <summary>工事工種体系基本情報テーブルの番号</summary>
		public const short KKT_基本情報 = 1201;
		/// <summary>工事工種体系工事内容テーブルの番号</summary>
		public const short KKT_工事内容 = 1202;
		/// <summary>工事工種体系明細データテーブルの番号</summary>
		public const short KKT_明細データ = 1203;
		#endregion /KKT:工事工種体系データ

		#region MBK:明細ブロックデータ
		/// <summary>明細ブロック基本情報テーブルの番号</summary>
		public const short MBK_基本情報 = 1301;
		/// <summary>明細ブロック補助文情報テーブルの番号</summary>
		public const short MBK_補助文情報 = 1302;
		/// <summary>明細ブロック数量丸め情報テーブルの番号</summary>
		public const short MBK_数量丸め情報 = 1303;
		/// <summary>明細ブロック条件情報テーブルの番号</summary>
		public const short MBK_明細ブロック条件情報 = 1304;
		/// <summary>明細ブロック条件値情報テーブルの番号</summary>
		public const short MBK_明細ブロック条件値情報 = 1305;
		/// <summary>明細ブロック条件有効条件式テーブルの番号</summary>
		public const short MBK_条件有効条件式 = 1306;
		/// <summary>明細ブロック構成単価情報テーブルの番号</summary>
		public const short MBK_構成単価情報 = 1307;
		/// <summary>明細ブロック構成単価連動情報テーブルの番号</summary>
		public const short MBK_構成単価連動情報 = 1308;
		/// <summary>明細ブロック構成単価有効条件式情報テーブルの番号</summary>
		public const short MBK_構成単価有効条件式情報 = 1309;
		/// <summary>明細ブロック構成単価条件情報テーブルの番号</summary>
		public const short MBK_構成単価条件情報 = 1310;
		/// <summary>明細ブロック構成単価条件値情報テーブルの番号</summary>
		public const short MBK_構成単価条件値情報 = 1311;
		/// <summary>明細ブロック計上数量連動情報テーブルの番号</summary>
		public const short MBK_計上数量連動情報 = 1312;
		/// <summary>明細ブロック計上数量連動関連テーブルの番号</summary>
		public const short MBK_計上数量連動関連 = 1313;
		/// <summary>明細ブロック決定項目情報テーブルの番号</summary>
		public const short MBK_決定項目情報 = 1314;
		/// <summary>明細ブロック条件リストテーブルの番号</summary>
		public const short MBK_条件リスト = 1315;
		/// <summary>明細ブロック選定項目表情報テーブルの番号</summary>
		public const short MBK_選定項目表情報 = 1316;
		/// <summary>明細ブロック選択表型選定項目表テーブルの番号</summary>
		public const short MBK_選択表型選定項目表 = 1317;
		#endregion /MBK:明細ブロックデータ

		#region SKT:施工単価データ
		/// <summary>施工単価基本情報テーブルの番号</summary>
		public const short SKT_基本情報 = 1401;
		/// <summary>施工単価連携情報テーブルの番号</summary>
		public const short SKT_連携情報 = 1402;
		/// <summary>施工単価補助文テーブルの番号</summary>
		public const short SKT_補助文 = 1403;
		/// <summary>施工単価選定項目情報テーブルの番号</summary>
		public const short SKT_選定項目情報 = 1404;
		/// <summary>施工単価選定項目リスト情報テーブルの番号</summary>
		public const short SKT_選定項目リスト情報 = 1405;
		/// <summary>施工単価決定項目情報テーブルの番号</summary>
		public const short SKT_決定項目情報 = 1406;
		/// <summary>施工単価決定項目リスト情報テーブルの番号</summary>
		public const short SKT_決定項目リスト情報 = 1407;
		/// <summary>施工単価選定項目表情報テーブルの番号</summary>
		public const short SKT_選定項目表情報 = 1408;
		/// <summary>施工単価数値入力型選定項目表テーブルの番号</summary>
		public const short SKT_数値入力型選定項目表 = 1409;
		/// <summary>施工単価文字入力型選定項目表テーブルの番号</summary>
		public const short SKT_文字入力型選定項目表 = 1410;
		/// <summary>施工単価単価入力型選定項目表テーブルの番号</summary>
		public const short SKT_単価入力型選定項目表 = 1411;
		/// <summary>施工単価選択表型選定項目表テーブルの番号</summary>
		public const short SKT_選択表型選定項目表 = 1412;
		/// <summary>施工単価計算式情報テーブルの番号</summary>
		public const short SKT_計算式情報 = 1413;
		/// <summary>施工単価内訳付加情報テーブルの番号</summary>
		public const short SKT_内訳付加情報 = 1414;
		/// <summary>施工単価内訳表情報テーブルの番号</summary>
		public const short SKT_内訳表情報 = 1415;
		/// <summary>施工単価内訳計算式情報テーブルの番号</summary>
		public const short SKT_内訳計算式情報 = 1416;
		/// <summary>施工単価基礎単価式情報テーブルの番号</summary>
		public const short SKT_基礎単価式情報 = 1417;
		/// <summary>施工単価決定項目計算式情報テーブルの番号</summary>
		public const short SKT_決定項目計算式情報 = 1418;
		/// <summary>施工単価内訳付加計算式情報テーブルの番号</summary>
		public const short SKT_内訳付加計算式情報 = 1419;
		#endregion /SKT:施工単価データ

		#region BMT:基礎単価
		/// <summary>基礎単価管理カタログテーブルの番号</summary>
		public const short BMT_基礎単価管理カタログ = 1501;
		/// <summary>地域資材共通情報テーブルの番号</summary>
		public const short BMT_地域資材_共通 = 1502;
		/// <summary>地域資材個別単価情報テーブルの番号</summary>
		public const short BMT_地域資材_個別単価 = 1503;
		/// <summary>地域資材単価月別情報テーブルの番号</summary>
		public const short BMT_地域資材_単価月別 = 1504;
		/// <summary>地域資材ソート情報テーブルの番号</summary>
		public const short BMT_地域資材ソート = 1505;
		/// <summary>地区資材共通情報テーブルの番号</summary>
		public const short BMT_地区資材_共通 = 1506;
		/// <summary>地区資材個別単価情報テーブルの番号</summary>
		public const short BMT_地区資材_個別単価 = 1507;
		/// <summary>地区資材単価月別情報テーブルの番号</summary>
		public const short BMT_地区資材_単価月別 = 1508;
		/// <summary>地区資材ソート情報テーブルの番号</summary>
		public const short BMT_地区資材ソート = 1509;
		/// <summary>労務共通情報テーブルの番号</summary>
		public const short BMT_労務_共通 = 1510;
		/// <summary>労務個別単価情報テーブルの番号</summary>
		public const short BMT_労務_個別単価 = 1511;
		/// <summary>労務単価月別情報テーブルの番号</summary>
		public const short BMT_労務_単価月別 = 1512;
		/// <summary>労務ソート情報テーブルの番号</summary>
		public const short BMT_労務ソート = 1513;
		/// <summary>機械器具賃料共通情報テーブルの番号</summary>
		public const short BMT_機械器具賃料_共通 = 1514;
		/// <summary>機械器具賃料個別単価情報テーブルの番号</summary>
		public const short BMT_機械器具賃料_個別単価 = 1515;
		/// <summary>機械器具賃料単価月別情報テーブルの番号</summary>
		public const short BMT_機械器具賃料_単価月別 = 1516;
		/// <summary>機械器具賃料ソート情報テーブルの番号</summary>
		public const short BMT_機械器具賃料ソート = 1517;
		/// <summary>市場単価共通情報テーブルの番号</summary>
		public const short BMT_市場_共通 = 1518;
		/// <summary>市場単価個別単価情報テーブルの番号</summary>
		public const short BMT_市場_個別単価 = 1519;
		/// <summary>市場単価単価月別情報テーブルの番号</summary>
		public const short BMT_市場_単価月別 = 1520;
		/// <summary>市場単価ソート情報テーブルの番号</summary>
		public const short BMT_市場ソート = 1521;
		/// <summary>機械器具損料情報テーブルの番号</summary>
		public const short BMT_機械器具損料 = 1522;
		/// <summary>機械器具損料ソート情報テーブルの番号</summary>
		public const short BMT_機械器具損料ソート = 1523;
		/// <summary>仮設材賃料情報テーブルの番号</summary>
		public const short BMT_仮設材賃料 = 1524;
		/// <summary>仮設材賃料個別単価情報テーブルの番号</summary>
		public const short BMT_仮設材賃料_個別単価 = 1525;
		/// <summary>仮設材賃料単価月別情報テーブルの番号</summary>
		public const short BMT_仮設材賃料_単価月別 = 1526;
		/// <summary>仮設材賃料ソート情報テーブルの番号</summary>
		public const short BMT_仮設材賃料ソート = 1527;
		/// <summary>仮設材損料情報テーブルの番号</summary>
		public const short BMT_仮設材損料 = 1528;
		/// <summary>仮設材損料単価月別情報テーブルの番号</summary>
		public const short BMT_仮設材損料_単価月別 = 1529;
		/// <summary>仮設材損料ソート情報テーブルの番号</summary>
		public const short BMT_仮設材損料ソート = 1530;
		/// <summary>施設資材情報テーブルの番号</summary>
		public const short BMT_施設資材 = 1531;
		/// <summary>施設資材単価月別情報テーブルの番号</summary>
		public const short BMT_施設資材_単価月別 = 1532;
		/// <summary>施設資材ソート情報テーブルの番号</summary>
		public const short BMT_施設資材ソート = 1533;
		/// <summary>基礎単価ソート共通情報テーブルの番号</summary>
		public const short BMT_基礎単価ソート共通 = 1534;
		#endregion /BMT:基礎単価
		
		#region ソート基準管理カタログ
		/// <summary>基準ソート管理カタログファイルテーブルの番号</summary>
      public const short KSO_基準ソート管理カタログ = 1051;
		#endregion ソート基準管理カタログ

		#region ソート(積算体系、工事工種体系、明細ブロック、施工単価)
		/// <summary>積算体系ソートファイルテーブルの番号</summary>
      public const short SST_積算体系_ソート = 1052;
		/// <summary>工事工種体系ソートファイルテーブルの番号</summary>
      public const short KKT_工事工種体系_ソート = 1053;
		/// <summary>明細ブロックソートファイルテーブルの番号</summary>
      public const short MBK_明細ブロック_ソート = 1054;
		/// <summary>施工単価ソートファイルテーブルの番号</summary>
      public const short SKT_施工単価_ソート = 1055;
		#endregion ソート(積算体系、工事工種体系、明細ブロック、施工単価)

		#endregion /テーブル名

		#region ■ 積算システム用 ■

        #region SKS:積算書データ
		/// <summary>積算書カタログファイルテーブルの番号</summary>
      public const short SKS_積算書カタログ = 2001;
		/// <summary>積算書工事別工事カタログファイルテーブルの番号</summary>
      public const short SKS_積算書工事別工事カタログ = 2002;
		/// <summary>積算書拠点管理マスターテーブルの番号</summary>
      public const short SKS_積算書拠点管理 = 2003;
		/// <summary>積算書全体ファイル管理テーブルの番号</summary>
      public const short SKS_積算書全体ファイル管理 = 2004;
		/// <summary>積算書工事別ファイル管理テーブルの番号</summary>
      public const short SKS_積算書工事別ファイル管理 = 2005;
		/// <summary>積算書全体データファイルテーブルの番号</summary>
      public const short SKS_積算書全体データファイル = 2006;
		/// <summary>積算書工事別データファイルテーブルの番号</summary>
      public const short SKS_積算書工事別データファイル = 2007;
		/// <summary>積算書特単データファイルテーブルの番号</summary>
      public const short SKS_積算書特単データファイル = 2008;
		/// <summary>積算書外部ファイル管理ファイルテーブルの番号</summary>
      public const short SKS_積算書外部ファイル管理 = 2009;
		/// <summary>積算書外部データファイルテーブルの番号</summary>
      public const short SKS_積算書外部データファイル = 2010;

		#endregion /積算書データ

		#region CONTAINER:積算書管理
		#region CONTAINER:積算書コンテナヘッダ
		/// <summary>積算書コンテナヘッダテーブルの番号</summary>
		public const short SKSC_積算書コンテナヘッダ = 2100;
		#endregion /積算書コンテナヘッダ

		#region ZENKAGAMI:積算書全体鏡データ
		/// <summary>積算書全体鏡テーブルの番号</summary>
		public const short SKSZ_積算書全体鏡 = 2101;
		/// <summary>積算書全体鏡_請負工事価格テーブルの番号</summary>
		public const short SKSZ_全体鏡_請負工事価格 = 2102;
		/// <summary>積算書レベル条件_一覧テーブルの番号</summary>
		public const short SKSZ_レベル条件_一覧 = 2103;
		/// <summary>積算書レベル条件選択項目テーブルの番号</summary>
		public const short SKSZ_レベル条件選択項目 = 2104;
		/// <summary>積算書レベル条件_工事別非表示テーブルの番号</summary>
		public const short SKSZ_レベル条件_工事別非表示 = 2105;
		/// <summary>積算書印刷情報テーブルの番号</summary>
		public const short SKSZ_印刷情報 = 2106;
		/// <summary>積算書改訂年月情報テーブルの番号</summary>
		public const short SKSZ_改訂年月情報 = 2107;
		/// <summary>積算書丸め金額情報テーブルの番号</summary>
		public const short SKSZ_丸め金額情報 = 2108;
		/// <summary>積算書請負比率設定画面情報テーブルの番号</summary>
		public const short SKSZ_請負比率設定画面情報 = 2109;
		/// <summary>単価期情報テーブルの番号</summary>
		public const short SKSZ_単価期情報 = 2110;
		/// <summary>歩掛期情報テーブルの番号</summary>
		public const short SKSZ_歩掛期情報 = 2111;
		/// <summary>（積算書）カタログテーブルの番号</summary>
		public const short SKSZ_積算書カタログ作業 = 2112;
		/// <summary>（積算書）工事別工事カタログテーブルの番号</summary>
		public const short SKSZ_積算書工事別工事カタログ作業 = 2113;
		/// <summary>積算書コンテナ全体ファイル管理テーブルの番号</summary>
		public const short SKSZ_積算書コンテナ全体ファイル管理 = 2114;
		/// <summary>積算書用｜基礎単価バージョンファイルテーブルの番号</summary>
		public const short SKSZ_基礎単価バージョン = 2115;
		/// <summary>積算書全体鏡契約金額テーブルの番号</summary>
		public const short SKSZ_全体鏡_契約金額 = 2116;
		/// <summary>積算書全体鏡_金額抜き出力設定情報テーブルの番号</summary>
		public const short SKSZ_全体鏡_金額抜き出力設定 = 2117;
		/// <summary>積算書全体鏡_金額抜き単価出力設定情報テーブルの番号</summary>
		public const short SKSZ_全体鏡_金額抜き単価出力設定 = 2118;
		/// <summary>積算書全体鏡_金額抜き施工条件出力設定情報テーブルの番号</summary>
		public const short SKSZ_全体鏡_金額抜き施工条件出力設定 = 2119;
		/// <summary>総価契約_「入力済を反映する」チェック状態を保持するテーブルの番号</summary>
		public const short SKSZ_総価契約個別情報 = 2120;
		/// <summary>積算書_レベル条件_積算体系毎初期値設定情報テーブルの番号</summary>
		public const short SKSZ_レベル条件_積算体系毎初期値設定 = 2121;
		/// <summary>積算書標準代表規格単価バージョン情報テーブルの番号</summary>
		public const short SKSZ_標準代表規格単価バージョン = 2122;
		/// <summary>積算書版用歩掛期情報テーブルの番号</summary>
		public const short SKSZ_改訂年月情報_歩掛期 = 2123;
		/// <summary>冬期補正条件選択項目情報テーブルの番号</summary>
		public const short SKSZ_冬期補正条件選択項目 = 2124;
		/// <summary>熱中症対策補正条件選択項目情報テーブルの番号</summary>
		public const short SKSZ_熱中症対策補正条件選択項目 = 2125;
		#endregion /全体鏡データ

		#region KOJIBETSU:積算書工事別管理
		#region KOJIBETSU_GAMMEN:積算書工事別画面情報
		/// <summary>積算書工事別レベル条件選択情報テーブルの番号</summary>
		public const short SKSJ_レベル条件_選択 = 2201;
		/// <summary>積算書工事別画面の「一般管理費用の金額」を保持するテーブルの番号</summary>
		public const short SKSJ_一般管理費入力金額 = 2202;
		/// <summary>工事価格情報テーブルの番号</summary>
		public const short SKSJ_工事価格 = 2203;
		/// <summary>工事内容情報テーブルの番号</summary>
		public const short SKSJ_工事内容 = 2204;
		/// <summary>積算書工事別鏡情報テーブルの番号</summary>
		public const short SKSJ_工事別鏡 = 2205;
		/// <summary>特記事項情報テーブルの番号</summary>
		public const short SKSJ_特記事項 = 2206;
		#endregion /KOJIBETSU_GAMMEN

		#region KOJIBETSU_FILE:積算書工事別ファイル管理
		/// <summary>積算書コンテナ工事別ファイル管理テーブルの番号</summary>
		public const short SKSJ_積算書コンテナ工事別ファイル管理 = 2207;
		/// <summary>積算書工事別_金額抜き単価出力設定情報テーブルの番号</summary>
		public const short SKSJ_工事別_金額抜き単価出力設定 = 2208;
		/// <summary>積算書工事別_金額抜き施工条件出力設定情報テーブルの番号</summary>
		public const short SKSJ_工事別_金額抜き施工条件出力設定 = 2209;
		/// <summary>総価契約_「入力済を反映する」チェック状態を保持するテーブルの番号</summary>
		public const short SKSJ_総価契約個別情報 = 2210;
		/// <summary>積算書_レベル条件_冬期補正係数テーブルの番号</summary>
		public const short SKSJ_レベル条件_冬期補正係数 = 2211;
		/// <summary>積算書_レベル条件_熱中症対策補正値テーブルの番号</summary>
		public const short SKSJ_レベル条件_熱中症対策補正値 = 2212;
		#endregion /KOJIBETSU_FILE

		#region MEISAI:明細管理
		/// <summary>出来高履歴テーブルの番号</summary>
      public const short SKSM_出来高履歴 = 2302;
		/// <summary>積算書用｜単価｜基礎単価ファイルテーブルの番号</summary>
		public const short SKSM_単価_基礎単価 = 2304;
		/// <summary>積算書用｜単価｜施工単価ファイルテーブルの番号</summary>
		public const short SKSM_単価_施工単価 = 2305;
		/// <summary>積算書用｜単価｜施工単価変数テーブルの番号</summary>
		public const short SKSM_単価_施工単価変数 = 2306;
		/// <summary>積算書用｜単価｜条件別値・施工単価ファイルテーブルの番号</summary>
		public const short SKSM_単価_条件_施工単価 = 2307;
		/// <summary>積算書用｜単価｜条件別値・明細ブロックファイルテーブルの番号</summary>
		public const short SKSM_単価_条件_明細ブロック = 2308;
		/// <summary>積算書用｜単価｜選定項目表・施工単価ファイルテーブルの番号</summary>
		public const short SKSM_単価_選定項目表_施工単価 = 2309;
		/// <summary>積算書用｜単価｜選定項目表・明細ブロックファイルテーブルの番号</summary>
		public const short SKSM_単価_選定項目表_明細ブロック = 2310;
		/// <summary>積算書用｜単価｜明細ブロックファイルテーブルの番号</summary>
		public const short SKSM_単価_明細ブロック = 2311;
		/// <summary>積算書用｜単価｜明細ブロック構成単価テーブルの番号</summary>
		public const short SKSM_単価_明細ブロック構成単価 = 2312;
		/// <summary>積算書用｜単価｜明細ブロック制約テーブルの番号</summary>
		public const short SKSM_単価_明細ブロック制約 = 2313;
		/// <summary>積算書用｜単価｜明細ブロック制約条件値テーブルの番号</summary>
		public const short SKSM_単価_明細ブロック制約条件値 = 2314;
		/// <summary>積算書用｜単価｜単価履歴ファイルテーブルの番号</summary>
		public const short SKSM_単価履歴 = 2315;
		/// <summary>（明細）明細セル情報テーブルの番号</summary>
		public const short SKSM_明細セル_共通 = 2316;
		/// <summary>（明細）金額情報テーブルの番号</summary>
		public const short SKSM_明細金額 = 2318;
		/// <summary>（明細）明細情報テーブルの番号</summary>
		public const short SKSM_明細情報 = 2319;
		/// <summary>（明細）明細表情報テーブルの番号</summary>
		public const short SKSM_明細表 = 2320;
		/// <summary>（明細）明細別レベル条件情報テーブルの番号</summary>
		public const short SKSM_明細別レベル条件 = 2321;
		/// <summary>（明細）明細数量丸め情報テーブルの番号</summary>
		public const short SKSM_明細数量丸め = 2323;
		/// <summary>（明細）施工単価系明細ブロック決定項目テーブルの番号</summary>
		public const short SKSM_単価_施工決定項目 = 2325;
		/// <summary>（明細）雑品等集計対象情報テーブルの番号</summary>
		public const short SKSM_雑品等集計対象 = 2326;
		/// <summary>（明細）明細行個別置換え情報テーブルの番号</summary>
		public const short SKSM_明細行個別置換え情報 = 2327;
		/// <summary>（明細）「入力済を反映する」チェック状態を保持するテーブルの番号</summary>
		public const short SKSM_総価契約個別情報 = 2328;
		#endregion /MEISAI

		#endregion /KOJIBETSU

		#region POOLSYSAZA:プール積算
		#region PS_GMMN:プール積算_画面情報
		/// <summary>プール積算レベル条件_一般選択情報テーブルの番号</summary>
      public const short SKSP_プール積算_レベル条件_選択 = 2401;
		/// <summary>プール積算総括表情報テーブルの番号</summary>
      public const short SKSP_プール積算_総括表 = 2402;
		/// <summary>プール積算管理情報テーブルの番号</summary>
      public const short SKSP_プール積算管理 = 2403;
		/// <summary>プール積算情報テーブルの番号</summary>
      public const short SKSP_プール積算情報 = 2404;
		#endregion /PS_GMMN

		#region PS_SHOSAI:プール積算_積算明細
		/// <summary>プール積算印刷順序情報テーブルの番号</summary>
      public const short SKSS_プール積算_印刷順序 = 2501;
		/// <summary>プール積算金額情報テーブルの番号</summary>
      public const short SKSS_プール積算_金額 = 2502;
		/// <summary>プール積算セル情報テーブルの番号</summary>
      public const short SKSS_プール積算セル_共通 = 2503;
		/// <summary>明細_印刷順序情報テーブルの番号</summary>
      public const short SKSS_印刷順序 = 2504;
		/// <summary>明細_金額情報テーブルの番号</summary>
      public const short SKSS_金額 = 2506;
		/// <summary>合併_印刷順序情報テーブルの番号</summary>
      public const short SKSS_合併_印刷順序 = 2507;
		/// <summary>合併_金額情報テーブルの番号</summary>
      public const short SKSS_合併_金額 = 2508;
		/// <summary>合併セル情報テーブルの番号</summary>
      public const short SKSS_合併セル_共通 = 2509;
		/// <summary>積算書情報テーブルの番号</summary>
      public const short SKSS_総括表 = 2510;
		/// <summary>積算書セル情報テーブルの番号</summary>
      public const short SKSS_総括表セル_共通 = 2511;
		/// <summary>総価契約_対象工事_「入力済を反映する」チェック状態を保持するテーブルの番号</summary>
      public const short SKSS_総価契約個別情報 = 2512;
		#endregion /PS_SHOSAI

		#region PS_GPGS:プール積算_合併-合算
      /// <summary>プール積算_合併GPGS_一般情報テーブルの番号</summary>
      public const short SKSG_合併_レベル条件選択項 = 2601;
		/// <summary>プール積算_合併GPGS_一般_既契約情報テーブルの番号</summary>
      public const short SKSG_合併_既契約 = 2602;
		/// <summary>プール積算_合併GPGS_総括表情報テーブルの番号</summary>
      public const short SKSG_合併_総括表 = 2603;
		/// <summary>プール積算_合併管理情報テーブルの番号</summary>
      public const short SKSG_合併管理 = 2604;
		#endregion /PS_GPGS
		#endregion /プール積算
		#endregion

        #region KYOTSUKOJI:共通単価工事

		/// <summary>（共通単価工事）仮設材リース|損料情報テーブルの番号</summary>
      public const short SKSK_共通単価_仮設材損料 = 2702;
		/// <summary>（共通単価工事）仮設材リース|賃料情報テーブルの番号</summary>
      public const short SKSK_共通単価_仮設材賃料 = 2703;
		/// <summary>（共通単価工事）機械器具|損料情報テーブルの番号</summary>
      public const short SKSK_共通単価_機械器具損料 = 2704;
		/// <summary>（共通単価工事）機械器具|賃料情報テーブルの番号</summary>
      public const short SKSK_共通単価_機械器具賃料 = 2705;
		/// <summary>（共通単価工事）市場単価情報テーブルの番号</summary>
      public const short SKSK_共通単価_市場 = 2706;
		/// <summary>（共通単価工事）施設機械資材情報テーブルの番号</summary>
      public const short SKSK_共通単価_施設資材 = 2707;
		/// <summary>（共通単価工事）地域資材単価情報テーブルの番号</summary>
      public const short SKSK_共通単価_地域資材 = 2708;
		/// <summary>（共通単価工事）地区資材単価情報テーブルの番号</summary>
      public const short SKSK_共通単価_地区資材 = 2709;
		/// <summary>（共通単価工事）労務単価情報テーブルの番号</summary>
      public const short SKSK_共通単価_労務 = 2710;
		/// <summary>（共通単価工事）基礎単価|名称部情報テーブルの番号</summary>
      public const short SKSK_共通単価_名称部 = 2711;

		#endregion /共通単価工事

        #region TOKUBETSU:特別単価工事
		/// <summary>（特別単価工事）積算書用｜単価｜基礎単価ファイルテーブルの番号</summary>
		public const short SKST_単価_基礎単価 = 2801;
		/// <summary>（特別単価工事）積算書用｜単価｜施工単価ファイルテーブルの番号</summary>
		public const short SKST_単価_施工単価 = 2802;
		/// <summary>（特別単価工事）積算書用｜単価｜施工単価変数テーブルの番号</summary>
		public const short SKST_単価_施工単価変数 = 2803;
		/// <summary>（特別単価工事）積算書用｜単価｜条件別値・施工単価ファイルテーブルの番号</summary>
		public const short SKST_単価_条件_施工単価 = 2804;
		/// <summary>（特別単価工事）積算書用｜単価｜選定項目表・施工単価ファイルテーブルの番号</summary>
		public const short SKST_単価_選定項目表_施工単価 = 2805;
       /// <summary>（特別単価工事）積算書用｜特別単価ファイルテーブルの番号</summary>
       public const short SKST_特別単価管理情報 = 2806;
		/// <summary>（共通）明細セル情報テーブルの番号</summary>
		public const short SKST_明細セル_共通 = 2807;
      /// <summary>（特別単価工事）明細金額情報テーブルの番号</summary>
		public const short SKST_明細金額 = 2808;
		/// <summary>（特別単価工事）明細別レベル条件情報テーブルの番号</summary>
		public const short SKST_明細別レベル条件 = 2809;
        /// <summary>（特別単価工事）特別単価インデックスファイルテーブルの番号</summary>
        public const short SKST_特別単価インデックス = 2810;
		/// <summary>（明細）施工単価系明細ブロック決定項目テーブルの番号</summary>
		public const short SKST_単価_施工決定項目 = 2811;
		/// <summary>（明細）雑品等集計対象情報テーブルの番号</summary>
		public const short SKST_雑品等集計対象 = 2812;
		#endregion /TOKUBETSU:特別単価工事

        #region AICHIGAPPEI:愛知合算
        /// <summary>愛知合算_GAGS_基準情報テーブルの番号</summary>
        public const short SKSAG_愛知合算_レベル条件選択項 = 2901;
        /// <summary>愛知合算_GAGS＿基準__既契約同日テーブルの番号</summary>
        public const short SKSAG_愛知合算_既契約同日 = 2902;
        /// <summary>愛知合算_GAGS_総括表情報テーブルの番号</summary>
        public const short SKSAG_愛知合算_総括表 = 2903;
        /// <summary>愛知合算_管理情報テーブルの番号</summary>
        public const short SKSAG_愛知合算管理 = 2904;
        /// <summary>愛知合算_S_印刷順序情報テーブルの番号</summary>
        public const short SKSS_愛知合算_印刷順序 = 2905;
        /// <summary>愛知合算_S_金額情報テーブルの番号</summary>
        public const short SKSS_愛知合算_金額 = 2906;
        /// <summary>愛知合算_Sセル情報テーブルの番号</summary>
        public const short SKSS_愛知合算セル_共通 = 2907;
        /// <summary>愛知合算_積算内訳_請負工事価格情報テーブルの番号</summary>
        public const short SKSAG_愛知合算_請負工事価格 = 2908;
        /// <summary>愛知合算_積算内訳_請負比率設定情報テーブルの番号</summary>
        public const short SKSAG_愛知合算_請負比率設定情報 = 2909;
        /// <summary>愛知合算_積算内訳_契約金額情報テーブルの番号</summary>
        public const short SKSAG_愛知合算_契約金額 = 2910;
        #endregion /AICHIGAPPEI


        #region GIJYUTUSHIENTOOL:業務支援ツール

        #region GT:基本テーブル群
        /// <summary>（共通）業務支援ツール単価関連:単価関連管理テーブルの番号</summary>
        public const short GTKR_単価関連管理 = 3001;
        /// <summary>（共通）業務支援ツール工事工種体系関連:工事工種体系関連テーブルの番号</summary>
        public const short GTKR_工事工種体系関連 = 3002;
        /// <summary>（共通）業務支援ツール工事工種体系関連:体系構成テーブルの番号</summary>
        public const short GTKR_体系構成 = 3003;
        /// <summary>（共通）業務支援ツール明細ブロック関連:明細ブロック関連テーブルの番号</summary>
        public const short GTKR_明細ブロック関連 = 3004;
        /// <summary>（共通）業務支援ツール明細ブロック関連:明細構成テーブルの番号</summary>
        public const short GTKR_明細構成 = 3005;
        /// <summary>（共通）業務支援ツール施工単価関連:施工単価関連テーブルの番号</summary>
        public const short GTKR_施工単価関連 = 3006;
        /// <summary>（共通）業務支援ツール施工単価関連:施工構成テーブルの番号</summary>
        public const short GTKR_施工構成 = 3007;
        /// <summary>（共通）業務支援ツール障害単価指示:障害単価指示基本テーブルの番号</summary>
        public const short GSSG_障害単価指示基本 = 3008;
        /// <summary>（共通）業務支援ツール障害単価指示:障害単価指示条件テーブルの番号</summary>
        public const short GSSG_障害単価指示条件 = 3009;
        /// <summary>（共通）業務支援ツール障害単価指示:障害単価指示拠点テーブルの番号</summary>
        public const short GSSG_障害単価指示拠点 = 3010;
        /// <summary>（共通）業務支援ツール障害単価指示:障害単価指示結果テーブルの番号</summary>
        public const short GSSG_障害単価指示結果 = 3011;
        /// <summary>（共通）業務支援ツール障害単価検索:障害単価検索積算書テーブルの番号</summary>
        public const short GSSG_障害単価検索積算書 = 3012;
        /// <summary>（共通）業務支援ツール障害単価検索:障害単価検索単価テーブルの番号</summary>
        public const short GSSG_障害単価検索単価 = 3013;
        /// <summary>（共通）業務支援ツール管理:カタログテーブルの番号</summary>
        public const short GCTL_業務支援積算書管理カタログ = 3014;
        /// <summary>（共通）業務支援ツール管理:カタログテーブルの番号</summary>
        public const short GCTL_業務支援年度管理カタログ = 3015;
        /// <summary>（共通）業務支援ツール管理:排他制御管理テーブルの番号</summary>
        public const short GMT_排他制御管理 = 3100;
        /// <summary>（共通）業務支援ツール積算書データ:項目・工事工種体系カタログテーブルの番号</summary>
        public const short STD_工事工種体系カタログ = 3101;
        /// <summary>（共通）業務支援ツール積算書データ:項目・工事工種体系丸めテーブルの番号</summary>
        public const short STD_工事工種体系丸め = 3102;
        /// <summary>（共通）業務支援ツール積算書データ:項目・積算体系連携費目情報テーブルの番号</summary>
        public const short STD_積算体系連携費目情報 = 3103;
        /// <summary>（共通）業務支援ツール積算書データ:項目・率計上明細項目テーブルの番号</summary>
        public const short STD_率計上明細項目 = 3104;
        /// <summary>（共通）業務支援ツール積算書データ:項目・工事工種体系明細データテーブルの番号</summary>
        public const short STD_工事工種体系明細データ = 3105;
        /// <summary>（共通）業務支援ツール積算書データ:項目・工事工種体系明細データＡテーブルの番号</summary>
        public const short STD_工事工種体系明細データA = 3106;
        /// <summary>（共通）業務支援ツール積算書データ:項目・工事工種体系明細データＢテーブルの番号</summary>
        public const short STD_工事工種体系明細データB0B2 = 3107;
        /// <summary>（共通）業務支援ツール積算書データ:項目・工事工種体系明細データＢテーブルの番号</summary>
        public const short STD_工事工種体系明細データB3 = 3108;
        /// <summary>（共通）業務支援ツール積算書データ:項目・明細ブロックカタログテーブルの番号</summary>
        public const short STD_明細ブロックカタログ = 3109;
        /// <summary>（共通）業務支援ツール積算書データ:項目・明細ブロック条件情報テーブルの番号</summary>
        public const short STD_明細ブロック条件情報 = 3110;
        /// <summary>（共通）業務支援ツール積算書データ:項目・明細ブロック条件値情報テーブルの番号</summary>
        public const short STD_明細ブロック条件値情報 = 3111;
        /// <summary>（共通）業務支援ツール積算書データ:項目・明細ブロック構成単価情報テーブルの番号</summary>
        public const short STD_明細ブロック構成単価情報 = 3112;
        /// <summary>（共通）業務支援ツール積算書データ:項目・明細ブロック選定項目表情報テーブルの番号</summary>
        public const short STD_明細ブロック選定項目表情報 = 3113;
        /// <summary>（共通）業務支援ツール積算書データ:項目・明細ブロック選定項目表情報テーブルの番号</summary>
        public const short STD_明細ブロック選定項目表情報サブ = 3114;
        /// <summary>（共通）業務支援ツール積算書データ:項目・明細ブロック選定項目表情報テーブルの番号</summary>
        public const short STD_明細ブロック選定項目表情報有効行列 = 3115;
        /// <summary>（共通）業務支援ツール積算書データ:項目・明細ブロック決定項目リスト情報テーブルの番号</summary>
        public const short STD_明細ブロック決定項目リスト情報 = 3116;
        /// <summary>（共通）業務支援ツール積算書データ:項目・施工単価カタログテーブルの番号</summary>
        public const short STD_施工単価カタログ = 3117;
        /// <summary>（共通）業務支援ツール積算書データ:項目・施工単価選定項目情報テーブルの番号</summary>
        public const short STD_施工単価選定項目情報 = 3118;
        /// <summary>（共通）業務支援ツール積算書データ:項目・施工単価選定項目情報重複同一表連携テーブルの番号</summary>
        public const short STD_施工単価選定項目情報表連携 = 3119;
        /// <summary>（共通）業務支援ツール積算書データ:項目・施工単価選定項目リスト情報テーブルの番号</summary>
        public const short STD_施工単価選定項目リスト情報 = 3120;
        /// <summary>（共通）業務支援ツール積算書データ:項目・施工単価選定項目表情報テーブルの番号</summary>
        public const short STD_施工単価選定項目表情報 = 3121;
        /// <summary>（共通）業務支援ツール積算書データ:項目・施工単価選定項目表情報テーブルの番号</summary>
        public const short STD_施工単価選定項目表情報サブ = 3122;
        /// <summary>（共通）業務支援ツール積算書データ:項目・施工単価選定項目表情報有効行列テーブルの番号</summary>
        public const short STD_施工単価選定項目表情報有効行列 = 3123;
        /// <summary>（共通）業務支援ツール積算書データ:項目・施工単価決定項目リスト情報テーブルの番号</summary>
        public const short STD_施工単価決定項目リスト情報 = 3124;

        #endregion /GT

        #region TD:収集管理
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_ 積算書カタログYテーブルの番号</summary>
        public const short TD_積算書カタログ = 3201;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_ 統計積算書管理情報テーブルの番号</summary>
        public const short TD_統計積算書管理情報 = 3202;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_積算書全体鏡テーブルの番号</summary>
        public const short TD_積算書全体鏡 = 3203;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_工事別工事情報テーブルの番号</summary>
        public const short TD_工事別工事情報 = 3204;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_工事別鏡情報テーブルの番号</summary>
        public const short TD_工事別鏡情報 = 3205;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_総括表情報テーブルの番号</summary>
        public const short TD_総括表情報 = 3206;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_総括表情報費目テーブルの番号</summary>
        public const short TD_総括表情報費目 = 3207;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_明細表明細行情報テーブルの番号</summary>
        public const short TD_明細表明細行情報 = 3208;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_明細ブロック基本情報テーブルの番号</summary>
        public const short TD_明細ブロック基本情報 = 3209;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_明細ブロック条件情報テーブルの番号</summary>
        public const short TD_明細ブロック条件情報 = 3210;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_明細ブロック構成情報テーブルの番号</summary>
        public const short TD_明細ブロック構成情報 = 3211;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_明細ブロック制約情報テーブルの番号</summary>
        public const short TD_明細ブロック制約情報 = 3212;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_施工単価情報テーブルの番号</summary>
        public const short TD_施工単価情報 = 3213;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_施工単価変数情報テーブルの番号</summary>
        public const short TD_施工単価変数情報 = 3214;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_施工単価条件情報テーブルの番号</summary>
        public const short TD_施工単価条件情報 = 3215;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_市場単価情報テーブルの番号</summary>
        public const short TD_市場単価情報 = 3216;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_機械賃料情報テーブルの番号</summary>
        public const short TD_機械賃料情報 = 3217;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_機械損料情報テーブルの番号</summary>
        public const short TD_機械損料情報 = 3218;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_仮設材賃料情報テーブルの番号</summary>
        public const short TD_仮設材賃料情報 = 3219;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_仮設材損料情報テーブルの番号</summary>
        public const short TD_仮設材損料情報 = 3220;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_施設機械資材情報テーブルの番号</summary>
        public const short TD_施設機械資材情報 = 3221;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_労務単価情報テーブルの番号</summary>
        public const short TD_労務単価情報 = 3222;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_地域資材情報テーブルの番号</summary>
        public const short TD_地域資材情報 = 3223;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_地区資材情報テーブルの番号</summary>
        public const short TD_地区資材情報 = 3224;
        /// <summary>（共通）積算書カタログシステム_統計・収集管理_共通単価ＩＤＸ情報テーブルの番号</summary>
        public const short TD_共通単価ＩＤＸ情報 = 3225;
        #endregion /TD

        #region TSC:実態調査
        /// <summary>（共通）積算書カタログシステム_実態調査_単価使用調査データ管理テーブルの番号</summary>
        public const short TSC_単価使用調査データ管理 = 3301;
        /// <summary>（共通）積算書カタログシステム_実態調査_基礎単価実態テーブルの番号</summary>
        public const short TSC_基礎単価実態 = 3302;
        /// <summary>（共通）積算書カタログシステム_実態調査_施工単価実態テーブルの番号</summary>
        public const short TSC_施工単価実態 = 3303;
        /// <summary>（共通）積算書カタログシステム_実態調査_明細ブロック実態テーブルの番号</summary>
        public const short TSC_明細ブロック実態 = 3304;
        /// <summary>（共通）積算書カタログシステム_実態調査_施工単価条件別調査テーブルの番号</summary>
        public const short TSC_施工単価条件別調査 = 3305;
        /// <summary>（共通）積算書カタログシステム_実態調査_施工単価条件表別条件調査テーブルの番号</summary>
        public const short TSC_施工単価条件表別条件調査 = 3306;
        /// <summary>（共通）積算書カタログシステム_実態調査_施工単価条件表別条件組合せテーブルの番号</summary>
        public const short TSC_施工単価条件表別条件組合せ = 3307;
        /// <summary>（共通）積算書カタログシステム_実態調査_明細ブロック条件別調査テーブルの番号</summary>
        public const short TSC_明細ブロック条件別調査 = 3308;
        /// <summary>（共通）積算書カタログシステム_実態調査_工事工種体系実態テーブルの番号</summary>
        public const short TSC_工事工種体系実態 = 3309;
        /// <summary>（共通）積算書カタログシステム_実態調査_工事工種体系構造外実態テーブルの番号</summary>
        public const short TSC_工事工種体系構造外実態 = 3310;
        /// <summary>（共通）積算書カタログシステム_実態調査_工事別工事価格テーブルの番号</summary>
        public const short TSC_工事別工事価格 = 3311;
        /// <summary>（共通）積算書カタログシステム_実態調査_積算体系費目調査テーブルの番号</summary>
        public const short TSC_積算体系費目調査 = 3312;
        /// <summary>（共通）積算書カタログシステム_実態調査_単価使用調査拠点別積算書データ管理テーブルの番号</summary>
        public const short TSC_単価使用調査拠点別積算書データ管理 = 3313;
        #endregion /TSC
        #region SJS:施工条件集計ツール
        /// <summary>施工条件集計情報管理テーブルの番号</summary>
        public const short SJS_施工条件集計情報 = 3401;
        /// <summary>施工条件集計項目情報管理テーブルの番号</summary>
        public const short SJS_施工条件集計項目情報 = 3402;
        /// <summary>施工条件集計ツールデータ管理テーブルの番号</summary>
        public const short SJS_施工条件集計データ管理 = 3403;

        /// <summary>施工単価系明細ブロック用施工単価情報テーブルの番号</summary>
        public const short SJSK_施工単価カタログ = 3411;
        /// <summary>施工単価系明細ブロック用施工単価選定項目情報テーブルの番号</summary>
        public const short SJSK_施工単価選定項目情報 = 3412;
        /// <summary>施工単価系明細ブロック用施工単価選定項目リスト情報テーブルの番号</summary>
        public const short SJSK_施工単価選定項目リスト情報 = 3413;
        /// <summary>施工単価系明細ブロック用施工単価選定項目表情報テーブルの番号</summary>
        public const short SJSK_施工単価選定項目表情報 = 3414;
        /// <summary>施工単価系明細ブロック用施工単価選定項目表情報サブテーブルの番号</summary>
        public const short SJSK_施工単価選定項目表情報サブ = 3415;
        /// <summary>積算書テーブルの番号</summary>
        public const short SJST_積算書カタログ = 3421;
        /// <summary>統計積算書管理情報テーブルの番号</summary>
        public const short SJST_統計積算書管理情報 = 3422;
        /// <summary>（共通）明細表情報テーブルの番号</summary>
        public const short SJST_明細表明細行情報 = 3423;
        /// <summary>施工単価情報テーブルの番号</summary>
        public const short SJST_施工単価情報 = 3424;
        /// <summary>施工単価条件情報テーブルの番号</summary>
        public const short SJST_施工単価条件情報 = 3425;
        /// <summary>施工単価_選定項目表情報テーブルの番号</summary>
        public const short SJST_単価_選定項目表_施工単価 = 3426;
        #endregion /SJS
        #endregion

        #region 令和3年版対応
        #region 新規テーブル(令和3年版対応)
        /// <summary>（共通）基礎単価管理カタログテーブルの番号(update 2022.02.17)</summary>
        public const short BMT_基礎単価管理カタログR3 = 1601;
        /// <summary>（共通）地域資材情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_地域資材_共通R3 = 1602;
        /// <summary>（共通）地区資材情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_地区資材_共通R3 = 1603;
        /// <summary>（共通）労務単価情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_労務_共通R3 = 1604;
        /// <summary>（共通）機械器具賃料情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_機械器具賃料_共通R3 = 1605;
        /// <summary>（共通）市場単価backup情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_市場_共通R3 = 1606;
        /// <summary>（共通）基礎単価機械損料backup情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_機械器具損料R3 = 1607;
        /// <summary>（共通）仮設材賃料backup情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_仮設材賃料R3 = 1608;
        /// <summary>（共通）仮設材損料単価月別情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_仮設材損料R3 = 1609;
        /// <summary>（共通）施設資材backup情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_施設資材R3 = 1610;
        /// <summary>（共通）地域資材金額順ソート情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_地域資材ソートR3 = 1611;
        /// <summary>（共通）地区資材金額順ソート情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_地区資材ソートR3 = 1612;
        /// <summary>（共通）労務金額順ソート情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_労務ソートR3 = 1613;
        /// <summary>（共通）機械器具賃料金額順ソート情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_機械器具賃料ソートR3 = 1614;
        /// <summary>（共通）市場単価金額順ソート情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_市場ソートR3 = 1615;
        /// <summary>（共通）機械器具損料金額順ソート情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_機械器具損料ソートR3 = 1616;
        /// <summary>（共通）仮設材賃料金額順ソート情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_仮設材賃料ソートR3 = 1617;
        /// <summary>（共通）仮設材損料金額順ソート情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_仮設材損料ソートR3 = 1618;
        /// <summary>（共通）施設資材金額順ソート情報テーブルの番号(update 2022.02.17)</summary>
        public const short BMT_施設資材ソートR3 = 1619;
        #endregion /新規テーブル(令和3年版対応)

        #region 既存テーブル(令和3年版対応)
        /// <summary>カタログ管理カタログテーブルの番号</summary>
        public const short CTL_カタログ管理カタログR3 = 1620;
        /// <summary>マスタ管理カタログテーブルの番号</summary>
        public const short CTL_マスタ管理カタログR3 = 1621;
        /// <summary>地域マスタテーブルの番号</summary>
        public const short SMT_地域R3 = 1622;
        /// <summary>地区マスタテーブルの番号</summary>
        public const short SMT_地区R3 = 1623;
        /// <summary>事業所地区関連マスタテーブルの番号</summary>
        public const short SMT_事業所地区関連R3 = 1624;
        /// <summary>局地域関連マスタテーブルの番号</summary>
        public const short SMT_局地域関連R3 = 1625;
        /// <summary>基礎単価置換マスタテーブル(単価ＤＢ)の番号</summary>
        public const short KMT_基礎単価置換R3 = 1626;
        /// <summary>不要単価非表示マスタテーブルの番号</summary>
        public const short KMT_不要単価非表示R3 = 1627;
        /// <summary>不要単価非表示名称マスタテーブルの番号</summary>
        public const short KMT_不要単価非表示名称R3 = 1628;
        #endregion /既存テーブル(令和3年版対応)
        #endregion /令和3年版対応

        #endregion /積算システム用

    }


    
}
