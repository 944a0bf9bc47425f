/*
 * Creates a Contacts record from people in selected Outlook mails. Load lists the sender of each
 * non-outbound mail or every recipient of an outbound one, and picking a row fills the name and
 * email boxes. Typing an account name checks it against Globals.OSOP.accounts and, on a miss,
 * starts a worker thread that fills accountEntrys (name to id) and that list. Create turns the
 * typed name into an id, sends seven fields through SetEntry and, on success, reruns the
 * ArchiveForm search.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace OutlookAddIn
{
    public partial class NewContact : Form
    {
        // Empty ref.
        public SugarHelper SugarHelper;
        /// <summary>
        /// Must be set by the caller before the form loads, since Load walks it and treats each
        /// entry as a MailItem.
        /// </summary>
        public List<object> selectedEmails;
        /// <summary>
        /// Optional; when set, a successful create puts the new email in its search box and reruns
        /// its search.
        /// </summary>
        public ArchiveForm ArchiveForm;

        // Constructor.
        public NewContact()
        {
            InitializeComponent();

            // Set some references.
            SugarHelper = Globals.OSOP.helper;

            // Initialize.
            SugarHelper.Authenticate(Globals.OSOP.settings.username, Globals.OSOP.settings.password);
        }

        // When window loads.
        private void NewContact_Load(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.Outlook.MailItem mailItem;

            foreach (Object selectedEmail in this.selectedEmails)
            {
                mailItem = selectedEmail as Microsoft.Office.Interop.Outlook.MailItem;
                
                // An OUTBOUND message adds one row per recipient; any other adds one row for its
                // sender, with name and address filling the Name and Email columns in that order.
                if (Globals.OSOP.GetMessageDest(mailItem) != "OUTBOUND")
                {
                    this.listViewContacts.Items.Add(new ListViewItem(
                        new string[] { 
                            mailItem.SenderName, 
                            mailItem.SenderEmailAddress }));
                }
                else
                {
                    foreach (Microsoft.Office.Interop.Outlook.Recipient recipient in mailItem.Recipients)
                    {
                        this.listViewContacts.Items.Add(new ListViewItem(
                        new string[] { 
                            recipient.Name, 
                            recipient.Address }));
                    }                    
                }
            }

            // The designer already sets these two modes; KeyUp is wired here, so TextChanged and
            // KeyUp both end up in matchAccount.
            this.textBoxAccountName.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.textBoxAccountName.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.textBoxAccountName.KeyUp += new KeyEventHandler(textBoxAccountName_KeyUp);

            // Applied only when a custom language was found. If a Translate call throws, labels
            // set before it stay translated, the rest keep their text, and the error is logged at
            // DEBUG.
            if (Globals.OSOP.language.CUSTOM_LANG_FOUND)
            {
                try
                {
                    this.labelAccountName.Text = Globals.OSOP.language.Translate("LBL_ACCOUNT_SINGLE", this.labelAccountName.Text);
                    this.labelEmailAddress.Text = Globals.OSOP.language.Translate("LBL_EMAIL_ADDRESS", this.labelEmailAddress.Text);
                    this.labelFirstName.Text = Globals.OSOP.language.Translate("LBL_FIRST_NAME", this.labelFirstName.Text);
                    this.labelLastName.Text = Globals.OSOP.language.Translate("LBL_LAST_NAME", this.labelLastName.Text);
                    this.labelMobilePhone.Text = Globals.OSOP.language.Translate("LBL_MOBILE_PHONE", this.labelMobilePhone.Text);
                    this.labelOfficePhone.Text = Globals.OSOP.language.Translate("LBL_OFFICE_PHONE", this.labelOfficePhone.Text);
                    
                    this.buttonCreate.Text = Globals.OSOP.language.Translate("LBL_BUTTON_CREATE", this.buttonCreate.Text);
                    this.buttonCancel.Text = Globals.OSOP.language.Translate("LBL_BUTTON_CANCEL", this.buttonCancel.Text);
                }
                catch (Exception ex)
                {
                    Globals.OSOP.Log("error setting labels:" + ex.Message, "DEBUG");
                }
            }
        }

        private void listViewContacts_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] name = new string[2];
            try
            {
                // The name is split on spaces: "Jane Smith" gives Jane and Smith, "Mary Ann Lee"
                // gives Mary and Ann, and one word leaves the last name box unchanged. No focused
                // item only gets logged.
                name = this.listViewContacts.FocusedItem.SubItems[0].Text.ToString().Split(' ');
                this.textBoxFirstName.Text = name[0];
                if (name.Length > 1)
                {
                    this.textBoxLastName.Text = name[1];
                }
                this.textBoxEmailAddress.Text = this.listViewContacts.FocusedItem.SubItems[1].Text.ToString();
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log(ex.Message + " TRACE:" + ex.StackTrace, "ERROR");
            }
        }

        // Create button is clicked.
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            // Refs.
            SugarCRM.set_entry_result result = new SugarCRM.set_entry_result();
            SugarCRM.name_value[] nameValue = new SugarCRM.name_value[7];

            // Check stuff.
            if (this.textBoxLastName.Text == string.Empty)
            {
                Globals.OSOP.ShowMessage("You must specify a last name.", "Error", "error");
                return;
            }

            // accountEntrys maps account name to id, so an exact name match stores that id in Tag.
            // With no match Tag keeps its earlier value, the designer's empty string unless
            // changed, and that is sent as account_id.
            if (this.textBoxAccountName.Text != string.Empty)
            {
                foreach (string s in Globals.OSOP.accountEntrys.Keys)
                {
                    if (s == this.textBoxAccountName.Text)
                    {
                        this.textBoxAccountName.Tag = Globals.OSOP.accountEntrys[s];
                    }
                }
            }

            // Do it!
            nameValue[0] = SugarHelper.SetNameValuePair("first_name", this.textBoxFirstName.Text);
            nameValue[1] = SugarHelper.SetNameValuePair("last_name", this.textBoxLastName.Text);
            nameValue[2] = SugarHelper.SetNameValuePair("email1", this.textBoxEmailAddress.Text);
            nameValue[3] = SugarHelper.SetNameValuePair("account_id", this.textBoxAccountName.Tag.ToString());
            nameValue[4] = SugarHelper.SetNameValuePair("phone_work", this.textBoxOfficePhone.Text);
            nameValue[5] = SugarHelper.SetNameValuePair("phone_mobile", this.textBoxMobilePhone.Text);
            nameValue[6] = SugarHelper.SetNameValuePair("assigned_user_id", SugarHelper.GetUserId());

            // Do it!
            result = SugarHelper.SetEntry("Contacts", nameValue);

            // Check if it was successful.
            if (result.id.Length == 36)
            {
                // Success is judged only by the returned id being 36 characters long, the length
                // of a GUID in 8-4-4-4-12 form.
                Globals.OSOP.ShowMessage("Contact was created sucessfully.", "Contact created", "ok");
                if (this.ArchiveForm != null)
                {
                    // Puts the new email into the archive form's query box and runs its search
                    // handler directly.
                    this.ArchiveForm.text_query.Text = this.textBoxEmailAddress.Text;
                    this.ArchiveForm.button_search_Click(this, e);
                }
            }
            else
            {
                Globals.OSOP.ShowMessage("There was a problem creating the contact/n" + result.error.name, "Error", "error");
                return;
            }

            this.Close();
        }

        private void buttonSelectAccount_Click(object sender, EventArgs e)
        {
            // Load search account.
            SearchAccount search = new SearchAccount(textBoxAccountName);
            // Show is modeless, so this form stays usable while the account search is open; the
            // search form receives the account box itself.
            search.Show();
        }

        // Cancel button is clicked.
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Well close form.
            this.Close();
        }

        /// <summary>
        /// Runs on a worker thread from matchAccount, so controls are reached through Invoke. Only
        /// one- or two-character text is looked up: "A" or "Ac" query the server, while empty text
        /// or "Acm" do nothing.
        /// </summary>
        private void getAccounts()
        {
            // runs on a worker thread: the box is read on the UI thread
            string text = (string)this.Invoke((Func<string>)delegate() { return this.textBoxAccountName.Text; });
            if (text.Length <= 2 && text.Length > 0)
            {
                this.Invoke((MethodInvoker)delegate()
                {
                    this.Cursor = Cursors.WaitCursor;
                });
                System.Collections.Hashtable accounts = Globals.OSOP.helper.FindAccounts(text);
                foreach (System.Collections.DictionaryEntry account in accounts)
                {
                    // Lookups of other keystrokes run at the same time. The UI thread may wait for
                    // this lock (the table's Add takes it), so the list is added to without waiting.
                    lock (Globals.OSOP.accountEntrys.SyncRoot)
                    {
                        // FindAccounts' keys are stored as ids and its values as names; empty
                        // names are skipped, and a name already present keeps its first id.
                        if (!Globals.OSOP.accountEntrys.Contains(account.Value) && (string)account.Value != string.Empty)
                        {
                            Globals.OSOP.accountEntrys.Add(account.Value, account.Key);
                            // accounts backs the text box's suggestions, so it is only changed on
                            // the UI thread.
                            this.BeginInvoke((MethodInvoker)delegate()
                            {
                                Globals.OSOP.accounts.Add((string)account.Value);
                            });
                        }
                    }
                }
                this.Invoke((MethodInvoker)delegate()
                {
                    this.Cursor = Cursors.Default;
                });
            }
        }

        private void matchAccount()
        {
            // Tick for an exact known name; otherwise a cross and a new lookup thread. TextChanged
            // and KeyUp both call this, so one keystroke can start two lookups; the lock and
            // Contains check keep each name once.
            if (Globals.OSOP.accounts.Contains(this.textBoxAccountName.Text))
            {
                this.picAccountStatus.Image = OutlookAddIn.Properties.Resources.tick;
            }
            else
            {
                this.picAccountStatus.Image = OutlookAddIn.Properties.Resources.cross;
                System.Threading.Thread apiThread = new System.Threading.Thread(this.getAccounts);
                apiThread.Start();
            }
            // Suggestions are attached only past three characters: "Acm" gets none, "Acme" gets
            // the list gathered by the one- and two-character lookups.
            if (this.textBoxAccountName.Text.Length > 3)
            {
                this.textBoxAccountName.AutoCompleteCustomSource = Globals.OSOP.accounts;
            }
        }

        private void textBoxAccountName_TextChanged(object sender, EventArgs e)
        {
            matchAccount();
        }

        private void textBoxAccountName_KeyUp(object sender, EventArgs e)
        {
            matchAccount();
        }
    }
}
