namespace OutlookAddIn
{
    partial class NewContact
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewContact));
            this.textBoxFirstName = new System.Windows.Forms.TextBox();
            this.textBoxLastName = new System.Windows.Forms.TextBox();
            this.textBoxEmailAddress = new System.Windows.Forms.TextBox();
            this.labelFirstName = new System.Windows.Forms.Label();
            this.textBoxAccountName = new System.Windows.Forms.TextBox();
            this.buttonSelectAccount = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.labelLastName = new System.Windows.Forms.Label();
            this.labelEmailAddress = new System.Windows.Forms.Label();
            this.labelAccountName = new System.Windows.Forms.Label();
            this.listViewContacts = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.textBoxOfficePhone = new System.Windows.Forms.TextBox();
            this.textBoxMobilePhone = new System.Windows.Forms.TextBox();
            this.labelOfficePhone = new System.Windows.Forms.Label();
            this.labelMobilePhone = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.picAccountStatus = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picAccountStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxFirstName
            // 
            this.textBoxFirstName.Location = new System.Drawing.Point(96, 122);
            this.textBoxFirstName.Name = "textBoxFirstName";
            this.textBoxFirstName.Size = new System.Drawing.Size(190, 21);
            this.textBoxFirstName.TabIndex = 2;
            // 
            // textBoxLastName
            // 
            this.textBoxLastName.Location = new System.Drawing.Point(96, 150);
            this.textBoxLastName.Name = "textBoxLastName";
            this.textBoxLastName.Size = new System.Drawing.Size(190, 21);
            this.textBoxLastName.TabIndex = 3;
            // 
            // textBoxEmailAddress
            // 
            this.textBoxEmailAddress.Location = new System.Drawing.Point(96, 177);
            this.textBoxEmailAddress.Name = "textBoxEmailAddress";
            this.textBoxEmailAddress.Size = new System.Drawing.Size(190, 21);
            this.textBoxEmailAddress.TabIndex = 4;
            // 
            // labelFirstName
            // 
            this.labelFirstName.AutoSize = true;
            this.labelFirstName.Location = new System.Drawing.Point(12, 125);
            this.labelFirstName.Name = "labelFirstName";
            this.labelFirstName.Size = new System.Drawing.Size(62, 13);
            this.labelFirstName.TabIndex = 4;
            this.labelFirstName.Text = "First Name:";
            // 
            // textBoxAccountName
            // 
            this.textBoxAccountName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.textBoxAccountName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.textBoxAccountName.Location = new System.Drawing.Point(96, 263);
            this.textBoxAccountName.Name = "textBoxAccountName";
            this.textBoxAccountName.Size = new System.Drawing.Size(133, 21);
            this.textBoxAccountName.TabIndex = 7;
            this.textBoxAccountName.Tag = "";
            this.textBoxAccountName.TextChanged += new System.EventHandler(this.textBoxAccountName_TextChanged);
            // 
            // buttonSelectAccount
            // 
            this.buttonSelectAccount.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonSelectAccount.ImageKey = "cursor.png";
            this.buttonSelectAccount.ImageList = this.imageList1;
            this.buttonSelectAccount.Location = new System.Drawing.Point(235, 263);
            this.buttonSelectAccount.Name = "buttonSelectAccount";
            this.buttonSelectAccount.Size = new System.Drawing.Size(29, 21);
            this.buttonSelectAccount.TabIndex = 8;
            this.buttonSelectAccount.UseVisualStyleBackColor = true;
            this.buttonSelectAccount.Click += new System.EventHandler(this.buttonSelectAccount_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "lightning.png");
            this.imageList1.Images.SetKeyName(1, "arrow_refresh_small.png");
            this.imageList1.Images.SetKeyName(2, "cog.png");
            this.imageList1.Images.SetKeyName(3, "server.png");
            this.imageList1.Images.SetKeyName(4, "page.png");
            this.imageList1.Images.SetKeyName(5, "user_comment.png");
            this.imageList1.Images.SetKeyName(6, "email.png");
            this.imageList1.Images.SetKeyName(7, "application_get.png");
            this.imageList1.Images.SetKeyName(8, "application_lightning.png");
            this.imageList1.Images.SetKeyName(9, "application_put.png");
            this.imageList1.Images.SetKeyName(10, "email_go.png");
            this.imageList1.Images.SetKeyName(11, "email_open.png");
            this.imageList1.Images.SetKeyName(12, "key_go.png");
            this.imageList1.Images.SetKeyName(13, "folder_explore.png");
            this.imageList1.Images.SetKeyName(14, "accept.png");
            this.imageList1.Images.SetKeyName(15, "cancel.png");
            this.imageList1.Images.SetKeyName(16, "disk.png");
            this.imageList1.Images.SetKeyName(17, "application_form_delete.png");
            this.imageList1.Images.SetKeyName(18, "cursor.png");
            this.imageList1.Images.SetKeyName(19, "stop.png");
            // 
            // labelLastName
            // 
            this.labelLastName.AutoSize = true;
            this.labelLastName.Location = new System.Drawing.Point(12, 153);
            this.labelLastName.Name = "labelLastName";
            this.labelLastName.Size = new System.Drawing.Size(61, 13);
            this.labelLastName.TabIndex = 7;
            this.labelLastName.Text = "Last Name:";
            // 
            // labelEmailAddress
            // 
            this.labelEmailAddress.AutoSize = true;
            this.labelEmailAddress.Location = new System.Drawing.Point(12, 180);
            this.labelEmailAddress.Name = "labelEmailAddress";
            this.labelEmailAddress.Size = new System.Drawing.Size(77, 13);
            this.labelEmailAddress.TabIndex = 8;
            this.labelEmailAddress.Text = "Email Address:";
            // 
            // labelAccountName
            // 
            this.labelAccountName.AutoSize = true;
            this.labelAccountName.Location = new System.Drawing.Point(12, 266);
            this.labelAccountName.Name = "labelAccountName";
            this.labelAccountName.Size = new System.Drawing.Size(80, 13);
            this.labelAccountName.TabIndex = 9;
            this.labelAccountName.Text = "Account Name:";
            // 
            // listViewContacts
            // 
            this.listViewContacts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewContacts.Location = new System.Drawing.Point(15, 13);
            this.listViewContacts.MultiSelect = false;
            this.listViewContacts.Name = "listViewContacts";
            this.listViewContacts.Size = new System.Drawing.Size(271, 97);
            this.listViewContacts.TabIndex = 1;
            this.listViewContacts.UseCompatibleStateImageBehavior = false;
            this.listViewContacts.View = System.Windows.Forms.View.Details;
            this.listViewContacts.SelectedIndexChanged += new System.EventHandler(this.listViewContacts_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Email";
            this.columnHeader2.Width = 150;
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new System.Drawing.Point(130, 307);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(75, 23);
            this.buttonCreate.TabIndex = 9;
            this.buttonCreate.Text = "Create";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // textBoxOfficePhone
            // 
            this.textBoxOfficePhone.Location = new System.Drawing.Point(96, 205);
            this.textBoxOfficePhone.Name = "textBoxOfficePhone";
            this.textBoxOfficePhone.Size = new System.Drawing.Size(190, 21);
            this.textBoxOfficePhone.TabIndex = 5;
            // 
            // textBoxMobilePhone
            // 
            this.textBoxMobilePhone.Location = new System.Drawing.Point(96, 233);
            this.textBoxMobilePhone.Name = "textBoxMobilePhone";
            this.textBoxMobilePhone.Size = new System.Drawing.Size(190, 21);
            this.textBoxMobilePhone.TabIndex = 6;
            // 
            // labelOfficePhone
            // 
            this.labelOfficePhone.AutoSize = true;
            this.labelOfficePhone.Location = new System.Drawing.Point(12, 210);
            this.labelOfficePhone.Name = "labelOfficePhone";
            this.labelOfficePhone.Size = new System.Drawing.Size(73, 13);
            this.labelOfficePhone.TabIndex = 14;
            this.labelOfficePhone.Text = "Office Phone:";
            // 
            // labelMobilePhone
            // 
            this.labelMobilePhone.AutoSize = true;
            this.labelMobilePhone.Location = new System.Drawing.Point(13, 237);
            this.labelMobilePhone.Name = "labelMobilePhone";
            this.labelMobilePhone.Size = new System.Drawing.Size(74, 13);
            this.labelMobilePhone.TabIndex = 15;
            this.labelMobilePhone.Text = "Mobile Phone:";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(211, 307);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // picAccountStatus
            // 
            this.picAccountStatus.Location = new System.Drawing.Point(270, 266);
            this.picAccountStatus.Name = "picAccountStatus";
            this.picAccountStatus.Size = new System.Drawing.Size(16, 23);
            this.picAccountStatus.TabIndex = 16;
            this.picAccountStatus.TabStop = false;
            // 
            // NewContact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(303, 342);
            this.Controls.Add(this.picAccountStatus);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelMobilePhone);
            this.Controls.Add(this.labelOfficePhone);
            this.Controls.Add(this.textBoxMobilePhone);
            this.Controls.Add(this.textBoxOfficePhone);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.listViewContacts);
            this.Controls.Add(this.labelAccountName);
            this.Controls.Add(this.labelEmailAddress);
            this.Controls.Add(this.labelLastName);
            this.Controls.Add(this.buttonSelectAccount);
            this.Controls.Add(this.textBoxAccountName);
            this.Controls.Add(this.labelFirstName);
            this.Controls.Add(this.textBoxEmailAddress);
            this.Controls.Add(this.textBoxLastName);
            this.Controls.Add(this.textBoxFirstName);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(319, 380);
            this.MinimumSize = new System.Drawing.Size(319, 380);
            this.Name = "NewContact";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SugarCRM: Create Contact";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.NewContact_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picAccountStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.TextBox textBoxAccountName;
        private System.Windows.Forms.TextBox textBoxFirstName;
        private System.Windows.Forms.TextBox textBoxLastName;
        private System.Windows.Forms.TextBox textBoxEmailAddress;
        private System.Windows.Forms.Label labelFirstName;
        private System.Windows.Forms.Button buttonSelectAccount;
        private System.Windows.Forms.Label labelLastName;
        private System.Windows.Forms.Label labelEmailAddress;
        private System.Windows.Forms.Label labelAccountName;
        private System.Windows.Forms.ListView listViewContacts;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button buttonCreate;
        private System.Windows.Forms.TextBox textBoxOfficePhone;
        private System.Windows.Forms.TextBox textBoxMobilePhone;
        private System.Windows.Forms.Label labelOfficePhone;
        private System.Windows.Forms.Label labelMobilePhone;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox picAccountStatus;
    }
}
