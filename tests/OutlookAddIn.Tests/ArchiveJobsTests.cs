using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using OutlookAddIn.SugarCRM;
using Xunit;

namespace OutlookAddIn.Tests
{
    /// <summary>
    /// Auto-archive, the create-record commands, the item-window ribbons and the right-click lookup,
    /// each begun behind the licence check with the add-in's menus loaded.
    /// </summary>
    public class ArchiveJobsTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance of the class for every test, so this start, the constructor
        /// and Dispose run around each test.
        /// </summary>
        readonly OSOP addin = TestAddin.Start();
        // a name of its own for each test, so records of other tests do not match its searches
        readonly string name = "Jobs" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public ArchiveJobsTests()
        {
            // Takes any messages left over from earlier tests, so that a later Take in this test
            // returns only its own; LoadPlugin then builds the add-in's menus, which Command looks
            // up.
            Dialogs.Take();
            TestAddin.Ui(() => addin.LoadPlugin());
        }

        public void Dispose()
        {
            // Waits for any auto-archive run to end before unloading, so a run still going does
            // not outlive the add-in or spill into the next test; the settings below are the ones
            // tests switch on, turned back off so the next test starts with none of them.
            TestAddin.WaitFor(() => !addin.AutoArchiverIsRunning);
            TestAddin.Ui(() => addin.UnloadPlugin());
            addin.settings.contact_automatic_archive = false;
            addin.settings.lead_automatic_archive = false;
            addin.settings.case_automatic_archive = false;
            addin.settings.relate_to_parent_account = false;
            addin.settings.populate_context_lookup_list = false;
            // Tests add mails to the explorer's selection, which the create commands and the
            // context menu read, so it is emptied for the next test.
            addin.Application.ActiveExplorer().ClearSelection();
            TestAddin.Ui(TestAddin.CloseForms);
            Dialogs.Take();
        }

        /// <summary>
        /// Takes fields two at a time as name and value, e.g. ("last_name", X, "email1", Y) gives
        /// last_name=X and email1=Y; an odd count throws IndexOutOfRangeException at fields[i + 1].
        /// It logs in before each write and returns the id that SetEntry gives the new record.
        /// </summary>
        string Crm(string module, params string[] fields)
        {
            var values = new List<name_value>();
            for (int i = 0; i < fields.Length; i += 2) values.Add(addin.helper.SetNameValuePair(fields[i], fields[i + 1]));
            Assert.True(addin.helper.Authenticate("demo", "demo"));
            return addin.helper.SetEntry(module, values.ToArray()).id;
        }

        string[] CrmIds(string module, string query)
        {
            // Asks for the id column only and at most 10 matches from offset 0, so a query that
            // matches more records returns just the first 10.
            return addin.helper.GetEntryList(module, query, 10, "", 0, false, new[] { "id" }).entry_list.Select(e => e.id).ToArray();
        }

        /// <summary>The ids of the records of module related to the CRM e-mails with this subject.</summary>
        string[] ArchivedTo(string subject, string module)
        {
            // Finds the CRM e-mails whose name equals the subject, then gathers across all of them
            // the ids of related records in module; a null ids array counts as none, so no match
            // gives an empty array.
            return CrmIds("Emails", "emails.name = '" + subject + "'")
                .SelectMany(id => addin.helper.GetRelationships("Emails", module, id, "").ids ?? new id_mod[0]).Select(i => i.id).ToArray();
        }

        /// <summary>A mail that arrives in the Inbox.</summary>
        MailItem Mail(string subject, string sender, string categories = "")
        {
            // Saving the mail in the Inbox is the step the auto-archive tests then wait on; the
            // sender name is a first name followed by this test's name, which the create-person
            // test expects to be split into first and last name.
            var inbox = addin.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
            var mail = (MailItem)inbox.Items.Add(OlItemType.olMailItem);
            mail.Subject = subject;
            mail.Categories = categories;
            mail.SenderName = "Dana " + name;
            mail.SenderEmailAddress = sender;
            mail.ReceivedTime = DateTime.Now;
            mail.Save();
            return mail;
        }

