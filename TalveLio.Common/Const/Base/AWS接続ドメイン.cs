namespace TalveLio.Common.Const.Base
{
    /// <summary>
    /// AWS接続ドメインの値を保持するクラス
    /// </summary>
    public class AWS接続ドメイン
    {
        /// <summary>
        /// 国営版運用環境
        /// </summary>
        public const int 運用環境 = 0;

        /// <summary>
        /// 国営版開発環境
        /// </summary>
        public const int 開発環境 = 1;

        /// <summary>
        /// 国営版テスト環境
        /// </summary>
        public const int テスト環境 = 2;

        /// <summary>
        /// 補助版運用環境
        /// </summary>
        public const int 運用環境_補助版 = 10;

        /// <summary>
        /// 補助版テスト環境
        /// </summary>
        public const int テスト環境_補助版 = 11;

        /// <summary>
        /// 補助版 運用環境[LGWAN]
        /// </summary>
        public const int 運用環境LGWAN_補助版 = 12;

        /// <summary>
        /// 補助版 運用環境[LGWAN(検証用)]
        /// </summary>
        public const int 運用環境LGWAN_REV_補助版 = 13;

        /// <summary>
        /// 国営版 開発環境 （ローカル接続）
        /// </summary>
        public const int 開発環境L = 9;


        /// <summary>
        /// 指定したＩＤから名称を取得する
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetName(int id)
        {
            // ドメインの名称リスト
            switch (id)
            {
                // 国営版
                case 運用環境: // 0
                    return "国営版 運用環境";

                case 開発環境: // 1
                    return "国営版 開発環境";

                case テスト環境: // 2
                    return "国営版 テスト環境";

                // 補助版
                case 運用環境_補助版: // 10
                    return "補助版 運用環境[Internet]";

                case テスト環境_補助版: // 11
                    return "補助版 テスト環境";

                case 運用環境LGWAN_補助版: // 12
                    return "補助版 運用環境[LGWAN]";

                case 運用環境LGWAN_REV_補助版: //13  補助版 運用環境[LGWAN(REV)]
                    return "補助版 運用環境[LGWAN(検証用)]";

                //ローカル
                case 開発環境L: // 9
                    // 開発環境L is 9, between 国営版 (0–2) and 補助版 (10–13). Reusing 9 for a new constant
                    // would fail to compile as a duplicate case label.
                    return "国営版 開発環境（ローカル接続）";

                default:
                    // Any unknown id, including negatives, gets the same name as 開発環境 (1).
                    // ConnectionSetup.GetUrl also sends unknown ids to domain_dev, so the name
                    // shown and the URL used agree.
                    return "国営版 開発環境";
            }
        }
    }

}
