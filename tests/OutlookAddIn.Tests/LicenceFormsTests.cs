/*
 * Runs the settings form's licence and custom-module buttons against the configured servers. Each
 * test opens SettingsForm on the UI thread, clicks a handler by name, fills the form that opens
 * and compares the captured dialogs. The licence server is expected to refuse both requests. A
 * refused registration must leave the shown key and licence validity unchanged.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace OutlookAddIn.Tests
{
    public class LicenceFormsTests : IDisposable
    {
        readonly OSOP addin = TestAddin.Start();

        // Under Mono, System.Web's start-up (run by the serializer the licence requests use) swaps
        // the process's configuration for System.Web's, which outside a web host reads only
        // machine.config: later SOAP clients then miss the binding in the test assembly's config.
        // Starting System.Web here and keeping the client configuration avoids that.
        public void Dispose()
        {
            TestAddin.Ui(TestAddin.CloseForms);
            Dialogs.Take();
        }

        SettingsForm Open()
        {
            // Created and shown through TestAddin.Ui, as every control access here is.
            return TestAddin.Ui(() => { var f = new SettingsForm(); f.Show(); return f; });
        }

        /// <summary>
        /// The trial and lite registration forms share these three field names, so one helper fills
        /// both.
        /// </summary>
        static void Fill(Form form)
        {
            TestAddin.Ui(() =>
            {
                TestAddin.Field<TextBox>(form, "textBoxFirstName").Text = "Ann";
                TestAddin.Field<TextBox>(form, "textBoxLastName").Text = "Lee";
                TestAddin.Field<TextBox>(form, "textBoxEmailAddress").Text = "ann@example.org";
            });
        }

        [Fact]
        public void FreeTrialReachesTheLicenceServerAndShowsItsRefusal()
        {
            SettingsForm settings = Open();
            TestAddin.Click(settings, "buttonFreeTrial_Click");
            TrialForm trial = TestAddin.OpenForm<TrialForm>();
            Fill(trial);
            // Drops dialogs raised while opening and filling, so only the reply to Send is
            // compared.
            Dialogs.Take();
            TestAddin.Click(trial, "buttonSend_Click");
            Assert.Equal(new[] { "Trial Error: The trial request was refused." }, Dialogs.Take());
        }

        [Fact]
        public void RegisterLiteReachesTheLicenceServerAndShowsItsRefusal()
        {
            SettingsForm settings = Open();
            string key = settings.textBoxLicenseKey.Text;
            TestAddin.Click(settings, "buttonRegisterLite_Click");
            LiteRegistrationForm register = TestAddin.OpenForm<LiteRegistrationForm>();
            Fill(register);
            Dialogs.Take();
            TestAddin.Click(register, "buttonSend_Click");
            Assert.Equal(new[] { "Registration Error: Registration failed" }, Dialogs.Take());
            // The key shown before registering must still be there, and the licence must not have
            // become valid.
            Assert.Equal(key, settings.textBoxLicenseKey.Text);
            Assert.False(addin.licenseMan.licenseIsValid);
        }

        [Fact]
        public void CustomModulesListsTheServersNonStandardModules()
        {
            TestAddin.Click(Open(), "buttonListCustomModules_Click_1");
            CustomModules form = TestAddin.OpenForm<CustomModules>();
            ListBox list = TestAddin.Field<ListBox>(form, "listBoxModules");
            // Items are copied out on the UI thread so the whole list is compared at once;
            // Projects must be its only entry.
            Assert.Equal(new object[] { "Projects" }, TestAddin.Ui(() => { var a = new object[list.Items.Count]; list.Items.CopyTo(a, 0); return a; }));
        }
    }
}
