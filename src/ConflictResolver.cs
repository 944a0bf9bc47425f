using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OutlookAddIn.SugarCRM;

namespace OutlookAddIn
{
    public partial class ConflictResolver : Form
    {
        SyncDataManager syncDataManager = new SyncDataManager();
        public List<string> conflicts = new List<string>();
        public string module;
        
        public SyncController syncController;

        public ConflictResolver()
        {
            InitializeComponent();
            dataGridConflicts.CellClick += new DataGridViewCellEventHandler(dataGridConflicts_CellClick);
        }
        public void getContactConflict(string id)
        {
            
            Microsoft.Office.Interop.Outlook.ContactItem contact = getOutlookContactRecord(id);
            OutlookAddIn.SugarCRM.entry_value entry = getSugarRecord(id);
            string name = Globals.OSOP.helper.GetValueByKey(entry,"first_name")+" "+Globals.OSOP.helper.GetValueByKey(entry,"last_name");
            int index = dataGridConflicts.Rows.Add();
            dataGridConflicts.Rows[index].Cells[0].Value = false;
            dataGridConflicts.Rows[index].Cells[1].Value = name+" : "+ contact.FirstName + " " + contact.LastName;
            dataGridConflicts.Rows[index].Tag = id;

        }
        
        public void getTaskConflict(string id)
        {

            Microsoft.Office.Interop.Outlook.TaskItem task = getOutlookTaskRecord(id);
            OutlookAddIn.SugarCRM.entry_value entry = getSugarRecord(id);
            string name = Globals.OSOP.helper.GetValueByKey(entry, "name");
            int index = dataGridConflicts.Rows.Add();
            dataGridConflicts.Rows[index].Cells[0].Value = false;
            dataGridConflicts.Rows[index].Cells[1].Value = name + " : " + task.Subject;
            dataGridConflicts.Rows[index].Tag = id;
        }

        public void getAppointmentConflict(string id)
        {
            Microsoft.Office.Interop.Outlook.AppointmentItem appointment = getOutlookAppointmentRecord(id);
            OutlookAddIn.SugarCRM.entry_value entry = getSugarRecord(id);
            string name = Globals.OSOP.helper.GetValueByKey(entry, "name");
            int index = dataGridConflicts.Rows.Add();
            dataGridConflicts.Rows[index].Cells[0].Value = false;
            dataGridConflicts.Rows[index].Cells[1].Value = name + " : " + appointment.Subject;
            dataGridConflicts.Rows[index].Tag = id;
        }

        public void populateConflictList()
        {
            if (conflicts.Count > 0)
            {
                foreach (string id in conflicts)
                {
                    switch (module)
                    {
                        case "Contacts":
                            getContactConflict(id);
                            break;
                        case "Tasks":
                            getTaskConflict(id);
                            break;
                        case "Meetings":
                        case "Calls":
                            getAppointmentConflict(id);
                            break;
                    }
                }
                this.Visible = true;
                this.WindowState = FormWindowState.Normal;

            }
        }

        public OutlookAddIn.SugarCRM.entry_value getSugarRecord(string id)
        {
            //get SugarCRM details for the conflicting record
            OutlookAddIn.SugarCRM.entry_value entry = new OutlookAddIn.SugarCRM.entry_value();

            string[] returnFields = syncController.GetSugarFields(module);

            OutlookAddIn.SugarCRM.get_entry_result result = Globals.OSOP.helper.GetEntry(module, id, returnFields);

            //assign first value to entry from results if returned
            if (result.entry_list.Length >= 1)
            {
                entry = result.entry_list[0];
            }

            return entry;
        }

        public Microsoft.Office.Interop.Outlook.ContactItem getOutlookContactRecord(string id)
        {

            // now get details for this contact from outlook

            Microsoft.Office.Interop.Outlook.Folder folder = syncController.contactsFolder;

            //get the items from the folder
            Microsoft.Office.Interop.Outlook.Items items = folder.Items;


            string syncSearchQuery = "[SYBENEX-SUGAR-ID] = '" + id + "'";

            //perform search
            Microsoft.Office.Interop.Outlook.ContactItem item = (Microsoft.Office.Interop.Outlook.ContactItem)items.Find(syncSearchQuery);
            // only contacts created from SugarCRM carry the property; the sync store links the others
            if (item == null && syncDataManager.GetOutlookID("Contact", id) != string.Empty) item = (Microsoft.Office.Interop.Outlook.ContactItem)Globals.OSOP.Application.Session.GetItemFromID(syncDataManager.GetOutlookID("Contact", id));

            return item;

        }

