/*
 * Builds a lead-entry form from the selected Outlook mail items and creates the lead in SugarCRM.
 * On Load, the name and address of the sender of each received message, or of each recipient of an
 * outgoing one, fill the list. Picking a row copies its name and address into the text boxes.
 * Create sends seven name/value pairs through the shared SugarHelper. On success it may also
 * refresh a linked ArchiveForm's search.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;


namespace OutlookAddIn
{
    public partial class NewLead : Form
    {
        /// <summary>
        /// The caller must set this before the form is shown, because NewLead_Load walks it with
        /// foreach.
        /// </summary>
        public List<object> selectedEmails;

        /// <summary>
        /// This is the add-in's shared helper from Globals.OSOP, not a new instance, so its session
        /// is shared with the other forms.
        /// </summary>
        public SugarHelper SugarHelper;
        /// <summary>
        /// Optional: when the caller sets it, a successful create reruns that form's search.
        /// </summary>
        public ArchiveForm ArchiveForm;

        public NewLead()
        {
            InitializeComponent();
            // Authentication happens here in the constructor, so it runs once before Load and
            // before any Create click.
            SugarHelper = Globals.OSOP.helper;
            SugarHelper.Authenticate(Globals.OSOP.settings.username, Globals.OSOP.settings.password);
        }

        private void buttonCreate_Click(object sender, EventArgs e)
        {
            SugarCRM.set_entry_result result = new SugarCRM.set_entry_result();
            // The size 7 matches the seven fields filled below, at indices 0 to 6.
            SugarCRM.name_value[] nameValueList = new SugarCRM.name_value[7];

            // Last name is the only field checked; the other fields are sent even when empty.
            if (textBoxLastName.Text == string.Empty)
            {
                Globals.OSOP.ShowMessage("You must specify a last name.", "Error", "error");
                return;
            }
            else
            {
                nameValueList[0] = SugarHelper.SetNameValuePair("first_name", textBoxFirstName.Text);
                nameValueList[1] = SugarHelper.SetNameValuePair("last_name", textBoxLastName.Text);
                nameValueList[2] = SugarHelper.SetNameValuePair("email1", textBoxEmailAddress.Text);
                nameValueList[3] = SugarHelper.SetNameValuePair("account_name", textBoxAccountName.Text);
                nameValueList[4] = SugarHelper.SetNameValuePair("phone_work", textBoxOfficePhone.Text);
                nameValueList[5] = SugarHelper.SetNameValuePair("phone_mobile", textBoxMobilePhone.Text);
                // The lead is assigned to the user the helper is logged in as.
                nameValueList[6] = SugarHelper.SetNameValuePair("assigned_user_id", SugarHelper.GetUserId());

                result = SugarHelper.SetEntry("Leads", nameValueList);

                // 36 characters is the hyphenated GUID form: 32 hex digits plus 4 hyphens. Any
                // other length, such as an empty id, is treated as failure.
                if (result.id.Length == 36) // a guid
                {
                    Globals.OSOP.ShowMessage("lead was created sucessfully.", "Lead created", "ok");

                    if (ArchiveForm != null)
                    {
                        // The search box receives the address typed here, and the search handler
                        // is then called directly, as if its button had been clicked.
                        ArchiveForm.text_query.Text = textBoxEmailAddress.Text;
                        ArchiveForm.button_search_Click(this, e);
                    }
                }
                else
                {
                    Globals.OSOP.ShowMessage("There was a problem creating the lead\n" + result.error.name, "Error", "error");
                    // Returning here skips Close, so the form stays open with its input intact for
                    // another try.
                    return;
                }
            }

            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }


        private void NewLead_Load(object sender, EventArgs e)
        {
            Outlook.MailItem mailObj;

            foreach (object o in selectedEmails)
            {
                // An item that is not a MailItem becomes null. The exception that follows is
                // logged by the catch, and the loop moves on to the next item.
                mailObj = o as Outlook.MailItem;
            
                try
                {
                    // For any result other than "OUTBOUND", the sender is listed; for outgoing
                    // mail, every recipient gets its own row instead.
                    if (Globals.OSOP.GetMessageDest(mailObj) != "OUTBOUND")
                    {
                        listViewLeads.Items.Add(new ListViewItem(new string[] { mailObj.SenderName, mailObj.SenderEmailAddress }));
                    }
                    else
                    {
                        foreach (Microsoft.Office.Interop.Outlook.Recipient r in mailObj.Recipients)
                        {
                            listViewLeads.Items.Add(new ListViewItem(new string[] { r.Name, r.Address }));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Globals.OSOP.Log(ex.Message, "ERROR");
                }
            }

            if (Globals.OSOP.language.CUSTOM_LANG_FOUND)
            {
                // If one Translate call throws, the labels after it keep their designer text.
                try
                {
                    labelAccountName.Text = Globals.OSOP.language.Translate("LBL_ACCOUNT_SINGLE", labelAccountName.Text);
                    labelEmailAddress.Text = Globals.OSOP.language.Translate("LBL_EMAIL_ADDRESS", labelEmailAddress.Text);
                    labelFirstName.Text = Globals.OSOP.language.Translate("LBL_FIRST_NAME", labelFirstName.Text);
                    labelLastName.Text = Globals.OSOP.language.Translate("LBL_LAST_NAME", labelLastName.Text);
                    labelMobilePhone.Text = Globals.OSOP.language.Translate("LBL_MOBILE_PHONE", labelMobilePhone.Text);
                    labelOfficePhone.Text = Globals.OSOP.language.Translate("LBL_OFFICE_PHONE", labelOfficePhone.Text);
                    buttonCreate.Text = Globals.OSOP.language.Translate("LBL_BUTTON_CREATE", buttonCreate.Text);
                    buttonCancel.Text = Globals.OSOP.language.Translate("LBL_BUTTON_CANCEL", buttonCancel.Text);
                }
                catch (Exception)
                { }
            }
        }
        //fills out the insert lead text boxes when an email address is selected
        private void listViewLeads_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] stringSeparators = new string[] { " " };
            string[] name = new string[2];

            try
            {
                // Splitting on single spaces, "Ann Marie Smith" gives ["Ann", "Marie", "Smith"].
                // First name becomes Ann and last name becomes Marie, and Smith is dropped. A
                // one-word name leaves the last-name box as it was.
                name = listViewLeads.FocusedItem.SubItems[0].Text.ToString().Split(stringSeparators, StringSplitOptions.None);
                textBoxFirstName.Text = name[0]; //firstname

                if (name.Length > 1) //lastname
                    textBoxLastName.Text = name[1];

                textBoxEmailAddress.Text = listViewLeads.FocusedItem.SubItems[1].Text.ToString();
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log(ex.Message + " TRACE:" + ex.StackTrace, "ERROR");
            }
        }

    }
}
