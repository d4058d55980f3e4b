namespace SkypeDeTRPG {
    partial class MainForm {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.axSkype1 = new AxSKYPE4COMLib.AxSkype();
			this.axSkype2 = new AxSKYPE4COMLib.AxSkype();
			this.axSkype3 = new AxSKYPE4COMLib.AxSkype();
			this.axSkype4 = new AxSKYPE4COMLib.AxSkype();
			this.CloseButton = new System.Windows.Forms.Button();
			this.SettingButton = new System.Windows.Forms.Button();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ツールToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.axSkype1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axSkype2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axSkype3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axSkype4)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// axSkype1
			// 
			this.axSkype1.Enabled = true;
			this.axSkype1.Location = new System.Drawing.Point(0, 0);
			this.axSkype1.Name = "axSkype1";
			this.axSkype1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axSkype1.OcxState")));
			this.axSkype1.Size = new System.Drawing.Size(152, 100);
			this.axSkype1.TabIndex = 0;
			// 
			// axSkype2
			// 
			this.axSkype2.Enabled = true;
			this.axSkype2.Location = new System.Drawing.Point(0, 0);
			this.axSkype2.Name = "axSkype2";
			this.axSkype2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axSkype2.OcxState")));
			this.axSkype2.Size = new System.Drawing.Size(75, 23);
			this.axSkype2.TabIndex = 1;
			// 
			// axSkype3
			// 
			this.axSkype3.Enabled = true;
			this.axSkype3.Location = new System.Drawing.Point(0, 0);
			this.axSkype3.Name = "axSkype3";
			this.axSkype3.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axSkype3.OcxState")));
			this.axSkype3.Size = new System.Drawing.Size(75, 23);
			this.axSkype3.TabIndex = 2;
			// 
			// axSkype4
			// 
			this.axSkype4.Enabled = true;
			this.axSkype4.Location = new System.Drawing.Point(0, 0);
			this.axSkype4.Name = "axSkype4";
			this.axSkype4.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axSkype4.OcxState")));
			this.axSkype4.Size = new System.Drawing.Size(75, 23);
			this.axSkype4.TabIndex = 3;
			// 
			// CloseButton
			// 
			this.CloseButton.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.CloseButton.ForeColor = System.Drawing.Color.Red;
			this.CloseButton.Location = new System.Drawing.Point(197, 228);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.TabIndex = 4;
			this.CloseButton.Text = "終了";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// SettingButton
			// 
			this.SettingButton.Enabled = false;
			this.SettingButton.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.SettingButton.ForeColor = System.Drawing.Color.Blue;
			this.SettingButton.Location = new System.Drawing.Point(12, 228);
			this.SettingButton.Name = "SettingButton";
			this.SettingButton.Size = new System.Drawing.Size(75, 23);
			this.SettingButton.TabIndex = 5;
			this.SettingButton.Text = "設定";
			this.SettingButton.UseVisualStyleBackColor = true;
			this.SettingButton.Click += new System.EventHandler(this.SettingButton_Click);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem,
            this.ツールToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(284, 26);
			this.menuStrip1.TabIndex = 6;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// ファイルToolStripMenuItem
			// 
			this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
			this.ファイルToolStripMenuItem.Size = new System.Drawing.Size(68, 22);
			this.ファイルToolStripMenuItem.Text = "ファイル";
			// 
			// ツールToolStripMenuItem
			// 
			this.ツールToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
			this.ツールToolStripMenuItem.Name = "ツールToolStripMenuItem";
			this.ツールToolStripMenuItem.Size = new System.Drawing.Size(56, 22);
			this.ツールToolStripMenuItem.Text = "ツール";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click_1);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 263);
			this.Controls.Add(this.SettingButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.axSkype1);
			this.Controls.Add(this.axSkype2);
			this.Controls.Add(this.axSkype3);
			this.Controls.Add(this.axSkype4);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainForm";
			this.Text = "Skype de TRPG";
			this.Load += new System.EventHandler(this.MainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.axSkype1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axSkype2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axSkype3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axSkype4)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion
        private AxSKYPE4COMLib.AxSkype axSkype1;
        private AxSKYPE4COMLib.AxSkype axSkype2;
        private AxSKYPE4COMLib.AxSkype axSkype3;
        private AxSKYPE4COMLib.AxSkype axSkype4;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button SettingButton;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ツールToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
    }
}