        public Microsoft.Office.Interop.Outlook.TaskItem getOutlookTaskRecord(string id)
        {

            // now get details for this task from outlook

            Microsoft.Office.Interop.Outlook.Folder folder = syncController.tasksFolder;

            //get the items from the folder
            Microsoft.Office.Interop.Outlook.Items items = folder.Items;


            string syncSearchQuery = "[SYBENEX-SUGAR-ID] = '" + id + "'";

            

            
            //perform search
            Microsoft.Office.Interop.Outlook.TaskItem task = (Microsoft.Office.Interop.Outlook.TaskItem)items.Find(syncSearchQuery);
            // synced tasks carry no such property; the sync store links them
            if (task == null && syncDataManager.GetOutlookID("Task", id) != string.Empty) task = (Microsoft.Office.Interop.Outlook.TaskItem)Globals.OSOP.Application.Session.GetItemFromID(syncDataManager.GetOutlookID("Task", id));

            return task;

        }

        public Microsoft.Office.Interop.Outlook.AppointmentItem getOutlookAppointmentRecord(string id)
        {
            return (Microsoft.Office.Interop.Outlook.AppointmentItem)Globals.OSOP.Application.Session.GetItemFromID(syncDataManager.GetOutlookID("Appointment", id));
          
        }
        private void resolveContactConflict()
        {

            
            foreach (DataGridViewRow row in dataGridConflicts.Rows)
            {
                DataGridViewCheckBoxCell cell = (row.Cells[0] as DataGridViewCheckBoxCell);
                cell.TrueValue = true; 
                cell.FalseValue = false;
                if ((bool)cell.Value)
                {
                    Microsoft.Office.Interop.Outlook.ContactItem contact = getOutlookContactRecord(row.Tag.ToString());
                    OutlookAddIn.SugarCRM.entry_value entry = getSugarRecord(row.Tag.ToString());
                    if (row.Tag.ToString() != "RESOLVED")
                    {
                        if (radioButtonOutlook.Checked)
                        {
                            syncController.UpdateSugarCRMContact(contact);
                            row.Tag = "RESOLVED";
                            row.Cells[2].Value = "Outlook";
                            foreach (DataGridViewCell c in row.Cells)
                            {
                                c.Style.BackColor = Color.Orange;
                            }
                        }
                        else
                        {
                            syncController.UpdateOutlookContact(entry, contact);
                            row.Tag = "RESOLVED";
                            row.Cells[2].Value = "SugarCRM";
                            foreach (DataGridViewCell c in row.Cells)
                            {
                                c.Style.BackColor = Color.Crimson;
                                c.Style.ForeColor = Color.White;
                            }
                        }

                        Globals.OSOP.Log("Conflict has been resolved: " + contact.FirstName + " " + contact.LastName, "INFO");
                    }
                    else
                    {
                        Globals.OSOP.ShowMessage("This conflict has already been resolved", "Error", "error");
                    }
                }

                
            }
                

        }

