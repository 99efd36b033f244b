/*
 * Runs the tool's main MDI window, which hosts one child editing window for an opened ZIP file.
 * The constructor reads the edit settings, turns the stacking setting into m積上げフラグ with a
 * digit-sum check in IsTsumiageFlag, and applies the configured skin. Load sets the versioned
 * title and the icon for the execution mode, then calls MenuControl(false) so that only open, exit
 * and version are usable. Open creates m子画面, hands it the stacking flag, loads the file and then
 * enables save, print and close. Save, print and close act on m子画面, and the toolbar icons forward
 * to the matching menu handlers.
 */
using System;
using TalveLio.Common.Exceptions;
using System.IO;
using System.Reflection;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit.Properties;

namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit
{
	/// <summary>
	/// 工事費内訳書作成ツールメイン画面クラスの定義を行います。
	/// </summary>
	public partial class KoujihiUchiwakeEditMainForm : DevExpress.XtraEditors.XtraForm
	{
		#region フィールド
		/// <summary>
		/// ログサービス
		/// </summary>
        protected readonly LogService mログサービス;

	    /// <summary>
		/// 工事費内訳書発注者・応札者モード
		/// </summary>
        private 工事費内訳書実行モード m工事費内訳書実行モード = 工事費内訳書実行モード.発注者;

		/// <summary>
		/// 子画面クラス
		/// </summary>
		private KoujihiUchiwakeEditKogamenForm m子画面;

		/// <summary>
		/// 積み上げフラグ
		/// </summary>
		private bool m積上げフラグ;
		#endregion

		#region コンストラクタ
		/// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="mode">工事費内訳書発注者・応札者モード</param>
		public KoujihiUchiwakeEditMainForm(工事費内訳書実行モード mode)
        {
            // If anything in this block throws, the error is logged and shown in a message box,
            // but construction still completes. Fields not yet assigned keep their defaults, so
            // m積上げフラグ stays false.
            try
            {
                // Stored first, because Load uses the mode to pick the icon, Open passes it to the
                // child window and the version dialog receives it.
                m工事費内訳書実行モード = mode;
                //ログサービスの取得
                mログサービス = LogService.GetInstance();
                mログサービス.Debug(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);
                //コンポーネントの初期化処理
                InitializeComponent();

                // The skin is set after InitializeComponent because defaultLookAndFeel1 is created
                // there with the "AppSkin" skin name. The value from the settings replaces that
                // name.
                var editSet = KoujihiUchiwakeCommon.KoujihiUchiwakeCommon.GetEditSetting();
                m積上げフラグ = IsTsumiageFlag(editSet.積上げフラグ);
                defaultLookAndFeel1.LookAndFeel.SetSkinStyle(editSet.スキンスタイル);
            }
            catch(Exception er)
            {
                mログサービス.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                                       string.Empty, er.Message);
                XtraMessageBox.Show("工事費内訳書作成画面の起動でエラーが発生しました。",
                                     "エラー情報",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
		#endregion

        #region イベント処理
        /// <summary>
        /// フォームロードイベントです。
        /// </summary>
        /// <param name="sender">イベントの発生源であるObject</param>
        /// <param name="e">呼出し元から渡される引数</param>
        private void KoujihiUchiwakeEditMainForm_Load(object sender, EventArgs e)
        {
            // The finally block calls MenuControl(false) even when building the title or setting
            // the icon fails. The menus therefore always start in the not-opened state.
            try
            {
                //ログの出力
                mログサービス.Debug(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);
                //フォームタイトル部とバージョン情報の設定
                var タイトル = new System.Text.StringBuilder();
                // The title comes out as the tool name followed by "(Ver." + Constant.verNum +
                // ")".
                タイトル.Append("工事費内訳書作成ツール");
                タイトル.Append("(Ver.");
                タイトル.Append(Constant.verNum);
                タイトル.Append(")");

                Text = Convert.ToString(タイトル);
                // Only 応札者 gets the bidder icon. Every other mode value falls to the orderer icon.
                if (m工事費内訳書実行モード == 工事費内訳書実行モード.応札者)
                {
                    IconOptions.Icon = Resources._701_工事費内訳書作成ツール応札者用;
                }
                else
                {
                    IconOptions.Icon = Resources._701_工事費内訳書作成ツール発注者用;
                }
            }
            catch(Exception er)
            {
                mログサービス.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                                       string.Empty, er.Message);
                XtraMessageBox.Show("「工事費内訳書作成ツールメイン画面」フォームロードイベント処理でエラーが発生しました。",
                                     "エラー情報",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                //メニュー状態の切り替え(未展開)
                MenuControl(false);
            }
        }

        /// <summary>
        /// 「ファイル」－「開く」メニュークリックイベントです
        /// </summary>
        /// <param name="sender">イベントの発生源であるObject</param>
        /// <param name="e">呼出し元から渡される引数</param>
        private void barItemFileSubOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The inner catch around FileOpen logs the error and rethrows it as MainException. The
            // outer catch then logs it a second time and shows the generic open error.
            try
            {
                //--ログの出力--
                mログサービス.Debug(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                //Zipファイル選択
                var filedialog = new System.Windows.Forms.OpenFileDialog();
                // The filter lists only .ZIP files. CheckFileExists makes the dialog reject a
                // typed name that does not exist.
                filedialog.Filter = @"*.ZIP|*.ZIP";
                filedialog.DefaultExt = ".ZIP";
                filedialog.Title = "開く";
                filedialog.InitialDirectory = string.Empty;
                filedialog.CheckFileExists = true;

                // On Cancel nothing happens: no child window is created and the menu state stays
                // as it was.
                if (filedialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    //工事費内訳書作成画面の表示
                    m子画面 = new KoujihiUchiwakeEditKogamenForm(m工事費内訳書実行モード);
                    // The flag is set before FileOpen so that the input control already has it
                    // while the file is loaded.
                    m子画面.入力制御.積み上げフラグ = m積上げフラグ;
                    try
                    {
                        // When FileOpen returns false, the handler returns before MdiParent and
                        // Show. The new window is never displayed, and the menus keep open enabled
                        // and save, print and close disabled.
                        if (m子画面.入力制御.FileOpen(filedialog.FileName) == false)
                        {
                            //ファイルを開けなかった場合は終了
                            return;
                        }
                    }
                    catch(Exception er)
                    {
                        mログサービス.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                                               string.Empty, er.Message);
                        throw new MainException(er.Message, er);
                    }

                    // MdiParent must be set before Show so the child opens inside this form, which
                    // the designer marks IsMdiContainer.
                    m子画面.MdiParent = this;
                    m子画面.Show();
                    //メニュー状態の切り替え(展開済)
                    MenuControl(true);
                }
            }
            catch(Exception er)
            {
                mログサービス.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                                       string.Empty, er.Message);
                XtraMessageBox.Show("「ファイル」－「開く」メニュークリックイベント処理でエラーが発生しました。",
                                     "エラー情報",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 「ファイル」－「保存」メニュークリックイベントです
        /// </summary>
        /// <param name="sender">イベントの発生源であるObject</param>
        /// <param name="e">呼出し元から渡される引数</param>
        private void barItemFileSubSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The result of CheckData decides the path. 基本情報エラー stops the save with an error.
            // 金額エラー asks the user whether to save anyway. OK and any other value go straight on to
            // Save(true).
            try
            {
                //--ログの出力--
                mログサービス.Debug(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                //データチェック
                var data = 工事費内訳書データチェック.OK;
                // The OK assigned above is always overwritten here by the child window's own
                // check.
                data = m子画面.CheckData();
                if (data != 工事費内訳書データチェック.OK)
                {
                    if (data == 工事費内訳書データチェック.基本情報エラー)
                    {
                        XtraMessageBox.Show("基本情報に未設定項目が存在します。",
                                             "エラー情報",
                                             System.Windows.Forms.MessageBoxButtons.OK,
                                             System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }
                    if (data == 工事費内訳書データチェック.金額エラー)
                    {
                        // Answering No returns without saving. Answering Yes falls through to the
                        // same Save(true) call that an OK check uses.
                        if (XtraMessageBox.Show("金額に未設定項目が存在します。このまま保存しますか？",
                                                 "工事費内訳書作成",
                                                 System.Windows.Forms.MessageBoxButtons.YesNo,
                                                 System.Windows.Forms.MessageBoxIcon.Warning) ==
                            System.Windows.Forms.DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                //Xmlチェック、Xml保存
                if (m子画面.入力制御.Save(true) == false)
                {
                    // When Save(true) reports failure, the handler returns silently. No success
                    // message appears and 編集フラグ keeps its current value.
                    return;
                }
                
                XtraMessageBox.Show("正常に終了しました。", "工事費内訳書作成",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Information);
                // The edit flag is cleared only after a successful save and after the user has
                // dismissed the success message.
                m子画面.入力制御.編集フラグ = false;
            }
            catch(Exception er)
            {
                mログサービス.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                                       string.Empty, er.Message);
                XtraMessageBox.Show("「ファイル」－「保存」メニュークリックイベント処理でエラーが発生しました。",
                                     "エラー情報",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 「ファイル」－「印刷」メニュークリックイベントです
        /// </summary>
        /// <param name="sender">イベントの発生源であるObject</param>
        /// <param name="e">呼出し元から渡される引数</param>
        private void barItemFileSubPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The return value of Save(false) is not checked, so the preview opens even if that
            // save reports false. The preview reads the file at 解凍先パス combined with 解凍先ファイル名 and
            // is given the same stacking flag the child window received.
            try
            {
                //--ログの出力--
                mログサービス.Debug(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);
                //Xmlファイルの保存処理
                m子画面.入力制御.Save(false);

                //印刷画面の表示
                var printPreview = new KoujihiUchiwakeEditPreviewForm(
                    Path.Combine(m子画面.入力制御.解凍先パス, m子画面.入力制御.解凍先ファイル名), m積上げフラグ);
                // ShowDialog blocks until the preview closes. A form shown modally is not disposed
                // when it closes, hence the explicit Dispose afterwards.
                printPreview.ShowDialog();
                printPreview.Dispose();
            }
            catch(Exception er)
            {
                mログサービス.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                                       string.Empty, er.Message);
                XtraMessageBox.Show("「ファイル」－「印刷」メニュークリックイベント処理でエラーが発生しました。",
                                     "エラー情報",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 「ファイル」－「閉じる」メニュークリックイベントです
        /// </summary>
        /// <param name="sender">イベントの発生源であるObject</param>
        /// <param name="e">呼出し元から渡される引数</param>
        private void barItemFileSubClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This only closes the child window; the handler itself makes no MenuControl call.
            try
            {
                //--ログの出力--
                mログサービス.Debug(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);
                //子画面を閉じる
                m子画面.Close();
            }
            catch(Exception er)
            {
                mログサービス.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                                       string.Empty, er.Message);
                XtraMessageBox.Show("「ファイル」－「閉じる」メニュークリックイベント処理でエラーが発生しました。",
                                     "エラー情報",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 「ファイル」－「終了」メニュークリックイベントです
        /// </summary>
        /// <param name="sender">イベントの発生源であるObject</param>
        /// <param name="e">呼出し元から渡される引数</param>
        private void barItemFileSubEnd_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                //--ログの出力--
                mログサービス.Debug(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);
                // Closing the MDI parent also closes its child window as part of the same close.
                Close();
            }
            catch(Exception er)
            {
                mログサービス.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                                       string.Empty, er.Message);
                XtraMessageBox.Show("「ファイル」－「終了」メニュークリックイベント処理でエラーが発生しました。",
                                     "エラー情報",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 「ヘルプ」－「バージョン」メニュークリックイベントです
        /// </summary>
        /// <param name="sender">イベントの発生源であるObject</param>
        /// <param name="e">呼出し元から渡される引数</param>
        private void barItemHelpSubVersion_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                //--ログの出力--
                mログサービス.Debug(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                //工事費内訳書作成ツール作成画面バージョン情報の表示
                var version = new KoujihiUchiwakeEditVersionForm(m工事費内訳書実行モード);
                // Shown modally with the execution mode, then disposed explicitly because closing
                // a modal form does not dispose it.
                version.ShowDialog();
                version.Dispose();
            }
            catch(Exception er)
            {
                mログサービス.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                                       string.Empty, er.Message);
                XtraMessageBox.Show("「ヘルプ」－「バージョン」メニュークリックイベント処理でエラーが発生しました。",
                                     "エラー情報",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// メニュー操作処理の制御を行います。
        /// </summary>
        /// <param name="tenkaiZumi">展開状態 True：展開済、False：未展開</param>
        internal void MenuControl(bool tenkaiZumi)
        {
            // Open and its toolbar icon are always the opposite of save, print and close. With
            // true, a file is open: open is disabled and save, print and close are enabled. With
            // false it is the reverse. Exit and version are enabled in both states. Close has no
            // toolbar icon, so only its menu item is switched. Errors are rethrown as
            // MainException, so a failure when this is called from Load's finally leaves Load.
            try
            {
                //--ログの出力--
                mログサービス.Debug(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                //--メニュー操作処理の制御--
                barItemFileSubOpen.Enabled = !tenkaiZumi;
                barButtonIconOpen.Enabled = !tenkaiZumi;
                barItemFileSubSave.Enabled = tenkaiZumi;
                barButtonIconSave.Enabled = tenkaiZumi;
                barItemFileSubPrint.Enabled = tenkaiZumi;
                barButtonIconPrint.Enabled = tenkaiZumi;
                barItemFileSubClose.Enabled = tenkaiZumi;
                barItemFileSubEnd.Enabled = true;
                barItemHelpSubVersion.Enabled = true;
            }
            catch(Exception er)
            {
                mログサービス.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                                       string.Empty, er.Message);
                throw new MainException(er.Message, er);
            }
        }

        /// <summary>
        /// 積み上げ表示フラグを判定します。
        /// </summary>
        /// <param name="env">環境設定ファイルの内容</param>
        /// <returns>"True" 積み上げ表示／"False：単発表示</returns>
		private bool IsTsumiageFlag(string env)
        {
            // Returns true as soon as any character is not numeric. Otherwise it sums the digits
            // and returns false only when the sum's last decimal digit is 0. Examples: "1234" sums
            // to 10, ends in 0 and gives false. "123" sums to 6 and gives true. "12a" returns true
            // at 'a'.
            try
            {
                //--ログの出力--
                mログサービス.Debug(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                // An empty string skips the loop and leaves sum at 0, whose last digit is 0, so
                // the result is false.
                var target = Convert.ToString(env);
                var sum = 0;
                var hukin = 0;

                //チェックサム値の算出
                for (var i = 0; i < target.Length; i++)
                {
                    if (Char.IsNumber(target, i) == false)
                    {
                        return true;
                    }
                    // Each character is parsed on its own, so "19" adds 1 and 9 rather than
                    // nineteen.
                    hukin = Convert.ToInt16(target.Substring(i, 1));
                    sum += hukin;
                }

                //末尾を抽出
                hukin = Convert.ToInt16(Convert.ToString(sum).Substring(Convert.ToString(sum).Length - 1));

                // The last digit is taken from the decimal text of the sum. For example, a sum of
                // 27 becomes "27", its last character "7" parses to 7, and the result is true.
                if (hukin == 0)
                {
                    //末尾が0
                    return false;
                }
                    //末尾が0以外
                return true;
            }
            catch(Exception er)
            {
                // Any exception here, including a parse failure, is logged and rethrown as
                // MainException. The constructor's catch then reports it, and m積上げフラグ stays false.
                mログサービス.Error(GetType().Name, MethodBase.GetCurrentMethod().Name,
                                       string.Empty, er.Message);
                throw new MainException(er.Message, er);
            }
        }
        #endregion

        /// <summary>
        /// The toolbar icon runs the same handler as the 開く menu item, so both behave identically.
        /// MenuControl enables and disables them as a pair.
        /// </summary>
        private void barButtonIconOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            barItemFileSubOpen_ItemClick(sender, e);
        }

        /// <summary>
        /// Shares the 保存 menu handler, including its data check and its confirmation prompt.
        /// </summary>
        private void barButtonIconSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            barItemFileSubSave_ItemClick(sender, e);
        }

        /// <summary>
        /// Shares the 印刷 menu handler, including the Save(false) call that runs before the preview
        /// opens.
        /// </summary>
        private void barButtonIconPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            barItemFileSubPrint_ItemClick(sender, e);
        }

	    /// <inheritdoc />
	    /// <summary>
	    /// 使用されているすべてのリソースをクリーンアップします。
	    /// </summary>
	    /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false</param>
	    protected override void Dispose(bool disposing)
        {
            // The child reference and the stacking flag are reset only when disposing and when
            // components is non-null. base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
                m子画面 = null;
                m積上げフラグ = false;
            }
            base.Dispose(disposing);
        }
	}
}
