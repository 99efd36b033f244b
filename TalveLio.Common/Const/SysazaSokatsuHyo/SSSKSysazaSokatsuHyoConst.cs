namespace TalveLio.Common.Const.SysazaSokatsuHyo
{
    /// <summary>
    /// 一般管理費調整フラグ
    /// </summary>
    public static class 一般管理費調整フラグ
    {
        /// <summary>
        /// 一般管理費調整なし
        /// </summary>
        public const int 一般管理費調整なし = 0;

        /// <summary>
        /// 一般管理費調整あり
        /// </summary>
        public const int 一般管理費調整あり = -1;

    }
    /// <summary>
    /// 体系バージョンアップ要フラグ
    /// </summary>
    public static class 体系バージョンアップ要フラグ
    {
        /// <summary>
        /// バージョンアップ必要なし
        /// </summary>
        public const int バージョンアップ必要なし = 0;

        /// <summary>
        /// バージョンアップ必要
        /// </summary>
        public const int バージョンアップが必要 = -1;

    }
    /// <summary>
    /// 体系バージョンチェック実行フラグ
    /// </summary>
    public static class 体系バージョンチェック実行フラグ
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
    /// 体系バージョンチェック済みフラグ
    /// </summary>
    public static class 体系バージョンチェック済みフラグ
    {
        /// <summary>
        /// バージョンチェック未処理
        /// </summary>
        public const int バージョンチェック未処理 = 0;

        /// <summary>
        /// バージョンチェック済み
        /// </summary>
        public const int バージョンチェック済み = -1;

    }
    /// <summary>
    /// 保証費設定フラグ
    /// </summary>
    public static class 保証費設定フラグ
    {
        /// <summary>
        /// 保証費計算なし
        /// </summary>
        public const int 保証費計算なし = 0;

        /// <summary>
        /// 保証費計算あり
        /// </summary>
        public const int 保証費計算あり = -1;

    }
    /// <summary>
    /// 合併フラグ
    /// </summary>
    public static class 合併フラグ
    {
        /// <summary>
        /// 未合併
        /// </summary>
        public const int 未合併 = 0;

        /// <summary>
        /// 合併済み
        /// </summary>
        public const int 合併済み = -1;

    }
    /// <summary>
    /// 合併採用工種区分
    /// </summary>
    public static class 合併採用工種区分
    {
        /// <summary>
        /// 当該積算書
        /// </summary>
        public const int 当該積算書 = 0;

        /// <summary>
        /// 既契約積算書
        /// </summary>
        public const int 既契約積算書 = 1;

    }
    /// <summary>
    /// 合算エラーフラグ
    /// </summary>
    public static class 合算エラーフラグ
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
    /// 合算フラグ
    /// </summary>
    public static class 合算フラグ
    {
        /// <summary>
        /// 未合算
        /// </summary>
        public const int 未合算 = 0;

        /// <summary>
        /// 合算済み
        /// </summary>
        public const int 合算済み = -1;

    }
    /// <summary>
    /// 合算主工種フラグ
    /// </summary>
    public static class 合算主工種フラグ
    {
        /// <summary>
        /// 主工種以外
        /// </summary>
        public const int 主工種以外 = 0;

        /// <summary>
        /// 主工種
        /// </summary>
        public const int 主工種 = -1;

    }
    /// <summary>
    /// 合算再計算フラグ
    /// </summary>
    public static class 合算再計算フラグ
    {
        /// <summary>
        /// 計算必要なし
        /// </summary>
        public const int 計算必要なし = 0;

        /// <summary>
        /// 計算要
        /// </summary>
        public const int 計算要 = -1;

    }
    /// <summary>
    /// 合算区分
    /// </summary>
    public static class 合算区分
    {
        /// <summary>
        /// 未合算
        /// </summary>
        public const int 未合算 = 0;

        /// <summary>
        /// 合算済み・全体工事
        /// </summary>
        public const int 合算済み_全体工事 = 1;

        /// <summary>
        /// 合算済み・主工事
        /// </summary>
        public const int 合算済み_主工事 = 2;

        /// <summary>
        /// 合算済み・同時発注工事
        /// </summary>
        public const int 合算済み_同時発注工事 = 3;

        /// <summary>
        /// 合算済み・手入力工事
        /// </summary>
        public const int 合算済み手入力工事 = 4;

    }
    /// <summary>
    /// 工事別工事内容エラーフラグ
    /// </summary>
    public static class 工事別工事内容エラーフラグ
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
    /// 既契約採用工種選択判定フラグ
    /// </summary>
    public static class 既契約採用工種選択判定フラグ
    {
        /// <summary>
        /// 選択不可能
        /// </summary>
        public const int 選択不可能 = 0;

        /// <summary>
        /// 選択可能
        /// </summary>
        public const int 選択可能 = -1;

    }
    /// <summary>
    /// 物価上昇率チェックフラグ
    /// </summary>
    public static class 物価上昇率チェックフラグ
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
    /// 率設定フラグ
    /// </summary>
    public static class 率設定フラグ
    {
        /// <summary>
        /// 率手入力なし
        /// </summary>
        public const int 率手入力なし = 0;

        /// <summary>
        /// 率手入力あり
        /// </summary>
        public const int 率手入力あり = -1;

    }
}