        private void resolveTaskConflict()
        {
            
            foreach (DataGridViewRow row in dataGridConflicts.Rows)
            {
                DataGridViewCheckBoxCell cell = (row.Cells[0] as DataGridViewCheckBoxCell);
                cell.TrueValue = true;
                cell.FalseValue = false;
                if ((bool)cell.Value)
                {
                    Microsoft.Office.Interop.Outlook.TaskItem task = getOutlookTaskRecord(row.Tag.ToString());
                    OutlookAddIn.SugarCRM.entry_value entry = getSugarRecord(row.Tag.ToString());
                    if (row.Tag.ToString() != "RESOLVED")
                    {
                        if (radioButtonOutlook.Checked)
                        {
                            syncController.UpdateSugarCRMTask(task);
                            row.Tag = "RESOLVED";
                            row.Cells[2].Value = "Outlook";
                            foreach (DataGridViewCell c in row.Cells)
                            {
                                c.Style.BackColor = Color.Orange;
                            }
                        }
                        else
                        {
                            syncController.UpdateOutlookTask(entry, task);
                            row.Tag = "RESOLVED";
                            row.Cells[2].Value = "SugarCRM";
                            foreach (DataGridViewCell c in row.Cells)
                            {
                                c.Style.BackColor = Color.Crimson;
                                c.Style.ForeColor = Color.White;
                            }
                        }

                        Globals.OSOP.Log("Conflict has been resolved: " + task.Subject, "INFO");
                    }
                    else
                    {
                        Globals.OSOP.ShowMessage("This conflict has already been resolved", "Error", "error");
                    }
                }

                
            }
        }
        private void resolveAppointmentConflict()
        {
            

            foreach (DataGridViewRow row in dataGridConflicts.Rows)
            {
                DataGridViewCheckBoxCell cell = (row.Cells[0] as DataGridViewCheckBoxCell);
                cell.TrueValue = true;
                cell.FalseValue = false;
                if ((bool)cell.Value)
                {
                    if (row.Tag.ToString() != "RESOLVED")
                    {
                        Microsoft.Office.Interop.Outlook.AppointmentItem appointment = getOutlookAppointmentRecord(row.Tag.ToString());
                        OutlookAddIn.SugarCRM.entry_value entry = getSugarRecord(row.Tag.ToString());
                        if (radioButtonOutlook.Checked)
                        {
                            syncController.UpdateSugarCRMAppointment(appointment);
                            row.Tag = "RESOLVED";
                            row.Cells[2].Value = "Outlook";
                            foreach (DataGridViewCell c in row.Cells)
                            {
                                c.Style.BackColor = Color.Orange;
                            }
                        }
                        else
                        {
                            syncController.UpdateOutlookAppointment(entry, appointment);
                            row.Tag = "RESOLVED";
                            row.Cells[2].Value = "SugarCRM";
                            foreach (DataGridViewCell c in row.Cells)
                            {
                                c.Style.BackColor = Color.Crimson;
                                c.Style.ForeColor = Color.White;
                            }
                        }

                        Globals.OSOP.Log("Conflict has been resolved: " + appointment.Subject, "INFO");
                    }
                    else
                    {
                        Globals.OSOP.ShowMessage("This conflict has already been resolved", "Error", "error");
                    }
                }

                
            }
        }
        private void resolveCallConflict()
        {

            foreach (DataGridViewRow row in dataGridConflicts.Rows)
            {
                DataGridViewCheckBoxCell cell = (row.Cells[0] as DataGridViewCheckBoxCell);
                cell.TrueValue = true;
                cell.FalseValue = false;
                if ((bool)cell.Value)
                {
                    if (row.Tag.ToString() != "RESOLVED")
                    {
                        Microsoft.Office.Interop.Outlook.AppointmentItem appointment = getOutlookAppointmentRecord(row.Tag.ToString());
                        OutlookAddIn.SugarCRM.entry_value entry = getSugarRecord(row.Tag.ToString());
                        if (radioButtonOutlook.Checked)
                        {
                            syncController.UpdateSugarCRMCall(appointment);
                            row.Tag = "RESOLVED";
                            row.Cells[2].Value = "Outlook";
                            foreach (DataGridViewCell c in row.Cells)
                            {
                                c.Style.BackColor = Color.Orange;
                            }
                        }
                        else
                        {
                            syncController.UpdateOutlookAppointment(entry, appointment);
                            row.Tag = "RESOLVED";
                            row.Cells[2].Value = "SugarCRM";
                            foreach (DataGridViewCell c in row.Cells)
                            {
                                c.Style.BackColor = Color.Crimson;
                                c.Style.ForeColor = Color.White;
                            }
                        }

                        Globals.OSOP.Log("Conflict has been resolved: " + appointment.Subject, "INFO");
                        Globals.OSOP.ShowMessage("Conflict has been resolved", "Status", "ok");
                    }
                    else
                    {
                        Globals.OSOP.ShowMessage("This conflict has already been resolved", "Error", "error");
                    }
                }


            }
        }

