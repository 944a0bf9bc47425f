// Stands in for the mail client program: does what the Office runtime does with an add-in
// (load it, give it the Application, start it, ask for its ribbon object, shut it down) around an
// explorer window over the stand-in store.
// Usage: Host.exe store.xml [path-to-OutlookAddIn.dll]
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools;

namespace Host
{
    internal static class Program
    {
        /// <summary>The Application the add-in was given.</summary>
        internal static readonly ApplicationClass OutlookApp = new ApplicationClass();

        [STAThread]
        private static void Main(string[] args)
        {
            string storePath = args.Length > 0 ? args[0] : "store.xml";
            string addInPath = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OutlookAddIn.dll");
            // Mono's HttpWebRequest resumes its awaits on the calling thread's context: under the
            // WinForms one a SOAP call made on the UI thread would wait for itself until its timeout.
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
            System.Windows.Forms.Application.EnableVisualStyles();
            // the mail client's Windows environment names the roaming application-data folder
            if (Environment.GetEnvironmentVariable("APPDATA") == null)
                Environment.SetEnvironmentVariable("APPDATA", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            StandInStore.Load(storePath);

            ExplorerForm explorer = new ExplorerForm(OutlookApp);
            Type addInType = Assembly.LoadFrom(addInPath).GetTypes().First(t => t.IsSubclassOf(typeof(AddIn)) && !t.IsAbstract);
            AddIn addIn = (AddIn)Activator.CreateInstance(addInType, true);
            addIn.HostApplication = OutlookApp;
            try
            {
                addIn.OnStartup();
                Ribbon.Extensibility = addIn.GetRibbonExtensibility();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("The add-in failed to start:\n" + ex, "Host");
            }

            System.Windows.Forms.Application.Run(explorer);
            addIn.OnShutdown();
            StandInStore.Save(storePath);
        }
    }
}
