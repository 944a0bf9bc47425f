using System.Windows.Forms;

namespace OutlookAddIn
{
    /// <summary>
    /// Registers the connection typed in the settings form for the lite version with the licence
    /// server.
    /// </summary>
    public class LiteRegistrationForm : TrialForm
    {
        public LiteRegistrationForm()
        {
            method = "register";
            buttonKey = "LBL_BUTTON_REGISTER";
            buttonSend.Text = "Register";
            Name = "LiteRegistrationForm";
            Text = "Register for Lite";
        }

        internal override void ShowReply(RestObject o)
        {
            if (o.registered == "true")
            {
                // As with an activation, the key comes from the server and is checked by the
                // settings form like a typed key.
                parent.textBoxLicenseKey.Text = o.licence_key;
                Globals.OSOP.ShowMessage(Globals.OSOP.language.Translate("LBL_REGISTRATION_SUCCESS", "You have sucessfully registered for the lite version."), "Registration Complete", "ok");
                Close();
            }
            else
            {
                Globals.OSOP.ShowMessage(Globals.OSOP.language.Translate("LBL_ERROR_REGISTRATION_FAILED", "Registration failed"), "Registration Error", "error");
            }
        }
    }
}
