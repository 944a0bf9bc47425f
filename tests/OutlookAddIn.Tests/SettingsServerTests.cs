/*
 * Tests the settings form's server jobs: log-in test, LDAP log-in, proxy test, HTTP authentication
 * test, and the update check and download. Each test sets controls by field name, clicks handlers
 * and compares the dialog texts joined into one string. Tests needing server options the shared
 * host lacks start their own CRM server process on a free loopback port through sh. They wait
 * until it accepts connections and kill it in finally; the proxy test also runs tinyproxy from a
 * generated config. Dispose puts back the process-wide proxy, the start-up check, the feed address
 * and the confirmation answer.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace OutlookAddIn.Tests
{
    /// <summary>
    /// The settings screen's jobs that need a server: Test, Test proxy, Test HTTP authentication and
    /// the update check, against the CRM server's stand-in (a second one where it needs other options).
    /// </summary>
    public class SettingsServerTests : IDisposable
    {
        readonly OSOP addin = TestAddin.Start();
        /// <summary>
        /// Saved so Dispose can restore the process-wide default proxy, which proxy settings can
        /// change.
        /// </summary>
        readonly IWebProxy defaultProxy = WebRequest.DefaultWebProxy;

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = defaultProxy;
            addin.settings.check_on_startup = false;
            // Update tests point the feed at temporary files, so it is set back to the fixture
            // host's feed.
            addin.settings.update_url = TestAddin.Host + "/updates/OOP-updates.xml";
            TestAddin.Ui(TestAddin.CloseForms);
            // Confirmation boxes go back to answering No, so a later update check does not start a
            // download.
            Dialogs.Answer = DialogResult.No;
            Dialogs.Take();
        }

        SettingsForm Open()
        {
            SettingsForm form = TestAddin.Ui(() => { var f = new SettingsForm(); f.Show(); return f; });
            // Opening the form can raise dialogs; dropping them keeps Click's result to the
            // handler's own messages.
            Dialogs.Take();
            return form;
        }

        static void Set(SettingsForm form, string name, object value)
        {
            TestAddin.Ui(() =>
            {
                Control c = TestAddin.Field<Control>(form, name);
                // Check boxes take a bool and other controls take Text from a string; another
                // value type throws InvalidCastException inside the UI call.
                if (c is CheckBox) ((CheckBox)c).Checked = (bool)value; else c.Text = (string)value;
            });
        }

        static string Click(SettingsForm form, string handler)
        {
            TestAddin.Click(form, handler);
            // All dialogs the handler raised are joined with " | ", so an extra box makes the
            // exact-equality checks fail.
            return string.Join(" | ", Dialogs.Take());
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port, which is released on Stop for the
            // server to bind.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static bool Listening(int port)
        {
            // A connection that opens means something listens on the port; a refused one throws
            // SocketException and gives false.
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        /// <summary>Starts a command, its output dropped, and waits (bounded) until it listens on the port.</summary>
        static Process Run(string command, int port)
        {
            // exec makes the shell replace itself with the command, so the process id is the
            // command's own and Kill stops it; all output goes to /dev/null.
            Process p = Process.Start(new ProcessStartInfo("sh", "-c 'exec " + command + " >/dev/null 2>&1'") { UseShellExecute = false });
            // A command that is not listening after 20 seconds is killed before the assert fails,
            // so none is left running.
            if (!TestAddin.WaitFor(() => Listening(port), 20000)) Stop(p);
            Assert.True(Listening(port), command + " did not start");
            return p;
        }

        static string Stubs(string file)
        {
            // Walks up from the test assembly's folder to the first one holding stubs; if none
            // exists, root ends as null and Path.Combine throws instead of looping.
            string root = Path.GetDirectoryName(new Uri(typeof(TestAddin).Assembly.CodeBase).LocalPath);
            while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root);
            return Path.Combine(root, "stubs", file);
        }

        /// <summary>A CRM stand-in of its own, for options the fixture's server has not.</summary>
        static Process Server(int port, string options)
        {
            // The database file is named by port, so servers started on different ports keep
            // separate data.
            string db = Path.Combine(Path.GetTempPath(), "crm-settings-" + port + ".db");
            return Run("mono \"" + Stubs("CrmServer/bin/Debug/net48/CrmServer.exe") + "\" --port " + port + " --db \"" + db + "\" --user demo --password demo " + options, port);
        }

        static void Stop(Process p)
        {
            // Kill throws InvalidOperationException for a process that has already exited; it is
            // ignored so cleanup in finally cannot hide the test's own result.
            try { p.Kill(); p.WaitForExit(5000); } catch (InvalidOperationException) { }
        }

        [Fact]
        public void TestLogsInAndReportsAWrongPassword()
        {
            SettingsForm form = Open();
            // The form's stored settings must log in; then a wrong password must give the
            // authentication error.
            Assert.Equal("Sucessfully Loged In: You have successfully logged in.", Click(form, "button_test_Click"));
            Set(form, "text_password", "wrong");
            Assert.StartsWith("Authentication error: Could not authenticate", Click(form, "button_test_Click"));
        }

        [Fact]
        public void TestWithLdapLogsInAgainstAServerWithAnLdapKey()
        {
            int port = FreePort();
            Process server = Server(port, "--ldap-key s3cret");
            try
            {
                SettingsForm form = Open();
                Set(form, "text_host", "http://127.0.0.1:" + port);
                // With LDAP on and the server's key entered, the right credentials must log in.
                Set(form, "checkBoxEnableLDAP", true);
                Set(form, "textBoxLDAPkey", "s3cret");
                Assert.Equal("Sucessfully Loged In: You have successfully logged in.", Click(form, "button_test_Click"));
                Set(form, "text_password", "wrong");
                Assert.StartsWith("Authentication error", Click(form, "button_test_Click"));
                // the right password under another key fails too: the password went encrypted
                Set(form, "text_password", "demo");
                Set(form, "textBoxLDAPkey", "other");
                Assert.StartsWith("Authentication error", Click(form, "button_test_Click"));
            }
            finally
            {
                Stop(server);
            }
        }

        [Fact]
        public void AConnectionSetUpWhileTheServerIsDownLogsInOnceItIsUp()
        {
            int port = FreePort();
            // The helper is set up while nothing listens on the port; logging in after the server
            // starts must still succeed.
            var sh = new SugarHelper(true);
            sh.SetupClient("http://127.0.0.1:" + port);
            Process server = Server(port, "");
            try
            {
                Assert.True(sh.Authenticate("demo", "demo"));
            }
            finally
            {
                Stop(server);
            }
        }

        [Fact]
        public void ProxyTestPassesThroughTinyproxyAndFailsWhenItIsClosed()
        {
            // a loopback address never goes through a proxy: the server is named by the host name,
            // which the proxy must resolve to this machine's loopback address alone
            var getent = Process.Start(new ProcessStartInfo("getent", "ahostsv4 " + Dns.GetHostName()) { UseShellExecute = false, RedirectStandardOutput = true });
            // Each IPv4 address the host name resolves to must start with 127; the empty line
            // after getent's last address is allowed.
            foreach (string line in getent.StandardOutput.ReadToEnd().Split('\n'))
                Assert.True(line == "" || line.StartsWith("127."), Dns.GetHostName() + " is not a loopback name: " + line);
            int port = FreePort(), proxyPort = FreePort();
            Process server = Server(port, "--listen +");
            string dir = Path.Combine(Path.GetTempPath(), "tinyproxy-" + proxyPort);
            Directory.CreateDirectory(dir);
            string log = Path.Combine(dir, "tinyproxy.log");
            // The proxy listens and accepts only on loopback and logs each connection to the log
            // file, which is later searched for the request.
            File.WriteAllText(Path.Combine(dir, "tinyproxy.conf"), "Port " + proxyPort + "\nListen 127.0.0.1\nTimeout 30\nAllow 127.0.0.1\nLogLevel Connect\nLogFile \"" + log + "\"\n");
            // -d keeps tinyproxy in the foreground so the Process tracks it, and timeout ends it
            // after 120 seconds even if cleanup never runs.
            Process proxy = Run("timeout 120 tinyproxy -d -c \"" + Path.Combine(dir, "tinyproxy.conf") + "\"", proxyPort);
            try
            {
                SettingsForm form = Open();
                string host = "http://" + Dns.GetHostName() + ":" + port;
                Set(form, "text_host", host);
                Set(form, "checkBoxUseProxy", true);
                Set(form, "textBoxProxyServer", "127.0.0.1");
                Set(form, "textBoxProxyPort", proxyPort.ToString());
                Assert.Equal("Ok: Proxy settings are ok.", Click(form, "buttonProxytest_Click"));
                // The proxy log must show the SOAP POST to the full host address, proving the test
                // request went through the proxy.
                Assert.Contains("POST " + host + "/soap.php", File.ReadAllText(log));

                // timeout passes the TERM on to tinyproxy
                Process.Start("kill", "-TERM " + proxy.Id).WaitForExit();
                // Waits for the proxy to exit and its port to close, so the second test meets a
                // refused connection.
                Assert.True(proxy.WaitForExit(10000));
                Assert.False(Listening(proxyPort));
                Assert.StartsWith("Unable to connect to proxy server", Click(form, "buttonProxytest_Click"));
            }
            finally
            {
                Stop(proxy);
                Stop(server);
                // Removes the generated config and log along with their folder.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void HttpAuthTestShowsTheServersStatus()
        {
            int port = FreePort();
            // This server demands HTTP basic authentication with the user and password the form
            // then enters.
            Process server = Server(port, "--http-auth web:pw");
            try
            {
                SettingsForm form = Open();
                Set(form, "text_host", "http://127.0.0.1:" + port);
                Set(form, "checkBoxHTTPAuth", true);
                Set(form, "textBoxHTTPUser", "web");
                Set(form, "textBoxHTTPPassword", "pw");
                Assert.Equal("Test: Server responded with status code: OK", Click(form, "buttonTestHTTPAuth_Click"));
                Set(form, "textBoxHTTPPassword", "bad");
                // A wrong HTTP password must come back as Unauthorized in the result box.
                Assert.Equal("Result: Basic HTTP authentication result: Unauthorized - Unauthorized", Click(form, "buttonTestHTTPAuth_Click"));
            }
            finally
            {
                Stop(server);
            }
        }

        [Fact]
        public void HttpAuthTestReportsAHostThatIsNotAnAddress()
        {
            SettingsForm form = Open();
            // A host without a scheme cannot be turned into a request address, so the test must
            // end in the error box.
            Set(form, "text_host", "crm.example.com");
            Set(form, "checkBoxHTTPAuth", true);
            Assert.StartsWith("Error: Unable to authenticate with the settings provided.", Click(form, "buttonTestHTTPAuth_Click"));
        }

        [Fact]
        public void TestLogsInWithAnEmptyProxyPortWhenNoProxyIsUsed()
        {
            SettingsForm form = Open();
            // With no proxy in use, an empty proxy port must not stop the log-in test.
            Set(form, "textBoxProxyPort", "");
            Assert.Equal("Sucessfully Loged In: You have successfully logged in.", Click(form, "button_test_Click"));
        }

        /// <summary>
        /// Waits until the file the feed names has arrived at the path, whole, and for the box that
        /// opening it shows under Mono (bounded: where opening works there is none).
        /// </summary>
        static void AssertDownloaded(string path)
        {
            // The update zip served by the server; comparing all bytes proves the download arrived
            // whole and unchanged.
            byte[] shipped = File.ReadAllBytes(Stubs("CrmServer/updates/OutlookAddIn-4.1.0.0.zip"));
            // Waits for the full length, since the file can be seen while it is still being
            // written.
            Assert.True(TestAddin.WaitFor(() => File.Exists(path) && new FileInfo(path).Length == shipped.Length), "no download at " + path);
            Assert.Equal(shipped, File.ReadAllBytes(path));
            // Waits up to 5 seconds for the opening error and drops the dialogs either way; the
            // result is not asserted because where opening works no box appears.
            TestAddin.WaitFor(() => Dialogs.Take().Exists(d => d.StartsWith("Error: Error opening update")), 5000);
        }

        [Fact]
        public void UpdateCheckShowsTheVersionsAndDownloadFetchesTheFile()
        {
            SettingsForm form = Open();
            TestAddin.Ui(() => TestAddin.Field<TabControl>(form, "tabControl1").SelectedTab = TestAddin.Field<TabPage>(form, "tabPageUpdate"));
            Assert.Equal("4.0.0.0", form.labelYourVersion.Text);
            Assert.Equal("4.1.0.0", form.labelLatestVersion.Text);
            Assert.True(TestAddin.Ui(() => form.buttonDownloadUpdate.Visible));

            string path = TestAddin.Field<UpdateManager>(form, "updateManager").downloadPath;
            // Deleted first so AssertDownloaded sees this download and not one left from an
            // earlier run.
            File.Delete(path);
            TestAddin.Click(form, "buttonDownloadUpdate_Click");
            AssertDownloaded(path);
        }

        /// <summary>A feed file offering this version from this address.</summary>
        static string Feed(string version, string url)
        {
            // The file is named by version, so feeds for different versions do not overwrite each
            // other.
            string file = Path.Combine(Path.GetTempPath(), "feed-" + version + ".xml");
            File.WriteAllText(file, "<Updates><Update for=\"12\"><Name>OutlookAddIn</Name><Version>" + version + "</Version><Url>" + url + "</Url></Update></Updates>");
            return file;
        }

        [Fact]
        public void UpdateCheckComparesTheVersionsAsNumbers()
        {
            addin.settings.update_url = Feed("10.0.0.0", TestAddin.Host + "/updates/OutlookAddIn-10.0.0.0.zip");
            Assert.True(TestAddin.Ui(() => new UpdateManager(new SettingsForm()).GetUpdates()));
        }

        [Fact]
        public void DownloadThatFailsIsNotOpened()
        {
            // the server has no such file
            addin.settings.update_url = Feed("4.2.0.0", TestAddin.Host + "/updates/OutlookAddIn-4.2.0.0.zip");
            // The feed's address has no file on the server; GetUpdates reads the feed, and its
            // dialogs are dropped.
            UpdateManager manager = TestAddin.Ui(() => { var m = new UpdateManager(new SettingsForm()); m.GetUpdates(); return m; });
            Dialogs.Take();

            TestAddin.Ui(() => manager.DownloadUpdate());

            // The error comes after DownloadUpdate returns, so it is polled for with WaitFor.
            Assert.True(TestAddin.WaitFor(() => Dialogs.Take().Exists(d => d.StartsWith("Error: Error downloading update"))), "no download error shown");
        }

        [Fact]
        public void StartUpCheckAsksAboutTheNewerVersionAndYesDownloadsIt()
        {
            // CheckForUpdates is non-public, so it is found by reflection and invoked on the
            // running add-in.
            MethodInfo check = typeof(OSOP).GetMethod("CheckForUpdates", BindingFlags.NonPublic | BindingFlags.Instance);
            // The download path comes from a manager that has read the feed, and the file is
            // deleted so the later download is seen fresh.
            string path = TestAddin.Ui(() => { var m = new UpdateManager(new SettingsForm()); m.GetUpdates(); return m.downloadPath; });
            File.Delete(path);
            Dialogs.Take();

            // With check_on_startup off, as Dispose leaves it, the check must show nothing.
            TestAddin.Ui(() => check.Invoke(addin, null));
            Assert.Empty(Dialogs.Take());

            addin.settings.check_on_startup = true;
            Dialogs.Answer = DialogResult.Yes;
            TestAddin.Ui(() => check.Invoke(addin, null));
            Assert.Contains("Update available: There is an update available (V4.1.0.0)" + Environment.NewLine + "Would you like to download it now?", Dialogs.Take());
            AssertDownloaded(path);
        }
    }
}
