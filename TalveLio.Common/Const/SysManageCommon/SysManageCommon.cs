using System;

namespace TalveLio.Common.Const.SysManageCommon
{
    /// <summary>
    /// ＢＣＰサーバタイプ
    /// </summary>
    public static class BCPサーバタイプ
    {
        /// <summary>
        /// 旧サーバ
        /// </summary>
        public const string 旧サーバ = "0";

        /// <summary>
        /// メイン
        /// </summary>
        public const string メイン = "1";

        /// <summary>
        /// バックアップ
        /// </summary>
        public const string バックアップ = "2";
    }
    /// <summary>
    /// インストール初期マスタファイル
    /// </summary>
    public static class インストール初期マスタファイル
    {
        /// <summary>
        /// 局ファイル
        /// </summary>
        public const string SMT_局ファイル = "smt_Kyoku.bdt";

        /// <summary>
        /// サーバ情報ファイル
        /// </summary>
        public const string SMT_サーバ情報ファイル = "smt_ServerInfo.bdt";

        /// <summary>
        /// 接続情報ファイル
        /// </summary>
        public const string SMT_接続情報ファイル = "smt_Setuzoku.bdt";
    }
    /// <summary>
    /// インストール履歴集約区分
    /// </summary>
    public static class インストール履歴集約区分
    {
        /// <summary>
        /// 集約しない
        /// </summary>
        public const string 自拠点データ = "0";

        /// <summary>
        /// 集約する
        /// </summary>
        public const string 集約データ = "1";
    }
    /// <summary>
    /// インストール状況
    /// </summary>
    public static class インストール状況
    {
        /// <summary>
        /// まだ
        /// </summary>
        public const string まだ = "";

        /// <summary>
        /// 中断
        /// </summary>
        public const string 中断 = "ABORT";

        /// <summary>
        /// インストール種類が端末設定のみの場合
        /// </summary>
        public const string 端末設定完了 = "TANMATU_DONE";

        /// <summary>
        /// 完了
        /// </summary>
        public const string 完了 = "DONE";
    }
    /// <summary>
    /// オンライン区分
    /// </summary>
    public static class オンライン区分
    {
        /// <summary>
        /// 該当キーなし
        /// </summary>
        public const string 接続に関連なし = "0";

        /// <summary>
        /// 接続時はＯＫ
        /// </summary>
        public const string 接続している場合実行可 = "1";
    }
    /// <summary>
    /// ゲスト禁止フラグ
    /// </summary>
    public static class ゲスト禁止フラグ
    {
        /// <summary>
        /// 通常
        /// </summary>
        public const string 通常 = "0";

        /// <summary>
        /// ゲスト禁止
        /// </summary>
        public const string ゲスト禁止 = "1";
    }
    /// <summary>
    /// コード分類
    /// </summary>
    public static class コード分類
    {
        /// <summary>
        /// 未設定
        /// </summary>
        public const Int16 未設定 = 0;

        /// <summary>
        /// 国営
        /// </summary>
        public const Int16 国営 = 1;

        /// <summary>
        /// 補助共通
        /// </summary>
        public const Int16 補助共通 = 2;

        /// <summary>
        /// 団体
        /// </summary>
        public const Int16 団体 = 3;
    }
    /// <summary>
    /// サーバー設置フラグ
    /// </summary>
    public static class サーバー設置フラグ
    {
        /// <summary>
        /// 設置
        /// </summary>
        public const string 設置 = "1";

        /// <summary>
        /// 未設置
        /// </summary>
        public const string 未設置 = "0";
    }
    /// <summary>
    /// システムバージョン
    /// </summary>
    public static class システムバージョン
    {
        /// <summary>
        /// バージョン３
        /// </summary>
        public const Int16 バージョン３ = 3;

        /// <summary>
        /// バージョン４
        /// </summary>
        public const Int16 バージョン４ = 4;

    }
    /// <summary>
    /// システム分類
    /// </summary>
    public static class システム分類
    {
        /// <summary>
        /// 共通パッケージ
        /// </summary>
        public const string 共通パッケージ = "TalveLio.Common";

