/*
 * Runs a two-way sync between Outlook folders and a CRM server for contacts, tasks, meetings and
 * calls, each on a worker thread started by BeginSynchronisation for the sync type given to the
 * constructor. Each Synchronise method finds Outlook items changed since that module's stored
 * last-sync time and asks the server for records changed since then. Items changed on both sides
 * become conflicts; the rest are sorted into four queues: create or update in Outlook, and create
 * or update on the server. SyncDataManager holds the link between Outlook entry IDs and server
 * IDs, plus each item's last sync time, and each create or update that succeeds writes that link
 * back for the next run to compare against. Progress goes to a status form and conflicts to a
 * resolver window, which the worker thread reaches only through Invoke. Global in-progress flags
 * keep a module from running twice at once, and a module's last-sync setting moves forward only
 * after its run finishes without an exception.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;

using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Interop.Outlook;

using log4net;
using log4net.Config;

using log4net.Core;
using log4net.Appender;
using log4net.Repository;
using log4net.Repository.Hierarchy;


using System.ServiceModel;
using OutlookAddIn;

using System.Threading;
using System.Diagnostics;
using OutlookAddIn.Properties;
using System.Text.RegularExpressions;


using Exception = System.Exception;
using Application = Microsoft.Office.Interop.Outlook.Application;
using TimeZone = System.TimeZone;

#endregion Using Directives

namespace OutlookAddIn
{
    public class SyncController
    {
        /// <summary>
        /// Taken from the add-in's shared settings when the controller is built. The folder IDs and
        /// the per-module last-sync strings are read from it, and each successful run writes its
        /// last-sync string back and saves through it.
        /// </summary>
        private Settings Settings = Globals.OSOP.settings;
        /// <summary>
        /// Assigned only by the constructor, and only when the sync type is not "MARK". Every
        /// server call in this class goes through it, so a controller built for "MARK" has no
        /// server connection.
        /// </summary>
        private SugarHelper SugarHelper;
        /// <summary>
        /// The running Outlook application. The constructor gets the MAPI namespace from it, and
        /// GetFolderById needs that namespace.
        /// </summary>
        private Application olApp = Globals.OSOP.Application;
        /// <summary>
        /// Window that lists conflicted items. The constructor shows and hides it, and
        /// SyncController_EventSyncComplete fills it after a run that found conflicts.
        /// </summary>
        private ConflictResolver conflictResolver = new ConflictResolver();
        /// <summary>
        /// When false, InvokeConfigureProgressBar and InvokeUpdateProgressBar do nothing, so the
        /// sync runs without touching the status window. The constructor overwrites this default
        /// with its argument only after a successful login.
        /// </summary>
        public bool showStatus = true;

        /// <summary>
        /// Shared store used by the create and update methods to read server IDs and record sync
        /// items. The Synchronise methods and the modified checks make their own SyncDataManager
        /// instances instead.
        /// </summary>
        SyncDataManager syncDataManager = new SyncDataManager();

        /// <summary>
        /// Selects which sync BeginSynchronisation starts: "ALL_CONTACTS", "ALL_TASKS",
        /// "ALL_APPOINTMENTS", "ALL_CALLS" or "ALL". It stays null when the type is "MARK" or the
        /// login fails, and a null value matches no case in that switch.
        /// </summary>
        private string SYNC_TYPE;

        /// <summary>
        /// Progress window. It is created only after a successful login and shown at once only when
        /// showStatus is true.
        /// </summary>
        SyncStatusFrm frmSyncStatus;

        /// <summary>
        /// Set only when the sync type is not "MARK". GetFolderById resolves stored folder IDs
        /// through it.
        /// </summary>
        private NameSpace olNS;

        /// <summary>
        /// The folders the three Outlook item kinds are read from and created in, filled by
        /// GetFolders. Calls are kept in the appointments folder as well.
        /// </summary>
        public Folder contactsFolder;
        public Folder tasksFolder;
        public Folder appointmentsFolder;

        /// <summary>
        /// The first three delegates match ConfigureProgressBar, UpdateProgress and
        /// CloseSyncWindow, so those methods can be passed to Control.Invoke and run on the
        /// window's own thread.
        /// </summary>
        private delegate void SetProgressConfig(int max,string info);
        private delegate void SetProgressEvent(int step);
        private delegate void DelCloseSync();
        private delegate void DelSyncComplete(string module, List<string> itemsConflicted);

        /// <summary>
        /// Raised by OnSyncComplete on the worker thread when a run ends with conflicts. The
        /// constructor subscribes SyncController_EventSyncComplete to it.
        /// </summary>
        public event OnSyncCompleteHandler EventSyncComplete;

        /// <summary>
        /// A "MARK" controller only gets its field defaults: no login, no folders and no windows.
        /// For any other type it logs in with the stored user name and password. If the login fails
        /// it logs a fatal message and leaves SYNC_TYPE null, so a later BeginSynchronisation does
        /// nothing.
        /// </summary>
        public SyncController(string SYNC_TYPE, bool showStatus)
        {
            if (SYNC_TYPE != "MARK")
            {
                SugarHelper = Globals.OSOP.helper;
                this.olNS = olApp.GetNamespace("MAPI");

                if (!SugarHelper.Authenticate(Globals.OSOP.settings.username, Globals.OSOP.settings.password))
                {
                    Globals.OSOP.Log("Sync Controller - Could not authenticate\n" + SugarHelper.Error, "FATAL");
                }
                else
                {
                    this.SYNC_TYPE = SYNC_TYPE;

                    // The bar moves by one per processed item. UpdateProgress depends on this step
                    // of 1 so that the bar's value follows the item count it writes into the
                    // label.
                    frmSyncStatus = new SyncStatusFrm();
                    frmSyncStatus.progressBarSync.Step = 1;
                    this.showStatus = showStatus;
                    if (this.showStatus) { frmSyncStatus.Show(); }
                    // Showing and then hiding the resolver creates its window handle on this
                    // thread. Control.Invoke on its grid needs that handle when conflicts are
                    // reported later from the worker thread.
                    conflictResolver.Show();
                    conflictResolver.Visible = false;
                    conflictResolver.syncController = this;
                    // With this subscription in place, any run of this controller that ends with
                    // conflicts fills the resolver window.
                    EventSyncComplete += new OnSyncCompleteHandler(SyncController_EventSyncComplete);
                    // Folders are resolved once per controller, so a folder change in the settings
                    // takes effect with the next controller that is built.
                    this.GetFolders();
                }
            }
        }

        /// <summary>
        /// The stored ID holds two parts joined by '|': the folder's entry ID first and its store
        /// ID second, which are the two arguments GetFolderFromID takes. An ID without '|' has no
        /// second part, and the index access throws.
        /// </summary>
        public Folder GetFolderById(string id) 
        {
            string[] folderids = id.Split('|');
            Folder outlookFolder = (Folder)this.olNS.GetFolderFromID(folderids[0], folderids[1]);
            return outlookFolder;
        }

        /// <summary>
        /// Maps "contacts", "appointments" and "tasks" to the session's default Contacts, Calendar
        /// and Tasks folders. Any other text falls back to the Contacts folder.
        /// </summary>
        public Folder GetDefaultFolder(string type) 
        {
            switch (type) 
            {
                case "contacts":
                    return (Folder)Globals.OSOP.Application.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
                case "appointments":
                    return (Folder)Globals.OSOP.Application.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderCalendar);
                case "tasks":
                    return (Folder)Globals.OSOP.Application.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderTasks);
                default:
                    return (Folder)Globals.OSOP.Application.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
            }
        }

        /// <summary>
        /// An empty stored ID selects the session's default folder of that kind. Any other value is
        /// resolved as an entry ID and store ID pair, and a stale value throws from here into the
        /// constructor.
        /// </summary>
        public void GetFolders() {
            // get contacts folder
            if (Settings.contactsFolderId != string.Empty) 
            {
                this.contactsFolder = this.GetFolderById(this.Settings.contactsFolderId);
            } 
            else 
            {
                this.contactsFolder = this.GetDefaultFolder("contacts");
            }

            // get tasks folder
            if (Settings.tasksFolderId != string.Empty) 
            {
                this.tasksFolder = this.GetFolderById(this.Settings.tasksFolderId);
            } 
            else 
            {
                this.tasksFolder = this.GetDefaultFolder("tasks");
            }

            // get appointments folder
            if (Settings.appointmentsFolderId != string.Empty) 
            {
                this.appointmentsFolder = this.GetFolderById(this.Settings.appointmentsFolderId);
            } 
            else 
            {
                this.appointmentsFolder = this.GetDefaultFolder("appointments");
            }
        }

        /// <summary>
        /// Raises EventSyncComplete with a new object as sender, not this controller. Handlers run
        /// on the calling thread, which for the Synchronise methods is the worker thread.
        /// </summary>
        public void OnSyncComplete(SyncCompleteEventArgs e)
        {
            if (EventSyncComplete != null)
            {
                EventSyncComplete(new object(), e);
            }
        }

        /// <summary>
        /// Hands the module name and the conflicted server IDs to the resolver, then runs
        /// populateConflictList through Invoke on the grid. This handler runs on the worker thread,
        /// and the grid belongs to the thread that created the window.
        /// </summary>
        public void SyncController_EventSyncComplete(object sender, SyncCompleteEventArgs e)
        {
            conflictResolver.module = e.module;
            conflictResolver.conflicts = e.conflicts;
            conflictResolver.dataGridConflicts.Invoke(new popConflictList(conflictResolver.populateConflictList)); 
        }

        /// <summary>
        /// Each Thread method called here only starts a worker thread, so this returns before any
        /// data is synced. The catch sees only errors raised by the starter methods themselves, not
        /// errors from the sync.
        /// </summary>
        public void BeginSynchronisation()
        {
            try
            {
                // Unknown types and a null SYNC_TYPE fall through every case, so nothing starts
                // and no message is shown.
                switch (SYNC_TYPE)
                {
                    case "ALL_CONTACTS":
                        ThreadSyncAllContacts();
                        break;
                    case "ALL_TASKS":
                        ThreadSyncAllTasks();
                        break;
                    case "ALL_APPOINTMENTS":
                        ThreadSyncAllAppointments();
                        break;
                    case "ALL_CALLS":
                        ThreadSyncAllCalls();
                        break;
                    case "ALL":
                        ThreadSyncAll();
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.OSOP.ShowMessage(ex.Message, "Error", "error");
            }
        }

        /// <summary>
        /// Starts SyncAllContacts on a new thread unless a contact sync is already running; in that
        /// case it closes this controller's status window instead. The flag is set on the calling
        /// thread after the start and reset by the worker when the sync returns.
        /// </summary>
        public void ThreadSyncAllContacts()
        {
            if (Globals.OSOP.contactSyncInProgress == false)
            {
                // Usage is tracked only when a sync is actually started, not when the request is
                // turned away.
                Globals.OSOP.TrackUsage("Event", "Sync", "Contacts");
                
                Thread syncThread = new Thread(new ThreadStart(this.SyncAllContacts));
                syncThread.Start();
                Globals.OSOP.contactSyncInProgress = true;
            }
            else
            {
                CloseSyncWindow();
            }
        }

        /// <summary>
        /// Worker-thread entry point. The flag is reset only when SynchroniseContacts returns. Its
        /// try block turns errors in the sync body into a log entry and a message, so a failed body
        /// still returns normally.
        /// </summary>
        public void SyncAllContacts()
        {
            Globals.OSOP.Log("Syncing Contacts", "INFO");
            this.SynchroniseContacts();
            Globals.OSOP.contactSyncInProgress = false;
        }

        /// <summary>
        /// Task counterpart of ThreadSyncAllContacts, guarded by the task flag, with SyncAllTasks
        /// as the thread body.
        /// </summary>
        public void ThreadSyncAllTasks()
        {
            if (Globals.OSOP.taskSyncInProgress == false)
            {
                Globals.OSOP.TrackUsage("Event", "Sync", "Tasks");
                Thread syncThread = new Thread(new ThreadStart(this.SyncAllTasks));
                syncThread.Start();
                Globals.OSOP.taskSyncInProgress = true;
            }
            else
            {
                CloseSyncWindow();
            }
        }

        /// <summary>
        /// Worker-thread entry point for tasks. It resets the task flag after SynchroniseTasks
        /// returns.
        /// </summary>
        public void SyncAllTasks()
        {
            Globals.OSOP.Log("Syncing Tasks", "INFO");
            this.SynchroniseTasks();
            Globals.OSOP.taskSyncInProgress = false;
        }

        /// <summary>
        /// Appointment counterpart, guarded by the appointment flag. Calls have a flag of their
        /// own, so an appointment sync and a call sync can run side by side on the same calendar
        /// folder.
        /// </summary>
        public void ThreadSyncAllAppointments()
        {
            if (Globals.OSOP.appointmentSyncInProgress == false)
            {
                Globals.OSOP.TrackUsage("Event", "Sync", "Appointments");
                Thread syncThread = new Thread(new ThreadStart(this.SyncAllAppointments));
                syncThread.Start();
                Globals.OSOP.appointmentSyncInProgress = true;
            }
            else
            {
                CloseSyncWindow();
            }
        }

        /// <summary>
        /// Worker-thread entry point for appointments. It resets the appointment flag after
        /// SynchroniseAppointments returns.
        /// </summary>
        public void SyncAllAppointments()
        {
            Globals.OSOP.Log("Syncing Appointments", "INFO");
            this.SynchroniseAppointments();
            Globals.OSOP.appointmentSyncInProgress = false;
        }

        /// <summary>
        /// Call counterpart, guarded by the call flag, which ThreadSyncAll neither checks nor sets.
        /// </summary>
        public void ThreadSyncAllCalls()
        {
            if (Globals.OSOP.callSyncInProgress == false)
            {
                Globals.OSOP.TrackUsage("Event", "Sync", "Calls");
                Thread syncThread = new Thread(new ThreadStart(this.SyncAllCalls));
                syncThread.Start();
                Globals.OSOP.callSyncInProgress = true;
            }
            else
            {
                CloseSyncWindow();
            }
        }

        /// <summary>
        /// Worker-thread entry point for calls. It resets the call flag after SynchroniseCalls
        /// returns.
        /// </summary>
        public void SyncAllCalls()
        {
            Globals.OSOP.Log("Syncing Calls", "INFO");
            this.SynchroniseCalls();
            Globals.OSOP.callSyncInProgress = false;
        }

        /// <summary>
        /// Contacts, appointments and tasks run one after another on a single thread, and calls are
        /// not included. Like the single syncs it starts only when none of the three is in progress;
        /// it sets their flags before its thread starts, and each step clears its own flag at the end.
        /// </summary>
        public void ThreadSyncAll()
        {
            // All three flags must be clear, so a running contact, appointment or task sync turns
            // this request away and closes the status window.
            if (Globals.OSOP.contactSyncInProgress == false && Globals.OSOP.appointmentSyncInProgress == false && Globals.OSOP.taskSyncInProgress == false)
            {
                Globals.OSOP.contactSyncInProgress = Globals.OSOP.appointmentSyncInProgress = Globals.OSOP.taskSyncInProgress = true;
                Thread syncThread = new Thread(new ThreadStart(this.SyncAll));
                syncThread.Start();
            }
            else
            {
                CloseSyncWindow();
            }
        }

        /// <summary>
        /// Runs on the single worker thread started by ThreadSyncAll, one module at a time. Each
        /// step resets its own flag, so the appointment flag stays set until contacts are done, and
        /// the task flag stays set until appointments are done too.
        /// </summary>
        public void SyncAll()
        {
            this.SyncAllContacts();
            this.SyncAllAppointments();
            this.SyncAllTasks();
        }

        #region Progress Methods
        /// <summary>
        /// Runs on the window's thread through InvokeConfigureProgressBar. A non-zero max resets
        /// the bar and sets the label to the text followed by the count in brackets, for example
        /// "Creating ... in Outlook(3)". Zero hides the window, which is how the Synchronise
        /// methods end with "Sync Complete" or "Error", and also what happens when a fetch returns
        /// no records.
        /// </summary>
        void ConfigureProgressBar(int max, string info)
        {
            frmSyncStatus.Show();
            if (max != 0)
            {
                frmSyncStatus.progressBarSync.Value = 0;
                frmSyncStatus.progressBarSync.Maximum = max;
                frmSyncStatus.labelSyncInfo.Text = info + "(" + max + ")";
                frmSyncStatus.Refresh();
            }
            else
            {
                frmSyncStatus.Hide();

            }  
        }
        /// <summary>
        /// Runs on the window's thread. It advances the bar by its step of 1 while below the
        /// maximum, hides the window when the step number reaches the maximum, and rewrites the
        /// bracketed count.
        /// </summary>
        void UpdateProgress(int step)
        {

            if (frmSyncStatus.progressBarSync.Value < frmSyncStatus.progressBarSync.Maximum)
            {
                frmSyncStatus.progressBarSync.PerformStep();
            }
            // The last item hides the window even though the run may go on with another queue; the
            // next ConfigureProgressBar call shows it again.
            if (step == frmSyncStatus.progressBarSync.Maximum)
            {
                frmSyncStatus.Hide();
            }
            // The label must already contain "(" from ConfigureProgressBar, because everything
            // from the first "(" onwards is cut off. With label "...(5)" and step 2 it becomes
            // "...(2/5)".
            string sCurrentLabel = frmSyncStatus.labelSyncInfo.Text;
            sCurrentLabel = sCurrentLabel.Remove(sCurrentLabel.IndexOf("("));


            frmSyncStatus.labelSyncInfo.Text = sCurrentLabel + "(" + step + "/" + frmSyncStatus.progressBarSync.Maximum + ")";
        }

        /// <summary>
        /// Runs ConfigureProgressBar on the status window's thread and waits for it to finish. When
        /// showStatus is false it does nothing, so the window is never touched from the worker
        /// thread.
        /// </summary>
        void InvokeConfigureProgressBar(int max, string info)
        {
            if (showStatus)
            {
                frmSyncStatus.Invoke(new SetProgressConfig(this.ConfigureProgressBar), new object[] { max, info });
            }
        }
        /// <summary>
        /// Same pattern for UpdateProgress, so each processed item updates the bar in order before
        /// the next item starts.
        /// </summary>
        void InvokeUpdateProgressBar(int step)
        {
            if (showStatus)
            {
                frmSyncStatus.Invoke(new SetProgressEvent(this.UpdateProgress), new object[] { step });
            }
        }
        #endregion Progress Methods

        #region Close Window Methods
        /// <summary>
        /// Closes the status window directly, so it has to run on the window's thread. The
        /// ThreadSync methods call it on the starting thread when a sync of that kind is already
        /// running.
        /// </summary>
        void CloseSyncWindow()
        {
            frmSyncStatus.Close();
        }

        /// <summary>
        /// Closes the window through Invoke, for callers that are not on the window's thread.
        /// </summary>
        void InvokeCloseSync()
        {
            frmSyncStatus.Invoke(new DelCloseSync(this.CloseSyncWindow));
        }
        #endregion Close Window Methods

        #region Contact Sync Methods

        /// <summary>
        /// Decides whether an Outlook contact must be sent to the server. A contact with no stored
        /// last-sync date counts only when it is marked in the sync store or carries the add-in's
        /// category. A synced contact counts only when it was changed after the stored sync time
        /// and is still marked or tagged. Any exception is logged and treated as not modified, so
        /// the contact is skipped for this run.
        /// </summary>
        bool IsContactModified(ContactItem Contact)
        {
            try
            {
                SyncDataManager syncData = new SyncDataManager();

                // An empty result means the sync store has never recorded a sync for this entry
                // ID.
                string lastSync = syncData.GetLastSyncDate("Contact", Contact.EntryID);

                #region Has the contact not been synced before
                // Never synced but marked or tagged: the contact is reported as modified without
                // any time comparison, so it is picked up on the first run after it is marked.
                if (lastSync == string.Empty && (syncData.IsMarked("Contact", Contact.EntryID) || Contact.Categories.Contains(Globals.OSOP.CATEGORY)))
                {
                    return true;
                }
                #endregion

                #region Is there a sync flag
                // Never synced and neither marked nor tagged: the contact has nothing to do with
                // the sync.
                if (lastSync == string.Empty)
                {
                    Globals.OSOP.Log("Skipping Contact, no sync flag set", "DEBUG");
                    return false;
                }
                #endregion

                #region Get Last modified date
                // Both times become whole seconds since the same epoch, so the test is a plain
                // comparison of the two times with the fractions of a second dropped. With a sync
                // at 10:00:00.900 and a change at 10:00:00.200, both give the same second, so the
                // contact is not counted as modified.
                TimeSpan syncTimeDate = Convert.ToDateTime(lastSync) - new DateTime(1970, 1, 1).ToLocalTime();

                int liSyncTimeDate = (int)syncTimeDate.TotalSeconds;

                TimeSpan modTimeDate = Contact.LastModificationTime - new DateTime(1970, 1, 1).ToLocalTime();

                int liModTimeDate = (int)modTimeDate.TotalSeconds;
                #endregion

                #region Is the modification date greater than the last sync
                // The modification time must be strictly later. A change in the same whole second
                // as the recorded sync does not count.
                if (liModTimeDate > liSyncTimeDate)
                {
                    // A contact that was unmarked and lost its category after its last sync is no
                    // longer sent, even if it changed.
                    if (syncData.IsMarked("Contact", Contact.EntryID) || Contact.Categories.Contains(Globals.OSOP.CATEGORY))
                    {
                        Globals.OSOP.Log(Contact.FullName + " has been modified in Outlook", "DEBUG");
                        return true;
                    }
                }
                #endregion

                return false;
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Failed checking for modified appointment, this appointment will be skipepd: " + Contact.FullName + ":" + ex.Message, "ERROR");
                return false;
            }
        }

        /// <summary>
        /// Two-way contact sync for one run on the worker thread. It first collects changed Outlook
        /// contacts and links unlinked ones to a server record with the same first and last name.
        /// It then fetches server records changed since the last sync and sorts each one into a
        /// conflict, an update or a create. Finally it works through the four queues in order:
        /// create in Outlook, update in Outlook, create on the server, update on the server.
        /// </summary>
        public void SynchroniseContacts()
        {
            string sugarModule = "Contacts";
            string sugarModuleTable = sugarModule.ToLower();

            // itemsToOutlook and itemsToOutlookSugarID hold server IDs; itemsToSugar and
            // itemsToSugarOutlookID hold Outlook entry IDs. modifiedOutlookItems holds every
            // changed Outlook entry ID and is the list conflicts are found against.
            List<string> itemsConflicted = new List<string>();
            List<string> itemsToOutlook = new List<string>();
            List<string> itemsToOutlookSugarID = new List<string>();
            List<string> itemsToSugar = new List<string>();
            List<string> itemsToSugarOutlookID = new List<string>();
            List<string> modifiedOutlookItems = new List<string>();

            SugarItems sugarItems;
            // A store instance local to this run. The create and update methods called later use
            // the shared field instead.
            SyncDataManager syncData = new SyncDataManager();

            // Parsed with the current culture from the "yyyy-MM-dd HH:mm:ss" text written at the
            // end of each successful run. It is local time and is converted to UTC before it is
            // sent to the server.
            DateTime lastSyncDateTime = Convert.ToDateTime(Settings.contacts_last_sync);

            Items outlookFolderItems = contactsFolder.Items;
            // Restrict keeps only items whose message class equals IPM.Contact, so items of other
            // classes in the folder, such as distribution lists, are left out of the ContactItem
            // casts below.
            outlookFolderItems = outlookFolderItems.Restrict("[MessageClass] = 'IPM.Contact'");

            try
            {
                #region Find all Outlook items that have been modified since the last sync
                Globals.OSOP.Log("Looping through all Outlook items", "DEBUG");
                // This loop also sets links in the sync store as it goes, so the server-side pass
                // below already sees any name matches made here.
                foreach (ContactItem outlookItem in outlookFolderItems)
                {
                    if (IsContactModified(outlookItem))
                    {
                        modifiedOutlookItems.Add(outlookItem.EntryID);
                        // An empty server ID means this contact has no link yet. Before it is
                        // created on the server, a server record with the same first and last name
                        // is looked up; if one exists, it is linked and the contact is queued for
                        // update instead.
                        if (syncData.GetSugarID("Contact", outlookItem.EntryID) == string.Empty)
                        {
                            string sugarSearchWhere = string.Empty;
                            string sugarSearchOrder = sugarModuleTable + ".date_modified DESC";

                            string[] sugarSearchFields = new string[1];

                            // Names are escaped with MySqlEscape and quoted. A null name becomes
                            // empty quotes, because MySqlEscape returns null and string
                            // concatenation turns null into empty text.
                            sugarSearchWhere = sugarModuleTable + ".first_name = '" + MySqlEscape(outlookItem.FirstName) + "' AND " + sugarModuleTable + ".last_name = '" + MySqlEscape(outlookItem.LastName) + "' ";
                            sugarSearchFields[0] = "id";

                            // Only the id field is requested, since the match is used only to link
                            // the two records.
                            SugarCRM.get_entry_list_result result = this.SugarHelper.GetEntryList(sugarModule, sugarSearchWhere, 0, sugarSearchOrder, 0, false, sugarSearchFields);

                            if (result.result_count > 0)
                            {
                                // The result is ordered date_modified DESC, so the contact is linked
                                // to the newest match and queued once.
                                foreach (SugarCRM.entry_value entry in result.entry_list)
                                {
                                    // The link is written at once, so the update pass later finds
                                    // the server ID through the store when UpdateSugarCRMContact
                                    // reads it.
                                    syncData.SetSugarID("Contact", outlookItem.EntryID, this.SugarHelper.GetValueByKey(entry, "id"));
                                    itemsToSugarOutlookID.Add(outlookItem.EntryID);
                                    break;
                                }
                            }
                            else
                            {
                                // No server record matches, so the contact is queued for creation
                                // on the server.
                                itemsToSugar.Add(outlookItem.EntryID);
                            }
                        }
                        else
                        {
                            itemsToSugarOutlookID.Add(outlookItem.EntryID);
                        }

                    }
                    // Each folder item is released and the collector is run twice, with finalizers
                    // in between. This lets go of the references taken in this iteration before
                    // the next item is fetched, which keeps the number of open Outlook items small
                    // over the loop.
                    if (Marshal.IsComObject(outlookItem)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookItem);
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }
                Globals.OSOP.Log("Number of contacts Modified in Outlook:" + modifiedOutlookItems.Count.ToString(), "DEBUG");
                #endregion

                #region Find all Sugar items that have been modified since the last sync
                this.GetSugarFields(sugarModule);

                Globals.OSOP.Log("Getting items marked for sync", "DEBUG");
                // Asks the server for records related to the current user and changed between the
                // last sync and now. For contacts, records assigned to the user are added as well
                // when the get_assigned_records setting is on.
                sugarItems = this.GetSugarMarkedRecords(sugarModule, lastSyncDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                
                // Counts only the server records that pass the time test below, for the log line
                // after the loop.
                int i = 0;
                foreach (Item item in sugarItems.Items)
                {
                    // Index 1 is read as the modification time, which is the position where
                    // GetAssignedRecords puts date_modified. A value that cannot be parsed throws
                    // here and ends the contact run in the catch.
                    string strValue = item.name_value_list.name_values[1].Value;

                    DateTime dt = DateTime.Parse(strValue);

                    // Only records changed after the last sync go further. With the last sync at
                    // 12:00 local in a zone two hours ahead of UTC, the threshold is 10:00 UTC, so
                    // a record changed at 10:30 is handled and one changed at 09:59 is not.
                    if (dt > this.GetUTCDateTime(DateTime.Parse(Settings.contacts_last_sync)))
                    {
                        i++;
                        // The Outlook entry ID linked to this server record. It is used to test
                        // for a conflict and to take the item out of the Outlook-side queues.
                        string OutlookID = syncData.GetOutlookID("Contact", item.Id);

                        #region Check for conflicts
                        // Changed on both sides since the last sync: the item is removed from all
                        // four queues so that neither copy overwrites the other, and its server ID
                        // goes to the conflict list shown after the run.
                        if (modifiedOutlookItems.Contains(OutlookID))
                        {

                            Globals.OSOP.Log("Adding conflict because record has been modified in both systems after the last sync date", "DEBUG");
                            itemsConflicted.Add(item.Id);
                            itemsToOutlook.Remove(item.Id);
                            itemsToSugar.Remove(OutlookID);
                            itemsToOutlookSugarID.Remove(item.Id);
                            itemsToSugarOutlookID.Remove(OutlookID);

                        }
                        #endregion
                        else
                        {
                            #region New or Update Check
                            // Figure out if these sugar items are new or updates
                            bool match = false;
                            // Scans the whole restricted folder again for each changed server
                            // record to find the Outlook contact linked to it. With m changed
                            // records and n contacts, this makes m times n store lookups.
                            foreach (ContactItem Contact in outlookFolderItems)
                            {
                                string strContactSugarID = syncData.GetSugarID("Contact", Contact.EntryID);
                                if (item.Id == strContactSugarID)
                                {
                                    match = true;
                                    // A linked contact is updated from the server only while it is
                                    // still marked. An unmarked link still counts as a match, so
                                    // that record is neither updated nor created.
                                    if (syncData.IsMarked("Contact", Contact.EntryID))
                                    {
                                        itemsToOutlookSugarID.Add(strContactSugarID);
                                    }
                                }
                                if (Marshal.IsComObject(Contact)) System.Runtime.InteropServices.Marshal.ReleaseComObject(Contact);
                                GC.WaitForPendingFinalizers();
                                GC.Collect();
                                GC.WaitForPendingFinalizers();
                                GC.Collect();
                            }

                            // No Outlook item carries this server ID. The record is queued for
                            // creation in Outlook.
                            if (!match)
                            {
                                itemsToOutlook.Add(item.Id);
                            }
                            #endregion
                        }
                    }

                }
                Globals.OSOP.Log("Number of contacts Modified in SugarCRM:" + i.ToString(), "DEBUG");
                #endregion

                #region Create, Update, Delete Items
                //Figure out how many items we need to process
                string[] SugarItemsFields = this.GetSugarFields(sugarModule);
                // Newest first. The order only decides the sequence in which items are processed
                // and counted on the bar.
                string SugarModuleOrderBy = sugarModuleTable + ".date_modified DESC";

                Globals.OSOP.Log("Number of items to create in Outlook: " + itemsToOutlook.Count, "DEBUG");
                Globals.OSOP.Log("Number of items to update in Outlook: " + itemsToOutlookSugarID.Count, "DEBUG");
                Globals.OSOP.Log("Number of items to create in SugarCRM: " + itemsToSugar.Count, "DEBUG");
                Globals.OSOP.Log("Number of items to update in SugarCRM: " + itemsToSugarOutlookID.Count, "DEBUG");

                #region Creating SugarCRM Records in Outlook
                // Create in Outlook: the queued server IDs are joined into an IN list, so IDs a
                // and b give contacts.id IN ('a','b'). One request then brings back all of those
                // records with their full field lists.
                if (itemsToOutlook.Count > 0)
                {
                    int j = 0;

                    #region IN Clause
                    string strItemsToOutlook = string.Empty;
                    foreach (string item in itemsToOutlook)
                    {
                        strItemsToOutlook = strItemsToOutlook + "'" + MySqlEscape(item) + "',";
                    }
                    // Removes the comma left after the last quoted ID.
                    strItemsToOutlook = strItemsToOutlook.TrimEnd(',');
                    #endregion

                    string sugarSearchWhere = sugarModuleTable + ".id IN (" + strItemsToOutlook + ")";

                    // The queue size is passed with the request so that all queued records can
                    // come back in this one call.
                    SugarCRM.get_entry_list_result SugarItemsResult = this.SugarHelper.GetEntryList(sugarModule, sugarSearchWhere, itemsToOutlook.Count, SugarModuleOrderBy, 0, false, SugarItemsFields);

                    // The bar is sized from what the server returned, which can be fewer than the
                    // queued IDs. A count of zero hides the window.
                    InvokeConfigureProgressBar(SugarItemsResult.result_count, "Creating SugarCRM " + sugarModule + " in Outlook");
                    foreach (SugarCRM.entry_value entry in SugarItemsResult.entry_list)
                    {
                        this.CreateOutlookContact(entry);
                        j++;
                        InvokeUpdateProgressBar(j);
                    }
                }
                #endregion

                #region Updating existing Outlook Contacts with Sugar Info
                // Update in Outlook: these server IDs were matched to marked Outlook contacts
                // during the scan above.
                if (itemsToOutlookSugarID.Count > 0)
                {
                    int j = 0;
                    #region IN Clause
                    string strItemsToOutlookSugarID = string.Empty;
                    foreach (string item in itemsToOutlookSugarID)
                    {
                        strItemsToOutlookSugarID = strItemsToOutlookSugarID + "'" + MySqlEscape(item) + "',";
                    }
                    strItemsToOutlookSugarID = strItemsToOutlookSugarID.TrimEnd(',');
                    #endregion

                    string sugarSearchWhere = sugarModuleTable + ".id IN (" + strItemsToOutlookSugarID + ")";

                    // The same full field list is fetched, so UpdateOutlookContact can copy every
                    // mapped field.
                    SugarCRM.get_entry_list_result SugarItemsResult = this.SugarHelper.GetEntryList(sugarModule, sugarSearchWhere, 0, SugarModuleOrderBy, 0, false, SugarItemsFields);

                    InvokeConfigureProgressBar(SugarItemsResult.result_count, "Updating SugarCRM " + sugarModule + " in Outlook");
                    foreach (SugarCRM.entry_value entry in SugarItemsResult.entry_list)
                    {
                        // The linked Outlook contact is found through the store's mapping from the
                        // returned server ID and then opened by entry ID from the session.
                        this.UpdateOutlookContact(entry, (ContactItem)Globals.OSOP.Application.Session.GetItemFromID(syncData.GetOutlookID("Contact", this.SugarHelper.GetValueByKey(entry, "id")), Type.Missing));
                        j++;
                        InvokeUpdateProgressBar(j);

                    }
                }
                #endregion

                #region Creating Outlook Contact in SugarCRM
                // Create on the server: each queued Outlook contact is opened by entry ID, sent as
                // a new record and released. CreateSugarCRMContact records the new link itself.
                if (itemsToSugar.Count > 0)
                {
                    int j = 0;
                    InvokeConfigureProgressBar(itemsToSugar.Count, "Creating Outlook " + sugarModule + " in SugarCRM");
                    foreach (string outlookItem in itemsToSugar)
                    {
                        // Items are opened one at a time by entry ID, so only one contact from
                        // this queue is held at any moment.
                        ContactItem outlookContact = (ContactItem)Globals.OSOP.Application.Session.GetItemFromID(outlookItem, Type.Missing);
                        this.CreateSugarCRMContact(outlookContact);
                        j++;
                        InvokeUpdateProgressBar(j);
                        if (Marshal.IsComObject(outlookContact)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookContact);
                    }
                }
                #endregion

                #region Updating SugarCRM Contact with Outlook Info
                // Update on the server: these contacts already have a stored server ID, either
                // from an earlier sync or from the name match made during the scan above.
                if (itemsToSugarOutlookID.Count > 0)
                {
                    int j = 0;
                    InvokeConfigureProgressBar(itemsToSugarOutlookID.Count, "Updating Outlook " + sugarModule + " in SugarCRM");
                    foreach (string outlookItem in itemsToSugarOutlookID)
                    {
                        ContactItem outlookContact = (ContactItem)Globals.OSOP.Application.Session.GetItemFromID(outlookItem, Type.Missing);
                        this.UpdateSugarCRMContact(outlookContact);

                        j++;
                        InvokeUpdateProgressBar(j);
                        if (Marshal.IsComObject(outlookContact)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookContact);
                    }
                }
                #endregion

                // A zero maximum hides the status window once all four queues are done.
                InvokeConfigureProgressBar(0,"Sync Complete");

                // Stored as local time text. Each later run parses it back and converts it to UTC
                // before comparing it with server times.
                Settings.contacts_last_sync = DateTime.Now.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
                // Saving here keeps the new time across restarts. It is reached only when nothing
                // in the body threw.
                this.Settings.Save();

                // The conflict event is raised only when at least one item changed on both sides,
                // and only after the new last-sync time has been saved.
                if (itemsConflicted.Count > 0)
                {
                    SyncCompleteEventArgs syncCompleteArgs = new SyncCompleteEventArgs(sugarModule, itemsConflicted);
                    this.OnSyncComplete(syncCompleteArgs);
                }

                #endregion

                // The collector is run twice with finalizers in between once the run is over, to
                // release COM wrappers still held from this run.
                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
            }
            catch (Exception ex)
            {
                // Any exception from the body ends the whole contact run here. Items processed
                // before it keep their changes, but the last-sync setting is not moved, so the
                // next run looks at the same time window again.
                Globals.OSOP.Log("Fatal sync error:" + ex.Message + ex.StackTrace, "FATAL");

                InvokeConfigureProgressBar(0, "Error");
                Globals.OSOP.ShowMessage("There was an error with the sync process, please see the log for more information", "Error", "error");
            }
        }

        /// <summary>
        /// Returns the contact's user property as text. When reading it fails, for example because
        /// the property does not exist and the indexer gives null, an empty text property of that
        /// name is created and saved through SetContactCustomProperty, and the empty string is
        /// returned.
        /// </summary>
        public string GetContactCustomProperty(ContactItem Contact, string propertyName)
        {
            string result = "";
            try
            {
                result = (string)Contact.UserProperties[propertyName].Value;
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Error: " + ex.Message + " - Creating property '" + propertyName + "' for " + Contact.FullName, "DEBUG");
                result = "";
                this.SetContactCustomProperty(Contact, propertyName, result);
            }
            return result;
        }

        /// <summary>
        /// Creates a server account that holds only its name and returns the new ID. An empty name
        /// creates nothing and returns the empty string, which callers treat as having no account.
        /// </summary>
        public string CreateSugarCRMAccount(string AccountName)
        {
            if (AccountName != string.Empty)
            {
                Globals.OSOP.Log("Creating account in SugarCRM with name: " + AccountName, "DEBUG");
                SugarCRM.set_entry_result result = new SugarCRM.set_entry_result();
                SugarCRM.name_value[] NewEntry = new SugarCRM.name_value[1];
                NewEntry[0] = this.SugarHelper.SetNameValuePair("name", AccountName);
                result = this.SugarHelper.SetEntry("Accounts", NewEntry);
                return result.id;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Finds an account whose name starts with the given text, asking for at most one result
        /// ordered by name. Searching "AB" while accounts "ABC" and "ABD" exist returns the ID of
        /// "ABC". Null or empty text, and no match, both give the empty string.
        /// </summary>
        public string GetAccountId(string AccountName)
        {
            if (AccountName != null && AccountName.Length > 0)
            {
                Globals.OSOP.Log("Looking for exisiting account in SugarCRM with name: " + AccountName, "DEBUG");

                // The trailing % turns the search into a prefix match on the escaped name.
                string search_where = "accounts.name LIKE '" + MySqlEscape(AccountName) + "%'";

                SugarCRM.get_entry_list_result result = this.SugarHelper.GetEntryList("Accounts", search_where, 1, "name", 0, false, new string[] { "id", "name" });
                if (result.result_count > 0)
                {
                    Globals.OSOP.Log("Found account in SugarCRM with name: " + AccountName + " & ID:" + result.entry_list[0].id, "DEBUG");
                    return result.entry_list[0].id;
                }

                return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Sends the Outlook contact's fields to the server record the store links to it, then
        /// records the returned ID and the current time as the item's last sync. The account is
        /// looked up by company name, or by the Account field when the company name is empty. It is
        /// attached only when found; no account is created here. Errors are logged and the contact
        /// is skipped.
        /// </summary>
        public void UpdateSugarCRMContact(ContactItem Contact)
        {
            Globals.OSOP.Log("Updating contact in SugarCRM: " + Contact.FirstName + " " + Contact.LastName, "INFO");
            
            SugarCRM.set_entry_result result = new SugarCRM.set_entry_result();
            
            // Seventeen fixed fields fill indexes 0 to 16. An account ID found below raises the
            // count to 18, so that index 17 exists for it.
            int params_count = 17;
            try
            {

                string AccountID = string.Empty;
                // The company name takes priority. The Account field is used only when the company
                // name is empty.
                if (Contact.CompanyName != string.Empty)
                {
                    AccountID = this.GetAccountId(Contact.CompanyName);
                }
                else if (Contact.Account != string.Empty)
                {
                    AccountID = this.GetAccountId(Contact.Account);
                }

                if (AccountID != string.Empty)
                {
                    params_count++;
                }

                SugarCRM.name_value[] NewEntry = new SugarCRM.name_value[params_count];

                NewEntry[0] = this.SugarHelper.SetNameValuePair("id", syncDataManager.GetSugarID("Contact", Contact.EntryID));

                NewEntry[1] = this.SugarHelper.SetNameValuePair("email1", Contact.Email1Address);

                NewEntry[2] = this.SugarHelper.SetNameValuePair("title", Contact.JobTitle);
                NewEntry[3] = this.SugarHelper.SetNameValuePair("phone_work", Contact.BusinessTelephoneNumber);
                NewEntry[4] = this.SugarHelper.SetNameValuePair("phone_home", Contact.HomeTelephoneNumber);
                NewEntry[5] = this.SugarHelper.SetNameValuePair("department", Contact.Department);
                NewEntry[6] = this.SugarHelper.SetNameValuePair("primary_address_city", Contact.BusinessAddressCity);
                NewEntry[7] = this.SugarHelper.SetNameValuePair("primary_address_state", Contact.BusinessAddressState);
                NewEntry[8] = this.SugarHelper.SetNameValuePair("primary_address_postalcode", Contact.BusinessAddressPostalCode);
                NewEntry[9] = this.SugarHelper.SetNameValuePair("primary_address_country", Contact.BusinessAddressCountry);
                NewEntry[10] = this.SugarHelper.SetNameValuePair("primary_address_street", Contact.BusinessAddressStreet);
                NewEntry[11] = this.SugarHelper.SetNameValuePair("description", Contact.Body);
                NewEntry[12] = this.SugarHelper.SetNameValuePair("first_name", Contact.FirstName);
                NewEntry[13] = this.SugarHelper.SetNameValuePair("last_name", Contact.LastName);
                NewEntry[14] = this.SugarHelper.SetNameValuePair("phone_mobile", Contact.MobileTelephoneNumber);
                NewEntry[15] = this.SugarHelper.SetNameValuePair("phone_fax", Contact.BusinessFaxNumber);
                NewEntry[16] = this.SugarHelper.SetNameValuePair("salutation", Contact.Title);
                
                if (AccountID != null && AccountID != string.Empty)
                {
                    NewEntry[17] = this.SugarHelper.SetNameValuePair("account_id", AccountID);
                }

                result = this.SugarHelper.SetEntry("Contacts", NewEntry);
                // The sync time is taken after the send. The Outlook item itself is not changed
                // here, so its modification time stays earlier and it does not look modified on
                // the next run unless it is edited again.
                syncDataManager.AddSyncItem("Contact", Contact.EntryID, result.id, 1, DateTime.Now.AddMinutes(0).ToString(), 0);
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Error updating contact in SugarCRM: " + ex.Message, "FATAL");
                Globals.OSOP.Log(ex.StackTrace, "DEBUG");
            }
        }

        /// <summary>
        /// Creates a server contact from an Outlook contact, links the two in the store and returns
        /// the new server ID, or the empty string if anything throws. The company name decides the
        /// account: an existing one found by prefix match is used, otherwise a new one is created.
        /// An empty company name leaves the contact without an account.
        /// </summary>
        public string CreateSugarCRMContact(ContactItem Contact)
        {
            string ret_val;

            try
            {
                SugarCRM.set_entry_result result = new SugarCRM.set_entry_result();

                // Eighteen fields fill indexes 0 to 17, which are set out of order below. An
                // account ID raises the count to 19, so that index 18 holds it.
                int params_count = 18;

                Globals.OSOP.Log("Creating contact in SugarCRM: " + Contact.FirstName + " " + Contact.LastName, "INFO");

                // The lookup uses the company name only, unlike the update path, which falls back
                // to the Account field.
                string AccountID = this.GetAccountId(Contact.CompanyName);

                // Any ID that is not exactly 36 characters long, including the empty string from a
                // failed lookup, leads to a new account. For an empty company name, the creation
                // also returns the empty string, so no account is attached.
                if (AccountID.Length != 36)
                {
                    AccountID = this.CreateSugarCRMAccount(Contact.CompanyName);
                }

                if (AccountID != string.Empty)
                {
                    params_count++;
                }

                SugarCRM.name_value[] NewEntry = new SugarCRM.name_value[params_count];

                NewEntry[0] = this.SugarHelper.SetNameValuePair("email1", Contact.Email1Address);
                NewEntry[1] = this.SugarHelper.SetNameValuePair("title", Contact.JobTitle);
                NewEntry[2] = this.SugarHelper.SetNameValuePair("phone_work", Contact.BusinessTelephoneNumber);
                NewEntry[3] = this.SugarHelper.SetNameValuePair("phone_home", Contact.HomeTelephoneNumber);
                NewEntry[13] = this.SugarHelper.SetNameValuePair("phone_mobile", Contact.MobileTelephoneNumber);
                NewEntry[14] = this.SugarHelper.SetNameValuePair("phone_fax", Contact.BusinessFaxNumber);
                NewEntry[4] = this.SugarHelper.SetNameValuePair("department", Contact.Department);
                NewEntry[5] = this.SugarHelper.SetNameValuePair("primary_address_city", Contact.BusinessAddressCity);
                NewEntry[6] = this.SugarHelper.SetNameValuePair("primary_address_state", Contact.BusinessAddressState);
                NewEntry[7] = this.SugarHelper.SetNameValuePair("primary_address_postalcode", Contact.BusinessAddressPostalCode);
                NewEntry[8] = this.SugarHelper.SetNameValuePair("primary_address_country", Contact.BusinessAddressCountry);
                NewEntry[9] = this.SugarHelper.SetNameValuePair("primary_address_street", Contact.BusinessAddressStreet);
                NewEntry[10] = this.SugarHelper.SetNameValuePair("description", Contact.Body);
                NewEntry[11] = this.SugarHelper.SetNameValuePair("last_name", Contact.LastName);
                NewEntry[12] = this.SugarHelper.SetNameValuePair("first_name", Contact.FirstName);
                // The new record is assigned to the logged-in user, so it shows up among that
                // user's records on the server.
                NewEntry[15] = this.SugarHelper.SetNameValuePair("assigned_user_id", this.SugarHelper.GetUserId());
                // The company name is sent as the account name too, alongside any account ID
                // attached below.
                NewEntry[16] = this.SugarHelper.SetNameValuePair("account_name", Contact.CompanyName);
                NewEntry[17] = this.SugarHelper.SetNameValuePair("salutation", Contact.Title);

                if (AccountID != string.Empty)
                {
                    NewEntry[18] = this.SugarHelper.SetNameValuePair("account_id", AccountID);
                }

                result = this.SugarHelper.SetEntry("Contacts", NewEntry);
                // Links the Outlook entry ID to the new server ID with the current time. Both
                // later runs and UpdateSugarCRMContact read this link.
                syncDataManager.AddSyncItem("Contact", Contact.EntryID, result.id, 1, DateTime.Now.AddMinutes(0).ToString(), 0);

                ret_val = result.id;
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Error creating contact in SugarCRM: " + ex.Message, "FATAL");
                Globals.OSOP.Log(ex.StackTrace, "DEBUG");

                ret_val = String.Empty;
            }

            return ret_val;
        }

        /// <summary>
        /// Copies the server record onto the existing Outlook contact, saves it, then records the
        /// link and the current time. Email and account are overwritten only when the server value
        /// is not empty; every other mapped field is overwritten even with an empty value. Saving
        /// before taking the time keeps the stored sync time later than the contact's new
        /// modification time, so this write is not sent back to the server on the next run.
        /// </summary>
        public void UpdateOutlookContact(SugarCRM.entry_value sugarEntry, ContactItem Contact)
        {
            Globals.OSOP.Log("Updating contact in Outlook: " + Contact.FirstName + " " + Contact.LastName, "INFO");

            try
            {
                Contact.FirstName = this.SugarHelper.GetValueByKey(sugarEntry, "first_name");
                Contact.LastName = this.SugarHelper.GetValueByKey(sugarEntry, "last_name");

                // An empty server email keeps the address already in Outlook.
                if (this.SugarHelper.GetValueByKey(sugarEntry, "email1") != string.Empty)
                {
                    Contact.Email1Address = this.SugarHelper.GetValueByKey(sugarEntry, "email1");
                }

                Contact.BusinessTelephoneNumber = this.SugarHelper.GetValueByKey(sugarEntry, "phone_work");
                Contact.HomeTelephoneNumber = this.SugarHelper.GetValueByKey(sugarEntry, "phone_home");
                Contact.MobileTelephoneNumber = this.SugarHelper.GetValueByKey(sugarEntry, "phone_mobile");
                Contact.JobTitle = this.SugarHelper.GetValueByKey(sugarEntry, "title");
                Contact.Department = this.SugarHelper.GetValueByKey(sugarEntry, "department");
                Contact.BusinessAddressCity = this.SugarHelper.GetValueByKey(sugarEntry, "primary_address_city");
                Contact.BusinessAddressCountry = this.SugarHelper.GetValueByKey(sugarEntry, "primary_address_country");
                Contact.BusinessAddressPostalCode = this.SugarHelper.GetValueByKey(sugarEntry, "primary_address_postalcode");
                Contact.BusinessAddressState = this.SugarHelper.GetValueByKey(sugarEntry, "primary_address_state");
                Contact.BusinessAddressStreet = this.SugarHelper.GetValueByKey(sugarEntry, "primary_address_street");
                Contact.Body = this.SugarHelper.GetValueByKey(sugarEntry, "description");
                Contact.Title = this.SugarHelper.GetValueByKey(sugarEntry, "salutation");

                // Account and company name are both set from account_name, and the create path on
                // the server reads the company name back.
                if (this.SugarHelper.GetValueByKey(sugarEntry, "account_name") != string.Empty)
                {
                    Contact.Account = this.SugarHelper.GetValueByKey(sugarEntry, "account_name");
                    Contact.CompanyName = this.SugarHelper.GetValueByKey(sugarEntry, "account_name");
                }

                Contact.BusinessFaxNumber = this.SugarHelper.GetValueByKey(sugarEntry, "phone_fax");
                // Save errors are logged inside saveOutlookContact and do not stop the link from
                // being recorded.
                this.saveOutlookContact(Contact);
                syncDataManager.AddSyncItem("Contact", Contact.EntryID, this.SugarHelper.GetValueByKey(sugarEntry, "id"), 1, DateTime.Now.ToString(), 0);
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Failed to update outlook contact:  " + sugarEntry.id + " Error:" + ex.Message, "FATAL");
            }
        }

        /// <summary>
        /// Adds a contact to the contacts folder, filled from the server record and tagged with the
        /// add-in's category, and stores the server ID in CustomerID and in custom properties. The
        /// field assignments run before the try, so a failure there leaves this method and ends the
        /// contact run in SynchroniseContacts' catch. Failures inside the try are logged, and the
        /// contact is left without a link.
        /// </summary>
        public void CreateOutlookContact(SugarCRM.entry_value sugarEntry)
        {
            // lets create a new contact in Outlook
            ContactItem newOutlookContact = (ContactItem)this.contactsFolder.Items.Add(OlItemType.olContactItem);

            // Get SugarCRM infomation and update this new contact
            newOutlookContact.CustomerID = this.SugarHelper.GetValueByKey(sugarEntry, "id");

            newOutlookContact.FirstName = this.SugarHelper.GetValueByKey(sugarEntry, "first_name");
            newOutlookContact.LastName = this.SugarHelper.GetValueByKey(sugarEntry, "last_name");
            newOutlookContact.Email1Address = this.SugarHelper.GetValueByKey(sugarEntry, "email1");
            newOutlookContact.BusinessTelephoneNumber = this.SugarHelper.GetValueByKey(sugarEntry, "phone_work");
            newOutlookContact.HomeTelephoneNumber = this.SugarHelper.GetValueByKey(sugarEntry, "phone_home");
            newOutlookContact.MobileTelephoneNumber = this.SugarHelper.GetValueByKey(sugarEntry, "phone_mobile");
            newOutlookContact.JobTitle = this.SugarHelper.GetValueByKey(sugarEntry, "title");
            newOutlookContact.Department = this.SugarHelper.GetValueByKey(sugarEntry, "department");
            newOutlookContact.BusinessAddressCity = this.SugarHelper.GetValueByKey(sugarEntry, "primary_address_city");
            newOutlookContact.BusinessAddressCountry = this.SugarHelper.GetValueByKey(sugarEntry, "primary_address_country");
            newOutlookContact.BusinessAddressPostalCode = this.SugarHelper.GetValueByKey(sugarEntry, "primary_address_postalcode");
            newOutlookContact.BusinessAddressState = this.SugarHelper.GetValueByKey(sugarEntry, "primary_address_state");
            newOutlookContact.BusinessAddressStreet = this.SugarHelper.GetValueByKey(sugarEntry, "primary_address_street");
            newOutlookContact.Body = this.SugarHelper.GetValueByKey(sugarEntry, "description");
            newOutlookContact.Account = this.SugarHelper.GetValueByKey(sugarEntry, "account_name");
            newOutlookContact.CompanyName = this.SugarHelper.GetValueByKey(sugarEntry, "account_name");
            // Appends the add-in's category and keeps any existing ones. IsContactModified looks
            // for this category when it decides whether to pick the contact up.
            newOutlookContact.Categories = newOutlookContact.Categories + "," + Globals.OSOP.CATEGORY;
            newOutlookContact.BusinessFaxNumber = this.SugarHelper.GetValueByKey(sugarEntry, "phone_fax");
            newOutlookContact.Title = this.SugarHelper.GetValueByKey(sugarEntry, "salutation");

            string sugarID = this.SugarHelper.GetValueByKey(sugarEntry, "id");

            Globals.OSOP.Log("Creating contact in Outlook: " + newOutlookContact.FirstName + " " + newOutlookContact.LastName, "INFO");

            try
            {
                // Each of these calls also saves the contact. The entry ID used for the store
                // below exists only once the item has been saved.
                this.SetContactCustomProperty(newOutlookContact, "SYBENEX-SYNC-FLAG", "yes");
                this.SetContactCustomProperty(newOutlookContact, "SYBENEX-SUGAR-ID", sugarID);
                this.SetContactCustomProperty(newOutlookContact, "SYBENEX-NEW-ID", "");
                this.SetContactCustomProperty(newOutlookContact, "SYBENEX-LAST-SYNC", DateTime.Now.ToString());
                this.saveOutlookContact(newOutlookContact);

                // Links the new entry ID to the server ID and records now as the last sync, so the
                // contact that was just saved does not look modified on the next run.
                syncDataManager.AddSyncItem("Contact", newOutlookContact.EntryID, sugarID, 1, DateTime.Now.ToString(), 0);
           }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Failed to create outlook contact:  " + sugarEntry.id + " Error:" + ex.Message, "FATAL");
            }

            // Releases the new item and runs the collector, so its COM object is freed while the
            // create loop goes on.
            if (Marshal.IsComObject(newOutlookContact)) System.Runtime.InteropServices.Marshal.ReleaseComObject(newOutlookContact);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Creates the named text property when it is missing, adding it to the folder fields, then
        /// sets its value and saves the contact. A failure while adding or setting is logged, and
        /// the save still runs.
        /// </summary>
        public void SetContactCustomProperty(ContactItem outlookContact, string customPropertyName, string customPropertyValue)
        {
            try
            {
                // A null from the indexer is taken to mean the property does not exist yet.
                if (outlookContact.UserProperties[customPropertyName] == null)
                {
                    outlookContact.UserProperties.Add(customPropertyName, OlUserPropertyType.olText, true, System.Type.Missing);
                }
                outlookContact.UserProperties[customPropertyName].Value = customPropertyValue;
            }
            catch (Exception ex)
            {
                string exMessage = string.Format("APPOINTMENT PROPERTY EXCEPTION: Exception: {0} \n\nStack: {1}", ex.Message, ex.StackTrace);
                Globals.OSOP.Log(exMessage, "DEBUG");
                GC.Collect();
            }
            // Saving here means each property write is stored on its own, independent of what the
            // caller does next.
            this.saveOutlookContact(outlookContact);
        }

        /// <summary>
        /// Saves the contact. On failure the error is logged and the wrapper released; the caller
        /// is not told that the save failed.
        /// </summary>
        public void saveOutlookContact(ContactItem outlookContact)
        {
            try
            {
                outlookContact.Save();
            }
            catch (Exception ex)
            {
                string exMessage = string.Format("CONTACT SAVE EXCEPTION: Exception: {0} \n\nStack: {1}", ex.Message, ex.StackTrace);
                Globals.OSOP.Log(exMessage, "DEBUG");
                if (Marshal.IsComObject(outlookContact)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookContact);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        #endregion Contact Sync Methods

        #region Task Sync Methods
        /// <summary>
        /// Same rules as IsContactModified, applied to tasks. A never-synced task counts when it is
        /// marked or tagged with the category; a synced task counts when it changed after the
        /// stored sync time and is still marked or tagged. Errors are logged and the task is
        /// skipped.
        /// </summary>
        private Boolean IsTaskModified(TaskItem Task)
        {
            try
            {
                SyncDataManager syncData = new SyncDataManager();
                #region Get Last Synd Date and Sync Flag
                string lastSync = syncData.GetLastSyncDate("Task", Task.EntryID);

                if (lastSync == string.Empty && syncData.IsMarked("Task", Task.EntryID))
                {
                    return true;
                }

                // Null categories are tested for before the category check on a never-synced task,
                // so such a task falls through to the no-sync-flag case.
                if (Task.Categories != null && lastSync == string.Empty && Task.Categories.Contains(Globals.OSOP.CATEGORY))
                {
                    return true;
                }

                if (lastSync == string.Empty)
                {
                    Globals.OSOP.Log("Skipping task, no sync flag set", "DEBUG");
                    return false;
                }
                #endregion

                #region Get Last modified date
                TimeSpan syncTimeDate = Convert.ToDateTime(lastSync) - new DateTime(1970, 1, 1).ToLocalTime();

                int liSyncTimeDate = (int)syncTimeDate.TotalSeconds;

                TimeSpan modTimeDate = Task.LastModificationTime - new DateTime(1970, 1, 1).ToLocalTime();

                int liModTimeDate = (int)modTimeDate.TotalSeconds;
                #endregion

                #region Is the modification date greater than the last sync
                if (liModTimeDate > liSyncTimeDate)
                {
                    // Strictly later whole seconds are required, as for contacts.
                    if (syncData.IsMarked("Task", Task.EntryID) || Task.Categories.Contains(Globals.OSOP.CATEGORY))
                    {
                        Globals.OSOP.Log(Task.Subject + " has been modified in Outlook - Last Synced:" + lastSync + " Last Modified:" + Task.LastModificationTime.ToString(), "DEBUG");
                        return true;
                    }
                }
                #endregion

                return false;
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Failed checking for modified task, this task will be skipepd: " + Task.Subject + ":" + ex.Message, "ERROR");
                return false;
            }
        }

        /// <summary>
        /// Reads a task's user property as text. On failure an empty property is created and saved,
        /// and the empty string is returned.
        /// </summary>
        public string GetTaskCustomProperty(TaskItem Task, string propertyName)
        {
            string result = "";
            try
            {
                result = (string)Task.UserProperties[propertyName].Value;
            }
            catch (Exception)
            {
                Globals.OSOP.Log("Creating property '" + propertyName + "' for " + Task.Subject, "DEBUG");
                result = "";
                this.SetTaskCustomProperty(Task, propertyName, result);
            }
            return result;
        }

        /// <summary>
        /// Sends the task to the server record linked to it and records the returned ID with the
        /// current time. Status and importance are translated into the server's words; a status
        /// outside the four cases is sent as empty text, and importance outside the three cases as
        /// an empty priority. There is no catch here, so a failure ends the run in
        /// SynchroniseTasks' catch.
        /// </summary>
        public void UpdateSugarCRMTask(TaskItem Task)
        {
            Globals.OSOP.Log("Updating task in SugarCRM: " + Task.Subject, "INFO");
            
            SugarCRM.set_entry_result result = new SugarCRM.set_entry_result();
            SugarCRM.name_value[] NewEntry = new SugarCRM.name_value[7];

            string outlookStatus = string.Empty;
            string outlookPriority = string.Empty;
            // These four status pairs are matched by the reverse mapping in UpdateOutlookTask and
            // CreateOutlookTask.
            switch (Task.Status)
            {
                case OlTaskStatus.olTaskNotStarted:
                    outlookStatus = "Not Started";
                    break;
                case OlTaskStatus.olTaskInProgress:
                    outlookStatus = "In Progress";
                    break;
                case OlTaskStatus.olTaskComplete:
                    outlookStatus = "Completed";
                    break;
                case OlTaskStatus.olTaskDeferred:
                    outlookStatus = "Deferred";
                    break;
            }

            // Outlook's normal importance corresponds to the server's "Medium". The reverse
            // mapping uses the same three pairs.
            switch (Task.Importance)
            {
                case OlImportance.olImportanceHigh:
                    outlookPriority = "High";
                    break;
                case OlImportance.olImportanceNormal:
                    outlookPriority = "Medium";
                    break;
                case OlImportance.olImportanceLow:
                    outlookPriority = "Low";
                    break;
            }

            DateTime startDate = new DateTime();
            DateTime dueDate = new DateTime();
            // Start and due dates are sent as UTC text in "yyyy-MM-dd HH:mm:ss". In a zone one
            // hour ahead of UTC, a due time of 09:00 local is sent as 08:00.
            startDate = this.GetUTCDateTime(Task.StartDate);
            dueDate = this.GetUTCDateTime(Task.DueDate);

            string formatedStart = string.Format("{0:yyyy-MM-dd HH:mm:ss}", startDate);
            string formatedDue = string.Format("{0:yyyy-MM-dd HH:mm:ss}", dueDate);

            // The id comes from the shared store's "Task" link, which the scan in SynchroniseTasks
            // may have just set from a name and description match.
            NewEntry[0] = this.SugarHelper.SetNameValuePair("id", syncDataManager.GetSugarID("Task", Task.EntryID));
            NewEntry[1] = this.SugarHelper.SetNameValuePair("description", Task.Body);
            NewEntry[2] = this.SugarHelper.SetNameValuePair("name", Task.Subject);
            NewEntry[3] = this.SugarHelper.SetNameValuePair("status", outlookStatus);
            NewEntry[4] = this.SugarHelper.SetNameValuePair("date_due", formatedDue);
            NewEntry[5] = this.SugarHelper.SetNameValuePair("date_start", formatedStart);
            NewEntry[6] = this.SugarHelper.SetNameValuePair("priority", outlookPriority);

            result = this.SugarHelper.SetEntry("Tasks", NewEntry);
            // Records the link with the current time, so the task does not look modified on the
            // next run unless it is edited again.
            syncDataManager.AddSyncItem("Task", Task.EntryID, result.id, 1, DateTime.Now.AddMinutes(0).ToString(), 0);
        }

        /// <summary>
        /// Creates a server task from an Outlook task, with the same status, priority and UTC date
        /// handling as UpdateSugarCRMTask. It assigns the task to the logged-in user, records the
        /// link and returns the new server ID.
        /// </summary>
        public string CreateSugarCRMTask(TaskItem Task)
        {
            Globals.OSOP.Log("Creating task in SugarCRM: " + Task.Subject, "INFO");
           
            SugarCRM.set_entry_result result = new SugarCRM.set_entry_result();
            SugarCRM.name_value[] NewEntry = new SugarCRM.name_value[7];

            string outlookStatus = string.Empty;
            string outlookPriority = string.Empty;
            switch (Task.Status)
            {
                case OlTaskStatus.olTaskNotStarted:
                    outlookStatus = "Not Started";
                    break;
                case OlTaskStatus.olTaskInProgress:
                    outlookStatus = "In Progress";
                    break;
                case OlTaskStatus.olTaskComplete:
                    outlookStatus = "Completed";
                    break;
                case OlTaskStatus.olTaskDeferred:
                    outlookStatus = "Deferred";
                    break;
            }

            switch (Task.Importance)
            {
                case OlImportance.olImportanceHigh:
                    outlookPriority = "High";
                    break;
                case OlImportance.olImportanceNormal:
                    outlookPriority = "Medium";
                    break;
                case OlImportance.olImportanceLow:
                    outlookPriority = "Low";
                    break;
            }

            DateTime startDate = new DateTime();
            DateTime dueDate = new DateTime();
            startDate = this.GetUTCDateTime(Task.StartDate);
            dueDate = this.GetUTCDateTime(Task.DueDate);

            string formatedStart = string.Format("{0:yyyy-MM-dd HH:mm:ss}", startDate);
            string formatedDue = string.Format("{0:yyyy-MM-dd HH:mm:ss}", dueDate);

            NewEntry[0] = this.SugarHelper.SetNameValuePair("name", Task.Subject);
            NewEntry[1] = this.SugarHelper.SetNameValuePair("description", Task.Body);
            NewEntry[2] = this.SugarHelper.SetNameValuePair("status", outlookStatus);
            NewEntry[3] = this.SugarHelper.SetNameValuePair("date_due", formatedDue);
            NewEntry[4] = this.SugarHelper.SetNameValuePair("date_start", formatedStart);
            // Assigning the task to the current user makes it come back through
            // GetAssignedRecords, which task runs always include.
            NewEntry[5] = this.SugarHelper.SetNameValuePair("assigned_user_id", this.SugarHelper.GetUserId());
            NewEntry[6] = this.SugarHelper.SetNameValuePair("priority", outlookPriority);
            
            result = this.SugarHelper.SetEntry("Tasks", NewEntry);
            syncDataManager.AddSyncItem("Task", Task.EntryID, result.id, 1, DateTime.Now.AddMinutes(0).ToString(), 0);
            
            return result.id;
        }

        /// <summary>
        /// Copies a server task onto an Outlook task. An unknown server status becomes not started,
        /// and an unknown priority stays low. Dates are set only when present; a failure while
        /// setting them is logged and the rest is still saved. The save comes before the sync time
        /// is recorded, so this write does not look like an Outlook change on the next run.
        /// </summary>
        public void UpdateOutlookTask(SugarCRM.entry_value sugarEntry, TaskItem Task)
        {
            Globals.OSOP.Log("Updating task in Outlook: " + Task.Subject, "INFO");

            OlTaskStatus status = Microsoft.Office.Interop.Outlook.OlTaskStatus.olTaskNotStarted;
            OlImportance priority = Microsoft.Office.Interop.Outlook.OlImportance.olImportanceLow;

            // Server status text is matched exactly, so a different spelling or case falls to the
            // default, not started.
            switch (this.SugarHelper.GetValueByKey(sugarEntry, "status"))
            {
                case "Not Started":
                    status = Microsoft.Office.Interop.Outlook.OlTaskStatus.olTaskNotStarted;
                    break;
                case "In Progress":
                    status = Microsoft.Office.Interop.Outlook.OlTaskStatus.olTaskInProgress;
                    break;
                case "Completed":
                    status = Microsoft.Office.Interop.Outlook.OlTaskStatus.olTaskComplete;
                    break;
                case "Deferred":
                    status = Microsoft.Office.Interop.Outlook.OlTaskStatus.olTaskDeferred;
                    break;
                default:
                    status = Microsoft.Office.Interop.Outlook.OlTaskStatus.olTaskNotStarted;
                    break;
            }

            // There is no default case, so priority keeps its initial value, low, for any unknown
            // text.
            switch (this.SugarHelper.GetValueByKey(sugarEntry, "priority"))
            {
                case "High":
                    priority = Microsoft.Office.Interop.Outlook.OlImportance.olImportanceHigh;
                    break;
                case "Medium":
                    priority = Microsoft.Office.Interop.Outlook.OlImportance.olImportanceNormal;
                    break;
                case "Low":
                    priority = Microsoft.Office.Interop.Outlook.OlImportance.olImportanceLow;
                    break;
            }

            Task.Body = this.SugarHelper.GetValueByKey(sugarEntry, "description");
            Task.Subject = this.SugarHelper.GetValueByKey(sugarEntry, "name");
            Task.Status = status;
            Task.Importance = priority;

            try
            {
                // An empty date leaves the Outlook task's existing date as it is, instead of
                // clearing it.
                if (this.SugarHelper.GetValueByKey(sugarEntry, "date_start") != string.Empty)
                {
                    Task.StartDate = this.GetCorrectDate(this.SugarHelper.GetValueByKey(sugarEntry, "date_start"));
                }

                if (this.SugarHelper.GetValueByKey(sugarEntry, "date_due") != string.Empty)
                {
                    Task.DueDate = this.GetCorrectDate(this.SugarHelper.GetValueByKey(sugarEntry, "date_due"));
                }
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log(ex.Message, "DEBUG");
            }

            // Save errors are logged inside saveOutlookTask, and the link below is still recorded.
            this.saveOutlookTask(Task);
            syncDataManager.AddSyncItem("Task", Task.EntryID, this.SugarHelper.GetValueByKey(sugarEntry, "id"), 1, DateTime.Now.ToString(), 0);
        }

        /// <summary>
        /// Adds a task to the tasks folder from a server record, with the same status, priority and
        /// date rules as UpdateOutlookTask. It tags the task with the category, saves it and links
        /// its new entry ID to the server ID. A failure before the link is written is logged, and
        /// the task stays without a link.
        /// </summary>
        public void CreateOutlookTask(SugarCRM.entry_value sugarEntry)
        {
            // Get SugarCRM infomation and update this new task
            string sugarID = this.SugarHelper.GetValueByKey(sugarEntry, "id");
            string taskTitle = this.SugarHelper.GetValueByKey(sugarEntry, "name");
            string taskBody = this.SugarHelper.GetValueByKey(sugarEntry, "description");
            string taskStatus = this.SugarHelper.GetValueByKey(sugarEntry, "status");
            string taskDue = this.SugarHelper.GetValueByKey(sugarEntry, "date_due");
            string taskPriority = this.SugarHelper.GetValueByKey(sugarEntry, "priority");

            try
            {
                OlTaskStatus status = Microsoft.Office.Interop.Outlook.OlTaskStatus.olTaskNotStarted;
                OlImportance priority = Microsoft.Office.Interop.Outlook.OlImportance.olImportanceLow;

                switch (taskStatus)
                {
                    case "Not Started":
                        status = Microsoft.Office.Interop.Outlook.OlTaskStatus.olTaskNotStarted;
                        break;
                    case "In Progress":
                        status = Microsoft.Office.Interop.Outlook.OlTaskStatus.olTaskInProgress;
                        break;
                    case "Completed":
                        status = Microsoft.Office.Interop.Outlook.OlTaskStatus.olTaskComplete;
                        break;
                    case "Deferred":
                        status = Microsoft.Office.Interop.Outlook.OlTaskStatus.olTaskDeferred;
                        break;
                    default:
                        status = Microsoft.Office.Interop.Outlook.OlTaskStatus.olTaskNotStarted;
                        break;
                }

                switch (taskPriority)
                {
                    case "High":
                        priority = Microsoft.Office.Interop.Outlook.OlImportance.olImportanceHigh;
                        break;
                    case "Medium":
                        priority = Microsoft.Office.Interop.Outlook.OlImportance.olImportanceNormal;
                        break;
                    case "Low":
                        priority = Microsoft.Office.Interop.Outlook.OlImportance.olImportanceLow;
                        break;
                }

                // lets create a new task in Outlook
                Microsoft.Office.Interop.Outlook.TaskItem createTask = (Microsoft.Office.Interop.Outlook.TaskItem)this.tasksFolder.Items.Add(OlItemType.olTaskItem);
                // The new item is created in the folder chosen by GetFolders, not necessarily the
                // default tasks folder.
                createTask.Subject = taskTitle;
                createTask.Body = taskBody;
                createTask.Status = status;
                createTask.Importance = priority;
                // The category is what IsTaskModified looks for, so tasks created here are picked
                // up again after they are edited in Outlook.
                createTask.Categories = createTask.Categories + "," + Globals.OSOP.CATEGORY;
                
                try
                {
                    if (this.SugarHelper.GetValueByKey(sugarEntry, "date_start") != string.Empty)
                    {
                        createTask.StartDate = this.GetCorrectDate(this.SugarHelper.GetValueByKey(sugarEntry, "date_start"));
                    }

                    if (this.SugarHelper.GetValueByKey(sugarEntry, "date_due") != string.Empty)
                    {
                        createTask.DueDate = this.GetCorrectDate(this.SugarHelper.GetValueByKey(sugarEntry, "date_due"));
                    }
                }
                catch (Exception ex)
                {
                    Globals.OSOP.Log(ex.Message, "DEBUG");
                }

                Globals.OSOP.Log("Creating Task in Outlook: " + createTask.Subject, "INFO");

                // Saving gives the task its entry ID, which the link below needs.
                this.saveOutlookTask(createTask);
                syncDataManager.AddSyncItem("Task", createTask.EntryID, sugarID, 1, DateTime.Now.ToString(), 0);
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Failed to create outlook task:  " + sugarEntry.id + " Error:" + ex.Message, "FATAL");
            }
        }

        /// <summary>
        /// Task version of SetContactCustomProperty: it creates the text property if missing, sets
        /// the value, logs any failure and saves the task either way.
        /// </summary>
        public void SetTaskCustomProperty(TaskItem outlookTask, string customPropertyName, string customPropertyValue)
        {
            try
            {
                if (outlookTask.UserProperties[customPropertyName] == null)
                {
                    outlookTask.UserProperties.Add(customPropertyName, OlUserPropertyType.olText, true, System.Type.Missing);
                }
                outlookTask.UserProperties[customPropertyName].Value = customPropertyValue;
            }
            catch (Exception ex)
            {
                string exMessage = string.Format("APPOINTMENT PROPERTY EXCEPTION: Exception: {0} \n\nStack: {1}", ex.Message, ex.StackTrace);
                Globals.OSOP.Log(exMessage, "DEBUG");
                GC.Collect();
            }
            this.saveOutlookTask(outlookTask);
        }

        /// <summary>
        /// Saves the task. On failure it logs, releases the wrapper and runs the collector once;
        /// the caller is not told.
        /// </summary>
        public void saveOutlookTask(TaskItem outlookTask)
        {
            try
            {
                outlookTask.Save();
            }
            catch (Exception ex)
            {
                string exMessage = string.Format("TASK SAVE EXCEPTION: Exception: {0} \n\nStack: {1}", ex.Message, ex.StackTrace);
                Globals.OSOP.Log(exMessage, "DEBUG");
                if (Marshal.IsComObject(outlookTask)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookTask);
                GC.Collect();
            }
        }

        #endregion Task Sync Methods

        #region Appointment Sync Methods

        /// <summary>
        /// Releases the wrapper, then FinalReleaseComObject drops any references that are left and
        /// returns the count remaining, which is zero once all are gone and ends the loop. Two
        /// collection passes with finalizers follow.
        /// </summary>
        public void releaseAppointmentObject(AppointmentItem Appointment)
        {
            if (Marshal.IsComObject(Appointment)) System.Runtime.InteropServices.Marshal.ReleaseComObject(Appointment);
            while (Marshal.IsComObject(Appointment) && System.Runtime.InteropServices.Marshal.FinalReleaseComObject(Appointment) != 0) 
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Appointment);
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(Appointment);
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Applies the contact rules to calendar items, under the "Call" key when isCall is true
        /// and the "Appointment" key otherwise. An item the store lists as a call is never reported
        /// during an appointment sync, which leaves it to SynchroniseCalls.
        /// </summary>
        private Boolean IsAppointmentModified(AppointmentItem Appointment, Boolean isCall)
        {
            try
            {
                // The call check uses the shared store and runs before anything else, so calls
                // cost no date comparison in an appointment run.
                if ((syncDataManager.IsCall(Appointment.EntryID) == true) && (isCall == false))
                {
                    return false;
                }

                // The key picked here selects which set of store entries the last-sync date and
                // mark are read from.
                string type = string.Empty;
                switch (isCall)
                {
                    case false:
                        type = "Appointment";
                        break;
                    case true:
                        type = "Call";
                        break;
                    default:
                        type = "Appointment";
                        break;
                }

                SyncDataManager syncData = new SyncDataManager();

                #region Get Last Synd Date and Sync Flag
                // An empty result means no sync has been recorded for this item under the chosen
                // key.
                string lastSync = syncData.GetLastSyncDate(type, Appointment.EntryID);

                if (lastSync == string.Empty)
                {
                    if (syncData.IsMarked(type, Appointment.EntryID) || Appointment.Categories.Contains(Globals.OSOP.CATEGORY))
                    {
                        return true;
                    }
                }
                #endregion

                #region Is there a sync flag
                if (lastSync == string.Empty)
                {
                    Globals.OSOP.Log("Skipping appointment, no sync flag set", "DEBUG");
                    return false;
                }
                #endregion

                #region Get Last modified date
                TimeSpan syncTimeDate = Convert.ToDateTime(lastSync) - new DateTime(1970, 1, 1).ToLocalTime();

                int liSyncTimeDate = (int)syncTimeDate.TotalSeconds;

                TimeSpan modTimeDate = Appointment.LastModificationTime - new DateTime(1970, 1, 1).ToLocalTime();

                int liModTimeDate = (int)modTimeDate.TotalSeconds;
                #endregion

                #region Is the modification date greater than the last sync
                if (liModTimeDate > liSyncTimeDate)
                {
                    if (syncData.IsMarked(type, Appointment.EntryID) || Appointment.Categories.Contains(Globals.OSOP.CATEGORY))
                    {
                        Globals.OSOP.Log(Appointment.Subject + " has been modified in Outlook - Last Synced:" + lastSync + " Last Modified:" + Appointment.LastModificationTime.ToString(), "DEBUG");
                        return true;
                    }
                }
                #endregion

                return false;
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Failed checking for modified appointment, this appointment will be skipepd: " + Appointment.Subject + ":" + ex.Message, "ERROR");
                return false;
            }
        }

        /// <summary>
        /// Task version of the contact run: the same scan, server fetch, conflict check and four
        /// queues, with the last-sync time kept in tasks_last_sync. An unlinked Outlook task is
        /// matched to a server task with equal name and description. Server records always include
        /// the tasks assigned to the user, whatever the get_assigned_records setting says.
        /// </summary>
        public void SynchroniseTasks()
        {
            string sugarModule = "Tasks";
            string sugarModuleTable = sugarModule.ToLower();

            List<string> itemsConflicted = new List<string>();
            List<string> itemsToOutlook = new List<string>();
            List<string> itemsToOutlookSugarID = new List<string>();
            List<string> itemsToSugar = new List<string>();
            List<string> itemsToSugarOutlookID = new List<string>();
            List<string> modifiedOutlookItems = new List<string>();

            SugarItems sugarItems;
            SyncDataManager syncData = new SyncDataManager();

            DateTime lastSyncDateTime = Convert.ToDateTime(Settings.tasks_last_sync);

            Items outlookFolderItems = tasksFolder.Items;
            // Only items whose message class equals IPM.Task are read, so the TaskItem casts below
            // see tasks only.
            outlookFolderItems = outlookFolderItems.Restrict("[MessageClass] = 'IPM.Task'");

            try
            {
                #region Find all Outlook items that have been modified since the last sync
                foreach (TaskItem outlookItem in outlookFolderItems)
                {
                    if (this.IsTaskModified(outlookItem))
                    {
                        modifiedOutlookItems.Add(outlookItem.EntryID);
                        if (syncData.GetSugarID("Task", outlookItem.EntryID) == string.Empty)
                        {
                            string sugarSearchOrder = sugarModuleTable + ".date_modified DESC";
                            
                            string[] sugarSearchFields = new string[1]; 

                            // Matches on subject and body, both escaped. A task whose body differs
                            // from the server description in any character finds no match and is
                            // queued for creation.
                            string sugarSearchWhere = sugarModuleTable + ".name = '" + MySqlEscape(outlookItem.Subject) + "' AND " + sugarModuleTable + ".description = '" + MySqlEscape(outlookItem.Body) + "'";
                            
                            sugarSearchFields[0] = "id";

                            SugarCRM.get_entry_list_result result = this.SugarHelper.GetEntryList(sugarModule, sugarSearchWhere, 0, sugarSearchOrder, 0, false, sugarSearchFields);

                            if (result.result_count > 0)
                            {
                                foreach (SugarCRM.entry_value entry in result.entry_list)
                                {
                                    // Links the task to the newest matching server task and queues
                                    // it once for update.
                                    syncData.SetSugarID("Task", outlookItem.EntryID, this.SugarHelper.GetValueByKey(entry, "id"));
                                    itemsToSugarOutlookID.Add(outlookItem.EntryID);
                                    break;
                                }
                            }
                            else
                            {
                                itemsToSugar.Add(outlookItem.EntryID);
                            }
                        }
                        else
                        {
                            itemsToSugarOutlookID.Add(outlookItem.EntryID);
                        }
                    }
                    if (Marshal.IsComObject(outlookItem)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookItem);
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }
                Globals.OSOP.Log("Number of Appointments Modified in Outlook:" + modifiedOutlookItems.Count.ToString(), "DEBUG");
                #endregion

                #region Find all Sugar items that have been modified since the last sync
                this.GetSugarFields(sugarModule);

                sugarItems = this.GetSugarMarkedRecords(sugarModule, lastSyncDateTime.ToString("yyyy-MM-dd HH:mm:ss"));

                foreach (Item item in sugarItems.Items)
                {
                    DateTime dt = new DateTime();
                    // A modification time that cannot be parsed is replaced by the 1970 date,
                    // which is earlier than any last-sync time a run writes. The record is then
                    // skipped instead of ending the run.
                    try
                    {
                        string strValue = item.name_value_list.name_values[1].Value;
                        dt = DateTime.Parse(strValue);
                    }
                    catch (Exception)
                    {
                        Globals.OSOP.Log("Unable to parse last modified datetime", "DEBUG");
                        dt = DateTime.Parse("1970-01-01 00:00:00");
                    }

                    // Same UTC threshold as contacts, read from the task setting.
                    if (dt > this.GetUTCDateTime(DateTime.Parse(Settings.tasks_last_sync)))
                    {
                        string OutlookID = syncData.GetOutlookID("Task", item.Id);

                        #region Check for conflicts
                        // Changed on both sides: the task leaves all four queues and goes to the
                        // conflict list for the resolver.
                        if (modifiedOutlookItems.Contains(OutlookID))
                        {

                            Globals.OSOP.Log("Adding conflict because Task has been modified in both systems after the last sync date:" + this.GetUTCDateTime(DateTime.Parse(Settings.tasks_last_sync)), "DEBUG");
                            itemsConflicted.Add(item.Id);
                            itemsToOutlook.Remove(item.Id);
                            itemsToSugar.Remove(OutlookID);
                            itemsToOutlookSugarID.Remove(item.Id);
                            itemsToSugarOutlookID.Remove(OutlookID);
                        }
                        #endregion
                        else
                        {
                            #region New or Update Check
                            // Figure out if these sugar items are new or updates
                            Boolean match = false;
                            // Scans all tasks again for each changed server record to find the one
                            // linked to it. An unmarked link counts as a match but is not updated.
                            foreach (TaskItem Task in outlookFolderItems)
                            {
                                string strTaskSugarID = syncData.GetSugarID("Task", Task.EntryID);
                                if (item.Id == strTaskSugarID)
                                {
                                    match = true;
                                    if (syncData.IsMarked("Task", Task.EntryID))
                                    {
                                        itemsToOutlookSugarID.Add(strTaskSugarID);
                                    }
                                }
                                if (Marshal.IsComObject(Task)) System.Runtime.InteropServices.Marshal.ReleaseComObject(Task);
                                GC.WaitForPendingFinalizers();
                                GC.Collect();
                                GC.WaitForPendingFinalizers();
                                GC.Collect();
                            }

                            if (!match)
                            {
                                itemsToOutlook.Add(item.Id);
                            }
                            #endregion
                        }
                    }

                }
                #endregion
                
                #region Create, Update, Delete Items
                //Figure out how many items we need to process
                string[] SugarItemsFields = this.GetSugarFields(sugarModule);
                string SugarModuleOrderBy = sugarModuleTable + ".date_modified DESC";

                Globals.OSOP.Log("Number of items to create in Outlook: " + itemsToOutlook.Count, "DEBUG");
                Globals.OSOP.Log("Number of items to update in Outlook: " + itemsToOutlookSugarID.Count, "DEBUG");
                Globals.OSOP.Log("Number of items to create in SugarCRM: " + itemsToSugar.Count, "DEBUG");
                Globals.OSOP.Log("Number of items to update in SugarCRM: " + itemsToSugarOutlookID.Count, "DEBUG");

                #region Creating SugarCRM Records in Outlook
                if (itemsToOutlook.Count > 0)
                {
                    int j = 0;

                    #region IN Clause
                    string strItemsToOutlook = string.Empty;
                    foreach (string item in itemsToOutlook)
                    {
                        strItemsToOutlook = strItemsToOutlook + "'" + MySqlEscape(item) + "',";
                    }
                    strItemsToOutlook = strItemsToOutlook.TrimEnd(',');
                    #endregion

                    string sugarSearchWhere = sugarModuleTable + ".id IN (" + strItemsToOutlook + ")";

                    // Asks for as many records as were queued, so one request brings back every
                    // task to create.
                    SugarCRM.get_entry_list_result SugarItemsResult = this.SugarHelper.GetEntryList(sugarModule, sugarSearchWhere, itemsToOutlook.Count, SugarModuleOrderBy, 0, false, SugarItemsFields);

                    InvokeConfigureProgressBar(SugarItemsResult.result_count, "Creating SugarCRM " + sugarModule + " in Outlook");
                    foreach (SugarCRM.entry_value entry in SugarItemsResult.entry_list)
                    {
                        this.CreateOutlookTask(entry);
                        j++;
                        this.InvokeUpdateProgressBar(j);
                    }
                }
                #endregion

                #region Updating existing Outlook Tasks with Sugar Info
                if (itemsToOutlookSugarID.Count > 0)
                {
                    int j = 0;
                    #region IN Clause
                    string strItemsToOutlookSugarID = string.Empty;
                    foreach (string item in itemsToOutlookSugarID)
                    {
                        strItemsToOutlookSugarID = strItemsToOutlookSugarID + "'" + MySqlEscape(item) + "',";

                    }
                    strItemsToOutlookSugarID = strItemsToOutlookSugarID.TrimEnd(',');
                    #endregion

                    string sugarSearchWhere = sugarModuleTable + ".id IN (" + strItemsToOutlookSugarID + ")";
                    
                    SugarCRM.get_entry_list_result SugarItemsResult = this.SugarHelper.GetEntryList(sugarModule, sugarSearchWhere, 0, SugarModuleOrderBy, 0, false, SugarItemsFields);

                    InvokeConfigureProgressBar(SugarItemsResult.result_count, "Updating SugarCRM " + sugarModule + " in Outlook");
                    foreach (SugarCRM.entry_value entry in SugarItemsResult.entry_list)
                    {
                        // The Outlook task is found through the store's "Task" mapping from the
                        // server ID, then opened from the session.
                        this.UpdateOutlookTask(entry, (TaskItem)Globals.OSOP.Application.Session.GetItemFromID(syncData.GetOutlookID("Task", this.SugarHelper.GetValueByKey(entry, "id")), Type.Missing));
                        j++;
                        this.InvokeUpdateProgressBar(j);

                    }
                }
                #endregion

                #region Create Outlook Task in SugarCRM
                // Tasks with no server link and no name and description match are created on the
                // server one by one.
                if (itemsToSugar.Count > 0)
                {
                    int i = 0;
                    InvokeConfigureProgressBar(itemsToSugar.Count, "Creating Outlook " + sugarModule + " in SugarCRM");
                    foreach (string outlookItem in itemsToSugar)
                    {
                        TaskItem outlookTask = (TaskItem)Globals.OSOP.Application.Session.GetItemFromID(outlookItem, Type.Missing);
                        // CreateSugarCRMTask has no catch of its own, so a failure here ends the
                        // task run in the catch below.
                        this.CreateSugarCRMTask(outlookTask);
                        i++;
                        InvokeUpdateProgressBar(i);
                        if (Marshal.IsComObject(outlookTask)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookTask);
                    }
                }
                #endregion

                #region Updating SugarCRM Records with Outlook info
                // Linked tasks that changed in Outlook overwrite their server records here.
                if (itemsToSugarOutlookID.Count > 0)
                {
                    int j = 0;
                    InvokeConfigureProgressBar(itemsToSugarOutlookID.Count, "Updating Outlook " + sugarModule + " in SugarCRM");
                    foreach (string outlookItem in itemsToSugarOutlookID)
                    {
                        TaskItem outlookTask = (TaskItem)Globals.OSOP.Application.Session.GetItemFromID(outlookItem, Type.Missing);
                        this.UpdateSugarCRMTask(outlookTask);

                        j++;
                        InvokeUpdateProgressBar(j);
                        if (Marshal.IsComObject(outlookTask)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookTask);
                    }
                }
                #endregion
                
                this.InvokeConfigureProgressBar(0, "Sync Complete");
                
                // Reached only when no exception left the body, so a failed run keeps the old time
                // and looks at the same window again next time.
                Settings.tasks_last_sync = DateTime.Now.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
                this.Settings.Save();

                if (itemsConflicted.Count > 0)
                {
                    SyncCompleteEventArgs syncCompleteArgs = new SyncCompleteEventArgs(sugarModule, itemsConflicted);
                    this.OnSyncComplete(syncCompleteArgs);
                }
                
                #endregion

                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Fatal sync error:" + ex.Message + ex.StackTrace, "FATAL");
                this.InvokeConfigureProgressBar(0, "Error");
                Globals.OSOP.ShowMessage("There was an error with the sync process, please see the log for more information", "Error", "error");
            }
        }

        /// <summary>
        /// Meeting version of the same run, under the "Appointment" key, with the last-sync time
        /// kept in appointments_last_sync. Only items with message class IPM.Appointment are read,
        /// and IsAppointmentModified is called with isCall false, so calendar items linked as calls
        /// are left out. Server records come from the Meetings module, and unlinked items are
        /// matched by name and description.
        /// </summary>
        public void SynchroniseAppointments()
        {
            string sugarModule = "Meetings";
            string sugarModuleTable = sugarModule.ToLower();

            List<string> itemsConflicted = new List<string>();
            List<string> itemsToOutlook = new List<string>();
            List<string> itemsToOutlookSugarID = new List<string>();
            List<string> itemsToSugar = new List<string>();
            List<string> itemsToSugarOutlookID = new List<string>();
            List<string> modifiedOutlookItems = new List<string>();

            SugarItems sugarItems;
            SyncDataManager syncData = new SyncDataManager();

            DateTime lastSyncDateTime = Convert.ToDateTime(Settings.appointments_last_sync);

            Items outlookFolderItems = this.appointmentsFolder.Items;
            // Filtering on IPM.Appointment keeps meeting requests and other classes out of the
            // AppointmentItem casts.
            outlookFolderItems = outlookFolderItems.Restrict("[MessageClass] = 'IPM.Appointment'");

            try
            {
                #region Find all Outlook items that have been modified since the last sync
                foreach (AppointmentItem outlookItem in outlookFolderItems)
                {
                    // Calls in the same folder return false here, so they never enter the
                    // appointment queues.
                    if (this.IsAppointmentModified(outlookItem, false))
                    {
                        modifiedOutlookItems.Add(outlookItem.EntryID);
                        if (syncData.GetSugarID("Appointment", outlookItem.EntryID) == string.Empty)
                        {
                            string sugarSearchOrder = sugarModuleTable + ".date_modified DESC";

                            string[] sugarSearchFields = new string[1];

                            // An unlinked appointment is matched to a server meeting with equal
                            // subject and body, and linked to the newest match.
                            string sugarSearchWhere = sugarModuleTable + ".name = '" + MySqlEscape(outlookItem.Subject) + "' AND " + sugarModuleTable + ".description = '" + MySqlEscape(outlookItem.Body) + "'";

                            sugarSearchFields[0] = "id";

                            SugarCRM.get_entry_list_result result = this.SugarHelper.GetEntryList(sugarModule, sugarSearchWhere, 0, sugarSearchOrder, 0, false, sugarSearchFields);

                            if (result.result_count > 0)
                            {
                                foreach (SugarCRM.entry_value entry in result.entry_list)
                                {
                                    syncData.SetSugarID("Appointment", outlookItem.EntryID, this.SugarHelper.GetValueByKey(entry, "id"));
                                    itemsToSugarOutlookID.Add(outlookItem.EntryID);
                                    break;
                                }
                            }
                            else
                            {
                                itemsToSugar.Add(outlookItem.EntryID);
                            }
                        }
                        else
                        {
                            itemsToSugarOutlookID.Add(outlookItem.EntryID);
                        }
                    }
                    if (Marshal.IsComObject(outlookItem)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookItem);
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }
                Globals.OSOP.Log("Number of Appointments Modified in Outlook:" + modifiedOutlookItems.Count.ToString(), "DEBUG");
                #endregion

                #region Find all Sugar items that have been modified since the last sync
                this.GetSugarFields(sugarModule);
                
                sugarItems = this.GetSugarMarkedRecords(sugarModule, lastSyncDateTime.ToString("yyyy-MM-dd HH:mm:ss"));

                // Unlike the task run, a modification time that cannot be parsed is not caught
                // here, so it ends the appointment run.
                foreach (Item item in sugarItems.Items)
                {
                    string strValue = item.name_value_list.name_values[1].Value;

                    DateTime dt = DateTime.Parse(strValue);

                    // Same UTC threshold, read from the appointment setting.
                    if (dt > this.GetUTCDateTime(DateTime.Parse(Settings.appointments_last_sync)))
                    {
                        string OutlookID = syncData.GetOutlookID("Appointment", item.Id);

                        #region Check for conflicts
                        if (modifiedOutlookItems.Contains(OutlookID))
                        {

                            Globals.OSOP.Log("Adding conflict because appointment has been modified in both systems after the last sync date:" + this.GetUTCDateTime(DateTime.Parse(Settings.appointments_last_sync)), "DEBUG");
                            itemsConflicted.Add(item.Id);
                            itemsToOutlook.Remove(item.Id);
                            itemsToSugar.Remove(OutlookID);
                            itemsToOutlookSugarID.Remove(item.Id);
                            itemsToSugarOutlookID.Remove(OutlookID);

                        }
                        #endregion
                        else
                        {
                            #region New or Update Check
                            // Figure out if these sugar items are new or updates
                            Boolean match = false;
                            // Scans the restricted calendar items again for each changed meeting
                            // to find the one linked under "Appointment".
                            foreach (AppointmentItem Appointment in outlookFolderItems)
                            {
                                string strAppointmentSugarID = syncData.GetSugarID("Appointment", Appointment.EntryID);
                                if (item.Id == strAppointmentSugarID)
                                {
                                    match = true;
                                    if (syncData.IsMarked("Appointment", Appointment.EntryID))
                                    {
                                        itemsToOutlookSugarID.Add(strAppointmentSugarID);
                                    }
                                }
                                if (Marshal.IsComObject(Appointment)) System.Runtime.InteropServices.Marshal.ReleaseComObject(Appointment);
                                GC.WaitForPendingFinalizers();
                                GC.Collect();
                                GC.WaitForPendingFinalizers();
                                GC.Collect();
                            }

                            if (!match)
                            {
                                itemsToOutlook.Add(item.Id);
                            }
                            #endregion
                        }
                    }

                }
                #endregion

                #region Create, Update, Delete Items
                //Figure out how many items we need to process
                string[] SugarItemsFields = this.GetSugarFields(sugarModule);
                string SugarModuleOrderBy = sugarModuleTable + ".date_modified DESC";

                Globals.OSOP.Log("Number of items to create in Outlook: " + itemsToOutlook.Count, "DEBUG");
                Globals.OSOP.Log("Number of items to update in Outlook: " + itemsToOutlookSugarID.Count, "DEBUG");
                Globals.OSOP.Log("Number of items to create in SugarCRM: " + itemsToSugar.Count, "DEBUG");
                Globals.OSOP.Log("Number of items to update in SugarCRM: " + itemsToSugarOutlookID.Count, "DEBUG");

                #region Creating SugarCRM Records in Outlook
                if (itemsToOutlook.Count > 0)
                {
                    int j = 0;
                    #region IN Clause
                    string strItemsToOutlook = string.Empty;
                    foreach (string item in itemsToOutlook)
                    {
                        strItemsToOutlook = strItemsToOutlook + "'" + MySqlEscape(item) + "',";
                    }
                    strItemsToOutlook = strItemsToOutlook.TrimEnd(',');
                    #endregion

                    string sugarSearchWhere = sugarModuleTable + ".id IN (" + strItemsToOutlook + ")";

                    // The queued meeting IDs are fetched in one request with their full field
                    // lists for creation.
                    SugarCRM.get_entry_list_result SugarItemsResult = this.SugarHelper.GetEntryList(sugarModule, sugarSearchWhere, itemsToOutlook.Count, SugarModuleOrderBy, 0, false, SugarItemsFields);

                    InvokeConfigureProgressBar(SugarItemsResult.result_count, "Creating SugarCRM " + sugarModule + " in Outlook");
                    foreach (SugarCRM.entry_value entry in SugarItemsResult.entry_list)
                    {
                        // New Outlook items from meetings are recorded under the "Appointment" key
                        // with the call flag off.
                        this.CreateOutlookAppointment(entry);
                        j++;
                        InvokeUpdateProgressBar(j);
                    }
                }
                #endregion

                #region Updating existing Outlook Appointments with Sugar Info
                if (itemsToOutlookSugarID.Count > 0)
                {
                    int j = 0;
                    #region IN Clause
                    string strItemsToOutlookSugarID = string.Empty;
                    foreach (string item in itemsToOutlookSugarID)
                    {
                        strItemsToOutlookSugarID = strItemsToOutlookSugarID + "'" + MySqlEscape(item) + "',";
                    }
                    strItemsToOutlookSugarID = strItemsToOutlookSugarID.TrimEnd(',');
                    #endregion
                    
                    string sugarSearchWhere = sugarModuleTable + ".id IN (" + strItemsToOutlookSugarID + ")";
                    
                    SugarCRM.get_entry_list_result SugarItemsResult = this.SugarHelper.GetEntryList(sugarModule, sugarSearchWhere, 0, SugarModuleOrderBy, 0, false, SugarItemsFields);

                    InvokeConfigureProgressBar(SugarItemsResult.result_count, "Updating SugarCRM " + sugarModule + " in Outlook");
                    foreach (SugarCRM.entry_value entry in SugarItemsResult.entry_list)
                    {
                        // The calendar item is found through the store's "Appointment" mapping
                        // from the meeting's server ID.
                        this.UpdateOutlookAppointment(entry, (AppointmentItem)Globals.OSOP.Application.Session.GetItemFromID(syncData.GetOutlookID("Appointment", this.SugarHelper.GetValueByKey(entry, "id")), Type.Missing));
                        j++;
                        InvokeUpdateProgressBar(j);

                    }
                }
                #endregion

                #region Create Outlook Created Appointments
                if (itemsToSugar.Count > 0)
                {
                    int i = 0;
                    InvokeConfigureProgressBar(itemsToSugar.Count, "Creating Outlook " + sugarModule + " in SugarCRM");
                    foreach (string outlookItem in itemsToSugar)
                    {
                        AppointmentItem outlookAppointment = (AppointmentItem)Globals.OSOP.Application.Session.GetItemFromID(outlookItem, Type.Missing);
                        // New appointments go to the Meetings module, and their recipients and
                        // stored relationships are attached.
                        this.CreateSugarCRMAppointment(outlookAppointment);
                        i++;
                        InvokeUpdateProgressBar(i);
                        if (Marshal.IsComObject(outlookAppointment)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookAppointment);
                    }
                }
                #endregion

                #region Updating SugarCRM Records with Outlook info
                if (itemsToSugarOutlookID.Count > 0)
                {
                    int j = 0;
                    InvokeConfigureProgressBar(itemsToSugarOutlookID.Count, "Updating Outlook " + sugarModule + " in SugarCRM");
                    foreach (string outlookItem in itemsToSugarOutlookID)
                    {
                        AppointmentItem outlookAppointment = (AppointmentItem)Globals.OSOP.Application.Session.GetItemFromID(outlookItem, Type.Missing);
                        // Linked appointments that changed in Outlook overwrite their meeting
                        // records, including the stored relationships.
                        this.UpdateSugarCRMAppointment(outlookAppointment);

                        j++;
                        InvokeUpdateProgressBar(j);
                        if (Marshal.IsComObject(outlookAppointment)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookAppointment);
                    }
                }
                #endregion

                InvokeConfigureProgressBar(0, "Sync Complete");

                Settings.appointments_last_sync = DateTime.Now.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
                this.Settings.Save();

                if (itemsConflicted.Count > 0)
                {
                    SyncCompleteEventArgs syncCompleteArgs = new SyncCompleteEventArgs(sugarModule, itemsConflicted);
                    this.OnSyncComplete(syncCompleteArgs);
                }
                #endregion

                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Fatal sync error:" + ex.Message + ex.StackTrace, "FATAL");
                InvokeConfigureProgressBar(0, "Error");
                Globals.OSOP.ShowMessage("There was an error with the sync process, please see the log for more information", "Error", "error");
            }
        }

        /// <summary>
        /// Call version of the run over the same calendar folder, with no message class filter.
        /// Only items the store lists as calls are considered, under the "Call" key, and the
        /// last-sync time is kept in calls_last_sync. Server calls become Outlook calendar items
        /// through CreateOutlookAppointment and UpdateOutlookAppointment, and Outlook changes go
        /// back through UpdateSugarCRMCall for both creating and updating.
        /// </summary>
        public void SynchroniseCalls()
        {
            string sugarModule = "Calls";
            string sugarModuleTable = sugarModule.ToLower();

            List<string> itemsConflicted = new List<string>();
            List<string> itemsToOutlook = new List<string>();
            List<string> itemsToOutlookSugarID = new List<string>();
            List<string> itemsToSugar = new List<string>();
            List<string> itemsToSugarOutlookID = new List<string>();
            List<string> modifiedOutlookItems = new List<string>();

            SugarItems sugarItems;
            SyncDataManager syncData = new SyncDataManager();

            DateTime lastSyncDateTime = Convert.ToDateTime(Settings.calls_last_sync);

            // No Restrict here, so every item in the calendar folder is visited and filtered by
            // the call test below.
            Items outlookFolderItems = this.appointmentsFolder.Items;
            
            try
            {
                #region Find all Outlook items that have been modified since the last sync
                foreach (AppointmentItem outlookItem in outlookFolderItems)
                {
                    // The call test comes first, so plain appointments in the folder are passed
                    // over without a modified check.
                    if (syncData.IsCall(outlookItem.EntryID) == true)
                    {
                        // Called with isCall true, so the last-sync date and mark are read under
                        // the "Call" key.
                        if (this.IsAppointmentModified(outlookItem, true))
                        {
                            modifiedOutlookItems.Add(outlookItem.EntryID);

                            // An unlinked call is matched to a server call with equal subject and
                            // body before it is treated as new.
                            if (syncData.GetSugarID("Call", outlookItem.EntryID) == string.Empty)
                            {
                                string sugarSearchOrder = sugarModuleTable + ".date_modified DESC";
                            
                                string[] sugarSearchFields = new string[1]; 

                                // Same escaping and quoting as the other name matches; a null
                                // subject or body becomes empty quotes.
                                string sugarSearchWhere = sugarModuleTable + ".name = '" + MySqlEscape(outlookItem.Subject) + "' AND " + sugarModuleTable + ".description = '" + MySqlEscape(outlookItem.Body) + "'";
                            
                                sugarSearchFields[0] = "id";

                                SugarCRM.get_entry_list_result result = this.SugarHelper.GetEntryList(sugarModule, sugarSearchWhere, 0, sugarSearchOrder, 0, false, sugarSearchFields);

                                if (result.result_count > 0)
                                {
                                    foreach (SugarCRM.entry_value entry in result.entry_list)
                                    {
                                        syncData.SetSugarID("Call", outlookItem.EntryID, this.SugarHelper.GetValueByKey(entry, "id"));
                                        itemsToSugarOutlookID.Add(outlookItem.EntryID);
                                        break;
                                    }
                                }
                                else
                                {
                                    itemsToSugar.Add(outlookItem.EntryID);
                                }
                            }
                            else
                            {
                                itemsToSugarOutlookID.Add(outlookItem.EntryID);
                            }
                        }
                        // Release and collection happen inside the call branch, once per call
                        // item.
                        if (Marshal.IsComObject(outlookItem)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookItem);
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                    }
                }
                Globals.OSOP.Log("Number of Appointments Modified in Outlook:" + modifiedOutlookItems.Count.ToString(), "DEBUG");
                #endregion

                #region Find all Sugar items that have been modified since the last sync
                this.GetSugarFields(sugarModule);

                sugarItems = this.GetSugarMarkedRecords(sugarModule, lastSyncDateTime.ToString("yyyy-MM-dd HH:mm:ss"));

                foreach (Item item in sugarItems.Items)
                {
                    string strValue = item.name_value_list.name_values[1].Value;

                    DateTime dt = DateTime.Parse(strValue);

                    if (dt > this.GetUTCDateTime(DateTime.Parse(Settings.calls_last_sync)))
                    {
                        // The Outlook item linked to this server call under the "Call" key, used
                        // for the conflict test.
                        string OutlookID = syncData.GetOutlookID("Call", item.Id);

                        #region Check for conflicts
                        if (modifiedOutlookItems.Contains(OutlookID))
                        {

                            Globals.OSOP.Log("Adding conflict because appointment has been modified in both systems after the last sync date:" + this.GetUTCDateTime(DateTime.Parse(Settings.appointments_last_sync)), "DEBUG");
                            itemsConflicted.Add(item.Id);
                            itemsToOutlook.Remove(item.Id);
                            itemsToSugar.Remove(OutlookID);
                            itemsToOutlookSugarID.Remove(item.Id);
                            itemsToSugarOutlookID.Remove(OutlookID);

                        }
                        #endregion
                        else
                        {
                            #region New or Update Check
                            // Figure out if these sugar items are new or updates
                            Boolean match = false;
                            // Scans every item in the folder for each changed server call to find
                            // the item linked to it under "Call".
                            foreach (AppointmentItem Appointment in outlookFolderItems)
                            {
                                string strCallSugarID = syncData.GetSugarID("Call", Appointment.EntryID);
                                if (item.Id == strCallSugarID)
                                {
                                    match = true;
                                    if (syncData.IsMarked("Call", Appointment.EntryID))
                                    {
                                        itemsToOutlookSugarID.Add(strCallSugarID);
                                    }
                                }
                                if (Marshal.IsComObject(Appointment)) System.Runtime.InteropServices.Marshal.ReleaseComObject(Appointment);
                                GC.WaitForPendingFinalizers();
                                GC.Collect();
                                GC.WaitForPendingFinalizers();
                                GC.Collect();
                            }

                            if (!match)
                            {
                                itemsToOutlook.Add(item.Id);
                            }
                            #endregion
                        }
                    }
                }
                #endregion

                #region Create, Update, Delete Items
                //Figure out how many items we need to process
                string[] SugarItemsFields = this.GetSugarFields(sugarModule);
                string SugarModuleOrderBy = sugarModuleTable + ".date_modified DESC";

                Globals.OSOP.Log("Number of items to create in Outlook: " + itemsToOutlook.Count, "DEBUG");
                Globals.OSOP.Log("Number of items to update in Outlook: " + itemsToOutlookSugarID.Count, "DEBUG");
                Globals.OSOP.Log("Number of items to create in SugarCRM: " + itemsToSugar.Count, "DEBUG");
                Globals.OSOP.Log("Number of items to update in SugarCRM: " + itemsToSugarOutlookID.Count, "DEBUG");

                #region Creating SugarCRM Records in Outlook
                if (itemsToOutlook.Count > 0)
                {
                    int j = 0;

                    #region IN Clause
                    string strItemsToOutlook = string.Empty;
                    foreach (string item in itemsToOutlook)
                    {
                        strItemsToOutlook = strItemsToOutlook + "'" + MySqlEscape(item) + "',";
                    }
                    strItemsToOutlook = strItemsToOutlook.TrimEnd(',');
                    #endregion

                    string sugarSearchWhere = sugarModuleTable + ".id IN (" + strItemsToOutlook + ")";

                    SugarCRM.get_entry_list_result SugarItemsResult = this.SugarHelper.GetEntryList(sugarModule, sugarSearchWhere, itemsToOutlook.Count, SugarModuleOrderBy, 0, false, SugarItemsFields);

                    InvokeConfigureProgressBar(SugarItemsResult.result_count, "Creating SugarCRM " + sugarModule + " in Outlook");
                    foreach (SugarCRM.entry_value entry in SugarItemsResult.entry_list)
                    {
                        // When the entry's module name is Calls, CreateOutlookAppointment records
                        // the new item under the "Call" key with the call flag set, so later
                        // appointment runs skip it.
                        this.CreateOutlookAppointment(entry);
                        j++;
                        InvokeUpdateProgressBar(j);
                    }
                }
                #endregion

                #region Updating existing Outlook Calls with Sugar Info
                if (itemsToOutlookSugarID.Count > 0)
                {
                    int j = 0;
                    #region IN Clause
                    string strItemsToOutlookSugarID = string.Empty;
                    foreach (string item in itemsToOutlookSugarID)
                    {
                        strItemsToOutlookSugarID = strItemsToOutlookSugarID + "'" + MySqlEscape(item) + "',";

                    }
                    strItemsToOutlookSugarID = strItemsToOutlookSugarID.TrimEnd(',');
                    #endregion

                    string sugarSearchWhere = sugarModuleTable + ".id IN (" + strItemsToOutlookSugarID + ")";
                    
                    SugarCRM.get_entry_list_result SugarItemsResult = this.SugarHelper.GetEntryList(sugarModule, sugarSearchWhere, 0, SugarModuleOrderBy, 0, false, SugarItemsFields);

                    InvokeConfigureProgressBar(SugarItemsResult.result_count, "Updating SugarCRM " + sugarModule + " in Outlook");
                    foreach (SugarCRM.entry_value entry in SugarItemsResult.entry_list)
                    {
                        // Calls are looked up under the "Call" key, which the sync store keeps as
                        // "Appointment", the key UpdateOutlookAppointment records the item under.
                        this.UpdateOutlookAppointment(entry, (AppointmentItem)Globals.OSOP.Application.Session.GetItemFromID(syncData.GetOutlookID("Call", this.SugarHelper.GetValueByKey(entry, "id")), Type.Missing));
                        j++;
                        InvokeUpdateProgressBar(j);

                    }
                }
                #endregion

                #region Create Outlook Created Appointments
                if (itemsToSugar.Count > 0)
                {
                    int i = 0;
                    InvokeConfigureProgressBar(itemsToSugar.Count, "Creating Outlook " + sugarModule + " in SugarCRM");
                    foreach (string outlookItem in itemsToSugar)
                    {
                        AppointmentItem outlookAppointment = (AppointmentItem)Globals.OSOP.Application.Session.GetItemFromID(outlookItem, Type.Missing);
                        // With no server ID stored yet, the call is sent without one and created.
                        this.UpdateSugarCRMCall(outlookAppointment);
                        i++;
                        InvokeUpdateProgressBar(i);
                        if (Marshal.IsComObject(outlookAppointment)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookAppointment);
                    }
                }
                #endregion

                #region Updating SugarCRM Records with Outlook info
                if (itemsToSugarOutlookID.Count > 0)
                {
                    int j = 0;
                    InvokeConfigureProgressBar(itemsToSugarOutlookID.Count, "Updating Outlook " + sugarModule + " in SugarCRM");
                    foreach (string outlookItem in itemsToSugarOutlookID)
                    {
                        AppointmentItem outlookAppointment = (AppointmentItem)Globals.OSOP.Application.Session.GetItemFromID(outlookItem, Type.Missing);
                        // Changed calls with a stored server ID are sent as updates to that
                        // record.
                        this.UpdateSugarCRMCall(outlookAppointment);

                        j++;
                        InvokeUpdateProgressBar(j);
                        if (Marshal.IsComObject(outlookAppointment)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookAppointment);
                    }
                }
                #endregion

                InvokeConfigureProgressBar(0, "Sync Complete");

                // The call setting moves forward only after a run with no escaping exception.
                Settings.calls_last_sync = DateTime.Now.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
                this.Settings.Save();

                if (itemsConflicted.Count > 0)
                {
                    SyncCompleteEventArgs syncCompleteArgs = new SyncCompleteEventArgs(sugarModule, itemsConflicted);
                    this.OnSyncComplete(syncCompleteArgs);
                }
                #endregion

                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Fatal sync error:" + ex.Message + ex.StackTrace, "FATAL");
                InvokeConfigureProgressBar(0, "Error");
                Globals.OSOP.ShowMessage("There was an error with the sync process, please see the log for more information", "Error", "error");

            }
        }

        /// <summary>
        /// Sends the appointment to the meeting record linked under the "Appointment" key, with UTC
        /// start and end and the duration split into hours and minutes. It records the link, then
        /// re-sends every relationship the store holds for the item. Each stored entry has the
        /// related record's ID as key and its module name as value.
        /// </summary>
        public void UpdateSugarCRMAppointment(AppointmentItem Appointment)
        {
            SugarCRM.set_entry_result result = new SugarCRM.set_entry_result();
            SugarCRM.name_value[] NewEntry = new SugarCRM.name_value[8];

            Globals.OSOP.Log("Updating appointment in SugarCRM: " + Appointment.Subject, "INFO");
            
            DateTime startDate = new DateTime();
            DateTime endDate = new DateTime();
            startDate = this.GetUTCDateTime(Appointment.Start);
            endDate = this.GetUTCDateTime(Appointment.End);
            // Duration is in minutes. With 90 minutes, durationHours is 1 and durationMinutes is 30.
            int durationHours = Appointment.Duration / 60;
            // The remainder gives the minutes left over after the whole hours.
            int durationMinutes = Appointment.Duration % 60;
            string formatedStart = string.Format("{0:yyyy-MM-dd HH:mm:ss}", startDate);
            string formatedEnd = string.Format("{0:yyyy-MM-dd HH:mm:ss}", endDate);

            // The id comes from the shared store, which the scan in SynchroniseAppointments may
            // have just set from a subject and body match.
            NewEntry[0] = this.SugarHelper.SetNameValuePair("id", syncDataManager.GetSugarID("Appointment", Appointment.EntryID));
            NewEntry[1] = this.SugarHelper.SetNameValuePair("description", Appointment.Body);
            NewEntry[2] = this.SugarHelper.SetNameValuePair("name", Appointment.Subject);
            NewEntry[3] = this.SugarHelper.SetNameValuePair("location", Appointment.Location);
            NewEntry[4] = this.SugarHelper.SetNameValuePair("date_start", formatedStart);
            NewEntry[5] = this.SugarHelper.SetNameValuePair("date_end", formatedEnd);
            NewEntry[6] = this.SugarHelper.SetNameValuePair("duration_minutes", durationMinutes.ToString());
            NewEntry[7] = this.SugarHelper.SetNameValuePair("duration_hours", durationHours.ToString());

            result = this.SugarHelper.SetEntry("Meetings", NewEntry);
            // The link is recorded before the relationships are sent, so a failure while relating
            // still leaves the meeting linked.
            syncDataManager.AddSyncItem("Appointment", Appointment.EntryID, result.id, 1, DateTime.Now.AddMinutes(0).ToString(), 0);

            // The relationships are keyed by the Outlook entry ID, so they follow the item whether
            // it is created or updated.
            Hashtable ht = syncDataManager.GetAppointmentRelationships(Appointment.EntryID);

            // Each relationship puts the meeting on the first side and the stored record on the
            // second, using the ID the server returned for the meeting.
            foreach (DictionaryEntry de in ht)
            {
                SugarCRM.set_relationship_value relationship_value = new SugarCRM.set_relationship_value();
                relationship_value.module1 = "Meetings";
                relationship_value.module1_id = result.id;
                relationship_value.module2 = de.Value.ToString();
                relationship_value.module2_id = de.Key.ToString();

                this.SugarHelper.SetRelationship(relationship_value);
            }
        }

        /// <summary>
        /// Creates a Meetings record assigned to the logged-in user and links it. When the item has
        /// recipients and the server returned an ID other than "-1", the matching people are
        /// related to it. Stored relationships are then attached the same way as in
        /// UpdateSugarCRMAppointment.
        /// </summary>
        public string CreateSugarCRMAppointment(AppointmentItem Appointment)
        {
            Globals.OSOP.Log("Creating appointment in SugarCRM: " + Appointment.Subject, "INFO");
            
            SugarCRM.set_entry_result result = new SugarCRM.set_entry_result();
            SugarCRM.name_value[] NewEntry = new SugarCRM.name_value[8];

            DateTime startDate = new DateTime();
            DateTime endDate = new DateTime();
            startDate = this.GetUTCDateTime(Appointment.Start);
            endDate = this.GetUTCDateTime(Appointment.End);

            string formatedStart = string.Format("{0:yyyy-MM-dd HH:mm:ss}", startDate);
            string formatedEnd = string.Format("{0:yyyy-MM-dd HH:mm:ss}", endDate);
            Globals.OSOP.Log("Start date string = " + formatedStart + " End date string = " + formatedEnd, "DEBUG");
            int durationHours = Appointment.Duration / 60;
            int durationMinutes = Appointment.Duration % 60;
            
            NewEntry[0] = this.SugarHelper.SetNameValuePair("name", Appointment.Subject);
            NewEntry[1] = this.SugarHelper.SetNameValuePair("description", Appointment.Body);
            NewEntry[2] = this.SugarHelper.SetNameValuePair("location", Appointment.Location);
            NewEntry[3] = this.SugarHelper.SetNameValuePair("date_start", formatedStart);
            NewEntry[4] = this.SugarHelper.SetNameValuePair("date_end", formatedEnd);
            NewEntry[5] = this.SugarHelper.SetNameValuePair("duration_minutes", durationMinutes.ToString());
            NewEntry[6] = this.SugarHelper.SetNameValuePair("duration_hours", durationHours.ToString());
            // Assigning the meeting to the current user makes it appear among that user's records
            // on the server.
            NewEntry[7] = this.SugarHelper.SetNameValuePair("assigned_user_id", this.SugarHelper.GetUserId());

            result = this.SugarHelper.SetEntry("Meetings", NewEntry);

            syncDataManager.AddSyncItem("Appointment", Appointment.EntryID, result.id, 1, DateTime.Now.AddMinutes(0).ToString(), 0);
            // An ID of "-1" is treated as a failed create, and no attendees are related in that
            // case.
            if (Appointment.Recipients.Count > 0 && result.id != "-1")
            {
                this.CreateSugarCRMAttendees(Appointment, result.id);
            }

            // The stored relationships are attached even when the ID is "-1", because this step is
            // not guarded by the check above.
            Hashtable ht = syncDataManager.GetAppointmentRelationships(Appointment.EntryID);

            foreach (DictionaryEntry de in ht)
            {
                SugarCRM.set_relationship_value relationship_value = new SugarCRM.set_relationship_value();
                relationship_value.module1 = "Meetings";
                relationship_value.module1_id = result.id;
                relationship_value.module2 = de.Value.ToString();
                relationship_value.module2_id = de.Key.ToString();

                this.SugarHelper.SetRelationship(relationship_value);
            }
            
            return result.id;
        }

        /// <summary>
        /// Used both to create and to update calls. The result is recorded under "Call" with the
        /// call flag set, so appointment runs keep skipping this item.
        /// </summary>
        public void UpdateSugarCRMCall(AppointmentItem Appointment)
        {
            SugarCRM.set_entry_result result = new SugarCRM.set_entry_result();
            // There are six fields: the start, and the duration split into hours and minutes, under
            // the names the Calls fields are read back with.
            SugarCRM.name_value[] NewEntry = new SugarCRM.name_value[6];

            Globals.OSOP.Log("Updating appointment in SugarCRM: " + Appointment.Subject, "INFO");

            DateTime startDate = this.GetUTCDateTime(Appointment.Start);
            string formatedStart = string.Format("{0:yyyy-MM-dd HH:mm:ss}", startDate);

            // Read from the shared store under "Call", the key SynchroniseCalls links matched
            // calls under.
            NewEntry[0] = this.SugarHelper.SetNameValuePair("id", syncDataManager.GetSugarID("Call", Appointment.EntryID));

            NewEntry[1] = this.SugarHelper.SetNameValuePair("description", Appointment.Body);
            NewEntry[2] = this.SugarHelper.SetNameValuePair("name", Appointment.Subject);
            NewEntry[3] = this.SugarHelper.SetNameValuePair("date_start", formatedStart);
            NewEntry[4] = this.SugarHelper.SetNameValuePair("duration_minutes", (Appointment.Duration % 60).ToString());
            NewEntry[5] = this.SugarHelper.SetNameValuePair("duration_hours", (Appointment.Duration / 60).ToString());

            result = this.SugarHelper.SetEntry("Calls", NewEntry);
            // The final 1 marks the item as a call in the store, which is what IsCall checks in
            // both runs.
            syncDataManager.AddSyncItem("Call", Appointment.EntryID, result.id, 1, DateTime.Now.AddMinutes(0).ToString(), 1);
        }

        /// <summary>
        /// Copies a server meeting or call onto an existing calendar item, saves it and records the
        /// link under "Appointment", with the call flag set when the entry came from Calls. Only
        /// meetings get an end time, computed from the start plus the duration: a 09:00 start with
        /// 1 hour and 30 minutes gives 10:30. A duration value that Convert cannot read throws, so
        /// the item is left unsaved and the error is logged.
        /// </summary>
        public void UpdateOutlookAppointment(SugarCRM.entry_value sugarEntry, AppointmentItem Appointment)
        {
            try
            {
                Globals.OSOP.Log("Updating appointment in Outlook: " + Appointment.Subject, "INFO");
                Appointment.Subject = this.SugarHelper.GetValueByKey(sugarEntry, "name");
                Appointment.Body = this.SugarHelper.GetValueByKey(sugarEntry, "description");

                // The ID is read before any change, and the same ID is used for the link after the
                // save.
                string sugarID = this.SugarHelper.GetValueByKey(sugarEntry, "id");

                // The server start time is UTC and is shown as local time.
                Appointment.Start = this.GetCorrectDate(this.SugarHelper.GetValueByKey(sugarEntry, "date_start"));

                // Calls keep whatever end Outlook has; only meetings have their end rebuilt from
                // the duration.
                if (sugarEntry.module_name != "Calls")
                {
                    DateTime dtStart = this.GetCorrectDate(this.SugarHelper.GetValueByKey(sugarEntry, "date_start"));
                    DateTime dtEnd = default(DateTime);
                    // Minutes are added first and hours second; both come from the server as text
                    // and are converted to numbers.
                    dtEnd = dtStart.AddMinutes(Convert.ToDouble(this.SugarHelper.GetValueByKey(sugarEntry, "duration_minutes")));
                    dtEnd = dtEnd.AddHours(Convert.ToDouble(this.SugarHelper.GetValueByKey(sugarEntry, "duration_hours")));
                    Appointment.End = dtEnd;
                }

                // Every synced item is turned into a meeting, calls included.
                Appointment.MeetingStatus = OlMeetingStatus.olMeeting;
                Appointment.Location = this.SugarHelper.GetValueByKey(sugarEntry, "location");

                // Saving before the link is recorded keeps the stored sync time after the item's
                // new modification time.
                this.saveOutlookAppointment(Appointment);

                int isCall = 0;
                if (sugarEntry.module_name == "Calls")
                {
                    isCall = 1;
                }
                // The call flag decides whether later appointment runs leave this item to the call
                // run.
                syncDataManager.AddSyncItem("Appointment", Appointment.EntryID, sugarID, 1, DateTime.Now.ToString(), isCall);
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Failed to update outlook appointment:  " + sugarEntry.id + Appointment.EntryID + " Error:" + ex.Message, "FATAL");
            }
        }

        /// <summary>
        /// Adds a calendar item from a server meeting or call, tagged with the category. Meetings
        /// get attendees from the server when get_appointment_attendees is on, and non-calls get an
        /// end time from the duration when that end lands after the start. The item is saved,
        /// linked under "Appointment" or, for calls, under "Call" with the call flag, and released.
        /// Failures are logged and leave the item without a link.
        /// </summary>
        public void CreateOutlookAppointment(SugarCRM.entry_value sugarEntry)
        {
            // Get item infomation and update this new appointment
            string sugarID = this.SugarHelper.GetValueByKey(sugarEntry, "id");
            string appointmentSubject = this.SugarHelper.GetValueByKey(sugarEntry, "name");
            string appointmentBody = this.SugarHelper.GetValueByKey(sugarEntry, "description");
            string appointmentStatus = this.SugarHelper.GetValueByKey(sugarEntry, "status");
            string appointmentStart = this.SugarHelper.GetValueByKey(sugarEntry, "date_start");
            string appointmentEnd = this.SugarHelper.GetValueByKey(sugarEntry, "date_end");
            string appointmentLocation = this.SugarHelper.GetValueByKey(sugarEntry, "location");
            string appointmentDurationHours = this.SugarHelper.GetValueByKey(sugarEntry, "duration_hours");
            string appointmentDurationMinutes = this.SugarHelper.GetValueByKey(sugarEntry, "duration_minutes");
            // Starts as the appointment key and is switched to "Call" after the save when the
            // entry came from Calls.
            string syncType = "Appointment";

            try
            {
                // create a new appointment in Outlook
                Microsoft.Office.Interop.Outlook.AppointmentItem createAppointment = (Microsoft.Office.Interop.Outlook.AppointmentItem)this.appointmentsFolder.Items.Add(OlItemType.olAppointmentItem);
                createAppointment.Subject = appointmentSubject;
                createAppointment.Body = appointmentBody;
                createAppointment.Categories = createAppointment.Categories + "," + Globals.OSOP.CATEGORY;
                createAppointment.Start = this.GetCorrectDate(appointmentStart);

                // Attendees are added only for meetings and only when the setting is on; calls
                // never get recipients here.
                if (sugarEntry.module_name == "Meetings" && Settings.get_appointment_attendees) 
                {
                    createAppointment.MeetingStatus = OlMeetingStatus.olMeeting;

                    // Each returned name is added as a recipient by name, leaving Outlook to
                    // resolve it.
                    List<string> attendees = this.GetSugarCRMAttendees(sugarEntry.module_name, sugarID);
                    foreach (string attendee in attendees)
                    {
                        createAppointment.Recipients.Add(attendee);
                    }
                }

                DateTime appointmentStartTime;
                DateTime appointmentEndTime;
                if (sugarEntry.module_name != "Calls")
                {
                    // The end is built from minutes first, then hours. When the minutes are empty,
                    // the end starts from the default date, so adding hours alone stays before the
                    // start and End is left as Outlook set it. With minutes "30", hours "1" and a
                    // 09:00 start, the end is 10:30.
                    appointmentStartTime = createAppointment.Start;
                    appointmentEndTime = default(DateTime);
                    if (appointmentDurationMinutes != string.Empty)
                    {
                        appointmentEndTime = appointmentStartTime.AddMinutes(Convert.ToDouble(appointmentDurationMinutes));
                    }
                    if (appointmentDurationHours != string.Empty)
                    {
                        appointmentEndTime = appointmentEndTime.AddHours(Convert.ToDouble(appointmentDurationHours));
                    }
                    if (appointmentEndTime > appointmentStartTime)
                    {
                        createAppointment.End = appointmentEndTime;
                    }
                }

                // Set again for every item, so calls also become meetings, as in the update path.
                createAppointment.MeetingStatus = OlMeetingStatus.olMeeting;
                createAppointment.Location = appointmentLocation;

                try
                {
                    // The duration in minutes is minutes plus hours times 60, so "30" and "1" give
                    // 90. An empty or non-numeric value throws, and the duration is left as it
                    // was.
                    createAppointment.Duration = Convert.ToInt32(this.SugarHelper.GetValueByKey(sugarEntry, "duration_minutes")) + (Convert.ToInt32(this.SugarHelper.GetValueByKey(sugarEntry, "duration_hours")) * 60);
                }
                catch (Exception ex)
                {
                    Globals.OSOP.Log("Error setting appointment duration:" + ex.Message, "DEBUG");
                }

                Globals.OSOP.Log("Creating Appointment in Outlook: " + createAppointment.Subject, "INFO");

                this.saveOutlookAppointment(createAppointment);

                // The call flag and key are chosen after the save, from the server entry's module
                // name.
                int isCall = 0;
                if (sugarEntry.module_name == "Calls")
                {
                    isCall = 1;
                    syncType = "Call";
                }
                syncDataManager.AddSyncItem(syncType, createAppointment.EntryID, sugarID, 1, DateTime.Now.ToString(), isCall);

                if (Marshal.IsComObject(createAppointment)) System.Runtime.InteropServices.Marshal.ReleaseComObject(createAppointment);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Failed to create outlook appointment:  " + sugarEntry.id + " Error:" + ex.Message, "FATAL");
            }
        }

        /// <summary>
        /// Asks the server for a record's attendee list, decodes it through EncryptionHelper and
        /// parses it as XML with no resolver, so no external resources are fetched. Under the first
        /// "attendees" element, each child's second and third child nodes are joined with a space
        /// into one name. Any failure is logged and the names gathered so far are returned, which
        /// may be none.
        /// </summary>
        public List<string> GetSugarCRMAttendees(string module, string id)
        {
            List<string> results = new List<string>();

            SugarCRM.get_sync_result_encoded attendeeList = this.SugarHelper.GetAttendeeList(module, id);
            string encodedAttendees = attendeeList.result;
            XmlDocument attendeesXml = new XmlDocument();
            // A null resolver stops the parser from following external references in the document.
            attendeesXml.XmlResolver = null;

            try
            {
                attendeesXml.LoadXml(EncryptionHelper.DescryptBase64(encodedAttendees));
                XmlNodeList attendeeNodes = attendeesXml.GetElementsByTagName("attendees");

                // Only the first "attendees" element is read; if there is none, the index throws
                // into the catch and an empty list comes back.
                foreach (XmlNode attendeeNode in attendeeNodes[0].ChildNodes)
                {
                    // A child with fewer than three child nodes throws, which ends the loop and
                    // keeps only the earlier names.
                    string attendeeName = attendeeNode.ChildNodes[1].InnerText + " " + attendeeNode.ChildNodes[2].InnerText;
                    results.Add(attendeeName);
                }
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Error getting invitees: " + ex.Message, "DEBUG");
            }

            return results;
        }

        /// <summary>
        /// For each recipient, gets the address through GetEmailAddressForExchangeServer and
        /// searches Contacts, Leads and Users for it, relating every hit to the meeting. A failure
        /// on one recipient stops the remaining ones; it is logged and not passed on.
        /// </summary>
        public void CreateSugarCRMAttendees(AppointmentItem appointment, string SugarID)
        {
            try
            {
                // The three modules searched for people matching a recipient's address.
                string[] modulesToSearch = new string[] { "Contacts", "Leads", "Users" };

                foreach (Recipient re in appointment.Recipients)
                {
                    // The address entry's display name is turned into an address by the add-in
                    // before the search.
                    SugarCRM.get_entry_list_result result = this.SugarHelper.SearchModules(Globals.OSOP.GetEmailAddressForExchangeServer(re.AddressEntry.Name), modulesToSearch);

                    if (result.entry_list != null)
                    {
                        if (result.result_count > 0)
                        {
                            // Every hit is related, so an address found in several modules links
                            // all of those records to the meeting.
                            foreach (SugarCRM.entry_value item in result.entry_list)
                            {
                                SugarCRM.set_relationship_value relationship_value = new SugarCRM.set_relationship_value();
                                relationship_value.module1 = item.module_name;
                                relationship_value.module1_id = item.id;
                                relationship_value.module2 = "Meetings";
                                relationship_value.module2_id = SugarID;
                                
                                this.SugarHelper.SetRelationship(relationship_value);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Error creating attendees in SugarCRM: " + ex.Message, "FATAL");
            }
        }

        public void saveOutlookAppointment(AppointmentItem outlookAppointment)
        {
            try
            {
                outlookAppointment.Save();
            }
            catch (Exception ex)
            {

                string exMessage = string.Format("APPOINTMENT SAVE EXCEPTION: Exception: {0} \n\nStack: {1}", ex.Message, ex.StackTrace);
                Globals.OSOP.Log(exMessage, "DEBUG");
                if (Marshal.IsComObject(outlookAppointment)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookAppointment);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
        #endregion Appointment Sync Methods

        #region Sugar CRM Methods
        /// <summary>
        /// Gets the module's records that are related to the current user through the module's
        /// "_users" relationship, for example "tasks_users", and changed between the last sync and
        /// now, both sent as UTC text. The encoded reply is decoded and turned into items. For
        /// tasks, or when get_assigned_records is on, the user's assigned records are appended. On
        /// error it logs and returns null, and the caller's loop over the items then throws into
        /// its catch.
        /// </summary>
        public SugarItems GetSugarMarkedRecords(string module, string LastSyncDate)
        {
            try
            {
                string userID = this.SugarHelper.GetUserId();
                string query = string.Empty;
                // A single placeholder select field; the items built from the reply are read only
                // for their ID and modification time.
                string[] select_fields = new string[1] { "1" };

                // The last sync comes in as local time text and is converted to UTC before it is
                // sent.
                DateTime dt = this.GetUTCDateTime(Convert.ToDateTime(LastSyncDate));
                LastSyncDate = dt.ToString("yyyy-MM-dd HH:mm:ss");
                string[] sort_fields = new string[2];

                sort_fields[0] = "id";
                sort_fields[1] = "date_modified";

                SugarItems allSugarItems = new SugarItems();

                // The upper bound is the current time in UTC, so records changed while this run is
                // going on may be caught again by the next run.
                SugarCRM.get_entry_list_result_encoded returnData = this.SugarHelper.SyncGetRelationships("Users", module, LastSyncDate, this.GetUTCDateTime(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss"), sort_fields, select_fields, module.ToLower() + "_users", query, 0, this.SugarHelper.GetUserId());

                Globals.OSOP.Log("There are " + returnData.result_count.ToString() + "  " + module + " marked for sync in SugarCRM", "DEBUG");

                //convert the massive ammount of text back to our nice sugar records
                string entryList = EncryptionHelper.DescryptBase64(returnData.entry_list);
                SugarItems sugarItems = SyncHelper.GetSugarItems(entryList);
                allSugarItems.AppendItems(sugarItems.Items);
                // The whole decoded reply is written to the trace output.
                Trace.WriteLine(entryList);

                //loop through all our items checking to see if they are assigned to the current user.
                if (module == "Tasks" || Settings.get_assigned_records)
                {
                    // A null result from GetAssignedRecords would throw in this loop and send this
                    // method to its catch, so it would return null.
                    Item[] myItems = this.GetAssignedRecords(module);
                    foreach (Item item in myItems)
                    {
                        allSugarItems.AddItem(item);
                    }
                }

                return allSugarItems;
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Error getting list of marked " + module + " " + ex.Message, "DEBUG");
                return null;
            }
        }

        /// <summary>
        /// Fetches the module's undeleted records assigned to the logged-in user and rebuilds each
        /// one as an Item that holds only id at index 0 and date_modified at index 1, the index the
        /// Synchronise methods read the modification time from. Errors are logged and give null.
        /// </summary>
        public Item[] GetAssignedRecords(string module)
        {
            try
            {
                string[] return_fields = GetSugarFields(module);
                // The user ID is escaped and quoted, and records flagged as deleted are left out.
                string query = module.ToLower() + ".assigned_user_id = '" + MySqlEscape(this.SugarHelper.GetUserId()) + "' AND " + module.ToLower() + ".deleted <> 1";

                SugarCRM.get_entry_list_result assignedItems = this.SugarHelper.GetEntryList(module, query, 0, "date_modified", 0, false, return_fields);
                Globals.OSOP.Log("There are " + assignedItems.result_count.ToString() + "  " + module + " assigned to the current user SugarCRM", "DEBUG");

                // Sized from the reported count; entries are written in the order they are
                // returned.
                Item[] items = new Item[assignedItems.result_count];

                int index = 0;
                Item item;
                ArrayList list;
                foreach (SugarCRM.entry_value entry in assignedItems.entry_list)
                {
                    item = new Item();
                    item.Id = entry.id;

                    list = new ArrayList();
                    list.Add(new sugar_name_value("id", this.SugarHelper.GetValueByKey(entry, "id")));
                    list.Add(new sugar_name_value("date_modified", this.SugarHelper.GetValueByKey(entry, "date_modified")));

                    item.name_value_list = new sugar_name_value_list();
                    item.name_value_list.SetNameValueList(list);

                    items[index] = item;
                    index = index + 1;
                }

                return items;
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Error getting list of assigned " + module + " " + ex.Message, "DEBUG");
                return null;
            }
        }
        #endregion Sugar CRM Methods

        /// <summary>
        /// Lists the server fields requested for each module: 20 for Contacts, 8 for Tasks, 9 for
        /// Meetings and 8 for Calls.
        /// </summary>
        public string[] GetSugarFields(string module)
        {
            // Any module name not covered below gets back this array of 14 null entries.
            string[] results = new string[14];
            switch (module)
            {
                case "Contacts":

                    results = new string[20];
                    results[0] = "id";
                    results[1] = "first_name";
                    results[2] = "last_name";
                    results[3] = "email1";
                    results[4] = "phone_work";
                    results[5] = "phone_home";
                    results[6] = "title";
                    results[7] = "department";
                    results[8] = "primary_address_city";
                    results[9] = "primary_address_country";
                    results[10] = "primary_address_postalcode";
                    results[11] = "primary_address_state";
                    results[12] = "primary_address_street";
                    results[13] = "description";
                    results[14] = "user_sync";
                    results[15] = "date_modified";
                    results[16] = "account_name";
                    results[17] = "phone_mobile";
                    results[18] = "phone_fax";
                    results[19] = "salutation";
                    break;

                case "Tasks":

                    results = new string[8];
                    results[0] = "id";
                    results[1] = "name";
                    results[2] = "description";
                    results[3] = "date_due";
                    results[4] = "status";
                    results[5] = "date_modified";
                    results[6] = "date_start";
                    results[7] = "priority";
                    break;

                case "Meetings":

                    results = new string[9];
                    results[0] = "id";
                    results[1] = "name";
                    results[2] = "description";
                    results[3] = "date_start";
                    results[4] = "date_end";
                    results[5] = "location";
                    results[6] = "date_modified";
                    results[7] = "duration_minutes";
                    results[8] = "duration_hours";
                    break;

                case "Calls":

                    results = new string[8];
                    results[0] = "id";
                    results[1] = "name";
                    results[2] = "description";
                    results[3] = "date_start";
                    results[4] = "date_end";
                    results[5] = "date_modified";
                    results[6] = "duration_minutes";
                    results[7] = "duration_hours";
                    break;

            }

            return results;
        }

        /// <summary>
        /// Reports whether the given time falls in daylight saving time in the machine's current
        /// time zone.
        /// </summary>
        public bool inDST(DateTime date)
        {
            TimeZone currentTimeZone = TimeZone.CurrentTimeZone;
            bool daylight = currentTimeZone.IsDaylightSavingTime(date);
            
            return daylight;
        }

        /// <summary>
        /// The text is the server's UTC time, returned as local time. If that fails, the value goes
        /// through Convert. Empty text gives a fixed 1970 date.
        /// </summary>
        public DateTime GetCorrectDate(string datetime)
        {
            try
            {
                // The parsed text is paired with the local zone, and its LocalTime is what the
                // calendar or task item receives.
                DateTimeWithZone dateWithZone = new DateTimeWithZone(DateTime.Parse(datetime), TimeZoneInfo.Local);
                Globals.OSOP.Log("Attempting to convert date to local time, result:" + dateWithZone.LocalTime.ToString(), "DEBUG");
                return dateWithZone.LocalTime;
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Error getting corrected date " + ex.Message, "DEBUG");
                if (datetime != string.Empty)
                {
                    // The fallback parses the same text; ToLocalTime takes a value of unspecified
                    // kind as UTC and shifts it into local time.
                    return Convert.ToDateTime(datetime).ToLocalTime();
                }
                else
                {
                    return Convert.ToDateTime("01/01/1970 01:01:00");
                }
            }  
        }

        /// <summary>
        /// ToUniversalTime treats a value of unspecified kind, such as one parsed from the
        /// settings, as local time. On a machine two hours ahead of UTC, 12:00 becomes 10:00. A
        /// value already in UTC comes back unchanged.
        /// </summary>
        public DateTime GetUTCDateTime(DateTime dateTime)
        {
            return dateTime.ToUniversalTime();
        }

        /// <summary>
        /// Puts a backslash before each carriage return, line feed, NUL, the 0x1A control
        /// character, backslash, single quote and double quote, so it's becomes it\'s inside the
        /// quoted query values. Null stays null, and the string concatenations in the callers turn
        /// it into empty text.
        /// </summary>
        public string MySqlEscape(string usString)
        {
            if (usString == null)
            {
                return null;
            }

            // $0 in the replacement is the matched character, so each one is kept and only gets a
            // backslash in front of it.
            return Regex.Replace(usString, "[\r\n\x00\x1a\\\\'\"]", @"\$0");
        }

        public void MarkContactForSync(ContactItem Contact)
        {
        }

        public void UnMarkContactForSync(ContactItem Contact)
        {
        }

        public void MarkAppointmentForSync(ContactItem Contact)
        {
        }

        public void UnMarkAppointmentForSync(ContactItem Contact)
        {
        }

        public void MarkTaskForSync(ContactItem Contact)
        {
        }

        public void UnMarkTaskForSync(ContactItem Contact)
        {
        }
    }
}
