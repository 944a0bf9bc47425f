namespace OutlookAddIn
{
    partial class AppRelPicker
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppRelPicker));
            this.groupBoxSearch = new System.Windows.Forms.GroupBox();
            this.labelFor = new System.Windows.Forms.Label();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.labelIn = new System.Windows.Forms.Label();
            this.comboBoxModules = new System.Windows.Forms.ComboBox();
            this.textBoxQuery = new System.Windows.Forms.TextBox();
            this.groupBoxResults = new System.Windows.Forms.GroupBox();
            this.listViewResults = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.groupBoxExisiting = new System.Windows.Forms.GroupBox();
            this.labelLoading = new System.Windows.Forms.Label();
            this.listViewRels = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModule = new System.Windows.Forms.ColumnHeader();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.groupBoxSearch.SuspendLayout();
            this.groupBoxResults.SuspendLayout();
            this.groupBoxExisiting.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSearch
            // 
            this.groupBoxSearch.Controls.Add(this.labelFor);
            this.groupBoxSearch.Controls.Add(this.buttonSearch);
            this.groupBoxSearch.Controls.Add(this.labelIn);
            this.groupBoxSearch.Controls.Add(this.comboBoxModules);
            this.groupBoxSearch.Controls.Add(this.textBoxQuery);
            this.groupBoxSearch.Location = new System.Drawing.Point(16, 11);
            this.groupBoxSearch.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxSearch.Name = "groupBoxSearch";
            this.groupBoxSearch.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxSearch.Size = new System.Drawing.Size(522, 55);
            this.groupBoxSearch.TabIndex = 0;
            this.groupBoxSearch.TabStop = false;
            this.groupBoxSearch.Text = "Search";
            // 
            // labelFor
            // 
            this.labelFor.AutoSize = true;
            this.labelFor.Location = new System.Drawing.Point(185, 23);
            this.labelFor.Name = "labelFor";
            this.labelFor.Size = new System.Drawing.Size(23, 13);
            this.labelFor.TabIndex = 4;
            this.labelFor.Text = "For";
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(457, 18);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(49, 23);
            this.buttonSearch.TabIndex = 3;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // labelIn
            // 
            this.labelIn.AutoSize = true;
            this.labelIn.Location = new System.Drawing.Point(15, 23);
            this.labelIn.Name = "labelIn";
            this.labelIn.Size = new System.Drawing.Size(17, 13);
            this.labelIn.TabIndex = 2;
            this.labelIn.Text = "In";
            // 
            // comboBoxModules
            // 
            this.comboBoxModules.FormattingEnabled = true;
            this.comboBoxModules.Items.AddRange(new object[] {
            "Contacts",
            "Leads",
            "Users",
            "Accounts"});
            this.comboBoxModules.Location = new System.Drawing.Point(38, 20);
            this.comboBoxModules.Name = "comboBoxModules";
            this.comboBoxModules.Size = new System.Drawing.Size(135, 21);
            this.comboBoxModules.TabIndex = 1;
            // 
            // textBoxQuery
            // 
            this.textBoxQuery.Location = new System.Drawing.Point(214, 20);
            this.textBoxQuery.Name = "textBoxQuery";
            this.textBoxQuery.Size = new System.Drawing.Size(228, 21);
            this.textBoxQuery.TabIndex = 0;
            // 
            // groupBoxResults
            // 
            this.groupBoxResults.Controls.Add(this.listViewResults);
            this.groupBoxResults.Location = new System.Drawing.Point(16, 73);
            this.groupBoxResults.Name = "groupBoxResults";
            this.groupBoxResults.Size = new System.Drawing.Size(230, 248);
            this.groupBoxResults.TabIndex = 1;
            this.groupBoxResults.TabStop = false;
            this.groupBoxResults.Text = "Results";
            // 
            // listViewResults
            // 
            this.listViewResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewResults.Location = new System.Drawing.Point(6, 20);
            this.listViewResults.Name = "listViewResults";
            this.listViewResults.Size = new System.Drawing.Size(217, 221);
            this.listViewResults.TabIndex = 1;
            this.listViewResults.UseCompatibleStateImageBehavior = false;
            this.listViewResults.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 113;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Module";
            this.columnHeader2.Width = 97;
            // 
            // groupBoxExisiting
            // 
            this.groupBoxExisiting.Controls.Add(this.labelLoading);
            this.groupBoxExisiting.Controls.Add(this.listViewRels);
            this.groupBoxExisiting.Location = new System.Drawing.Point(309, 73);
            this.groupBoxExisiting.Name = "groupBoxExisiting";
            this.groupBoxExisiting.Size = new System.Drawing.Size(230, 248);
            this.groupBoxExisiting.TabIndex = 2;
            this.groupBoxExisiting.TabStop = false;
            this.groupBoxExisiting.Text = "SugarCRM Relationships";
            // 
            // labelLoading
            // 
            this.labelLoading.AutoSize = true;
            this.labelLoading.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.labelLoading.Location = new System.Drawing.Point(93, 120);
            this.labelLoading.Name = "labelLoading";
            this.labelLoading.Size = new System.Drawing.Size(56, 13);
            this.labelLoading.TabIndex = 1;
            this.labelLoading.Text = "Loading...";
            // 
            // listViewRels
            // 
            this.listViewRels.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderModule});
            this.listViewRels.Location = new System.Drawing.Point(7, 21);
            this.listViewRels.Name = "listViewRels";
            this.listViewRels.Size = new System.Drawing.Size(217, 221);
            this.listViewRels.TabIndex = 0;
            this.listViewRels.UseCompatibleStateImageBehavior = false;
            this.listViewRels.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 113;
            // 
            // columnHeaderModule
            // 
            this.columnHeaderModule.Text = "Module";
            this.columnHeaderModule.Width = 97;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(463, 328);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "Ok";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(252, 93);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(51, 23);
            this.buttonAdd.TabIndex = 4;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(252, 122);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(54, 25);
            this.buttonRemove.TabIndex = 5;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Visible = false;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // AppRelPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 363);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupBoxExisiting);
            this.Controls.Add(this.groupBoxResults);
            this.Controls.Add(this.groupBoxSearch);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximumSize = new System.Drawing.Size(567, 401);
            this.MinimumSize = new System.Drawing.Size(567, 401);
            this.Name = "AppRelPicker";
            this.Text = "Select related records";
            this.Load += new System.EventHandler(this.AppRelPicker_Load);
            this.groupBoxSearch.ResumeLayout(false);
            this.groupBoxSearch.PerformLayout();
            this.groupBoxResults.ResumeLayout(false);
            this.groupBoxExisiting.ResumeLayout(false);
            this.groupBoxExisiting.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxSearch;
        private System.Windows.Forms.TextBox textBoxQuery;
        private System.Windows.Forms.ComboBox comboBoxModules;
        private System.Windows.Forms.GroupBox groupBoxResults;
        private System.Windows.Forms.GroupBox groupBoxExisiting;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.Label labelIn;
        private System.Windows.Forms.ListView listViewRels;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label labelFor;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderModule;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.ListView listViewResults;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private SugarHelper SugarHelper;
        public string _outlookId;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Label labelLoading;
    }
}
