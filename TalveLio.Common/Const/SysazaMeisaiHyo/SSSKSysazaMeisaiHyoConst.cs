namespace TalveLio.Common.Const.SysazaMeisaiHyo
{
    /// <summary>
    /// ０円単価フラグ
    /// </summary>
    public static class _０円単価フラグ
    {
        /// <summary>
        /// エラーなし
        /// </summary>
        public const int エラーなし = 0;

        /// <summary>
        /// エラーあり
        /// </summary>
        public const int エラーあり = -1;

    }
    /// <summary>
    /// ０円扱いフラグ
    /// </summary>
    public static class _０円扱いフラグ
    {
        /// <summary>
        /// ０円扱い
        /// </summary>
        public const int _０円扱い = -1;

        /// <summary>
        /// ０円扱いでない
        /// </summary>
        public const int _０円扱いでない = 0;

    }
    /// <summary>
    /// ０数量フラグ
    /// </summary>
    public static class _０数量フラグ
    {
        /// <summary>
        /// エラーなし
        /// </summary>
        public const int エラーなし = 0;

        /// <summary>
        /// エラーあり
        /// </summary>
        public const int エラーあり = -1;

    }
    /// <summary>
    /// アップ完了フラグ
    /// </summary>
    public static class アップ完了フラグ
    {
        /// <summary>
        /// アップ対象外
        /// </summary>
        public const int アップ対象外 = 0;

        /// <summary>
        /// アップ完了
        /// </summary>
        public const int アップ完了 = -1;

    }
    /// <summary>
    /// アップ後廃止フラグ
    /// </summary>
    public static class アップ後廃止フラグ
    {
        /// <summary>
        /// 適用状態
        /// </summary>
        public const int 適用状態 = 0;

        /// <summary>
        /// アップ後廃止状態
        /// </summary>
        public const int アップ後廃止状態 = -1;

    }
    /// <summary>
    /// コピーフラグ
    /// </summary>
    public static class コピーフラグ
    {
        /// <summary>
        /// オリジナル明細・単価
        /// </summary>
        public const int オリジナル明細_単価 = 0;

        /// <summary>
        /// コピー明細・単価
        /// </summary>
        public const int コピー明細_単価 = -1;

    }
    /// <summary>
    /// シミュレーションモード
    /// </summary>
    public static class シミュレーションモード
    {
        /// <summary>
        /// シミュレーションモード
        /// </summary>
        public const int _シミュレーションモード = 0;

        /// <summary>
        /// 通常
        /// </summary>
        public const int 通常 = -1;

        /// <summary>
        /// 明細ブロックシミュレーションモード
        /// </summary>
        public const int 明細ブロックシミュレーションモード = 1;

    }
    /// <summary>
    /// セル単価種別
    /// </summary>
    public static class セル単価種別
    {
        /// <summary>
        /// 種別なし
        /// </summary>
        public const int 種別なし = 0;

        /// <summary>
        /// 明細ブロック
        /// </summary>
        public const int 明細ブロック = 1;

        /// <summary>
        /// 地域資材単価
        /// </summary>
        public const int 地域資材単価 = 2;

        /// <summary>
        /// 地区資材単価
        /// </summary>
        public const int 地区資材単価 = 3;

        /// <summary>
        /// 労務単価
        /// </summary>
        public const int 労務単価 = 4;

        /// <summary>
        /// 機械器具賃料
        /// </summary>
        public const int 機械器具賃料 = 5;

        /// <summary>
        /// 市場単価
        /// </summary>
        public const int 市場単価 = 6;

        /// <summary>
        /// 機械器具損料
        /// </summary>
        public const int 機械器具損料 = 7;

        /// <summary>
        /// 仮設材賃料
        /// </summary>
        public const int 仮設材賃料 = 8;

        /// <summary>
        /// 仮設材損料
        /// </summary>
        public const int 仮設材損料 = 9;

        /// <summary>
        /// 施設機械資材単価
        /// </summary>
        public const int 施設機械資材単価 = 10;

        /// <summary>
        /// 施工単価
        /// </summary>
        public const int 施工単価 = 11;

        /// <summary>
        /// 未成単価
        /// </summary>
        public const int 未成単価 = 12;

        /// <summary>
        /// 特別単価
        /// </summary>
        public const int 特別単価 = 13;

        /// <summary>
        /// 子特別単価
        /// </summary>
        public const int 子特別単価 = 14;

        /// <summary>
        /// 特殊コード
        /// </summary>
        public const int 特殊コード = 15;

    }
    /// <summary>
    /// ツリー更新フラグ
    /// </summary>
    public static class ツリー更新フラグ
    {
        /// <summary>
        /// 再描画の必要なし
        /// </summary>
        public const int 再描画の必要なし = 0;

        /// <summary>
        /// 開始指定行のみ再描画
        /// </summary>
        public const int 開始指定行のみ再描画 = 1;

        /// <summary>
        /// 開始行以降全て再描画
        /// </summary>
        public const int 開始行以降全て再描画 = 2;

    }
    /// <summary>
    /// バージョンアップ対象フラグ
    /// </summary>
    public static class バージョンアップ対象フラグ
    {
        /// <summary>
        /// 非対象
        /// </summary>
        public const int 非対象 = 0;

        /// <summary>
        /// 対象
        /// </summary>
        public const int 対象 = -1;

    }
    /// <summary>
    /// バージョンアップ未確認フラグ
    /// </summary>
    public static class バージョンアップ未確認フラグ
    {
        /// <summary>
        /// 確認済み
        /// </summary>
        public const int 確認済み = 0;

        /// <summary>
        /// 未確認
        /// </summary>
        public const int 未確認 = -1;

    }
    /// <summary>
    /// レベル条件相違フラグ
    /// </summary>
    public static class レベル条件相違フラグ
    {
        /// <summary>
        /// 相違なし
        /// </summary>
        public const int 相違なし = 0;

        /// <summary>
        /// 相違あり
        /// </summary>
        public const int 相違あり = -1;

    }
    /// <summary>
    /// 共通単価算定完了フラグ
    /// </summary>
    public static class 共通単価算定完了フラグ
    {
        /// <summary>
        /// 未完了
        /// </summary>
        public const int 未完了 = 0;

        /// <summary>
        /// 完了
        /// </summary>
        public const int 完了 = -1;

    }
    /// <summary>
    /// 共通単価置換えエラーフラグ
    /// </summary>
    public static class 共通単価置換えエラーフラグ
    {
        /// <summary>
        /// 未作成
        /// </summary>
        public const int 未作成 = 0;

        /// <summary>
        /// 作成
        /// </summary>
        public const int 作成 = -1;

    }
    /// <summary>
    /// 再計算フラグ
    /// </summary>
    public static class 再計算フラグ
    {
        /// <summary>
        /// 計算不要
        /// </summary>
        public const int 計算不要 = 0;

        /// <summary>
        /// 計算要
        /// </summary>
        public const int 計算要 = -1;

    }
    /// <summary>
    /// 出来高数量入力済み区分
    /// </summary>
    public static class 出来高数量入力済み区分
    {
        /// <summary>
        /// 未入力
        /// </summary>
        public const int 未入力 = 0;

        /// <summary>
        /// 入力済み・今回積算で初めて入力
        /// </summary>
        public const int 入力済み_今回積算で初めて入力 = 1;

        /// <summary>
        /// 入力済み・前回積算以前で入力
        /// </summary>
        public const int 入力済み_前回積算以前で入力 = 2;

    }
    /// <summary>
    /// 出来高積算数量入力指定区分
    /// </summary>
    public static class 出来高積算数量入力指定区分
    {
        /// <summary>
        /// Ｂ３レベル
        /// </summary>
        public const int B3レベル = 0;

        /// <summary>
        /// Ｃ１レベル（今回積算対象）
        /// </summary>
        public const int C1レベル = 1;

    }
    /// <summary>
    /// 切り捨てフラグ
    /// </summary>
    public static class 切り捨てフラグ
    {
        /// <summary>
        /// 切り捨てを行わない
        /// </summary>
        public const int 切り捨てを行わない = 0;

        /// <summary>
        /// 切り捨てを行う
        /// </summary>
        public const int 切り捨てを行う = -1;

    }
    /// <summary>
    /// 前回積算行フラグ
    /// </summary>
    public static class 前回積算行フラグ
    {
        /// <summary>
        /// 今回積算作成行
        /// </summary>
        public const int 今回積算作成行 = 0;

        /// <summary>
        /// 前回以前積算作成行
        /// </summary>
        public const int 前回以前積算作成行 = -1;

    }
    /// <summary>
    /// 単価コード未設定フラグ
    /// </summary>
    public static class 単価コード未設定フラグ
    {
        /// <summary>
        /// 設定済み
        /// </summary>
        public const int 設定済み = 0;

        /// <summary>
        /// 未設定
        /// </summary>
        public const int 未設定 = -1;

    }
    /// <summary>
    /// 単価不整合フラグ
    /// </summary>
    public static class 単価不整合フラグ
    {
        /// <summary>
        /// 不整合なし
        /// </summary>
        public const int 不整合なし = 0;

        /// <summary>
        /// 不整合あり
        /// </summary>
        public const int 不整合あり = -1;

    }
    /// <summary>
    /// 単価未算定フラグ
    /// </summary>
    public static class 単価未算定フラグ
    {
        /// <summary>
        /// エラーなし
        /// </summary>
        public const int エラーなし = 0;

        /// <summary>
        /// エラーあり
        /// </summary>
        public const int エラーあり = -1;

    }
    /// <summary>
    /// 単価番号採番要フラグ
    /// </summary>
    public static class 単価番号採番要フラグ
    {
        /// <summary>
        /// 必要なし・単価番号採番済み
        /// </summary>
        public const int 必要なし_単価番号採番済み = 0;

        /// <summary>
        /// 必要あり
        /// </summary>
        public const int 必要あり = -1;

    }
    /// <summary>
    /// 工事内容０数量フラグ
    /// </summary>
    public static class 工事内容０数量フラグ
    {
        /// <summary>
        /// エラーなし
        /// </summary>
        public const int エラーなし = 0;

        /// <summary>
        /// エラーあり
        /// </summary>
        public const int エラーあり = -1;

    }
    /// <summary>
    /// 廃止単価フラグ
    /// </summary>
    public static class 廃止単価フラグ
    {
        /// <summary>
        /// エラーなし
        /// </summary>
        public const int エラーなし = 0;

        /// <summary>
        /// エラーあり
        /// </summary>
        public const int エラーあり = -1;

    }
    /// <summary>
    /// 折り畳みフラグ
    /// </summary>
    public static class 折り畳みフラグ
    {
        /// <summary>
        /// 表示
        /// </summary>
        public const int 表示 = 0;

        /// <summary>
        /// 折り畳み（自レベル以下を非表示）
        /// </summary>
        public const int 自レベル以下を非表示 = -1;

    }
    /// <summary>
    /// 数量一式フラグ
    /// </summary>
    public static class 数量一式フラグ
    {
        /// <summary>
        /// しない
        /// </summary>
        public const int しない = 0;

        /// <summary>
        /// する
        /// </summary>
        public const int する = -1;

    }
    /// <summary>
    /// 施工条件単価未入力フラグ
    /// </summary>
    public static class 施工条件単価未入力フラグ
    {
        /// <summary>
        /// エラーなし
        /// </summary>
        public const int エラーなし = 0;

        /// <summary>
        /// エラーあり
        /// </summary>
        public const int エラーあり = -1;

    }
    /// <summary>
    /// 明細チェックモード
    /// </summary>
    public static class 明細チェックモード
    {
        /// <summary>
        /// 構造エラーチェック
        /// </summary>
        public const int 構造エラーチェック = 1;

        /// <summary>
        /// ０円単価チェック
        /// </summary>
        public const int _０円単価チェック = 2;

        /// <summary>
        /// ０数量エラーチェック
        /// </summary>
        public const int _０数量エラーチェック = 3;

        /// <summary>
        /// 単価未算定チェック
        /// </summary>
        public const int 単価未算定チェック = 4;

        /// <summary>
        /// 単価不整合チェック
        /// </summary>
        public const int 単価不整合チェック = 5;

        /// <summary>
        /// 明細別工事内容チェック
        /// </summary>
        public const int 明細別工事内容チェック = 6;

        /// <summary>
        /// 廃止チェック
        /// </summary>
        public const int 廃止チェック = 7;

        /// <summary>
        /// 体系バージョンエラーチェック
        /// </summary>
        public const int 体系バージョンエラーチェック = 8;

        /// <summary>
        /// 歩掛バージョンエラーチェック
        /// </summary>
        public const int 歩掛バージョンエラーチェック = 9;

        /// <summary>
        /// 体系バージョンアップ
        /// </summary>
        public const int 体系バージョンアップ = 10;

        /// <summary>
        /// 歩掛バージョンアップ
        /// </summary>
        public const int 歩掛バージョンアップ = 11;

        /// <summary>
        /// 工事別工事内容チェック
        /// </summary>
        public const int 工事別工事内容チェック = 12;

        /// <summary>
        /// 施工単価未入力チェック
        /// </summary>
        public const int 施工単価未入力チェック = 13;

    }
    /// <summary>
    /// 明細ブロック制約更新フラグ
    /// </summary>
    public static class 明細ブロック制約更新フラグ
    {
        /// <summary>
        /// 未更新
        /// </summary>
        public const int 未更新 = 0;

        /// <summary>
        /// 更新済
        /// </summary>
        public const int 更新済 = 1;

    }
    /// <summary>
    /// 明細ブロック条件無効フラグ
    /// </summary>
    public static class 明細ブロック条件無効フラグ
    {
        /// <summary>
        /// 有効
        /// </summary>
        public const int 有効 = 0;

        /// <summary>
        /// 無効
        /// </summary>
        public const int 無効 = -1;

    }
    /// <summary>
    /// 明細伸張モード
    /// </summary>
    public static class 明細伸張モード
    {
        /// <summary>
        /// 通常
        /// </summary>
        public const int 通常 = 0;

        /// <summary>
        /// 伸張
        /// </summary>
        public const int 伸張 = 1;

    }
    /// <summary>
    /// 明細入力モード
    /// </summary>
    public static class 明細入力モード
    {
        /// <summary>
        /// 通常
        /// </summary>
        public const int 通常 = 0;

        /// <summary>
        /// レベル条件設定モード
        /// </summary>
        public const int レベル条件設定モード = 1;

        /// <summary>
        /// 工事数量表設定モード
        /// </summary>
        public const int 工事数量表設定モード = 2;

        /// <summary>
        /// 複数行コピーモード
        /// </summary>
        public const int 複数行コピーモード = 3;


    }
    /// <summary>
    /// 明細行モード
    /// </summary>
    public static class 明細行モード
    {
        /// <summary>
        /// 1行モード
        /// </summary>
        public const int _１行モード = 0;
        /// <summary>
        /// 2行モード
        /// </summary>
        public const int _２行モード = 1;
        /// <summary>
        /// 3行モード
        /// </summary>
        public const int _３行モード = 2;
        /// <summary>
        /// 4行モード
        /// </summary>
        public const int _４行モード = 3;

    }
    /// <summary>
    /// 条件不整合フラグ
    /// </summary>
    public static class 条件不整合フラグ
    {
        /// <summary>
        /// 整合
        /// </summary>
        public const int 整合 = 0;

        /// <summary>
        /// 不整合
        /// </summary>
        public const int 不整合 = -1;

    }
    /// <summary>
    /// 検索モード
    /// </summary>
    public static class 検索モード
    {
        /// <summary>
        /// 通常
        /// </summary>
        public const int 通常 = 0;

        /// <summary>
        /// 検索モード
        /// </summary>
        public const int 検索 = 1;

    }
    /// <summary>
    /// 検索対象フラグ
    /// </summary>
    public static class 検索対象フラグ
    {
        /// <summary>
        /// 非該当行
        /// </summary>
        public const int 非該当行 = 0;

        /// <summary>
        /// 該当行
        /// </summary>
        public const int 該当行 = -1;

    }
    /// <summary>
    /// 構造エラーフラグ
    /// </summary>
    public static class 構造エラーフラグ
    {
        /// <summary>
        /// 構造エラーなし
        /// </summary>
        public const int 構造エラーなし = 0;

        /// <summary>
        /// 構造エラーあり
        /// </summary>
        public const int 構造エラーあり = -1;

    }
    /// <summary>
    /// 歩掛バージョンアップ要フラグ
    /// </summary>
    public static class 歩掛バージョンアップ要フラグ
    {
        /// <summary>
        /// エラーなし
        /// </summary>
        public const int エラーなし = 0;

        /// <summary>
        /// エラーあり
        /// </summary>
        public const int エラーあり = -1;

    }
    /// <summary>
    /// 歩掛バージョンチェック済みフラグ
    /// </summary>
    public static class 歩掛バージョンチェック済みフラグ
    {
        /// <summary>
        /// 未実行
        /// </summary>
        public const int 未実行 = 0;

        /// <summary>
        /// 実行済み
        /// </summary>
        public const int 実行済み = -1;

    }
    /// <summary>
    /// 無効フラグ
    /// </summary>
    public static class 無効フラグ
    {
        /// <summary>
        /// 有効
        /// </summary>
        public const int 有効 = 0;

        /// <summary>
        /// 無効
        /// </summary>
        public const int 無効 = -1;

    }
    /// <summary>
    /// 無効明細表示モード
    /// </summary>
    public static class 無効明細表示モード
    {
        /// <summary>
        /// 無効明細を表示しない
        /// </summary>
        public const int 無効明細を表示しない = 0;

        /// <summary>
        /// 無効明細を表示する
        /// </summary>
        public const int 無効明細を表示する = -1;

    }
    /// <summary>
    /// 補助・非補助表示モード
    /// </summary>
    public static class 補助_非補助表示モード
    {
        /// <summary>
        /// 全体モード
        /// </summary>
        public const int 全体モード = 0;

        /// <summary>
        /// 補助モード
        /// </summary>
        public const int 補助モード = 1;

        /// <summary>
        /// 非補助モード
        /// </summary>
        public const int 非補助モード = 2;

        /// <summary>
        /// 一般管理費調整前モード
        /// </summary>
        public const int 一般管理費調整前モード = 3;

    }
    /// <summary>
    /// 補助・非補助識別指定
    /// </summary>
    public static class 補助_非補助識別指定
    {
        /// <summary>
        /// 補助
        /// </summary>
        public const int 補助 = 0;

        /// <summary>
        /// 非補助
        /// </summary>
        public const int 非補助 = 1;

    }
    /// <summary>
    /// 補助文契約連動フラグ
    /// </summary>
    public static class 補助文契約連動フラグ
    {
        /// <summary>
        /// 連動なし
        /// </summary>
        public const int 連動なし = 0;

        /// <summary>
        /// 連動する
        /// </summary>
        public const int 連動する = -1;

    }
    /// <summary>
    /// 規格印刷フラグ
    /// </summary>
    public static class 規格印刷フラグ
    {
        /// <summary>
        /// しない
        /// </summary>
        public const int しない = 0;

        /// <summary>
        /// する
        /// </summary>
        public const int する = -1;

    }
    /// <summary>
    /// ＯＫ／キャンセルフラグ
    /// </summary>
    public static class ＯＫ_キャンセルフラグ
    {
        /// <summary>
        /// キャンセル
        /// </summary>
        public const int キャンセル = 0;

        /// <summary>
        /// ＯＫ
        /// </summary>
        public const int ＯＫ = -1;

    }

}
