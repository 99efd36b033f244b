namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit
{
    partial class KoujihiUchiwakeEditKogamenForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEdtCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.textEdtSoftName = new DevExpress.XtraEditors.TextEdit();
            this.labelSoftName = new DevExpress.XtraEditors.LabelControl();
            this.radioGrpSekiHouhou = new DevExpress.XtraEditors.RadioGroup();
            this.gridUchiwake = new DevExpress.XtraGrid.GridControl();
            this.viewUchiwake = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnHyoji = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnMeisyo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSuryo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTani = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKingaku = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.labelMatterNo = new DevExpress.XtraEditors.LabelControl();
            this.labelSaveCount = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtSoftName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGrpSekiHouhou.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUchiwake)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUchiwake)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(10, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(59, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "案件番号：";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(23, 31);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(46, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "企業名：";
            // 
            // textEdtCompanyName
            // 
            this.textEdtCompanyName.EditValue = "";
            this.textEdtCompanyName.Location = new System.Drawing.Point(77, 29);
            this.textEdtCompanyName.Name = "textEdtCompanyName";
            this.textEdtCompanyName.Properties.Appearance.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textEdtCompanyName.Properties.Appearance.Options.UseFont = true;
            this.textEdtCompanyName.Size = new System.Drawing.Size(468, 20);
            this.textEdtCompanyName.TabIndex = 1;
            this.textEdtCompanyName.EditValueChanged += new System.EventHandler(this.textEdtCompanyName_EditValueChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(360, 10);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(85, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "雛形作成回数：";
            // 
            // groupControl1
            // 
            this.groupControl1.Appearance.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupControl1.Appearance.Options.UseFont = true;
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.textEdtSoftName);
            this.groupControl1.Controls.Add(this.labelSoftName);
            this.groupControl1.Controls.Add(this.radioGrpSekiHouhou);
            this.groupControl1.Location = new System.Drawing.Point(10, 53);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(535, 110);
            this.groupControl1.TabIndex = 3;
            this.groupControl1.Text = "積算方法";
            this.groupControl1.UseDisabledStatePainter = false;
            // 
            // textEdtSoftName
            // 
            this.textEdtSoftName.Location = new System.Drawing.Point(224, 29);
            this.textEdtSoftName.Name = "textEdtSoftName";
            this.textEdtSoftName.Properties.Appearance.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textEdtSoftName.Properties.Appearance.Options.UseFont = true;
            this.textEdtSoftName.Size = new System.Drawing.Size(306, 20);
            this.textEdtSoftName.TabIndex = 2;
            this.textEdtSoftName.EditValueChanged += new System.EventHandler(this.textEdtSoftName_EditValueChanged);
            // 
            // labelSoftName
            // 
            this.labelSoftName.Appearance.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoftName.Appearance.Options.UseFont = true;
            this.labelSoftName.Location = new System.Drawing.Point(168, 33);
            this.labelSoftName.Name = "labelSoftName";
            this.labelSoftName.Size = new System.Drawing.Size(48, 13);
            this.labelSoftName.TabIndex = 1;
            this.labelSoftName.Text = "ソフト名：";
            // 
            // radioGrpSekiHouhou
            // 
            this.radioGrpSekiHouhou.Location = new System.Drawing.Point(5, 24);
            this.radioGrpSekiHouhou.Name = "radioGrpSekiHouhou";
            this.radioGrpSekiHouhou.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGrpSekiHouhou.Properties.Appearance.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioGrpSekiHouhou.Properties.Appearance.Options.UseBackColor = true;
            this.radioGrpSekiHouhou.Properties.Appearance.Options.UseFont = true;
            this.radioGrpSekiHouhou.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGrpSekiHouhou.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("shihan", "市販のソフトを使用"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("jisya", "自社の積算ソフトを使用"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("tsumi", "積み上げにより行った")});
            this.radioGrpSekiHouhou.Size = new System.Drawing.Size(157, 81);
            this.radioGrpSekiHouhou.TabIndex = 0;
            this.radioGrpSekiHouhou.SelectedIndexChanged += new System.EventHandler(this.radioGrpSekiHouhou_SelectedIndexChanged);
            // 
            // gridUchiwake
            // 
            this.gridUchiwake.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridUchiwake.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridUchiwake.Location = new System.Drawing.Point(10, 170);
            this.gridUchiwake.MainView = this.viewUchiwake;
            this.gridUchiwake.Name = "gridUchiwake";
            this.gridUchiwake.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.gridUchiwake.Size = new System.Drawing.Size(720, 339);
            this.gridUchiwake.TabIndex = 4;
            this.gridUchiwake.UseDisabledStatePainter = false;
            this.gridUchiwake.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewUchiwake});
            this.gridUchiwake.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridUchiwake_EditorKeyDown);
            this.gridUchiwake.EditorKeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridUchiwake_EditorKeyPress);
            // 
            // viewUchiwake
            // 
            this.viewUchiwake.Appearance.ColumnFilterButton.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.ColumnFilterButton.Options.UseFont = true;
            this.viewUchiwake.Appearance.ColumnFilterButtonActive.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.ColumnFilterButtonActive.Options.UseFont = true;
            this.viewUchiwake.Appearance.CustomizationFormHint.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.CustomizationFormHint.Options.UseFont = true;
            this.viewUchiwake.Appearance.DetailTip.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.DetailTip.Options.UseFont = true;
            this.viewUchiwake.Appearance.Empty.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.Empty.Options.UseFont = true;
            this.viewUchiwake.Appearance.EvenRow.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.EvenRow.Options.UseFont = true;
            this.viewUchiwake.Appearance.FilterCloseButton.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.FilterCloseButton.Options.UseFont = true;
            this.viewUchiwake.Appearance.FilterPanel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.FilterPanel.Options.UseFont = true;
            this.viewUchiwake.Appearance.FixedLine.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.FixedLine.Options.UseFont = true;
            this.viewUchiwake.Appearance.FocusedCell.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.viewUchiwake.Appearance.FocusedCell.Options.UseFont = true;
            this.viewUchiwake.Appearance.FocusedRow.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.FocusedRow.Options.UseFont = true;
            this.viewUchiwake.Appearance.FooterPanel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.FooterPanel.Options.UseFont = true;
            this.viewUchiwake.Appearance.GroupButton.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.GroupButton.Options.UseFont = true;
            this.viewUchiwake.Appearance.GroupFooter.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.GroupFooter.Options.UseFont = true;
            this.viewUchiwake.Appearance.GroupPanel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.GroupPanel.Options.UseFont = true;
            this.viewUchiwake.Appearance.GroupRow.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.GroupRow.Options.UseFont = true;
            this.viewUchiwake.Appearance.HeaderPanel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.HeaderPanel.Options.UseFont = true;
            this.viewUchiwake.Appearance.HideSelectionRow.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.HideSelectionRow.Options.UseFont = true;
            this.viewUchiwake.Appearance.HorzLine.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.HorzLine.Options.UseFont = true;
            this.viewUchiwake.Appearance.OddRow.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.OddRow.Options.UseFont = true;
            this.viewUchiwake.Appearance.Preview.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.Preview.Options.UseFont = true;
            this.viewUchiwake.Appearance.Row.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.Row.Options.UseFont = true;
            this.viewUchiwake.Appearance.RowSeparator.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.RowSeparator.Options.UseFont = true;
            this.viewUchiwake.Appearance.SelectedRow.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.SelectedRow.Options.UseFont = true;
            this.viewUchiwake.Appearance.TopNewRow.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.TopNewRow.Options.UseFont = true;
            this.viewUchiwake.Appearance.VertLine.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.VertLine.Options.UseFont = true;
            this.viewUchiwake.Appearance.ViewCaption.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewUchiwake.Appearance.ViewCaption.Options.UseFont = true;
            this.viewUchiwake.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnHyoji,
            this.gridColumnLevel,
            this.gridColumnMeisyo,
            this.gridColumnSuryo,
            this.gridColumnTani,
            this.gridColumnKingaku});
            styleFormatCondition1.Appearance.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            styleFormatCondition1.Appearance.Options.UseFont = true;
            styleFormatCondition1.ApplyToRow = true;
            this.viewUchiwake.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.viewUchiwake.GridControl = this.gridUchiwake;
            this.viewUchiwake.IndicatorWidth = 40;
            this.viewUchiwake.Name = "viewUchiwake";
            this.viewUchiwake.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.viewUchiwake.OptionsCustomization.AllowFilter = false;
            this.viewUchiwake.OptionsCustomization.AllowGroup = false;
            this.viewUchiwake.OptionsCustomization.AllowSort = false;
            this.viewUchiwake.OptionsFind.AllowFindPanel = false;
            this.viewUchiwake.OptionsLayout.Columns.AddNewColumns = false;
            this.viewUchiwake.OptionsMenu.EnableColumnMenu = false;
            this.viewUchiwake.OptionsMenu.EnableFooterMenu = false;
            this.viewUchiwake.OptionsMenu.EnableGroupPanelMenu = false;
            this.viewUchiwake.OptionsNavigation.UseOfficePageNavigation = false;
            this.viewUchiwake.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.viewUchiwake.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
            this.viewUchiwake.OptionsView.ShowGroupPanel = false;
            this.viewUchiwake.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.viewUchiwake_CustomDrawRowIndicator);
            this.viewUchiwake.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.viewUchiwake_CustomDrawCell);
            this.viewUchiwake.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.viewUchiwake_CustomRowCellEdit);
            this.viewUchiwake.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.viewUchiwake_FocusedRowChanged);
            this.viewUchiwake.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.viewUchiwake_FocusedColumnChanged);
            this.viewUchiwake.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.viewUchiwake_CellValueChanged);
            this.viewUchiwake.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.viewUchiwake_KeyPress);
            this.viewUchiwake.DoubleClick += new System.EventHandler(this.viewUchiwake_DoubleClick);
            this.viewUchiwake.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.viewUchiwake_ValidatingEditor);
            // 
            // gridColumnHyoji
            // 
            this.gridColumnHyoji.AppearanceCell.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gridColumnHyoji.AppearanceCell.Options.UseFont = true;
            this.gridColumnHyoji.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnHyoji.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnHyoji.AppearanceHeader.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gridColumnHyoji.AppearanceHeader.Options.UseFont = true;
            this.gridColumnHyoji.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnHyoji.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnHyoji.Caption = "表示";
            this.gridColumnHyoji.FieldName = "表示";
            this.gridColumnHyoji.Name = "gridColumnHyoji";
            this.gridColumnHyoji.OptionsColumn.AllowEdit = false;
            this.gridColumnHyoji.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnHyoji.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnHyoji.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnHyoji.OptionsColumn.AllowMove = false;
            this.gridColumnHyoji.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnHyoji.Visible = true;
            this.gridColumnHyoji.VisibleIndex = 0;
            this.gridColumnHyoji.Width = 44;
            // 
            // gridColumnLevel
            // 
            this.gridColumnLevel.AppearanceCell.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridColumnLevel.AppearanceCell.Options.UseFont = true;
            this.gridColumnLevel.AppearanceHeader.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridColumnLevel.AppearanceHeader.Options.UseFont = true;
            this.gridColumnLevel.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnLevel.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnLevel.Caption = "レベル";
            this.gridColumnLevel.FieldName = "表示用レベル";
            this.gridColumnLevel.Name = "gridColumnLevel";
            this.gridColumnLevel.OptionsColumn.AllowEdit = false;
            this.gridColumnLevel.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnLevel.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnLevel.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnLevel.OptionsColumn.AllowMove = false;
            this.gridColumnLevel.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnLevel.Visible = true;
            this.gridColumnLevel.VisibleIndex = 1;
            this.gridColumnLevel.Width = 69;
            // 
            // gridColumnMeisyo
            // 
            this.gridColumnMeisyo.AppearanceCell.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridColumnMeisyo.AppearanceCell.Options.UseFont = true;
            this.gridColumnMeisyo.AppearanceHeader.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridColumnMeisyo.AppearanceHeader.Options.UseFont = true;
            this.gridColumnMeisyo.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnMeisyo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnMeisyo.Caption = "項目";
            this.gridColumnMeisyo.FieldName = "表示名称";
            this.gridColumnMeisyo.Name = "gridColumnMeisyo";
            this.gridColumnMeisyo.OptionsColumn.AllowEdit = false;
            this.gridColumnMeisyo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnMeisyo.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnMeisyo.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnMeisyo.OptionsColumn.AllowMove = false;
            this.gridColumnMeisyo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnMeisyo.Visible = true;
            this.gridColumnMeisyo.VisibleIndex = 2;
            this.gridColumnMeisyo.Width = 290;
            // 
            // gridColumnSuryo
            // 
            this.gridColumnSuryo.AppearanceCell.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridColumnSuryo.AppearanceCell.Options.UseFont = true;
            this.gridColumnSuryo.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnSuryo.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumnSuryo.AppearanceHeader.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridColumnSuryo.AppearanceHeader.Options.UseFont = true;
            this.gridColumnSuryo.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnSuryo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnSuryo.Caption = "数量";
            this.gridColumnSuryo.DisplayFormat.FormatString = "#.##0";
            this.gridColumnSuryo.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnSuryo.FieldName = "数量";
            this.gridColumnSuryo.ImageOptions.Alignment = System.Drawing.StringAlignment.Far;
            this.gridColumnSuryo.Name = "gridColumnSuryo";
            this.gridColumnSuryo.OptionsColumn.AllowEdit = false;
            this.gridColumnSuryo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSuryo.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnSuryo.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSuryo.OptionsColumn.AllowMove = false;
            this.gridColumnSuryo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSuryo.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            this.gridColumnSuryo.Visible = true;
            this.gridColumnSuryo.VisibleIndex = 3;
            this.gridColumnSuryo.Width = 80;
            // 
            // gridColumnTani
            // 
            this.gridColumnTani.AppearanceCell.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridColumnTani.AppearanceCell.Options.UseFont = true;
            this.gridColumnTani.AppearanceHeader.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridColumnTani.AppearanceHeader.Options.UseFont = true;
            this.gridColumnTani.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnTani.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnTani.Caption = "単位";
            this.gridColumnTani.FieldName = "単位";
            this.gridColumnTani.Name = "gridColumnTani";
            this.gridColumnTani.OptionsColumn.AllowEdit = false;
            this.gridColumnTani.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnTani.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnTani.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnTani.OptionsColumn.AllowMove = false;
            this.gridColumnTani.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnTani.Visible = true;
            this.gridColumnTani.VisibleIndex = 4;
            this.gridColumnTani.Width = 69;
            // 
            // gridColumnKingaku
            // 
            this.gridColumnKingaku.AppearanceCell.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridColumnKingaku.AppearanceCell.Options.UseFont = true;
            this.gridColumnKingaku.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnKingaku.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumnKingaku.AppearanceHeader.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gridColumnKingaku.AppearanceHeader.Options.UseFont = true;
            this.gridColumnKingaku.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnKingaku.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnKingaku.Caption = "金額";
            this.gridColumnKingaku.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridColumnKingaku.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnKingaku.FieldName = "表示金額";
            this.gridColumnKingaku.ImageOptions.Alignment = System.Drawing.StringAlignment.Far;
            this.gridColumnKingaku.Name = "gridColumnKingaku";
            this.gridColumnKingaku.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnKingaku.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnKingaku.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnKingaku.OptionsColumn.AllowMove = false;
            this.gridColumnKingaku.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnKingaku.Visible = true;
            this.gridColumnKingaku.VisibleIndex = 5;
            this.gridColumnKingaku.Width = 124;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Mask.EditMask = "##,###,###,###,##0;";
            this.repositoryItemTextEdit1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.repositoryItemTextEdit1_Spin);
            // 
            // labelMatterNo
            // 
            this.labelMatterNo.Appearance.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMatterNo.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelMatterNo.Appearance.Options.UseFont = true;
            this.labelMatterNo.Appearance.Options.UseForeColor = true;
            this.labelMatterNo.Location = new System.Drawing.Point(77, 10);
            this.labelMatterNo.Name = "labelMatterNo";
            this.labelMatterNo.Size = new System.Drawing.Size(126, 13);
            this.labelMatterNo.TabIndex = 5;
            this.labelMatterNo.Text = "000000000000000001";
            // 
            // labelSaveCount
            // 
            this.labelSaveCount.Appearance.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSaveCount.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelSaveCount.Appearance.Options.UseFont = true;
            this.labelSaveCount.Appearance.Options.UseForeColor = true;
            this.labelSaveCount.Location = new System.Drawing.Point(453, 10);
            this.labelSaveCount.Name = "labelSaveCount";
            this.labelSaveCount.Size = new System.Drawing.Size(7, 13);
            this.labelSaveCount.TabIndex = 5;
            this.labelSaveCount.Text = "1";
            // 
            // KoujihiUchiwakeEditKogamenForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(742, 521);
            this.Controls.Add(this.labelSaveCount);
            this.Controls.Add(this.labelMatterNo);
            this.Controls.Add(this.gridUchiwake);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.textEdtCompanyName);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IconOptions.ShowIcon = false;
            this.MinimumSize = new System.Drawing.Size(639, 435);
            this.Name = "KoujihiUchiwakeEditKogamenForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "工事費内訳書編集画面";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.KoujihiUchiwakeEditKogamenForm_FormClosing);
            this.Load += new System.EventHandler(this.KoujihiUchiwakeEditKogamenForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEdtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtSoftName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGrpSekiHouhou.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUchiwake)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUchiwake)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textEdtCompanyName;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.RadioGroup radioGrpSekiHouhou;
        private DevExpress.XtraEditors.TextEdit textEdtSoftName;
        private DevExpress.XtraEditors.LabelControl labelSoftName;
        private DevExpress.XtraGrid.GridControl gridUchiwake;
        private DevExpress.XtraGrid.Views.Grid.GridView viewUchiwake;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnHyoji;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLevel;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnMeisyo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSuryo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTani;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKingaku;
        private DevExpress.XtraEditors.LabelControl labelMatterNo;
        private DevExpress.XtraEditors.LabelControl labelSaveCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
    }
}
