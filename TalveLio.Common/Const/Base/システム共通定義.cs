using System;

namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// システム共通定義
    /// </summary>
    public static class 日付定数
    {
        /// <summary>
        /// 日付書式文字列 Ex.2009-07-01
        /// </summary>
        public const string 日書式 = "yyyy-MM-dd";

        /// <summary>
        /// 日時書式文字列 Ex.2009-07-01 16:10:33
        /// </summary>
        public const string 日時書式 = "yyyy-MM-dd HH:mm:ss";

        /// <summary>初期値を表す日付</summary>
        /// <remarks>初期値は「1980/1/1」</remarks>
        public static DateTime 初期値 = new DateTime(1980, 1, 1);

        /// <summary>
        /// 年度途中での単価移行日
        /// </summary>
        public static DateTime 移行日 = new DateTime(2009, 12, 1, 0, 0, 0);
		
		/// <summary>初期値を表す文字列</summary>
		public static string 初期値文字 = 初期値.ToString(日付定数.日時書式);
    }

    /// <summary>
    /// 領域区分
    /// </summary>
    public static class 領域区分
    {
        /// <summary>管理領域</summary>
        public const string 管理領域 = "1";
        
        /// <summary>保存領域</summary>
        public const string 保存領域 = "2";
        
        /// <summary>作業領域</summary>
        public const string 作業領域 = "3";
        
        /// <summary>受領領域</summary>
        public const string 受領領域 = "4";

        /// <summary>キャッシュ領域</summary>
        public const string キャッシュ領域 = "5";

        /// <summary>動作領域</summary>
        /// <remarks>端末での国営版ＤＢサービス参照領域</remarks>
        public const string 動作領域 = "6";

        /// <summary>一時領域</summary>
        public const string 一時領域 = "7";

        /// <summary>共通作業領域</summary>
        public const string 共通作業領域 = "8";

        /// <summary>バックアップ作業領域</summary>
        public const string バックアップ作業領域 = "C";
        
        /// <summary>業務支援領域</summary>
        public const string 業務支援領域 = "9";
        
        /// <summary>業務支援２層領域</summary>
        public const string 業務支援２層領域 = "B";

        /// <summary>施工条件集計領域</summary>
        public const string 施工条件集計領域 = "10";

        /// <summary>施工条件集計基準データ領域</summary>
        public const string 施工条件集計基準データ領域 = "11";

        /// <summary>施工条件集計統計データ領域</summary>
        public const string 施工条件集計統計データ領域 = "12";

        /// <summary>実行領域</summary>
        public const string 実行領域 = "A";

        /// <summary>外部連動領域</summary>
        public const string 外部連動領域 = "E";

		/// <summary>集約領域</summary>
		public const string 集約領域 = "S";

		/// <summary>一時ファイル領域(送信用)</summary>
		public const string 一時ファイル領域_送信 = "D";

        /// <summary>テスト領域</summary>
        public const string テスト領域 = "T";

        /// <summary>
        /// 各区分に設定された名称を返す
        /// </summary>
        /// <param name="ryoiki"></param>
        /// <returns></returns>
        public static string 領域名称(string ryoiki)
        {
            Type type = Type.GetType("TalveLio.Common.Const.Base.領域区分");

            if (type == null)
            {
                throw new Exception("TalveLio.Common.Const.Base.領域区分が見つからない");
            }

            foreach (System.Reflection.FieldInfo fi in type.GetFields())
            {
                if (((string)fi.GetValue(null)).Equals(ryoiki))
                {
                    return fi.Name;
                }
            }

            return "";
        }
    }


    /// <summary>
    /// 改訂区分
    /// </summary>
    public static class 改訂区分
    {
        /// <summary>未登録</summary>
        public const string 未登録 = "0";
        /// <summary>新規</summary>
        public const string 新規 = "1";
        /// <summary>改訂中</summary>
        public const string 改訂中 = "2";
        /// <summary>改訂済み</summary>
        public const string 改訂済み = "3";
        /// <summary>適用済み</summary>
        public const string 適用済み = "4";
        /// <summary>廃止</summary>
        public const string 廃止 = "9";
        
        /// <summary>
        /// 値に対応する名称を返す
        /// </summary>
        /// <param name="kaiteiKubun">改訂区分値</param>
        /// <returns></returns>
        public static string GetName(string kaiteiKubun)
        {
            Type type = Type.GetType("TalveLio.Common.Const.Base.改訂区分");
            if (type == null)
            {
                return string.Empty;
            }

            foreach (System.Reflection.FieldInfo fi in type.GetFields())
            {
                if ((fi.GetValue(null) as string) == kaiteiKubun)
                {
                    return fi.Name;
                }
            }

            return string.Empty;
        }
    }


    /// <summary>
    /// トレースログファイル内で使用するＩＤ
    ///  ※詳しくはドキュメント「トレースログ出力仕様説明.doc」を参照
    /// </summary>
    public static class トレースログＩＤ
    {
		#region 全般

		/// <summary>
		/// 全て
		/// </summary>
		public const short 全て = 0;

		#endregion

		#region ライブラリ

		/// <summary>
		/// 共通パッケージ - データ共通
		/// </summary>
		public const short 共通パッケージデータ共通 = 1;

		/// <summary>
		/// 共通パッケージ - フレームワーク
		/// </summary>
		public const short 共通パッケージフレームワーク = 2;

        /// <summary>共通パッケージ - 積算書アクセス</summary>
        public const short 共通パッケージ積算書アクセス = 3;

        /// <summary>共通パッケージ</summary>
        public const short 共通パッケージ = 4;

		/// <summary>
		/// ユーティリティ
		/// </summary>
		public const short ユーティリティ = 5;

		#endregion

		#region システム管理

		/// <summary>
		/// システム運用管理共通
		/// </summary>
		public const short システム運用管理共通 = 10;
		
		/// <summary>
		/// データ処理
		/// </summary>
		public const short データ処理 = 11;

		/// <summary>
		/// システム管理バックプロセス
		/// </summary>
		public const short システム管理バックプロセス = 12;

		/// <summary>
		/// システム管理コントローラ
		/// </summary>
		public const short システム管理コントローラ = 13;

		/// <summary>
		/// システム管理ツール
		/// </summary>
		public const short システム管理ツール = 14;

		/// <summary>
		/// システム管理転送コントロール
		/// </summary>
		public const short システム管理転送コントロール = 15;

		/// <summary>
		/// システム管理サービス
		/// </summary>
		public const short システム管理サービス = 17;

		/// <summary>
		/// ユーザ認証
		/// </summary>
		public const short ユーザ認証 = 20;
		
		/// <summary>
		/// 基準コードメンテナンスツール
		/// </summary>
		public const short 基準コードメンテナンスツール = 21;

		/// <summary>
		/// システムコードメンテナンスツール
		/// </summary>
		public const short システムコードメンテナンスツール = 22;

		/// <summary>
		/// 機能制限管理ツール
		/// </summary>
		public const short 機能制限管理ツール = 23;

		/// <summary>
		/// 環境設定ツール
		/// </summary>
		public const short 環境設定ツール = 24;

		/// <summary>
		/// 環境比較ツール
		/// </summary>
		public const short 環境比較ツール = 25;

		/// <summary>
		/// インストール管理ツール
		/// </summary>
		public const short インストール管理ツール = 26;

		/// <summary>
		/// 配布管理ツール
		/// </summary>
		public const short 配布管理ツール = 27;

		/// <summary>
		/// 利用者管理ツール
		/// </summary>
		public const short 利用者管理ツール = 28;

		/// <summary>
		/// 端末設定ツール
		/// </summary>
		public const short 端末設定ツール = 29;

        /// <summary>
        /// 基礎単価コンバージョン
        /// </summary>
        public const short 基礎単価コンバージョン = 30;

        #endregion

        #region 積算システム

        /// <summary>
        /// 積算書モデル
        /// </summary>
        public const short 積算書モデル = 40;

		/// <summary>
		/// 積算書共通
		/// </summary>
		public const short 積算書共通 = 41;

		/// <summary>
		/// ライブラリ
		/// </summary>
		public const short ライブラリ = 42;

		/// <summary>
		/// エディタ
		/// </summary>
		public const short エディタ = 44;

		/// <summary>
		/// 基礎単価エディタ
		/// </summary>
		public const short 基礎単価エディタ = 45;

		/// <summary>
		/// 積算体系エディタ
		/// </summary>
		public const short 積算体系エディタ = 46;

		/// <summary>
		/// 工事工種体系エディタ
		/// </summary>
		public const short 工事工種体系エディタ = 47;

		/// <summary>
		/// 明細ブロックエディタ
		/// </summary>
		public const short 明細ブロックエディタ = 48;

		/// <summary>
		/// 施工単価エディタ
		/// </summary>
		public const short 施工単価エディタ = 49;

        /// <summary>
        /// 積算書作成
        /// </summary>
        public const short 積算書作成 = 50;

		/// <summary>
		/// 積算書管理ツール
		/// </summary>
		public const short 積算書管理ツール = 51;

		/// <summary>
		/// 積算資料作成ツール
		/// </summary>
		public const short 積算資料作成ツール = 52;

		/// <summary>
		/// 使用手引書作成ツール
		/// </summary>
		public const short 使用手引書作成ツール = 54;

        /// <summary>
        /// 工事費内訳書雛形作成ツール
        /// </summary>
        public const short 工事費内訳書雛形作成ツール = 55;

        /// <summary>
        /// 補助山梨公共システム連携ツール
        /// </summary>
        public const short 補助山梨公共システム連携ツール = 56;

        /// <summary>
        /// 補助工事費内訳書雛形作成ツール
        /// </summary>
        public const short 補助工事費内訳書雛形作成ツール = 57;

        /// <summary>
        /// 栃木県施設台帳数量集計ツール
        /// </summary>
        public const short 栃木県施設台帳数量集計ツール = 58;

        #endregion

        #region 業務支援システム

        /// <summary>
        /// 業務支援共通
        /// </summary>
        public const short 業務支援共通 = 60;

		/// <summary>
		/// 障害単価検索ツール
		/// </summary>
		public const short 障害単価検索ツール = 61;
        
        /// <summary>
        /// 単価使用調査ツール
        /// </summary>
        public const short 単価使用調査ツール = 62;

		/// <summary>
		/// 単価関連チェックツール
		/// </summary>
		public const short 単価関連チェックツール = 63;

		/// <summary>
		/// 公表用資料作成ツール
		/// </summary>
		public const short 公表用資料作成ツール = 64;

		/// <summary>
		/// 合意単価分析ツール
		/// </summary>
		public const short 合意単価分析ツール = 65;

		/// <summary>
		/// 契約管理ツール
		/// </summary>
		public const short 契約管理ツール = 66;

		/// <summary>
		/// 金抜き設定ツール
		/// </summary>
		public const short 金抜き設定ツール = 67;

		/// <summary>
		/// 不要単価非表示ツール
		/// </summary>
		public const short 不要単価非表示ツール = 68;

		/// <summary>
		/// 積算書集約ツール
		/// </summary>
		public const short 積算書集約ツール = 69;

        /// <summary>
        /// 業務支援要求作成プロセス
        /// </summary>
        public const short 業務支援要求作成プロセス = 70;

        /// <summary>
        /// 時間指定設定ツール
        /// </summary>
        public const short 時間指定設定ツール = 71;

        /// <summary>
        /// 業務支援バックプロセス
        /// </summary>
        public const short 業務支援バックプロセス = 72;

        /// <summary>
        /// 障害単価転送プロセス
        /// </summary>
        public const short 障害単価転送プロセス = 73;

        /// <summary>
        /// 障害単価バックプロセス
        /// </summary>
        public const short 障害単価バックプロセス = 74;

        #endregion

        /// <summary>
        /// 指定したトレースログＩＤから該当するトレースログＩＤの名称を取得する。
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetName(short id)
		{
			short kikanId = 0;

			Type type = Type.GetType("TalveLio.Common.Const.Base.トレースログＩＤ");

			if (type == null)
			{
				throw new Exception("TalveLio.Common.Const.Base.トレースログＩＤが見つからない");
			}

			foreach (System.Reflection.FieldInfo fi in type.GetFields())
			{
				kikanId = (short)fi.GetValue(null);

				if (kikanId.Equals(id))
				{
					return fi.Name;
				}
			}

			return "";
		}
	}
}
