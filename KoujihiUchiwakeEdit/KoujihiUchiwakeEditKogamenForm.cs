/*
 * Edits one construction-cost breakdown held by a KoujihiUchiwakeEditControl: header fields and a
 * tree of detail rows shown as a flat grid. Load copies the header into the controls while a
 * loading flag mutes the change handlers, then binds a display list holding the rows whose 表示フラグ
 * is set. Edits go straight into the shared row objects and raise 編集フラグ. In stacking mode
 * (積み上げフラグ) CanInputKingaku picks the amount cells that take input, and CalcTsumiage rolls each
 * entry up through its parents. Double-clicking 表示 folds a subtree, Enter jumps to the next
 * enterable amount, CheckData validates, and closing offers to save.
 */
using System;
using TalveLio.Common.Exceptions;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeData;

namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit
{
    /// <summary>
    /// 工事費内訳書編集画面
    /// </summary>
    public partial class KoujihiUchiwakeEditKogamenForm : XtraForm
    {
        #region プロパティ

        /// <summary>
        /// 入力制御クラス取得／設定プロパティ
        /// </summary>
        public KoujihiUchiwakeEditControl 入力制御
        {
            get { return m入力制御; }
            set { m入力制御 = value; }
        }

        #endregion
        
        #region フィールド
        /// <summary>
        /// Shared logger from LogService.GetInstance. The handlers below log entry at Debug level
        /// and failures at Error level through it.
        /// </summary>
        protected readonly LogService mログサービス = LogService.GetInstance();

        /// <summary>
        /// True only while the Load handler fills the controls. The text-box, radio-group, focus
        /// and cell-editor handlers check it, so values set by code during load don't write back
        /// into the document, set 編集フラグ or change grid focus state.
        /// </summary>
        private bool mロード中フラグ;

        //ビューグリッドの背景色
        private Color mグリッド背景色 = Color.FromArgb(0xDC, 0xF0, 0xFF);

        /// <summary>
        /// Holds the document being edited (工事費内訳書), the 編集フラグ that drives the save prompt, the
        /// 積み上げフラグ that switches the amount rules, and Save. It is created in the constructor and
        /// disposed in FormClosing.
        /// </summary>
        private KoujihiUchiwakeEditControl m入力制御;
        //実行モード
        private 工事費内訳書実行モード m工事費内訳書実行モード = 工事費内訳書実行モード.編集モード;

        //表示リスト
        private List<KoujihiUchiwakeMeisaiInfo> m表示明細リスト;

        //キー入力フラグ
        private bool mキー入力フラグ = false;

        #endregion
        
        #region コンストラクタ
        /// <summary>
        /// 工事費内訳書編集画面クラスのコンストラクタ
        /// </summary>
        /// <param name="mode">実行モード</param>
        public KoujihiUchiwakeEditKogamenForm(工事費内訳書実行モード mode)
        {
            try
            {
                // The mode is stored first because it is passed to the KoujihiUchiwakeEditControl
                // built after InitializeComponent.
                this.m工事費内訳書実行モード = mode;
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                //Fomメンバを初期化する
                InitializeComponent();

                //入力制御クラスを初期化する
                this.m入力制御 = new KoujihiUchiwakeEditControl(m工事費内訳書実行モード);

                //表示用明細リストを初期化する
                this.m表示明細リスト = new List< KoujihiUchiwakeMeisaiInfo>();
            }
            catch (Exception ex)
            {
                // Construction failures are logged with this fixed text and rethrown as
                // MainException, carrying the original message and inner exception, so the caller
                // learns the form could not be built.
                string errorMessage = "「工事費内訳書編集画面」フォーム初期化処理でエラーが発生しました。";
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, errorMessage);
                throw new MainException(ex.Message, ex);
            }
        }
        #endregion

        #region イベント処理

        /// <summary>
        /// 工事費内訳書入力画面　ロードイベント処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void KoujihiUchiwakeEditKogamenForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);
                // Raised before any control is filled. DispHinagataData's assignments to the text
                // boxes and the radio group then leave the document and 編集フラグ untouched.
                this.mロード中フラグ = true;

                //タイトルに工事名を表示する
                StringBuilder sb = new StringBuilder();
                // The window title becomes the whole construction name from the basic info,
                // replacing the caption set in InitializeComponent.
                sb.Append(this.m入力制御.工事費内訳書.基本情報.全体工事名);
                this.Text = Convert.ToString(sb);

                //工事費内訳書の基本情報を表示する
                this.DispHinagataData();

                //①②行単位の色かえ制御
                this.SetColorChange();

                //見積上フォームが起動される場合、英数入力へ変更
                gridUchiwake.ImeMode = ImeMode.Disable;
                // The grid is bound only after SetColorChange, so its first paint already sees
                // each row's 色がえフラグ.
                this.RefreshUchiwakeGrid();
                
                // From here on, focus changes and edits in the grid and header run their handlers
                // normally.
                this.mロード中フラグ = false;
            }
            catch (Exception ex)
            {
                // Load errors are shown to the user in a message box rather than rethrown out of
                // the handler.
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                XtraMessageBox.Show("「工事費内訳書編集画面」フォームロードイベント処理でエラーが発生しました。",
                    "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 工事費内訳書編集画面　フォームクローズドイベント処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void KoujihiUchiwakeEditKogamenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                // The prompt appears only when some handler has set 編集フラグ. An unedited document
                // closes without asking.
                if (this.m入力制御.編集フラグ)
                {
                    DialogResult result =  XtraMessageBox.Show("このデータは編集されています。\r\n保存しますか？",
                                                                "工事費内訳書作成",
                                                                MessageBoxButtons.YesNoCancel,
                                                                MessageBoxIcon.Question);
                    // Yes saves through the control and keeps the form open if Save returns false.
                    // No falls through and closes without saving. Cancel keeps the form open.
                    if(result == DialogResult.Yes)
                    {
                        //工事費内訳書情報を保存する
                        if(this.m入力制御.Save(true) == false)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    else if(result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // Reached only when the close goes ahead. The control is disposed here, so 入力制御
                // must not be used once closing has passed this point.
                this.m入力制御.Dispose();

                // The form must be an MDI child of KoujihiUchiwakeEditMainForm. MenuControl(false)
                // is called on that parent as this child closes. A different parent type would
                // fail the cast and end in the catch below.
                KoujihiUchiwakeEditMainForm parent = (KoujihiUchiwakeEditMainForm)MdiParent;
                //メニューボタン設置
                parent.MenuControl(false);
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                XtraMessageBox.Show("「工事費内訳書編集画面」フォームクローズドイベント処理でエラーが発生しました。",
                    "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region リボン制御
        /// <summary>
        /// 基本情報を表示する
        /// </summary>
        private void DispHinagataData()
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);
                //案件情報
                this.labelMatterNo.Text = this.m入力制御.案件番号;
                // The XML save count from the basic info is shown as text in the label placed
                // beside 雛形作成回数.
                this.labelSaveCount.Text = Convert.ToString(this.m入力制御.工事費内訳書.基本情報.XML保存回数);
                this.textEdtCompanyName.Text = this.m入力制御.工事費内訳書.基本情報.会社名;
                this.textEdtSoftName.Text = this.m入力制御.工事費内訳書.基本情報.積算ソフト名;

                // Each enum value minus one becomes the radio index. This fits the item order in
                // InitializeComponent (市販, 自社, 積み上げ) only while the three values are consecutive
                // and 市販ソフト is 1. A stored value outside the three cases leaves the radio group
                // and the software box as they are.
                switch (this.m入力制御.工事費内訳書.基本情報.積算方法)
                {
                    case 積算方法値.市販ソフト:
                        this.radioGrpSekiHouhou.SelectedIndex = Convert.ToInt16(積算方法値.市販ソフト) - 1;
                        this.textEdtSoftName.Text = this.m入力制御.工事費内訳書.基本情報.積算ソフト名;
                        break;

                    case 積算方法値.自社ソフト:
                        //ソフト区分が自社は、ソフト名テキストボックスを編集不可
                        this.radioGrpSekiHouhou.SelectedIndex = Convert.ToInt16(積算方法値.自社ソフト) - 1;
                        // For the in-house and stacking methods the software name box is disabled.
                        // The 市販 case only sets the text and leaves the box's enabled state as it
                        // is.
                        this.textEdtSoftName.Enabled = false;
                        break;

                    case 積算方法値.積み上げ:
                        //ソフト区分が積み上げは、ソフト名テキストボックスを編集不可
                        this.radioGrpSekiHouhou.SelectedIndex = Convert.ToInt16(積算方法値.積み上げ) - 1;
                        this.textEdtSoftName.Enabled = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                throw new MainException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 「内訳書ビュー」描画処理
        /// </summary>
        private void RefreshUchiwakeGrid()
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                //表示明細リストをクリアする
                this.m表示明細リスト.Clear();

                //表示用明細リストをセットする
                foreach (KoujihiUchiwakeMeisaiInfo meisaiInfo in this.m入力制御.工事費内訳書.明細行情報リスト)
                {
                    // Only rows with 表示フラグ set are listed, so rows hidden by SetOritatamiFlag drop
                    // out here. The list holds the same objects as 明細行情報リスト, so edits made through
                    // the grid change the document rows directly.
                    if (meisaiInfo.表示フラグ)
                    {
                        this.m表示明細リスト.Add(meisaiInfo);
                    }
                }

                //一覧をリフレッシュ
                this.gridUchiwake.DataSource = this.m表示明細リスト;
                // The same list instance is bound each time, so RefreshDataSource is what makes
                // the grid reread its contents after the rebuild.
                this.gridUchiwake.RefreshDataSource();
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                throw new MainException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 積算仕方ラジオボタン変更処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void radioGrpSekiHouhou_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped during load, when DispHinagataData sets SelectedIndex from the stored
            // method.
            if (this.mロード中フラグ == false)
            {
                try
                {
                    this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                    // The index is cast to the enum and then one is added, which reverses
                    // DispHinagataData's mapping: index 0 gives 市販ソフト, 1 gives 自社ソフト and 2 gives
                    // 積み上げ.
                    switch ((積算方法値)this.radioGrpSekiHouhou.SelectedIndex + 1)
                    {
                        case 積算方法値.市販ソフト:
                            //ソフト区分が市販は、ソフト名テキストボックスを編集可
                            this.textEdtSoftName.Enabled = true;
                            // Each case both sets 編集フラグ and writes the method into the basic info,
                            // so CheckData and the save see the change.
                            this.m入力制御.編集フラグ = true;
                            this.m入力制御.工事費内訳書.基本情報.積算方法 = 積算方法値.市販ソフト;
                            break;

                        case 積算方法値.自社ソフト:
                            //ソフト区分が自社は、ソフト名テキストボックスを編集不可
                            this.textEdtSoftName.Enabled = false;
                            this.m入力制御.編集フラグ = true;
                            this.m入力制御.工事費内訳書.基本情報.積算方法 = 積算方法値.自社ソフト;
                            break;

                        case 積算方法値.積み上げ:
                            //ソフト区分が積み上げは、ソフト名テキストボックスを編集不可
                            this.textEdtSoftName.Enabled = false;
                            this.m入力制御.編集フラグ = true;
                            this.m入力制御.工事費内訳書.基本情報.積算方法 = 積算方法値.積み上げ;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                    XtraMessageBox.Show("ラジオボタン選択変更イベント処理でエラーが発生しました。",
                        "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// 「内訳書ビュー」フォーカス行変更イベント処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void viewUchiwake_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (mロード中フラグ == false)
            {
                try
                {
                    // The focused row's object drives both the editability of the amount column
                    // and the focus text colour.
                    KoujihiUchiwakeMeisaiInfo uchiwakeInfo = (KoujihiUchiwakeMeisaiInfo)this.viewUchiwake.GetRow(this.viewUchiwake.FocusedRowHandle);

                    Color color = Color.Black;
                    // AllowEdit is a column-wide option, so it is reset from CanInputKingaku for
                    // the focused row on every focus change. This is how one column is editable on
                    // some rows and read-only on others.
                    if (this.viewUchiwake.FocusedColumn.Name == "gridColumnKingaku")
                    {
                        //金額セルの編集可否制御を行う
                        this.viewUchiwake.Columns[this.viewUchiwake.FocusedColumn.FieldName].OptionsColumn.AllowEdit = this.CanInputKingaku(uchiwakeInfo);

                        //金額行の文字色の色がえを行う
                        color = this.GetMojiColor(uchiwakeInfo);
                    }

                    //フォーカス行の文字色を変更
                    this.viewUchiwake.Appearance.FocusedRow.ForeColor = color;
                    // Both the focused-row and focused-cell colours are set. The focused amount
                    // cell keeps the red or green warning colour from GetMojiColor, and any other
                    // column gets black.
                    this.viewUchiwake.Appearance.FocusedCell.ForeColor = color;
                }
                catch (Exception ex)
                {
                    this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                    XtraMessageBox.Show("「内訳書ビュー」フォーカス行変更イベント処理でエラーが発生しました。",
                        "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 「内訳書ビュー」フォーカス列変更イベント処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void viewUchiwake_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            if (mロード中フラグ == false)
            {
                try
                {
                    KoujihiUchiwakeMeisaiInfo uchiwakeInfo = (KoujihiUchiwakeMeisaiInfo)this.viewUchiwake.GetRow(this.viewUchiwake.FocusedRowHandle);
                    Color color = Color.Black;
                    // Applies the same editability and colour rule as the row-change handler, but
                    // when focus moves across columns within a row.
                    if (e.FocusedColumn.Name == "gridColumnKingaku")
                    {
                        //金額セルの編集可否制御を行う
                        this.viewUchiwake.Columns[this.viewUchiwake.FocusedColumn.FieldName].OptionsColumn.AllowEdit = this.CanInputKingaku(uchiwakeInfo);

                        //金額行の文字色の色がえを行う
                        color = this.GetMojiColor(uchiwakeInfo);
                    }
                    //フォーカス行の文字色を変更
                    this.viewUchiwake.Appearance.FocusedRow.ForeColor = color;
                    this.viewUchiwake.Appearance.FocusedCell.ForeColor = color;
                }
                catch (Exception ex)
                {
                    this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                    XtraMessageBox.Show("「内訳書ビュー」フォーカス列変更イベント処理でエラーが発生しました。",
                        "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 「内訳書ビュー」行インディケータ描画 
        /// フィルタをかけても行が連番になるように行番可視幅を指定し連番で表示
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void viewUchiwake_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            try
            {
                // Only row indicator cells are renumbered.
                if (e.Info.IsRowIndicator)
                {
                    // Shows the visible position plus one rather than the row handle. For example,
                    // the first visible row reads 1 and the tenth reads 10, even after folding has
                    // removed rows above them. IndicatorWidth 40 in InitializeComponent leaves
                    // room for several digits.
                    e.Info.DisplayText = (this.viewUchiwake.GetVisibleIndex(e.RowHandle) + 1).ToString();
                    //右寄せ
                    e.Info.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
                }
            }
            catch (Exception ex)
            {
                // Errors here are only logged, with no message box.
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
            }
        }

        /// <summary>
        /// Decides whether a row's amount cell takes input. In stacking mode the decision goes by
        /// tree level: the root and level 0 never; levels 1 to 8 only as a leaf, meaning the next
        /// row is missing or not deeper; level 9 always in the quantity system, otherwise only as a
        /// leaf; level 10 always; level 11 only outside the quantity system; level 12 never. A 行調整
        /// row is then refused at any level.
        /// </summary>
        private bool CanInputKingaku(KoujihiUchiwakeMeisaiInfo info)
        {
            try
            {
                工事費内訳ツリーレベル level = info.レベル;
                工事費内訳積算体系種別 itemUchiwakeKbn = info.体系種別;
                工事費内訳費目金額計算方法 itemCalc = info.計算方法;

                // Levels not matched by the switch keep this true.
                bool editFlag = true;

                //積み上げフラグがＯＮの場合
                if (this.m入力制御.積み上げフラグ == true)
                {
                    switch (level)
                    {
                        //ルートレベル・見積金額情報および見積No情報は入力不可
                        case 工事費内訳ツリーレベル.ルートレベル:
                        case 工事費内訳ツリーレベル.レベル０:
                            editFlag = false;
                            break;

                        case 工事費内訳ツリーレベル.レベル１:
                        case 工事費内訳ツリーレベル.レベル２:
                        case 工事費内訳ツリーレベル.レベル３:
                        case 工事費内訳ツリーレベル.レベル４:
                        case 工事費内訳ツリーレベル.レベル５:
                        case 工事費内訳ツリーレベル.レベル６:
                        case 工事費内訳ツリーレベル.レベル７:

                            // The leaf check. The next row in document order is deeper only when
                            // this row has children, whose amounts CalcTsumiage fills in. For
                            // example, a level 3 row followed by a level 4 row is refused, while
                            // one followed by another level 3 row is accepted.
                            KoujihiUchiwakeMeisaiInfo nextInfo = this.m入力制御.工事費内訳書.GetNextInfoByIndex(info.インデックス);

                            if(nextInfo == null)
                            {
                                editFlag = true;
                            }
                            else
                            {
                                if(info.レベル >= nextInfo.レベル)
                                {
                                    editFlag = true;
                                }
                                else
                                {
                                    editFlag = false;
                                }
                            }

                            break;

                        case 工事費内訳ツリーレベル.レベル８:
                            // Level 8 follows the same leaf rule as levels 1 to 7.
                            KoujihiUchiwakeMeisaiInfo nextInfo8 = this.m入力制御.工事費内訳書.GetNextInfoByIndex(info.インデックス);

                            if (nextInfo8 == null)
                            {
                                editFlag = true;
                            }
                            else
                            {
                                if (info.レベル >= nextInfo8.レベル)
                                {
                                    editFlag = true;
                                }
                                else
                                {
                                    editFlag = false;
                                }
                            }

                            break;

                        // At level 9, quantity-system rows are always enterable and all other rows
                        // follow the leaf rule.
                        case 工事費内訳ツリーレベル.レベル９:
                            //編集明細情報の体系種別が数量情報体系の場合、編集可
                            if (itemUchiwakeKbn == 工事費内訳積算体系種別.数量情報体系)
                            {
                                editFlag = true;
                            }
                            else
                            {
                                KoujihiUchiwakeMeisaiInfo nextInfo9 = this.m入力制御.工事費内訳書.GetNextInfoByIndex(info.インデックス);

                                if (nextInfo9 == null)
                                {
                                    editFlag = true;
                                }
                                else
                                {
                                    if (info.レベル >= nextInfo9.レベル)
                                    {
                                        editFlag = true;
                                    }
                                    else
                                    {
                                        editFlag = false;
                                    }
                                }
                            }

                            break;

                        // Level 10 is always enterable. Level 11 reverses level 9: quantity-system
                        // rows are refused and all others are accepted, whatever row follows them.
                        case 工事費内訳ツリーレベル.レベル１０:
                            editFlag = true;
                            break;

                        case 工事費内訳ツリーレベル.レベル１１:
                            //編集明細情報の体系種別が数量情報体系の場合、編集不可
                            if (itemUchiwakeKbn == 工事費内訳積算体系種別.数量情報体系)
                            {
                                editFlag = false;
                            }
                            else
                            {
                                editFlag = true;
                            }
                            break;

                        case 工事費内訳ツリーレベル.レベル１２:
                            editFlag = false;
                            break;
                    }

                    //計算方法が行調整の場合、編集不可
                    if (itemCalc == 工事費内訳費目金額計算方法.行調整)
                    {
                        // 行調整 overrides every level decision above, so such rows are never entered
                        // by hand in stacking mode.
                        editFlag = false;
                    }
                }

                //積み上げフラグがＯＦＦの場合
                else
                {
                    //計算方法が行調整の場合、編集不可
                    if (itemCalc == 工事費内訳費目金額計算方法.行調整)
                    {
                        editFlag = false;
                    }
                    else
                    {
                        // Outside stacking mode, level and position don't matter; only 行調整 rows
                        // are read-only.
                        editFlag = true;
                    }
                }
                return editFlag;
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                // Failures are wrapped in MainException for the calling handler to report.
                throw new MainException(ex.Message, ex);
            }
        }


        /// <summary>
        ///「内訳書ビュー」CustomDrawCellイベント処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void viewUchiwake_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            try
            {
                // Black text and a Color.Empty background are the results when no rule below
                // applies.
                Color color = Color.Black;
                Color bgColor = Color.Empty;
                KoujihiUchiwakeMeisaiInfo uchiwakeInfo = (KoujihiUchiwakeMeisaiInfo)this.viewUchiwake.GetRow(e.RowHandle);

                // Returns for handles that have no data row, leaving that cell's drawing
                // untouched.
                if (uchiwakeInfo == null)
                {
                    return;
                }
                // Colours and shading are worked out only for rows that CanInputKingaku accepts in
                // stacking mode. The next row in document order decides whether the row counts as
                // a leaf.
                KoujihiUchiwakeMeisaiInfo nextInfo = this.m入力制御.工事費内訳書.GetNextInfoByIndex(uchiwakeInfo.インデックス);

                //積算方法が積み上げの場合
                if (this.CanInputKingaku(uchiwakeInfo) && this.m入力制御.積み上げフラグ == true)
                {
                    //積み上げ対象行であれば背景色を変えて見やすくする
                    if (uchiwakeInfo.色がえフラグ == true)
                    {
                        // Rows flagged by SetColorChange at load are shaded only while they remain
                        // enterable.
                        bgColor = this.mグリッド背景色;
                    }

                    // Red marks an empty or non-positive amount on quantity-system level 9 rows,
                    // amount-system level 10 rows, the last row and non-行調整 leaves. Forest green
                    // marks the same on other level 10 rows and on amount-system level 11 rows.
                    // The level 9 test stands apart from the else-if chain, so a level 9 row also
                    // meets the last-row and leaf tests. The empty-text test comes first because
                    // Convert.ToDecimal can't parse an empty string.
                    if (uchiwakeInfo.レベル == 工事費内訳ツリーレベル.レベル９
                        && uchiwakeInfo.体系種別 == 工事費内訳積算体系種別.数量情報体系)
                    {
                        if (uchiwakeInfo.表示金額 == "" || Convert.ToDecimal(uchiwakeInfo.表示金額) <= 0)
                        {
                            color = Color.Red;
                        }
                    }
                    if(uchiwakeInfo.レベル == 工事費内訳ツリーレベル.レベル１０)
                    {
                        if(uchiwakeInfo.体系種別 == 工事費内訳積算体系種別.金額情報体系)
                        {
                            if (uchiwakeInfo.表示金額 == "" || Convert.ToDecimal(uchiwakeInfo.表示金額) <= 0)
                            {
                                color = Color.Red;
                            }
                        }
                        else
                        {
                            if(uchiwakeInfo.表示金額 == "" || Convert.ToDecimal(uchiwakeInfo.表示金額) <= 0)
                            {
                                color = Color.ForestGreen;
                            }
                        }
                    }
                    else if (uchiwakeInfo.レベル == 工事費内訳ツリーレベル.レベル１１
                        && uchiwakeInfo.体系種別 == 工事費内訳積算体系種別.金額情報体系)
                    {
                        if(uchiwakeInfo.表示金額 == "" || Convert.ToDecimal(uchiwakeInfo.表示金額) <= 0)
                        {
                            color = Color.ForestGreen;
                        }
                    }
                    else if (nextInfo == null)
                    {
                        if (uchiwakeInfo.表示金額 == "" || Convert.ToDecimal(uchiwakeInfo.表示金額) <= 0)
                        {
                            color = Color.Red;
                        }
                    }
                    else if (uchiwakeInfo.レベル >= nextInfo.レベル
                        && uchiwakeInfo.計算方法 != 工事費内訳費目金額計算方法.行調整)
                    {
                        if (uchiwakeInfo.表示金額 == "" || Convert.ToDecimal(uchiwakeInfo.表示金額) <= 0)
                        {
                            color = Color.Red;
                        }
                    }
                }

                // In stacking mode the text colour is applied to the amount column only, while the
                // shading is applied to every column of the row.
                if (this.m入力制御.積み上げフラグ == true)
                {
                    if (e.Column.Name == "gridColumnSuryo")
                    {
                        if (uchiwakeInfo.計算方法 != 工事費内訳費目金額計算方法.行調整
                            && uchiwakeInfo.計算方法 != 工事費内訳費目金額計算方法.積上げ)
                        {
                            // Quantities are shown with three decimals, e.g. 12.5 as 12.500. 行調整
                            // and 積上げ rows keep the column's own format.
                            e.DisplayText = Convert.ToDecimal(uchiwakeInfo.数量).ToString("#0.000");
                        }
                    }
                    else if (e.Column.Name == "gridColumnKingaku")
                    {
                        if (uchiwakeInfo.計算方法 != 工事費内訳費目金額計算方法.行調整)
                        {
                            if(uchiwakeInfo.表示金額 == "")
                            {
                                e.DisplayText = "";
                            }
                            else
                            {
                                // Amounts are shown in the current culture's currency format. 行調整
                                // rows keep the column's own text.
                                e.DisplayText = Convert.ToDecimal(uchiwakeInfo.表示金額).ToString("C");
                            }                            
                        }
                    }

                    //金額列のみ色を変更
                    if (e.Column.Name == "gridColumnKingaku")
                    {
                        e.Appearance.ForeColor = color;
                    }

                    //背景色を変更
                    e.Appearance.BackColor = bgColor;

                }
                else
                {
                    if (e.Column.Name == "gridColumnSuryo")
                    {
                        if (uchiwakeInfo.計算方法 != 工事費内訳費目金額計算方法.行調整
                            && uchiwakeInfo.計算方法 != 工事費内訳費目金額計算方法.積上げ)
                        {
                            e.DisplayText = Convert.ToDecimal(uchiwakeInfo.数量).ToString("#0.000");
                        }
                    }
                    else if (e.Column.Name == "gridColumnKingaku")
                    {
                        if (uchiwakeInfo.計算方法 != 工事費内訳費目金額計算方法.行調整)
                        {
                            // Outside stacking mode the amount is reformatted only when the cell
                            // holds a value, and no colours or shading are applied.
                            if (e.CellValue != null && Convert.ToString(e.CellValue) != string.Empty)
                            {
                                if (uchiwakeInfo.表示金額 == "")
                                {
                                    e.DisplayText = "";
                                }
                                else
                                {
                                    e.DisplayText = Convert.ToDecimal(uchiwakeInfo.表示金額).ToString("C");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                XtraMessageBox.Show("「内訳書ビュー」セル描画イベント処理でエラーが発生しました。",
                    "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 「内訳書ビュー」ビューダブルクリックイベント処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void viewUchiwake_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                //選択している明細行情報を取得
                KoujihiUchiwakeMeisaiInfo uchiwakeInfo = (KoujihiUchiwakeMeisaiInfo)this.viewUchiwake.GetRow(this.viewUchiwake.FocusedRowHandle);

                // With no focused row there is nothing to fold. The finally block still refreshes
                // the grid after this return.
                if (uchiwakeInfo == null)
                {
                    return;
                }

                //表示セルがダブルクリックされた場合
                if (this.viewUchiwake.FocusedColumn.Name == "gridColumnHyoji")
                {
                    //対象行の明細情報を取得
                    KoujihiUchiwakeMeisaiInfo meisaiInfo = this.m入力制御.工事費内訳書.GetMeisaiInfoByIndex(uchiwakeInfo.インデックス);

                    //折りたたみ処理対象ソフト情報の場合
                    if (meisaiInfo.体系種別 == 工事費内訳積算体系種別.数量情報体系)
                    {
                        // Only some rows act as fold points: levels 8 and 9 in the quantity
                        // system, and levels 8 to 10 in the amount system. A double-click on any
                        // other row of these two systems does nothing. Rows of any other system
                        // kind pass both tests and fold at any level.
                        if (meisaiInfo.レベル != 工事費内訳ツリーレベル.レベル８ &&
                            meisaiInfo.レベル != 工事費内訳ツリーレベル.レベル９)
                        {
                            return;
                        }
                    }
                    else if(meisaiInfo.体系種別 == 工事費内訳積算体系種別.金額情報体系)
                    {
                        if(meisaiInfo.レベル != 工事費内訳ツリーレベル.レベル８ 
                            && meisaiInfo.レベル != 工事費内訳ツリーレベル.レベル９
                            && meisaiInfo.レベル != 工事費内訳ツリーレベル.レベル１０)
                        {
                            return;
                        }
                    }
                    
                    //折りたたみ元フラグがＯＮの場合
                    if (meisaiInfo.折りたたみ元フラグ)
                    {
                        //折りたたみフラグ設定処理
                        this.SetOritatamiFlag(meisaiInfo.インデックス, false);

                        // Unfolding clears the marker on this row. SetOritatamiFlag has already
                        // cleared it on the rows beneath.
                        meisaiInfo.表示 = string.Empty;
                    }
                    else
                    {
                        //折りたたみフラグ設定処理
                        SetOritatamiFlag(meisaiInfo.インデックス, true);

                        // Folding marks the row with ◆ in the 表示 column. The subtree disappears
                        // when the finally block rebuilds the display list from the changed 表示フラグ
                        // values.
                        meisaiInfo.表示 = "◆";
                    }
                }
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                XtraMessageBox.Show("「内訳書ビュー」ダブルクリックイベント処理でエラーが発生しました。",
                    "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                //グリッドの描画処理を行う
                this.RefreshUchiwakeGrid();
            }
        }

        /// <summary>
        /// 「内訳書ビュー」EditorKeyPressイベント処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void gridUchiwake_EditorKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                //キー入力が数値以外～BackSpace以外なら、処理を行わない
                if (e.KeyChar != (char)Keys.Back)
                {
                    // Backspace always passes. Any other character that char.IsNumber rejects is
                    // replaced with '\0' so that it isn't inserted; this stops minus signs, commas
                    // and letters. IsNumber also accepts non-ASCII digits such as full-width ones.
                    if ( char.IsNumber( e.KeyChar ) == false )
                    {
                        e.KeyChar = '\0';
                    }
                    else
                    {
                        // Records that a digit was typed. repositoryItemText_Leave reads this flag
                        // and resets it when the amount editor loses focus.
                        this.mキー入力フラグ = true;
                    }
                }
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                XtraMessageBox.Show("「内訳書ビュー」キープレスイベント処理でエラーが発生しました。",
                    "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 「内訳書ビュー」CellValueChangedイベント処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void viewUchiwake_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);
                //変更された値を金額に代入
                KoujihiUchiwakeMeisaiInfo  uchiwakeInfo = (KoujihiUchiwakeMeisaiInfo)this.viewUchiwake.GetRow(e.RowHandle);

                if (uchiwakeInfo == null)
                {
                    return;
                }
                // An empty value or a lone minus sign is stored as zero, so pressing Enter on an
                // empty cell gives 表示金額 "0" and 金額 0. Anything else is kept as text and parsed as
                // a decimal, so 1500 gives "1500" and 1500.
                if (Convert.ToString(e.Value) != string.Empty
                    && Convert.ToString(e.Value) != "-")
                {
                    uchiwakeInfo.表示金額 = Convert.ToString(e.Value);
                    uchiwakeInfo.金額 = Convert.ToDecimal(e.Value);
                   
                }
                else
                {
                    //未入力でエンターを押したとき、0が入るように処理
                    uchiwakeInfo.表示金額 = "0";
                    uchiwakeInfo.金額 = 0;
                }



                //編集フラグをONとする
                this.m入力制御.編集フラグ = true;
                // Marks this row as entered, which CheckData requires outside stacking mode.
                uchiwakeInfo.金額入力済みフラグ = true;

                //積み上げフラグがOnの場合
                if (this.m入力制御.積み上げフラグ == true)
                {
                    //金額情報体系、レベル１１の場合は積上げ計算を行わない
                    if (uchiwakeInfo.体系種別 == 工事費内訳積算体系種別.金額情報体系
                        && uchiwakeInfo.レベル == 工事費内訳ツリーレベル.レベル１１)
                    {
                        // Level 11 amount-system rows keep their entry without rolling it up to
                        // their parents. The finally block still refreshes the grid.
                        return;
                    }

                    //入力されたセルの行の親行列から積算行ルートまでの金額を積上げ計算する
                    this.CalcTsumiage(uchiwakeInfo);
                }
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                XtraMessageBox.Show("「内訳書ビュー」セル値変更イベント処理でエラーが発生しました。",
                    "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                //グリッドの描画処理を行う
                this.RefreshUchiwakeGrid();
            }
        }
        #endregion

        #region その他ロジック
        /// <summary>
        /// 折りたたみフラグを設定
        /// </summary>
        /// <param name="index">設定対象のインデックス</param>
        /// <param name="flag">設定するフラグ値</param>
        internal void SetOritatamiFlag(int index, bool flag)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);
                // Folds (flag true) or unfolds (flag false) the subtree under the row at index.
                // The walk goes forward in document order and treats each following row deeper
                // than the start row as a descendant, stopping at the first row at the same or a
                // shallower level. For example, folding a level 8 row followed by rows at levels
                // 9, 10 and 8 hides the two deeper rows and stops at the second level 8 row.
                KoujihiUchiwakeMeisaiInfo meisaiInfo = this.m入力制御.工事費内訳書.GetMeisaiInfoByIndex(index);
                
                //折りたたみ元フラグを設定値でセット（元フラグはＯＦＦに出来ない）
                meisaiInfo.折りたたみ元フラグ = flag;

                //対象行のレベル値を変数にセット
                short senyoLevel = (short)meisaiInfo.レベル;

                //対象行の次行情報取得
                KoujihiUchiwakeMeisaiInfo nextInfo = this.m入力制御.工事費内訳書.GetNextInfoByIndex(meisaiInfo.インデックス);

                //明細情報が最終行になるまで繰り返す
                while(nextInfo != null)
                {
                    //対象行のレベル値以下の場合
                    if ((short)nextInfo.レベル <= senyoLevel)
                    {
                        //ループから抜ける
                        break;
                    }

                    //折りたたみフラグ（表示用）に値をセット
                    nextInfo.折りたたみ元フラグ = flag;

                    //折りたたみフラグ（&表示フラグ）を設定
                    nextInfo.折りたたみフラグ = flag;

                    //削除フラグのステータスが変更の場合
                    if (!nextInfo.削除フラグ)
                    {
                        //折りたたみ元フラグの逆値を表示フラグに設定する
                        nextInfo.表示フラグ = !flag;
                    }
                    else
                    {
                        //常に折りたたみ状態にする
                        nextInfo.折りたたみフラグ = true;
                    }

                    // Rows with 削除フラグ set keep their 表示フラグ and are forced back to folded whichever
                    // way the fold goes, so unfolding leaves their visibility unchanged.
                    if (flag == false)
                    {
                        // On unfold the ◆ marks of nested fold points are cleared too, so subtrees
                        // that were folded earlier come back open and unmarked.
                        nextInfo.表示 = string.Empty;
                    }

                    //次行の明細情報取得
                    nextInfo = this.m入力制御.工事費内訳書.GetNextInfoByIndex(nextInfo.インデックス);
                }
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                throw new MainException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 積み上げ計算を行う
        /// </summary>
        /// <param name="inputInfo">入力行情報</param>
        internal void CalcTsumiage(KoujihiUchiwakeMeisaiInfo inputInfo)
        {
            //計算値を初期化
            decimal calcValue = 0;

            // Rolls an entered amount up the tree. Starting from the input row's parent, each
            // ancestor gets the sum of its direct children's 金額, and the loop then moves to that
            // ancestor's parent. The root is summed differently: from every 積上げ row whose 親インデックス
            // points at it.
            bool edit = false;

            //親行を表すクラスの初期化
            KoujihiUchiwakeMeisaiInfo parInfo = null;
            // entryInfo walks the children of the current parent. Once that parent is done, it is
            // reused to hold the parent before the next parent is looked up.
            KoujihiUchiwakeMeisaiInfo entryInfo = inputInfo;

            // Set by GetParInfo to the index after which the parent's first child is read.
            int parId = 0;

            // The deepest first-child level that may still be summed: レベル１０ in the amount system
            // and レベル９ otherwise.
            short okiLevel = 0;

            工事費内訳積算体系種別 TaikeiKb = entryInfo.体系種別;
            工事費内訳ツリーレベル Level = entryInfo.レベル;


            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                //入力行の親行を表す明細情報を取得する
                parInfo = this.GetParInfo(entryInfo.親インデックス, ref parId);

                // Ends when GetParInfo finds no row, or when the parent just processed names
                // itself as its own parent.
                while (parInfo != null)
                {
                    switch(parInfo.レベル)
                    {
                        case 工事費内訳ツリーレベル.ルートレベル:
                            //各金額行の合計を親行合計行に積上げる
                            foreach(KoujihiUchiwakeMeisaiInfo meisaiInfo in m入力制御.工事費内訳書.明細行情報リスト)
                            {
                                //計算方法が積上げの場合
                                if(meisaiInfo.計算方法 == 工事費内訳費目金額計算方法.積上げ && meisaiInfo.親インデックス == parInfo.インデックス)
                                {
                                    //値に積上げる
                                    calcValue += meisaiInfo.金額;
                                }
                            }

                            //親情報に計算値を設定する
                            parInfo.金額 = calcValue;

                            // The total is stored both as the decimal and as its text, because
                            // CustomDrawCell and CheckData read the text.
                            parInfo.表示金額 = Convert.ToString(calcValue);
                            break;

                        default:
                            //親情報のレベルの１行次行情報を取得する
                            entryInfo = this.m入力制御.工事費内訳書.GetNextInfoByIndex(parId);

                            // The first row after the parent fixes the child level that counts.
                            // For example, a level 3 parent whose first child is level 4 sums only
                            // level 4 rows.
                            Level = entryInfo.レベル;


                            TaikeiKb = entryInfo.体系種別;

                            if (TaikeiKb == 工事費内訳積算体系種別.金額情報体系)
                            {
                                okiLevel = (short)工事費内訳ツリーレベル.レベル１０;

                                // A first child deeper than the limit leaves the parent's amount
                                // as it was. For example, a quantity-system parent whose first
                                // child is level 10 is not summed, but its own parent still is.
                                if ((short)Level > okiLevel)
                                {
                                    edit = false;
                                }
                                else
                                {
                                    edit = true;
                                }
                            }
                            else
                            {
                                okiLevel = (short)工事費内訳ツリーレベル.レベル９;

                                if ((short)Level > okiLevel)
                                {
                                    edit = false;
                                }
                                else
                                {
                                    edit = true;
                                }
                            }

                            if (edit)
                            {
                                // Sums the siblings at the child level and skips deeper rows,
                                // stopping at the first shallower row or at the end. For example,
                                // under a level 3 parent, rows at levels 4, 5, 5, 4, 3 add the two
                                // level 4 amounts and stop at the level 3 row.
                                while (entryInfo != null && entryInfo.レベル >= Level)
                                {
                                    if (entryInfo.レベル == Level)
                                    {
                                        calcValue += entryInfo.金額;
                                    }

                                    //次行情報を取得
                                    entryInfo = this.m入力制御.工事費内訳書.GetNextInfoByIndex(entryInfo.インデックス);
                                }

                                // A 行調整 parent keeps its own amount while the walk goes on to its
                                // parent.
                                if (parInfo.計算方法 != 工事費内訳費目金額計算方法.行調整)
                                {
                                    //積上げ計算値を親行列に設定
                                    parInfo.金額 = calcValue;

                                    parInfo.表示金額 = Convert.ToString(calcValue);
                                }

                            }

                            break;
                    }

                    //計算値初期化
                    calcValue = 0;

                    //親行金額を変数に代入
                    entryInfo = parInfo;

                    //親行のIDを親行へセット
                    parInfo = (entryInfo.親インデックス == entryInfo.インデックス) ? null : this.GetParInfo(entryInfo.親インデックス, ref parId);
                }
            }
            catch (MainException)
            {
                // A MainException raised inside is replaced by one carrying this fixed text and no
                // inner exception. Other failures keep their message and inner exception.
                string errorMessage = "金額積上げ計算処理でエラーが発生しました。";
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, errorMessage);
                throw new MainException(errorMessage);
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                throw new MainException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 親行情報を取得する
        /// </summary>
        /// <param name="index">親行インデックス</param>
        /// <param name="nextIndex">次行インデックス</param>
        /// <returns>親行情報オブジェクト</returns>
        private KoujihiUchiwakeMeisaiInfo GetParInfo(int index,ref int nextIndex)
        {
            // Looks up the row at index, stepping back one row at a time past 行調整 rows, and
            // returns the first other row or the lookup's null. The loop always runs at least
            // once, so this initial object is never returned.
            KoujihiUchiwakeMeisaiInfo info = new KoujihiUchiwakeMeisaiInfo();

            bool calcEnd = false;

            int count = 0;

            try
            {
                while(calcEnd == false)
                {
                    info = this.m入力制御.工事費内訳書.GetMeisaiInfoByIndex(index - count);

                    if(info != null)
                    {
                        // nextIndex adds back the steps taken. For example, with index 10 where
                        // row 10 is 行調整 and row 9 isn't, row 9 is returned with nextIndex 9 + 1 =
                        // 10, so CalcTsumiage reads children after the original parent index.
                        nextIndex = info.インデックス + count;

                        if(info.計算方法 == 工事費内訳費目金額計算方法.行調整)
                        {
                            count++;
                            continue;
                        }
                        else
                        {
                            calcEnd = true;

                            break;
                        }


                    }
                    else
                    {
                        calcEnd = true;

                        // When no row is found, nextIndex is 0, and the null result ends
                        // CalcTsumiage's loop.
                        nextIndex = 0;
                        break;
                    }


                }

                //値を返す
                return info;
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                throw new MainException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 工事費内訳書データチェックを行う
        /// </summary>
        /// <returns>チェック結果</returns>
        internal 工事費内訳書データチェック CheckData()
        {
            try
            {
                // Returns 基本情報エラー or 金額エラー at the first failing check, otherwise 正常. The header
                // checks come first, then the rows in document order.
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                //基本情報の会社名がNULL判定
                if (this.m入力制御.工事費内訳書.基本情報.会社名 == string.Empty)
                {
                    return 工事費内訳書データチェック.基本情報エラー;
                }

                //積算方法が未選択の場合はエラーとする
                if (this.m入力制御.工事費内訳書.基本情報.積算方法 != 積算方法値.市販ソフト
                    && this.m入力制御.工事費内訳書.基本情報.積算方法 != 積算方法値.自社ソフト
                    && this.m入力制御.工事費内訳書.基本情報.積算方法 != 積算方法値.積み上げ)
                {
                    return 工事費内訳書データチェック.基本情報エラー;
                }

                //積算方法が「市販」は、ソフト名がNULLの場合はエラーとする
                if (this.m入力制御.工事費内訳書.基本情報.積算方法 == 積算方法値.市販ソフト
                    && (this.textEdtSoftName.Text == string.Empty))
                {
                    // Reads the software name from the text box rather than the basic info.
                    // Outside load, textEdtSoftName_EditValueChanged keeps the two in step.
                    return 工事費内訳書データチェック.基本情報エラー;
                }

                //全ての情報に対してチェックを行う
                foreach (KoujihiUchiwakeMeisaiInfo meisaiInfo in this.m入力制御.工事費内訳書.明細行情報リスト)
                {
                    //積算体系種別が数量情報体系はLv10、それ以外はLv11
                    工事費内訳ツリーレベル チェック対象外レベル = 0;
                    // The level exempt from the stacking-mode zero check depends on the row's
                    // system: レベル１０ for the quantity system and レベル１１ otherwise.
                    if (meisaiInfo.体系種別 == 工事費内訳積算体系種別.数量情報体系)
                    {
                        チェック対象外レベル = 工事費内訳ツリーレベル.レベル１０;
                    }
                    else
                    {
                        チェック対象外レベル = 工事費内訳ツリーレベル.レベル１１;
                    }
                    if(meisaiInfo.レベル == 工事費内訳ツリーレベル.レベル０)
                    {
                        // Level 0 rows are marked entered and skip every amount check.
                        meisaiInfo.金額入力済みフラグ = true;
                    }
                    //削除クリアフラグによるチェックを行わない②行不要
                    else if (meisaiInfo.計算方法 != 工事費内訳費目金額計算方法.行調整)
                    {
                        //行調整以外は対象とする
                        //積み上げフラグがON(対象行が各科目の場合はここ)
                        if (this.m入力制御.積み上げフラグ)
                        {
                            // In stacking mode a non-行調整 row passes when it is at the exempt level
                            // or when its 表示金額 is anything but "0". For example, a quantity-system
                            // level 9 row still showing "0" returns 金額エラー, while a level 10 row
                            // showing "0" passes.
                            if(meisaiInfo.レベル == チェック対象外レベル || meisaiInfo.表示金額 != "0")
                            {
                                continue;
                            }
                            return 工事費内訳書データチェック.金額エラー;
                        }

                        //金額入力フラグがONになっているか
                        if (!meisaiInfo.金額入力済みフラグ)
                        {
                            // Outside stacking mode every non-行調整 row must have been entered,
                            // which CellValueChanged or repositoryItemText_Leave records.
                            return 工事費内訳書データチェック.金額エラー;
                        }
                    }
                }

                //全てのチェックをパスした場合正常とする
                return 工事費内訳書データチェック.正常;
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                throw new MainException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 企業名テキスト変更処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void textEdtCompanyName_EditValueChanged(object sender, EventArgs e)
        {
            if (this.mロード中フラグ == false)
            {
                try
                {
                    this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                    // Copies each change in the company box into the basic info and marks the
                    // document edited. During load the box is filled from that same value and
                    // nothing is written back.
                    this.m入力制御.工事費内訳書.基本情報.会社名 = this.textEdtCompanyName.Text;
                    this.m入力制御.編集フラグ = true;
                }
                catch (Exception ex)
                {
                    this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                    XtraMessageBox.Show("「会社名」テキストボックス変更イベント処理でエラーが発生しました。",
                        "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// ソフト名テキスト変更処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void textEdtSoftName_EditValueChanged(object sender, EventArgs e)
        {
            if (this.mロード中フラグ == false)
            {
                try
                {
                    this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);
                    // Uses the same pattern for the software name, which CheckData requires when
                    // the method is 市販ソフト.
                    this.m入力制御.工事費内訳書.基本情報.積算ソフト名 = this.textEdtSoftName.Text;
                    this.m入力制御.編集フラグ = true;
                }
                catch (Exception ex)
                {
                    this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                    XtraMessageBox.Show("「ソフト名」テキストボックス変更イベント処理でエラーが発生しました。",
                        "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 次金額セル取得
        /// </summary>
        /// <param name="row">列</param>
        internal void GetNextKingakuCell(int row)
        {
            try
            {
                // Moves focus from row down to the nearest display row whose amount cell is
                // enterable. The Enter handlers call it in stacking mode.
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                //最終行の場合は
                if (row == this.m入力制御.工事費内訳書.明細行情報リスト.Count - 1)
                {
                    // Returns without moving when row is the last index of 明細行情報リスト.
                    return;
                }

                // When the target row is off screen, the view is scrolled so the target sits at
                // the same distance from the top as the previously focused row. For example, a
                // focused row at visible index 20 with top row 15 is 5 rows down, so a target at
                // visible index 40 gets top row 35.
                int addAciveRows = 0;

                //見つかった行までの表示行数をカウント
                for (int i = row + 1; i < this.m表示明細リスト.Count; i++)
                {
                    // Counts display rows from the one below row until CanInputKingaku accepts
                    // one. For example, from row 3 with the first enterable row at 6, the count is
                    // 3 and focus goes to 6. If no row below is accepted, the count runs to the
                    // end and focus goes to the last display row.
                    addAciveRows++;

                    //一番近い金額セルフォーカス行を探す
                    if (this.CanInputKingaku(this.m表示明細リスト[i]))
                    {
                        break;
                    }
                }

                //フォーカス変更要求行を定義
                int focusRowHandle = row + addAciveRows;

                //見つかった行が表示エリア内の場合
                if (this.viewUchiwake.IsRowVisible(focusRowHandle) != RowVisibleState.Hidden)
                {
                    //フォーカス行を見つかった行へ変更
                    this.viewUchiwake.FocusedRowHandle = focusRowHandle;
                }
                else
                {
                    //現在フォーカスされている行の選択を解除
                    this.viewUchiwake.UnselectRow(this.viewUchiwake.FocusedRowHandle);

                    //フォーカス行の表示行数をカウント
                    int focusedRowVisibleRows = this.viewUchiwake.GetVisibleIndex(this.viewUchiwake.FocusedRowHandle);

                    //最上部行の表示行数を取得
                    int topRowRows = this.viewUchiwake.TopRowIndex;


                    //見つかった行とフォーカス行との表示行数差分を取得し、画面最上部行の行数を算出
                    int newTopRowRows = focusedRowVisibleRows - topRowRows;

                    //存在しない行を指定された場合
                    if (focusRowHandle == -1)
                    {
                        //以下処理を行わない
                        return;
                    }

                    //見つかった行を選択状態にする
                    this.viewUchiwake.SelectRow(focusRowHandle);
                    //見つかった行を次フォーカス行としてセット
                    this.viewUchiwake.FocusedRowHandle = focusRowHandle;

                    //見つかった行の表示行数を見つかった行が最上部になるよう最上部行数を算出
                    int newTopVisibleRow = this.viewUchiwake.GetVisibleIndex(focusRowHandle) - newTopRowRows;

                    //最上部行表示行数を算出後の値でセット
                    this.viewUchiwake.TopRowIndex = newTopVisibleRow;
                    //見つかった行を表示する
                    this.viewUchiwake.MakeRowVisible(focusRowHandle, true);
                }
            }
            catch (MainException)
            {
                string errorMessage = "次金額セル取得処理でエラーが発生しました。";
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, errorMessage);
                // As in CalcTsumiage, a MainException raised inside is replaced by one with fixed
                // text and no inner exception.
                throw new MainException(errorMessage);
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                throw new MainException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ValidatingEditorイベント発生時の制御を行う
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void viewUchiwake_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            //15桁以上の入力された場合は、14桁までに丸める
            if (this.viewUchiwake.FocusedColumn.FieldName == "表示金額")
            {
                // Only the amount editor's value is trimmed. Text longer than 14 characters keeps
                // its first 14, so 123456789012345 becomes 12345678901234. The amount mask in
                // InitializeComponent also has 14 digit positions.
                if(e.Value != null)
                {
                    if (e.Value.ToString().Length > 14)
                    {
                        e.Value = e.Value.ToString().Substring(0, 14);
                    }
                }
            }
        }
        /// <summary>
        /// gridUchiwakeのEditorKeyDownイベント発生時の制御を行う
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void gridUchiwake_EditorKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                //エンターキー押下の場合
                if (e.KeyCode == Keys.Return)
                {
                    //フォーカスされている行列
                    int row = this.viewUchiwake.FocusedRowHandle;

                    //積み上げの場合
                    if (this.m入力制御.積み上げフラグ == true)
                    {
                        // Enter inside the amount editor. In stacking mode it jumps to the next
                        // enterable amount, unless focus is outside the amount column or on the
                        // last display row. The row handle is used as an index into m表示明細リスト;
                        // sorting, grouping and filtering are switched off for this view.
                        if (this.viewUchiwake.FocusedColumn.Name != "gridColumnKingaku"
                            || row >= this.m表示明細リスト.Count - 1)
                        {
                            return;
                        }
                        //一行下の金額入力可能セルまでフォーカスを持っていく
                        this.GetNextKingakuCell(row);
                    }
                    //積み上げではない場合
                    else
                    {
                        //一行下の金額入力可能セルまでフォーカスを持っていく
                        if (row < this.m表示明細リスト.Count - 1)
                        {
                            // Outside stacking mode focus moves exactly one row down, whether or
                            // not that row's amount is enterable.
                            this.viewUchiwake.FocusedRowHandle = row + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                XtraMessageBox.Show("「内訳書ビュー」キープレスイベント処理でエラーが発生しました。",
                    "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// グリッドビューのキーイベント処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void viewUchiwake_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                // Handles Enter the same way as gridUchiwake_EditorKeyDown, but for Enter received
                // by the view itself. Every other character is ignored here.
                if (e.KeyChar != (char)Keys.Return)
                {
                    return;
                }
                //フォーカスされている行列
                int row = this.viewUchiwake.FocusedRowHandle;

                //積み上げの場合
                if (this.m入力制御.積み上げフラグ == true)
                {
                    if (this.viewUchiwake.FocusedColumn.Name != "gridColumnKingaku"
                        || row >= this.m表示明細リスト.Count - 1)
                    {
                        return;
                    }
                    //一行下の金額入力可能セルまでフォーカスを持っていく
                    this.GetNextKingakuCell(row);
                }
                //積み上げではない場合
                else
                {
                    //一行下の金額入力可能セルまでフォーカスを持っていく
                    if (row < this.m表示明細リスト.Count - 1)
                    {
                        this.viewUchiwake.FocusedRowHandle = row + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                XtraMessageBox.Show("「内訳書ビュー」キープレスイベント処理でエラーが発生しました。",
                    "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }


        /// <summary>
        /// 金額列のリポジトリアイテムのクリックイベント（カスタムレイアウト用処理）
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void viewUchiwake_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            try
            {
                // Skipped during load.
                if (mロード中フラグ == true)
                {
                    return;
                }

                if (e.Column.Name == "gridColumnKingaku")
                {
                    // Runs for each cell the grid asks an editor for. Only enterable amount cells
                    // attach the handlers.
                    if (this.CanInputKingaku((KoujihiUchiwakeMeisaiInfo)this.viewUchiwake.GetRow(e.RowHandle)))
                    {
                        //金額（カスタムレイアウト列）のリポジトリアイテムのクリックイベントを追加する
                        e.RepositoryItem.Click -= this.repositoryItemText_Click;
                        // Removing before adding keeps one subscription per handler, since this
                        // event fires again and again for the same repository item.
                        e.RepositoryItem.Click += this.repositoryItemText_Click;

                        //金額（カスタムレイアウト列）のリポジトリアイテムのフォーカスアウトイベントを追加する
                        e.RepositoryItem.Leave -= this.repositoryItemText_Leave;
                        e.RepositoryItem.Leave += this.repositoryItemText_Leave;
                    }
                }
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                XtraMessageBox.Show("「内訳書ビュー」フォーカス列変更イベント処理でエラーが発生しました。",
                    "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// カスタムレイアウトにクリックイベントを発生させるための処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void repositoryItemText_Click(object sender, EventArgs e)
        {
            try
            {
                DevExpress.XtraEditors.TextEdit pEdit = (DevExpress.XtraEditors.TextEdit)sender;
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                throw new MainException(ex.Message, ex);
            }
        }

        /// <summary>
        /// カスタムレイアウトにフォーカスアウトイベントを発生させるための処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void repositoryItemText_Leave(object sender, EventArgs e)
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                //キー入力フラグがONの場合
                if(this.mキー入力フラグ == true)
                {
                    //選択している明細行情報を取得
                    KoujihiUchiwakeMeisaiInfo uchiwakeInfo = (KoujihiUchiwakeMeisaiInfo)this.viewUchiwake.GetRow(this.viewUchiwake.FocusedRowHandle);

                    //変更された値が０の場合は表示金額を0にする
                    if (uchiwakeInfo.金額 == 0)
                    {
                        // A row whose decimal 金額 is zero gets the text "0", so the two stay
                        // consistent.
                        uchiwakeInfo.表示金額 = "0";
                        uchiwakeInfo.金額 = 0;
                    }

                    //編集フラグをONとする
                    this.m入力制御.編集フラグ = true;
                    // Typing digits and then leaving the editor marks the row entered here, as
                    // CellValueChanged also does.
                    uchiwakeInfo.金額入力済みフラグ = true;

                    // Reset so that a later Leave without typing marks nothing.
                    this.mキー入力フラグ = false;
                }

                //現在フォーカスされている行
                int savedFocusedRowHandle = this.viewUchiwake.FocusedRowHandle;
                //現在フォーカスされている列
                GridColumn savedFocusedColumn = this.viewUchiwake.FocusedColumn;

                //グリッドの再描画を行う。金額が表示されていたり、交互にチェックが入っていたり、色が入っていたりする現象の解消
                this.RefreshUchiwakeGrid();

                //フォーカスをグリッドに戻す
                this.viewUchiwake.FocusedRowHandle = savedFocusedRowHandle;
                // Focus is saved before RefreshUchiwakeGrid and restored after it, because
                // rebinding the data source can move the focused row and column.
                this.viewUchiwake.FocusedColumn = savedFocusedColumn;
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                XtraMessageBox.Show("「内訳書ビュー」フォーカス列変更イベント処理でエラーが発生しました。",
                    "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 文字色を変更する
        /// </summary>
        /// <param name="uchiwakeInfo">手入力可能かチェックしたい行オブジェクト</param>
        /// <returns>文字色</returns>
        private Color GetMojiColor(KoujihiUchiwakeMeisaiInfo uchiwakeInfo)
        {
            try
            {
                // Returns black when there is no row, outside stacking mode, and for rows whose
                // amount can't be entered.
                if(uchiwakeInfo == null)
                {
                    return Color.Black;
                }

                if(this.m入力制御.積み上げフラグ == false)
                {
                    return Color.Black;
                }

                if(!this.CanInputKingaku(uchiwakeInfo))
                {
                    return Color.Black;
                }

                // Otherwise follows CustomDrawCell's case order, so the focused amount cell keeps
                // its warning colour: red or green when 表示金額 parses to zero or less.
                KoujihiUchiwakeMeisaiInfo nextInfo = this.m入力制御.工事費内訳書.GetNextInfoByIndex(uchiwakeInfo.インデックス);

                Color color = Color.Black;

                if (uchiwakeInfo.レベル == 工事費内訳ツリーレベル.レベル９ 
                    && uchiwakeInfo.体系種別 == 工事費内訳積算体系種別.数量情報体系)
                {
                    if (Convert.ToDecimal(uchiwakeInfo.表示金額) <= 0)
                    {
                        color = Color.Red;
                    }
                }
                if (uchiwakeInfo.レベル == 工事費内訳ツリーレベル.レベル１０)
                {
                    if (uchiwakeInfo.体系種別 == 工事費内訳積算体系種別.金額情報体系)
                    {
                        if (Convert.ToDecimal(uchiwakeInfo.表示金額) <= 0)
                        {
                            color = Color.Red;
                        }
                    }
                    else
                    {
                        if (Convert.ToDecimal(uchiwakeInfo.表示金額) <= 0)
                        {
                            color = Color.Green;
                        }
                    }
                }
                else if (uchiwakeInfo.レベル == 工事費内訳ツリーレベル.レベル１１ 
                    && uchiwakeInfo.体系種別 == 工事費内訳積算体系種別.金額情報体系)
                {
                    if (Convert.ToDecimal(uchiwakeInfo.表示金額) <= 0)
                    {
                        color =  Color.Green;
                    }
                }
                else if (nextInfo == null)
                {
                    if (Convert.ToDecimal(uchiwakeInfo.表示金額) <= 0)
                    {
                        color = Color.Red;
                    }
                }
                else if (uchiwakeInfo.レベル >= nextInfo.レベル
                    && uchiwakeInfo.計算方法 != 工事費内訳費目金額計算方法.行調整)
                {
                    if (Convert.ToDecimal(uchiwakeInfo.表示金額) <= 0)
                    {
                        color = Color.Red;
                    }
                }

                return color;
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                throw new MainException(ex.Message, ex);
            }
        }

        /// <summary>
        /// ①②行単位の色がえを行う
        /// </summary>
        private void SetColorChange()
        {
            try
            {
                this.mログサービス.Debug(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);

                //積み上げ計算モードが出ない場合は制御を行わない
                if (!this.m入力制御.積み上げフラグ)
                {
                    // Shading is used only in stacking mode, so nothing is flagged otherwise.
                    return;
                }

                foreach (KoujihiUchiwakeMeisaiInfo meisaiInfo in this.m入力制御.工事費内訳書.明細行情報リスト)
                {
                    //色がえ対象確認を行う
                    if (CanInputKingaku(meisaiInfo))
                    {
                        //次行取得
                        KoujihiUchiwakeMeisaiInfo nextInfo = this.m入力制御.工事費内訳書.GetNextInfoByIndex(meisaiInfo.インデックス);

                        // Among enterable rows, flags quantity-system level 9 rows, amount-system
                        // level 10 rows, the last row and non-行調整 leaves. Amount-system level 11
                        // rows and other level 10 rows stay unflagged. This method only ever sets
                        // the flag, and Load calls it before the grid is bound.
                        if(meisaiInfo.レベル == 工事費内訳ツリーレベル.レベル９ 
                            && meisaiInfo.体系種別 == 工事費内訳積算体系種別.数量情報体系)
                        {
                            meisaiInfo.色がえフラグ = true;
                        }
                        if(meisaiInfo.レベル == 工事費内訳ツリーレベル.レベル１０)
                        {
                            if(meisaiInfo.体系種別 == 工事費内訳積算体系種別.金額情報体系)
                            {
                                meisaiInfo.色がえフラグ = true;
                            }
                        }
                        else if(meisaiInfo.レベル == 工事費内訳ツリーレベル.レベル１１
                            && meisaiInfo.体系種別 == 工事費内訳積算体系種別.金額情報体系)
                        {
                            //対象外のため処理なし
                        }
                        else if (nextInfo == null)
                        {
                            meisaiInfo.色がえフラグ = true;
                        }
                        else if (meisaiInfo.レベル >= nextInfo.レベル && meisaiInfo.計算方法 != 工事費内訳費目金額計算方法.行調整)
                        {
                            meisaiInfo.色がえフラグ = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.mログサービス.Error(this.GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty, ex.Message);
                // Errors are reported with the load-error text because Load is where this runs.
                XtraMessageBox.Show("「工事費内訳書編集画面」フォームロードイベント処理でエラーが発生しました。",
                    "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 数値のスカロール時は何もしない
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void repositoryItemTextEdit1_Spin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
        {
            //スピンイベントを処理済みとして指定。これにより何もしないようにする
            e.Handled = true;
        }

        #region 終了処理
        /// <summary>
        /// リソースをクリーンアップする
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を破棄しない場合は false</param>
        protected override void Dispose(bool disposing)
        {
            // The fields are cleared only when disposing with the components container present.
            // base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();

                //メンバ変数を初期化する
                this.mロード中フラグ = false;
                // When the close went ahead, FormClosing has already disposed the control, so here
                // only the reference is dropped.
                this.m入力制御 = null;
                this.m表示明細リスト = null;
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
