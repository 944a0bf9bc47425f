/*
 * Checks what starting the add-in without a licence key shows, and how LoadPlugin and UnloadPlugin
 * change the explorer's menu. Menu finds the add-in's top-level popup on the active menu bar, and
 * MenuCaptions flattens it depth-first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Core;
using Xunit;

namespace OutlookAddIn.Tests
{
    public class StartupTests
    {
        public static List<string> MenuCaptions(CommandBarControls controls)
        {
            var captions = new List<string>();
            foreach (CommandBarControl c in controls)
            {
                captions.Add(c.Caption);
                // Recurses into popups, so a submenu's captions follow their parent's caption in
                // the flat list.
                if (c is CommandBarPopup) captions.AddRange(MenuCaptions(((CommandBarPopup)c).Controls));
            }
            return captions;
        }

        public static List<string> Menu()
        {
            foreach (CommandBarControl c in TestAddin.Addin.Application.ActiveExplorer().CommandBars.ActiveMenuBar.Controls)
                if (c.Caption == "SugarCRM") return MenuCaptions(((CommandBarPopup)c).Controls);
            // Null when the add-in's popup is not on the menu bar.
            return null;
        }

        [Fact]
        public void StartWithoutKeyPromptsOpensSettingsAndLogs()
        {
            OSOP addin = TestAddin.Start();
            // StartupDialogs and StartupForms hold what Start showed, so the prompt and the opened
            // settings form can be checked afterwards.
            Assert.Contains(TestAddin.StartupDialogs, d => d.Contains(addin.licenseMan.MESSAGE_NO_LICENSE));
            Assert.Contains("SettingsForm", TestAddin.StartupForms);
            Assert.False(addin.isLoaded);
            Assert.Contains("Settings", Menu());
            // Before LoadPlugin only Settings is offered; Archive and the sync commands come with
            // loading.
            Assert.DoesNotContain("Archive", Menu());
            string log = File.ReadAllText(Environment.ExpandEnvironmentVariables(addin.settings.log_location));
            Assert.Contains("Starting add-in", log);
        }

        [Fact]
        public void LoadPluginAddsTheCommandsAndUnloadRemovesThem()
        {
            OSOP addin = TestAddin.Start();
            TestAddin.Ui(() => addin.LoadPlugin());
            try
            {
                Assert.True(addin.isLoaded);
                Assert.Subset(new HashSet<string>(Menu()), new HashSet<string> { "Settings", "Archive", "Create Contact", "Create Lead", "Create Account", "Sync", "All", "Contacts", "Tasks", "Appointments", "Calls" });
            }
            finally
            {
                // Unloads in finally, so a failed check does not leave the commands on the menu.
                TestAddin.Ui(() => addin.UnloadPlugin());
            }
            // After unloading, the popup holds exactly one entry.
            Assert.Equal(new List<string> { "Settings" }, Menu());
        }
    }
}