        void Command(string caption)
        {
            // The SugarCRM popup on the explorer's active menu bar holds the add-in's commands;
            // the button is looked up by caption and executed on the UI thread.
            var menu = (CommandBarPopup)addin.Application.ActiveExplorer().CommandBars.ActiveMenuBar.Controls["SugarCRM"];
            TestAddin.Ui(() => ((CommandBarButton)menu.Controls[caption]).Execute());
        }

        void Enter(Form form, string box, string text)
        {
            // box is the name of the form's TextBox field, reached through TestAddin.Field.
            TestAddin.Ui(() => TestAddin.Field<TextBox>(form, box).Text = text);
        }

        [Fact]
        public void NewMailFromAKnownAddressIsArchivedToTheContactAndItsAccountAnIgnoredAddressIsNotLookedUp()
        {
            // One contact has an account; a second contact's address goes onto the ignored list
            // through the IgnoredAddresses form. With contact archiving and parent-account
            // relating on, only the first sender's mail may be archived.
            string accountId = Crm("Accounts", "name", name + " Ltd");
            string contactId = Crm("Contacts", "last_name", name, "email1", name + "@example.com", "account_id", accountId);
            Crm("Contacts", "last_name", name + "Quiet", "email1", name + "-quiet@example.com");
            IgnoredAddresses ignoredList = TestAddin.Ui(() => { var f = new IgnoredAddresses(); f.Show(); return f; });
            Enter(ignoredList, "textBoxAddress", name + "-quiet@example.com");
            TestAddin.Click(ignoredList, "buttonAdd_Click");
            addin.settings.contact_automatic_archive = true;
            addin.settings.relate_to_parent_account = true;

            MailItem ignored = Mail(name + " from the quiet one", name + "-quiet@example.com");
            MailItem known = Mail(name + " from the contact", name + "@example.com");

            // The add-in's category is the sign that the run has reached this mail, so the CRM
            // checks come only after it shows.
            Assert.True(TestAddin.WaitFor(() => known.Categories == addin.CATEGORY), "not archived");
            Assert.Equal(new[] { contactId }, ArchivedTo(known.Subject, "Contacts"));
            Assert.Equal(new[] { accountId }, ArchivedTo(known.Subject, "Accounts"));
            // A contact with the ignored address exists, yet the mail must stay without a category
            // and leave no CRM e-mail behind.
            Assert.Equal("", ignored.Categories);
            Assert.Empty(CrmIds("Emails", "emails.name = '" + ignored.Subject + "'"));
        }

        [Fact]
        public void NewMailWithTheCasePatternInItsSubjectIsRelatedToThatCase()
        {
            string caseId = Crm("Cases", "name", name + " printer broken");
            // Crm returns only the id, so the case number the CRM assigned is read back
            // separately.
            string number = addin.helper.GetValueByKey(addin.helper.GetEntry("Cases", caseId, new[] { "case_number" }).entry_list[0], "case_number");
            addin.settings.case_automatic_archive = true;

            // The subject embeds case_macro with %num% replaced by the number; for a macro
            // "[CASE:%num%]" and number 42 it reads "RE: [CASE:42] " followed by the test's name.
            // Contact archiving is off, so only the case pattern can cause the archiving.
            MailItem mail = Mail("RE: " + addin.settings.case_macro.Replace("%num%", number) + " " + name, name + "@example.com");

            Assert.True(TestAddin.WaitFor(() => mail.Categories == addin.CATEGORY), "not archived");
            Assert.Equal(new[] { caseId }, ArchivedTo(mail.Subject, "Cases"));
        }

        [Fact]
        public void NewMailFromAContactThatIsAlsoALeadIsArchivedOnceToBoth()
        {
            string contactId = Crm("Contacts", "last_name", name, "email1", name + "@example.com");
            string leadId = Crm("Leads", "last_name", name, "email1", name + "@example.com");
            addin.settings.contact_automatic_archive = true;
            addin.settings.lead_automatic_archive = true;

            MailItem mail = Mail(name + " from both", name + "@example.com");

            Assert.True(TestAddin.WaitFor(() => mail.Categories == addin.CATEGORY), "not archived");
            // A single CRM e-mail related to both the contact and the lead shows that one archive
            // served both matches, not one per module.
            Assert.Single(CrmIds("Emails", "emails.name = '" + mail.Subject + "'"));
            Assert.Equal(new[] { contactId }, ArchivedTo(mail.Subject, "Contacts"));
            Assert.Equal(new[] { leadId }, ArchivedTo(mail.Subject, "Leads"));
        }

