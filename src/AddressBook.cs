using System;
using System.Windows.Forms;
using OutlookAddIn.SugarCRM;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookAddIn
{
    /// <summary>
    /// Finds CRM contacts and adds the ticked addresses as recipients of the mail being written in
    /// the window the address book was opened from.
    /// </summary>
    public partial class AddressBook : Form
    {
        public SugarHelper SugarHelper;
        private Outlook.MailItem mailItem;

        public AddressBook()
        {
            InitializeComponent();
            SugarHelper = Globals.OSOP.helper;
            // The ribbon offers the address book only in the window of a mail being written.
            mailItem = (Outlook.MailItem)Globals.OSOP.Application.ActiveInspector().CurrentItem;
        }

        private void AddressBook_Load(object sender, EventArgs e)
        {
            if (!SugarHelper.Authenticate(Globals.OSOP.settings.username, Globals.OSOP.settings.password))
            {
                Globals.OSOP.ShowMessage("Unable to authenticate", "Error", "error");
                Close();
                return;
            }

            if (Globals.OSOP.language.CUSTOM_LANG_FOUND)
            {
                try
                {
                    labelSearch.Text = Globals.OSOP.language.Translate("LBL_SEARCH_FOR", labelSearch.Text);
                    buttonSearch.Text = Globals.OSOP.language.Translate("LBL_BUTTON_SEARCH", buttonSearch.Text);
                    buttonAdd.Text = Globals.OSOP.language.Translate("LBL_BUTTON_ADD", buttonAdd.Text);
                    buttonCancel.Text = Globals.OSOP.language.Translate("LBL_BUTTON_CANCEL", buttonCancel.Text);
                }
                catch (Exception ex)
                {
                    Globals.OSOP.Log("error setting labels:" + ex.Message, "DEBUG");
                }
            }
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            listViewContacts.Items.Clear();
            if (textBoxQuery.Text.Trim() == string.Empty)
            {
                return;
            }

            Cursor = Cursors.WaitCursor;
            // Doubles quotes, and backslashes for servers that treat them as escapes.
            string value = textBoxQuery.Text.Trim().Replace("\\", "\\\\").Replace("'", "''");
            string query = "contacts.first_name LIKE '" + value + "%' OR contacts.last_name LIKE '" + value + "%' OR contacts.id IN (select eabr.bean_id from email_addr_bean_rel eabr INNER JOIN email_addresses ea on eabr.email_address_id = ea.id where eabr.bean_module = 'Contacts' AND ea.email_address LIKE '" + value + "%' AND ea.deleted = '0' AND eabr.deleted = '0')";
            get_entry_list_result result = SugarHelper.GetEntryList("Contacts", query, Globals.OSOP.settings.max_search_results, "last_name", 0, false, new string[] { "id", "first_name", "last_name", "email1" });

            if (result.result_count > 0)
            {
                foreach (entry_value entry in result.entry_list)
                {
                    string email = SugarHelper.GetValueByKey(entry, "email1");
                    // Contacts without an address cannot be added to a mail.
                    if (email == string.Empty)
                    {
                        continue;
                    }
                    string name = (SugarHelper.GetValueByKey(entry, "first_name") + " " + SugarHelper.GetValueByKey(entry, "last_name")).Trim();
                    listViewContacts.Items.Add(new ListViewItem(new string[] { name, email }));
                }
            }
            Cursor = Cursors.Default;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewContacts.CheckedItems)
            {
                mailItem.Recipients.Add(item.SubItems[1].Text);
            }
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