        private void buttonResolve_Click(object sender, EventArgs e)
        {
            try
            { 
                this.Cursor = Cursors.WaitCursor;
                switch (module)
                {
                    case "Contacts":
                        
                        resolveContactConflict();
                        break;
                    case "Tasks":
                        resolveTaskConflict();
                        break;
                    case "Meetings":
                        resolveAppointmentConflict();
                        break;
                    case "Calls":
                        resolveCallConflict();
                        break;
                }

                this.Cursor = Cursors.Default;
            }
            catch(Exception x)
            {
                this.Cursor = Cursors.Default;
                Globals.OSOP.ShowMessage("Unable to resolve conflict, please see log for more details.", "Error", "error");
                Globals.OSOP.Log(x.Message + x.StackTrace, "ERROR");
            }
        }

        private void getContactConflictComparison()
        {
            try
            {
                SugarHelper sHelper = Globals.OSOP.helper;
                DataGridViewRow row = dataGridConflicts.CurrentRow;
                listViewOutlook.Items.Clear();
                listViewSugar.Items.Clear();
                if (row.Tag.ToString() != "RESOLVED")
                {
                    OutlookAddIn.SugarCRM.entry_value entry = getSugarRecord(row.Tag.ToString());
                    Microsoft.Office.Interop.Outlook.ContactItem contact = getOutlookContactRecord(row.Tag.ToString());
                    listViewOutlook.Tag = syncController.GetContactCustomProperty(contact, "SYBENEX-SUGAR-ID");
                    listViewOutlook.Items.Add("Last Modified: " + contact.LastModificationTime);
                    listViewOutlook.Items.Add("Salutation: " + contact.Title);
                    listViewOutlook.Items.Add("Name: " + contact.FirstName + " " + contact.LastName);
                    listViewOutlook.Items.Add("Title: " + contact.JobTitle);
                    listViewOutlook.Items.Add("Email: " + contact.Email1Address);
                    listViewOutlook.Items.Add("Work Phone: " + contact.BusinessTelephoneNumber);
                    listViewOutlook.Items.Add("Home Phone: " + contact.HomeTelephoneNumber);
                    listViewOutlook.Items.Add("Mobile Phone: " + contact.MobileTelephoneNumber);
                    listViewOutlook.Items.Add("Address Street: " + contact.BusinessAddressStreet);
                    listViewOutlook.Items.Add("Address City: " + contact.BusinessAddressCity);
                    listViewOutlook.Items.Add("Address Postalcode: " + contact.BusinessAddressPostalCode);
                    listViewOutlook.Items.Add("Address State: " + contact.BusinessAddressState);
                    listViewOutlook.Items.Add("Address Country: " + contact.BusinessAddressCountry);
                    listViewOutlook.Items.Add("Description: " + contact.Body);

                    DateTime sDateMod = DateTime.Parse(sHelper.GetValueByKey(entry, "date_modified"));


                    listViewSugar.Tag = sHelper.GetValueByKey(entry, "id");
                    listViewSugar.Items.Add("Last Modified: " + String.Format("{0:dd/MM/yyyy HH:mm:ss}",syncController.GetCorrectDate(sDateMod.ToString())));
                    listViewSugar.Items.Add("Salutation: " + sHelper.GetValueByKey(entry, "salutation"));
                    listViewSugar.Items.Add("Name: " + sHelper.GetValueByKey(entry, "first_name") + " " + sHelper.GetValueByKey(entry, "last_name"));
                    listViewSugar.Items.Add("Title: " + sHelper.GetValueByKey(entry, "title"));
                    listViewSugar.Items.Add("Email: " + sHelper.GetValueByKey(entry, "email1"));
                    listViewSugar.Items.Add("Work Phone: " + sHelper.GetValueByKey(entry, "phone_work"));
                    listViewSugar.Items.Add("Home Phone: " + sHelper.GetValueByKey(entry, "phone_home"));
                    listViewSugar.Items.Add("Mobile Phone: " + sHelper.GetValueByKey(entry, "phone_mobile"));
                    listViewSugar.Items.Add("Address Street :" + sHelper.GetValueByKey(entry, "primary_address_street"));
                    listViewSugar.Items.Add("Address City: " + sHelper.GetValueByKey(entry, "primary_address_city"));
                    listViewSugar.Items.Add("Address Postalcode: " + sHelper.GetValueByKey(entry, "primary_address_postalcode"));
                    listViewSugar.Items.Add("Address State: " + sHelper.GetValueByKey(entry, "primary_address_state"));
                    listViewSugar.Items.Add("Address Country: " + sHelper.GetValueByKey(entry, "primary_address_country"));
                    listViewSugar.Items.Add("Description: " + sHelper.GetValueByKey(entry, "description"));
                }
                else
                {
                    listViewOutlook.Items.Add("Conflict has been resolved");
                    listViewSugar.Items.Add("Conflict has been resolved");
                }
               
            }
            catch (Exception x)
            {
                Globals.OSOP.Log("Error getting conflict comparison:" + x.Message, "DEBUG");
            }
        }
        private void getTaskConflictComparison()
        {
            SugarHelper sHelper = Globals.OSOP.helper;
            DataGridViewRow row = dataGridConflicts.CurrentRow;
            listViewOutlook.Items.Clear();
            listViewSugar.Items.Clear();
            if (row.Tag.ToString() != "RESOLVED")
            {
                OutlookAddIn.SugarCRM.entry_value entry = getSugarRecord(row.Tag.ToString());
                Microsoft.Office.Interop.Outlook.TaskItem task = getOutlookTaskRecord(row.Tag.ToString());
                listViewOutlook.Tag = syncController.GetTaskCustomProperty(task, "SYBENEX-SUGAR-ID");
                listViewOutlook.Items.Add("Last Modified:" + task.LastModificationTime);
                listViewOutlook.Items.Add(task.Subject);
                listViewOutlook.Items.Add(task.Body);

                listViewSugar.Tag = sHelper.GetValueByKey(entry, "id");
                listViewSugar.Items.Add("Last Modified:" + String.Format("{0:dd/MM/yyyy HH:mm:ss}",syncController.GetCorrectDate(sHelper.GetValueByKey(entry, "date_modified"))));
                listViewSugar.Items.Add(sHelper.GetValueByKey(entry, "name"));
                listViewSugar.Items.Add(sHelper.GetValueByKey(entry, "description"));
            }
            else
            {
                listViewOutlook.Items.Add("Conflict has been resolved");
                listViewSugar.Items.Add("Conflict has been resolved");
            }
        }
        private void getAppointmentConflictComparison()
        {
            SugarHelper sHelper = Globals.OSOP.helper;
            SyncDataManager syncManager = new SyncDataManager();
            DataGridViewRow row = dataGridConflicts.CurrentRow;
            listViewOutlook.Items.Clear();
            listViewSugar.Items.Clear();
            if (row.Tag.ToString() != "RESOLVED")
            {
                OutlookAddIn.SugarCRM.entry_value entry = getSugarRecord(row.Tag.ToString());
                Microsoft.Office.Interop.Outlook.AppointmentItem appointment = getOutlookAppointmentRecord(row.Tag.ToString());
                listViewOutlook.Tag = syncManager.GetSugarID("Appointment", appointment.EntryID);
                listViewOutlook.Items.Add("Last Modified:" + appointment.LastModificationTime);
                listViewOutlook.Items.Add(appointment.Subject);
                listViewOutlook.Items.Add(appointment.Body);

                listViewSugar.Tag = sHelper.GetValueByKey(entry, "id");
                listViewSugar.Items.Add("Last Modified:" + String.Format("{0:dd/MM/yyyy HH:mm:ss}", syncController.GetCorrectDate(sHelper.GetValueByKey(entry, "date_modified"))));
                listViewSugar.Items.Add(sHelper.GetValueByKey(entry, "name"));
                listViewSugar.Items.Add(sHelper.GetValueByKey(entry, "description"));
            }
            else
            {
                listViewOutlook.Items.Add("Conflict has been resolved");
                listViewSugar.Items.Add("Conflict has been resolved");
            }

        }