        /// <summary>
        /// 積算業務
        /// </summary>
        public const string 積算業務 = "TalveLio.Sysaza";

        /// <summary>
        /// エディタ
        /// </summary>
        public const string エディタ = "TalveLio.Editor";

        /// <summary>
        /// システム運用管理
        /// </summary>
        public const string システム運用管理 = "TalveLio.SysManage";

        /// <summary>
        /// ライブラリ
        /// </summary>
        public const string ライブラリ = "TalveLio.Library";

        /// <summary>
        /// 積算書ライブラリ
        /// </summary>
        public const string 積算書ライブラリ = "TalveLio.SKLBCommon";

        /// <summary>
        /// 業務支援
        /// </summary>
        public const string 業務支援 = "TalveLio.Gyomu";

        /// <summary>
        /// 帳票定義
        /// </summary>
        public const string 帳票定義 = "SKFRM";

    }
    /// <summary>
    /// タイムアウトフラグ
    /// </summary>
    public static class タイムアウトフラグ
    {
        /// <summary>
        /// タイムアウト未発生
        /// </summary>
        public const string タイムアウト未発生 = "0";

        /// <summary>
        /// タイムアウト発生
        /// </summary>
        public const string タイムアウト発生 = "1";
    }
    /// <summary>
    /// チェックフラグ
    /// </summary>
    public static class チェックフラグ
    {
        /// <summary>
        /// チェック無
        /// </summary>
        public const string チェック無 = "0";

        /// <summary>
        /// チェック有
        /// </summary>
        public const string チェック有 = "1";
    }
    /// <summary>
    /// テーブルリスト機能ＩＤ
    /// </summary>
    public static class テーブルリスト機能ＩＤ
    {
        /// <summary>
        /// 改訂適用
        /// </summary>
        public const int 改訂適用 = 1;

        /// <summary>
        /// 送信
        /// </summary>
        public const int 送信 = 2;

        /// <summary>
        /// 受信
        /// </summary>
        public const int 受信 = 3;

        /// <summary>
        /// 受領適用
        /// </summary>
        public const int 受領適用 = 4;

        /// <summary>
        /// 改訂準備
        /// </summary>
        public const int 改訂準備 = 5;

        /// <summary>
        /// 廃止復活
        /// </summary>
        public const int 廃止復活 = 6;

        /// <summary>
        /// 未使用
        /// </summary>
        public const int 未使用 = 7;

        /// <summary>
        /// 照会
        /// </summary>
        public const int 照会 = 8;

        /// <summary>
        /// キャッシュ
        /// </summary>
        public const int キャッシュ = 9;

        /// <summary>
        /// 領域処理
        /// </summary>
        public const int 領域処理 = 10;

        /// <summary>
        /// 配布管理
        /// </summary>
        public const int 配布管理 = 11;

        /// <summary>
        /// データ更新
        /// </summary>
        public const int データ更新 = 12;

        /// <summary>
        /// 公開処理
        /// </summary>
        public const int 公開処理 = 13;

        /// <summary>
        /// インストール
        /// </summary>
        public const int インストール = 20;

    }
    /// <summary>
    /// テーブル更新区分
    /// </summary>
    public static class テーブル更新区分
    {
        /// <summary>
        /// 更新しない
        /// </summary>
        public const string 更新しない = "0";

        /// <summary>
        /// 更新する
        /// </summary>
        public const string 更新する = "1";

        /// <summary>
        /// テーブル作成時
        /// </summary>
        public const string テーブル作成状態 = "9";
    }
    /// <summary>
    /// データ選択
    /// </summary>
    public enum データ選択
    {
        /// <summary>
        /// 全国各局
        /// </summary>
        全国各局 = 0,

        /// <summary>
        /// 全国管理
        /// </summary>
        全国管理 = 1,

