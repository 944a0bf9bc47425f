/*
 * Collects a first name, last name and email address and, once the parent settings form's
 * connection test passes, posts them to the licence server through the parent's MakeJSONRequest.
 * The request also carries the client name, the parent's identifier and its user name, and the
 * form then shows whether the trial was sent. The parent field has to be set before Send is
 * clicked. The protected method and buttonKey fields and the virtual ShowReply let a derived form
 * send another request with its own button label and reply handling.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Web.Script.Serialization;

namespace OutlookAddIn
{
    /// <summary>
    /// Asks the licence server for a professional trial for the connection typed in the settings
    /// form.
    /// </summary>
    public partial class TrialForm : Form
    {
        /// <summary>
        /// Read only in buttonSend_Click; if it is still null there, the exception lands in that
        /// method's catch and is shown as a licence server problem.
        /// </summary>
        public SettingsForm parent;
        // what the licence server is asked for, and the translation key of the send button
        protected string method = "trial";
        protected string buttonKey = "LBL_BUTTON_REQUEST_TRIAL";

        public TrialForm()
        {
            InitializeComponent();
        }

        private void TrialForm_Load(object sender, EventArgs e)
        {
            // Without a custom language the designer's English texts stay; a failed translation is
            // only logged, and any labels set before it keep their new text.
            if (Globals.OSOP.language.CUSTOM_LANG_FOUND)
            {
                try
                {
                    this.labelFirstName.Text = Globals.OSOP.language.Translate("LBL_FIRST_NAME", this.labelFirstName.Text);
                    this.labelLastName.Text = Globals.OSOP.language.Translate("LBL_LAST_NAME", this.labelLastName.Text);
                    this.labelEmailAddress.Text = Globals.OSOP.language.Translate("LBL_EMAIL_ADDRESS", this.labelEmailAddress.Text);
                    this.buttonSend.Text = Globals.OSOP.language.Translate(buttonKey, this.buttonSend.Text);
                    this.buttonCancel.Text = Globals.OSOP.language.Translate("LBL_BUTTON_CANCEL", this.buttonCancel.Text);
                }
                catch (Exception ex)
                {
                    Globals.OSOP.Log("error setting labels:" + ex.Message, "DEBUG");
                }
            }
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            try
            {
                // The request is tied to the host and user name, as an activation is, so the
                // connection typed in the settings form must work first.
                if (parent.testSettings(false))
                {
                    Hashtable hdata = new Hashtable();
                    Hashtable dataArgs = new Hashtable();

                    dataArgs.Add("client", "OutlookV2");
                    dataArgs.Add("identifier", parent.getIdentifier());
                    dataArgs.Add("user_name", parent.text_username.Text);
                    dataArgs.Add("first_name", textBoxFirstName.Text);
                    dataArgs.Add("last_name", textBoxLastName.Text);
                    dataArgs.Add("email", textBoxEmailAddress.Text);

                    hdata.Add("method", method);
                    hdata.Add("post_data", dataArgs);

                    string responseString = parent.MakeJSONRequest(hdata, method);

                    // The reply text is parsed as JSON into a RestObject; a reply that does not
                    // parse throws and is reported by the catch below.
                    JavaScriptSerializer ser = new JavaScriptSerializer();
                    ShowReply(ser.Deserialize<RestObject>(responseString));
                }
                else
                {
                    Globals.OSOP.ShowMessage(Globals.OSOP.language.Translate("LBL_ERROR_ACTIVATION_TEST", "The connection settings you have entered are not valid, please correct this and try again."), "Error: Invalid connection settings", "error");
                }
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log(ex.Message, "FATAL");
                Globals.OSOP.ShowMessage("There was a problem while contacting the licence server.", Text, "error");
            }
        }

        internal virtual void ShowReply(RestObject o)
        {
            // Only the exact string "true" counts as sent; any other value, null included, shows
            // the refusal and leaves the form open for another try.
            if (o.trial_sent == "true")
            {
                Globals.OSOP.ShowMessage(Globals.OSOP.language.Translate("LBL_TRIAL_SENT", "Your trial licence key has been sent to your email address."), "Trial Requested", "ok");
                Close();
            }
            else
            {
                Globals.OSOP.ShowMessage(Globals.OSOP.language.Translate("LBL_ERROR_TRIAL_FAILED", "The trial request was refused."), "Trial Error", "error");
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
