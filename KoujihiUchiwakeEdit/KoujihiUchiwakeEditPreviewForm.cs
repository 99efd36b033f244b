/*
 * Shows a print image of a 工事費内訳書 XML file in an embedded web browser and lets the user print it.
 * The constructor only stores the XML path and a 積み上げ flag. On Load the flag picks which
 * stylesheet KoujihiUchiwakeXMLUtil builds for that path, and then the browser is pointed at the
 * file. The print and page-setup buttons hand off to the browser's own dialogs. On FormClosed the
 * generated stylesheet and the XML file itself are both deleted, so the file given to the
 * constructor is used up by this form.
 */
using System;
using TalveLio.Common.Exceptions;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeFileUtil;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeXMLUtil;

namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit
{
    /// <summary>
    /// 工事費内訳書印刷イメージ画面
    /// </summary>
    public partial class KoujihiUchiwakeEditPreviewForm : DevExpress.XtraEditors.XtraForm
    {
        #region インスタンス変数
        /// <summary>
        /// Every handler logs its own method name here when it starts, and logs the exception
        /// message if it fails.
        /// </summary>
        protected readonly LogService mログサービス = LogService.GetInstance();
        #endregion

        #region メソッド変数
        /// <summary>
        /// Load reads this to build the stylesheet and to navigate, and FormClosed reads it to
        /// delete both the stylesheet and the file.
        /// </summary>
        private string mXMLパス = string.Empty;
        /// <summary>
        /// true selects 工事費内訳書出力モード.XML積上げ印刷 in Load, and false selects XML印刷イメージ.
        /// </summary>
        private bool m積み上げフラグ = false;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 工事費内訳書印刷イメージ画面コンストラクタ
        /// </summary>
        /// <param name="xmlPath">ＸＭＬファイルパス</param>
        /// <param name="isTsumiage">積み上げフラグ</param>
        public KoujihiUchiwakeEditPreviewForm(string xmlPath, bool isTsumiage)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                // ＸＭＬパス保持
                this.mXMLパス = xmlPath;
                // 積上げフラグ保持
                this.m積み上げフラグ = isTsumiage;

                // フォーム初期化
                this.InitializeComponent();
            }
            catch (Exception ex)
            {
                string msg = "「工事費内訳書印刷イメージ画面」フォーム初期化処理でエラーが発生しました。";
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, msg);
                // Unlike the event handlers, this rethrows the failure wrapped in MainException,
                // so the code creating the form gets the exception and no form is shown.
                throw new MainException(ex.Message, ex);

            }
        }
        #endregion

        #region イベント処理
        /// <summary>
        /// The stylesheet is created before the browser is pointed at the file. If creating it
        /// throws, Navigate and the hiding of the page-setup button are both skipped, and after the
        /// message box the form stays open with a blank browser.
        /// </summary>
        private void KojihiUchiwakeEditPreviewForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                // XML生成クラス
                KoujihiUchiwakeXMLUtil.KoujihiUchiwakeXMLUtil XMLUtil = new KoujihiUchiwakeXMLUtil.KoujihiUchiwakeXMLUtil();

                // 積み上げ判定
                if (this.m積み上げフラグ)
                {
                    // 積上げ印刷用スタイルシート生成
                    XMLUtil.CreateXMLStyleSheet(this.mXMLパス, 工事費内訳書出力モード.XML積上げ印刷);
                }
                else
                {
                    // 印刷イメージ用スタイルシート生成
                    XMLUtil.CreateXMLStyleSheet(this.mXMLパス, 工事費内訳書出力モード.XML印刷イメージ);
                }

                // 印刷イメージ表示
                this.webBrowser1.Navigate(this.mXMLパス);
                // ページ設定非表示
                this.sButtonPageSetting.Visible = false;
            }
            catch (Exception ex)
            {
                // ログ出力
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                DevExpress.XtraEditors.XtraMessageBox.Show("「工事費内訳書印刷イメージ画面」フォームロードイベント処理でエラーが発生しました。", "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// The stylesheet is deleted first and then the XML file, inside one try. If deleting the
        /// stylesheet throws, the XML file stays on disk and only the message box reports it.
        /// </summary>
        private void KoujihiUchiwakeEditPreviewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                // XML生成クラス
                KoujihiUchiwakeXMLUtil.KoujihiUchiwakeXMLUtil XMLUtil = new KoujihiUchiwakeXMLUtil.KoujihiUchiwakeXMLUtil();

                // ＸＭＬスタイルシート削除
                XMLUtil.DeleteXMLStyleSheet(this.mXMLパス);

                // ＸＭＬファイル削除
                KoujihiUchiwakeFileUtil.KoujihiUchiwakeFileUtil.DeleteFile(this.mXMLパス);
            }
            catch (Exception ex)
            {
                // ログ出力
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                DevExpress.XtraEditors.XtraMessageBox.Show("「工事費内訳書印刷イメージ画面」フォームクローズイベント処理でエラーが発生しました。", "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Load hides this button, so this handler runs only if the button is made visible again.
        /// </summary>
        private void sButtonPageSetting_Click(object sender, EventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                // ページ設定画面表示
                this.webBrowser1.ShowPageSetupDialog();

            }
            catch (Exception ex)
            {
                // ログ出力
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                DevExpress.XtraEditors.XtraMessageBox.Show("「ページ設定」ボタンクリックイベント処理でエラーが発生しました。", "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// The browser's print dialog prints whatever page is loaded, which is the XML path
        /// navigated to in Load.
        /// </summary>
        private void sButtonPrint_Click(object sender, EventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                // 印刷画面表示
                this.webBrowser1.ShowPrintDialog();

            }
            catch (Exception ex)
            {
                // ログ出力
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                DevExpress.XtraEditors.XtraMessageBox.Show("「印刷」ボタンクリックイベント処理でエラーが発生しました。", "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Closing raises FormClosed, which deletes the stylesheet and the XML file.
        /// </summary>
        private void sButtonClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                // フォームクローズ
                this.Close();

            }
            catch (Exception ex)
            {
                // ログ出力
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                DevExpress.XtraEditors.XtraMessageBox.Show("「閉じる」ボタンクリックイベント処理でエラーが発生しました。", "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }
        #endregion

    }
}
