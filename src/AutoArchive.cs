/*
 * Archives a batch of Outlook mail items, given by entry ID, into CRM records on a worker thread
 * while a status form or tray icon shows progress. The constructor authenticates through the
 * shared helper and sets the global running flag. Process shows the status UI and starts Run,
 * which calls AutoArchiveEmails, then clears the flag and starts the next queued batch. For each
 * mail not yet tagged with the archive category, it works out the direction and searches each
 * enabled module for matching records. It then archives the email once, relates it to every match,
 * and tags and saves the mail. All UI updates from the worker go through statusFrm.Invoke with the
 * delegate types declared below.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OutlookAddIn.SugarCRM;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;

using Microsoft.Office.Interop.Outlook;
using OutlookAddIn.Properties;

namespace OutlookAddIn
{
    class AutoArchive
    {
        /// <summary>
        /// These delegate types wrap the form-updating methods so the worker thread can marshal
        /// them onto the form's thread through Invoke.
        /// </summary>
        delegate void HideIcon();
        delegate void SetStatusDetails(string module, string subject);
        delegate void ConfigureProgress(int size);
        delegate void UpdateProgress(int step);
        

        SugarHelper helper;
        /// <summary>
        /// The settings are read once at construction, and ShouldArchive and AutoArchiveEmails
        /// consult their archive toggles.
        /// </summary>
        public Settings settings = Globals.OSOP.settings;
        /// <summary>
        /// These are Outlook entry IDs, resolved one at a time through the session inside
        /// AutoArchiveEmails.
        /// </summary>
        List<string> items;
        ArchiveStatusFrm statusFrm = new ArchiveStatusFrm();
        Microsoft.Office.Interop.Outlook.Application App = new Microsoft.Office.Interop.Outlook.ApplicationClass();

        /// <summary>
        /// If authentication fails, the constructor only shows a message. The object is still
        /// built, the running flag stays set, and Process can still be called.
        /// </summary>
        public AutoArchive(List<string> items)
        {
            Globals.OSOP.Log("Configuring auto archiver for use.", "DEBUG");
            Globals.OSOP.AutoArchiverIsRunning = true;
            this.helper = Globals.OSOP.helper;
            this.items = items;

            if (!helper.Authenticate(Globals.OSOP.settings.username, Globals.OSOP.settings.password))
            {
                Globals.OSOP.ShowMessage("Unable to authenticate", "Error", "error");
            }
        }

        /// <summary>
        /// The finalizer clears the running flag when the object is collected. Run also clears it
        /// when a batch completes.
        /// </summary>
        ~AutoArchive()
        {
            Globals.OSOP.AutoArchiverIsRunning = false;
        }

        public void UpdateStatus(string module, string subject)
        {
            statusFrm.labelModule.Text = module;
            statusFrm.labelEmailSubject.Text = subject;
        }

        /// <summary>
        /// The bar moves by exactly one per call until it reaches Maximum, and step is used only
        /// for the tooltip text. For example, with Maximum 10 the third call leaves the value at 3
        /// and the text reads "(3 of 10)".
        /// </summary>
        public void UpdateProgressStep(int step)
        {
            statusFrm.progressBar.Step = 1;

            if(statusFrm.progressBar.Value < statusFrm.progressBar.Maximum) {
                statusFrm.progressBar.PerformStep();
                statusFrm.notifyIcon.Text = string.Format(Globals.OSOP.language.Translate("LBL_AUTOMATIC_ARCHIVE_STATUS", "Automatic archive in progress ({0} of {1})"), step, statusFrm.progressBar.Maximum);
            }
        }

        /// <summary>
        /// The value is reset before Maximum is changed. The bar is made visible only for more than
        /// five items, so a size of 5 leaves it as it was and a size of 6 shows it.
        /// </summary>
        public void ConfigureProgressSize(int size)
        {
            statusFrm.progressBar.Value = 0;
            statusFrm.progressBar.Maximum = size;
            statusFrm.Refresh();

            if(size > 5)
                statusFrm.progressBar.Visible = true;
        }

        public void HideNotifyIcon()
        {
            statusFrm.notifyIcon.Visible = false;
        }

        /// <summary>
        /// Call this on the UI thread, because it shows the form. It returns straight away, since
        /// Run executes on a new thread.
        /// </summary>
        public void Process()
        {
            Globals.OSOP.Log("Processing auto archiver", "DEBUG");
            showStatus();

            Thread t = new Thread(Run);
            t.Start();
        }

        /// <summary>
        /// When status display is off, the form is still shown and then hidden. This gives it a
        /// window handle, which the worker's later Invoke calls on statusFrm require.
        /// </summary>
        public void showStatus()
        {
            if (settings.display_archiving_status)
            {
                statusFrm.Show();
                statusFrm.WindowState = FormWindowState.Normal;
            }
            else
            {
                statusFrm.Show();
                statusFrm.Visible = false;
                statusFrm.notifyIcon.Visible = true;
                // The balloon stays up for 3000 ms and reports how many items were handed to this
                // archiver.
                statusFrm.notifyIcon.ShowBalloonTip(3000, Globals.OSOP.language.Translate("LBL_WORKING", "Sybenex is working"), string.Format(Globals.OSOP.language.Translate("LBL_ARCHIVING", "Archiving {0} emails to SugarCRM"), items.Count.ToString()), ToolTipIcon.Info);
            }
        }

        public int GetModuleCheckCount()
        {
            int counter = 0;

            return counter;
        }

        /// <summary>
        /// The completion steps run only if nothing throws before them. AutoArchiveEmails catches
        /// its own errors, but a failure in the Invoke or form calls here is logged as FATAL, and
        /// the running flag and queue are left untouched.
        /// </summary>
        public void Run()
        {
            try
            {
                AutoArchiveEmails();
                statusFrm.Invoke(new HideIcon(HideNotifyIcon));
                statusFrm.notifyIcon.Visible = false;
                statusFrm.ShouldCloseNow = true;
                Globals.OSOP.AutoArchiverIsRunning = false;
                // The running flag is cleared first, so the queued batch that processAutoQueue may
                // start is not blocked by this one.
                Globals.OSOP.processAutoQueue();
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Error running autoarchiver: " + ex.Message,"FATAL");
            }
        }

        /// <summary>
        /// A mail counts as OUTBOUND only when its DESTTYPE user property equals "OUTBOUND". Any
        /// other value, and any exception while reading the property, yields INBOUND.
        /// </summary>
        private string GetMessageType(MailItem mailItem)
        {
            string type = String.Empty;
            try
            {
                if ((string)mailItem.UserProperties["DESTTYPE"].Value == "OUTBOUND")
                {
                    type = "OUTBOUND";
                }
                else
                {
                    type = "INBOUND";
                }
            }
            catch (Exception)
            {
                type = "INBOUND";                
            }
            
            return type;
        }

        /// <summary>
        /// The result defaults to true, and only Contacts and Leads have per-direction toggles.
        /// Cases is therefore always true here, and is filtered only by being in the enabled list.
        /// For example, an outbound Leads mail with lead_automatic_archive_outbound false returns
        /// false, whatever the inbound toggle says.
        /// </summary>
        private bool ShouldArchive(string module, string type)
        {
            bool shouldArchive = true;
            if (type == "OUTBOUND")
            {
                switch (module)
                {
                    case "Contacts":
                        shouldArchive = settings.contact_automatic_archive_outbound;
                        break;
                    case "Leads":
                        shouldArchive = settings.lead_automatic_archive_outbound;
                        break;
                }
            }
            else if (type == "INBOUND")
            {
                switch (module)
                {
                    case "Contacts":
                        shouldArchive = settings.contact_automatic_archive;
                        break;
                    case "Leads":
                        shouldArchive = settings.lead_automatic_archive;
                        break;
                }
            }
            return shouldArchive;
        }

        private void AutoArchiveEmails()
        {
            try
            {
                // A module is listed if either of its direction toggles is on, and ShouldArchive
                // then filters per direction. The list order is Cases, Contacts, Leads, so when
                // more than one is enabled, Cases is searched first for each mail.
                List<String> enabledModules = new List<String>();
                if (settings.case_automatic_archive)
                {
                    enabledModules.Add("Cases");
                }
                if (settings.contact_automatic_archive || settings.contact_automatic_archive_outbound)
                {
                    enabledModules.Add("Contacts");
                }
                if (settings.lead_automatic_archive || settings.lead_automatic_archive_outbound)
                {
                    enabledModules.Add("Leads");
                }
                

                ArchiveForm frm = new ArchiveForm();
                // The progress maximum counts every item, including those that are later skipped
                // or fail.
                statusFrm.Invoke(new ConfigureProgress(ConfigureProgressSize), new object[] { items.Count });

                // These fields are requested for each matching record. The id is used for
                // relations, and account_id is used for the parent-account link.
                String[] qFields = {"id","name","email1", "account_id"};
                int stepNum = 1;

                // With no module enabled, the loop is skipped entirely and the progress bar never
                // advances.
                if (enabledModules.Count > 0)
                {
                    foreach (var item in items)
                    {
                        MailItem mailItem = null;
                        try
                        {
                            bool shouldUpdate = false;
                            // The entry ID is resolved through the session. An item that no longer
                            // exists, or is not a mail item, throws here and is caught below.
                            mailItem = (Microsoft.Office.Interop.Outlook.MailItem)Globals.OSOP.Application.Session.GetItemFromID(item, System.Reflection.Missing.Value);
                        
                            if (!HasBeenArchived(mailItem))
                            {
                                string type = GetMessageType(mailItem);
                                // The form's type becomes "AutoINBOUND" or "AutoOUTBOUND" for the
                                // archive call that follows.
                                frm.type = "Auto" + type;
                                // Archived once, then related to the records each module finds.
                                string email_id = null;
                           
                                foreach (var module in enabledModules)
                                {
                                    if (ShouldArchive(module, type))
                                    {
                                        //Is this module set for auto archive?
                                        Globals.OSOP.Log("Looking for " + module + " in SugarCRM", "DEBUG");
                                        statusFrm.Invoke(new SetStatusDetails(UpdateStatus), new object[] { module, mailItem.Subject});
                                        // For inbound mail only the sender address is searched.
                                        // For outbound mail every recipient is searched.
                                        List<string> recips = GetRecipients(mailItem, type);
                                        string lower = module.ToLower();
                                        string query = Globals.OSOP.getSearchString(recips);


                                        // An empty search string skips this module for this mail.
                                        if (query != string.Empty)
                                        {

                                            // The condition selects records of this module whose
                                            // id is linked to any of the searched addresses,
                                            // counting only links and addresses whose deleted flag
                                            // is '0'.
                                            string inStatement = lower + ".id in (select eabr.bean_id from email_addr_bean_rel eabr INNER JOIN email_addresses ea on eabr.email_address_id = ea.id where eabr.bean_module = '"+module+"' AND ea.email_address IN("+query+") AND ea.deleted = '0' AND eabr.deleted = '0')";
                                            // At most one record is requested per comma-separated
                                            // entry in the query, so a query with three entries
                                            // asks for up to 3 records.
                                            int maxResults = query.Split(',').Length;
                                            bool shouldSearch = true;

                                            // Cases are matched by case number in the subject, not
                                            // by address. The macro is regex-escaped and %num%
                                            // becomes a digit group. For example, "[CASE:%num%]"
                                            // becomes "\[CASE:([0-9]+)]", and the subject "Re:
                                            // [CASE:1234]" captures "1234".
                                            if(module == "Cases")
                                            {
                                                string subject = settings.case_macro;
                                                subject = Regex.Escape(subject);
                                                subject = subject.Replace("%num%", "([0-9]+)");

                                                Regex regex = new Regex(subject);
                                                Match match = regex.Match(mailItem.Subject);
    

                                                if (match.Success)
                                                {
                                                    Globals.OSOP.Log("Found pattern match for Case: " + match.Groups[1], "DEBUG");
                                                    qFields[2] = "case_number";
                                                    inStatement = "(cases.case_number = '" + match.Groups[1] + "')";
                                                    maxResults = 1;                                    
                                                }
                                                else
                                                {
                                                    // If the subject has no case number, no Cases search
                                                    // runs for this mail.
                                                    shouldSearch = false;
                                                }
                                   
                           
                                            }

                                       
                                            if (shouldSearch)
                                            {
                                                // Results come newest first by date_entered and are
                                                // capped at maxResults.
                                                get_entry_list_result res = helper.GetEntryList(module, inStatement, maxResults, "date_entered DESC", 0, false, qFields);
                                                Globals.OSOP.Log("AUTO ARCHIVE LOOKUP QUERY:" + inStatement, "DEBUG");
                                                Globals.OSOP.Log("Found " + res.result_count.ToString() + " " + module, "DEBUG");

                                                if (res.result_count > 0)
                                                {
                                                    // The email is archived only once, on the first
                                                    // module that finds a match. The same email_id is
                                                    // then reused, so one archived email is related to
                                                    // records from every module. A value of "-1" means
                                                    // archiving failed, and no relations are made.
                                                    if (email_id == null) email_id = frm.archiveEmail(item);

                                                    if (email_id == "-1")
                                                    {
                                                        Globals.OSOP.Log("Failed to automaticly archive email", "ERROR");
                                                    }
                                                    else
                                                    {
                                                        foreach (entry_value entry in res.entry_list)
                                                        {
                                                            string id = string.Empty;
                                                            id = helper.GetValueByKey(entry, "id");

                                                            //Archive Email
                                                            TreeNode tempNode = new TreeNode(module);
                                                            // The record id goes in the child node's Tag, under
                                                            // a parent node whose text is the module name. This
                                                            // is the form in which createEmailRelationship
                                                            // receives the target.
                                                            TreeNode tempChildNode = new TreeNode("DUMMY");
                                                            tempChildNode.Tag = id;
                                                            tempNode.Nodes.Add(tempChildNode);
                                                            frm.createEmailRelationship(email_id, tempChildNode);
                                                            Globals.OSOP.Log("Automaticly archived email for " + module + ": " + id, "INFO");


                                                            //Get Parent Account
                                                            if (module == "Contacts" && settings.relate_to_parent_account)
                                                            {
                                                                TreeNode accountNode = new TreeNode("Accounts");
                                                                TreeNode accountChildNode = new TreeNode("DUMMY");

                                                                // An empty account_id means the contact has no
                                                                // parent account, so no Accounts relation is made.
                                                                string account_id = helper.GetValueByKey(entry, "account_id");

                                                                if (account_id != string.Empty)
                                                                {
                                                                    accountChildNode.Tag = account_id;
                                                                    accountNode.Nodes.Add(accountChildNode);
                                                                    frm.createEmailRelationship(email_id, accountChildNode);
                                                                    Globals.OSOP.Log("Automaticly archived email for Accounts: " + account_id, "INFO");
                                                                }
                                                            }

                                                        }//forech

                                                        // This is set only after a successful archive with
                                                        // at least one match. Only then is the mail tagged,
                                                        // so unmatched mails are tried again on later runs.
                                                        shouldUpdate = true;

                                                    }
                                                }
                                            }

                                        }
                                    }
                                    else
                                    {
                                        Globals.OSOP.Log("Auto archiving not enabled for this type", "DEBUG");
                                    }
                                }
                            }
                            else
                            {
                                Globals.OSOP.Log("This email has already been archived", "DEBUG");
                            }
                        
                            if (shouldUpdate){
                                // Adding the category is what makes HasBeenArchived skip this mail
                                // next time, and Save persists it in Outlook.
                                mailItem.Categories = Globals.OSOP.addCategory(mailItem.Categories, Globals.OSOP.CATEGORY);
                                mailItem.Save();
                            }
                        }
                        catch (Exception ex)
                        {
                            // One mail failing, e.g. moved or deleted meanwhile, leaves the rest to be archived.
                            Globals.OSOP.Log("Error with auto archiving: " + ex.Message + ex.StackTrace, "ERROR");
                        }
                        finally
                        {
                            // The COM reference for this item is released whether the item
                            // succeeded or failed.
                            if (mailItem != null && System.Runtime.InteropServices.Marshal.IsComObject(mailItem))
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(mailItem);
                        }
                        // Two rounds of finalize-then-collect free the COM wrappers left over from
                        // this item before the next one is fetched. The second round collects
                        // objects whose finalizers ran in the first.
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        GC.Collect();

                        // Progress advances for every item, whether it was archived, skipped or
                        // failed.
                        statusFrm.Invoke(new UpdateProgress(UpdateProgressStep), new object[] { stepNum });
                        stepNum++;
                    }//forech
                }
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Error with auto archiving: " + ex.Message + ex.StackTrace, "ERROR");
            }
         }

        /// <summary>
        /// A type other than INBOUND or OUTBOUND returns an empty list.
        /// </summary>
        public List<string> GetRecipients(MailItem mailItem, string type)
        {
            List<string> recArray = new List<string>();
            Recipients recipients = mailItem.Recipients;
            switch(type)
            {
                case "INBOUND":
                    recArray.Add(mailItem.SenderEmailAddress);
                    break;
                case "OUTBOUND":
                    recArray = Globals.OSOP.GetRecipArray(mailItem.Recipients, mailItem);    
                break;
            }

            return recArray;
        }

        /// <summary>
        /// This is a substring test on the category string, so any category name containing the
        /// CATEGORY text counts as archived. Any exception, such as one thrown when the mail has no
        /// categories, gives false.
        /// </summary>
        public bool HasBeenArchived(MailItem item)
        {
            try
            {
                return (item.Categories.Contains(Globals.OSOP.CATEGORY));
            }
            catch (Exception)
            {
                return false;
            }
            
        }

    }
}