        private void getCallConflictComparison()
        {
            SugarHelper sHelper = Globals.OSOP.helper;
            DataGridViewRow row = dataGridConflicts.CurrentRow;
            listViewOutlook.Items.Clear();
            listViewSugar.Items.Clear();
            if (row.Tag.ToString() != "RESOLVED")
            {
                OutlookAddIn.SugarCRM.entry_value entry = getSugarRecord(row.Tag.ToString());
                Microsoft.Office.Interop.Outlook.AppointmentItem appointment = getOutlookAppointmentRecord(row.Tag.ToString());
                listViewOutlook.Tag = syncDataManager.GetSugarID("Call", appointment.EntryID);
                listViewOutlook.Items.Add("Last Modified:" + appointment.LastModificationTime);
                listViewOutlook.Items.Add(appointment.Subject);
                listViewOutlook.Items.Add(appointment.Body);

                listViewSugar.Tag = sHelper.GetValueByKey(entry, "id");
                listViewSugar.Items.Add("Last Modified:" + String.Format("{0:dd/MM/yyyy HH:mm:ss}", syncController.GetCorrectDate(sHelper.GetValueByKey(entry, "date_modified"))));
                listViewSugar.Items.Add(sHelper.GetValueByKey(entry, "name"));
                listViewSugar.Items.Add(sHelper.GetValueByKey(entry, "description"));
            }
            else
            {
                listViewOutlook.Items.Add("Conflict has been resolved");
                listViewSugar.Items.Add("Conflict has been resolved");
            }

        }

