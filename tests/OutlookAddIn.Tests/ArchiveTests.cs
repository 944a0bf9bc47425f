/*
 * Runs the archive form end to end against a live CRM and an Outlook session. Each test seeds CRM
 * records through the helper and builds Outlook mail items. It then opens the form on the UI
 * thread, ticks result nodes, clicks handlers by name, and checks the captured dialogs, the mails'
 * category and what the CRM stored. Every instance starts the add-in and drops earlier dialogs.
 * Dispose switches off the settings and licence flag the tests turn on, and closes the forms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using OutlookAddIn.SugarCRM;
using Xunit;

namespace OutlookAddIn.Tests
{
    public class ArchiveTests : IDisposable
    {
        /// <summary>
        /// The add-in whose settings and licence flag the tests change, which is why Dispose sets
        /// them back to false.
        /// </summary>
        readonly OSOP addin = TestAddin.Start();
        // a name of its own for each test, so records of other tests do not match its searches
        readonly string name = "Archer" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public ArchiveTests()
        {
            // Takes and drops the dialogs recorded before the test, so later Dialogs.Take results
            // hold only this test's messages.
            Dialogs.Take();
        }

        public void Dispose()
        {
            // Tests turn these on, so each test ends with automatic search, the confirmation box
            // and the professional licence off again.
            addin.settings.automatic_search = false;
            addin.settings.show_confirmation = false;
            addin.licenseMan.PRO_UNLOCKED = false;
            // Forms are closed on the UI thread, and any dialogs raised while closing are dropped.
            TestAddin.Ui(TestAddin.CloseForms);
            Dialogs.Take();
        }

        /// <summary>
        /// Creates a record in module from alternating name and value arguments and returns its new
        /// id, logging in before each write. An odd count of fields makes fields[i + 1] run past
        /// the end and throw.
        /// </summary>
        string Crm(string module, params string[] fields)
        {
            var values = new List<name_value>();
            // Pairs consecutive arguments: {"first_name", "Ann", "last_name", x} gives
            // first_name=Ann and last_name=x.
            for (int i = 0; i < fields.Length; i += 2) values.Add(addin.helper.SetNameValuePair(fields[i], fields[i + 1]));
            Assert.True(addin.helper.Authenticate("demo", "demo"));
            return addin.helper.SetEntry(module, values.ToArray()).id;
        }

        /// <summary>The CRM e-mails with this subject, as id and the ids of the records of module they are related to.</summary>
        Dictionary<string, string[]> ArchivedEmails(string subject, string module)
        {
            var result = new Dictionary<string, string[]>();
            // Fetches at most 10 e-mails whose name equals the subject, asking only for id and
            // status.
            get_entry_list_result emails = addin.helper.GetEntryList("Emails", "emails.name = '" + subject + "'", 10, "", 0, false, new[] { "id", "status" });
            foreach (entry_value e in emails.entry_list)
            {
                // Every match must have been stored with status archived, or the test fails here.
                Assert.Equal("archived", addin.helper.GetValueByKey(e, "status"));
                id_mod[] ids = addin.helper.GetRelationships("Emails", module, e.id, "").ids;
                // A relationship reply without ids becomes an empty array, so an unlinked e-mail
                // maps to a comparable empty value rather than null.
                result[e.id] = ids == null ? new string[0] : ids.Select(i => i.id).ToArray();
            }
            return result;
        }

        /// <summary>
        /// Creates a mail in the default inbox with subject, body and sender set, and saves it so
        /// the form gets a stored item to archive.
        /// </summary>
        MailItem Mail(string subject, string sender)
        {
            var inbox = addin.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
            var mail = (MailItem)inbox.Items.Add(OlItemType.olMailItem);
            mail.Subject = subject;
            mail.Body = "About " + subject;
            mail.SenderEmailAddress = sender;
            mail.ReceivedTime = DateTime.Now;
            mail.Save();
            return mail;
        }

        /// <summary>
        /// Builds and shows the form through TestAddin.Ui, as every control access in these tests
        /// does, with the selected mails and the query already filled in.
        /// </summary>
        ArchiveForm Open(List<object> mails, string query)
        {
            return TestAddin.Ui(() =>
            {
                var f = new ArchiveForm();
                f.selectedEmails = mails;
                f.text_query.Text = query;
                f.Show();
                return f;
            });
        }

        TreeNode Tick(ArchiveForm form, string module, string text)
        {
            TreeView tree = TestAddin.Field<TreeView>(form, "treeViewResults");
            return TestAddin.Ui(() =>
            {
                // Single throws unless the module's top-level node and the child with exactly this
                // text each occur once, so a search that missed or doubled the record fails the
                // test.
                TreeNode node = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == module).Nodes.Cast<TreeNode>().Single(n => n.Text == text);
                node.Checked = true;
                return node;
            });
        }

        [Fact]
        public void TwoMailsAreArchivedWithAttachmentAgainstAContactAndAnAccountFoundBySearch()
        {
            // The contact's e-mail address is the sender of both mails and the account shares the
            // generated name, so one search for name finds both records.
            string contactId = Crm("Contacts", "first_name", "Ann", "last_name", name, "email1", name + "@example.com");
            string accountId = Crm("Accounts", "name", name + " Ltd");
            MailItem first = Mail(name + " offer", name + "@example.com");
            MailItem second = Mail(name + " order", name + "@example.com");
            // Only the second mail gets an attachment; the note check below expects its file name
            // for the second mail and no note for the first.
            string file = Path.Combine(Path.GetTempPath(), name + ".txt");
            File.WriteAllText(file, "order lines");
            second.Attachments.Add(file);
            second.Save();
            // With automatic search on, the nodes are ticked without a click on search; with
            // confirmation on, archiving reports the count in a box.
            addin.settings.automatic_search = true;
            addin.settings.show_confirmation = true;

            ArchiveForm form = Open(new List<object> { first, second }, name);
            Tick(form, "Contacts", "Ann " + name);
            Tick(form, "Accounts", name + " Ltd");
            TestAddin.Click(form, "buttonArchive_Click");

            Assert.Equal(new[] { "Archive: 2 email(s) archived to SugarCRM." }, Dialogs.Take());
            foreach (MailItem mail in new[] { first, second })
            {
                // Each archived mail must carry the add-in's category.
                Assert.Equal(addin.CATEGORY, mail.Categories);
                var emails = ArchivedEmails(mail.Subject, "Contacts");
                Assert.Equal(new[] { contactId }, emails.Single().Value);
                Assert.Equal(new[] { accountId }, ArchivedEmails(mail.Subject, "Accounts").Single().Value);
                // Attachments are looked up as notes whose parent is the archived CRM e-mail.
                get_entry_list_result notes = addin.helper.GetEntryList("Notes", "notes.parent_id = '" + emails.Single().Key + "'", 10, "", 0, false, new[] { "id", "filename" });
                Assert.Equal(mail == second ? new[] { name + ".txt" } : new string[0], notes.entry_list.Select(n => addin.helper.GetValueByKey(n, "filename")).ToArray());
            }
        }

        [Fact]
        public void AnEmptySearchShowsNoResultsAndArchivesNothing()
        {
            MailItem mail = Mail(name + " nobody", "nobody@example.com");
            ArchiveForm form = Open(new List<object> { mail }, "");
            // Neither an empty query nor a name no record has may put any node in the tree.
            foreach (string query in new[] { "", name + "-unknown" })
            {
                TestAddin.Ui(() => form.text_query.Text = query);
                TestAddin.Click(form, "button_search_Click");
                Assert.Empty(TestAddin.Field<TreeView>(form, "treeViewResults").Nodes);
            }
            // Archiving with nothing ticked must show the error, leave the mail uncategorised and
            // create no CRM e-mail.
            TestAddin.Click(form, "buttonArchive_Click");

            Assert.Equal(new[] { "Error: Please select at least one record to archive to." }, Dialogs.Take());
            Assert.Equal("", mail.Categories);
            Assert.Empty(ArchivedEmails(mail.Subject, "Contacts"));
        }

        [Fact]
        public void SendAndArchiveSendsTheMailBeingWrittenAndArchivesIt()
        {
            string contactId = Crm("Contacts", "first_name", "Bob", "last_name", name, "email1", name + "@example.com");
            var mail = (MailItem)addin.Application.CreateItem(OlItemType.olMailItem);
            mail.To = name + "@example.com";
            mail.Subject = name + " quote";
            mail.Display();

            // The ribbon action acts on the mail being written, which was displayed but never
            // saved, and opens the archive form for it.
            TestAddin.Ui(() => new RibbonHook().buttonSendArchive_Action(null));
            ArchiveForm form = TestAddin.OpenForm<ArchiveForm>();
            // No automatic search is on here, so the search is clicked before ticking.
            TestAddin.Click(form, "button_search_Click");
            Tick(form, "Contacts", "Bob " + name);
            TestAddin.Click(form, "buttonArchive_Click");

            // The sent mail's parent must be the Sent Items folder; EntryID is compared because
            // two folder objects for one folder need not be equal.
            Assert.Equal(addin.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail).EntryID, ((MAPIFolder)mail.Parent).EntryID);
            Assert.Equal(addin.CATEGORY, mail.Categories);
            Assert.Equal(new[] { contactId }, ArchivedEmails(mail.Subject, "Contacts").Single().Value);
        }

        [Fact]
        public void AddressBookNeedsTheProfessionalLicenceAndAddsChosenContacts()
        {
            Crm("Contacts", "first_name", "Cy", "last_name", name, "email1", name + "@example.com");
            var mail = (MailItem)addin.Application.CreateItem(OlItemType.olMailItem);
            mail.Display();

            // Without the professional licence, the action only shows the licence notice and opens
            // no address book.
            TestAddin.Ui(() => new RibbonHook().buttonAddressBook_Action(null));
            Assert.Equal(new[] { "Information: " + addin.licenseMan.NOTIFY_LICENSE_REQUIRED }, Dialogs.Take());
            Assert.Null(TestAddin.OpenForm<AddressBook>());

            // Once unlocked, the tick on the first found contact followed by Add must put that
            // contact's address into To.
            addin.licenseMan.PRO_UNLOCKED = true;
            TestAddin.Ui(() => new RibbonHook().buttonAddressBook_Action(null));
            AddressBook book = TestAddin.OpenForm<AddressBook>();
            TestAddin.Ui(() => TestAddin.Field<TextBox>(book, "textBoxQuery").Text = name);
            TestAddin.Click(book, "buttonSearch_Click");
            TestAddin.Ui(() => TestAddin.Field<ListView>(book, "listViewContacts").Items[0].Checked = true);
            TestAddin.Click(book, "buttonAdd_Click");

            Assert.Equal(name + "@example.com", mail.To);
        }
    }
}
