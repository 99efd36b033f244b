namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit
{
    partial class KoujihiUchiwakeEditVersionForm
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
            this.labelTitle = new DevExpress.XtraEditors.LabelControl();
            this.labelVersion = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.sButtonSysInfo = new DevExpress.XtraEditors.SimpleButton();
            this.sButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Appearance.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Appearance.Options.UseFont = true;
            this.labelTitle.Location = new System.Drawing.Point(100, 20);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(140, 13);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "工事費内訳書作成ツール";
            // 
            // labelVersion
            // 
            this.labelVersion.Appearance.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.Appearance.Options.UseFont = true;
            this.labelVersion.Location = new System.Drawing.Point(100, 40);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(116, 13);
            this.labelVersion.TabIndex = 0;
            this.labelVersion.Text = "ﾊﾞｰｼﾞｮﾝ\u3000：\u300001.01.00";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(100, 60);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(271, 26);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "工事費内訳書の入力を行う為のツールです。\r\n入札する案件に対応する金額を入力してください。";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureEdit1.EditValue = global::TalveLio.KoujihiUchiwake.KoujihiUchiwakeEdit.Properties.Resources._701_工事費内訳書作成ツール発注者用32;
            this.pictureEdit1.Location = new System.Drawing.Point(28, 20);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.Appearance.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pictureEdit1.Properties.Appearance.Options.UseFont = true;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(45, 45);
            this.pictureEdit1.TabIndex = 1;
            // 
            // sButtonSysInfo
            // 
            this.sButtonSysInfo.Appearance.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.sButtonSysInfo.Appearance.Options.UseFont = true;
            this.sButtonSysInfo.Location = new System.Drawing.Point(204, 112);
            this.sButtonSysInfo.Name = "sButtonSysInfo";
            this.sButtonSysInfo.Size = new System.Drawing.Size(85, 22);
            this.sButtonSysInfo.TabIndex = 2;
            this.sButtonSysInfo.Text = "ｼｽﾃﾑ情報(&S)";
            this.sButtonSysInfo.Click += new System.EventHandler(this.sButtonSysInfo_Click);
            // 
            // sButtonOK
            // 
            this.sButtonOK.Appearance.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sButtonOK.Appearance.Options.UseFont = true;
            this.sButtonOK.Location = new System.Drawing.Point(295, 112);
            this.sButtonOK.Name = "sButtonOK";
            this.sButtonOK.Size = new System.Drawing.Size(85, 22);
            this.sButtonOK.TabIndex = 3;
            this.sButtonOK.Text = "OK";
            this.sButtonOK.Click += new System.EventHandler(this.sButtonOK_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.Location = new System.Drawing.Point(10, 94);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(370, 14);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Paint += new System.Windows.Forms.PaintEventHandler(this.labelControl4_Paint);
            // 
            // KoujihiUchiwakeEditVersionForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 146);
            this.Controls.Add(this.sButtonOK);
            this.Controls.Add(this.sButtonSysInfo);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelTitle);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KoujihiUchiwakeEditVersionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "バージョン情報";
            this.Load += new System.EventHandler(this.KoujihiUchiwakeEditVersionForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelTitle;
        private DevExpress.XtraEditors.LabelControl labelVersion;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.SimpleButton sButtonSysInfo;
        private DevExpress.XtraEditors.SimpleButton sButtonOK;
        private DevExpress.XtraEditors.LabelControl labelControl4;
    }
}