        /// <summary>
        /// 各局独自
        /// </summary>
        各局独自 = 2,
    }
    /// <summary>
    /// マシンアカウント必須フラグ
    /// </summary>
    public static class マシンアカウント必須フラグ
    {
        /// <summary>
        /// 非表示可能
        /// </summary>
        public const string 非表示可能 = "0";

        /// <summary>
        /// 表示必須
        /// </summary>
        public const string 表示必須 = "1";
    }
    /// <summary>
    /// マシンアカウント表示
    /// </summary>
    public static class マシンアカウント表示
    {
        /// <summary>
        /// 表示しない
        /// </summary>
        public const string 表示しない = "0";

        /// <summary>
        /// 表示する
        /// </summary>
        public const string 表示する = "1";
    }
    /// <summary>
    /// メッセージエラータイプ
    /// </summary>
    public static class メッセージエラータイプ
    {
        /// <summary>
        /// 文字列なし
        /// </summary>
        public const int 追加文字列なし = 0;

        /// <summary>
        /// 致命的なエラー
        /// </summary>
        public const int 致命的エラー = 1;

        /// <summary>
        /// ファイルロック処理エラー
        /// </summary>
        public const int ファイルロックエラー = 2;
    }
    /// <summary>
    /// メニュー必須区分
    /// </summary>
    public static class メニュー必須区分
    {
        /// <summary>
        /// 選択可能メニュー
        /// </summary>
        public const Int16 選択可能メニュー = 0;

        /// <summary>
        /// 必須メニュー
        /// </summary>
        public const Int16 必須メニュー = 1;

        /// <summary>
        /// 必須確認選択メニュー
        /// </summary>
        public const Int16 確認選択メニュー = 2;
    }
    /// <summary>
    /// メニュー登録区分
    /// </summary>
    public static class メニュー登録区分
    {
        /// <summary>
        /// メニュー表示
        /// </summary>
        public const string メニュー表示 = "0";

        /// <summary>
        /// メニュー非表示
        /// </summary>
        public const string メニュー非表示 = "1";
    }
    /// <summary>
    /// 処理指定区分
    /// </summary>
    public static class 処理指定区分
    {
        /// <summary>
        /// 実行なし
        /// </summary>
        public const string 実行なし = "0";

        /// <summary>
        /// 実行
        /// </summary>
        public const string 実行 = "1";

        /// <summary>
        /// 取消し処理
        /// </summary>
        public const string 取消し = "9";
    }
    /// <summary>
    /// 処理種別
    /// </summary>
    public enum 処理種別 : short
    {
        /// <summary>
        /// サーバー要求送信
        /// </summary>
        要求送信 = 1,

        /// <summary>
        /// 年度領域作成
        /// </summary>
        年度領域作成 = 2,

        /// <summary>
        /// 年度改訂
        /// </summary>
        年度改訂 = 3,

        /// <summary>
        /// 受領領域初期化
        /// </summary>
        受領領域初期化 = 4,

        /// <summary>
        /// データ送信
        /// </summary>
        データ送信 = 5,

        /// <summary>
        /// 同時適用
        /// </summary>
        同時適用 = 6,

        /// <summary>
        /// プログラム入替適用
        /// </summary>
        プログラム適用 = 7,

        /// <summary>
        /// キャッシュデータ更新
        /// </summary>
        キャッシュデータ更新 = 8,

        /// <summary>
        /// キャッシュサーバ更新
        /// </summary>
        キャッシュサーバ更新 = 9,

        /// <summary>
        /// ＢＩＮカタログ作成
        /// </summary>
        BINカタログ作成 = 10,

        /// <summary>
        /// 積算書集約
        /// </summary>
        積算書集約 = 20,

        /// <summary>
        /// 層０作成
        /// </summary>
        層０作成 = 21,

        /// <summary>
        /// 層１作成
        /// </summary>
        層１作成 = 22,

        /// <summary>
        /// 契約事務連携
        /// </summary>
        契約事務連携 = 23,