        [Fact]
        public void NewMailKeepsTheCategoriesItHasWhenArchived()
        {
            Crm("Contacts", "last_name", name, "email1", name + "@example.com");
            addin.settings.contact_automatic_archive = true;

            MailItem mail = Mail(name + " filed", name + "@example.com", "Business");

            // Existing categories are kept and the add-in's category is appended after a comma
            // with no space.
            Assert.True(TestAddin.WaitFor(() => mail.Categories == "Business," + addin.CATEGORY), "categories: " + mail.Categories);
        }

        [Fact]
        public void NewMailIsArchivedWhenAMailQueuedBeforeItIsDeleted()
        {
            Crm("Contacts", "last_name", name, "email1", name + "@example.com");
            addin.settings.contact_automatic_archive = true;
            // an earlier run is still going, so both mails wait in the queue
            addin.AutoArchiverIsRunning = true;
            MailItem deleted = Mail(name + " deleted", name + "@example.com");
            MailItem kept = Mail(name + " kept", name + "@example.com");
            // The first queued mail is deleted before the queue runs, so the run meets an item
            // that is gone.
            deleted.Delete();

            // Clearing the flag and calling processAutoQueue on the UI thread starts the queued
            // run; the kept mail being archived shows that the deleted one did not stop it.
            TestAddin.Ui(() => { addin.AutoArchiverIsRunning = false; addin.processAutoQueue(); });

            Assert.True(TestAddin.WaitFor(() => kept.Categories == addin.CATEGORY), "not archived");
        }

        [Theory]
        [InlineData("Create Contact", "Contacts", "listViewContacts", "Contact created: Contact was created sucessfully.")]
        [InlineData("Create Lead", "Leads", "listViewLeads", "Lead created: lead was created sucessfully.")]
        public void CreateAPersonFromAMailRefusingAnEmptyLastName(string command, string module, string list, string created)
        {
            // For the Contacts row this reads contacts.email1 = '<name>@example.com'; it shows
            // first that nothing was created and at the end finds the one record.
            string sameAddress = module.ToLower() + ".email1 = '" + name + "@example.com'";
            // The create commands act on the explorer's selection, so the mail is selected first;
            // the form they open is taken as the last one in OpenForms.
            addin.Application.ActiveExplorer().AddToSelection(Mail(name + " hello", name + "@example.com"));
            Command(command);
            Form form = TestAddin.Ui(() => System.Windows.Forms.Application.OpenForms.Cast<Form>().Last());
            // choosing the sender in the list fills the name and address
            TestAddin.Ui(() =>
            {
                // The list must hold exactly the sender, as Single throws otherwise; focus and
                // selection are both set, as a user's click would leave them.
                ListViewItem sender = TestAddin.Field<ListView>(form, list).Items.Cast<ListViewItem>().Single();
                sender.Focused = true;
                sender.Selected = true;
            });
            // The sender name is split into first and last name, and the address comes from the
            // mail.
            Assert.Equal(new[] { "Dana", name, name + "@example.com" }, TestAddin.Ui(() => new[] { "textBoxFirstName", "textBoxLastName", "textBoxEmailAddress" }.Select(b => TestAddin.Field<TextBox>(form, b).Text).ToArray()));

            // With the last name emptied, Create must only show the error and create no record.
            Enter(form, "textBoxLastName", "");
            TestAddin.Click(form, "buttonCreate_Click");
            Assert.Equal(new[] { "Error: You must specify a last name." }, Dialogs.Take());
            Assert.Empty(CrmIds(module, sameAddress));

            Enter(form, "textBoxLastName", name);
            TestAddin.Click(form, "buttonCreate_Click");
            Assert.Equal(new[] { created }, Dialogs.Take());
            Assert.Single(CrmIds(module, sameAddress + " AND " + module.ToLower() + ".last_name = '" + name + "'"));
        }

