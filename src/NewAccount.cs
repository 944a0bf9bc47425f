/*
 * A dialog that creates an account record in the CRM from a name, website and phone number, and
 * assigns the record to the logged-in user. The constructor logs the shared helper in with the
 * stored credentials, and buttonCreate_Click sends the fields through that helper's SetEntry. When
 * an ArchiveForm is attached, a successful create puts the new name in its search box and runs its
 * search. On load, captions are replaced with custom language strings when those were found.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OutlookAddIn
{
    public class NewAccount : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.TextBox textBoxWebsite;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelWebsite;
        private System.Windows.Forms.Button buttonCreate;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxPhone;
        private System.Windows.Forms.Label labelPhone;
        public List<object> selectedEmails;
        public SugarHelper SugarHelper;
        /// <summary>
        /// Optional and set by the caller. When it is null, a successful create just closes the
        /// dialog.
        /// </summary>
        public ArchiveForm ArchiveForm;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NewAccount));
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxWebsite = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.labelWebsite = new System.Windows.Forms.Label();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxPhone = new System.Windows.Forms.TextBox();
            this.labelPhone = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(65, 18);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(232, 21);
            this.textBoxName.TabIndex = 1;
            // 
            // textBoxWebsite
            // 
            this.textBoxWebsite.Location = new System.Drawing.Point(65, 45);
            this.textBoxWebsite.Name = "textBoxWebsite";
            this.textBoxWebsite.Size = new System.Drawing.Size(232, 21);
            this.textBoxWebsite.TabIndex = 2;
            this.textBoxWebsite.Text = "http://";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(13, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(38, 13);
            this.labelName.TabIndex = 9;
            this.labelName.Text = "Name:";
            // 
            // labelWebsite
            // 
            this.labelWebsite.AutoSize = true;
            this.labelWebsite.Location = new System.Drawing.Point(13, 48);
            this.labelWebsite.Name = "labelWebsite";
            this.labelWebsite.Size = new System.Drawing.Size(50, 13);
            this.labelWebsite.TabIndex = 10;
            this.labelWebsite.Text = "Website:";
            // 
            // buttonCreate
            //
            this.buttonCreate.Location = new System.Drawing.Point(139, 108);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(75, 23);
            this.buttonCreate.TabIndex = 4;
            this.buttonCreate.Text = "Create";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(220, 108);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // textBoxPhone
            //
            this.textBoxPhone.Location = new System.Drawing.Point(63, 72);
            this.textBoxPhone.Name = "textBoxPhone";
            this.textBoxPhone.Size = new System.Drawing.Size(232, 21);
            this.textBoxPhone.TabIndex = 3;
            //
            // labelPhone
            //
            this.labelPhone.AutoSize = true;
            this.labelPhone.Location = new System.Drawing.Point(13, 75);
            this.labelPhone.Name = "labelPhone";
            this.labelPhone.Size = new System.Drawing.Size(41, 13);
            this.labelPhone.TabIndex = 14;
            this.labelPhone.Text = "Phone:";
            // 
            // NewAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 146);
            this.Controls.Add(this.labelPhone);
            this.Controls.Add(this.textBoxPhone);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.labelWebsite);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxWebsite);
            this.Controls.Add(this.textBoxName);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(328, 184);
            this.MinimumSize = new System.Drawing.Size(328, 184);
            this.Name = "NewAccount";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SugarCRM: Create Account";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.NewAccount_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public NewAccount()
        {
            InitializeComponent();
            // The login runs on every construction, before the form is shown.
            this.SugarHelper = Globals.OSOP.helper;
            this.SugarHelper.Authenticate(Globals.OSOP.settings.username, Globals.OSOP.settings.password);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonCreate_Click(object sender, EventArgs e)
        {
            OutlookAddIn.SugarCRM.set_entry_result result = new OutlookAddIn.SugarCRM.set_entry_result();
            // The array has exactly four slots, filled below, so adding a field means growing it.
            OutlookAddIn.SugarCRM.name_value[] nameValue = new OutlookAddIn.SugarCRM.name_value[4];

            if (this.textBoxName.Text == string.Empty)
            {
                Globals.OSOP.ShowMessage("You must specify a name.", "Error", "error");
                return;
            }

            nameValue[0] = this.SugarHelper.SetNameValuePair("name", this.textBoxName.Text);
            nameValue[1] = this.SugarHelper.SetNameValuePair("website", this.textBoxWebsite.Text);
            nameValue[2] = this.SugarHelper.SetNameValuePair("phone_office", this.textBoxPhone.Text);
            nameValue[3] = this.SugarHelper.SetNameValuePair("assigned_user_id", this.SugarHelper.GetUserId());

            result = this.SugarHelper.SetEntry("Accounts", nameValue);

            // Thirty-six characters is the length of a hyphenated GUID string and is taken as a
            // created record id. Any other length counts as a failure and shows result.error.name.
            if (result.id.Length == 36)
            {
                Globals.OSOP.ShowMessage("Account was created sucessfully.", "Account created", "ok");
                if (this.ArchiveForm != null)
                {
                    this.ArchiveForm.text_query.Text = this.textBoxName.Text;
                    this.ArchiveForm.button_search_Click(this, e);
                }
            }
            else
            {
                Globals.OSOP.ShowMessage("There was a problem creating the account\n" + result.error.name, "Error", "error");
                // The form stays open so the user can correct the input and try again.
                return;
            }

            this.Close();
        }

        private void NewAccount_Load(object sender, EventArgs e)
        {
            // Each Translate call gets the current caption as its fallback. If one call throws,
            // captions already translated keep their new text and the rest keep their designer
            // text.
            if (Globals.OSOP.language.CUSTOM_LANG_FOUND)
            {
                try
                {
                    this.labelName.Text = Globals.OSOP.language.Translate("LBL_NAME", this.labelName.Text);
                    this.labelPhone.Text = Globals.OSOP.language.Translate("LBL_PHONE", this.labelPhone.Text);
                    this.labelWebsite.Text = Globals.OSOP.language.Translate("LBL_WEBSITE", this.labelWebsite.Text);
                    this.buttonCreate.Text = Globals.OSOP.language.Translate("LBL_BUTTON_CREATE", this.buttonCreate.Text);
                    this.buttonCancel.Text = Globals.OSOP.language.Translate("LBL_BUTTON_CANCEL", this.buttonCancel.Text);
                }
                catch (Exception)
                {
                    Globals.OSOP.Log("Unable to load user defined language strings", "ERROR");
                }
            }
        }
    }
}