        /// <summary>
        /// ＰＤＦ作成
        /// </summary>
        PDF作成 = 24,

        /// <summary>
        /// 積算書バックアップ
        /// </summary>
        積算書バックアップ = 25,

        /// <summary>
        /// ＤＢバックアップ
        /// </summary>
        DBバックアップ = 26,

        /// <summary>
        /// 業務ＤＢバックアップ
        /// </summary>
        業務DBバックアップ = 27,

        /// <summary>
        /// 履歴削除
        /// </summary>
        履歴削除 = 28 ,

        /// <summary>
        /// 外部積算書集約
        /// </summary>
        外部積算書集約 = 30 , 


        /// <summary>
        /// 単価検索要求
        /// </summary>
        単価検索要求 = 40 , 
        /// <summary>
        /// 障害単価検索
        /// </summary>
        障害単価検索 = 41 , 

        /// <summary>
        /// 施工条件集計
        /// </summary>
        施工条件集計 = 50 , 
        
        /// <summary>
        ///  施工条件集計情報送信
        /// </summary>
        施工条件集計情報送信 = 51 , 
        
        /// <summary>
        ///  施工条件集計情報受信
        /// </summary>
        施工条件集計情報受信 = 52 ,

        /// <summary>
        /// 案件番号連携
        /// </summary>
        案件番号連携 = 60 ,

        /// <summary>
        /// 案件番号送信
        /// </summary>
        案件番号送信 = 61 ,

        /// <summary>
        /// 案件番号受信
        /// </summary>
        案件番号受信 = 62 ,

        /// <summary>
        /// データ同期処理
        /// </summary>
        データ同期処理 = 70,

        /// <summary>
        /// 同期ログクリア
        /// </summary>
        同期ログクリア = 71,




    }
    /// <summary>
    /// 国営補助区分
    /// </summary>
    public static class 国営補助区分
    {
        /// <summary>
        /// 国営版
        /// </summary>
        public const Int16 国営版 = 0;

        /// <summary>
        /// 補助版
        /// </summary>
        public const Int16 補助版 = 1;
    }
    /// <summary>
    /// 契約対象区分
    /// </summary>
    public static class 契約対象区分
    {
        /// <summary>
        /// 登録可
        /// </summary>
        public const Int16 登録可 = 0;

        /// <summary>
        /// 登録不可
        /// </summary>
        public const Int16 登録不可 = 1;
    }
    /// <summary>
    /// 局コード
    /// </summary>
    public static class 局コード
    {
        /// <summary>
        /// 未設定
        /// </summary>
        public const string 未設定 = "00";

        /// <summary>
        /// ＡＲＩＣ
        /// </summary>
        public const string BRILADEX = "98";

        /// <summary>
        /// 局センター
        /// </summary>
        public const string 局センター = "99";

        /// <summary>
        /// 国営沖縄土地改良総合事務所
        /// </summary>
        public const string 沖縄 = "09";

        /// <summary>
        /// 補助沖縄
        /// </summary>
        public const string 沖縄補助 = "86";

        /// <summary>
        /// 北海道開発局
        /// </summary>
        public const string 北海道 = "93";

        /// <summary>
        /// カタログ用標準局
        /// すべての局に配布する設定を行う為、カタログ用標準局を
        /// もたないカタログ配布ファイル設定は行えない。
        /// </summary>
        public const string カタログ用標準局 = "99";
    }
    /// <summary>
    /// 工事兼用区分
    /// </summary>
    public static class 工事兼用区分
    {
        /// <summary>
        /// 積算システム専用
        /// </summary>
        public const string 積算システム専用 = "0";

        /// <summary>
        /// 工事兼用
        /// </summary>
        public const string 工事兼用 = "1";
    }
    /// <summary>
    /// 差分更新区分
    /// </summary>
    public static class 差分更新区分
    {
        /// <summary>
        /// 全件コピー
        /// </summary>
        public const string 全件コピー = "0";

