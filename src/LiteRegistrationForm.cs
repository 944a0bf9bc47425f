using System;
using System.Collections;
using System.Windows.Forms;
using System.Web.Script.Serialization;

namespace OutlookAddIn
{
    /// <summary>
    /// Registers the connection typed in the settings form for the lite version with the licence
    /// server.
    /// </summary>
    public partial class LiteRegistrationForm : Form
    {
        public SettingsForm parent;

        public LiteRegistrationForm()
        {
            InitializeComponent();
        }

        private void LiteRegistrationForm_Load(object sender, EventArgs e)
        {
            if (Globals.OSOP.language.CUSTOM_LANG_FOUND)
            {
                try
                {
                    this.labelFirstName.Text = Globals.OSOP.language.Translate("LBL_FIRST_NAME", this.labelFirstName.Text);
                    this.labelLastName.Text = Globals.OSOP.language.Translate("LBL_LAST_NAME", this.labelLastName.Text);
                    this.labelEmailAddress.Text = Globals.OSOP.language.Translate("LBL_EMAIL_ADDRESS", this.labelEmailAddress.Text);
                    this.buttonSend.Text = Globals.OSOP.language.Translate("LBL_BUTTON_REGISTER", this.buttonSend.Text);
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
                // The registration is tied to the host and user name, as an activation is, so the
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

                    hdata.Add("method", "register");
                    hdata.Add("post_data", dataArgs);

                    string responseString = parent.MakeJSONRequest(hdata, "register");

                    JavaScriptSerializer ser = new JavaScriptSerializer();
                    RestObject o = ser.Deserialize<RestObject>(responseString);

                    if (o.registered == "true")
                    {
                        // As with an activation, the key comes from the server and is checked by
                        // the settings form like a typed key.
                        parent.textBoxLicenseKey.Text = o.licence_key;
                        Globals.OSOP.ShowMessage(Globals.OSOP.language.Translate("LBL_REGISTRATION_SUCCESS", "You have sucessfully registered for the lite version."), "Registration Complete", "ok");
                        Close();
                    }
                    else
                    {
                        Globals.OSOP.ShowMessage(Globals.OSOP.language.Translate("LBL_ERROR_REGISTRATION_FAILED", "Registration failed"), "Registration Error", "error");
                    }
                }
                else
                {
                    Globals.OSOP.ShowMessage(Globals.OSOP.language.Translate("LBL_ERROR_ACTIVATION_TEST", "The connection settings you have entered are not valid, please correct this and try again."), "Error: Invalid connection settings", "error");
                }
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log(ex.Message, "FATAL");
                Globals.OSOP.ShowMessage("There was a problem while trying to register.", "Registration Error", "error");
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
