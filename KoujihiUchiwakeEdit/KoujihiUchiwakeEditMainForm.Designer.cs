namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit
{
    partial class KoujihiUchiwakeEditMainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KoujihiUchiwakeEditMainForm));
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.BarSubItemFile = new DevExpress.XtraBars.BarSubItem();
            this.barItemFileSubOpen = new DevExpress.XtraBars.BarButtonItem();
            this.barItemFileSubSave = new DevExpress.XtraBars.BarButtonItem();
            this.barItemFileSubPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barItemFileSubClose = new DevExpress.XtraBars.BarButtonItem();
            this.barItemFileSubEnd = new DevExpress.XtraBars.BarButtonItem();
            this.BarSubItemHelp = new DevExpress.XtraBars.BarSubItem();
            this.barItemHelpSubVersion = new DevExpress.XtraBars.BarButtonItem();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barButtonIconOpen = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonIconSave = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonIconPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList2 = new System.Windows.Forms.ImageList();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2});
            this.barManager1.CloseButtonAffectAllTabs = false;
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageList2;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.BarSubItemFile,
            this.barItemFileSubOpen,
            this.barItemFileSubSave,
            this.barItemFileSubClose,
            this.barItemFileSubEnd,
            this.BarSubItemHelp,
            this.barItemHelpSubVersion,
            this.barStaticItem1,
            this.barButtonItem1,
            this.barItemFileSubPrint,
            this.barButtonIconOpen,
            this.barButtonIconSave,
            this.barButtonIconPrint});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 13;
            this.barManager1.ShowFullMenus = true;
            this.barManager1.UseF10KeyForMenu = false;
            // 
            // bar1
            // 
            this.bar1.BarName = "Main menu";
            this.bar1.CanDockStyle = ((DevExpress.XtraBars.BarCanDockStyle)((((DevExpress.XtraBars.BarCanDockStyle.Left | DevExpress.XtraBars.BarCanDockStyle.Top) 
            | DevExpress.XtraBars.BarCanDockStyle.Right) 
            | DevExpress.XtraBars.BarCanDockStyle.Bottom)));
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarSubItemFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarSubItemHelp)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "工事費内訳書入力メインメニュー";
            // 
            // BarSubItemFile
            // 
            this.BarSubItemFile.Caption = "ファイル(&F)";
            this.BarSubItemFile.Id = 0;
            this.BarSubItemFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemFileSubOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemFileSubSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemFileSubPrint, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemFileSubClose, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemFileSubEnd)});
            this.BarSubItemFile.Name = "BarSubItemFile";
            // 
            // barItemFileSubOpen
            // 
            this.barItemFileSubOpen.Caption = "開く(&O)";
            this.barItemFileSubOpen.Id = 1;
            this.barItemFileSubOpen.Name = "barItemFileSubOpen";
            this.barItemFileSubOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemFileSubOpen_ItemClick);
            // 
            // barItemFileSubSave
            // 
            this.barItemFileSubSave.Caption = "保存(&S)";
            this.barItemFileSubSave.Id = 2;
            this.barItemFileSubSave.Name = "barItemFileSubSave";
            this.barItemFileSubSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemFileSubSave_ItemClick);
            // 
            // barItemFileSubPrint
            // 
            this.barItemFileSubPrint.Caption = "印刷(&P)";
            this.barItemFileSubPrint.Id = 9;
            this.barItemFileSubPrint.Name = "barItemFileSubPrint";
            this.barItemFileSubPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemFileSubPrint_ItemClick);
            // 
            // barItemFileSubClose
            // 
            this.barItemFileSubClose.Caption = "閉じる(&C)";
            this.barItemFileSubClose.Id = 3;
            this.barItemFileSubClose.Name = "barItemFileSubClose";
            this.barItemFileSubClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemFileSubClose_ItemClick);
            // 
            // barItemFileSubEnd
            // 
            this.barItemFileSubEnd.Caption = "終了(&X)";
            this.barItemFileSubEnd.Id = 4;
            this.barItemFileSubEnd.Name = "barItemFileSubEnd";
            this.barItemFileSubEnd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemFileSubEnd_ItemClick);
            // 
            // BarSubItemHelp
            // 
            this.BarSubItemHelp.Caption = "ヘルプ(&H)";
            this.BarSubItemHelp.Id = 5;
            this.BarSubItemHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemHelpSubVersion)});
            this.BarSubItemHelp.Name = "BarSubItemHelp";
            // 
            // barItemHelpSubVersion
            // 
            this.barItemHelpSubVersion.Caption = "バージョン情報(&V)";
            this.barItemHelpSubVersion.Id = 6;
            this.barItemHelpSubVersion.Name = "barItemHelpSubVersion";
            this.barItemHelpSubVersion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemHelpSubVersion_ItemClick);
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 1;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonIconOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonIconSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonIconPrint)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Custom 3";
            // 
            // barButtonIconOpen
            // 
            this.barButtonIconOpen.Hint = "開く";
            this.barButtonIconOpen.Id = 10;
            this.barButtonIconOpen.ImageOptions.ImageIndex = 21;
            this.barButtonIconOpen.Name = "barButtonIconOpen";
            this.barButtonIconOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonIconOpen_ItemClick);
            // 
            // barButtonIconSave
            // 
            this.barButtonIconSave.Hint = "保存";
            this.barButtonIconSave.Id = 11;
            this.barButtonIconSave.ImageOptions.ImageIndex = 22;
            this.barButtonIconSave.Name = "barButtonIconSave";
            this.barButtonIconSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonIconSave_ItemClick);
            // 
            // barButtonIconPrint
            // 
            this.barButtonIconPrint.Hint = "印刷";
            this.barButtonIconPrint.Id = 12;
            this.barButtonIconPrint.ImageOptions.ImageIndex = 23;
            this.barButtonIconPrint.Name = "barButtonIconPrint";
            this.barButtonIconPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonIconPrint_ItemClick);
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(702, 57);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 703);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(702, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 57);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 646);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(702, 57);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 646);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2.Images.SetKeyName(0, "031.bmp");
            this.imageList2.Images.SetKeyName(1, "032.bmp");
            this.imageList2.Images.SetKeyName(2, "033.bmp");
            this.imageList2.Images.SetKeyName(3, "034.bmp");
            this.imageList2.Images.SetKeyName(4, "035.bmp");
            this.imageList2.Images.SetKeyName(5, "036.bmp");
            this.imageList2.Images.SetKeyName(6, "037.bmp");
            this.imageList2.Images.SetKeyName(7, "038.bmp");
            this.imageList2.Images.SetKeyName(8, "039.bmp");
            this.imageList2.Images.SetKeyName(9, "040.bmp");
            this.imageList2.Images.SetKeyName(10, "041.bmp");
            this.imageList2.Images.SetKeyName(11, "042.bmp");
            this.imageList2.Images.SetKeyName(12, "043.bmp");
            this.imageList2.Images.SetKeyName(13, "044.bmp");
            this.imageList2.Images.SetKeyName(14, "045.bmp");
            this.imageList2.Images.SetKeyName(15, "046.bmp");
            this.imageList2.Images.SetKeyName(16, "047.bmp");
            this.imageList2.Images.SetKeyName(17, "048.bmp");
            this.imageList2.Images.SetKeyName(18, "049.bmp");
            this.imageList2.Images.SetKeyName(19, "050.bmp");
            this.imageList2.Images.SetKeyName(20, "051.bmp");
            this.imageList2.Images.SetKeyName(21, "052.bmp");
            this.imageList2.Images.SetKeyName(22, "053.bmp");
            this.imageList2.Images.SetKeyName(23, "054.bmp");
            this.imageList2.Images.SetKeyName(24, "058.bmp");
            this.imageList2.Images.SetKeyName(25, "060.bmp");
            this.imageList2.Images.SetKeyName(26, "061.bmp");
            this.imageList2.Images.SetKeyName(27, "062.bmp");
            this.imageList2.Images.SetKeyName(28, "066.bmp");
            this.imageList2.Images.SetKeyName(29, "067.bmp");
            this.imageList2.Images.SetKeyName(30, "067_1.bmp");
            this.imageList2.Images.SetKeyName(31, "067_2.bmp");
            this.imageList2.Images.SetKeyName(32, "077.bmp");
            this.imageList2.Images.SetKeyName(33, "084.bmp");
            this.imageList2.Images.SetKeyName(34, "102.bmp");
            this.imageList2.Images.SetKeyName(35, "103.bmp");
            this.imageList2.Images.SetKeyName(36, "110.bmp");
            this.imageList2.Images.SetKeyName(37, "111.bmp");
            this.imageList2.Images.SetKeyName(38, "112.bmp");
            this.imageList2.Images.SetKeyName(39, "118.bmp");
            this.imageList2.Images.SetKeyName(40, "119.bmp");
            this.imageList2.Images.SetKeyName(41, "122.bmp");
            this.imageList2.Images.SetKeyName(42, "123.bmp");
            this.imageList2.Images.SetKeyName(43, "133.bmp");
            this.imageList2.Images.SetKeyName(44, "134.bmp");
            this.imageList2.Images.SetKeyName(45, "134_3.bmp");
            this.imageList2.Images.SetKeyName(46, "135.bmp");
            this.imageList2.Images.SetKeyName(47, "135_1.bmp");
            this.imageList2.Images.SetKeyName(48, "136.bmp");
            this.imageList2.Images.SetKeyName(49, "136_2.bmp");
            this.imageList2.Images.SetKeyName(50, "138.bmp");
            this.imageList2.Images.SetKeyName(51, "H.ico");
            this.imageList2.Images.SetKeyName(52, "O.ico");
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "barStaticItem1";
            this.barStaticItem1.Id = 7;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "p";
            this.barButtonItem1.Id = 8;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "AppSkin";
            // 
            // KoujihiUchiwakeEditMainForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(702, 703);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IsMdiContainer = true;
            this.MinimumSize = new System.Drawing.Size(652, 533);
            this.Name = "KoujihiUchiwakeEditMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工事費内訳書作成ツール";
            this.Load += new System.EventHandler(this.KoujihiUchiwakeEditMainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem BarSubItemFile;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barItemFileSubOpen;
        private DevExpress.XtraBars.BarButtonItem barItemFileSubSave;
        private DevExpress.XtraBars.BarButtonItem barItemFileSubClose;
        private DevExpress.XtraBars.BarButtonItem barItemFileSubEnd;
        private DevExpress.XtraBars.BarSubItem BarSubItemHelp;
        private DevExpress.XtraBars.BarButtonItem barItemHelpSubVersion;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraBars.BarButtonItem barItemFileSubPrint;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem barButtonIconOpen;
        private DevExpress.XtraBars.BarButtonItem barButtonIconSave;
        private DevExpress.XtraBars.BarButtonItem barButtonIconPrint;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private System.Windows.Forms.ImageList imageList2;
    }
}
