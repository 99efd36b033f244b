namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit
{
    partial class KoujihiUchiwakeEditPreviewForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.sButtonPageSetting = new DevExpress.XtraEditors.SimpleButton();
            this.sButtonPrint = new DevExpress.XtraEditors.SimpleButton();
            this.sButtonClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.webBrowser1);
            this.panelControl1.Location = new System.Drawing.Point(12, 12);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(710, 651);
            this.panelControl1.TabIndex = 0;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(2, 2);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(706, 647);
            this.webBrowser1.TabIndex = 0;
            // 
            // sButtonPageSetting
            // 
            this.sButtonPageSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sButtonPageSetting.Appearance.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.sButtonPageSetting.Appearance.Options.UseFont = true;
            this.sButtonPageSetting.Location = new System.Drawing.Point(455, 669);
            this.sButtonPageSetting.Name = "sButtonPageSetting";
            this.sButtonPageSetting.Size = new System.Drawing.Size(85, 22);
            this.sButtonPageSetting.TabIndex = 1;
            this.sButtonPageSetting.Text = "ページ設定";
            this.sButtonPageSetting.Click += new System.EventHandler(this.sButtonPageSetting_Click);
            // 
            // sButtonPrint
            // 
            this.sButtonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sButtonPrint.Appearance.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.sButtonPrint.Appearance.Options.UseFont = true;
            this.sButtonPrint.Location = new System.Drawing.Point(546, 669);
            this.sButtonPrint.Name = "sButtonPrint";
            this.sButtonPrint.Size = new System.Drawing.Size(85, 22);
            this.sButtonPrint.TabIndex = 2;
            this.sButtonPrint.Text = "印刷";
            this.sButtonPrint.Click += new System.EventHandler(this.sButtonPrint_Click);
            // 
            // sButtonClose
            // 
            this.sButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sButtonClose.Appearance.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.sButtonClose.Appearance.Options.UseFont = true;
            this.sButtonClose.Location = new System.Drawing.Point(637, 669);
            this.sButtonClose.Name = "sButtonClose";
            this.sButtonClose.Size = new System.Drawing.Size(85, 22);
            this.sButtonClose.TabIndex = 3;
            this.sButtonClose.Text = "閉じる";
            this.sButtonClose.Click += new System.EventHandler(this.sButtonClose_Click);
            // 
            // KoujihiUchiwakeEditPreviewForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 703);
            this.Controls.Add(this.sButtonClose);
            this.Controls.Add(this.sButtonPrint);
            this.Controls.Add(this.sButtonPageSetting);
            this.Controls.Add(this.panelControl1);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "KoujihiUchiwakeEditPreviewForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "印刷";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.KoujihiUchiwakeEditPreviewForm_FormClosed);
            this.Load += new System.EventHandler(this.KojihiUchiwakeEditPreviewForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private DevExpress.XtraEditors.SimpleButton sButtonPageSetting;
        private DevExpress.XtraEditors.SimpleButton sButtonPrint;
        private DevExpress.XtraEditors.SimpleButton sButtonClose;
    }
}