        /// <summary>
        /// 差分コピー
        /// </summary>
        public const string 差分コピー = "1";
    }
    /// <summary>
    /// 年度管理識別ＩＤ
    /// </summary>
    public static class 年度管理識別ID
    {
        /// <summary>
        /// 基準系
        /// </summary>
        public const Int16 基準系 = 0;

        /// <summary>
        /// 積算系
        /// </summary>
        public const Int16 積算系 = 1;

        /// <summary>
        /// 業務系
        /// </summary>
        public const Int16 業務系 = 2;

    }
    /// <summary>
    /// 所属グループ
    /// </summary>
    public static class 所属グループ
    {
        /// <summary>
        /// 管理局以外
        /// </summary>
        public const string なし = "0";
        /// <summary>
        /// 局センター
        /// </summary>
        public const string 局センター = "2";
        /// <summary>
        /// 中国四国農政局
        /// </summary>
        public const string 中国四国農政局 = "3";
    }
    /// <summary>
    /// 手入力用
    /// </summary>
    public static class 手入力用
    {
        /// <summary>
        /// 手入力用コード(事業所コード)
        /// </summary>
        public const string 事業所コード = "999";

        /// <summary>
        /// 手入力用コード(事業コード)
        /// </summary>
        public const string 事業コード = "999";
    }
    /// <summary>
    /// 拠点タイプ
    /// </summary>
    public static class 拠点タイプ
    {
        /// <summary>
        /// 積算局センター
        /// </summary>
        public const string 局センター = "0";
        /// <summary>
        /// 土地改良技術事務所
        /// </summary>
        public const string 土技所 = "1";
        /// <summary>
        /// 農政局
        /// </summary>
        public const string 農政局 = "2";
        /// <summary>
        /// 事業所
        /// </summary>
        public const string 事業所 = "3";
        /// <summary>
        /// 建設所
        /// </summary>
        public const string 建設所 = "4";
        /// <summary>
        /// 支所
        /// 事業団で使用
        /// </summary>
        public const string 支所 = "5";
        /// <summary>
        /// その他
        /// 指定団体
        /// </summary>
        public const string その他 = "9";
    }
    /// <summary>
    /// 拠点業務分類コード
    /// </summary>
    public static class 拠点業務分類コード
    {
        /// <summary>
        /// 事業所業務
        /// </summary>
        public const string 事業所業務 = "1";
        /// <summary>
        /// 農政局業務
        /// </summary>
        public const string 農政局業務 = "2";
    }
    /// <summary>
    /// 改訂データ区分
    /// </summary>
    public static class 改訂データ区分
    {
        /// <summary>
        /// 積算体系
        /// </summary>
        public const string 積算体系 = "01";
        /// <summary>
        /// 工事工種体系
        /// </summary>
        public const string 工事工種体系 = "02";
        /// <summary>
        /// 明細ブロック
        /// </summary>
        public const string 明細ブロック = "03";
        /// <summary>
        /// 施工単価
        /// </summary>
        public const string 施工単価 = "04";
        /// <summary>
        /// インデックス
        /// </summary>
        public const string インデックス = "05";
        /// <summary>
        /// 基礎単価
        /// </summary>
        public const string 基礎単価 = "06";

        /// <summary>
        /// 基準コードメンテナンス・バージョン指定
        /// </summary>
        public const string 基準コードメンテナンス_バージョン指定 = "50";

        /// <summary>
        /// 不要単価非表示設定
        /// </summary>
        public const string 不要単価非表示設定 = "51";

        /// <summary>
        /// 基礎単価名称・規格置換等設定
        /// </summary>
        public const string 基礎単価名称_規格置換等設定 = "52";

        /// <summary>
        /// 環境設定（使用手引メニュー設定）
        /// </summary>
        public const string 環境設定_使用手引書メニュー設定 = "53";

