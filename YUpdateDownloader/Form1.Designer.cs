namespace YUpdateDownloader
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_status;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button button_go2downloadPage;
        private System.Windows.Forms.Label label_progress;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label_status = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.button_go2downloadPage = new System.Windows.Forms.Button();
            this.label_progress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_status
            // 
            this.label_status.AutoSize = true;
            this.label_status.Font = new System.Drawing.Font("Microsoft YaHei", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_status.Location = new System.Drawing.Point(12, 9);
            this.label_status.Name = "label_status";
            this.label_status.Size = new System.Drawing.Size(100, 19);
            this.label_status.TabIndex = 0;
            this.label_status.Text = i18N.Downloading;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(16, 36);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(477, 23);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 1;
            // 
            // button_go2downloadPage
            // 
            this.button_go2downloadPage.Location = new System.Drawing.Point(369, 68);
            this.button_go2downloadPage.Name = "button_go2downloadPage";
            this.button_go2downloadPage.Size = new System.Drawing.Size(124, 29);
            this.button_go2downloadPage.TabIndex = 3;
            this.button_go2downloadPage.Text = i18N.DownloadManually;
            this.button_go2downloadPage.UseVisualStyleBackColor = true;
            this.button_go2downloadPage.Click += new System.EventHandler(this.button_go2downloadPage_Click);
            // 
            // label_progress
            // 
            this.label_progress.Location = new System.Drawing.Point(16, 68);
            this.label_progress.Name = "label_progress";
            this.label_progress.Size = new System.Drawing.Size(382, 29);
            this.label_progress.TabIndex = 4;
            this.label_progress.Text = i18N.Starting;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 106);
            this.Controls.Add(this.button_go2downloadPage);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label_status);
            this.Controls.Add(this.label_progress);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = i18N.Updating;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
