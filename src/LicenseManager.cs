/*
 * Checks a 25-character license key against the configured host, the user name and the add-in
 * version, and records the result in public flags that other code reads. CheckLicense builds a
 * four-part array (host, lower-cased user, version, the key's last five characters) and passes it
 * to HasValidLicence. HasValidLicence accepts a fixed lite key, or compares the typed key with
 * keys rebuilt by two generation schemes. The key's last five characters also encode an expiry
 * date, which getExpiryDate decodes. When the key is empty or the wrong length, handleError can
 * prompt the user to open the settings form.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace OutlookAddIn
{
    public class LicenseManager
    {
        public bool licenseIsValid;
        public bool licenseHasExpired;

        public bool PRO_UNLOCKED;
        public string VERSION_ENABLED;
        
        private string secretKey = "LICENSE_SECRET_KEY_PLACEHOLDER";
        public string APP_REG_KEY = "Software\\Sybenex\\OutlookAddIn";
        public string APP_REG_KEY_NAME = "encInsDT";
        public string NOTIFY_LICENSE_REQUIRED = "Please purchase a professional license key to unlock this feature";
        public string MESSAGE_NO_LICENSE = "You must enter a valid license key for the Sybenex Outlook Plugin to work. \r\nWould you like to enter a license key now?";
        public string LITE_KEY = "LITE_LICENSE_KEY_PLACEHOLDER";
        /// <summary>
        /// Read from Globals.OSOP when the manager is constructed, so Globals.OSOP and its settings
        /// must exist before any LicenseManager is created.
        /// </summary>
        public Properties.Settings settings = Globals.OSOP.settings;

        public LicenseManager()
        {
            
        }

        public string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.Major.ToString();
            }
        }

        public bool HasValidLicence(string[] components, string typed_key)
        {
            if (typed_key != string.Empty && typed_key.Length == 25)
            {
                if (typed_key == this.LITE_KEY)
                {
                    this.PRO_UNLOCKED = false;
                    this.VERSION_ENABLED = "Lite";
                    this.licenseIsValid = true;
                    return true;
                }

                // The candidates are tried in order, and || stops at the first match. The
                // ignoreSecure=true call swaps the scheme of components[0] in place, and the
                // generateNewLicenceKey calls strip it. Each later candidate therefore sees the
                // earlier edits, and the caller's array is left changed.
                if (typed_key == generateLicenceKey(components, false) || typed_key == generateLicenceKey(components, true) ||
                    typed_key == generateNewLicenceKey(components, false) || typed_key == generateNewLicenceKey(components, true))
                {
                    // If the suffix does not decode to a date, getExpiryDate returns DateTime's
                    // default value, which is earlier than now, so the key is reported as expired.
                    DateTime expiryDate = getExpiryDate(typed_key);
                    if (expiryDate < DateTime.Now)
                    {
                        this.licenseHasExpired = true;
                        this.licenseIsValid = false;
                        this.PRO_UNLOCKED = false;
                        return false;
                    }
                    this.licenseIsValid = true;
                    this.PRO_UNLOCKED = true;
                    this.VERSION_ENABLED = "Professional";
                    return true;
                }
                else
                {
                    this.licenseIsValid = false;
                    this.PRO_UNLOCKED = false;
                    return false;
                }
            }
            this.licenseIsValid = false;
            this.PRO_UNLOCKED = false;
            return false;
        }

        public DateTime getExpiryDate(string typed_key)
        {
            DateTime expiryDateTime = new DateTime();
            try
            {
                // For a 25-character key this is Substring(20, 5), the final five characters,
                // which are also components[3].
                string expiryCryptString = typed_key.Substring(20, typed_key.Length - 20);
                expiryDateTime = DateTime.ParseExact(EncryptionHelper.DecryptBase36(expiryCryptString).ToString(), "yyyyMMdd", CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Unable to get expiry date:" + ex.Message + ex.StackTrace, "ERROR");
            }
            // On any decode or parse failure the error is logged and new DateTime(), 0001-01-01,
            // is returned.
            return expiryDateTime;
        }

        public string generateLicenceKey(string[] components, bool ignoreSecure)
        {
            //check for flag about secure server.
            if (ignoreSecure)
            {
                if (components[0].Contains("https"))
                {
                    components[0] = components[0].Replace("https", "http");
                }
                else
                {
                    components[0] = components[0].Replace("http", "https");
                }
            }
            // Mixes host, secret, user name, version and the typed suffix, so a change to any of
            // them changes the first 20 characters.
            string plaintext = components[0] + secretKey + components[1] + components[2] + components[3];
            string encryptedString = EncryptionHelper.EncryptLicenseKey(plaintext);
            // Twenty characters plus the five-character suffix make 25, the length every check
            // requires.
            string key = encryptedString.Substring(0, 20);
            key += components[3];
            return key;
        }

        public string generateNewLicenceKey(string[] components, bool ignoreSecure)
        {
            // Scheme prefixes are removed, so the http and https forms of a host produce the same
            // key.
            components[0] = components[0].Replace("https://", "");
            components[0] = components[0].Replace("http://",  "");
            string encoded = Globals.OSOP.helper.computeMD5String(components[0]);
            // Unlike generateLicenceKey, the version in components[2] is not mixed in, so keys
            // from this scheme do not depend on the add-in version.
            string plaintext = encoded + secretKey + components[1].ToLower() + components[3];
            string encryptedString = Globals.OSOP.helper.computeMD5String(plaintext);
            string key = encryptedString.Substring(0, 20);
            // The suffix is upper-cased, so a typed key with a lower-case suffix can never match
            // this scheme.
            key += components[3].ToUpper();
            return key;
        }

        public void handleError()
        {
            DialogResult result = DialogResult.No;
            // The error is logged only when the user answers Yes.
            result = MessageBox.Show(Globals.OSOP.licenseMan.MESSAGE_NO_LICENSE, "Sybenex SugarCRM AddIn: No Valid License Key", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                SettingsForm settingsForm = new SettingsForm();
                settingsForm.Show();
                settingsForm.tabControl1.SelectTab(0);
                Globals.OSOP.Log("A valid license key is not present", "ERROR");
            }
        }

        /// <summary>
        /// Returns true only when HasValidLicence accepts the key. display_dialog matters only when
        /// the key is empty or the wrong length; a 25-character key that fails validation returns
        /// false with no dialog.
        /// </summary>
        public bool CheckLicense(string host, string username, string typed_key, bool display_dialog)
        {
            if (typed_key != string.Empty && typed_key.Length == 25)
            {
                string[] licenseKeyComponents = new string[4];
                licenseKeyComponents[0] = Globals.OSOP.helper.GetValidHostname(host);
                licenseKeyComponents[1] = username.ToLower();
                // Uses Globals.OSOP.AssemblyVersion, not this class's own AssemblyVersion
                // property.
                licenseKeyComponents[2] = Globals.OSOP.AssemblyVersion;
                licenseKeyComponents[3] = typed_key.Substring(20, typed_key.Length - 20);
                if (!HasValidLicence(licenseKeyComponents, typed_key))
                {
                    return false;
                }
                return true;
            }
            else if(display_dialog)
            {
                this.handleError();
            }
            return false;
        }
    }
}
