/*
 * Shows and edits the records (Accounts, Contacts, Users, Leads) linked to one Outlook
 * appointment, identified by _outlookId, which must be set before the form loads. On load it
 * checks the license and authenticates. Once the form is shown, a worker thread refreshes the
 * local relationship store from the server and fills the right-hand list. Searches fill the
 * left-hand list, and Add copies selected results across. Ok rewrites the local store from the
 * right-hand list and sends each link to the server.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using OutlookAddIn.SugarCRM;

namespace OutlookAddIn
{
    public partial class AppRelPicker : Form
    {
        /// <summary>
        /// Lets AddListViewItem call itself again on the UI thread through Control.Invoke.
        /// </summary>
        delegate void AddListViewItemDelegate(ListViewItem item);
        /// <summary>
        /// Supplies the host, username and license key for the license check in AppRelPicker_Load.
        /// </summary>
        private global::OutlookAddIn.Properties.Settings settings = Globals.OSOP.settings;
        private SyncDataManager syncDataManager = new SyncDataManager();

        public AppRelPicker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing when the appointment has no server id. Otherwise it asks for its links to
        /// each of the four modules and records every returned id locally, as a Calls or Meetings
        /// relationship. It only adds entries; PopulateRelationships clears the local ones before
        /// calling it.
        /// </summary>
        public void getRelsFromSugar()
        {

            // get related records from sugar for new items, where method should be called
            string sugarID = syncDataManager.GetSugarID("Appointment", _outlookId);
            string type = "Meetings";
            string[] modules = new string[] { "Accounts", "Contacts", "Users", "Leads" };

            if (sugarID != string.Empty)
            {
                if (syncDataManager.IsCall(_outlookId))
                {
                    type = "Calls";
                }

                foreach (string module in modules)
                {
                    get_relationships_result rels_results = SugarHelper.GetRelationships(type, module, sugarID, "");
                    // Modules whose result carries no ids are skipped.
                    if (rels_results.ids != null)
                    {
                        foreach (id_mod rels_mod in rels_results.ids)
                        {
                            syncDataManager.CreateAppointmentRelationship(_outlookId, module, rels_mod.id);
                        }
                    }
                }
            }
        }

        private void AppRelPicker_Load(object sender, EventArgs e)
        {
            this.SugarHelper = Globals.OSOP.helper;

            // On a failed license check the form is disposed and the method returns, so nothing
            // below runs.
            if (!Globals.OSOP.licenseMan.CheckLicense(settings.host, settings.username, settings.license_key, true))
            {
                Globals.OSOP.licenseMan.handleError();
                Globals.OSOP.isLoaded = false;
                this.Dispose();
                return;
            }

            // On an authentication failure the form is only hidden; the title and handlers below
            // are still set.
            if (!SugarHelper.Authenticate(Globals.OSOP.settings.username, Globals.OSOP.settings.password))
            {
                Globals.OSOP.ShowMessage("Could not authenticate\n" + SugarHelper.Error, "Authentication Error", "error");
                this.Hide();
            }
            var item = Globals.OSOP.Application.Session.GetItemFromID(_outlookId);
            // The cast requires _outlookId to name an appointment item.
            this.Text += " for " + ((AppointmentItem)item).Subject;
            // Hooked here so the slow server calls in PopulateRelationships start only after the
            // form is visible.
            Shown += new EventHandler(AppRelPicker_Shown);
            textBoxQuery.KeyPress += new KeyPressEventHandler(Search_KeyPress);
        }

        /// <summary>
        /// Runs on the worker thread. The local table maps a related record id (key) to its module
        /// name (value). Each entry becomes a row with the name and module as columns and the id in
        /// Tag, the same layout search results use, so buttonSave_Click can treat rows from both
        /// sources alike.
        /// </summary>
        void PopulateRelationships()
        {
            if (syncDataManager.GetSugarID("Appointment", _outlookId) != string.Empty)
            {
                syncDataManager.ClearAppointmentRelationships(_outlookId);
                getRelsFromSugar();
            }

            Hashtable table;
            table = syncDataManager.GetAppointmentRelationships(_outlookId);

            if (labelLoading.Visible)
            {
                // Needs Invoke because this method is not on the UI thread.
                this.Invoke((MethodInvoker)(() => labelLoading.Visible = false));
            }

            if (table.Count > 0)
            {
                foreach (DictionaryEntry entry in table)
                {
                    ListViewItem item = new ListViewItem();
                    string name = syncDataManager.GetItemName(entry.Value.ToString(), entry.Key.ToString());
                    item.SubItems[0].Text = name;
                    item.SubItems.Add(entry.Value.ToString());
                    item.Tag = entry.Key.ToString();
                    AddListViewItem(item);
                }
            }
        }

        /// <summary>
        /// When called from the worker thread it re-enters itself on the UI thread, then appends
        /// the row there.
        /// </summary>
        private void AddListViewItem(ListViewItem item)
        {
            if(labelLoading.Visible)
            {
                labelLoading.Visible = false;
            }

            if (listViewRels.InvokeRequired)
            {
                listViewRels.Invoke(new AddListViewItemDelegate(AddListViewItem), new object[] { item });
                return;
            }
            
            listViewRels.Items.Add(item);
       
        }

        private void AppRelPicker_Shown(object sender, EventArgs e)
        {
            // A separate thread keeps the form responsive while the server is queried.
            System.Threading.Thread new_thread = new System.Threading.Thread(PopulateRelationships);
            
            new_thread.Start();
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted literal in the query string,
        /// e.g. O'Neil becomes O''Neil; null is returned unchanged.
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds a query on first_name/last_name for the selected module and lists matches, newest
        /// first, with the id in each row's Tag.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            string[] fNames_lNames = new string[2];
            string op = "OR";

            Cursor.Current = Cursors.WaitCursor;

            if (textBoxQuery.Text == string.Empty)
            {
                Globals.OSOP.ShowMessage(Globals.OSOP.language.Translate("LBL_ERROR_NO_QUERY",
                    "Please enter something to search for"), "Error", "error");
                return;
            }

            listViewResults.Items.Clear();

            // Splits on every space, but only the first two parts are used, so "Mary Ann Lee"
            // searches first name Mary and last name Ann.
            if (textBoxQuery.Text.Contains(' '))
            {
                fNames_lNames = textBoxQuery.Text.Split(' ');
            }
            else
            {
                fNames_lNames[0] = textBoxQuery.Text;
                fNames_lNames[1] = textBoxQuery.Text;
            }

            // "smith" sets both parts to smith and keeps OR, matching either name; "John Smith"
            // gives first John AND last Smith.
            if (fNames_lNames[1] != String.Empty)
                if (fNames_lNames[0] != fNames_lNames[1])
                    op = "AND";

            if (comboBoxModules.SelectedItem != null)
            {
                string query = string.Empty;
                string item = comboBoxModules.SelectedItem.ToString();

                query = "(" + item.ToLower() + ".first_name LIKE '%" + EscapeQueryValue(fNames_lNames[0]) + "%' " + op + " "
                    + item.ToLower() + ".last_name LIKE '%" + EscapeQueryValue(fNames_lNames[1]) + "%')";

                // Accounts have a single name field, so only the first part is matched.
                if (item == "Accounts")
                    query = item.ToLower() + ".name LIKE '%" + EscapeQueryValue(fNames_lNames[0]) + "%'";

                get_entry_list_result results =
                    SugarHelper.GetEntryList(item, query, 0, "date_entered DESC", 0, false, new string[] {"name", "first_name", "last_name", "id"});

                foreach (entry_value s in results.entry_list)
                {
                    string name = SugarHelper.GetValueByKey(s, "name");
                    string id = SugarHelper.GetValueByKey(s, "id");
                    string first_name = SugarHelper.GetValueByKey(s, "first_name");
                    string last_name = SugarHelper.GetValueByKey(s, "last_name");

                    // Person modules have no name value, so first and last name are joined
                    // instead.
                    if (name == String.Empty)
                        name = first_name + " " + last_name;

                    var lvItem = new ListViewItem(new[] { name, item });
                    
                    lvItem.Tag = id;
                    listViewResults.Items.Add(lvItem);
                }

                Cursor.Current = Cursors.Default;
                return;
            }

            Globals.OSOP.ShowMessage("Please select a module", "Please select a module", "error");
        }

        /// <summary>
        /// Clears the local links, then, for each row of the right-hand list, recreates the link
        /// locally and sends it to the server. module1 is Calls or Meetings, matching
        /// getRelsFromSugar. With an empty list the local links are only cleared.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // remove updated fields, and set values in sugar for related modules
            syncDataManager.ClearAppointmentRelationships(_outlookId);

            foreach (ListViewItem item in listViewRels.Items)
            {
                // Tag holds the record id and the second column holds the module, as both the
                // search and PopulateRelationships set them.
                string id = item.Tag.ToString();
                string module = item.SubItems[1].Text;

                syncDataManager.CreateAppointmentRelationship(_outlookId, module, id);

                // update sugarcrm

                set_relationship_value relVal_param = new set_relationship_value();
                if (syncDataManager.IsCall(_outlookId))
                {
                    relVal_param.module1 = "Calls";
                }
                else
                {
                    relVal_param.module1 = "Meetings";
                }
                relVal_param.module1_id = syncDataManager.GetSugarID("Appointment", _outlookId);
                relVal_param.module2 = module;
                relVal_param.module2_id = id;
                SugarHelper.SetRelationship(relVal_param);
            }
            Close();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            foreach(ListViewItem item in listViewResults.SelectedItems)
            {
                // Cloning is required because a ListViewItem can belong to only one ListView at a
                // time.
                ListViewItem i = (ListViewItem) item.Clone();
                listViewRels.Items.Add(i);
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewRels.SelectedItems)
            {
                listViewRels.Items.Remove(item);
            }
        }

        private void Search_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the search, and Handled stops the key from reaching the text box.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                buttonSearch_Click(null, null);
            }
        }
    }
}
