/*
 * Runs the add-in inside the mail client. Initialize sets Globals.OSOP and hooks Startup and
 * Shutdown. Startup loads settings, logging and language, builds the SugarCRM menu with a Settings
 * button, hooks sending and the item context menu, and calls LoadPlugin only if the licence check
 * passes. LoadPlugin and UnloadPlugin add and remove the licensed commands, the auto-sync timer
 * and the folder ItemAdd handlers, and isLoaded records which state is current. New mails in
 * watched folders are queued by EntryID and handed in batches to AutoArchive, one run at a time,
 * on the startup thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Exception = System.Exception;
using Application = Microsoft.Office.Interop.Outlook.Application;

namespace OutlookAddIn
{
    /// <summary>
    /// The add-in the mail client loads: settings, logging, language, the CRM connection, the
    /// licence check, the explorer menu, auto-sync and auto-archive.
    /// </summary>
    public partial class OSOP : Microsoft.Office.Tools.AddIn
    {
        internal Application Application;

        public Properties.Settings settings;
        public SugarHelper helper;
        public LicenseManager licenseMan;
        public Language language = new Language();
        public string CATEGORY = "SugarCRM";

        public AutoCompleteStringCollection accounts = new AutoCompleteStringCollection();
        /// <summary>
        /// The synchronized wrapper makes individual Hashtable operations thread-safe.
        /// </summary>
        public Hashtable accountEntrys = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// True from the end of LoadPlugin until UnloadPlugin; the context menu handler does
        /// nothing while it is false.
        /// </summary>
        public bool isLoaded;
        /// <summary>
        /// processAutoQueue reads this under the queue lock and starts no new archiver while it is
        /// true; that method never sets it.
        /// </summary>
        public volatile bool AutoArchiverIsRunning;
        /// <summary>
        /// These per-type flags are read by autoSyncTimer_Tick to skip a sync type whose previous
        /// run has not finished.
        /// </summary>
        public volatile bool contactSyncInProgress;
        public volatile bool taskSyncInProgress;
        public volatile bool appointmentSyncInProgress;
        public volatile bool callSyncInProgress;

        private static readonly ILog log = LogManager.GetLogger(typeof(OSOP));
        /// <summary>
        /// Created and given a handle on the startup thread, so InvokeRequired and BeginInvoke can
        /// bring calls from other threads back to that thread.
        /// </summary>
        private Control uiThread;
        private CommandBarPopup menu;
        private CommandBarButton settingsButton;
        /// <summary>
        /// Holds only the licensed controls that UnloadPlugin deletes. The Settings button is not
        /// in it, so Settings stays reachable without a licence.
        /// </summary>
        private List<CommandBarControl> pluginCommands = new List<CommandBarControl>();
        private System.Windows.Forms.Timer autoSyncTimer;
        /// <summary>
        /// Keeping the Items objects in fields keeps them referenced, so their ItemAdd handlers
        /// stay attached; UnloadPlugin uses them to detach.
        /// </summary>
        private Items archiveItems;
        private Items sentItems;
        /// <summary>
        /// Holds the EntryIDs of mails waiting to be archived. Every access locks on the list
        /// itself because ItemAdd and processAutoQueue can run on different threads.
        /// </summary>
        private List<string> autoQueue = new List<string>();

        public string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.Major.ToString();
            }
        }

        protected override void Initialize()
        {
            base.Initialize();
            // Globals.OSOP is set here, before Startup runs, so code reached from Startup can
            // already use it.
            this.Application = (Application)this.HostApplication;
            Globals.OSOP = this;
            this.Startup += new EventHandler(OSOP_Startup);
            this.Shutdown += new EventHandler(OSOP_Shutdown);
        }

        protected override IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return new RibbonHook();
        }

        public IList<Microsoft.Office.Tools.Outlook.IFormRegion> GetFormRegions()
        {
            // The add-in supplies no form regions, so all three overloads return empty
            // collections.
            return new List<Microsoft.Office.Tools.Outlook.IFormRegion>();
        }

        public T GetFormRegions<T>(Explorer explorer) where T : Microsoft.Office.Tools.Outlook.FormRegionReadOnlyCollection, new()
        {
            return new T();
        }

        public T GetFormRegions<T>(Inspector inspector) where T : Microsoft.Office.Tools.Outlook.FormRegionReadOnlyCollection, new()
        {
            return new T();
        }

        private void OSOP_Startup(object sender, EventArgs e)
        {
            // Settings must be loaded before ConfigureLogging and the language load, because both
            // read them.
            settings = Properties.Settings.Default;
            ConfigureLogging();
            Log("Starting add-in version " + Assembly.GetExecutingAssembly().GetName().Version, "INFO");
            uiThread = new Control();
            uiThread.CreateControl();
            // An empty language_dir falls back to a "lang" folder next to the assembly, and that
            // value is written into the settings.
            if (settings.language_dir == string.Empty)
            {
                settings.language_dir = Path.Combine(UpdateManager.AssemblyDirectory, "lang");
            }
            language.LoadLanguage(settings.language_dir, settings.language);

            helper = new SugarHelper(false);
            licenseMan = new LicenseManager();

            CommandBar menuBar = Application.ActiveExplorer().CommandBars.ActiveMenuBar;
            // The last argument of Add is Temporary, so the menu is rebuilt at each start rather
            // than saved with the menu bar.
            menu = (CommandBarPopup)menuBar.Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true);
            menu.Caption = "SugarCRM";
            // The menu and Settings button are built before the licence check, so a user without a
            // valid licence can still open Settings.
            settingsButton = AddButton(menu.Controls, language.Translate("LBL_SETTINGS", "Settings"), delegate { new SettingsForm().Show(); });
            Application.ItemSend += new ApplicationEvents_11_ItemSendEventHandler(Application_ItemSend);
            Application.ItemContextMenuDisplay += new ApplicationEvents_11_ItemContextMenuDisplayEventHandler(Application_ItemContextMenuDisplay);

            // On success LoadPlugin adds the licensed commands; otherwise handleError runs and
            // only Settings is offered.
            if (licenseMan.CheckLicense(settings.host, settings.username, settings.license_key, false))
            {
                LoadPlugin();
            }
            else
            {
                licenseMan.handleError();
            }

            CheckForUpdates();
        }

        private void CheckForUpdates()
        {
            if (settings.check_on_startup)
            {
                UpdateManager updateManager = new UpdateManager(new SettingsForm());
                // The question is asked only when GetUpdates returns true, and the download starts
                // only if the user answers Yes.
                if (updateManager.GetUpdates() && MessageBox.Show(updateManager.updateAvailableMessage, "Update available", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    updateManager.DownloadUpdate();
                }
            }
        }

        private void OSOP_Shutdown(object sender, EventArgs e)
        {
            UnloadPlugin();
            Log("Add-in shut down", "INFO");
        }

        /// <summary>
        /// Adds the licensed commands to the menu and starts auto-sync and auto-archive. Logging and
        /// the CRM connection are set up again so that saved settings take effect.
        /// </summary>
        public void LoadPlugin()
        {
            // Logging and the helper are rebuilt because this also runs after settings change.
            // Nothing checks isLoaded, so calling it twice without UnloadPlugin in between adds a
            // second set of buttons, timers and handlers.
            ConfigureLogging();
            helper = new SugarHelper(false);

            pluginCommands.Add(AddButton(menu.Controls, language.Translate("LBL_ARCHIVE", "Archive"), delegate
            {
                ArchiveForm frm = new ArchiveForm();
                frm.selectedEmails = SelectedMails();
                frm.Show();
            }));
            pluginCommands.Add(AddButton(menu.Controls, language.Translate("LBL_CREATE_CONTACT", "Create Contact"), delegate
            {
                NewContact frm = new NewContact();
                frm.selectedEmails = SelectedMails();
                frm.Show();
            }));
            pluginCommands.Add(AddButton(menu.Controls, language.Translate("LBL_CREATE_LEAD", "Create Lead"), delegate
            {
                NewLead frm = new NewLead();
                frm.selectedEmails = SelectedMails();
                frm.Show();
            }));
            pluginCommands.Add(AddButton(menu.Controls, language.Translate("LBL_CREATE_ACCOUNT", "Create Account"), delegate
            {
                NewAccount frm = new NewAccount();
                frm.selectedEmails = SelectedMails();
                frm.Show();
            }));
            CommandBarPopup sync = (CommandBarPopup)menu.Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true);
            sync.Caption = language.Translate("LBL_SYNC", "Sync");
            pluginCommands.Add(sync);
            // Each row pairs a button caption with the sync type passed to SyncController.
            string[,] syncTypes = { { "All", "ALL" }, { "Contacts", "ALL_CONTACTS" }, { "Tasks", "ALL_TASKS" }, { "Appointments", "ALL_APPOINTMENTS" }, { "Calls", "ALL_CALLS" } };
            for (int i = 0; i < syncTypes.GetLength(0); i++)
            {
                // The type is copied into a local declared inside the loop so each delegate
                // captures its own value. Capturing i would give 5 at click time and index past
                // the array. For example, the Tasks button (i = 2) keeps "ALL_TASKS".
                string type = syncTypes[i, 1];
                pluginCommands.Add(AddButton(sync.Controls, syncTypes[i, 0], delegate { new SyncController(type, true).BeginSynchronisation(); }));
            }

            // The interval is in minutes, and 0 or less turns auto-sync off. For example, 15 gives
            // 900000 ms. The int product overflows above 35791 minutes.
            if (settings.auto_sync_interval > 0)
            {
                autoSyncTimer = new System.Windows.Forms.Timer();
                autoSyncTimer.Interval = settings.auto_sync_interval * 60000;
                autoSyncTimer.Tick += new EventHandler(autoSyncTimer_Tick);
                autoSyncTimer.Start();
            }

            // A saved folder ID selects the watched folder; otherwise the Inbox and Sent Mail
            // folders are used. Both folders feed the same handler.
            archiveItems = FolderOrDefault(settings.archiveFolderId, OlDefaultFolders.olFolderInbox).Items;
            archiveItems.ItemAdd += new ItemsEvents_ItemAddEventHandler(AutoArchive_ItemAdd);
            sentItems = FolderOrDefault(settings.outboxFolderID, OlDefaultFolders.olFolderSentMail).Items;
            sentItems.ItemAdd += new ItemsEvents_ItemAddEventHandler(AutoArchive_ItemAdd);

            isLoaded = true;
            Log("Plugin loaded", "INFO");
        }

        public void UnloadPlugin()
        {
            foreach (CommandBarControl control in pluginCommands)
            {
                // Delete(true) removes the control only for this session, matching the temporary
                // controls that AddButton creates.
                control.Delete(true);
            }
            pluginCommands.Clear();
            if (autoSyncTimer != null)
            {
                autoSyncTimer.Stop();
                autoSyncTimer = null;
            }
            // The archive and sent Items are set and cleared together, so checking one covers
            // both. Removing a new delegate for the same method detaches the handler added in
            // LoadPlugin.
            if (archiveItems != null)
            {
                archiveItems.ItemAdd -= new ItemsEvents_ItemAddEventHandler(AutoArchive_ItemAdd);
                sentItems.ItemAdd -= new ItemsEvents_ItemAddEventHandler(AutoArchive_ItemAdd);
                archiveItems = sentItems = null;
            }
            isLoaded = false;
            Log("Plugin unloaded", "INFO");
        }

        private CommandBarButton AddButton(CommandBarControls controls, string caption, _CommandBarButtonEvents_ClickEventHandler click)
        {
            // Every button is added as temporary with a caption-only style. The button is returned
            // so callers can keep it for deletion.
            CommandBarButton button = (CommandBarButton)controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true);
            button.Caption = caption;
            button.Style = MsoButtonStyle.msoButtonCaption;
            button.Click += click;
            return button;
        }

        private List<object> SelectedMails()
        {
            List<object> mails = new List<object>();
            // Only mail items are kept; other selected items are skipped, and an empty selection
            // gives an empty list.
            foreach (object item in Application.ActiveExplorer().Selection)
            {
                if (item is MailItem)
                {
                    mails.Add(item);
                }
            }
            return mails;
        }

        private MAPIFolder FolderOrDefault(string folderId, OlDefaultFolders defaultFolder)
        {
            if (!string.IsNullOrEmpty(folderId))
            {
                // The ID must be "entryId|storeId"; for example, "AB12|CD34" opens entry AB12 in
                // store CD34. A value without '|' throws on ids[1].
                string[] ids = folderId.Split('|');
                return Application.Session.GetFolderFromID(ids[0], ids[1]);
            }
            return Application.Session.GetDefaultFolder(defaultFolder);
        }

        private void autoSyncTimer_Tick(object sender, EventArgs e)
        {
            // Each enabled type starts only if its flag shows no run in progress. The status
            // display follows show_auto_sync_status instead of the true used by the menu commands.
            if (settings.auto_sync_contacts && !contactSyncInProgress) new SyncController("ALL_CONTACTS", settings.show_auto_sync_status).BeginSynchronisation();
            if (settings.auto_sync_tasks && !taskSyncInProgress) new SyncController("ALL_TASKS", settings.show_auto_sync_status).BeginSynchronisation();
            if (settings.auto_sync_appointments && !appointmentSyncInProgress) new SyncController("ALL_APPOINTMENTS", settings.show_auto_sync_status).BeginSynchronisation();
            if (settings.auto_sync_calls && !callSyncInProgress) new SyncController("ALL_CALLS", settings.show_auto_sync_status).BeginSynchronisation();
        }

        #region Auto archive

        private void Application_ItemSend(object Item, ref bool Cancel)
        {
            MailItem mail = Item as MailItem;
            if (mail != null)
            {
                // Outgoing mails are tagged with a DESTTYPE text property; GetMessageDest reads
                // the tag back to tell sent mails from received ones.
                mail.UserProperties.Add("DESTTYPE", OlUserPropertyType.olText, false, Type.Missing).Value = "OUTBOUND";
            }
        }

        private void AutoArchive_ItemAdd(object Item)
        {
            MailItem mail = Item as MailItem;
            // Non-mail items are ignored, and so is everything when none of the five auto-archive
            // settings is on.
            if (mail == null || !(settings.case_automatic_archive || settings.contact_automatic_archive || settings.contact_automatic_archive_outbound
                || settings.lead_automatic_archive || settings.lead_automatic_archive_outbound))
            {
                return;
            }
            lock (autoQueue)
            {
                // The EntryID is queued rather than the item, and the lock keeps this in step with
                // the batch taken in processAutoQueue.
                autoQueue.Add(mail.EntryID);
            }
            processAutoQueue();
        }

        /// <summary>
        /// Hands the queued mails to a new auto archiver unless one is running. The archiver calls
        /// this again from its own thread when it has finished.
        /// </summary>
        public void processAutoQueue()
        {
            // Calls from another thread, such as the archiver's, are posted to the uiThread thread
            // and return at once, so each AutoArchive is created on that thread.
            if (uiThread.InvokeRequired)
            {
                uiThread.BeginInvoke(new MethodInvoker(processAutoQueue));
                return;
            }
            List<string> batch;
            lock (autoQueue)
            {
                // The running check and the taking of the whole queue happen under one lock. Mails
                // that arrive during a run wait until the archiver calls back here.
                if (AutoArchiverIsRunning || autoQueue.Count == 0)
                {
                    return;
                }
                batch = new List<string>(autoQueue);
                autoQueue.Clear();
            }
            // Process is called after the lock is released, so ItemAdd can keep queuing while it
            // runs.
            new AutoArchive(batch).Process();
        }

        public string GetMessageDest(MailItem mailItem)
        {
            try
            {
                // A missing property or any other failure lands in the catch, so everything except
                // an exact "OUTBOUND" counts as INBOUND.
                if ((string)mailItem.UserProperties["DESTTYPE"].Value == "OUTBOUND")
                {
                    return "OUTBOUND";
                }
            }
            catch (Exception)
            {
            }
            return "INBOUND";
        }

        public List<string> GetRecipArray(Recipients recipients, MailItem mailItem)
        {
            List<string> addresses = new List<string>();
            foreach (Recipient recipient in recipients)
            {
                string address = recipient.Address;
                // Exchange recipients often carry an internal address without '@'; these are
                // resolved by display name to an SMTP address before the ignore check.
                if (address == null || !address.Contains("@"))
                {
                    address = GetEmailAddressForExchangeServer(recipient.Name);
                }
                // Each recipient costs one database query in IsIgnored.
                if (!IgnoredAddresses.IsIgnored(address))
                {
                    addresses.Add(address);
                }
            }
            return addresses;
        }

        /// <summary>
        /// The addresses as a quoted, comma-separated SQL list, leaving out ignored addresses; ""
        /// when none is left.
        /// </summary>
        public string getSearchString(List<string> addresses)
        {
            List<string> quoted = new List<string>();
            foreach (string address in addresses)
            {
                if (!string.IsNullOrEmpty(address) && !IgnoredAddresses.IsIgnored(address))
                {
                    quoted.Add("'" + address.Replace("'", "''") + "'");
                }
            }
            return string.Join(",", quoted.ToArray());
        }

        public string GetEmailAddressForExchangeServer(string name)
        {
            try
            {
                Recipient recipient = Application.Session.CreateRecipient(name);
                recipient.Resolve();
                ExchangeUser user = recipient.AddressEntry.GetExchangeUser();
                // An Exchange user gives its primary SMTP address; any other entry gives its own
                // address.
                return user != null ? user.PrimarySmtpAddress : recipient.AddressEntry.Address;
            }
            catch (Exception ex)
            {
                Log("Unable to resolve the address of " + name + ": " + ex.Message, "ERROR");
                // On failure the name itself is returned, so callers can receive text that is not
                // an address.
                return name;
            }
        }

        public string addCategory(string existing, string category)
        {
            // Categories are comma-separated and compared trimmed and case-sensitively. For
            // example, "Work, SugarCRM" with "SugarCRM" stays unchanged, while "Work" with
            // "SugarCRM" gives "Work,SugarCRM".
            if (string.IsNullOrEmpty(existing))
            {
                return category;
            }
            foreach (string c in existing.Split(','))
            {
                if (c.Trim() == category)
                {
                    return existing;
                }
            }
            return existing + "," + category;
        }

        /// <summary>
        /// Lists the CRM contacts and leads with the sender's address in the right-click menu of a
        /// mail; choosing one opens the archive window searching for it.
        /// </summary>
        private void Application_ItemContextMenuDisplay(CommandBar commandBar, Selection selection)
        {
            // Only a single selected mail is handled, and the collection is 1-based, so
            // selection[1] is that mail.
            if (!isLoaded || !settings.populate_context_lookup_list || selection.Count != 1 || !(selection[1] is MailItem))
            {
                return;
            }
            MailItem mail = (MailItem)selection[1];
            string query = getSearchString(new List<string> { mail.SenderEmailAddress });
            // An ignored or empty sender gives an empty query and no menu. The login runs on every
            // right-click, on the UI thread.
            if (query == string.Empty || !helper.Authenticate(settings.username, settings.password))
            {
                return;
            }
            // The popup is added before any results are known, so it stays empty when neither
            // module matches.
            CommandBarPopup popup = (CommandBarPopup)commandBar.Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true);
            popup.Caption = "SugarCRM";
            foreach (string module in new string[] { "Contacts", "Leads" })
            {
                // The module name, lowercased, qualifies the id column, e.g. "contacts.id in
                // (...)". Only links and addresses whose deleted flag is '0' count.
                string inStatement = module.ToLower() + ".id in (select eabr.bean_id from email_addr_bean_rel eabr INNER JOIN email_addresses ea on eabr.email_address_id = ea.id where eabr.bean_module = '" + module + "' AND ea.email_address IN(" + query + ") AND ea.deleted = '0' AND eabr.deleted = '0')";
                SugarCRM.get_entry_list_result result = helper.GetEntryList(module, inStatement, settings.max_search_results, "", 0, false, new string[] { "id", "first_name", "last_name" });
                if (result == null || result.entry_list == null)
                {
                    continue;
                }
                foreach (SugarCRM.entry_value entry in result.entry_list)
                {
                    // Trimming removes the space when either name part is empty.
                    string name = (helper.GetValueByKey(entry, "first_name") + " " + helper.GetValueByKey(entry, "last_name")).Trim();
                    // Each button captures its own name and the right-clicked mail. Show runs
                    // before the query is set, so the form is loaded when the search starts.
                    AddButton(popup.Controls, module + ": " + name, delegate
                    {
                        ArchiveForm frm = new ArchiveForm();
                        frm.selectedEmails = new List<object> { mail };
                        frm.Show();
                        frm.text_query.Text = name;
                        frm.button_search_Click(null, EventArgs.Empty);
                    });
                }
            }
        }

        #endregion

        #region Logging and messages

        private void ConfigureLogging()
        {
            Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository(Assembly.GetExecutingAssembly());
            // Resetting first removes earlier appenders, so a second call from LoadPlugin does not
            // log every line twice.
            hierarchy.ResetConfiguration();
            if (settings.enable_logging)
            {
                PatternLayout layout = new PatternLayout("%date [%thread] %-5level - %message%newline");
                layout.ActivateOptions();
                RollingFileAppender appender = new RollingFileAppender();
                // Environment variables in log_location are expanded. The file rolls at 1 MB and
                // keeps two backups. MinimalLock opens the file only while writing.
                appender.File = Environment.ExpandEnvironmentVariables(settings.log_location);
                appender.AppendToFile = true;
                appender.MaxSizeRollBackups = 2;
                appender.MaximumFileSize = "1MB";
                appender.LockingModel = new FileAppender.MinimalLock();
                appender.Layout = layout;
                appender.ActivateOptions();
                hierarchy.Root.AddAppender(appender);
            }
            // The level is set even when logging is off; without an appender nothing is written.
            hierarchy.Root.Level = settings.enable_debug ? Level.Debug : Level.Info;
            hierarchy.Configured = true;
        }

        public void Log(string message, string level)
        {
            switch (level)
            {
                case "DEBUG": log.Debug(message); break;
                case "INFO": log.Info(message); break;
                case "ERROR": log.Error(message); break;
                // Any level other than these three, such as "WARN", is logged as Fatal.
                default: log.Fatal(message); break;
            }
        }

        public void ShowMessage(string text, string caption, string type)
        {
            // "error" in any case shows the error icon, and every other type shows the information
            // icon.
            MessageBox.Show(text, caption, MessageBoxButtons.OK, string.Equals(type, "error", StringComparison.OrdinalIgnoreCase) ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }

        /// <summary>
        /// Usage events are written to the log when the user takes part in the improvement programme.
        /// </summary>
        public void TrackUsage(string category, string action, string label)
        {
            // Any exception is swallowed so usage tracking never interrupts the caller.
            try
            {
                if (settings.participate_in_ceip)
                {
                    Log("Usage: " + category + "/" + action + "/" + label, "INFO");
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