        private void dataGridConflicts_CellClick(object sender, EventArgs e)
        {
            switch (module)
            {
                case "Contacts":
                    getContactConflictComparison();
                    break;
                case "Tasks":
                    getTaskConflictComparison();
                    break;
                case "Meetings":
                    getAppointmentConflictComparison();
                    break;
                case "Calls":
                    getCallConflictComparison();
                    break;
            }

        }

        private void buttonFinished_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ConflictResolver_Load(object sender, EventArgs e)
        {

            //translate to custom language if available
            if (Globals.OSOP.language.CUSTOM_LANG_FOUND)
            {
                try
                {
                    this.radioButtonOutlook.Text = Globals.OSOP.language.Translate("LBL_OUTLOOK", this.radioButtonOutlook.Text);
                    this.radioButtonSugar.Text = Globals.OSOP.language.Translate("LBL_SUGARCRM", this.radioButtonSugar.Text);
                    this.labelSyncHints.Text = Globals.OSOP.language.Translate("LBL_CONFLICT_HINT", this.labelSyncHints.Text);
                    this.buttonFinished.Text = Globals.OSOP.language.Translate("LBL_BUTTON_CLOSE", this.buttonFinished.Text);
                    this.buttonResolve.Text = Globals.OSOP.language.Translate("LBL_BUTTON_RESOLVE", this.buttonResolve.Text);
                    this.groupBoxOutlook.Text = Globals.OSOP.language.Translate("LBL_OUTLOOK", this.groupBoxOutlook.Text);
                    this.groupBoxSugar.Text = Globals.OSOP.language.Translate("LBL_SUGARCRM", this.groupBoxSugar.Text);
                    this.listViewOutlook.Columns[0].Text = Globals.OSOP.language.Translate("LBL_RECORD_DETAILS", this.listViewOutlook.Columns[0].Text);
                    this.listViewSugar.Columns[0].Text = Globals.OSOP.language.Translate("LBL_RECORD_DETAILS", listViewSugar.Columns[0].Text);
                    this.dataGridConflicts.Columns[0].HeaderText = Globals.OSOP.language.Translate("LBL_CHECK", this.dataGridConflicts.Columns[0].HeaderText);
                    this.dataGridConflicts.Columns[1].HeaderText = Globals.OSOP.language.Translate("LBL_CONFLICTS", this.dataGridConflicts.Columns[1].HeaderText);
                    this.dataGridConflicts.Columns[2].HeaderText = Globals.OSOP.language.Translate("LBL_VERSION_SELECTED", this.dataGridConflicts.Columns[2].HeaderText);
                    this.groupBoxVersion.Text = Globals.OSOP.language.Translate("LBL_VERSION_TO_KEEP", this.groupBoxVersion.Text);

                }
                catch (Exception custome)
                {
                    Globals.OSOP.Log("Failed to load user defined language strings: ConflictResolver " + custome.Message + custome.Source, "ERROR");
                }
            }
#if(!DEBUG)
            Globals.OSOP.TrackUsage("Event", "ConflictResolver", "CRLoad");
#endif
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridConflicts.Rows)
            {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells[0];
                cell.Value = true;
            }
        }

        private void buttonUnselectAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridConflicts.Rows)
            {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells[0];
                cell.Value = false;
            }
        }
    }
}