        /// <summary>
        /// 環境設定・単価入力条件絞込み設定
        /// </summary>
        public const string 環境設定_単価入力型条件絞込み設定 = "54";
    }
    /// <summary>
    /// 時間指定区分
    /// </summary>
    public static class 時間指定区分
    {
        /// <summary>
        /// 毎日
        /// </summary>
        public const string 毎日 = "01";
        /// <summary>
        /// 毎週月曜日
        /// </summary>
        public const string 毎週月曜 = "11";
        /// <summary>
        /// 毎週火曜日
        /// </summary>
        public const string 毎週火曜 = "12";
        /// <summary>
        /// 毎週水曜日
        /// </summary>
        public const string 毎週水曜 = "13";
        /// <summary>
        /// 毎週木曜日
        /// </summary>
        public const string 毎週木曜 = "14";
        /// <summary>
        /// 毎週金曜日
        /// </summary>
        public const string 毎週金曜 = "15";
        /// <summary>
        /// 毎週土曜日
        /// </summary>
        public const string 毎週土曜 = "16";
        /// <summary>
        /// 毎週日曜日
        /// </summary>
        public const string 毎週日曜 = "17";
        /// <summary>
        /// 毎月
        /// </summary>
        public const string 毎月 = "20";
        /// <summary>
        /// 月末
        /// </summary>
        public const string 月末 = "21";
    }
    /// <summary>
    /// 更新対象区分
    /// </summary>
    public static class 更新対象区分
    {
        /// <summary>
        /// データ更新を行う
        /// </summary>
        public const int データ更新を行う = 0;
        /// <summary>
        /// データ更新を行わない
        /// </summary>
        public const int データ更新を行わない = 1;
    }
    /// <summary>
    /// 有効区分
    /// </summary>
    public static class 有効区分
    {
        /// <summary>
        /// 有効
        /// </summary>
        public const string 有効 = "1";
        /// <summary>
        /// 有効２
        /// </summary>
        public const string 有効2 = "2";
        /// <summary>
        /// 無効
        /// </summary>
        public const string 無効 = "0";
    }
    /// <summary>
    /// 機能制限契約対象
    /// </summary>
    public static class 機能制限契約対象
    {
        /// <summary>
        /// 契約対象外
        /// </summary>
        public const Int16 契約対象外 = 0;

        /// <summary>
        /// 契約対象
        /// </summary>
        public const Int16 契約対象 = 1;

    }
    /// <summary>
    /// 機能制限必須区分
    /// </summary>
    public static class 機能制限必須区分
    {
        /// <summary>
        /// 選択可能
        /// </summary>
        public const Int16 選択可能 = 0;

        /// <summary>
        /// 必須
        /// </summary>
        public const Int16 必須 = 1;

        /// <summary>
        /// 確認付選択
        /// </summary>
        public const Int16 確認付選択 = 2;
    }

    /// <summary>
    /// 機能制限補助区分
    /// </summary>
    public static class 機能制限補助区分
    {
        /// <summary>
        /// 共用
        /// </summary>
        public const Int16 共用 = 0;

        /// <summary>
        /// 補助専用
        /// </summary>
        public const Int16 補助専用 = 1;
    }

    /// <summary>
    /// 機能制限選択区分
    /// </summary>
    public static class 機能制限選択区分
    {
        /// <summary>
        /// 実行不可
        /// </summary>
        public const string 実行不可 = "0";

        /// <summary>
        /// 実行可能
        /// </summary>
        public const string 実行可能 = "1";

        /// <summary>
        /// オンラインのみ可
        /// </summary>
        public const string オンラインのみ可 = "2";

    }


    /// <summary>
    /// 無効区分
    /// </summary>
	public static class 無効区分
	{
        /// <summary>
        /// 有効
        /// </summary>
		public const Int16 有効 = 0;

        /// <summary>
        /// 無効
        /// </summary>
		public const Int16 無効 = 1;

	}
    /// <summary>
    /// 照会制御区分
    /// </summary>
    public static class 照会制御区分
    {
        /// <summary>
        /// 下位プロセス
        /// </summary>
        public const string 下位プロセス = "0";