        [Fact]
        public void CreateContactRelatesTheAccountFoundByItsFirstLettersAndNoneForAnEmptyBox()
        {
            string accountId = Crm("Accounts", "name", name + " Ltd");
            // Twenty more accounts share the same leading letters, so the lookup has many matches
            // to return.
            for (int i = 0; i < 20; i++) Crm("Accounts", "name", name + " Branch " + i);
            addin.Application.ActiveExplorer().AddToSelection(Mail(name + " hello", name + "@example.com"));
            // getAccounts is private, so it is fetched by reflection in order to call it from
            // several threads at once.
            MethodInfo lookup = typeof(NewContact).GetMethod("getAccounts", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (string account in new[] { name + " Ltd", "" })
            {
                Command("Create Contact");
                NewContact form = TestAddin.OpenForm<NewContact>();
                // The last name carries the length of the account text, so each pass makes its own
                // contact: with the 12-character name (Jobs plus eight hex digits) the first pass
                // uses the name followed by 16, the empty pass the name followed by 0.
                Enter(form, "textBoxLastName", name + account.Length);
                if (account != "")
                {
                    // each key stroke looks the first letters up on a thread of its own
                    Enter(form, "textBoxAccountName", name.Substring(0, 2));
                    // The two letters are always Jo, which every test's records share. Four
                    // threads run getAccounts at once; an exception thrown inside it arrives
                    // wrapped in TargetInvocationException, and its inner exception is kept, under
                    // a lock because the list is shared.
                    var errors = new List<System.Exception>();
                    var threads = Enumerable.Range(0, 4).Select(i => new System.Threading.Thread(() =>
                    {
                        try { lookup.Invoke(form, null); } catch (TargetInvocationException ex) { lock (errors) errors.Add(ex.InnerException); }
                    })).ToList();
                    threads.ForEach(t => t.Start());
                    threads.ForEach(t => t.Join());
                    Assert.Empty(errors);
                    // The full name is then entered, and the contact must be created holding that
                    // account's id; for the empty pass the query expects an empty account_id.
                    Enter(form, "textBoxAccountName", account);
                }
                TestAddin.Click(form, "buttonCreate_Click");
                Dialogs.Take();
                Assert.Single(CrmIds("Contacts", "contacts.last_name = '" + name + account.Length + "' AND contacts.account_id = '" + (account == "" ? "" : accountId) + "'"));
            }
        }

        [Fact]
        public void CreateAccountFromAMailRefusingAnEmptyName()
        {
            addin.Application.ActiveExplorer().AddToSelection(Mail(name + " hello", name + "@example.com"));
            Command("Create Account");
            NewAccount form = TestAddin.OpenForm<NewAccount>();

            // Clicking Create while the name box is still empty must only show the error.
            TestAddin.Click(form, "buttonCreate_Click");
            Assert.Equal(new[] { "Error: You must specify a name." }, Dialogs.Take());

            Enter(form, "textBoxName", name + " Ltd");
            TestAddin.Click(form, "buttonCreate_Click");
            Assert.Equal(new[] { "Account created: Account was created sucessfully." }, Dialogs.Take());
            Assert.Single(CrmIds("Accounts", "accounts.name = '" + name + " Ltd'"));
        }

        [Fact]
        public void RecordsCreatedFromTheArchiveWindowAreFoundByItsSearch()
        {
            MailItem mail = Mail(name + " hello", name + "@example.com");
            // The mail reaches the archive window directly through selectedEmails; before any
            // search its results tree is empty.
            ArchiveForm archive = TestAddin.Ui(() => { var f = new ArchiveForm(); f.selectedEmails = new List<object> { mail }; f.Show(); return f; });
            TreeView tree = TestAddin.Field<TreeView>(archive, "treeViewResults");
            Assert.Empty(tree.Nodes);

            foreach (string module in new[] { "Contacts", "Leads", "Accounts" })
            {
                // Handler names drop the trailing s: Contacts gives buttonNewContact_Click, Leads
                // buttonNewLead_Click and Accounts buttonNewAccount_Click. Accounts take a name;
                // contacts and leads take a last name and an address.
                TestAddin.Click(archive, "buttonNew" + module.TrimEnd('s') + "_Click");
                Form form = TestAddin.Ui(() => System.Windows.Forms.Application.OpenForms.Cast<Form>().Last());
                Enter(form, module == "Accounts" ? "textBoxName" : "textBoxLastName", name + module);
                if (module != "Accounts") Enter(form, "textBoxEmailAddress", name + "@example.com");
                TestAddin.Click(form, "buttonCreate_Click");
                Dialogs.Take();
                // The new record must show under the tree node named after its module, though the
                // test runs no search.
                Assert.Contains(name + module, TestAddin.Ui(() => tree.Nodes.Cast<TreeNode>().Single(n => n.Text == module).Nodes.Cast<TreeNode>().Select(n => n.Text).ToList()));
            }
        }

        [Fact]
        public void SaveAndMarkForSyncMarksAContactATaskAndAnAppointment()
        {
            // CreateItem gives unsaved items; Display makes each one the active inspector, which
            // the ribbon handlers act on.
            var contact = (ContactItem)addin.Application.CreateItem(OlItemType.olContactItem);
            contact.LastName = name;
            var task = (TaskItem)addin.Application.CreateItem(OlItemType.olTaskItem);
            task.Subject = name + " call back";
            var appointment = (AppointmentItem)addin.Application.CreateItem(OlItemType.olAppointmentItem);
            appointment.Subject = name + " visit";
            appointment.Categories = "Work";
            var hook = new RibbonHook();
            Action<StandInItem, string, Action> saveAndMark = (item, type, action) =>
            {
                item.Display();
                TestAddin.Ui(action);
                // Each handler must save the item, close its window so that no inspector stays
                // active, and mark the item for sync under its type and EntryID.
                Assert.Null(addin.Application.ActiveInspector());
                Assert.True(new SyncDataManager().IsMarked(type, item.EntryID), type);
            };

            saveAndMark(contact, "Contact", () => hook.buttonContactSaveMarkSync_Action(null));
            saveAndMark(task, "Task", () => hook.buttonTaskSaveMarkSync_Action(null));
            saveAndMark(appointment, "Appointment", () => hook.buttonAppointmentSave_Action(null));

            Assert.Equal(addin.CATEGORY, contact.Categories);
            Assert.Equal(addin.CATEGORY, task.Categories);
            // Categories already set come first, with the add-in's own appended, as for archived
            // mail.
            Assert.Equal("Work," + addin.CATEGORY, appointment.Categories);
        }

        [Fact]
        public void PickRelationsRelatesASavedAppointmentToChosenRecordsAndRefusesAnUnsavedOne()
        {
            var appointment = (AppointmentItem)addin.Application.CreateItem(OlItemType.olAppointmentItem);
            appointment.Subject = name + " visit";
            appointment.Display();
            // An unsaved appointment must get only the warning, and no picker may open.
            TestAddin.Ui(() => new RibbonHook().buttonAppointmentPickRel_Action(null));
            Assert.Equal(new[] { "Warning: Please save this record first" }, Dialogs.Take());
            Assert.Null(TestAddin.OpenForm<AppRelPicker>());

            string contactId = Crm("Contacts", "first_name", "Eve", "last_name", name);
            string meetingId = Crm("Meetings", "name", name + " visit");
            appointment.Save();
            // Links the saved appointment's EntryID to the meeting, so the relations saved below
            // are checked against that meeting.
            new SyncDataManager().SetSugarID("Appointment", appointment.EntryID, meetingId);
            TestAddin.Ui(() => new RibbonHook().buttonAppointmentPickRel_Action(null));
            // the picker checks the licence itself: without a key it prompts and closes
            Assert.Contains(Dialogs.Take(), d => d.Contains(addin.licenseMan.MESSAGE_NO_LICENSE));
            AppRelPicker refused = TestAddin.OpenForm<AppRelPicker>();
            // The refused picker either never opened or has already been disposed.
            Assert.True(refused == null || refused.IsDisposed);

            // behind the check: the picker as its Load leaves it once the licence check has passed
            AppRelPicker picker = TestAddin.Ui(() =>
            {
                var p = new AppRelPicker { _outlookId = appointment.EntryID };
                // Removes the Load handler so its licence check does not run; a delegate made for
                // the same instance and method compares equal to the one subscribed, so -= finds
                // it. The private SugarHelper field is then set to the add-in's helper, which Crm
                // has logged in.
                p.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), p, "AppRelPicker_Load");
                typeof(AppRelPicker).GetField("SugarHelper", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p, addin.helper);
                p.Show();
                return p;
            });
            TestAddin.Ui(() => TestAddin.Field<ComboBox>(picker, "comboBoxModules").SelectedItem = "Contacts");
            Enter(picker, "textBoxQuery", name);
            TestAddin.Click(picker, "buttonSearch_Click");
            // The first search result, the contact made above, is selected, added to the relations
            // and saved.
            TestAddin.Ui(() => TestAddin.Field<ListView>(picker, "listViewResults").Items[0].Selected = true);
            TestAddin.Click(picker, "buttonAdd_Click");
            TestAddin.Click(picker, "buttonSave_Click");

