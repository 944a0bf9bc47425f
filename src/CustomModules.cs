/*
 * Shows a dialog listing the CRM server's non-standard modules. GetCustomModules logs in with the
 * saved username and password, fetches the server's module list and keeps each name missing from
 * standardModules. It is static, so it can be called without opening the form. On Load the form
 * translates its labels when a language file is loaded, then fills the list box from that method
 * while a wait cursor shows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OutlookAddIn
{
    /// <summary>
    /// Lists the modules of the CRM server that are not standard ones. ArchiveForm offers the same
    /// list as search options when show_custom_modules is set.
    /// </summary>
    public partial class CustomModules : Form
    {
        /// <summary>
        /// Array.IndexOf matches these names exactly and case-sensitively, so a server module
        /// called "contacts" would be listed as custom while "Contacts" would not.
        /// </summary>
        private static readonly string[] standardModules = new string[] {
            "Home", "Dashboard", "Calendar", "Activities", "Accounts", "Contacts", "Leads", "Opportunities",
            "Cases", "Bugs", "Project", "ProjectTask", "Documents", "Campaigns", "Prospects", "ProspectLists",
            "Meetings", "Calls", "Tasks", "Emails", "Notes", "Users", "Employees" };

        public CustomModules()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Logs in with the saved settings and returns the server's modules that are not standard
        /// ones; the list is empty when the login or the call fails.
        /// </summary>
        public static List<string> GetCustomModules()
        {
            List<string> custom = new List<string>();
            // Every exception inside is logged and swallowed, so callers get a list back rather
            // than an exception.
            try
            {
                // A separate SugarHelper is created here, so this login does not go through
                // Globals.OSOP.helper.
                SugarHelper sh = new SugarHelper(false);
                if (!sh.Authenticate(Globals.OSOP.settings.username, Globals.OSOP.settings.password))
                {
                    Globals.OSOP.Log("Unable to authenticate to list custom modules: " + sh.Error, "ERROR");
                    return custom;
                }
                SugarCRM.module_list modules = sh.GetModules();
                // A null module array leaves the list empty. Kept names stay in the server's
                // order, and duplicates are not removed.
                if (modules.modules != null)
                {
                    foreach (string module in modules.modules)
                    {
                        if (Array.IndexOf(standardModules, module) < 0)
                        {
                            custom.Add(module);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Error listing custom modules: " + ex.Message, "ERROR");
            }
            return custom;
        }

        private void CustomModules_Load(object sender, EventArgs e)
        {
            if (Globals.OSOP.language.CUSTOM_LANG_FOUND)
            {
                // If one Translate call throws, the labels after it keep their designer text.
                try
                {
                    this.labelModules.Text = Globals.OSOP.language.Translate("LBL_CUSTOM_MODULES", this.labelModules.Text);
                    this.buttonClose.Text = Globals.OSOP.language.Translate("LBL_BUTTON_CLOSE", this.buttonClose.Text);
                }
                catch (Exception ex)
                {
                    Globals.OSOP.Log("error setting labels:" + ex.Message, "DEBUG");
                }
            }

            // The server call below runs synchronously on the UI thread. GetCustomModules catches
            // its own exceptions, so the cursor reset after it is reached.
            this.Cursor = Cursors.WaitCursor;
            List<string> custom = GetCustomModules();
            // An empty list means either that the server has no custom modules or that the login
            // or call failed; both cases show the same placeholder line.
            if (custom.Count > 0)
            {
                listBoxModules.Items.AddRange(custom.ToArray());
            }
            else
            {
                listBoxModules.Items.Add("No custom modules found");
            }
            this.Cursor = Cursors.Default;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
