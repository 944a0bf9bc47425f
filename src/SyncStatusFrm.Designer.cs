namespace OutlookAddIn
{
    partial class SyncStatusFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncStatusFrm));
            this.labelSync = new System.Windows.Forms.Label();
            this.progressBarSync = new System.Windows.Forms.ProgressBar();
            this.pictureBoxLoad = new System.Windows.Forms.PictureBox();
            this.labelSyncInfo = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonHide = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoad)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSync
            // 
            this.labelSync.AutoSize = true;
            this.labelSync.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSync.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.labelSync.Location = new System.Drawing.Point(80, 46);
            this.labelSync.Name = "labelSync";
            this.labelSync.Size = new System.Drawing.Size(133, 16);
            this.labelSync.TabIndex = 0;
            this.labelSync.Text = "Sync in Progress...";
            // 
            // progressBarSync
            // 
            this.progressBarSync.Location = new System.Drawing.Point(17, 78);
            this.progressBarSync.Name = "progressBarSync";
            this.progressBarSync.Size = new System.Drawing.Size(260, 23);
            this.progressBarSync.TabIndex = 1;
            // 
            // pictureBoxLoad
            // 
            this.pictureBoxLoad.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLoad.Image = global::OutlookAddIn.Properties.Resources.sync_green;
            this.pictureBoxLoad.Location = new System.Drawing.Point(219, 46);
            this.pictureBoxLoad.Name = "pictureBoxLoad";
            this.pictureBoxLoad.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxLoad.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxLoad.TabIndex = 2;
            this.pictureBoxLoad.TabStop = false;
            // 
            // labelSyncInfo
            // 
            this.labelSyncInfo.AutoSize = true;
            this.labelSyncInfo.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.labelSyncInfo.Location = new System.Drawing.Point(17, 108);
            this.labelSyncInfo.Name = "labelSyncInfo";
            this.labelSyncInfo.Size = new System.Drawing.Size(0, 13);
            this.labelSyncInfo.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::OutlookAddIn.Properties.Resources.bar;
            this.panel1.Controls.Add(this.buttonHide);
            this.panel1.Controls.Add(this.labelTitle);
            this.panel1.Location = new System.Drawing.Point(-2, -2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(296, 31);
            this.panel1.TabIndex = 5;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.labelTitle.Location = new System.Drawing.Point(10, 8);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(145, 16);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Sybenex SugarCRM Sync";
            // 
            // buttonHide
            // 
            this.buttonHide.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonHide.Location = new System.Drawing.Point(237, 7);
            this.buttonHide.Name = "buttonHide";
            this.buttonHide.Size = new System.Drawing.Size(42, 20);
            this.buttonHide.TabIndex = 1;
            this.buttonHide.Text = "Hide";
            this.buttonHide.UseVisualStyleBackColor = true;
            this.buttonHide.Click += new System.EventHandler(this.buttonHide_Click);
            // 
            // SyncStatusFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.OliveDrab;
            this.ClientSize = new System.Drawing.Size(288, 130);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelSyncInfo);
            this.Controls.Add(this.pictureBoxLoad);
            this.Controls.Add(this.progressBarSync);
            this.Controls.Add(this.labelSync);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(294, 158);
            this.MinimumSize = new System.Drawing.Size(294, 158);
            this.Name = "SyncStatusFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sync in Progress";
            this.Load += new System.EventHandler(this.SyncStatusFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoad)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelSync;
        public System.Windows.Forms.ProgressBar progressBarSync;
        private System.Windows.Forms.PictureBox pictureBoxLoad;
        public System.Windows.Forms.Label labelSyncInfo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonHide;
    }
}
