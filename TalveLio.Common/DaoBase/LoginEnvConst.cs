/*
 * Holds a file name in a private static field behind a settable static property. It starts as
 * "LoginBach.dat", and any assignment to BatLogFile changes the value that every later reader in
 * the process sees.
 */
using TalveLio.Common.Util;
using TalveLio.Common.Exceptions;
using TalveLio.Common.DaoAdapter;
using TalveLio.Common.Logging;
using TalveLio.Common.Const;

namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// 取込抽出処理の定数クラス
    /// クラス概要: 履歴ファイルの出力名定義
    /// </summary>
    public class LoginEnvConst
    {
        /// <summary>
        /// 起動時間取込エラー発生時ファイル
        /// </summary>
        private static string mBatLogFile = "LoginBach.dat";
        /// <summary>
        /// 起動時間取込エラー発生時ファイルプロパティ
        /// </summary>
        public static string BatLogFile
        {
            set
            {
                mBatLogFile = value;
            }
            get
            {
                return mBatLogFile;
            }
        }


    }
}
