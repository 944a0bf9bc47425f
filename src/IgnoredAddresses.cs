/*
 * Edits the e-mail addresses that OSOP drops from recipient lists and sender lookups, stored in
 * the ignored_addresses table through SyncDataManager. IsIgnored is the static check that OSOP
 * calls. The form loads the rows when it opens, inserts the trimmed text box value on Add and
 * deletes each selected row on Remove. After every change it reloads the list box from the table.
 * Add is enabled only for non-blank text, and Remove only while something is selected.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;

namespace OutlookAddIn
{
    /// <summary>
    /// The addresses that auto-archiving leaves out, kept in the add-in's database (see
    /// SyncDataManager) so they stay across restarts.
    /// </summary>
    public partial class IgnoredAddresses : Form
    {
        public IgnoredAddresses()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True when the address is in the list, whatever its case.
        /// </summary>
        public static bool IsIgnored(string address)
        {
            // Execute's result is converted to an integer row count, and any count above zero
            // means the address is ignored.
            return Convert.ToInt32(SyncDataManager.Execute("SELECT COUNT(*) FROM ignored_addresses WHERE address = @address", true, "@address", address)) > 0;
        }

        /// <summary>
        /// The list box is cleared and rebuilt from the table, sorted by address, rather than
        /// edited in place, so it shows what is stored. DatabaseLock is held while the connection
        /// and the reader are open.
        /// </summary>
        private void LoadAddresses()
        {
            listBoxAddresses.Items.Clear();
            lock (SyncDataManager.DatabaseLock)
            {
                using (SQLiteConnection connection = SyncDataManager.Open())
                using (SQLiteCommand command = new SQLiteCommand("SELECT address FROM ignored_addresses ORDER BY address", connection))
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        listBoxAddresses.Items.Add(reader.GetString(0));
                    }
                }
            }
        }

        private void IgnoredAddresses_Load(object sender, EventArgs e)
        {
            if (Globals.OSOP.language.CUSTOM_LANG_FOUND)
            {
                try
                {
                    this.Text = Globals.OSOP.language.Translate("LBL_IGNORED_ADDRESSES", this.Text);
                    this.labelAddress.Text = Globals.OSOP.language.Translate("LBL_IGNORED_ADDRESS", this.labelAddress.Text);
                    this.buttonAdd.Text = Globals.OSOP.language.Translate("LBL_BUTTON_ADD", this.buttonAdd.Text);
                    this.buttonRemove.Text = Globals.OSOP.language.Translate("LBL_BUTTON_REMOVE", this.buttonRemove.Text);
                }
                catch (Exception ex)
                {
                    Globals.OSOP.Log("error setting labels:" + ex.Message, "DEBUG");
                }
            }
            // Translation runs before loading so the labels are set first; a failed translation is
            // logged and loading still happens.
            LoadAddresses();
        }

        private void textBoxAddress_TextChanged(object sender, EventArgs e)
        {
            buttonAdd.Enabled = textBoxAddress.Text.Trim() != string.Empty;
        }

        private void listBoxAddresses_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonRemove.Enabled = listBoxAddresses.SelectedItems.Count > 0;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // INSERT OR IGNORE turns a duplicate address into a no-op instead of an error.
            // Clearing the box fires TextChanged, which disables Add again.
            SyncDataManager.Execute("INSERT OR IGNORE INTO ignored_addresses (address) VALUES (@address)", false, "@address", textBoxAddress.Text.Trim());
            textBoxAddress.Clear();
            LoadAddresses();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            // Each selected address is deleted from the database; the list box items are not
            // changed during the loop, and the reload afterwards shows the result.
            foreach (object address in listBoxAddresses.SelectedItems)
            {
                SyncDataManager.Execute("DELETE FROM ignored_addresses WHERE address = @address", false, "@address", address.ToString());
            }
            LoadAddresses();
        }
    }
}
