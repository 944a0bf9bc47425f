namespace OutlookAddIn
{
    partial class ConflictResolver
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listViewSugar;
        private System.Windows.Forms.Button buttonResolve;
        private System.Windows.Forms.GroupBox groupBoxOutlook;
        private System.Windows.Forms.GroupBox groupBoxSugar;
        public System.Windows.Forms.DataGridView dataGridConflicts;
        private System.Windows.Forms.ListView listViewOutlook;
        private System.Windows.Forms.RadioButton radioButtonSugar;
        private System.Windows.Forms.RadioButton radioButtonOutlook;
        private System.Windows.Forms.Button buttonFinished;
        private System.Windows.Forms.ColumnHeader colRecordDetails;
        private System.Windows.Forms.ColumnHeader colRecordDetailsSugar;
        private System.Windows.Forms.Label labelSyncHints;
        private System.Windows.Forms.GroupBox groupBoxVersion;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Colomn2;
        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.Button buttonUnselectAll;
     
       

        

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConflictResolver));
            this.listViewSugar = new System.Windows.Forms.ListView();
            this.colRecordDetailsSugar = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.buttonResolve = new System.Windows.Forms.Button();
            this.groupBoxOutlook = new System.Windows.Forms.GroupBox();
            this.listViewOutlook = new System.Windows.Forms.ListView();
            this.colRecordDetails = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.groupBoxSugar = new System.Windows.Forms.GroupBox();
            this.dataGridConflicts = new System.Windows.Forms.DataGridView();
            this.ColCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Colomn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.radioButtonSugar = new System.Windows.Forms.RadioButton();
            this.radioButtonOutlook = new System.Windows.Forms.RadioButton();
            this.buttonFinished = new System.Windows.Forms.Button();
            this.labelSyncHints = new System.Windows.Forms.Label();
            this.groupBoxVersion = new System.Windows.Forms.GroupBox();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.buttonUnselectAll = new System.Windows.Forms.Button();
            this.groupBoxOutlook.SuspendLayout();
            this.groupBoxSugar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridConflicts)).BeginInit();
            this.groupBoxVersion.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewSugar
            // 
            this.listViewSugar.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colRecordDetailsSugar});
            this.listViewSugar.Location = new System.Drawing.Point(8, 24);
            this.listViewSugar.Name = "listViewSugar";
            this.listViewSugar.Size = new System.Drawing.Size(206, 174);
            this.listViewSugar.TabIndex = 1;
            this.listViewSugar.UseCompatibleStateImageBehavior = false;
            this.listViewSugar.View = System.Windows.Forms.View.Details;
            // 
            // colRecordDetailsSugar
            // 
            this.colRecordDetailsSugar.Text = "Record Details";
            this.colRecordDetailsSugar.Width = 200;
            // 
            // buttonResolve
            // 
            this.buttonResolve.Location = new System.Drawing.Point(196, 16);
            this.buttonResolve.Name = "buttonResolve";
            this.buttonResolve.Size = new System.Drawing.Size(75, 23);
            this.buttonResolve.TabIndex = 3;
            this.buttonResolve.Text = "Resolve";
            this.buttonResolve.UseVisualStyleBackColor = true;
            this.buttonResolve.Click += new System.EventHandler(this.buttonResolve_Click);
            // 
            // groupBoxOutlook
            // 
            this.groupBoxOutlook.Controls.Add(this.listViewOutlook);
            this.groupBoxOutlook.Location = new System.Drawing.Point(13, 194);
            this.groupBoxOutlook.Name = "groupBoxOutlook";
            this.groupBoxOutlook.Size = new System.Drawing.Size(217, 202);
            this.groupBoxOutlook.TabIndex = 4;
            this.groupBoxOutlook.TabStop = false;
            this.groupBoxOutlook.Text = "Outlook";
            // 
            // listViewOutlook
            // 
            this.listViewOutlook.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colRecordDetails});
            this.listViewOutlook.Location = new System.Drawing.Point(5, 24);
            this.listViewOutlook.Name = "listViewOutlook";
            this.listViewOutlook.Size = new System.Drawing.Size(206, 174);
            this.listViewOutlook.TabIndex = 2;
            this.listViewOutlook.UseCompatibleStateImageBehavior = false;
            this.listViewOutlook.View = System.Windows.Forms.View.Details;
            // 
            // colRecordDetails
            // 
            this.colRecordDetails.Text = "Record Details";
            this.colRecordDetails.Width = 200;
            // 
            // groupBoxSugar
            // 
            this.groupBoxSugar.Controls.Add(this.listViewSugar);
            this.groupBoxSugar.Location = new System.Drawing.Point(236, 194);
            this.groupBoxSugar.Name = "groupBoxSugar";
            this.groupBoxSugar.Size = new System.Drawing.Size(222, 202);
            this.groupBoxSugar.TabIndex = 5;
            this.groupBoxSugar.TabStop = false;
            this.groupBoxSugar.Text = "SugarCRM";
            this.groupBoxSugar.Enter += new System.EventHandler(this.groupBox2_Enter);
            // 
            // dataGridConflicts
            // 
            this.dataGridConflicts.AllowUserToAddRows = false;
            this.dataGridConflicts.AllowUserToDeleteRows = false;
            this.dataGridConflicts.AllowUserToOrderColumns = true;
            this.dataGridConflicts.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataGridConflicts.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridConflicts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridConflicts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCheck,
            this.Column1,
            this.Colomn2});
            this.dataGridConflicts.Location = new System.Drawing.Point(12, 65);
            this.dataGridConflicts.Name = "dataGridConflicts";
            this.dataGridConflicts.RowHeadersVisible = false;
            this.dataGridConflicts.RowTemplate.Height = 20;
            this.dataGridConflicts.Size = new System.Drawing.Size(447, 92);
            this.dataGridConflicts.TabIndex = 3;
            // 
            // ColCheck
            // 
            this.ColCheck.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColCheck.FillWeight = 30F;
            this.ColCheck.HeaderText = "Select";
            this.ColCheck.MinimumWidth = 30;
            this.ColCheck.Name = "ColCheck";
            this.ColCheck.Width = 60;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column1.HeaderText = "Conflicts";
            this.Column1.Name = "Column1";
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.Width = 260;
            // 
            // Colomn2
            // 
            this.Colomn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Colomn2.HeaderText = "Version Selected";
            this.Colomn2.Name = "Colomn2";
            // 
            // radioButtonSugar
            // 
            this.radioButtonSugar.AutoSize = true;
            this.radioButtonSugar.Location = new System.Drawing.Point(94, 22);
            this.radioButtonSugar.Name = "radioButtonSugar";
            this.radioButtonSugar.Size = new System.Drawing.Size(75, 17);
            this.radioButtonSugar.TabIndex = 6;
            this.radioButtonSugar.TabStop = true;
            this.radioButtonSugar.Text = "SugarCRM";
            this.radioButtonSugar.UseVisualStyleBackColor = true;
            // 
            // radioButtonOutlook
            // 
            this.radioButtonOutlook.AutoSize = true;
            this.radioButtonOutlook.Location = new System.Drawing.Point(17, 22);
            this.radioButtonOutlook.Name = "radioButtonOutlook";
            this.radioButtonOutlook.Size = new System.Drawing.Size(62, 17);
            this.radioButtonOutlook.TabIndex = 7;
            this.radioButtonOutlook.TabStop = true;
            this.radioButtonOutlook.Text = "Outlook";
            this.radioButtonOutlook.UseVisualStyleBackColor = true;
            // 
            // buttonFinished
            // 
            this.buttonFinished.Location = new System.Drawing.Point(375, 421);
            this.buttonFinished.Name = "buttonFinished";
            this.buttonFinished.Size = new System.Drawing.Size(75, 23);
            this.buttonFinished.TabIndex = 13;
            this.buttonFinished.Text = "Close";
            this.buttonFinished.UseVisualStyleBackColor = true;
            this.buttonFinished.Click += new System.EventHandler(this.buttonFinished_Click);
            // 
            // labelSyncHints
            // 
            this.labelSyncHints.AutoSize = true;
            this.labelSyncHints.Location = new System.Drawing.Point(13, 13);
            this.labelSyncHints.MaximumSize = new System.Drawing.Size(450, 0);
            this.labelSyncHints.Name = "labelSyncHints";
            this.labelSyncHints.Size = new System.Drawing.Size(445, 39);
            this.labelSyncHints.TabIndex = 14;
            this.labelSyncHints.Text = "Select a conflict below to view details from both applications, you can then make" +
                " a decision as to which version provails. You may resolve multiple conflicts in " +
                "one go by selecting each record.";
            // 
            // groupBoxVersion
            // 
            this.groupBoxVersion.Controls.Add(this.radioButtonSugar);
            this.groupBoxVersion.Controls.Add(this.radioButtonOutlook);
            this.groupBoxVersion.Controls.Add(this.buttonResolve);
            this.groupBoxVersion.Location = new System.Drawing.Point(12, 402);
            this.groupBoxVersion.Name = "groupBoxVersion";
            this.groupBoxVersion.Size = new System.Drawing.Size(284, 47);
            this.groupBoxVersion.TabIndex = 15;
            this.groupBoxVersion.TabStop = false;
            this.groupBoxVersion.Text = "Version to keep";
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSelectAll.Location = new System.Drawing.Point(12, 163);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(75, 19);
            this.buttonSelectAll.TabIndex = 16;
            this.buttonSelectAll.Text = "Select All";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // buttonUnselectAll
            // 
            this.buttonUnselectAll.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonUnselectAll.Location = new System.Drawing.Point(93, 163);
            this.buttonUnselectAll.Name = "buttonUnselectAll";
            this.buttonUnselectAll.Size = new System.Drawing.Size(75, 19);
            this.buttonUnselectAll.TabIndex = 17;
            this.buttonUnselectAll.Text = "Unselect All";
            this.buttonUnselectAll.UseVisualStyleBackColor = true;
            this.buttonUnselectAll.Click += new System.EventHandler(this.buttonUnselectAll_Click);
            // 
            // ConflictResolver
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 457);
            this.Controls.Add(this.buttonUnselectAll);
            this.Controls.Add(this.buttonSelectAll);
            this.Controls.Add(this.groupBoxVersion);
            this.Controls.Add(this.labelSyncHints);
            this.Controls.Add(this.buttonFinished);
            this.Controls.Add(this.dataGridConflicts);
            this.Controls.Add(this.groupBoxSugar);
            this.Controls.Add(this.groupBoxOutlook);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(487, 495);
            this.MinimumSize = new System.Drawing.Size(487, 485);
            this.Name = "ConflictResolver";
            this.ShowInTaskbar = false;
            this.Text = "Resolve Sync Conflicts";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.ConflictResolver_Load);
            this.groupBoxOutlook.ResumeLayout(false);
            this.groupBoxSugar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridConflicts)).EndInit();
            this.groupBoxVersion.ResumeLayout(false);
            this.groupBoxVersion.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
