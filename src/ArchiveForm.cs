using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OutlookAddIn.SugarCRM;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookAddIn
{
    /// <summary>
    /// Archives mails in the CRM: searches the CRM modules, stores each selected mail as an Emails
    /// record (with its attachments when ticked) and relates it to every ticked record. AutoArchive
    /// uses archiveEmail and createEmailRelationship of an instance that is never shown.
    /// </summary>
    public partial class ArchiveForm : Form
    {
        public List<object> selectedEmails = new List<object>();
        public string type = string.Empty;
        public SugarHelper SugarHelper;
        private Properties.Settings settings = Globals.OSOP.settings;
        private string[] modules = new string[] { "Accounts", "Contacts", "Leads", "Cases", "Opportunities" };

        public ArchiveForm()
        {
            InitializeComponent();
            SugarHelper = Globals.OSOP.helper;
            // Set here rather than in Load, so the auto archiver's hidden instance follows it too.
            checkBoxAttachments.Checked = settings.archive_attachments_default;
            foreach (string module in modules)
            {
                checkedListBoxModules.Items.Add(module, true);
            }
        }

        private void ArchiveForm_Load(object sender, EventArgs e)
        {
            if (!SugarHelper.Authenticate(settings.username, settings.password))
            {
                Globals.OSOP.ShowMessage("Unable to authenticate", "Error", "error");
                Close();
                return;
            }

            if (settings.show_custom_modules)
            {
                foreach (string module in CustomModules.GetCustomModules())
                {
                    checkedListBoxModules.Items.Add(module, true);
                }
            }

            if (type == "SendArchive")
            {
                buttonArchive.Text = Globals.OSOP.language.Translate("LBL_BUTTON_SEND_ARCHIVE", "Send && Archive");
            }

            if (Globals.OSOP.language.CUSTOM_LANG_FOUND)
            {
                try
                {
                    labelSearch.Text = Globals.OSOP.language.Translate("LBL_SEARCH_FOR", labelSearch.Text);
                    button_search.Text = Globals.OSOP.language.Translate("LBL_BUTTON_SEARCH", button_search.Text);
                    checkBoxAttachments.Text = Globals.OSOP.language.Translate("LBL_ARCHIVE_ATTACHMENTS", checkBoxAttachments.Text);
                    buttonNewContact.Text = Globals.OSOP.language.Translate("LBL_CREATE_CONTACT", buttonNewContact.Text);
                    buttonNewLead.Text = Globals.OSOP.language.Translate("LBL_CREATE_LEAD", buttonNewLead.Text);
                    buttonNewAccount.Text = Globals.OSOP.language.Translate("LBL_CREATE_ACCOUNT", buttonNewAccount.Text);
                    buttonCancel.Text = Globals.OSOP.language.Translate("LBL_BUTTON_CANCEL", buttonCancel.Text);
                    if (type != "SendArchive")
                    {
                        buttonArchive.Text = Globals.OSOP.language.Translate("LBL_ARCHIVE", buttonArchive.Text);
                    }
                }
                catch (Exception ex)
                {
                    Globals.OSOP.Log("error setting labels:" + ex.Message, "DEBUG");
                }
            }

            // The send-and-archive caller fills the box with the To line; otherwise the first mail
            // gives the address: its sender, or its first recipient when it was sent by the user.
            if (text_query.Text == string.Empty && selectedEmails.Count > 0)
            {
                Outlook.MailItem mail = selectedEmails[0] as Outlook.MailItem;
                if (mail != null)
                {
                    if (Globals.OSOP.GetMessageDest(mail) != "OUTBOUND")
                    {
                        text_query.Text = mail.SenderEmailAddress;
                    }
                    else
                    {
                        foreach (Outlook.Recipient recipient in mail.Recipients)
                        {
                            text_query.Text = recipient.Address;
                            break;
                        }
                    }
                }
            }

            if (settings.automatic_search && text_query.Text != string.Empty)
            {
                button_search_Click(this, e);
            }
        }

        /// <summary>
        /// Doubles quotes, and backslashes for servers that treat them as escapes, so the typed
        /// text stays inside the quoted literal.
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// The WHERE clause for one module: each term of the query (split on ';' and ',', as in a
        /// To line) as a prefix of the name, of the first or last name ("First Last" matches both),
        /// or of an e-mail address of the record.
        /// </summary>
        private static string BuildQuery(string module, string text)
        {
            string table = module.ToLower();
            List<string> clauses = new List<string>();

            foreach (string part in text.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string term = part.Trim();
                if (term == string.Empty)
                {
                    continue;
                }
                string value = EscapeQueryValue(term);
                string emailMatch = table + ".id IN (select eabr.bean_id from email_addr_bean_rel eabr INNER JOIN email_addresses ea on eabr.email_address_id = ea.id where eabr.bean_module = '" + module + "' AND ea.email_address LIKE '" + value + "%' AND ea.deleted = '0' AND eabr.deleted = '0')";

                switch (module)
                {
                    case "Contacts":
                    case "Leads":
                        string clause = table + ".first_name LIKE '" + value + "%' OR " + table + ".last_name LIKE '" + value + "%' OR " + emailMatch;
                        int space = term.IndexOf(' ');
                        if (space > 0)
                        {
                            clause += " OR (" + table + ".first_name LIKE '" + EscapeQueryValue(term.Substring(0, space)) + "%' AND "
                                + table + ".last_name LIKE '" + EscapeQueryValue(term.Substring(space + 1).Trim()) + "%')";
                        }
                        clauses.Add("(" + clause + ")");
                        break;
                    case "Accounts":
                        clauses.Add("(" + table + ".name LIKE '" + value + "%' OR " + emailMatch + ")");
                        break;
                    default:
                        clauses.Add("(" + table + ".name LIKE '" + value + "%')");
                        break;
                }
            }

            return string.Join(" OR ", clauses.ToArray());
        }

        public void button_search_Click(object sender, EventArgs e)
        {
            treeViewResults.Nodes.Clear();
            if (text_query.Text.Trim() == string.Empty)
            {
                return;
            }

            Cursor = Cursors.WaitCursor;
            string[] fields = new string[] { "id", "name", "first_name", "last_name" };

            foreach (object item in checkedListBoxModules.CheckedItems)
            {
                string module = item.ToString();
                string query = BuildQuery(module, text_query.Text);
                if (query == string.Empty)
                {
                    continue;
                }

                get_entry_list_result result = SugarHelper.GetEntryList(module, query, settings.max_search_results, "date_entered DESC", 0, false, fields);
                if (result.result_count <= 0)
                {
                    continue;
                }

                // The module node's text is the module name: createEmailRelationship reads it.
                TreeNode moduleNode = new TreeNode(module);
                foreach (entry_value entry in result.entry_list)
                {
                    string name = SugarHelper.GetValueByKey(entry, "name");
                    if (name == string.Empty)
                    {
                        name = (SugarHelper.GetValueByKey(entry, "first_name") + " " + SugarHelper.GetValueByKey(entry, "last_name")).Trim();
                    }
                    TreeNode recordNode = new TreeNode(name);
                    recordNode.Tag = SugarHelper.GetValueByKey(entry, "id");
                    moduleNode.Nodes.Add(recordNode);
                }
                treeViewResults.Nodes.Add(moduleNode);
            }

            treeViewResults.ExpandAll();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Stores the mail with this EntryID in the CRM. Returns the CRM e-mail id, or "-1".
        /// </summary>
        public string archiveEmail(string outlookEntryId)
        {
            Outlook.MailItem mail;
            try
            {
                mail = (Outlook.MailItem)Globals.OSOP.Application.Session.GetItemFromID(outlookEntryId, System.Reflection.Missing.Value);
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Unable to open email " + outlookEntryId + ": " + ex.Message, "ERROR");
                return "-1";
            }
            return archiveEmail(mail);
        }

        private string archiveEmail(Outlook.MailItem mail)
        {
            try
            {
                // A mail being written has no received or sent time yet.
                DateTime date;
                if (type == "SendArchive")
                {
                    date = DateTime.Now;
                }
                else if (Globals.OSOP.GetMessageDest(mail) == "OUTBOUND")
                {
                    date = mail.SentOn;
                }
                else
                {
                    date = mail.ReceivedTime;
                }

                name_value[] data = new name_value[]
                {
                    SugarHelper.SetNameValuePair("name", mail.Subject),
                    SugarHelper.SetNameValuePair("description", mail.Body),
                    SugarHelper.SetNameValuePair("from_addr", mail.SenderEmailAddress),
                    SugarHelper.SetNameValuePair("to_addrs", mail.To),
                    SugarHelper.SetNameValuePair("cc_addrs", mail.CC),
                    SugarHelper.SetNameValuePair("date_sent", string.Format("{0:yyyy-MM-dd HH:mm:ss}", date.ToUniversalTime())),
                    SugarHelper.SetNameValuePair("status", "archived"),
                    SugarHelper.SetNameValuePair("type", "archived"),
                    SugarHelper.SetNameValuePair("assigned_user_id", SugarHelper.GetUserId())
                };

                string emailId = SugarHelper.ArchiveEmail(data);
                if (emailId == string.Empty)
                {
                    return "-1";
                }

                if (checkBoxAttachments.Checked)
                {
                    foreach (Outlook.Attachment attachment in mail.Attachments)
                    {
                        if (!SugarHelper.UploadAttachment(attachment, emailId))
                        {
                            Globals.OSOP.Log("Unable to archive attachment " + attachment.FileName, "ERROR");
                        }
                    }
                }

                Globals.OSOP.Log("Archived email " + mail.Subject + " as " + emailId, "INFO");
                return emailId;
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Unable to archive email: " + ex.Message + ex.StackTrace, "ERROR");
                return "-1";
            }
        }

        /// <summary>
        /// Relates the CRM e-mail to the record of a result node: Tag is the record id, the parent
        /// node's text the module.
        /// </summary>
        public void createEmailRelationship(string emailId, TreeNode node)
        {
            set_relationship_value relationship = new set_relationship_value();
            relationship.module1 = "Emails";
            relationship.module1_id = emailId;
            relationship.module2 = node.Parent.Text;
            relationship.module2_id = node.Tag.ToString();
            SugarHelper.SetRelationship(relationship);
        }

        private void buttonArchive_Click(object sender, EventArgs e)
        {
            List<TreeNode> records = new List<TreeNode>();
            foreach (TreeNode moduleNode in treeViewResults.Nodes)
            {
                foreach (TreeNode recordNode in moduleNode.Nodes)
                {
                    if (recordNode.Checked)
                    {
                        records.Add(recordNode);
                    }
                }
            }

            if (records.Count == 0)
            {
                Globals.OSOP.ShowMessage(Globals.OSOP.language.Translate("LBL_ERROR_SELECT_RECORD", "Please select at least one record to archive to."), "Error", "error");
                return;
            }

            Cursor = Cursors.WaitCursor;
            int archived = 0;
            foreach (object selectedEmail in selectedEmails)
            {
                Outlook.MailItem mail = selectedEmail as Outlook.MailItem;
                string emailId = archiveEmail(mail);
                if (emailId == "-1")
                {
                    Globals.OSOP.ShowMessage(Globals.OSOP.language.Translate("LBL_ERROR_ARCHIVE", "Unable to archive the email") + ": " + mail.Subject, "Error", "error");
                    continue;
                }

                foreach (TreeNode record in records)
                {
                    createEmailRelationship(emailId, record);
                }

                mail.Categories = Globals.OSOP.addCategory(mail.Categories, Globals.OSOP.CATEGORY);
                if (type == "SendArchive")
                {
                    mail.Send();
                }
                else
                {
                    mail.Save();
                }
                archived++;
            }
            Cursor = Cursors.Default;

            if (settings.show_confirmation && archived > 0)
            {
                Globals.OSOP.ShowMessage(string.Format(Globals.OSOP.language.Translate("LBL_ARCHIVE_COMPLETE", "{0} email(s) archived to SugarCRM."), archived), "Archive", "ok");
            }
            Close();
        }

        private void buttonNewContact_Click(object sender, EventArgs e)
        {
            NewContact frm = new NewContact();
            frm.selectedEmails = selectedEmails;
            frm.ArchiveForm = this;
            frm.Show();
        }

        private void buttonNewLead_Click(object sender, EventArgs e)
        {
            NewLead frm = new NewLead();
            frm.selectedEmails = selectedEmails;
            frm.ArchiveForm = this;
            frm.Show();
        }

        private void buttonNewAccount_Click(object sender, EventArgs e)
        {
            NewAccount frm = new NewAccount();
            frm.selectedEmails = selectedEmails;
            frm.ArchiveForm = this;
            frm.Show();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Ticking a module node ticks its records.
        /// </summary>
        private void treeViewResults_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown)
            {
                foreach (TreeNode child in e.Node.Nodes)
                {
                    child.Checked = e.Node.Checked;
                }
            }
        }
    }
}
