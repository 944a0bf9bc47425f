/*
 * Checks a remote XML feed for a newer add-in build for the running Outlook version, shows the
 * result on a SettingsForm, then downloads the update zip in the background and opens it.
 * GetUpdates has to run before DownloadUpdate, because it sets UpdateDownloadURL and downloadPath.
 * The WebClient's progress and completion handlers drive the form's progress bar, going through
 * Invoke when called off the UI thread.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace OutlookAddIn
{
    class UpdateManager
    {
        // Private members.
        private string updateUrl = Globals.OSOP.settings.update_url;
        /// <summary>
        /// The form whose labels, download button and progress bar the methods here write to.
        /// </summary>
        private SettingsForm frmSettings;

        // Public
        public string UpdateDownloadURL;
        public string latestVersion;
        public string downloadPath;
        public string updateAvailableMessage;

        // Directory the add-in assembly was loaded from.
        public static string AssemblyDirectory
        {
            get
            {
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uriBuilder = new UriBuilder(codeBase);
                string localPath = Uri.UnescapeDataString(uriBuilder.Path);
                return System.IO.Path.GetDirectoryName(localPath);
            }
        }

        public UpdateManager(SettingsForm formRef)
        {
            this.frmSettings = formRef;
        }
        
        public bool GetUpdates()
        {
            XmlDocument xDoc = new XmlDocument();
            // An Outlook Application object is made here only to read its Version.
            Microsoft.Office.Interop.Outlook.Application outlookApp = new Microsoft.Office.Interop.Outlook.Application();
 
            try
            {
                // Get the local version... 
                string localVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                bool updateFound = false;

                // Load the XML document..
                xDoc.Load(updateUrl);

                // Get the Updates node.
                XmlNodeList updatesNodeList = xDoc.GetElementsByTagName("Updates");

                // Set label.
                this.frmSettings.labelYourVersion.Text = localVersion;

                // Get the version of outlook we need to check for.
                string outlookVer = outlookApp.Version.Substring(0, 2);

                // Check the update entries.
                foreach (XmlNode node in updatesNodeList[0].ChildNodes)
                {
                    if (node.Attributes["for"].Value == outlookVer)
                    {
                        this.frmSettings.labelLatestVersion.Text = node.ChildNodes[1].InnerText;
                        this.latestVersion = node.ChildNodes[1].InnerText;
                        // Compare local version with remote version.
                        if (new Version(node.ChildNodes[1].InnerText) > new Version(localVersion))
                        {
                            // Upgrade available!
                            this.frmSettings.labelLatestVersion.ForeColor = System.Drawing.Color.Green;
                            this.frmSettings.labelLatestVersion.Font = new System.Drawing.Font(this.frmSettings.labelLatestVersion.Font, this.frmSettings.labelLatestVersion.Font.Style | System.Drawing.FontStyle.Bold);
                            this.frmSettings.buttonDownloadUpdate.Visible = true;
                            this.UpdateDownloadURL = node.ChildNodes[2].InnerText;
                            updateFound = true;
                            this.updateAvailableMessage = "There is an update available (V" + this.latestVersion + ")" + System.Environment.NewLine + "Would you like to download it now?";
                        }
                        break;
                    }
                    else
                    {
                        this.frmSettings.labelLatestVersion.Text = "Unable to locate update information";
                    }
                }

                // Get the temporary download directory.
                string tempDir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Sybenex\\updates";

                // Create the directory.
                if (!System.IO.Directory.Exists(tempDir))
                {
                    System.IO.Directory.CreateDirectory(tempDir);
                }

                // Set the download path.
                this.downloadPath = tempDir + @"\" + System.IO.Path.GetFileName(latestVersion + ".zip");

                if (updateFound)
                {
                    Globals.OSOP.Log("New update found version: " + this.latestVersion, "INFO");
                }
                
                // True only when a matching entry is newer than the running build.
                return updateFound;
            }
            catch (Exception ex)
            {
                // Any failure, such as an unreachable feed, malformed XML or a missing for
                // attribute or child node, ends here and reports no update.
                this.frmSettings.labelLatestVersion.Text = "Unable to locate update information";
                Globals.OSOP.Log("Error getting update file from server: " + ex.Message, "ERROR");
                return false;
            }
        }

        /// <summary>
        /// Relies on GetUpdates having set UpdateDownloadURL and downloadPath; a null URL makes the
        /// Uri constructor throw, which lands in the catch.
        /// </summary>
        public void DownloadUpdate()
        {
            try
            {
                System.Net.WebClient downloader = new WebClient();

                downloader.DownloadFileCompleted += new AsyncCompletedEventHandler(this.Completed);
                downloader.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.ProgressChanged);
                // Download from the supplied URL to the cache location.
                downloader.DownloadFileAsync(new Uri(this.UpdateDownloadURL), this.downloadPath);
                // DownloadFileAsync returns at once, so this is logged when the download starts;
                // errors during transfer arrive in Completed instead of the catch.
                Globals.OSOP.Log("Downloading latest update from: " + this.UpdateDownloadURL + "to: " + this.downloadPath, "INFO");
            }
            catch (Exception ex)
            {
                Globals.OSOP.ShowMessage("Error downloading update: " + ex.Message + " From: " + this.UpdateDownloadURL, "Error", "ERROR");
            }
        }

        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            MethodInvoker showProgress = delegate()
            {
                this.frmSettings.progressBarDownload.Value = e.ProgressPercentage;
                this.frmSettings.progressBarDownload.Visible = true;
            };
            // A download started on the UI thread reports on the UI thread.
            if (this.frmSettings.progressBarDownload.InvokeRequired)
                this.frmSettings.progressBarDownload.Invoke(showProgress);
            else
                showProgress();
      
        }
        /// <summary>
        /// Disposes the WebClient that raised the event, hides the bar, and opens the file only
        /// when the transfer finished without error or cancellation.
        /// </summary>
        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();
            MethodInvoker hideProgress = delegate()
            {
                this.frmSettings.progressBarDownload.Visible = false;
            };
            if (this.frmSettings.progressBarDownload.InvokeRequired)
                this.frmSettings.progressBarDownload.Invoke(hideProgress);
            else
                hideProgress();

            // A failed or cancelled download leaves no whole file to open.
            if (e.Error != null || e.Cancelled)
            {
                Globals.OSOP.ShowMessage("Error downloading update: " + (e.Cancelled ? "cancelled" : e.Error.Message) + " From: " + this.UpdateDownloadURL, "Error", "ERROR");
                return;
            }

            try
            {
                // Hands the zip to the shell, which opens it with whatever program is associated
                // with .zip files.
                System.Diagnostics.Process.Start(this.downloadPath);
            }
            catch (Exception ex)
            {
                Globals.OSOP.ShowMessage("Error opening update: " + ex.Message + " Path: " + this.downloadPath + ". Please download the update from: " + this.UpdateDownloadURL, "Error", "ERROR");
            }
        }
    }
}
