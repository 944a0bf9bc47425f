/*
 * Drives the settings form on the UI thread and checks what reaches the stored settings. Each test
 * opens a form with Open, sets controls by their private field names through C, and fires handlers
 * by name with TestAddin.Click. A new Properties.Settings is then read to see what Save wrote,
 * while the settings field shows the copy held in memory. Dialogs records the message texts shown,
 * and Dialogs.Answer decides how questions are answered. Dispose puts back the folder answer, the
 * sent folder ID, the PRO flag, the open forms and the dialog answer so no test sees another's
 * state.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace OutlookAddIn.Tests
{
    public class SettingsTests : IDisposable
    {
        readonly OSOP addin = TestAddin.Start();
        /// <summary>
        /// Set from addin.settings, so it is the same object the add-in reads. Writes here change
        /// the running add-in without a Save.
        /// </summary>
        readonly Properties.Settings settings;

        public SettingsTests()
        {
            settings = addin.settings;
        }

        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so this reset runs
        /// after every test. The empty sent folder ID is saved as well as set, so a later re-read
        /// does not see the ID stored by FoldersArePickedAndCleared.
        /// </summary>
        public void Dispose()
        {
            StandInStore.PickFolderAnswer = null;
            settings.outboxFolderID = "";
            settings.Save();
            addin.licenseMan.PRO_UNLOCKED = false;
            TestAddin.Ui(TestAddin.CloseForms);
            Dialogs.Answer = DialogResult.No;
            // Drains the dialogs still queued. The next test's Take then returns only its own, as
            // the single-entry check in ASaveThatIsNotConfirmedLeavesTheSettingsInMemoryAsSaved
            // needs.
            Dialogs.Take();
        }

        SettingsForm Open()
        {
            // The form is built and shown inside TestAddin.Ui, which returns the lambda's value,
            // so the form belongs to the UI thread.
            return TestAddin.Ui(() => { var f = new SettingsForm(); f.Show(); return f; });
        }

        /// <summary>
        /// Reads a control through its field name. It is used for controls the form does not
        /// expose; text_username and textBoxLicenseKey are read directly.
        /// </summary>
        T C<T>(SettingsForm form, string name) { return TestAddin.Field<T>(form, name); }

        [Fact]
        public void TheScreenShowsTheSavedSettings()
        {
            SettingsForm form = Open();
            Assert.Equal(TestAddin.Host, C<TextBox>(form, "text_host").Text);
            Assert.Equal("demo", form.text_username.Text);
            // log_location may hold environment variables. The box shows the expanded path, so the
            // expected value is expanded the same way before comparing.
            Assert.Equal(Environment.ExpandEnvironmentVariables(settings.log_location), C<TextBox>(form, "textBoxLogLocation").Text);
            Assert.True(File.Exists(C<TextBox>(form, "textBoxLogLocation").Text), "View Log opens the log file");
        }

        [Fact]
        public void TypedLicenceKeysAreRefused()
        {
            SettingsForm form = Open();
            // One key is too short and the other is 25 letters long. Both must show the invalid
            // status and leave licenseIsValid false.
            foreach (string key in new[] { "SHORTKEY", "ABCDEFGHIJKLMNOPQRSTUVWXY" })
            {
                // Only the text is set and no button is clicked, so the check runs when the key
                // box's text changes.
                TestAddin.Ui(() => form.textBoxLicenseKey.Text = key);
                Assert.Equal("Key is Invalid", C<ToolStripStatusLabel>(form, "toolStripStatusLabelValid").Text);
                Assert.False(addin.licenseMan.licenseIsValid);
            }
        }

        [Fact]
        public void SaveKeepsTheValuesAcrossARestart()
        {
            SettingsForm form = Open();
            TestAddin.Ui(() =>
            {
                C<CheckBox>(form, "checkBoxAutomaticSearch").Checked = true;
                C<TextBox>(form, "textBoxMaxSearchResults").Text = "7";
            });
            TestAddin.Click(form, "button_save_Click");
            // the login works, so the licence is checked: with no key the prompt is shown
            Assert.Contains(Dialogs.Take(), d => d.Contains(addin.licenseMan.MESSAGE_NO_LICENSE));
            // A fresh Settings instance loads from the persisted settings, so it holds only what
            // Save wrote and nothing kept in memory.
            var reread = new Properties.Settings();
            Assert.True(reread.automatic_search);
            Assert.Equal(7, reread.max_search_results);
            // Without a licence the save ends at the prompt and the plugin stays unloaded.
            Assert.False(addin.isLoaded);
        }

        [Fact]
        public void ResetSyncTimeAndClearFieldCacheAreSaved()
        {
            // Both sync times and a cached dropdown status are saved first, so the later re-read
            // can only pass if the buttons overwrite persisted values.
            settings.contacts_last_sync = settings.calls_last_sync = "2026-01-02 03:04:05";
            settings.case_dropdown_status = "New";
            settings.Save();
            SettingsForm form = Open();
            // Answers Yes to the confirmation the reset button asks for; with No the times would
            // stay as seeded.
            Dialogs.Answer = DialogResult.Yes;
            TestAddin.Click(form, "button1_Click");
            TestAddin.Click(form, "buttonClearFieldCache_Click");
            var reread = new Properties.Settings();
            Assert.Equal("1970-01-01 00:00:00", reread.contacts_last_sync);
            Assert.Equal("1970-01-01 00:00:00", reread.calls_last_sync);
            Assert.True(string.IsNullOrEmpty(reread.case_dropdown_status));
        }

        [Fact]
        public void FoldersArePickedAndCleared()
        {
            addin.licenseMan.PRO_UNLOCKED = true;
            MAPIFolder inbox = addin.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
            MAPIFolder sent = addin.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail);
            // Folder references are stored as EntryID and StoreID joined by a bar, the same form
            // the picker Tags are checked against below.
            settings.outboxFolderID = sent.EntryID + "|" + sent.StoreID;
            settings.Save();
            // Every folder pick now returns the inbox, so each picker must show the inbox path and
            // ID.
            StandInStore.PickFolderAnswer = () => inbox;
            SettingsForm form = Open();
            // a Save that does not touch the stored sent folder keeps it
            TestAddin.Click(form, "button_save_Click");
            Dialogs.Take();
            Assert.Equal(sent.EntryID + "|" + sent.StoreID, new Properties.Settings().outboxFolderID);
            form = Open();
            // Each row holds the select handler, the clear handler (null for the outbox, which has
            // none) and the control that shows the chosen path.
            string[,] pickers =
            {
                { "buttonSelectFolder_Click", "buttonClearFolder_Click", "textBoxArchiveFolderName" },
                { "buttonSelectContactsFolder_Click", "buttonClearContactsFolder_Click", "textBoxContactsFolder" },
                { "buttonSelectTasksFolder_Click", "buttonClearTasksFolder_Click", "textBoxTasksFolder" },
                { "buttonSelectAppointmentsFolder_Click", "buttonClearAppointmentsFolder_Click", "textBoxAppointmentsFolder" },
                { "buttonSelectOutbox_Click", null, "labelSentPath" },
            };
            for (int i = 0; i < pickers.GetLength(0); i++)
            {
                TestAddin.Click(form, pickers[i, 0]);
                Control box = C<Control>(form, pickers[i, 2]);
                Assert.Equal(inbox.FolderPath, box.Text);
                // The Tag holds the EntryID|StoreID pair of the picked folder, apart from the path
                // text shown.
                Assert.Equal(inbox.EntryID + "|" + inbox.StoreID, box.Tag);
                if (pickers[i, 1] != null)
                {
                    TestAddin.Click(form, pickers[i, 1]);
                    Assert.Equal("", box.Text);
                }
            }
        }

        [Fact]
        public void SaveKeepsTheSavedNumbersForEmptyOrNonNumericBoxes()
        {
            // The saved numbers are captured before the boxes are emptied or filled with words.
            // Save must leave each of them as it was, not store zero.
            int[] saved = { settings.max_search_results, settings.proxy_port, settings.sync_max_records, settings.auto_sync_interval };
            addin.licenseMan.PRO_UNLOCKED = true;
            SettingsForm form = Open();
            TestAddin.Ui(() =>
            {
                C<TextBox>(form, "textBoxMaxSearchResults").Text = "";
                C<TextBox>(form, "textBoxProxyPort").Text = "";
                C<TextBox>(form, "textBoxSyncMaxRecords").Text = "forty";
                // The selection is cleared first so that the typed text is not one of the listed
                // intervals.
                C<ComboBox>(form, "comboBoxSyncInterval").SelectedItem = null;
                C<ComboBox>(form, "comboBoxSyncInterval").Text = "often";
            });
            TestAddin.Click(form, "button_save_Click");
            Dialogs.Take();
            var reread = new Properties.Settings();
            Assert.Equal(saved, new[] { reread.max_search_results, reread.proxy_port, reread.sync_max_records, reread.auto_sync_interval });
        }

        [Fact]
        public void ASaveThatIsNotConfirmedLeavesTheSettingsInMemoryAsSaved()
        {
            SettingsForm form = Open();
            // the login fails and the question is answered No
            TestAddin.Ui(() => C<TextBox>(form, "text_password").Text = "wrong");
            TestAddin.Click(form, "button_save_Click");
            Assert.Contains(Dialogs.Take(), d => d.StartsWith("Sybenex SugarCRM AddIn: Cannot connect"));
            Assert.Equal("demo", settings.password);
            // no language is selected
            TestAddin.Ui(() => C<ComboBox>(form, "comboBoxLangPicker").SelectedItem = null);
            TestAddin.Click(form, "button_save_Click");
            Assert.Equal(new[] { "Select a language: Please select a language" }, Dialogs.Take());
            Assert.Equal("demo", settings.password);
            Assert.NotEqual("", settings.language_dir);
        }

        [Fact]
        public void LanguageFilesAreListedAndTranslateLabels()
        {
            // A new GUID-named folder under the temp path keeps runs from sharing language files.
            string dir = Path.Combine(Path.GetTempPath(), "lang-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "de_de.lang"), "LBL_SYNC_IN_PROGRESS=Abgleich laeuft\n");
            // A non-.lang file sits next to the language file, and the picker must list only
            // de_de.lang.
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "");
            string shipped = settings.language_dir;
            settings.language_dir = dir;
            SettingsForm form = Open();
            ComboBox picker = C<ComboBox>(form, "comboBoxLangPicker");
            Assert.Equal(new object[] { "de_de.lang" }, TestAddin.Ui(() => { var a = new object[picker.Items.Count]; picker.Items.CopyTo(a, 0); return a; }));
            try
            {
                // After reloadLanguage, a newly opened SyncStatusFrm takes its label from the
                // LBL_SYNC_IN_PROGRESS line in the file.
                TestAddin.Ui(() => form.reloadLanguage(dir, "de_de.lang"));
                Label label = TestAddin.Ui(() => { var f = new SyncStatusFrm(); f.Show(); return TestAddin.Field<Label>(f, "labelSync"); });
                Assert.Equal("Abgleich laeuft", label.Text);
            }
            finally
            {
                // Runs even when an assertion fails. It puts back the saved directory and calls
                // LoadLanguage with a name that is not in dir.
                settings.language_dir = shipped;
                addin.language.LoadLanguage(dir, "none");
            }
        }
    }
}
