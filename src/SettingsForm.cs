/*
 * Lets the user view and edit the add-in's shared settings object, test the connection, manage the
 * license key and choose Outlook folders. The constructor builds the controls, removes two tab
 * pages when the pro unlock is off, applies language strings and then calls LoadSettings, which
 * copies the stored values into the controls and resolves stored folder IDs through the MAPI
 * namespace. The folder picker and clear buttons keep each folder's ID in its control's Tag as
 * EntryID|StoreID, and the save handler writes those Tags back. On save, a login is first tested
 * with a helper built from the form, then all controls are copied into the shared settings in
 * memory; the handler then either persists them and reloads the plugin by license, or puts the
 * in-memory values back with ReloadSettings. The license, proxy and login test handlers only
 * update labels and messages, while both reset-sync buttons save their changes at once.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Application = Microsoft.Office.Interop.Outlook.Application;
using Exception = System.Exception;

namespace OutlookAddIn
{
    /// <summary>
    /// Main settings form
    /// </summary>
    public partial class SettingsForm : Form
    {

        /// <summary>
        /// This holds a reference to the add-in-wide settings instance. Every assignment in the
        /// save handler is therefore visible to the rest of the add-in straight away, which is why
        /// each path that gives up on a save calls ReloadSettings to bring back the persisted
        /// values.
        /// </summary>
        OutlookAddIn.Properties.Settings settings = Globals.OSOP.settings;

        /// <summary>
        /// Gets the major number of the extension's assembly version
        /// </summary>
        public string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.Major.ToString();
            }
        }
        
        /// <summary>
        /// Sets the Settings Form
        /// </summary>
        public SettingsForm()
        {
            // A separate Outlook application object and its MAPI namespace are used for resolving
            // and picking folders. olNS must be set before LoadSettings runs, because that method
            // calls GetFolderFromID on it.
            olApp = new Microsoft.Office.Interop.Outlook.ApplicationClass();            
            olNS = olApp.GetNamespace("MAPI");

            // The controls must exist before the three steps below, since each of them reads or
            // changes controls.
            InitializeComponent();

            // Without the pro unlock, the automation and sync tabs are removed before any strings
            // or values are applied.
            if (!Globals.OSOP.licenseMan.PRO_UNLOCKED)
            {
                RemoveProFeatures();
            }

            SetLangStrings();
            LoadSettings();
        }
        
        /// <summary>
        /// Removes all pro features, only used in light version
        /// </summary>
        public void RemoveProFeatures()
        {
            // Disposing a TabPage also takes it out of tabControl1. The lookup is by control name,
            // so both pages must exist under exactly these names; a missing name yields null and
            // the call throws.
            tabControl1.TabPages["tabPageAutomation"].Dispose();
            tabControl1.TabPages["tabPageSync"].Dispose();
        }

        /// <summary>
        /// Loads the settings
        /// </summary>
        public void LoadSettings()
        {
            // A new update manager is created on each load. It is used at the end of this method
            // and by the download button.
            updateManager = new UpdateManager(this);

            this.text_username.Text = settings.username;
            this.text_password.Text = settings.password;
            this.text_host.Text = settings.host;
            this.checkBox_emailAttachments.Checked = settings.archive_attachments_default;
            this.checkBoxAutomaticSearch.Checked = settings.automatic_search;
            this.checkBoxShowCustomModules.Checked = settings.show_custom_modules;
            this.checkBoxShowRightClick.Checked = settings.populate_context_lookup_list;
            this.checkBoxUseProxy.Checked = settings.use_proxy_server;            
            // Environment variables in the stored path are expanded for display, so a path built
            // on %APPDATA% shows as the full folder. The save handler does not write this box
            // back.
            this.textBoxLogLocation.Text = Environment.ExpandEnvironmentVariables(settings.log_location);
            this.checkBoxEnableLogging.Checked = settings.enable_logging;
            this.textBoxLicenseKey.Text = settings.license_key;
            this.textBoxProxyServer.Text = settings.proxy_server;
            this.textBoxProxyUser.Text = settings.proxy_user;
            this.textBoxProxyPort.Text = settings.proxy_port.ToString();
            this.textBoxProxyPassword.Text = settings.proxy_password;
            this.checkBoxBypassLocal.Checked = settings.proxy_bypass_local;
            this.checkBoxUseProxy.Checked = settings.use_proxy_server;

            // The proxy controls follow the checkbox here as well as in
            // checkBoxUseProxy_CheckedChanged. Setting Checked to the value it already has raises
            // no CheckedChanged, so without this block the form could open with the proxy fields
            // in the wrong state.
            if (checkBoxUseProxy.Checked)
            {
                this.textBoxProxyPassword.Enabled = true;
                this.textBoxProxyPort.Enabled = true;
                this.textBoxProxyServer.Enabled = true;
                this.textBoxProxyUser.Enabled = true;
                this.checkBoxBypassLocal.Enabled = true;
                this.buttonProxytest.Enabled = true;
            }
            else
            {
                this.textBoxProxyPassword.Enabled = false;
                this.textBoxProxyPort.Enabled = false;
                this.textBoxProxyServer.Enabled = false;
                this.textBoxProxyUser.Enabled = false;
                this.checkBoxBypassLocal.Enabled = false;
                this.buttonProxytest.Enabled = false;
            }

            this.checkBoxEnableLDAP.Checked = settings.use_LDAP_auth;
            // The LDAP key is loaded even when LDAP is off, so it is kept across saves.
            this.textBoxLDAPkey.Text = settings.LDAP_key;

            //http auth
            this.checkBoxHTTPAuth.Checked = settings.http_auth_enabled;
            this.textBoxHTTPPassword.Text = settings.http_auth_password;
            this.textBoxHTTPUser.Text = settings.http_auth_user;

            //cases
            tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
            textBoxCaseMacro.Text = settings.case_macro;
            checkBoxAutomaticCaseArchive.Checked = settings.case_automatic_archive;
            checkBoxAutomaticArchiveLeads.Checked = settings.lead_automatic_archive;
            checkBoxAutomaticArchiveContacts.Checked = settings.contact_automatic_archive;
            checkBoxAutoArchiveContactsOutbound.Checked = settings.contact_automatic_archive_outbound;
            checkBoxAutoArchiveLeadsOutbound.Checked = settings.lead_automatic_archive_outbound;
            
            //archviong folder
            if (settings.archiveFolderId != string.Empty)
            {
                // Stored folder IDs have the form EntryID|StoreID, as written by the picker
                // buttons; for "A|B" the split gives A as the entry ID and B as the store ID. A
                // value with no '|' has only one segment, so the index [1] throws, and so does a
                // folder that Outlook can no longer find. Neither case is caught here.
                String[] folderSegments = settings.archiveFolderId.Split(new char[] { '|' });                
                MAPIFolder arFolder = olNS.GetFolderFromID(folderSegments[0], folderSegments[1]);
                // The readable path goes into the box and the raw ID into Tag. The save handler
                // reads only the Tag, so the displayed text never affects what is stored.
                textBoxArchiveFolderName.Text = arFolder.FolderPath;
                textBoxArchiveFolderName.Tag = settings.archiveFolderId;
            }

            //outlook folders
            if (settings.contactsFolderId != string.Empty)
            {
                // The contacts, tasks and appointments folders follow the archive-folder pattern,
                // where an empty string means no folder has been chosen.
                String[] folderSegments = settings.contactsFolderId.Split(new char[] { '|' });
                MAPIFolder contactsFolder = olNS.GetFolderFromID(folderSegments[0], folderSegments[1]);
                textBoxContactsFolder.Text = contactsFolder.FolderPath;
                textBoxContactsFolder.Tag = settings.contactsFolderId;
            }

            if (settings.tasksFolderId != string.Empty)
            {
                String[] folderSegments = settings.tasksFolderId.Split(new char[] { '|' });
                MAPIFolder tasksFolder = olNS.GetFolderFromID(folderSegments[0], folderSegments[1]);
                textBoxTasksFolder.Text = tasksFolder.FolderPath;
                textBoxTasksFolder.Tag = settings.tasksFolderId;
            }

            if (settings.appointmentsFolderId != string.Empty)
            {
                String[] folderSegments = settings.appointmentsFolderId.Split(new char[] { '|' });
                MAPIFolder appointmentsFolder = olNS.GetFolderFromID(folderSegments[0], folderSegments[1]);
                textBoxAppointmentsFolder.Text = appointmentsFolder.FolderPath;
                textBoxAppointmentsFolder.Tag = settings.appointmentsFolderId;
            }

            //sent folder
            MAPIFolder mf;
            // When no sent folder is stored, the default Sent Items folder of the running Outlook
            // session is shown instead and the Tag stays unset, so Save keeps "no folder".
            if (settings.outboxFolderID != string.Empty)
            {
                // Unlike the other folders, the sent folder is shown in a label with its
                // FullFolderPath.
                String[] folderSegments = settings.outboxFolderID.Split(new char[] { '|' });
                mf = olNS.GetFolderFromID(folderSegments[0], folderSegments[1]);
                labelSentPath.Text = mf.FullFolderPath;
                labelSentPath.Tag = settings.outboxFolderID;
            }
            else
            {
                // This fallback goes through the add-in's own Outlook session instead of olNS and
                // only fills the label, not the Tag.
                mf = Globals.OSOP.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail);
                labelSentPath.Text = mf.FullFolderPath;
            }
            
            //debug
            checkBoxDebugMode.Checked = settings.enable_debug;

            //sync_max_records
            textBoxSyncMaxRecords.Text = settings.sync_max_records.ToString();

            //langauge               
            GetLangFiles(settings.language_dir);
            // GetLangFiles has just cleared the list. If the stored file name is not among the
            // listed files, the combo box stays without a selection, and the save handler then
            // refuses to save until a language is picked.
            comboBoxLangPicker.SelectedItem = settings.language_file;
            textBoxLangLocation.Text = settings.language_dir;

            //archiving status
            checkBoxDispArchiveStatus.Checked = settings.display_archiving_status;
            checkBoxCheckOnStartUp.Checked = settings.check_on_startup;
            textBoxMaxSearchResults.Text = settings.max_search_results.ToString();

            //general settings
            checkBoxShowConfirmations.Checked = settings.show_confirmation;

            //auto sync
            checkBoxAutoSyncAppointments.Checked = settings.auto_sync_appointments;
            checkBoxAutoSyncContacts.Checked = settings.auto_sync_contacts;
            checkBoxAutoSyncTasks.Checked = settings.auto_sync_tasks;
            checkBoxAutoSyncCalls.Checked = settings.auto_sync_calls;
            // Assigning an item that is not in the list leaves the combo box with no selection,
            // which the check below detects.
            comboBoxSyncInterval.SelectedItem = settings.auto_sync_interval;

            if (comboBoxSyncInterval.SelectedItem == null)
            {
                // A stored interval missing from the list is added as an extra entry and selected.
                // For example, a stored 45 that is not among the items becomes a new last item.
                comboBoxSyncInterval.Items.Add(settings.auto_sync_interval);
                comboBoxSyncInterval.SelectedItem = settings.auto_sync_interval;
            }

            //appointment settings
            checkBoxGetAttendees.Checked = settings.get_appointment_attendees;
            checkBoxExpect100.Checked = settings.utilise_expect_100;
            checkBoxGetAssignedRecords.Checked = settings.get_assigned_records;
            checkBoxParticipateCEIP.Checked = settings.participate_in_ceip;
            this.checkBoxShowAutoSyncStatus.Checked = settings.show_auto_sync_status;
            this.checkBoxRelateToAccount.Checked = settings.relate_to_parent_account;
            // This runs after host, username and key have been filled, because toggleLicenseField
            // decides from those values whether the key box is usable and may clear it.
            toggleLicenseField();
            // The update check runs last, once the form holds the loaded values.
            updateManager.GetUpdates();
        }

        /// <summary>
        /// Gets language files from the directory specified in settings
        /// </summary>
        /// <param name="dir"></param>
        private void GetLangFiles(string dir)
        {
            // The list is rebuilt from scratch, so any previous selection is lost and must be made
            // again before saving.
            comboBoxLangPicker.Text = string.Empty;
            comboBoxLangPicker.Items.Clear();

            // A folder that does not exist makes GetFiles throw. There is no catch here, so the
            // error reaches the caller, either LoadSettings or the language folder button.
            DirectoryInfo directory = new DirectoryInfo(dir);

            foreach (FileInfo fi in directory.GetFiles())
            {
                // The extension comparison is exact and case-sensitive, so "de.lang" is listed but
                // "de.LANG" and "de.txt" are not. Items are file names without their path.
                if (fi.Extension == ".lang")
                {
                    comboBoxLangPicker.Items.Add(fi.Name);
                }
            }
        }

        /// <summary>
        /// Saves the settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_save_Click(object sender, EventArgs e)
        {
            // This stays false unless the login below succeeds, and it chooses which of the two
            // endings at the bottom of the handler is taken.
            bool connection_ok = false;

            // A throwaway helper is configured entirely from the current contents of the form, not
            // from the saved settings, so the login tests exactly what is about to be saved.
            SugarHelper sh = new SugarHelper(true);
            sh.PROXY_PASSWORD = textBoxProxyPassword.Text;
            sh.PROXY_USER = this.textBoxProxyUser.Text;
            sh.PROXY_SERVER = textBoxProxyServer.Text;
            // The port is parsed once and used for both the helper and the stored setting, so the
            // two cannot differ.
            int proxy_port = ProxyPort();
            sh.PROXY_PORT = proxy_port;
            sh.PROXY_BYPASS_LOCAL = checkBoxBypassLocal.Checked;
            sh.HTTP_AUTH_USER = textBoxHTTPUser.Text;
            sh.HTTP_AUTH_PASSWORD = textBoxHTTPPassword.Text;
            sh.USE_PROXY = checkBoxUseProxy.Checked;
            sh.USE_HTTP_AUTH = checkBoxHTTPAuth.Checked;
            sh.SetupClient(text_host.Text);

            
            // LDAP is off by default. The key is passed only when the checkbox is ticked.
            sh.LDAP_ENABLED = false;
            if (checkBoxEnableLDAP.Checked)
            {
                sh.LDAP_ENABLED = true;
                sh.LDAP_KEY = textBoxLDAPkey.Text;
            }
            

            // Only the result is recorded here. The helper's Error text is used later for the
            // failure message.
            if (sh.Authenticate(text_username.Text, text_password.Text))
            {
                connection_ok = true;
            }

            // From here on, every control is copied into the shared settings in memory before it
            // is known whether the save will be kept. The early language return and the
            // declined-failure path undo these copies with ReloadSettings.
            settings.username = this.text_username.Text;
            settings.password = this.text_password.Text;
            settings.host = this.text_host.Text;
            settings.archive_attachments_default = this.checkBox_emailAttachments.Checked;
            settings.automatic_search = this.checkBoxAutomaticSearch.Checked;
            settings.show_custom_modules = this.checkBoxShowCustomModules.Checked;
            settings.populate_context_lookup_list = this.checkBoxShowRightClick.Checked;
            settings.use_proxy_server = this.checkBoxUseProxy.Checked;            
            settings.enable_logging = checkBoxEnableLogging.Checked;
            settings.enable_debug = checkBoxDebugMode.Checked;            
            settings.license_key = textBoxLicenseKey.Text;
            settings.proxy_server = textBoxProxyServer.Text;
            settings.proxy_user = textBoxProxyUser.Text;
            settings.proxy_port = proxy_port;
            settings.proxy_password = textBoxProxyPassword.Text;
            settings.proxy_bypass_local = checkBoxBypassLocal.Checked;
            settings.use_proxy_server = checkBoxUseProxy.Checked;

            //ldap
            settings.use_LDAP_auth = checkBoxEnableLDAP.Checked;
            settings.LDAP_key = textBoxLDAPkey.Text;

            //http auth
            settings.http_auth_user = textBoxHTTPUser.Text;
            settings.http_auth_password = textBoxHTTPPassword.Text;
            settings.http_auth_enabled = checkBoxHTTPAuth.Checked;


            //cases
            settings.case_macro = textBoxCaseMacro.Text;             
            settings.case_automatic_archive = checkBoxAutomaticCaseArchive.Checked;
            settings.contact_automatic_archive = checkBoxAutomaticArchiveContacts.Checked;
            settings.lead_automatic_archive = checkBoxAutomaticArchiveLeads.Checked;
            settings.contact_automatic_archive_outbound = checkBoxAutoArchiveContactsOutbound.Checked;
            settings.lead_automatic_archive_outbound = checkBoxAutoArchiveLeadsOutbound.Checked;

            //archving folder
            try
            {
                // Tag is null when no folder was loaded or picked, so ToString throws. The catch
                // then stores an empty string, which LoadSettings reads as no folder.
                settings.archiveFolderId = textBoxArchiveFolderName.Tag.ToString();
            }
            catch (Exception et)
            {
                settings.archiveFolderId = "";
            }

            //folders
            try
            {
                // Same null-Tag rule as for the archive folder: a folder that was never chosen is
                // saved as an empty ID.
                settings.contactsFolderId = textBoxContactsFolder.Tag.ToString();
            }
            catch (Exception et)
            {
                settings.contactsFolderId = "";
            }

            try
            {
                settings.tasksFolderId = textBoxTasksFolder.Tag.ToString();
            }
            catch (Exception et)
            {
                settings.tasksFolderId = "";
            }

            try
            {
                settings.appointmentsFolderId = textBoxAppointmentsFolder.Tag.ToString();
            }
            catch (Exception et)
            {
                settings.appointmentsFolderId = "";
            }

            //sent folder
            try
            {
                // When LoadSettings showed the default Sent Items folder, this Tag was never set.
                // An empty ID is stored, so the default folder is used again on the next load.
                settings.outboxFolderID = labelSentPath.Tag.ToString();
            }
            catch (Exception et)
            {
                settings.outboxFolderID = "";
            }

            //sync_max_records  
            if (textBoxSyncMaxRecords.Text != string.Empty)
            {
                // A non-numeric entry keeps the saved number.
                int sync_max_records;
                if (int.TryParse(textBoxSyncMaxRecords.Text, out sync_max_records)) { settings.sync_max_records = sync_max_records; }
            }
            else
            {
                // An empty box stores 0. By contrast, "500" stores 500 and "abc" keeps the old
                // number.
                settings.sync_max_records = 0;
            }

            //language  
            if (comboBoxLangPicker.SelectedItem == null)
            {                
                // This check comes after every other value was copied into memory, so returning
                // here has to undo those copies.
                Globals.OSOP.ShowMessage("Please select a language", "Select a language", "ok");
                // Nothing is saved, so the settings in memory go back to the saved ones.
                ReloadSettings();
                return;
            }
            string selected_language = comboBoxLangPicker.SelectedItem.ToString();
            // The language code is the file name up to its first dot, so "en_us.lang" gives
            // "en_us". Listed names all end in ".lang", so a dot is always present.
            string lang = selected_language.Substring(0, selected_language.IndexOf('.', 0));
            
            bool needs_reload = false;
            // The code is compared before the new value is stored. Only a change in the part
            // before the first dot triggers reloadLanguage, so two files that share that part
            // count as the same language.
            if (settings.language != lang)
            {
                needs_reload = true;
            }
            // The file name, the derived code and the folder are stored together so that
            // LoadSettings can find and select the same file again.
            settings.language_file = selected_language;
            settings.language = lang;
            settings.language_dir = textBoxLangLocation.Text;
            

            //archiving
            settings.display_archiving_status = checkBoxDispArchiveStatus.Checked;
            // The archiving status flags are plain checkbox copies; the search limit below is
            // parsed because the box holds text.
            settings.check_on_startup = checkBoxCheckOnStartUp.Checked;
            // textBoxMaxSearchResults_TextChanged clears non-numeric input; an empty box keeps the
            // saved number.
            int max_search_results;
            if (int.TryParse(textBoxMaxSearchResults.Text, out max_search_results)) { settings.max_search_results = max_search_results; }
            settings.show_confirmation = checkBoxShowConfirmations.Checked;

            //reload language if this option changed
            if (needs_reload) { reloadLanguage(textBoxLangLocation.Text, selected_language); }

            //auto sync
            try
            {
                // The combo box is editable. If no item is selected, SelectedItem is null and the
                // typed text is used instead. If the text is empty or not a number, the previous
                // interval is kept.
                settings.auto_sync_interval = Convert.ToInt32(comboBoxSyncInterval.SelectedItem.ToString());
            }
            catch (Exception ex)
            {
                // This is reached when SelectedItem is null or its text is not a number. Typing 30
                // without picking an item stores 30, while typing "soon" leaves the old interval
                // in place.
                int auto_sync_interval;
                if (comboBoxSyncInterval.Text != String.Empty && comboBoxSyncInterval.Text != null && int.TryParse(comboBoxSyncInterval.Text, out auto_sync_interval))
                {
                    settings.auto_sync_interval = auto_sync_interval;
                }
            }
            // The auto-sync flags are copied whether or not the interval could be read.
            settings.auto_sync_tasks = checkBoxAutoSyncTasks.Checked;
            settings.auto_sync_contacts = checkBoxAutoSyncContacts.Checked;
            settings.auto_sync_appointments = checkBoxAutoSyncAppointments.Checked;
            settings.auto_sync_calls = checkBoxAutoSyncCalls.Checked;

            //appointment settings
            settings.get_appointment_attendees = checkBoxGetAttendees.Checked;
            settings.utilise_expect_100 = checkBoxExpect100.Checked;
            settings.get_assigned_records = checkBoxGetAssignedRecords.Checked;
            settings.participate_in_ceip = checkBoxParticipateCEIP.Checked;
            settings.show_auto_sync_status = checkBoxShowAutoSyncStatus.Checked;
            settings.relate_to_parent_account = checkBoxRelateToAccount.Checked;

            // When the login failed, the settings are written only if the user confirms. The
            // plugin is then unloaded and left unloaded, and no backup is made. Otherwise the
            // settings in memory go back to the saved ones, as when no language is selected.
            if (!connection_ok)
            {
                // The helper's error text is shown first. After that, the user decides whether to
                // keep settings that could not log in.
                Globals.OSOP.ShowMessage("Could not authenticate" + "\n" +
                                            sh.Error
                                            , "Unable to authenticate", "error");

                // This is a second, separate Yes/No prompt. Only Yes persists the entered values.
                DialogResult dr = System.Windows.Forms.MessageBox.Show("Unable to connect using the settings specified, are you sure you want to continue?", "Sybenex SugarCRM AddIn: Cannot connect", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    // Save writes the values, and Reload reads them back in, so the in-memory
                    // object matches the file.
                    settings.Save();
                    settings.Reload();
                    this.Close();
                    // The form closes before the unload. On this path no license check or load
                    // follows, so the plugin stays unloaded.
                    Globals.OSOP.UnloadPlugin();
                }
                else
                {
                    // Declining restores the saved values in memory but leaves the form open with
                    // the user's entries, so they can be corrected and saved again.
                    ReloadSettings();
                }
            }
            else
            {
                // A plugin that is not loaded is loaded only after a license check against the new
                // host, username and key. A loaded plugin is first unloaded and then reloaded
                // under the same check. If the check fails, the plugin ends up unloaded in both
                // branches.
                if (!Globals.OSOP.isLoaded)
                {
                    if (Globals.OSOP.licenseMan.CheckLicense(settings.host, settings.username, settings.license_key, true))
                    {
                        Globals.OSOP.LoadPlugin();
                    }
                }
                else
                {
                    Globals.OSOP.UnloadPlugin();

                    if (Globals.OSOP.licenseMan.CheckLicense(settings.host, settings.username, settings.license_key, true))
                    {
                        Globals.OSOP.LoadPlugin();
                    }
                }

                // The plugin is loaded before this Save, so at that moment the new values exist
                // only in memory.
                settings.Save();
                settings.Reload();

                // The backup is made only on this path, after a successful login and save. Its
                // return value is not checked, since BackupSettings logs its own failures.
                BackupSettings();

                this.Close();                
            }
        }

        /// <summary>
        /// Reloads the language files
        /// </summary>
        /// <param name="selected_dir"></param>
        /// <param name="selected_language"></param>
        public void reloadLanguage(string selected_dir,string selected_language)
        {
            // The file name is cut at its first dot, the same way as in the save handler. For
            // example, ("C:\lang", "fr.lang") loads the code "fr" from that folder.
            Globals.OSOP.language.LoadLanguage
                    (
                        selected_dir,
                        selected_language.Substring(0, selected_language.IndexOf('.', 0))
                    );
        }

        /// <summary>
        /// Tests that the settings in the form provide a valid connection
        /// </summary>
        /// <param name="final"></param>
        /// <returns></returns>
        public bool testSettings(bool final)
        {
            
            // The whole test is guarded. Any exception while building the helper or logging in is
            // logged as FATAL and reported as false.
            try
            {
                Globals.OSOP.Log("Attempting test login", "DEBUG");

                // The helper is built from the form as in the save handler, except that LDAP
                // follows the checkbox directly and the key is always passed.
                SugarHelper sh = new SugarHelper(true);
                sh.PROXY_PASSWORD = textBoxProxyPassword.Text;
                sh.PROXY_USER = this.textBoxProxyUser.Text;
                sh.PROXY_SERVER = textBoxProxyServer.Text;
                sh.PROXY_PORT = ProxyPort();
                sh.PROXY_BYPASS_LOCAL = checkBoxBypassLocal.Checked;
                sh.USE_PROXY = checkBoxUseProxy.Checked;
                sh.USE_HTTP_AUTH = checkBoxHTTPAuth.Checked;
                sh.HTTP_AUTH_USER = textBoxHTTPUser.Text;
                sh.HTTP_AUTH_PASSWORD = textBoxHTTPPassword.Text;
                sh.LDAP_ENABLED = checkBoxEnableLDAP.Checked;
                sh.LDAP_KEY = textBoxLDAPkey.Text;
                sh.SetupClient(text_host.Text);
              

                // A successful login returns straight away; nothing is logged for success.
                if (sh.Authenticate(text_username.Text, text_password.Text))
                {
                    return true;
                    
                }
                else
                {
                    // On the first attempt, an error text containing "400" triggers one more
                    // complete attempt with final set to true. That second call cannot repeat
                    // itself, so at most two logins are tried.
                    if (sh.Error.Contains("400") && ! final)
                    {
                        //do a test with legacy mode
                        return testSettings(true);
                    }
                    else
                    {
                        // Only the final failure is logged. The user sees just the generic message
                        // from the test button.
                        Globals.OSOP.Log("Could not authenticate" + "\n" +
                                            sh.Error, "FATAL"
                                            );               
                        return false;
                    }
                }
                return false;
            }
            catch (Exception exc)
            {
                Globals.OSOP.Log("Error testing authentication settings:" + exc.Message, "FATAL");
                return false;
            }
        }
         
        /// <summary>
        /// Handles a click event to the test button, calls testSettings and then provides an appropriate message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_test_Click(object sender, EventArgs e)
        {
            // The test starts with final false, which allows the single retry inside testSettings.
            if (testSettings(false))
            {
                Globals.OSOP.ShowMessage("You have successfully logged in.", "Sucessfully Loged In", "ok");
            }
            else
            {
                // Details of the failure are in the log, not in this message.
                Globals.OSOP.ShowMessage("Could not authenticate, please see the log file for more information", "Authentication error", "error");
            }
        }

        /// <summary>
        /// Handles a click event to the cancel button, closes the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_cancel_Click(object sender, EventArgs e)        
        {
            // Edits held only in the controls are discarded. The reset-sync buttons have already
            // saved their own changes before this point.
            this.Close();
        }
               
        /// <summary>
        /// Handles the load event of the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingsForm_Load(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Handles a change of the selected tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Opens the log file, if one has been specified
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonViewLog_Click(object sender, EventArgs e)
        {
            // An empty box does nothing. Otherwise Process.Start hands the path to the shell,
            // which opens the log in whatever program is registered for its file type.
            if (textBoxLogLocation.Text != string.Empty)
            {
                Process p = Process.Start(textBoxLogLocation.Text);
            }
        }

        /// <summary>
        /// Not currently used
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonListCustomModules_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Tests the proxy server connection settings entered in the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonProxytest_Click(object sender, EventArgs e)
        {

            // The setup matches the login test, except that the proxy is forced on. That fits the
            // button being enabled only while the proxy checkbox is ticked.
            SugarHelper sh = new SugarHelper(true);
            sh.PROXY_PASSWORD = textBoxProxyPassword.Text;
            sh.PROXY_USER = this.textBoxProxyUser.Text;
            sh.PROXY_SERVER = textBoxProxyServer.Text;
            sh.PROXY_PORT = ProxyPort();
            sh.PROXY_BYPASS_LOCAL = checkBoxBypassLocal.Checked;
            sh.HTTP_AUTH_PASSWORD = textBoxHTTPPassword.Text;
            sh.HTTP_AUTH_USER = textBoxHTTPUser.Text;
            sh.USE_PROXY = true;
            sh.USE_HTTP_AUTH = checkBoxHTTPAuth.Checked;
            sh.SetupClient(text_host.Text);

            // Test returns the sent string when a call reaches the server, else the error message.
            if (sh.Test("HELLO") == "HELLO")
            {
                Globals.OSOP.ShowMessage ("Proxy settings are ok.","Ok","ok");
            }
            else
            {
                Globals.OSOP.ShowMessage("Unable to communicate with SugarCRM server using the proxy settings specified", "Unable to connect to proxy server", "error"
                );
            }
        }

        /// <summary>
        /// Toggles the enablede variable of controls based on the state of the checkBoxUseProxy checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxUseProxy_CheckedChanged(object sender, EventArgs e)
        {
            // This block is identical to the one in LoadSettings, and both decide which proxy
            // controls can be edited, so they should be changed together.
            if (checkBoxUseProxy.Checked)
            {
                this.textBoxProxyPassword.Enabled = true;
                this.textBoxProxyPort.Enabled = true;
                this.textBoxProxyServer.Enabled = true;
                this.textBoxProxyUser.Enabled = true;
                this.checkBoxBypassLocal.Enabled = true;
                this.buttonProxytest.Enabled = true;
            }
            else
            {
                this.textBoxProxyPassword.Enabled = false;
                this.textBoxProxyPort.Enabled = false;
                this.textBoxProxyServer.Enabled = false;
                this.textBoxProxyUser.Enabled = false;
                this.checkBoxBypassLocal.Enabled = false;
                this.buttonProxytest.Enabled = false;
            }
        }

        /// <summary>
        /// Resets contacts, tasks and appointment sync dates to 1970
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonResetSync_Click(object sender, EventArgs e)
        {
            // Only contacts, tasks and appointments are reset here, with no confirmation.
            // button1_Click also resets calls and asks first. The values are saved at once,
            // independent of the form's save button.
            settings.contacts_last_sync = "1970-01-01 00:00:00";
            settings.tasks_last_sync = "1970-01-01 00:00:00";
            settings.appointments_last_sync = "1970-01-01 00:00:00";
            settings.Save();

            this.Refresh();
        }

        /// <summary>
        /// Enables or disables the license key field depending on the connection details
        /// </summary>
        private void toggleLicenseField()
        {
            // When the host or username is missing, the key box is locked. If it is empty, it
            // shows a hint in place of a key.
            if (text_host.Text == "" || text_username.Text == "")
            {
                textBoxLicenseKey.Enabled = false;

                if(textBoxLicenseKey.Text == string.Empty)
                {
                    textBoxLicenseKey.Text = "Enter your connection details";
                }
            }
            else
            {
                textBoxLicenseKey.Enabled = true;
                // Once both are present, any text that is not exactly 25 characters is wiped. This
                // also removes the 29-character hint written above.
                if(textBoxLicenseKey.Text.Length != 25)
                {
                    textBoxLicenseKey.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Allows selection of folder for archiving
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSelectFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // PickFolder returns null when the user cancels, so the next line throws. The
                // catch logs the exception, and the box and Tag keep their previous values.
                MAPIFolder folderSelection =
                  this.olNS.PickFolder();

                this.textBoxArchiveFolderName.Text = folderSelection.FolderPath;
                // The Tag holds EntryID|StoreID, the format that LoadSettings splits on '|' to
                // resolve the folder again.
                this.textBoxArchiveFolderName.Tag = folderSelection.EntryID + "|" + folderSelection.StoreID;
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log(ex.Message, "ERROR");
            }
        }

        /// <summary>
        /// Clears the archive folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClearFolder_Click(object sender, EventArgs e)
        {
            // Clearing sets Tag to an empty string rather than null. Either way, the save handler
            // stores an empty ID.
            this.textBoxArchiveFolderName.Text = "";
            this.textBoxArchiveFolderName.Tag = "";
        }

        /// <summary>
        /// Resets all sync times
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Unlike buttonResetSync_Click, this handler asks first and also resets the calls
            // date.
            DialogResult dr = MessageBox.Show(Globals.OSOP.language.Translate("LBL_INFO_RESET_SYNC", "This will reset the last sync date/time for all record types, are you sure you want to do this?")
                                                , "Reset last sync date", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dr == System.Windows.Forms.DialogResult.Yes)
            {
                // All four sync dates get the same fixed timestamp string and are saved at once,
                // so the next sync works from that point for every record type.
                settings.contacts_last_sync = "1970-01-01 00:00:00";
                settings.tasks_last_sync = "1970-01-01 00:00:00";
                settings.appointments_last_sync = "1970-01-01 00:00:00";
                settings.calls_last_sync = "1970-01-01 00:00:00";
                settings.Save();
                this.Refresh();
            }
        }

        /// <summary>
        /// Allows selection of outlook contacts folder for two way sync
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSelectContactsFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Same cancel handling and Tag format as the archive folder picker.
                MAPIFolder folderSelection =
                  this.olNS.PickFolder();

                this.textBoxContactsFolder.Text = folderSelection.FolderPath;
                this.textBoxContactsFolder.Tag = folderSelection.EntryID + "|" + folderSelection.StoreID;
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log(ex.Message, "ERROR");
            }
        }

        /// <summary>
        /// Allows selection of outlook tasks folder for two way sync
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSelectTasksFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Same cancel handling and Tag format as the archive folder picker.
                MAPIFolder folderSelection =
                  this.olNS.PickFolder();

                this.textBoxTasksFolder.Text = folderSelection.FolderPath;
                this.textBoxTasksFolder.Tag = folderSelection.EntryID + "|" + folderSelection.StoreID;
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log(ex.Message, "ERROR");
            }
        }

        /// <summary>
        /// Allows selection of outlook appointments folder for two way sync
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSelectAppointmentsFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Same cancel handling and Tag format as the archive folder picker.
                MAPIFolder folderSelection =
                  this.olNS.PickFolder();

                this.textBoxAppointmentsFolder.Text = folderSelection.FolderPath;
                this.textBoxAppointmentsFolder.Tag = folderSelection.EntryID + "|" + folderSelection.StoreID;
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log(ex.Message, "ERROR");
            }
        }

        /// <summary>
        /// Clears the contacts folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClearContactsFolder_Click(object sender, EventArgs e)
        {
            // ResetText empties the box, and the empty Tag is saved as no contacts folder.
            this.textBoxContactsFolder.ResetText();
            this.textBoxContactsFolder.Tag = string.Empty;
        }

        /// <summary>
        /// Clears the tasks folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClearTasksFolder_Click(object sender, EventArgs e)
        {
            // The empty Tag is saved as no tasks folder.
            this.textBoxTasksFolder.ResetText();
            this.textBoxTasksFolder.Tag = string.Empty;
        }

        /// <summary>
        /// Clears the appointments folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClearAppointmentsFolder_Click(object sender, EventArgs e)
        {
            // The empty Tag is saved as no appointments folder.
            this.textBoxAppointmentsFolder.ResetText();
            this.textBoxAppointmentsFolder.Tag = string.Empty;
        }

        /// <summary>
        /// Not currently used
        /// </summary>
        private void groupBox7_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Not currently used
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxTeams_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Chose the folder that contains the language files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonChoseFolder_Click(object sender, EventArgs e)
        {
           
            // Only an OK result changes anything. The language list is rebuilt from the new
            // folder, which drops the current selection, so a language must be picked again before
            // saving.
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                textBoxLangLocation.Text = folderBrowserDialog1.SelectedPath;

                GetLangFiles(folderBrowserDialog1.SelectedPath);
            }
        }

        /// <summary>
        /// Check the license key and update the license status display
        /// </summary>
        private void validateKeyOnChange()
        {
            try
            {
                // The key is checked against the host and username currently typed, not the saved
                // ones. The TextChanged handlers for the key, username and host boxes each call
                // this method.
                Boolean key_ok = Globals.OSOP.licenseMan.CheckLicense(text_host.Text, text_username.Text, textBoxLicenseKey.Text, false);
                if (key_ok == false)
                {
                    toolStripStatusLabelValid.Text = Globals.OSOP.language.Translate("LBL_KEY_INVALID", "Key is Invalid");
                    toolStripStatusLabelVersion.Text = string.Empty;
                    toolStripStatusLabelVersion.Text = Globals.OSOP.language.Translate("LBL_FEATURES_DISABLED", "All features disabled");
                    linkLabelInvalidLicence.Visible = true;

                    // An expired key is told apart from an invalid one through licenseHasExpired,
                    // which is read after CheckLicense has run.
                    if (Globals.OSOP.licenseMan.licenseHasExpired)
                    {
                        toolStripStatusLabelExpiry.Text = Globals.OSOP.language.Translate("LBL_KEY_EXPIRED", "Key has expired");
                        toolStripStatusLabelExpiry.ForeColor = Color.Red;
                        textBoxLicenseKey.BackColor = System.Drawing.Color.LightSalmon;
                    }
                    else
                    {
                        toolStripStatusLabelExpiry.Text = Globals.OSOP.language.Translate("LBL_NO_EXPIRY", "No expiry date");
                    }

                    toolStripStatusLabelValid.ForeColor = Color.Red;
                    textBoxLicenseKey.BackColor = System.Drawing.Color.LightSalmon;                    

                    // For any invalid key, every purchase and registration option is shown.
                    buttonBuyProfessional.Visible = true;
                    buttonRegisterLite.Visible = true;
                    buttonFreeTrial.Visible = true;
                    tableLayoutPanelProductButtons.Visible = true;                    
                }
                else
                {
                    toolStripStatusLabelValid.Text = Globals.OSOP.language.Translate("LBL_KEY_VALID", "Key is Valid");
                    toolStripStatusLabelValid.ForeColor = Color.Green;
                    textBoxLicenseKey.BackColor = System.Drawing.Color.LightGreen;                    
                    linkLabelInvalidLicence.Visible = false;
                    

                    // The version label shows VERSION_ENABLED as it reads after the check.
                    toolStripStatusLabelVersion.Text = Globals.OSOP.language.Translate("LBL_PRODUCT_VERSION","Version: ") + Globals.OSOP.licenseMan.VERSION_ENABLED;
                
                    // Only the Professional level shows an expiry date and hides every purchase
                    // button. Any other valid level shows the buy and trial buttons but hides lite
                    // registration.
                    if (Globals.OSOP.licenseMan.VERSION_ENABLED == "Professional")
                    {
                        DateTime expiry = Globals.OSOP.licenseMan.getExpiryDate(textBoxLicenseKey.Text);

                        toolStripStatusLabelExpiry.Text =  Globals.OSOP.language.Translate("LBL_EXPIRES","Expires: ") + expiry.ToShortDateString();
                        toolStripStatusLabelExpiry.ForeColor = Color.Black;

                        buttonBuyProfessional.Visible = false;
                        buttonRegisterLite.Visible = false;
                        buttonFreeTrial.Visible = false;
                        tableLayoutPanelProductButtons.Visible = false;
                    }
                    else
                    {
                        toolStripStatusLabelExpiry.Text = Globals.OSOP.language.Translate("LBL_NO_EXPIRY","No expiry date");                        

                        buttonBuyProfessional.Visible = true;
                        buttonFreeTrial.Visible = true;
                        buttonRegisterLite.Visible = false;
                        tableLayoutPanelProductButtons.Visible = true;
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception during the check or the label updates is shown as an invalid
                // 25-character key and logged with its message.
                Globals.OSOP.ShowMessage("You have not entered a valid 25 character license key", "Invalid License Key"
                                                                                            , "error");
                Globals.OSOP.Log("Error validating key:" + exc.Message, "ERROR");
            }
        }

        /// <summary>
        /// Handle entry of a license key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxLicenseKey_TextChanged(object sender, EventArgs e)
        {
            // Validation runs on every change of the key text. Afterwards the activation box and
            // button are usable only while the key box is empty, so a key and an activation code
            // are never both editable.
            validateKeyOnChange();
            

                if (textBoxLicenseKey.Text.Length > 0)
                {
                    buttonActivate.Enabled = false;
                    textBoxActivationKey.Enabled = false;
                }
                else
                {
                    buttonActivate.Enabled = true;
                    textBoxActivationKey.Enabled = true;
                }
            
        }

        /// <summary>
        /// Not used
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelKeyInfo_Click(object sender, EventArgs e)
        {

        }

        private void text_username_TextChanged(object sender, EventArgs e)
        {
            // The toggle runs first, so a key it has wiped is what then gets validated.
            toggleLicenseField();
            validateKeyOnChange();
        }
        
        private void text_password_TextChanged(object sender, EventArgs e)
        {

        }

        private void text_host_TextChanged(object sender, EventArgs e)
        {
            // The same order as for the username: toggle first, then validate.
            toggleLicenseField();
            validateKeyOnChange();
        }

        private void buttonDownloadUpdate_Click(object sender, EventArgs e)
        {
            // This uses the manager created in LoadSettings.
            updateManager.DownloadUpdate();
        }

        private void buttonManageAddresses_Click(object sender, EventArgs e)
        {
            // The form is opened modeless, so the settings form stays usable.
            IgnoredAddresses ia = new IgnoredAddresses();
            ia.Show();
        }


        

        private void buttonRegisterLite_Click(object sender, EventArgs e)
        {
            LiteRegistrationForm lrf = new LiteRegistrationForm();
            // The registration form gets a reference back to this form.
            lrf.parent = this;
            lrf.Show();
        }

        private void buttonBuyProfessional_Click(object sender, EventArgs e)
        {
            // Opens the product page through the shell, which normally means the default browser.
            var p = Process.Start("http://vendor.example/products/sugarcrm-extensions/sugarcrm-microsoft-outlook-plugin");
        }

        /// <summary>
        /// The proxy port box's number; an empty or non-numeric entry keeps the saved port.
        /// </summary>
        private int ProxyPort()
        {
            int proxy_port;
            // "8080" gives 8080, while "" or "abc" gives the saved port. This keeps a blank box
            // from turning into port 0 in the helper or in the stored setting.
            return int.TryParse(textBoxProxyPort.Text, out proxy_port) ? proxy_port : settings.proxy_port;
        }

        /// <summary>
        /// Puts the settings in memory back to the saved ones and, as at start, to the shipped
        /// language folder when none is saved.
        /// </summary>
        private void ReloadSettings()
        {
            settings.Reload();
            // An empty language folder after the reload is replaced with the lang subfolder of the
            // assembly directory.
            if (settings.language_dir == string.Empty) { settings.language_dir = Path.Combine(UpdateManager.AssemblyDirectory, "lang"); }
        }

        private void textBoxMaxSearchResults_TextChanged(object sender, EventArgs e)
        {
            int result;
            // Any non-numeric entry is cleared right away. An empty box is allowed here;
            // button_save_Click then keeps the saved number.
            if((textBoxMaxSearchResults.Text != string.Empty) && !int.TryParse(textBoxMaxSearchResults.Text,out result))
            {
                // Clearing the text raises TextChanged again. An empty box passes the check above,
                // so this method shows the message only once per bad entry.
                textBoxMaxSearchResults.Text = "";
                MessageBox.Show("Please enter a numeric value", "Error");
            }
        }


        /// <summary>
        /// Backs up settings to a hidden folder that isn't wiped by upgrade
        /// </summary>
        /// <returns></returns>
        public Boolean BackupSettings()
        {
            try
            {
                // PerUserRoamingAndLocal opens the per-user local config, the user.config file
                // that the settings object persists to.
                System.Configuration.Configuration userConfiguration = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);
                // The backup goes to a fixed folder under roaming application data, which is
                // created on first use.
                String backupFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Sybenex\\config_backup";
                String userConfigFile = userConfiguration.FilePath;
                String userConfigBackup = Path.Combine(backupFolder, "user.config");

                if (!Directory.Exists(backupFolder))
                {
                    Directory.CreateDirectory(backupFolder);
                }

                // Overwrite is true, so each successful save replaces the previous backup. Any IO
                // error is caught, logged, and returns false.
                File.Copy(userConfigFile, userConfigBackup, true);

                return true;
            }
            catch(Exception e)
            {
                Globals.OSOP.Log("Unable to backup settings: "+e.Message, "ERROR");
                return false;
            }
        }

        /// <summary>
        /// Restores settings from the hidden folder that isn't wiped by upgrade
        /// </summary>
        /// <returns></returns>
        public Boolean RestoreSettings()
        {
            try
            {
                System.Configuration.Configuration userConfiguration = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);
                String backupFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Sybenex\\config_backup";
                String userConfigBackup = Path.Combine(backupFolder, "user.config");
                String userConfigFile = userConfiguration.FilePath;

                // Only the folder is checked. If the folder exists without user.config, File.Copy
                // throws and the catch returns false.
                if (!Directory.Exists(backupFolder))
                {
                    return false;
                }

                // The backup replaces the current user config file, and Reload then makes the
                // shared settings pick up the restored values.
                File.Copy(userConfigBackup, userConfigFile, true);
                settings.Reload();

                return true;
            }
            catch (Exception e)
            {
                Globals.OSOP.Log("Unable to restore settings: " + e.Message, "ERROR");
                return false;
            }
        }
    }
}