        /// <summary>
        /// 上位プロセス
        /// </summary>
        public const string 上位プロセス = "1";

        /// <summary>
        /// 照会なし
        /// </summary>
        public const string 照会なし = "2";

    }
    /// <summary>
    /// 特殊アカウント区分
    /// </summary>
    public static class 特殊アカウント区分
    {
        /// <summary>
        /// 一般アカウント
        /// </summary>
        public const string 一般 = "0";
        /// <summary>
        /// 特殊アカウント
        /// </summary>
        public const string 特殊 = "1";
    }
    /// <summary>
    /// 登録区分
    /// </summary>
    public static class 登録区分
    {
        /// <summary>
        /// 手動
        /// </summary>
        public const string 手動 = "0";
        /// <summary>
        /// 自動
        /// </summary>
        public const string 自動 = "1";
    }
    /// <summary>
    /// 積算管理サーバ区分
    /// </summary>
    public static class 積算管理サーバ区分
    {
        /// <summary>
        /// 指定なし
        /// </summary>
        public const string 指定なし = "0";
        /// <summary>
        /// 積算データ管理サーバ
        /// </summary>
        public const string 積算データ管理サーバ = "1";
    }
    /// <summary>
    /// 管理局コード
    /// </summary>
    public static class 管理局コード
    {
        /// <summary>
        /// 全国標準単価上を管理する局
        /// </summary>
        public const string 全国単価 = "99";
    }
    /// <summary>
    /// 組織区分
    /// </summary>
    public static class 組織区分
    {
        /// <summary>
        /// 通常の局
        /// </summary>
        public const string 通常 = "0";
        /// <summary>
        /// 県グループ
        /// </summary>
        public const string 県グループ = "1";
        /// <summary>
        /// 土連グループ
        /// </summary>
        public const string 土連グループ = "2";
        /// <summary>
        /// 市町村グループ
        /// </summary>
        public const string 市町村グループ = "3";
    }
    /// <summary>
    /// 補助専用区分
    /// </summary>
    public static class 補助専用区分
    {
        /// <summary>
        /// 共用
        /// </summary>
        public const Int16 共用 = 0;
        /// <summary>
        /// 補助専用
        /// </summary>
        public const Int16 補助 = 1;
    }
    /// <summary>
    /// 要求種類分類
    /// </summary>
    public static class 要求種類分類
    {
        /// <summary>
        /// 基準コードメンテナンス
        /// </summary>
        public const string 基準 = "1";
        /// <summary>
        /// 積算書
        /// </summary>
        public const string 積算 = "2";
        /// <summary>
        /// 単価検索
        /// </summary>
        public const string 単価検索 = "3";
        /// <summary>
        /// 業務支援、外部積算書、 
        /// </summary>
        public const string 外部積算書 = "4";
    }
    /// <summary>
    /// 通知メッセージ削除区分
    /// </summary>
    public static class 通知メッセージ削除区分
    {
        /// <summary>
        /// 削除
        /// </summary>
        public const string 削除 = "0";

        /// <summary>
        /// 表示
        /// </summary>
        public const string 表示 = "1";
    }
    /// <summary>
    /// 選択可能区分
    /// </summary>
    public static class 選択可能区分
    {
        /// <summary>
        /// ユーザー選択可能
        /// </summary>
        public const string ユーザー選択可能 = "0";

        /// <summary>
        /// ユーザー選択不可能
        /// </summary>
        public const string ユーザー選択不可 = "1";
    }
    /// <summary>
    /// ＰＧ登録区分
    /// </summary>
    public static class ＰＧ登録区分
    {
        /// <summary>
        /// 一般プログラム
        /// </summary>
        public const string 一般 = "1";

        /// <summary>
        /// 入替プログラム
        /// </summary>
        public const string 入替 = "2";

        /// <summary>
        /// 制御プログラム
        /// </summary>
        public const string 制御 = "3";

        /// <summary>
        /// ツールプログラム
        /// </summary>
        public const string ツール = "4";

    }

}