            Assert.Equal("Contacts", new SyncDataManager().GetAppointmentRelationships(appointment.EntryID)[contactId]);
            // Both the local relation store and the CRM must now hold the contact against the
            // meeting.
            Assert.Equal(new[] { contactId }, addin.helper.GetRelationships("Meetings", "Contacts", meetingId, "").ids.Select(i => i.id));
        }

        [Fact]
        public void RelationsAskedOfAServerThatCannotBeReachedComeBackAsNone()
        {
            // SetupClient points the helper at a loopback port on which the test expects no
            // server; the failed call must come back as a result with null ids instead of an
            // exception.
            var sh = new SugarHelper(true);
            sh.SetupClient("http://127.0.0.1:1");
            Assert.Null(sh.GetRelationships("Meetings", "Contacts", Guid.NewGuid().ToString(), "").ids);
        }

        [Fact]
        public void ArchiveFromAnOpenMailOpensTheArchiveWindowWithThatMail()
        {
            MailItem mail = Mail(name + " open", name + "@example.com");
            // Nothing is selected in the explorer here, so the mail can reach the archive window
            // only through its open window.
            mail.Display();

            TestAddin.Ui(() => new RibbonHook().buttonArchive_Action(null));

            ArchiveForm form = TestAddin.OpenForm<ArchiveForm>();
            Assert.Equal(new object[] { mail }, form.selectedEmails);
            Assert.Equal(name + "@example.com", TestAddin.Ui(() => form.text_query.Text));
        }

        [Fact]
        public void TheRightClickMenuListsTheSendersRecordsAndOpensTheArchiveWindowForOne()
        {
            Crm("Contacts", "first_name", "Fay", "last_name", name, "email1", name + "@example.com");
            Crm("Leads", "first_name", "Gus", "last_name", name, "email1", name + "@example.com");
            MailItem mail = Mail(name + " lookup", name + "@example.com");
            addin.Application.ActiveExplorer().AddToSelection(mail);
            addin.settings.populate_context_lookup_list = true;

            CommandBar bar = TestAddin.Ui(() => StandInStore.RaiseItemContextMenuDisplay(addin.Application.ActiveExplorer().Selection));

            var popup = (CommandBarPopup)bar.Controls["SugarCRM"];
            // Each entry reads module, colon, then first and last name, with the contact before
            // the lead.
            Assert.Equal(new[] { "Contacts: Fay " + name, "Leads: Gus " + name }, popup.Controls.Cast<CommandBarControl>().Select(c => c.Caption));
            // Controls is indexed from 1 as in Office, so index 1 is the contact entry; running it
            // opens the archive window, searched for that contact's full name and showing only
            // that contact under Contacts.
            TestAddin.Ui(() => ((CommandBarButton)popup.Controls[1]).Execute());
            ArchiveForm form = TestAddin.OpenForm<ArchiveForm>();
            Assert.Equal("Fay " + name, TestAddin.Ui(() => form.text_query.Text));
            Assert.Equal(new[] { "Fay " + name }, TestAddin.Ui(() => TestAddin.Field<TreeView>(form, "treeViewResults").Nodes.Cast<TreeNode>().Single(n => n.Text == "Contacts").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
        }
    }
}
