namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// システムで共通で使用する機能ＩＤ
    /// </summary>
    /// <remarks>
    /// 重複しないように付番すること。
    /// </remarks>
    public class システム共通機能ID
    {
        /// <summary>
        /// 雑品任意指定機能
        /// </summary>
        /// <remarks>
        /// 詳細：非公開データと同一利用者を指定することにより
        /// 雑品項目から多種の明細の参照ができる機能
        /// </remarks>
        public const short 雑品任意指定機能 = 2;

        /// <summary>
        /// 使用手引書印刷機能
        /// </summary>
        public const short 使用手引書印刷機能 = 3;

        /// <summary>
        /// 積算書新規画面の基準マスタ参照機能
        /// </summary>
        public const short 積算書新規画面の基準マスタ参照機能 = 4;

        /// <summary>
        /// 積算書選択_ローカル領域全表示機能
        /// </summary>
        public const short 積算書選択_ローカル領域全表示機能 = 6;

        /// <summary>
        /// 事業所及び事業の手入力機能
        /// </summary>
        public const short 事業所及び事業の手入力機能 = 7;

        /// <summary>特定拠点で独自のユーザマスタを管理する機能</summary>
        public const short 特定拠点で独自のユーザマスタを管理する機能 = 8;

        /// <summary>
        /// 明細金額切捨計算機能
        /// </summary>
        public const short 明細金額切捨計算機能 = 10;

        /// <summary>
        /// 案件番号連携機能
        /// </summary>
        public const short 案件番号連携機能 = 11;

        /// <summary>
        /// スライド方式切替機能
        /// </summary>
        [System.Obsolete]
        public const short スライド方式切替機能 = 12;

        /// <summary>
        /// 利用者制限機能
        /// </summary>
        public const short 利用者制限機能 = 15;

        /// <summary>
        /// 利用者制限管理者ユーザ機能
        /// </summary>
        public const short 利用者制限管理者ユーザ機能 = 16;

        /// <summary>
        /// 利用者制限自動登録機能
        /// </summary>
        public const short 利用者制限自動登録機能 = 17;

        /// <summary>
        /// 積算書アクセスログ出力機能
        /// </summary>
        public const short 積算書アクセスログ出力機能 = 18;

        /// <summary>
        /// 積算書セキュリティ機能
        /// </summary>
        public const short 積算書セキュリティ機能 = 19;

        /// <summary>
        /// 積算書セキュリティ制御機能
        /// </summary>
        public const short 積算書セキュリティ制御機能 = 20;

        /// <summary>
        /// 積算書セキュリティ制御機能_運用管理者非公開
        /// </summary>
        public const short 積算書セキュリティ制御機能_運用管理者非公開 = 50;

        /// <summary>
        /// 積算書選択画面の工事工種体系名表示機能
        /// </summary>
        public const short 積算書選択_工事工種体系名称表示 = 60;

        /// <summary>
        /// 積算書選択_絞り込み検索機能
        /// </summary>
        public const short 積算書選択_絞り込み検索機能 = 61;

        /// <summary>
        /// 外部データ出力処理_標準出力
        /// </summary>
        public const short 外部データ出力_標準出力 = 800;

        /// <summary>
        /// 外部データ出力処理_標準出力_Ver2形式
        /// </summary>
        public const short 外部データ出力_標準出力_Ver2形式 = 801;

        /// <summary>
        /// 外部データ出力処理_公表用資料作成連携
        /// </summary>
        public const short 外部データ出力_公表用資料作成連携 = 810;

        /// <summary>
        /// 外部データ出力処理_標準出力_Ver2その2形式
        /// </summary>
        public const short 外部データ出力_標準出力_Ver2その2形式 = 850;

        /// <summary>
        /// 外部データ出力処理_北海道公示用ツール連携
        /// </summary>
        public const short 外部データ出力_北海道公示用ツール連携 = 862;

        /// <summary>
        /// 外部データ出力処理_岩手県予定価格調書作成連携
        /// </summary>
        public const short 外部データ出力_岩手県予定価格調書作成連携 = 863;

        /// <summary>
        /// 外部データ出力処理_岩手県公表用資料作成連携
        /// </summary>
        public const short 外部データ出力_岩手県公表用資料作成連携 = 864;

        /// <summary>
        /// 外部データ出力処理_山形県積算書鏡作成連携
        /// </summary>
        public const short 外部データ出力_山形県積算書鏡作成連携 = 867;

        /// <summary>
        /// 外部データ出力処理_熊本県変更契約額計算機能連携
        /// </summary>
        public const short 外部データ出力_熊本県変更契約額計算機能連携 = 870;

        /// <summary>
        /// 外部データ出力処理_山梨県最低制限価格システム連携
        /// </summary>
        public const short 外部データ出力_山梨県最低制限価格システム連携 = 871;

        /// <summary>
        /// 外部データ出力処理_千葉県設計書審査決裁様式出力連携
        /// </summary>
        public const short 外部データ出力_千葉県設計書審査決裁様式出力連携 = 872;

        /// <summary>
        /// 積算書外部フォルダ_積算資料用
        /// </summary>
        public const short 積算書外部フォルダ_積算資料用 = 900;

        /// <summary>
        /// 積算書外部フォルダ_工事数量表用
        /// </summary>
        public const short 積算書外部フォルダ_工事数量表用 = 901;

        /// <summary>
        /// 積算書外部フォルダ_工事費内訳書雛形
        /// </summary>
        public const short 積算書外部フォルダ_工事費内訳書雛形 = 902;

        /// <summary>
        /// 積算書外部フォルダ_山梨ツール出力情報用
        /// </summary>
        public const short 積算書外部フォルダ_山梨ツール出力情報用 = 904;

        /// <summary>
        /// システム運用管理_１層を使用する
        /// </summary>
        public const short システム運用管理_１層を使用する = 21;

        /// <summary>
        /// システム運用管理_０層を使用する
        /// </summary>
        public const short システム運用管理_０層を使用する = 22;

        /// <summary>
        /// システム運用管理_契約事務システム連携
        /// </summary>
        public const short システム運用管理_契約事務システム連携 = 23;

        /// <summary>
        /// システム運用管理_受領適用で保存領域コピー
        /// </summary>
        public const short システム運用管理_受領適用で保存領域コピー = 24;

        /// <summary>
        /// システム運用管理_基準データ参考データを取込む
        /// </summary>
        public const short システム運用管理_基準データ参考データを取込む = 25;

        /// <summary>
        /// システム運用管理_補助版共通基礎単価の取り込み
        /// </summary>
        public const short システム運用管理_補助版共通基礎単価の取り込み = 26;

        /// <summary>
        /// システム運用管理_非公開データの取り込み参照
        /// </summary>
        public const short システム運用管理_非公開データの取り込み参照 = 28;

        /// <summary>
        /// システム運用管理_不要単価非表示無効化機能
        /// </summary>
        public const short システム運用管理_不要単価非表示無効化機能 = 29;

        /// <summary>
        /// システム運用管理_年度追加時に基礎単価コピー無効
        /// </summary>
        public const short システム運用管理_年度追加時に基礎単価コピー無効 = 30;

        /// <summary>
        /// システム運用管理_局センターモード
        /// </summary>
        public const short システム運用管理_局センターモード = 31;

        /// <summary>
        /// システム運用管理_技術事務所モード
        /// </summary>
        public const short システム運用管理_技術事務所モード = 32;

        /// <summary>
        /// システム運用管理_事業所モード
        /// </summary>
        public const short システム運用管理_事業所モード = 33;

        /// <summary>
        /// システム運用管理_ＡＲＩＣモード
        /// </summary>
        public const short システム運用管理_ＡＲＩＣモード = 34;

        /// <summary>
        /// システム運用管理_団体モード
        /// </summary>
        public const short システム運用管理_団体モード = 35;

        /// <summary>
        /// システム運用管理_団体事務所モード
        /// </summary>
        public const short システム運用管理_団体事務所モード = 36;

        /// <summary>
        /// システム運用管理_ＡＲＩＣ管理サーバモード
        /// </summary>
        public const short システム運用管理_ＡＲＩＣ管理サーバモード = 37;

        /// <summary>
        /// システム運用管理_積算データ管理サーバモード
        /// </summary>
        public const short システム運用管理_積算データ管理サーバモード = 38;

        /// <summary>
        /// エディタにおける他年度からのコピー可能機能
        /// </summary>
        public const short エディタ他年度間コピー機能 = 71;

        /// <summary>
        /// 積算書新規画面の単価期詳細指定機能
        /// </summary>
        public const short 積算書新規画面の単価期詳細指定機能 = 62;

        /// <summary>
        /// 施工単価選定項目有効条件設定機能
        /// </summary>
        public const short 施工単価選定項目有効条件設定機能 = 52;

        /// <summary>
        /// インストール管理ツールで、ARIC基準データ並び替え設定機能
        /// </summary>
        public const short 基準データ並び替え設定機能 = 53;

        /// <summary>
        /// 栃木県専用積算書セキュリティ機能
        /// </summary>
        public const short 栃木県積算書セキュリティ機能 = 54;
        
        /// <summary>
        /// 入札前金額非表示機能
        /// </summary>
        public const short 入札前金額非表示機能_運用者対象 = 55;

        /// <summary>
        /// 積算書選択画面地区名表示機能
        /// </summary>
        public const short 積算書選択画面地区名表示機能 = 57;

        /// <summary>エディタ外部出力機能</summary>
        /// <remarks>
        /// 工事工種体系、積算体系、明細ブロックの外部出力
        /// </remarks>
        public const short エディタ外部出力機能 = 76;

        /// <summary>エディタ外部入力機能</summary>
        /// <remarks>
        /// 工事工種体系、積算体系、明細ブロックの外部入力
        /// </remarks>
        public const short エディタ外部入力機能 = 77;

        /// <summary>エディタ外部入力登録情報クリア回避機能</summary>
        /// <remarks>
        /// 工事工種体系、積算体系、明細ブロックの外部入力
        /// </remarks>
        public const short エディタ外部入力登録情報クリア回避機能 = 78;
        
        /// <summary>間接費計上明細明示機能</summary>
        public const short 間接費計上明細明示機能 = 79;

        /// <summary>総価契約合意方式積算機能</summary>
        public const short 総価契約合意方式積算機能 = 80;

        /// <summary>LGWAN接続可機能</summary>
        public const short LGWAN接続機能 = 81;

        /// <summary>LGWANデータ更新機能</summary>
        public const short LGWANデータ更新機能 = 82;

        /// <summary>外部連携ツール実行機能</summary>
        public const short NNStation連携 = 87;
    }
}
