/*
 * Supplies Outlook's ribbon with custom XML and button images, and handles the ribbon button
 * callbacks. Office asks GetCustomUI for markup per ribbon ID, GetCustomImage for icons per
 * control, and calls Ribbon_Load with the ribbon handle. Each button action casts the active
 * inspector's current item to one Outlook item type, so it expects an inspector of that type to be
 * open. The save actions tag the item with the add-in category, save and close it, then hand its
 * EntryID to SyncDataManager; the other actions open forms seeded with the current item.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using System.Xml.Serialization;
using System.Reflection;
using System.IO;
using System.Drawing.Imaging;
using System.Resources;
using Microsoft.Win32;

namespace OutlookAddIn
{
    /// <summary>
    /// ComVisible so Office can reach this object and its public callbacks through COM.
    /// </summary>
    [ComVisible(true)]
    public class RibbonHook : Microsoft.Office.Core.IRibbonExtensibility
    {
        /// <summary>
        /// Ribbon UI handle that Office passes to Ribbon_Load; set there and nowhere else in this
        /// class.
        /// </summary>
        private IRibbonUI ribbon;
        #region IRibbonExtensibility Members

        public RibbonHook()
        {
        }

        /// <summary>
        /// Maps an Outlook inspector ribbon ID to the embedded XML resource with that ribbon's
        /// markup, e.g. "Microsoft.Outlook.Task" loads RibbonTask.xml.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
            // Any ribbon ID without a case below is answered with this empty string, so those
            // ribbons get no custom markup from this method.
            string result = string.Empty;

            switch (ribbonID)
            {
                case "Microsoft.Outlook.Appointment":
                    result = GetResourceText("OutlookAddIn.RibbonAppointment.xml");
                    break;
                case "Microsoft.Outlook.Contact":
                    result = GetResourceText("OutlookAddIn.RibbonContact.xml");
                    break;
                case "Microsoft.Outlook.Task":
                    result = GetResourceText("OutlookAddIn.RibbonTask.xml");
                    break;
							  case "Microsoft.Outlook.Mail.Read":
                    result = GetResourceText("OutlookAddIn.RibbonMailRead.xml");
							      break;
						    case "Microsoft.Outlook.Mail.Compose":
                    result = GetResourceText("OutlookAddIn.RibbonMailCompose.xml");
						      break;
        }

            return result;
        }

        /// <summary>
        /// Returns the icon for a control ID, converted to the IPictureDisp form Office needs;
        /// unlisted IDs get null.
        /// </summary>
        public stdole.IPictureDisp GetCustomImage(IRibbonControl control)
        {
            stdole.IPictureDisp image = null;

            switch(control.Id)
            {
                case "buttonArchive":
                case "buttonSendArchive":
                    image = ConvertImage.Convert(OutlookAddIn.Properties.Resources.email_add);
                    break;
                case "buttonAddressBook":
                    image = ConvertImage.Convert(OutlookAddIn.Properties.Resources.book_addresses);
                    break;
                case "buttonAppointmentPickRel":
                    image = ConvertImage.Convert(OutlookAddIn.Properties.Resources.user_silhouette);
                    break;
                case "buttonAppointmentSave":
                    image = ConvertImage.Convert(OutlookAddIn.Properties.Resources.tick_button);
                    break;
                // The three save buttons share the tick image.
                case "buttonContactSaveMarkSync":
                    image = ConvertImage.Convert(OutlookAddIn.Properties.Resources.tick_button);
                    break;
                case "buttonTaskSaveMarkSync":
                    image = ConvertImage.Convert(OutlookAddIn.Properties.Resources.tick_button);
                    break;
            }

            return image;
        }

        #endregion

        #region Ribbon Callbacks

        public void Ribbon_Load(Microsoft.Office.Core.IRibbonUI ribbonUI)
        {
            this.ribbon = ribbonUI;
        }

        /// <summary>
        /// Opens the relation picker for the open appointment, keyed by its EntryID.
        /// </summary>
        public void buttonAppointmentPickRel_Action(Microsoft.Office.Core.IRibbonControl control)
        {
            Microsoft.Office.Interop.Outlook.AppointmentItem ai = (Microsoft.Office.Interop.Outlook.AppointmentItem)Globals.OSOP.Application.ActiveInspector().CurrentItem;

            SyncDataManager syncDataManager = new SyncDataManager();
            
            // An appointment that has never been saved has no EntryID yet, so the picker cannot be
            // keyed and the user is told to save first.
            if (ai.EntryID != null)
            {
                AppRelPicker picker = new AppRelPicker();                
                picker._outlookId = ai.EntryID;
                picker.Show();
            }
            else
            {
                Globals.OSOP.ShowMessage("Please save this record first", "Warning", "ok");
            }
        }

        /// <summary>
        /// Tags the open appointment with the sync category, saves it, and marks it for sync.
        /// </summary>
        public void buttonAppointmentSave_Action(Microsoft.Office.Core.IRibbonControl control)
        {
            Microsoft.Office.Interop.Outlook.AppointmentItem ai = (Microsoft.Office.Interop.Outlook.AppointmentItem)Globals.OSOP.Application.ActiveInspector().CurrentItem;
            SyncDataManager syncDataManager = new SyncDataManager();
            ai.Categories = Globals.OSOP.addCategory(ai.Categories, Globals.OSOP.CATEGORY);
            // The save must happen before the EntryID is read on the next line, because Outlook
            // assigns an EntryID only once an item has been saved.
            ai.Close(Microsoft.Office.Interop.Outlook.OlInspectorClose.olSave);
            syncDataManager.MarkForSync("Appointment", ai.EntryID, 1);
        }

        /// <summary>
        /// Same save-and-mark sequence as the appointment button, for a task item.
        /// </summary>
        public void buttonTaskSaveMarkSync_Action(Microsoft.Office.Core.IRibbonControl control)
        {
            Microsoft.Office.Interop.Outlook.TaskItem ti = (Microsoft.Office.Interop.Outlook.TaskItem)Globals.OSOP.Application.ActiveInspector().CurrentItem;
            SyncDataManager syncDataManager = new SyncDataManager();
            ti.Categories = Globals.OSOP.addCategory(ti.Categories, Globals.OSOP.CATEGORY);
            ti.Close(Microsoft.Office.Interop.Outlook.OlInspectorClose.olSave);
            syncDataManager.MarkForSync("Task", ti.EntryID, 1);
        }

        /// <summary>
        /// Same save-and-mark sequence, for a contact item.
        /// </summary>
        public void buttonContactSaveMarkSync_Action(Microsoft.Office.Core.IRibbonControl control)
        {
            SyncDataManager syncDataManager = new SyncDataManager();
            Microsoft.Office.Interop.Outlook.ContactItem ci = (Microsoft.Office.Interop.Outlook.ContactItem)Globals.OSOP.Application.ActiveInspector().CurrentItem;
            ci.Categories = Globals.OSOP.addCategory(ci.Categories, Globals.OSOP.CATEGORY);
            ci.Close(Microsoft.Office.Interop.Outlook.OlInspectorClose.olSave);
            syncDataManager.MarkForSync("Contact", ci.EntryID, 1);
        }

        /// <summary>
        /// Opens the archive form with the open mail item as its single selected email.
        /// </summary>
        public void buttonArchive_Action(Microsoft.Office.Core.IRibbonControl control)
        {
            ArchiveForm f = new ArchiveForm();
            var mailItem = (Microsoft.Office.Interop.Outlook.MailItem)Globals.OSOP.Application.ActiveInspector().CurrentItem;
            var selectedEmails = new List<Object>();
            selectedEmails.Add(mailItem);
            f.selectedEmails = selectedEmails;
            f.Show();
        }

        /// <summary>
        /// Like the archive button, but it also sets the form's type to "SendArchive" and pre-fills
        /// its query box with the message's To field.
        /// </summary>
        public void buttonSendArchive_Action(Microsoft.Office.Core.IRibbonControl control)
        {
            ArchiveForm f = new ArchiveForm();
            var mailItem = (Microsoft.Office.Interop.Outlook.MailItem)Globals.OSOP.Application.ActiveInspector().CurrentItem;
            var selectedEmails = new List<Object>();
            selectedEmails.Add(mailItem);
            f.selectedEmails = selectedEmails;
						f.text_query.Text = mailItem.To;
						f.type = "SendArchive";
            f.Show();
        }

        /// <summary>
        /// Opens the address book only when the license manager reports the pro tier as unlocked;
        /// otherwise it shows the license-required notice.
        /// </summary>
        public void buttonAddressBook_Action(Microsoft.Office.Core.IRibbonControl control)
        {
            try
            {
                if (Globals.OSOP.licenseMan.PRO_UNLOCKED)
                {
                    AddressBook ab = new AddressBook();
                    ab.Show();
                }
                else
                {
                    Globals.OSOP.ShowMessage(Globals.OSOP.licenseMan.NOTIFY_LICENSE_REQUIRED, "Information", "error");
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the message and stack trace and are not rethrown, so
                // the ribbon click ends quietly.
                Globals.OSOP.Log("Error loading address book: " + ex.Message + ex.StackTrace, "ERROR");
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Reads a manifest resource of this assembly as text, matching the name
        /// case-insensitively, and returns the first match in full.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                // Ordinal case-insensitive comparison, so "outlookaddin.ribbontask.xml" would also
                // match.
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            // Null when no resource name matches, which GetCustomUI passes straight back to
            // Office.
            return null;
        }

        #endregion
    }
}
