/*
 * Searches SugarCRM accounts by name prefix and hands the chosen account back to a caller's text
 * box. Search runs from the button or from Enter in the name box, and lists at most ten matches
 * with each account id held in the row's Tag. Select writes the id into the caller's box Tag and
 * the name into its Text. It also records the account in OSOP's shared accounts and accountEntrys
 * collections.
 */
using System;
using System.Linq;
using System.Windows.Forms;


namespace OutlookAddIn
{
    public partial class SearchAccount : Form
    {
        public SugarHelper SugarHelper;
        /// <summary>
        /// After a selection, this box's Tag holds the account id and its Text holds the account
        /// name.
        /// </summary>
        public TextBox parentFormField;

        /// <summary>
        /// querys and returns a list of Accounts from SugarCRM
        /// </summary>
        public SearchAccount(TextBox fieldOnParent)
        {
            InitializeComponent();
            parentFormField = fieldOnParent; //takes a reference of the textbox we are going to write to
        }

        private void SearchAccount_Load(object sender, EventArgs e)
        {
            SugarHelper = Globals.OSOP.helper;

            // A failed login shows an error and requests the form to close.
            if (!SugarHelper.Authenticate(Globals.OSOP.settings.username, Globals.OSOP.settings.password))
            {
                Globals.OSOP.ShowMessage("Unable to authenticate", "Error", "error");
                Close();
            }

            // Enter is handled here, apart from the Search button. So Enter searches even when the
            // box is empty, where the filter becomes LIKE '%'.
            textBoxAccountName.KeyPress += new KeyPressEventHandler(SearchAccount_KeyPress);

            if (Globals.OSOP.language.CUSTOM_LANG_FOUND)
            {
                try
                {
                    labelSearchHint.Text = Globals.OSOP.language.Translate("LBL_SEARCH_HINT", labelSearchHint.Text);
                    buttonSearch.Text = Globals.OSOP.language.Translate("LBL_BUTTON_SEARCH", buttonSearch.Text);
                    buttonSelect.Text = Globals.OSOP.language.Translate("LBL_BUTTON_SELECT", buttonSelect.Text);
                }
                catch (Exception)
                { }
            }
        }

        //do the search
        private void Search()
        {
            listViewAccounts.Items.Clear();
            this.Cursor = Cursors.WaitCursor;
            // Quotes are doubled for the SQL literal: O'Brien becomes accounts.name LIKE
            // 'O''Brien%', a prefix match.
            string filter = "accounts.name LIKE '" + textBoxAccountName.Text.Replace("'", "''") + "%'";
            // The query asks for 10 rows, newest first by date_entered, from offset 0, returning
            // only the name and id fields.
            SugarCRM.get_entry_list_result entryListResult = SugarHelper.GetEntryList("Accounts", filter, 10, "date_entered DESC", 0, false, new string[] { "name", "id" });

            if (entryListResult.result_count > 0)
            {
                foreach (SugarCRM.entry_value entry in entryListResult.entry_list)
                {
                    string accountName = string.Empty;
                    string accountId = string.Empty;

                    accountName = SugarHelper.GetValueByKey(entry, "name");
                    accountId = SugarHelper.GetValueByKey(entry, "id");

                    ListViewItem item = new ListViewItem();
                    item.Text = accountName;
                    // Real rows carry the id in Tag. The "No results found" row below has no Tag,
                    // which is how buttonSelect_Click rejects it.
                    item.Tag = accountId;

                    listViewAccounts.Items.Add(item);
                }
            }
            else
            {
                ListViewItem item = new ListViewItem();
                item.Text = "No results found";
                listViewAccounts.Items.Add(item);
            }
            this.Cursor = Cursors.Default;
        }

        //triggers the search on button click
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        //returns select account to caller and closes
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // Both checks are needed because the Select button is enabled on any selection
                // change, including the placeholder row.
                if (listViewAccounts.SelectedItems.Count == 1 && listViewAccounts.FocusedItem.Tag != null)
                {
                    // The name is added to accounts on every successful selection. accountEntrys
                    // is keyed by id, and the Contains check keeps a repeated id from being added
                    // twice.
                    Globals.OSOP.accounts.Add(listViewAccounts.FocusedItem.Text);
                    if (!Globals.OSOP.accountEntrys.Contains(listViewAccounts.FocusedItem.Tag))
                        Globals.OSOP.accountEntrys.Add(listViewAccounts.FocusedItem.Tag, listViewAccounts.FocusedItem.Text);

                    parentFormField.Tag = listViewAccounts.FocusedItem.Tag; //tag contains the guid
                    parentFormField.Text = listViewAccounts.FocusedItem.Text;
                    Close();
                }
                else
                {
                    // The English text is passed as the second argument to Translate, next to the
                    // LBL_ERROR_SELECT_ACCOUNT key.
                    Globals.OSOP.ShowMessage(Globals.OSOP.language.Translate("LBL_ERROR_SELECT_ACCOUNT", "Please select an account."), "Error", "error");
                }
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Error selecting account: " + ex.Message, "DEBUG");
            }
            
        }
        private void listViewAccounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The button is enabled even when the change is a deselection, so the click handler
            // rechecks the selection.
            buttonSelect.Enabled = true;
        }

        private void textBoxAccountName_TextChanged(object sender, EventArgs e)
        {
            // An empty box disables Search, but the Enter path does not check this.
            if (textBoxAccountName.Text == string.Empty)
                buttonSearch.Enabled = false;
            else
                buttonSearch.Enabled = true;
        }

        private void SearchAccount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13) //13 = Enter
            {
                Search();
                e.Handled = true; //prevents the ding sound
            }
        }
    }
}
