/*
 * Test support that launches a separate CRM server process on a free loopback port, then starts
 * the add-in once on a dedicated STA thread running a WinForms message loop. Tests call Start
 * first, then use Ui, Field, Click and OpenForm to drive the add-in's forms on that thread. A
 * background poller in Dialogs answers every message box that opens. It records each box's caption
 * and text, and StartupDialogs keeps those seen during start-up. Start is serialised by a lock and
 * caches its result, so later calls return the same add-in or rethrow the first start-up error.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace OutlookAddIn.Tests
{
    /// <summary>
    /// Starts the add-in once per test run as the mail client does (on a UI thread with a message
    /// loop), with the CRM server's stand-in running, and answers the message boxes it shows.
    /// </summary>
    public static class TestAddin
    {
        public static OSOP Addin;
        /// <summary>
        /// Messages shown while OnStartup ran, taken from Dialogs once start-up finishes.
        /// </summary>
        public static List<string> StartupDialogs;
        /// <summary>
        /// Type names of the forms that were open right after OnStartup; they are closed once
        /// recorded.
        /// </summary>
        public static List<string> StartupForms = new List<string>();
        public static int Port;
        /// <summary>
        /// A control created on the UI thread; Invoke on it is how other threads run work there.
        /// </summary>
        static Control invoker;
        /// <summary>
        /// Set once when start-up throws, so every later Start fails with the same cause instead of
        /// starting again.
        /// </summary>
        static System.Exception startError;
        static Process server;

        public static OSOP Start()
        {
            lock (typeof(TestAddin))
            {
                // A failed start is never retried: the error is rethrown as the inner exception of
                // each later call.
                if (startError != null) throw new InvalidOperationException("start-up failed", startError);
                if (Addin != null) return Addin;
                // Under Mono, System.Web's HttpRuntime (first used by a licence request) replaces the
                // configuration of a test domain with machine.config alone; start it now and keep ours.
                FieldInfo configSystem = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
                // Saves the current configuration system, forces HttpRuntime's static constructor
                // to run, then writes the saved value back over whatever that constructor
                // installed.
                object config = configSystem.GetValue(null);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(System.Web.HttpRuntime).TypeHandle);
                configSystem.SetValue(null, config);
                // Only fills APPDATA when it is unset, taking the value from the runtime's
                // application-data folder.
                if (Environment.GetEnvironmentVariable("APPDATA") == null)
                    Environment.SetEnvironmentVariable("APPDATA", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                // The server must be up and Port known before the settings below, which embed
                // Host.
                StartServer();
                var ready = new ManualResetEvent(false);
                var ui = new Thread(() =>
                {
                    // Mono's HttpWebRequest resumes its awaits on the calling thread's context: under the
                    // WinForms one a SOAP call made on this thread would wait for itself until its timeout.
                    WindowsFormsSynchronizationContext.AutoInstall = false;
                    invoker = new Control();
                    invoker.CreateControl();
                    // Signalled only after the control's handle exists, because Invoke on a
                    // control without a handle fails.
                    ready.Set();
                    System.Windows.Forms.Application.Run();
                });
                // A background thread, so the endless message loop does not keep the test process
                // alive.
                ui.IsBackground = true;
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                // Blocks until invoker is usable by Ui.
                ready.WaitOne();

                StandInStore.Reset();
                Properties.Settings s = Properties.Settings.Default;
                s.host = Host;
                s.username = "demo";
                s.password = "demo";
                s.update_url = Host + "/updates/OOP-updates.xml";
                s.license_api_url = Host + "/external/api.php";
                s.enable_logging = true;
                s.enable_debug = true;
                // Settings are saved before OnStartup so the add-in reads this host and these
                // credentials.
                s.Save();

                // no licence key: the prompt is answered Yes, which opens the settings screen
                Dialogs.Clear();
                // Yes for start-up only; it is reset to No once start-up completes.
                Dialogs.Answer = DialogResult.Yes;
                try
                {
                    Ui(() =>
                    {
                        // OnStartup runs on the UI thread so any forms it opens belong to the
                        // message loop.
                        var addin = new OSOP();
                        addin.HostApplication = new ApplicationClass();
                        addin.OnStartup();
                        Addin = addin;
                        foreach (Form f in System.Windows.Forms.Application.OpenForms) StartupForms.Add(f.GetType().Name);
                        // Called inside the Ui delegate, so the forms are closed on the thread
                        // that owns them.
                        CloseForms();
                    });
                }
                catch (System.Exception ex)
                {
                    // Recorded before rethrowing; Addin stays null because it is assigned only
                    // after OnStartup returns.
                    startError = ex;
                    throw;
                }
                StartupDialogs = Dialogs.Take();
                Dialogs.Answer = DialogResult.No;
                return Addin;
            }
        }

        public static string Host { get { return "http://127.0.0.1:" + Port; } }

        /// <summary>Runs the action on the add-in's UI thread.</summary>
        public static void Ui(Action action)
        {
            System.Exception error = null;
            // The exception is caught inside the delegate so it never reaches the message loop;
            // Invoke blocks until the action finishes.
            invoker.Invoke(new MethodInvoker(() => { try { action(); } catch (System.Exception ex) { error = ex; } }));
            // The action's exception is rethrown on the caller's thread, wrapped so its original
            // stack trace stays in InnerException.
            if (error != null) throw new TargetInvocationException(error);
        }

        public static T Ui<T>(Func<T> func)
        {
            T result = default(T);
            // The result variable is filled on the UI thread; Invoke has returned before it is
            // read here.
            Ui(() => { result = func(); });
            return result;
        }

        /// <summary>A private field of a form, such as one of its controls.</summary>
        public static T Field<T>(object target, string name)
        {
            // Instance fields are searched from the runtime type upward, so a private field
            // declared on a base form is found too.
            return (T)Member(target, t => t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)).GetValue(target);
        }

        /// <summary>Runs a form's event handler on the UI thread, as a click does.</summary>
        public static void Click(object target, string handler)
        {
            // Handlers are called with a null sender and EventArgs.Empty, so they must not depend
            // on either.
            Ui(() => Member(target, t => t.GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)).Invoke(target, new object[] { null, EventArgs.Empty }));
        }

        /// <summary>
        /// Walks from the object's runtime type through its base types and returns the first
        /// non-null result of find, which is invoked again to produce the value. The member must
        /// exist on the type or on one of its bases.
        /// </summary>
        static T Member<T>(object target, Func<Type, T> find) where T : class
        {
            for (Type t = target.GetType(); ; t = t.BaseType)
                if (find(t) != null) return find(t);
        }

        /// <summary>
        /// Polls the condition every 100 ms until it holds or the time runs out. With the default
        /// 30000 ms that is roughly 300 checks, and it returns false when the condition never held.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 30000)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                if (condition()) return true;
                Thread.Sleep(100);
            }
            // One last check after the deadline, so a condition that becomes true during the final
            // sleep still counts.
            return condition();
        }

        public static T OpenForm<T>() where T : Form
        {
            return Ui(() =>
            {
                // OpenForms is read on the UI thread; null means no form of type T is open.
                foreach (Form f in System.Windows.Forms.Application.OpenForms) if (f is T) return (T)f;
                return null;
            });
        }

        public static void CloseForms()
        {
            // A snapshot is taken first, because closing a form removes it from OpenForms and
            // would invalidate the running enumeration.
            var forms = new List<Form>();
            foreach (Form f in System.Windows.Forms.Application.OpenForms) forms.Add(f);
            foreach (Form f in forms) f.Close();
        }

        static void StartServer()
        {
            // Climbs from the test assembly's folder until a parent contains a stubs folder; the
            // server build is looked up there.
            string root = Path.GetDirectoryName(new Uri(typeof(TestAddin).Assembly.CodeBase).LocalPath);
            while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root);
            string exe = Path.Combine(root, "stubs/CrmServer/bin/Debug/net48/CrmServer.exe");
            // Binding to port 0 makes the OS choose a free port, which is read and then released
            // so the server can bind it.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            Port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The database file name includes the port, so runs on different ports use different
            // files.
            string db = Path.Combine(Path.GetTempPath(), "crm-test-" + Port + ".db");
            server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --port " + Port + " --db \"" + db + "\" --user demo --password demo")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // The output is redirected and read with an empty handler, so it is drained and
            // discarded.
            server.OutputDataReceived += (o, e) => { };
            server.BeginOutputReadLine();
            // The server is killed when the process exits or the domain unloads; exceptions, for
            // example when it has already exited, are ignored.
            AppDomain.CurrentDomain.ProcessExit += (o, e) => { try { server.Kill(); } catch { } };
            AppDomain.CurrentDomain.DomainUnload += (o, e) => { try { server.Kill(); } catch { } };
            // Waits up to 20 s until a TCP connection succeeds; the result is not checked, so
            // Start continues even if the server never answers.
            WaitFor(() =>
            {
                try { using (new TcpClient("127.0.0.1", Port)) return true; }
                catch (SocketException) { return false; }
            }, 20000);
        }
    }

    /// <summary>
    /// Answers the message boxes the add-in shows, on whichever thread they run, and keeps their
    /// captions and texts.
    /// </summary>
    public static class Dialogs
    {
        /// <summary>
        /// Volatile because the poller thread reads it while test threads change it.
        /// </summary>
        public static volatile DialogResult Answer = DialogResult.No;
        static readonly List<string> seen = new List<string>();
        /// <summary>
        /// Boxes already handled, so a box still closing on a later poll is not answered or
        /// recorded twice.
        /// </summary>
        static readonly HashSet<Form> answered = new HashSet<Form>();

        static Dialogs()
        {
            var t = new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(100);
                    var boxes = new List<Form>();
                    try
                    {
                        foreach (Form f in System.Windows.Forms.Application.OpenForms)
                            if (f.GetType().Name.Contains("MessageBox") && !answered.Contains(f)) boxes.Add(f);
                    }
                    catch (InvalidOperationException) { continue; }
                    foreach (Form box in boxes)
                    {
                        answered.Add(box);
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        // Whether the box offers Yes is read from its private button setting; such
                        // boxes get Answer and all others get OK.
                        bool yesNo = box.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box).ToString().Contains("Yes");
                        lock (seen) seen.Add(box.Text + ": " + text.GetValue(box));
                        DialogResult result = yesNo ? Answer : DialogResult.OK;
                        // The result is set through BeginInvoke on the box's own thread; assigning
                        // DialogResult to a modal form closes it.
                        box.BeginInvoke(new MethodInvoker(() => box.DialogResult = result));
                    }
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        public static void Clear() { lock (seen) seen.Clear(); }

        /// <summary>The dialogs seen since the last call.</summary>
        public static List<string> Take()
        {
            // Copies and clears under the same lock the poller uses, so no message is lost or
            // returned twice.
            lock (seen) { var list = new List<string>(seen); seen.Clear(); return list; }
        }
    }
}
