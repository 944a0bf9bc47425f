/*
 * Runs sync round trips between Outlook folders and the CRM server and checks both sides. The
 * constructor puts every last-sync time one minute back and turns off assigned records and
 * attendees. It also sets a 15-minute auto-sync interval, logs a separate SugarHelper session in,
 * and loads the plugin so the Sync menu exists. A test creates Outlook items with the add-in's
 * category and server records through CrmSet or CrmOnList. It then runs a Sync menu command, waits
 * on the module's in-progress flag and reads the results. Names carry tag, so finds by name match
 * only this test's records.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using OutlookAddIn.SugarCRM;
using Xunit;

namespace OutlookAddIn.Tests
{
    /// <summary>
    /// Contacts, tasks, meetings and calls synced both ways with the CRM server's stand-in, the
    /// conflict window, auto-sync, and the modified-since rules the sync rests on.
    /// </summary>
    public class SyncTests : IDisposable
    {
        readonly OSOP addin = TestAddin.Start();
        readonly Properties.Settings settings;
        readonly SugarHelper crm;
        /// <summary>
        /// The first 8 characters of a GUID in "N" format, which has no hyphens.
        /// </summary>
        readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        public SyncTests()
        {
            settings = addin.settings;
            // only what changes from now on is looked at
            settings.contacts_last_sync = settings.tasks_last_sync = settings.appointments_last_sync = settings.calls_last_sync
                = DateTime.Now.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss");
            settings.get_assigned_records = settings.get_appointment_attendees = false;
            settings.auto_sync_interval = 15;
            // This session is separate from the add-in's and is used only to arrange and read
            // server records.
            crm = new SugarHelper(false);
            Assert.True(crm.Authenticate("demo", "demo"));
            // as after a passed licence check
            TestAddin.Ui(() => addin.LoadPlugin());
            Dialogs.Take();
        }

        public void Dispose()
        {
            TestAddin.Ui(() => addin.UnloadPlugin());
            settings.get_assigned_records = settings.get_appointment_attendees = false;
            settings.auto_sync_contacts = settings.auto_sync_tasks = settings.auto_sync_appointments = settings.auto_sync_calls = false;
            TestAddin.Ui(TestAddin.CloseForms);
            Dialogs.Take();
        }

        #region helpers

        /// <summary>Runs the explorer menu's SugarCRM > Sync > command and waits for it to finish.</summary>
        void Sync(string command, Func<bool> inProgress)
        {
            // MenuCommand walks the add-in's popup, then Sync, then the command, and Execute runs
            // it as a click would.
            TestAddin.Ui(() => ((CommandBarButton)MenuCommand(addin.Application.ActiveExplorer().CommandBars.ActiveMenuBar.Controls, "SugarCRM", "Sync", command)).Execute());
            // a first sync of a module walks the Outlook folder once per changed CRM record: up to two minutes
            Assert.True(TestAddin.WaitFor(() => !inProgress(), 120000), command + " still in progress");
            // The command returns before the sync ends, so the in-progress flag is polled for up
            // to 120000 ms. Any dialog reporting a sync error then fails the test.
            Assert.DoesNotContain(Dialogs.Take(), d => d.Contains("error with the sync process"));
        }

        static CommandBarControl MenuCommand(CommandBarControls controls, params string[] path)
        {
            // Single throws if a caption is missing or appears twice at a level, so a changed menu
            // fails here.
            CommandBarControl control = controls.Cast<CommandBarControl>().Single(c => c.Caption == path[0]);
            // Each level drops the first caption; a three-caption path descends twice before
            // returning the button.
            return path.Length == 1 ? control : MenuCommand(((CommandBarPopup)control).Controls, path.Skip(1).ToArray());
        }

        /// <summary>Changes made after this are newer, to the second, than the last sync.</summary>
        static void NextSecond()
        {
            // 1100 ms rather than 1000, so the clock surely reaches the next whole second after
            // the last recorded sync.
            Thread.Sleep(1100);
        }

        static MAPIFolder Folder(OlDefaultFolders folder)
        {
            return new ApplicationClass().Session.GetDefaultFolder(folder);
        }

        static T Find<T>(OlDefaultFolders folder, string filter) where T : class
        {
            // Items.Find returns the first item matching the filter, and the as cast gives null
            // for no match or another item type.
            return Folder(folder).Items.Find(filter) as T;
        }

        static T NewItem<T>(OlDefaultFolders folder) where T : class
        {
            return (T)Folder(folder).Items.Add();
        }

        string CrmSet(string module, params string[] pairs)
        {
            // Pairs alternate name and value. Integer division drops an odd trailing name, and six
            // strings give three pairs.
            var values = new name_value[pairs.Length / 2];
            for (int i = 0; i < values.Length; i++) values[i] = crm.SetNameValuePair(pairs[2 * i], pairs[2 * i + 1]);
            // With an "id" pair SetEntry updates that record, otherwise it creates one. The
            // record's ID is returned either way.
            return crm.SetEntry(module, values).id;
        }

        /// <summary>Puts the record on the user's sync list, then changes it so that it is newer than the last sync.</summary>
        string CrmOnList(string module, params string[] pairs)
        {
            string id = CrmSet(module, pairs);
            // A relationship to the logged-in user puts the record on that user's sync list.
            crm.SetRelationship(new set_relationship_value { module1 = module, module1_id = id, module2 = "Users", module2_id = crm.GetUserId() });
            // Relating the record does not count as a change (see
            // CrmRecordsAreTakenOnlyWhenChangedSinceTheLastSync), so it is edited again to be
            // newer than the last sync.
            CrmSet(module, "id", id, "description", "on the list");
            return id;
        }

        string Crm(string module, string id, string field)
        {
            // Only the asked field is fetched and read from the first entry.
            return crm.GetValueByKey(crm.GetEntry(module, id, new[] { field }).entry_list[0], field);
        }

        entry_value CrmFind(string module, string where, params string[] fields)
        {
            get_entry_list_result result = crm.GetEntryList(module, where, 0, "", 0, false, fields);
            // Exactly one match is required, which is why every name carries tag.
            Assert.Equal(1, result.result_count);
            return result.entry_list[0];
        }

        #endregion

        [Fact]
        public void ContactsSyncBothWays()
        {
            // With assigned records on, the second server contact comes down too, although it is
            // not on the sync list.
            settings.get_assigned_records = true;
            ContactItem mine = NewItem<ContactItem>(OlDefaultFolders.olFolderContacts);
            mine.FirstName = "Olga";
            mine.LastName = "Out" + tag;
            mine.CompanyName = "Acme " + tag;
            mine.Email1Address = "olga" + tag + "@example.com";
            // The add-in's category marks the new contact for upload.
            mine.Categories = addin.CATEGORY;
            mine.Save();
            string listed = CrmOnList("Contacts", "first_name", "Lisa", "last_name", "List" + tag, "title", "Boss");
            CrmSet("Contacts", "first_name", "Anna", "last_name", "Assigned" + tag);
            string before = settings.contacts_last_sync;

            Sync("Contacts", () => addin.contactSyncInProgress);

            // The uploaded contact must exist on the server with its email. Its company name
            // becomes an account linked through account_id.
            entry_value created = CrmFind("Contacts", "contacts.last_name = 'Out" + tag + "'", "id", "email1", "account_id");
            Assert.Equal(mine.Email1Address, crm.GetValueByKey(created, "email1"));
            Assert.Equal("Acme " + tag, Crm("Accounts", crm.GetValueByKey(created, "account_id"), "name"));
            Assert.Equal("Boss", Find<ContactItem>(OlDefaultFolders.olFolderContacts, "[LastName] = 'List" + tag + "'").JobTitle);
            Assert.NotNull(Find<ContactItem>(OlDefaultFolders.olFolderContacts, "[LastName] = 'Assigned" + tag + "'"));
            // The times are "yyyy-MM-dd HH:mm:ss" text, so ordinal order is time order and a later
            // sync compares greater.
            Assert.True(string.CompareOrdinal(settings.contacts_last_sync, before) > 0);

            NextSecond();
            // Second round: each side changes a different contact after the last sync, so each
            // change travels one way only.
            mine.JobTitle = "Chief";
            mine.Save();
            CrmSet("Contacts", "id", listed, "title", "Owner");
            Sync("Contacts", () => addin.contactSyncInProgress);

            Assert.Equal("Chief", Crm("Contacts", created.id, "title"));
            Assert.Equal("Owner", Find<ContactItem>(OlDefaultFolders.olFolderContacts, "[LastName] = 'List" + tag + "'").JobTitle);
        }

        [Fact]
        public void TasksSyncBothWays()
        {
            TaskItem mine = NewItem<TaskItem>(OlDefaultFolders.olFolderTasks);
            mine.Subject = "Outlook task " + tag;
            mine.Importance = OlImportance.olImportanceHigh;
            mine.DueDate = new DateTime(2026, 5, 1, 12, 0, 0);
            mine.Categories = addin.CATEGORY;
            mine.Save();
            string listed = CrmOnList("Tasks", "name", "CRM task " + tag, "status", "In Progress", "date_due", "2026-06-01 08:00:00");
            string before = settings.tasks_last_sync;

            Sync("Tasks", () => addin.taskSyncInProgress);

            entry_value created = CrmFind("Tasks", "tasks.name = 'Outlook task " + tag + "'", "id", "priority", "date_due");
            Assert.Equal("High", crm.GetValueByKey(created, "priority"));
            // The Outlook due date is sent in UTC in the server's date format.
            Assert.Equal(mine.DueDate.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss"), crm.GetValueByKey(created, "date_due"));
            TaskItem fromCrm = Find<TaskItem>(OlDefaultFolders.olFolderTasks, "[Subject] = 'CRM task " + tag + "'");
            Assert.Equal(OlTaskStatus.olTaskInProgress, fromCrm.Status);
            // The server's due time is read as UTC and shown in local time.
            Assert.Equal(new DateTime(2026, 6, 1, 8, 0, 0, DateTimeKind.Utc).ToLocalTime(), fromCrm.DueDate);
            Assert.True(string.CompareOrdinal(settings.tasks_last_sync, before) > 0);

            NextSecond();
            mine.Status = OlTaskStatus.olTaskComplete;
            mine.Save();
            // The server record moves to Deferred while the Outlook task is completed. They must
            // arrive as olTaskDeferred and "Completed".
            CrmSet("Tasks", "id", listed, "priority", "Low", "status", "Deferred");
            Sync("Tasks", () => addin.taskSyncInProgress);

            Assert.Equal("Completed", Crm("Tasks", created.id, "status"));
            Assert.Equal(OlTaskStatus.olTaskDeferred, fromCrm.Status);
        }

        [Fact]
        public void MeetingsSyncBothWaysWithAttendees()
        {
            // With attendees on, a recipient whose address matches a server contact is linked to
            // the meeting, and the contact is added to the meeting that comes down.
            settings.get_appointment_attendees = true;
            string attendee = CrmSet("Contacts", "first_name", "Ada", "last_name", "Attendee" + tag, "email1", "ada" + tag + "@example.com");
            AppointmentItem mine = NewItem<AppointmentItem>(OlDefaultFolders.olFolderCalendar);
            mine.Subject = "Outlook meeting " + tag;
            mine.Start = new DateTime(2026, 5, 4, 9, 0, 0);
            // 90 minutes must reach the server as 1 hour and 30 minutes.
            mine.Duration = 90;
            mine.Recipients.Add("ada" + tag + "@example.com");
            mine.Categories = addin.CATEGORY;
            mine.Save();
            // 1 hour 15 minutes on the server must become a 75-minute Outlook meeting.
            string listed = CrmOnList("Meetings", "name", "CRM meeting " + tag, "date_start", "2026-05-05 14:00:00", "duration_hours", "1", "duration_minutes", "15");
            crm.SetRelationship(new set_relationship_value { module1 = "Meetings", module1_id = listed, module2 = "Contacts", module2_id = attendee });
            string before = settings.appointments_last_sync;

            Sync("Appointments", () => addin.appointmentSyncInProgress);

            entry_value created = CrmFind("Meetings", "meetings.name = 'Outlook meeting " + tag + "'", "id", "date_start", "duration_hours", "duration_minutes");
            Assert.Equal(mine.Start.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss"), crm.GetValueByKey(created, "date_start"));
            Assert.Equal("1", crm.GetValueByKey(created, "duration_hours"));
            Assert.Equal("30", crm.GetValueByKey(created, "duration_minutes"));
            Assert.Contains(crm.GetRelationships("Meetings", "Contacts", created.id, "").ids, r => r.id == attendee);
            AppointmentItem fromCrm = Find<AppointmentItem>(OlDefaultFolders.olFolderCalendar, "[Subject] = 'CRM meeting " + tag + "'");
            Assert.Equal(new DateTime(2026, 5, 5, 14, 0, 0, DateTimeKind.Utc).ToLocalTime(), fromCrm.Start);
            Assert.Equal(75, fromCrm.Duration);
            // The recipient is named from the contact's first and last name.
            Assert.Contains(fromCrm.Recipients.Cast<Recipient>(), r => r.Name == "Ada Attendee" + tag);
            Assert.True(string.CompareOrdinal(settings.appointments_last_sync, before) > 0);

            NextSecond();
            mine.Location = "Room " + tag;
            mine.Save();
            CrmSet("Meetings", "id", listed, "location", "Hall " + tag);
            Sync("Appointments", () => addin.appointmentSyncInProgress);

            Assert.Equal("Room " + tag, Crm("Meetings", created.id, "location"));
            Assert.Equal("Hall " + tag, fromCrm.Location);
        }

        [Fact]
        public void CallsSyncBothWays()
        {
            string call = CrmOnList("Calls", "name", "CRM call " + tag, "date_start", "2026-05-06 10:00:00", "duration_hours", "0", "duration_minutes", "45");
            string before = settings.calls_last_sync;
            // recorded as a call before it has a server ID
            AppointmentItem mine = NewItem<AppointmentItem>(OlDefaultFolders.olFolderCalendar);
            mine.Subject = "Outlook call " + tag;
            mine.Save();
            // Marked as "Call" before its first sync, so the calls pass uploads it as a call and
            // not as a meeting.
            new SyncDataManager().MarkForSync("Call", mine.EntryID, 1);

            Sync("Calls", () => addin.callSyncInProgress);

            // After upload the store links the Outlook item to the new server call and keeps it
            // flagged as a call.
            Assert.Equal(CrmFind("Calls", "calls.name = 'Outlook call " + tag + "'", "id").id, new SyncDataManager().GetSugarID("Call", mine.EntryID));
            Assert.True(new SyncDataManager().IsCall(mine.EntryID));

            AppointmentItem fromCrm = Find<AppointmentItem>(OlDefaultFolders.olFolderCalendar, "[Subject] = 'CRM call " + tag + "'");
            Assert.Equal(new DateTime(2026, 5, 6, 10, 0, 0, DateTimeKind.Utc).ToLocalTime(), fromCrm.Start);
            Assert.Equal(45, fromCrm.Duration);
            Assert.True(new SyncDataManager().IsCall(fromCrm.EntryID));
            Assert.True(string.CompareOrdinal(settings.calls_last_sync, before) > 0);

            NextSecond();
            // Moving the start to 11:00 UTC and the length to 60 minutes must reach the server as
            // "1" hour and "0" minutes.
            fromCrm.Start = new DateTime(2026, 5, 6, 11, 0, 0, DateTimeKind.Utc).ToLocalTime();
            fromCrm.Duration = 60;
            fromCrm.Save();
            Sync("Calls", () => addin.callSyncInProgress);
            Assert.Equal("2026-05-06 11:00:00", Crm("Calls", call, "date_start"));
            Assert.Equal("1", Crm("Calls", call, "duration_hours"));
            Assert.Equal("0", Crm("Calls", call, "duration_minutes"));

            NextSecond();
            // A rename and a move on the server land on the same Outlook item, read through the
            // earlier reference.
            CrmSet("Calls", "id", call, "name", "CRM call moved " + tag, "date_start", "2026-05-07 11:00:00");
            Sync("Calls", () => addin.callSyncInProgress);
            Assert.Equal("CRM call moved " + tag, fromCrm.Subject);
            Assert.Equal(new DateTime(2026, 5, 7, 11, 0, 0, DateTimeKind.Utc).ToLocalTime(), fromCrm.Start);
        }

        [Fact]
        public void ChangesOnBothSidesOpenTheConflictWindowAndEitherSideCanBeKept()
        {
            settings.get_assigned_records = true;
            // Two contacts are synced once first, so each has a server ID to conflict on.
            var mine = new[] { "Keep" + tag, "Drop" + tag }.Select(name =>
            {
                ContactItem c = NewItem<ContactItem>(OlDefaultFolders.olFolderContacts);
                c.LastName = name;
                c.Categories = addin.CATEGORY;
                c.Save();
                return c;
            }).ToArray();
            Sync("Contacts", () => addin.contactSyncInProgress);
            string[] ids = mine.Select(c => new SyncDataManager().GetSugarID("Contact", c.EntryID)).ToArray();

            NextSecond();
            // Both sides change the same field after the last sync, which makes each contact a
            // conflict.
            for (int i = 0; i < 2; i++)
            {
                mine[i].JobTitle = "Outlook title";
                mine[i].Save();
                CrmSet("Contacts", "id", ids[i], "title", "CRM title");
            }
            Sync("Contacts", () => addin.contactSyncInProgress);

            // SingleOrDefault fails the test if more than one conflict window is visible.
            ConflictResolver window = TestAddin.Ui(() => System.Windows.Forms.Application.OpenForms.OfType<ConflictResolver>().SingleOrDefault(f => f.Visible));
            Assert.NotNull(window);
            // Ticks the row whose Tag is the given server ID and picks the side to keep with the
            // named radio button.
            Action<string, string> keep = (id, radio) => TestAddin.Ui(() =>
            {
                foreach (DataGridViewRow row in window.dataGridConflicts.Rows) if (id.Equals(row.Tag)) row.Cells[0].Value = true;
                TestAddin.Field<RadioButton>(window, radio).Checked = true;
            });
            // The row IDs are sorted before comparing, so the window's row order does not matter;
            // there is one row per conflicting contact.
            Assert.Equal(ids.OrderBy(id => id), TestAddin.Ui(() => window.dataGridConflicts.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Tag).OrderBy(id => id).ToArray()));

            keep(ids[0], "radioButtonOutlook");
            TestAddin.Click(window, "buttonResolve_Click");
            // Keeping the Outlook side writes Outlook's title to the server.
            Assert.Equal("Outlook title", Crm("Contacts", ids[0], "title"));

            // the row resolved before stays ticked: it is reported and left alone
            keep(ids[1], "radioButtonSugar");
            TestAddin.Click(window, "buttonResolve_Click");
            Assert.Equal("CRM title", mine[1].JobTitle);
            Assert.Equal("Outlook title", mine[0].JobTitle);
            // Keeping the server side for the second contact changes only that contact. The
            // still-ticked first row yields the single "already resolved" message.
            Assert.Equal(new[] { "Error: This conflict has already been resolved" }, Dialogs.Take());
        }

        [Fact]
        public void AResolvedMeetingConflictLeftTickedIsReportedAndTheNextIsResolved()
        {
            settings.get_assigned_records = true;
            var mine = new[] { "First", "Second" }.Select(name =>
            {
                AppointmentItem a = NewItem<AppointmentItem>(OlDefaultFolders.olFolderCalendar);
                a.Subject = name + " meeting " + tag;
                a.Categories = addin.CATEGORY;
                a.Save();
                return a;
            }).ToArray();
            Sync("Appointments", () => addin.appointmentSyncInProgress);
            string[] ids = mine.Select(a => new SyncDataManager().GetSugarID("Appointment", a.EntryID)).ToArray();

            NextSecond();
            for (int i = 0; i < 2; i++)
            {
                mine[i].Body = "Outlook notes";
                mine[i].Save();
                CrmSet("Meetings", "id", ids[i], "description", "CRM notes");
            }
            Sync("Appointments", () => addin.appointmentSyncInProgress);

            // The window is chosen by module so a visible window of another module is not picked.
            ConflictResolver window = TestAddin.Ui(() => System.Windows.Forms.Application.OpenForms.OfType<ConflictResolver>().Single(f => f.Visible && f.module == "Meetings"));
            // Rows are ticked one at a time and none is unticked. On the second pass the first row
            // is still ticked, which gives the single error, while the second row is still
            // resolved.
            foreach (string id in ids)
            {
                TestAddin.Ui(() =>
                {
                    foreach (DataGridViewRow row in window.dataGridConflicts.Rows) if (id.Equals(row.Tag)) row.Cells[0].Value = true;
                    TestAddin.Field<RadioButton>(window, "radioButtonSugar").Checked = true;
                });
                TestAddin.Click(window, "buttonResolve_Click");
            }
            // Only the second meeting is checked, since its resolve ran with the first row still
            // ticked.
            Assert.Equal("CRM notes", mine[1].Body);
            Assert.Equal(new[] { "Error: This conflict has already been resolved" }, Dialogs.Take());
        }

        [Fact]
        public void TaskAndCallConflictsAreListedAndResolved()
        {
            TaskItem task = NewItem<TaskItem>(OlDefaultFolders.olFolderTasks);
            task.Subject = "Conflicting task " + tag;
            task.Categories = addin.CATEGORY;
            task.Save();
            // Only the call is put on the sync list. The task reaches the server by its category.
            string callId = CrmOnList("Calls", "name", "Conflicting call " + tag, "date_start", "2026-05-08 10:00:00", "duration_hours", "0", "duration_minutes", "30");
            Sync("Tasks", () => addin.taskSyncInProgress);
            Sync("Calls", () => addin.callSyncInProgress);
            string taskId = new SyncDataManager().GetSugarID("Task", task.EntryID);
            AppointmentItem call = Find<AppointmentItem>(OlDefaultFolders.olFolderCalendar, "[Subject] = 'Conflicting call " + tag + "'");

            NextSecond();
            task.Body = "Outlook notes";
            task.Save();
            CrmSet("Tasks", "id", taskId, "description", "CRM notes");
            call.Body = "Outlook notes";
            call.Save();
            CrmSet("Calls", "id", callId, "description", "CRM notes");
            Sync("Tasks", () => addin.taskSyncInProgress);
            Sync("Calls", () => addin.callSyncInProgress);

            // Each module has its own window: the task keeps the Outlook side, the call keeps the
            // server side.
            foreach (var resolve in new[] { new { Module = "Tasks", Id = taskId, Radio = "radioButtonOutlook" }, new { Module = "Calls", Id = callId, Radio = "radioButtonSugar" } })
            {
                ConflictResolver window = TestAddin.Ui(() => System.Windows.Forms.Application.OpenForms.OfType<ConflictResolver>().Single(f => f.Visible && f.module == resolve.Module));
                TestAddin.Ui(() =>
                {
                    // Single requires exactly one conflict row in each window.
                    DataGridViewRow row = window.dataGridConflicts.Rows.Cast<DataGridViewRow>().Single();
                    Assert.Equal(resolve.Id, row.Tag);
                    row.Cells[0].Value = true;
                    TestAddin.Field<RadioButton>(window, resolve.Radio).Checked = true;
                });
                TestAddin.Click(window, "buttonResolve_Click");
            }
            Assert.Equal("Outlook notes", Crm("Tasks", taskId, "description"));
            Assert.Equal("CRM notes", call.Body);
        }

        [Fact]
        public void FullSyncLeavesAModuleSyncInProgressAlone()
        {
            // as while a contacts sync runs
            addin.contactSyncInProgress = true;
            // The contacts flag is set by hand before All runs. If All ran a contacts pass its end
            // would clear the flag, so the flag must still be set after 5000 ms.
            TestAddin.Ui(() => ((CommandBarButton)MenuCommand(addin.Application.ActiveExplorer().CommandBars.ActiveMenuBar.Controls, "SugarCRM", "Sync", "All")).Execute());
            bool cleared = TestAddin.WaitFor(() => !addin.contactSyncInProgress, 5000);
            // The flag is reset before asserting, so a failure does not leave it set for the run
            // below.
            addin.contactSyncInProgress = false;
            Assert.False(cleared);

            // All is then run normally, waiting until the contacts, appointments and tasks flags
            // are all clear; the calls flag is not waited on.
            Sync("All", () => addin.contactSyncInProgress || addin.appointmentSyncInProgress || addin.taskSyncInProgress);
        }

        [Fact]
        public void AutoSyncRunsTheTickedTypesOnItsTimer()
        {
            settings.auto_sync_tasks = true;
            TaskItem task = NewItem<TaskItem>(OlDefaultFolders.olFolderTasks);
            task.Subject = "Auto task " + tag;
            task.Categories = addin.CATEGORY;
            task.Save();
            ContactItem contact = NewItem<ContactItem>(OlDefaultFolders.olFolderContacts);
            contact.LastName = "Auto" + tag;
            contact.Categories = addin.CATEGORY;
            contact.Save();
            string contactsLastSync = settings.contacts_last_sync;

            // LoadPlugin started the timer with the 15 minutes set above
            System.Windows.Forms.Timer timer = TestAddin.Field<System.Windows.Forms.Timer>(addin, "autoSyncTimer");
            Assert.True(timer.Enabled);
            Assert.Equal(15 * 60 * 1000, timer.Interval);
            // The private tick handler is invoked directly instead of waiting out the interval.
            TestAddin.Ui(() => typeof(OSOP).GetMethod("autoSyncTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(addin, new object[] { timer, EventArgs.Empty }));
            Assert.True(TestAddin.WaitFor(() => !addin.taskSyncInProgress));

            // Only tasks are ticked for auto-sync. The task is uploaded, while the contact gets no
            // server ID and its last sync time stays the same.
            CrmFind("Tasks", "tasks.name = 'Auto task " + tag + "'", "id");
            Assert.Equal("", new SyncDataManager().GetSugarID("Contact", contact.EntryID));
            Assert.Equal(contactsLastSync, settings.contacts_last_sync);
        }

        [Fact]
        public void OutlookItemsCountAsChangedWhenFlaggedAndModifiedSinceTheirLastSync()
        {
            SyncController controller = TestAddin.Ui(() => new SyncController("MARK", false));
            // Invokes a private check of SyncController by name with the given arguments.
            Func<string, object[], bool> changed = (check, args) => (bool)typeof(SyncController).GetMethod(check, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controller, args);
            var store = new SyncDataManager();
            // Last-sync dates five minutes before and after now, in the default date format the
            // store keeps.
            string earlier = DateTime.Now.AddMinutes(-5).ToString(), later = DateTime.Now.AddMinutes(5).ToString();

            // never synced: only with the category or the sync mark
            ContactItem contact = NewItem<ContactItem>(OlDefaultFolders.olFolderContacts);
            contact.Save();
            Assert.False(changed("IsContactModified", new object[] { contact }));
            store.MarkForSync("Contact", contact.EntryID, 1);
            Assert.True(changed("IsContactModified", new object[] { contact }));
            TaskItem task = NewItem<TaskItem>(OlDefaultFolders.olFolderTasks);
            task.Save();
            Assert.False(changed("IsTaskModified", new object[] { task }));
            task.Categories = "Business," + addin.CATEGORY;
            Assert.True(changed("IsTaskModified", new object[] { task }));

            // synced: only when modified after the last sync
            store.AddSyncItem("Contact", contact.EntryID, Guid.NewGuid().ToString(), 1, later, 0);
            Assert.False(changed("IsContactModified", new object[] { contact }));
            store.AddSyncItem("Contact", contact.EntryID, Guid.NewGuid().ToString(), 1, earlier, 0);
            Assert.True(changed("IsContactModified", new object[] { contact }));

            // a call is left to the calls pass
            AppointmentItem call = NewItem<AppointmentItem>(OlDefaultFolders.olFolderCalendar);
            call.Save();
            store.AddSyncItem("Call", call.EntryID, Guid.NewGuid().ToString(), 1, earlier, 1);
            // The second argument selects the calls pass: an item recorded as a call is skipped by
            // the appointments pass and counted by the calls pass.
            Assert.False(changed("IsAppointmentModified", new object[] { call, false }));
            Assert.True(changed("IsAppointmentModified", new object[] { call, true }));
        }

        [Fact]
        public void CrmRecordsAreTakenOnlyWhenChangedSinceTheLastSync()
        {
            // The record is created before the last sync time and only put on the list after it.
            string id = CrmSet("Contacts", "first_name", "Late", "last_name", "Listed" + tag);
            NextSecond();
            settings.contacts_last_sync = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            NextSecond();
            crm.SetRelationship(new set_relationship_value { module1 = "Contacts", module1_id = id, module2 = "Users", module2_id = crm.GetUserId() });

            Sync("Contacts", () => addin.contactSyncInProgress);
            // Putting it on the list did not make it newer than the last sync, so it is not
            // fetched.
            Assert.Null(Find<ContactItem>(OlDefaultFolders.olFolderContacts, "[LastName] = 'Listed" + tag + "'"));

            NextSecond();
            CrmSet("Contacts", "id", id, "title", "Changed");
            Sync("Contacts", () => addin.contactSyncInProgress);
            // An edit after the last sync makes it newer, so the next contacts sync brings it
            // down.
            Assert.Equal("Changed", Find<ContactItem>(OlDefaultFolders.olFolderContacts, "[LastName] = 'Listed" + tag + "'").JobTitle);
        }
    }
}
