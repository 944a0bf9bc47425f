/*
 * Handles the settings form's buttons and links: backing up and restoring settings, translating
 * the visible captions, clearing cached dropdown values, testing Basic HTTP authentication against
 * the configured host, activating a licence key and choosing a folder. Activation is the longest
 * path. It checks the connection settings, hashes the normalised host into an identifier, posts
 * the form data to the licence URL held in the settings through MakeJSONRequest, deserialises the
 * reply into RestObject and writes the returned licence key into its text box. The HTTP test
 * changes process-wide ServicePointManager state, and only the certificate callback is undone
 * afterwards. The cache-clearing handler nulls fields on the shared settings object and saves it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Data.SQLite;
using System.Web;
using System.Collections;
using System.Web.Script.Serialization;

namespace OutlookAddIn
{
    public partial class SettingsForm : Form
    {
        private void buttonBackup_Click(object sender, EventArgs e)
        {
            // The confirmation appears only when BackupSettings returns true; a false result
            // produces no message from this handler.
            if(BackupSettings()){
                Globals.OSOP.ShowMessage("Settings sucessfully copied to Application installation directory", "Done","ok");
            }
        }

        private void buttonRestore_Click(object sender, EventArgs e)
        {
            if (RestoreSettings())
            {
                // LoadSettings runs only after RestoreSettings reports success; a failed restore
                // leaves the controls as they are and shows an error instead.
                LoadSettings();
            }
            else
            {
                Globals.OSOP.ShowMessage("Unable to restore settings", "Error", "error");
            }
        }

        private void buttonListCustomModules_Click_1(object sender, EventArgs e)
        {
            // A new CustomModules window is created on each click, and Show opens it without
            // blocking, so repeated clicks can open several windows at once.
            CustomModules cd = new CustomModules();
            cd.Show();
        }

        private void SetLangStrings()
        {
            
            // Every caption is set inside one try block. If one assignment throws, the assignments
            // after it are skipped and those controls keep their current text. For example, if
            // TabPages["tabPageSync"] finds no page, it returns null and reading its Text throws,
            // so the later tab, button, label and checkbox captions stay untranslated.
            try
            {
                // Each Translate call gets a key plus the control's current text. Several controls
                // share one key, such as LBL_PANEL_MISC for the four misc panels and
                // LBL_SETTINGS_USERNAME for the three user name labels.
                panelArchiveMisc.Text = Globals.OSOP.language.Translate("LBL_PANEL_MISC", panelArchiveMisc.Text);
                panelArchivePrefs.Text = Globals.OSOP.language.Translate("LBL_PANEL_ARCHIVE_PREFS", panelArchivePrefs.Text);
                panelArchiveTo.Text = Globals.OSOP.language.Translate("LBL_PANEL_ARCHIVE_TO", panelArchiveTo.Text);
                panelAutoMisc.Text = Globals.OSOP.language.Translate("LBL_PANEL_MISC", panelAutoMisc.Text);
                panelCases.Text = Globals.OSOP.language.Translate("LBL_PANEL_CASES", panelCases.Text);
                panelConnection.Text = Globals.OSOP.language.Translate("LBL_PANEL_CONNECTION", panelConnection.Text);
                panelFieldCache.Text = Globals.OSOP.language.Translate("LBL_PANEL_FIELD_CACHE", panelFieldCache.Text);
                panelLanguage.Text = Globals.OSOP.language.Translate("LBL_PANEL_LANGUAGE", panelLanguage.Text);
                panelLDAP.Text = Globals.OSOP.language.Translate("LBL_PANEL_LDAP", panelLDAP.Text);
                panelLicence.Text = Globals.OSOP.language.Translate("LBL_PANEL_LICENCE", panelLicence.Text);
                panelLimitArchive.Text = Globals.OSOP.language.Translate("LBL_PANEL_LIMIT_ARCHIVE", panelLimitArchive.Text);
                panelLocation.Text = Globals.OSOP.language.Translate("LBL_PANEL_LOCATION", panelLocation.Text);
                panelLogfileLocation.Text = Globals.OSOP.language.Translate("LBL_PANEL_LOG_FILE_LOCATION", panelLogfileLocation.Text);
                panelProxyMisc.Text = Globals.OSOP.language.Translate("LBL_PANEL_MISC", panelProxyMisc.Text);
                panelProxySettings.Text = Globals.OSOP.language.Translate("LBL_PANEL_PROXY_SETTINGS", panelProxySettings.Text);
                panelStartup.Text = Globals.OSOP.language.Translate("LBL_PANEL_STARTUP", panelStartup.Text);
                panelSyncAppointments.Text = Globals.OSOP.language.Translate("LBL_PANEL_SYNC_APPOINTMENTS", panelSyncAppointments.Text);
                panelSyncAuto.Text = Globals.OSOP.language.Translate("LBL_PANEL_SYNC_AUTO", panelSyncAuto.Text);
                panelSyncContacts.Text = Globals.OSOP.language.Translate("LBL_PANEL_SYNC_CONTACTS", panelSyncContacts.Text);
                panelSyncMisc.Text = Globals.OSOP.language.Translate("LBL_PANEL_MISC", panelSyncMisc.Text);
                panelSyncTasks.Text = Globals.OSOP.language.Translate("LBL_PANEL_SYNC_TASKS", panelSyncTasks.Text);
                panelUpdates.Text = Globals.OSOP.language.Translate("LBL_PANEL_UPDATES", panelUpdates.Text);
                panelBasicAuth.Text = Globals.OSOP.language.Translate("LBL_PANEL_HTTP_AUTH", panelBasicAuth.Text); 

                //** tabs
                tabControl1.TabPages["tabPageGeneral"].Text = Globals.OSOP.language.Translate("LBL_TAB_GENERAL", tabControl1.TabPages["tabPageGeneral"].Text);
                // Tab pages are looked up by their Name string, so renaming a page in the designer
                // without changing it here breaks this lookup at run time, not at compile time.
                tabControl1.TabPages["tabPageArchive"].Text = Globals.OSOP.language.Translate("LBL_TAB_ARCHIVE", tabControl1.TabPages["tabPageArchive"].Text);
                tabControl1.TabPages["tabPageAdvanced"].Text = Globals.OSOP.language.Translate("LBL_TAB_ADVANCED", tabControl1.TabPages["tabPageAdvanced"].Text);
                tabControl1.TabPages["tabPageSync"].Text = Globals.OSOP.language.Translate("LBL_TAB_SYNC", tabControl1.TabPages["tabPageSync"].Text);
                tabControl1.TabPages["tabPageAutomation"].Text = Globals.OSOP.language.Translate("LBL_TAB_AUTOMATION", tabControl1.TabPages["tabPageAutomation"].Text);
                tabControl1.TabPages["tabPageUpdate"].Text = Globals.OSOP.language.Translate("LBL_TAB_UPDATES", tabControl1.TabPages["tabPageUpdate"].Text);
                tabControl1.TabPages["tabPageLanguage"].Text = Globals.OSOP.language.Translate("LBL_TAB_LANGUAGE", tabControl1.TabPages["tabPageLanguage"].Text);
                tabControl1.TabPages["tabPageLogging"].Text = Globals.OSOP.language.Translate("LBL_TAB_LOGGING", tabControl1.TabPages["tabPageLogging"].Text);


                //** buttons
                button_cancel.Text = Globals.OSOP.language.Translate("LBL_BUTTON_CANCEL", button_cancel.Text);
                button_save.Text = Globals.OSOP.language.Translate("LBL_BUTTON_SAVE", button_save.Text);
                button_test.Text = Globals.OSOP.language.Translate("LBL_BUTTON_TEST", button_test.Text);
                buttonProxytest.Text = Globals.OSOP.language.Translate("LBL_BUTTON_TEST", buttonProxytest.Text);
                buttonDownloadUpdate.Text = Globals.OSOP.language.Translate("LBL_BUTTON_DOWNLOAD", buttonDownloadUpdate.Text);
                buttonManageAddresses.Text = Globals.OSOP.language.Translate("LBL_BUTTON_MANAGE_IGNORED", buttonManageAddresses.Text);
                buttonRestore.Text = Globals.OSOP.language.Translate("LBL_BUTTON_RESTORE_SETTINGS", buttonRestore.Text);
                buttonSelectAppointmentsFolder.Text = Globals.OSOP.language.Translate("LBL_BUTTON_SELECT", buttonSelectAppointmentsFolder.Text);
                buttonSelectContactsFolder.Text = Globals.OSOP.language.Translate("LBL_BUTTON_SELECT", buttonSelectContactsFolder.Text);
                buttonSelectTasksFolder.Text = Globals.OSOP.language.Translate("LBL_BUTTON_SELECT", buttonSelectTasksFolder.Text);
                buttonClearFieldCache.Text = Globals.OSOP.language.Translate("LBL_BUTTON_CLEAR_FIELD_CACHE", buttonClearFieldCache.Text);
                buttonResetSync.Text = Globals.OSOP.language.Translate("LBL_BUTTON_RESET_SYNC_TIME", buttonResetSync.Text);
                buttonProxytest.Text = Globals.OSOP.language.Translate("LBL_BUTTON_TEST", buttonProxytest.Text);
                buttonViewLog.Text = Globals.OSOP.language.Translate("LBL_BUTTON_VIEW_LOG", buttonViewLog.Text);
                buttonActivate.Text = Globals.OSOP.language.Translate("LBL_BUTTON_ACTIVATE", buttonActivate.Text);

                //** labels
                labelArchiveControl.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_CONTROL_AUTO", labelArchiveControl.Text);
                labelArchiveToIn.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_ARCHIVE_TO_INBOUND", labelArchiveToIn.Text);
                labelArchiveToOut.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_ARCHIVE_TO_OUTBOUND", labelArchiveToOut.Text);
                labelCaseArchiveHint.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_AUTO_ARCHIVE_CASE_HINT", labelCaseArchiveHint.Text);
                labelKey.Text = Globals.OSOP.language.Translate("LBL_KEY", labelKey.Text);
                labelLDAPKey.Text = Globals.OSOP.language.Translate("LBL_KEY", labelLDAPKey.Text);
                labelMaxSearchResults.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_MAX_SEARCH_RESULTS", labelMaxSearchResults.Text);
                labelSyncHint.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_SYNC_HINT", labelSyncHint.Text);
                labelUser.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_USERNAME", labelUser.Text);
                labelPass.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_PASSWORD", labelPass.Text);
                labelClearFieldCache.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_CLEAR_FIELD_CACHE_INFO", labelClearFieldCache.Text);
                labelMins.Text = Globals.OSOP.language.Translate("LBL_MINUTES", labelMins.Text);
                labelEvery.Text = Globals.OSOP.language.Translate("LBL_EVERY", labelEvery.Text);
                labelMaxSync.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_MAX_SYNC", labelMaxSync.Text);
                labelProxyUser.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_USERNAME", labelProxyUser.Text);
                labelProxyPass.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_PASSWORD", labelProxyPass.Text);
                labelProxyServer.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_SERVER", labelProxyServer.Text);
                labelServer.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_SERVER", labelServer.Text);
                labelHTTPPassword.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_PASSWORD", labelHTTPPassword.Text);
                labelHTTPUser.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_USERNAME", labelHTTPUser.Text);
                labelActivationKey.Text = Globals.OSOP.language.Translate("LBL_ACTIVATION_KEY", labelActivationKey.Text);

                //** checkboxes
                checkBoxAutomaticCaseArchive.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_AUTO_ARCHIVE_CASE", checkBoxAutomaticCaseArchive.Text);
                checkBoxAutoArchiveContactsOutbound.Text = Globals.OSOP.language.Translate("LBL_CONTACTS", checkBoxAutoArchiveContactsOutbound.Text);
                checkBoxAutoArchiveLeadsOutbound.Text = Globals.OSOP.language.Translate("LBL_LEADS", checkBoxAutoArchiveLeadsOutbound.Text);
                checkBoxAutomaticArchiveContacts.Text = Globals.OSOP.language.Translate("LBL_CONTACTS",checkBoxAutomaticArchiveContacts.Text);
                checkBoxAutomaticArchiveLeads.Text = Globals.OSOP.language.Translate("LBL_LEADS", checkBoxAutomaticArchiveLeads.Text);
                checkBoxAutomaticSearch.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_AUTO_SEARCH", checkBoxAutomaticSearch.Text);
                checkBoxCheckOnStartUp.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_CHECK_UPDATES", checkBoxCheckOnStartUp.Text);
                checkBoxPopulateLookups.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_SHOW_RIGHT_CLICK", checkBoxPopulateLookups.Text);
                checkBoxShowConfirmations.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_SHOW_CONFIRMATION", checkBoxShowConfirmations.Text);
                checkBox_emailAttachments.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_ATTACHMENTS", checkBox_emailAttachments.Text);
                checkBoxShowRightClick.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_SHOW_RIGHT_CLICK", checkBoxShowRightClick.Text);
                checkBoxAutoSyncAppointments.Text = Globals.OSOP.language.Translate("LBL_APPOINTMENTS", checkBoxAutoSyncAppointments.Text);
                checkBoxAutoSyncContacts.Text = Globals.OSOP.language.Translate("LBL_CONTACTS", checkBoxAutoSyncContacts.Text);
                checkBoxAutoSyncTasks.Text = Globals.OSOP.language.Translate("LBL_TASKS", checkBoxAutoSyncTasks.Text);
                checkBoxAutoSyncCalls.Text = Globals.OSOP.language.Translate("LBL_CALLS", checkBoxAutoSyncCalls.Text);
                checkBoxGetAssignedRecords.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_GET_ASSIGNED_RECORDS", checkBoxGetAssignedRecords.Text);
                checkBoxGetAttendees.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_GET_ATTENDEES", checkBoxGetAttendees.Text);
                checkBoxEnableLDAP.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_ENABLE_LDAP", checkBoxEnableLDAP.Text);
                checkBoxExpect100.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_UTILISE_EXPECT_CONTINUE", checkBoxExpect100.Text);
                checkBoxUseProxy.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_USE_PROXY", checkBoxUseProxy.Text);
                checkBoxBypassLocal.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_BYPASS_PROXY_LOCAL", checkBoxBypassLocal.Text);
                checkBoxRelateToAccount.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_RELATE_ACCOUNT", checkBoxRelateToAccount.Text);
                checkBoxShowAutoSyncStatus.Text = Globals.OSOP.language.Translate("LBL_SETTINGS_SHOW_SYNC_STATUS", checkBoxShowAutoSyncStatus.Text);

            }
            catch (Exception e)
            {
                // A failure is only logged at DEBUG level; the user sees no message, and the form
                // keeps whatever captions were already set.
                Globals.OSOP.Log("Unable to load language strings:" + e.Message, "DEBUG");

            }
            
        }

        private void groupBox16_Enter(object sender, EventArgs e)
        {

        }

        private void linkLabelInvalidLicence_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start given a URL string hands it to the shell, which opens it in the
            // default browser.
            System.Diagnostics.Process.Start("http://www.addin-vendor.example/outlook-plugin-faq#invalidLicence");
        }

        private void checkBoxAutoSyncContacts_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void buttonClearFieldCache_Click(object sender, EventArgs e)
        {
            // Nulls seven cached dropdown lists: three for cases and four for bugs. The cache is
            // empty until these lists are filled again.
            settings.case_dropdown_priority = null;
            settings.case_dropdown_status = null;
            settings.case_dropdown_type = null;

            settings.bug_dropdown_priority = null;
            settings.bug_dropdown_source = null;
            settings.bug_dropdown_status = null;
            settings.bug_dropdown_type = null;

            Globals.OSOP.ShowMessage("The field cache has been cleared", "Sybenex Cache", "ok");

            // The cleared values are persisted only by this Save call, which runs after the
            // confirmation dialog has been closed.
            settings.Save();
        }

        private void groupBox20_Enter(object sender, EventArgs e)
        {

        }

        private void tabPageLogging_Click(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel6_Paint(object sender, PaintEventArgs e)
        {

        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void tabPageAdvanced_Click(object sender, EventArgs e)
        {

        }

        public bool ValidateRemoteCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors policyErrors)
        {
            // Accepts the server certificate only when the SSL policy reported no errors, so the
            // default validation result is kept while this callback is attached.
            return policyErrors == SslPolicyErrors.None;
        }

        private void buttonTestHTTPAuth_Click(object sender, EventArgs e)
        {
            // Both conditions are required: a non-empty host on the general tab and the HTTP auth
            // checkbox ticked. A host of only spaces passes the first check and fails later when
            // the Uri is built.
            if (this.text_host.Text != string.Empty && this.checkBoxHTTPAuth.Checked)
            {
                // Expect100Continue is a static, process-wide setting, so the value chosen here
                // also applies to later requests made elsewhere in the process.
                ServicePointManager.Expect100Continue = this.checkBoxExpect100.Checked;
                // The callback is added for the length of the test and removed in the finally
                // block. Removal with a new delegate works because delegates compare equal when
                // they share the target object and method.
                ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(ValidateRemoteCertificate);
                try
                {
                    // A host that is not an absolute URI makes the Uri constructor throw
                    // UriFormatException, which the general catch below reports to the user.
                    Uri uri = new Uri(this.text_host.Text);
                    // WebRequest.Create returns a non-HTTP request type for schemes such as ftp,
                    // so the as-cast yields null. The next line then throws
                    // NullReferenceException, which the general catch handles.
                    HttpWebRequest request = WebRequest.Create(uri) as HttpWebRequest;
                    request.Method = "GET";
                    request.Timeout = 10000;    //10 seconds

                    CredentialCache myCred = new CredentialCache();
                    // The credential cache only answers a Basic challenge from this exact URI. The
                    // header added next sends the credentials on the first request as well.
                    myCred.Add(uri, "Basic", new NetworkCredential(textBoxHTTPUser.Text, textBoxHTTPPassword.Text));
                    request.Credentials = myCred;
                    // Builds the Basic header from "user:password" in ASCII and then base64. For
                    // example, user "a" with password "b" gives "a:b", which becomes "Basic YTpi".
                    // ASCIIEncoding turns any non-ASCII character into '?' before encoding.
                    request.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(new ASCIIEncoding().GetBytes(textBoxHTTPUser.Text + ":" + textBoxHTTPPassword.Text)));

                    HttpWebResponse response = request.GetResponse() as HttpWebResponse;
                    // StatusCode.ToString() gives the enum name, so a 200 reply is shown as "OK",
                    // not "200".
                    string statusCode = response.StatusCode.ToString();
                    response.Close();
                    Globals.OSOP.ShowMessage("Server responded with status code: " + statusCode,"Test","ok");
                }
                catch (WebException ex)
                {
                    // GetResponse throws WebException for error statuses such as 401. In that case
                    // ex.Response holds the server's reply, and its code and description are
                    // shown. For example, a rejected password shows "Unauthorized - " followed by
                    // the server's description.
                    try
                    {
                        if (ex.Response != null)
                        {
                            using (WebResponse response = ex.Response)
                            {
                                // The cast expects an HTTP response. Any exception here falls to
                                // the inner catch, which only logs the problem, so the user sees
                                // no dialog.
                                HttpWebResponse httpResponse = (HttpWebResponse)response;
                                Globals.OSOP.ShowMessage("Basic HTTP authentication result: " + httpResponse.StatusCode + " - " + httpResponse.StatusDescription,"Result","ok");
                                response.Close();
                            }
                        }
                        else
                        {
                            // ex.Response is null when no reply arrived. Examples are a timeout
                            // after the ten seconds set above or a failed name lookup, and
                            // ex.Status names the cause, such as Timeout or NameResolutionFailure.
                            Globals.OSOP.ShowMessage("Unable to authenticate with the settings provided. Status: " + ex.Status, "Error","error");
                        }
                    }
                    catch (Exception e2)
                    {
                        // The log line joins the inner exception's message directly with the outer
                        // WebException status, with no separator between them.
                        Globals.OSOP.Log("Error testing Basic Auth settings:" + e2.Message + ex.Status, "FATAL");
                    }
                }
                catch (Exception ex)
                {
                    // a host that is not an http(s) address
                    Globals.OSOP.ShowMessage("Unable to authenticate with the settings provided. " + ex.Message, "Error", "error");
                }
                finally
                {
                    ServicePointManager.ServerCertificateValidationCallback -= new RemoteCertificateValidationCallback(ValidateRemoteCertificate);
                }
            }
            else
            {
                Globals.OSOP.ShowMessage("Please enter your server connection details on the general tab first.", "Error","error");
            }
        }

        public string getIdentifier()
        {
            string a = Globals.OSOP.helper.GetValidHostname(text_host.Text).ToLower();
            // Replace removes every occurrence of the scheme text, not only a leading one.
            a = a.Replace("http://", "");
            a = a.Replace("https://", "");
            return generateID(a);
        }
        private string generateID(string concat)
        {
            // The input is lowercased before hashing so that hosts differing only in case give the
            // same digest. The returned digest string is then uppercased.
            return Globals.OSOP.helper.computeMD5String(concat.ToLower()).ToUpper();
        }

        private void buttonActivate_Click(object sender, EventArgs e)
        {
            
            // Only an exactly empty key is rejected here. A key of spaces is sent on to the
            // server.
            if (textBoxActivationKey.Text != String.Empty)
            {

                try
                {
                    // Activation goes ahead only when testSettings(false) returns true. Otherwise
                    // the user is told the connection settings are invalid, and nothing is sent.
                    if (testSettings(false))
                    {
                        // The request has two levels: hdata holds the method name and a nested
                        // post_data table with client, activation_key, identifier and user_name.
                        // RestObject.CreateFormattedPostRequest turns this into the posted body.
                        Hashtable hdata = new Hashtable();
                        Hashtable dataArgs = new Hashtable();

                        dataArgs.Add("client", "OutlookV2");
                        dataArgs.Add("activation_key", textBoxActivationKey.Text);
                        dataArgs.Add("identifier", getIdentifier());
                        dataArgs.Add("user_name", text_username.Text);

                        hdata.Add("method", "activate");
                        hdata.Add("post_data", dataArgs);

                        // Network errors, and error status codes from the licence server, come
                        // back as exceptions from MakeJSONRequest. They are handled by the catch
                        // at the end of this handler.
                        string responseString = MakeJSONRequest(hdata, "activate");

                        JavaScriptSerializer ser = new JavaScriptSerializer();
                        // A reply that is not valid JSON makes Deserialize throw, which ends in
                        // the generic activation error dialog.
                        RestObject o = ser.Deserialize<RestObject>(responseString);

                        // activated is compared as a string against three values: "true", "false"
                        // and "noKeyFound". Any other value, including null, shows no message and
                        // leaves the licence key box unchanged.
                        if (o.activated == "true")
                        {
                            // The returned key is only placed in the text box here. Nothing in
                            // this handler saves it to the settings.
                            textBoxLicenseKey.Text = o.licence_key;


                            // The translated text is a format string with {0} filled by
                            // keys_remaining. A translation that refers to {1} would make
                            // String.Format throw FormatException, which leads to the generic
                            // error dialog.
                            Globals.OSOP.ShowMessage(String.Format(Globals.OSOP.language.Translate("LBL_ACTIVATION_SUCCESS", "You have sucessfully activated.\n\r {0} licences remaining on your activation key."), o.keys_remaining), "Activation Complete", "ok");
                        }
                        else if (o.activated == "false")
                        {
                            Globals.OSOP.ShowMessage(Globals.OSOP.language.Translate("LBL_ERROR_ACTIVATIONFAILED", "Activation failed"), "Activation Error", "error");
                            
                        }
                        else if (o.activated == "noKeyFound")
                        {
                            Globals.OSOP.ShowMessage(Globals.OSOP.language.Translate("LBL_ERROR_NO_ACTIVATION_KEY", "No record of your activation key was found.\n\rPlease contact support@addin-vendor.example if you believe this is an error."), "Activation Error", "error");
                        }
                    }
                    else
                    {
                        Globals.OSOP.ShowMessage(Globals.OSOP.language.Translate("LBL_ERROR_ACTIVATION_TEST", "The connection settings you have entered are not valid, please correct this and try again."), "Error: Invalid connection settings","error");
                    }
                }
                catch (Exception ex)
                {
                    // The exception message is logged at FATAL level, and the user sees a generic
                    // message without the details.
                    Globals.OSOP.Log(ex.Message,"FATAL");
                    Globals.OSOP.ShowMessage("There was a problem while trying to active your key.", "Activation Error","error");
                }
            }
            else
            {
                Globals.OSOP.ShowMessage("Please enter a valid activation key.", "No activation key","ok");
            }
        }

        /**
         * Make a request to the atm webservice
         * 
         * @param Hashtable data
         * @param string method
         */
        public string MakeJSONRequest(Hashtable data, string method)
        {
            // Sends the form-encoded body as a POST to settings.license_api_url and returns the
            // raw response text. The parsing is left to the caller, which in activation is
            // JavaScriptSerializer.
            var responseValue = string.Empty;

            RestObject o = new RestObject();
            string postData = o.CreateFormattedPostRequest(data);
            // The body is encoded to UTF-8 only to work out the byte count. The StreamWriter below
            // writes the same string, also as UTF-8 without a byte order mark, so the bytes sent
            // match ContentLength.
            byte[] byteArray = Encoding.UTF8.GetBytes(postData);


            var request = (HttpWebRequest)WebRequest.Create(Globals.OSOP.settings.license_api_url);
            request.ContentType = "application/x-www-form-urlencoded";
            request.Method = "POST";
            // ContentLength counts bytes, not characters. For example, a post body containing "é"
            // is one byte longer than its character count.
            request.ContentLength = byteArray.Length;
            request.UserAgent = "Microsoft Outlook/Sybenex Plugin";

            // Post to the API
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                streamWriter.Write(postData);
            }

            // GetResponse throws WebException for error status codes. Nothing here catches it, so
            // the caller must handle it.
            var httpResponse = (HttpWebResponse)request.GetResponse();
            using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
            {
                responseValue = streamReader.ReadToEnd();
            }
            // The response is closed after its stream has been read to the end and the reader
            // disposed.
            httpResponse.Close();

            return responseValue;
        }

        private void buttonFreeTrial_Click(object sender, EventArgs e)
        {
            TrialForm f1 = new TrialForm();
            // TrialForm is given a reference to this form through its parent field before it is
            // shown without blocking.
            f1.parent = this;
            f1.Show();

        }

        private void linkLabelActivationKey_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.addin-vendor.example/company/licence-key-information");
        }

        private void buttonSelectOutbox_Click(object sender, EventArgs e)
        {
            try
            {
                // If the folder picker is cancelled, f is null and the next line throws
                // NullReferenceException. The exception is logged at ERROR level, and both the
                // label text and the Tag keep their earlier values.
                var f = olNS.PickFolder();
                labelSentPath.Text = f.FolderPath;
                // The label text is only for display. The Tag holds the entry id and store id
                // joined by '|', so both can be recovered by splitting on that character.
                labelSentPath.Tag = f.EntryID + "|" + f.StoreID;

            }
            catch (Exception ex)
            {
                Globals.OSOP.Log(ex.Message, "ERROR");
            }
        }
    }
}
