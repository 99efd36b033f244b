/*
 * Displays the tool's name, version and icon in a fixed-size dialog, and can start the Windows
 * System Information program. The constructor stores the execution mode, and only Load reads it.
 * Load chooses the bidder or orderer icon from the mode and rebuilds the version label from
 * Constant.verNum. A label's Paint handler draws a separator line. The system-info button finds
 * MSINFO32 through HKEY_LOCAL_MACHINE registry keys before starting it. Every handler logs on
 * entry and turns any exception into a logged error and a message box.
 */
using System;
using TalveLio.Common.Exceptions;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Win32;
using System.IO;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon;

namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit
{
    /// <summary>
    /// 工事費内訳書バージョン画面
    /// </summary>
    public partial class KoujihiUchiwakeEditVersionForm : DevExpress.XtraEditors.XtraForm
    {
        #region 定数
        /// <summary>
        /// This key is checked first. If it exists, its Path value is used unchanged as the full
        /// executable path, with nothing added and no existence check.
        /// </summary>
        private const string REGI_PATH_2000 = @"SOFTWARE\Microsoft\Shared Tools\MSINFO"; // 2000/XP
        /// <summary>
        /// This key is opened only when the first key is missing. Its MSINFO value is treated as a
        /// folder, and REGI_EXE is appended to it.
        /// </summary>
        private const string REGI_PATH_95 = @"SOFTWARE\Microsoft\Shared Tools Location"; // 95/98/Me/NT
        private const string REGI_VALUE_2000 = @"Path"; // 2000/XP
        private const string REGI_VALUE_95 = @"MSINFO"; // 95/98/Me/NT
        /// <summary>
        /// It begins with a backslash so it joins straight onto the folder value from the fallback
        /// key.
        /// </summary>
        private const string REGI_EXE = @"\MSINFO32.EXE";
        #endregion

        #region インスタンス変数
        protected readonly LogService mログサービス = LogService.GetInstance();
        #endregion

        #region プロパティ
        /// <summary>
        /// It starts as 発注者 and is replaced by the constructor argument. Load compares it only with
        /// 応札者, so any other value shows the orderer icon.
        /// </summary>
        private 工事費内訳書実行モード m工事費内訳書実行モード = 工事費内訳書実行モード.発注者;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 工事費内訳書バージョン画面コンストラクタ
        /// </summary>
        /// <param name="mode">工事費内訳書実行モード</param>
        public KoujihiUchiwakeEditVersionForm(工事費内訳書実行モード mode)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                // Storing the mode after InitializeComponent does no harm, because nothing reads
                // it until Load.
                this.InitializeComponent();

                // 実行モード取得
                this.m工事費内訳書実行モード = mode;
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, "工事費内訳書ツールバージョン画面の起動でエラーが発生しました。");
                // A failure during construction is rethrown as MainException, not shown in a
                // message box, so the caller decides what happens.
                throw new MainException(ex.Message, ex);

            }
        }
        #endregion

        #region イベント処理
        /// <summary>
        /// Draws a black line across the label's full width at half its height. At the designer
        /// size of 370x14 it runs from (0,7) to (370,7). Integer division rounds odd heights down,
        /// so a height of 15 also gives y = 7.
        /// </summary>
        private void labelControl4_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                // 横線描画
                e.Graphics.DrawLine(Pens.Black, new Point(0, this.labelControl4.Height / 2), new Point(this.labelControl4.Width, this.labelControl4.Height / 2));

            }
            catch (Exception ex)
            {
                // ログ出力
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                DevExpress.XtraEditors.XtraMessageBox.Show("横線描画イベント処理でエラーが発生しました。", "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Replaces the designer's fixed texts at runtime, so the version shown comes from
        /// Constant.verNum. The designer's icon is also swapped for one chosen by mode.
        /// </summary>
        private void KoujihiUchiwakeEditVersionForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                // プログラム名設定
                this.labelTitle.Text = "工事費内訳書作成ツール";
                // バージョン設定
                this.labelVersion.Text = "ﾊﾞｰｼﾞｮﾝ " + Constant.verNum;

                // 実行モード判定
                if (this.m工事費内訳書実行モード == 工事費内訳書実行モード.応札者)
                {
                    this.pictureEdit1.EditValue = KoujihiUchiwakeEdit.Properties.Resources._701_工事費内訳書作成ツール応札者用;
                }
                else
                {
                    this.pictureEdit1.EditValue = KoujihiUchiwakeEdit.Properties.Resources._701_工事費内訳書作成ツール発注者用;
                }

            }
            catch (Exception ex)
            {
                // ログ出力
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                DevExpress.XtraEditors.XtraMessageBox.Show("「工事費内訳書ツールバージョン画面」フォームロードイベント処理でエラーが発生しました。", "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        private void sButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                // フォームを閉じる
                this.Close();

            }
            catch (Exception ex)
            {
                // ログ出力
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                DevExpress.XtraEditors.XtraMessageBox.Show("「ＯＫ」ボタンクリックイベント処理でエラーが発生しました。", "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// sExePath uses the empty string to mean "not available". It stays or becomes empty when
        /// neither key exists, when the first key has no Path value, or when the built fallback
        /// path is not an existing file. In any of these cases a message box is shown instead of
        /// starting a process.
        /// </summary>
        private void sButtonSysInfo_Click(object sender, EventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                string sExePath = string.Empty;
                // When this key exists, the fallback key is never tried, even if its Path value is
                // missing.
                RegistryKey rKey = Registry.LocalMachine.OpenSubKey(KoujihiUchiwakeEditVersionForm.REGI_PATH_2000);
                object oValue = null;
                //System情報が入っているか
                if (rKey != null)
                {
                    oValue = rKey.GetValue(KoujihiUchiwakeEditVersionForm.REGI_VALUE_2000);
                    if (oValue != null)
                    {
                        sExePath = oValue.ToString();
                    }
                    rKey.Close();
                }
                else
                {  
                    rKey = Registry.LocalMachine.OpenSubKey(KoujihiUchiwakeEditVersionForm.REGI_PATH_95);
                    if (rKey != null)
                    {  
                        oValue = rKey.GetValue(KoujihiUchiwakeEditVersionForm.REGI_VALUE_95);
                        if (oValue != null)
                        {
                            sExePath = oValue.ToString();
                        }

                        rKey.Close();

                        // This is appended even when the MSINFO value is missing, which leaves
                        // just \MSINFO32.EXE for the File.Exists check to decide. For a folder
                        // value X, the result is X\MSINFO32.EXE.
                        sExePath += KoujihiUchiwakeEditVersionForm.REGI_EXE;

                        if (!File.Exists(sExePath))
                        {
                            sExePath = string.Empty;
                        }
                    } 
                    else 
                    {
                        sExePath = string.Empty;
                    }
                }

                // システム情報が起動できるかどうか
                if (sExePath != string.Empty)
                {
                    // システム情報起動
                    Process.Start(sExePath);
                }
                else
                {
                    // エラーメッセージ表示
                    DevExpress.XtraEditors.XtraMessageBox.Show("現時点ではシステム情報を使用できません。", "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
           }
            catch (Exception ex)
            {
                // ログ出力
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                DevExpress.XtraEditors.XtraMessageBox.Show("「システム情報」ボタンクリックイベント処理でエラーが発生しました。", "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }
        #endregion

    }
}
