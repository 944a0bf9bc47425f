/*
 * Wraps a generated SOAP client for a SugarCRM web service so an Outlook add-in can log in,
 * archive emails, upload attachments, and read or link CRM records. The constructor copies proxy,
 * HTTP-auth and LDAP settings into public fields and then calls SetupClient, which probes the URL
 * for redirects and builds the WCF binding and client. Authenticate must run next, because nearly
 * every later call sends the stored sessionId. Failures mostly go to the add-in log or the error
 * buffer rather than being thrown, so callers check return values. In test mode no client is
 * built, so server calls cannot be made.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using st = System.Threading;
using System.IO;
using System.ServiceModel;
using Microsoft.Office.Tools.Ribbon;
using Outlook = Microsoft.Office.Interop.Outlook;
using OutlookAddIn.SugarCRM;
namespace OutlookAddIn
{
    /// <summary>
    /// This class servers as the helper class between Outlook Addin and SugarCRM
    /// </summary>
    public class SugarHelper
    {
        /// <summary>
        /// SOAP client
        /// </summary>
        sugarsoapPortTypeClient sugarClient;

        /// <summary>
        /// Reference to application settings
        /// </summary>
        public Properties.Settings settings = Globals.OSOP.settings;

        /// <summary>
        /// Public error buffer
        /// </summary>
        public string Error
        {
            get
            {
                return error;
            }
        }

        /*PROXY SETTINGS */
        public bool USE_PROXY;
        /// <summary>
        /// Filled by the constructor from settings and read only when SetupClient builds the
        /// default web proxy and the redirect probe.
        /// </summary>
        public string PROXY_USER;
        public string PROXY_PASSWORD;
        public string PROXY_SERVER;
        public bool PROXY_BYPASS_LOCAL;
        public int PROXY_PORT;
        /// <summary>
        /// The key text is hashed with MD5 in AuthenticateLDAP, and the hex form of that hash
        /// becomes the Triple DES key.
        /// </summary>
        public string LDAP_KEY;
        public bool LDAP_ENABLED;
        /// <summary>
        /// When true, SetupClient probes with a GET request carrying a Basic header, and the
        /// binding switches to transport-level Basic credentials.
        /// </summary>
        public bool USE_HTTP_AUTH;
        public string HTTP_AUTH_USER;
        public string HTTP_AUTH_PASSWORD;

        /// <summary>
        /// When true, ValidateSession returns false without contacting the server, and the
        /// constructor skips client setup.
        /// </summary>
        public bool TEST_MODE;

        /// <summary>
        /// Passed as the IV to AuthenticateLDAP; its UTF-8 bytes must be exactly 8 bytes, the
        /// Triple DES block size, or assigning the IV throws and LDAP login yields "-1".
        /// </summary>
        public string LDAP_IV = "password";

        /// <summary>
        /// Only SetEntry checks this flag; ArchiveEmail and UploadAttachment call set_entry
        /// directly whatever its value.
        /// </summary>
        public bool set_entry_allowed = true;

        /// <summary>
        /// This is the PHPSESSIONID value needed in the header of each webservice call.
        /// </summary>
        public string sessionId;

        /// <summary>
        /// This is the Id of the current logged in user.
        /// </summary>
        public string userId;

        /// <summary>
        /// Error buffer
        /// </summary>
        private string error = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public SugarHelper(bool testMode)
        {
            // In test mode nothing is copied and SetupClient is not called, so sugarClient stays
            // null and Authenticate will log a configuration error and return false.
            if (!testMode)
            {
                this.PROXY_PASSWORD = settings.proxy_password;
                this.PROXY_USER = settings.proxy_user;
                this.PROXY_SERVER = settings.proxy_server;
                this.PROXY_PORT = settings.proxy_port;
                this.PROXY_BYPASS_LOCAL = settings.proxy_bypass_local;
                this.USE_PROXY = settings.use_proxy_server;
                this.USE_HTTP_AUTH = settings.http_auth_enabled;
                this.HTTP_AUTH_USER = settings.http_auth_user;
                this.HTTP_AUTH_PASSWORD = settings.http_auth_password;
                this.LDAP_ENABLED = settings.use_LDAP_auth;
                this.LDAP_KEY = settings.LDAP_key;
                // Must come after the proxy and HTTP-auth fields are assigned, because SetupClient
                // reads them while building the proxy, probe request and binding.
                this.SetupClient(settings.host);
            }
            this.TEST_MODE = testMode;
        }

        /// <summary>
        /// This method will show a MessageBox with the message contained in the buffer Error
        /// </summary>
        public void showError()
        {
            // Shows whatever the error buffer currently holds, so callers set error before calling
            // this, as SetRelationship does.
            Globals.OSOP.ShowMessage(this.Error, "SugarCRM Error", "error");
        }

        /// <summary>
        /// This method will write a log entry with what's in the buffer Error
        /// </summary>
        public void logError()
        {
            Globals.OSOP.Log(this.Error, "ERROR");
        }

        /// <summary>
        /// This methodvalidates the host name entered in the config entry.
        /// </summary>
        /// <param name="hostName">The host name</param>
        /// <returns>Valid host name</returns>
        public string GetValidHostname(string hostName)
        {
            if (!hostName.StartsWith("http://")
                && !hostName.StartsWith("https://"))
            {
                hostName = "http://" + hostName;
            }

            if (hostName.Contains("index.php"))
            {
                int i = hostName.IndexOf("index.php");
                hostName = hostName.Substring(0, i);
            }

            if (hostName.EndsWith("/"))
            {
                hostName = hostName.Substring(0, hostName.Length - 1);
            }

            return hostName;
        }

        /// <summary>
        /// Asks the server whether the stored sessionId is still usable; only a seamless_login
        /// reply of 1 counts as valid, and any other reply or any exception gives false.
        /// </summary>
        public bool ValidateSession()
        {
            try
            {
                // Checked first because in test mode sugarClient was never created.
                if(TEST_MODE){
                    return false;
                }
                Globals.OSOP.Log("Checking for valid session id", "DEBUG");
                int resp = sugarClient.seamless_login(this.sessionId);
                if (resp == 1)
                {
                    Globals.OSOP.Log("Session is valid", "DEBUG");
                    return true;
                }
                Globals.OSOP.Log("Session is invalid", "DEBUG");
                return false;
                
            }
            catch (Exception e)
            {
                // This also catches a null sugarClient, so a missing client reads as an invalid
                // session rather than a crash.
                Globals.OSOP.Log("Error validating session: " + e.Message, "FATAL");
                return false;
            }
        }

        /// <summary>
        /// Sets up the client
        /// </summary>
        public void SetupClient(string hostName)
        {
            // An empty host only logs and leaves any earlier client and session untouched.
            if (hostName != string.Empty)
            {

                try
                {
                    // Clear webrequest proxy
                    WebRequest.DefaultWebProxy = null;
                    // Reset static binding for webrequest
                    if (USE_PROXY)
                    {
                        // The proxy address is built as server plus ":" plus port, for example a
                        // server "proxyhost" with port 8080 gives "proxyhost:8080".
                        NetworkCredential nc = new NetworkCredential(this.PROXY_USER, this.PROXY_PASSWORD);

                        WebRequest.DefaultWebProxy = new WebProxy(this.PROXY_SERVER + ":" + this.PROXY_PORT, this.PROXY_BYPASS_LOCAL)
                        {
                            Credentials = nc
                        };
                    }

                    // Prepare SOAP webservice URL
                    string url = GetValidHostname(hostName) + "/soap.php";

                    // Both of these are process-wide ServicePointManager settings, so they affect
                    // every HTTP request the add-in makes, not just SOAP calls.
                    ServicePointManager.Expect100Continue = settings.utilise_expect_100;
                    // The callback accepts a server certificate only when there are no SSL policy
                    // errors.
                    ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(ValidateRemoteCertificate);

                    // A short request is sent first to find out whether the server redirects the
                    // SOAP URL, so the WCF client can be pointed at the final address.
                    HttpWebResponse resp = null;
                    /** check for redirects **/
                    HttpWebRequest webreq = WebRequest.Create(new Uri(url)) as HttpWebRequest;

                    // HEAD avoids downloading a body; the 5000 ms timeout limits how long setup
                    // blocks when the host is slow or unreachable.
                    webreq.Method = "HEAD";
                    webreq.Timeout = 5000;
                    if (USE_HTTP_AUTH)
                    {
                        // With HTTP auth the probe becomes a GET request, and the Authorization
                        // header is added by hand so credentials go out on the first request
                        // instead of after a challenge.
                        webreq.Method = "GET";
                        webreq.PreAuthenticate = true;
                        CredentialCache cc = new CredentialCache();
                        cc.Add(new Uri(url), "Basic", new NetworkCredential(this.HTTP_AUTH_USER, this.HTTP_AUTH_PASSWORD));
                        webreq.Credentials = cc;
                        // The header value is "Basic " followed by the Base64 of the ASCII text
                        // "user:password".
                        webreq.Headers.Add("Authorization", "Basic " + System.Convert.ToBase64String(new System.Text.ASCIIEncoding().GetBytes(HTTP_AUTH_USER + ":" + HTTP_AUTH_PASSWORD)));
                    }
                    try
                    {
                        resp = webreq.GetResponse() as HttpWebResponse;
                    }
                    catch (Exception e1)
                    {
                        // A failed probe is only logged, so url keeps the original value and setup
                        // continues with it.
                        Globals.OSOP.Log(e1.Message, "FATAL");
                    }
                    // A redirect, for example from http to https, shows up as a different
                    // ResponseUri, and that final URI replaces url; it also changes the https
                    // check below.
                    if (resp != null && resp.ResponseUri.ToString() != url)
                    {
                        url = resp.ResponseUri.ToString();
                    }
                    // Closing the response returns the connection to the pool; resp is null when
                    // the probe failed.
                    resp?.Close();

                    if (url != string.Empty)
                    {
                        #region "Setup the host endpoint"
                        EndpointAddress address = new EndpointAddress(url);
                        #endregion

                        #region "Setup the binding with is the configuration of the endpoint used by the SugarCRM Web (SOAP) Service"

                        // The binding is loaded by name from the application configuration, so a
                        // missing entry throws and ends up in the outer catch.
                        BasicHttpBinding binding = new BasicHttpBinding("OutlookAddIn.OSOP.sugarsoapBinding");

                        // Set HTTP Basic authentication
                        if (USE_HTTP_AUTH)
                        {
                            // TransportCredentialOnly sends Basic credentials over plain HTTP
                            // without transport encryption.
                            binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
                            binding.Security.Message.ClientCredentialType = System.ServiceModel.BasicHttpMessageCredentialType.UserName;
                            binding.Security.Message.AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default;
                        }

                        // Any URL containing "https" switches to Transport mode, which replaces
                        // the mode set above but keeps the Basic client credential type.
                        if (url.Contains("https"))
                        {
                            binding.Security.Mode = BasicHttpSecurityMode.Transport;
                        }

                        #endregion

                        /* Setup the client proxy to SugarCRM SOAP Web service */
                        sugarClient = new sugarsoapPortTypeClient(binding, address);

                        // Set credentials
                        sugarClient.ClientCredentials.UserName.UserName = HTTP_AUTH_USER;
                        // The username and password always come from the HTTP-auth fields, even
                        // when HTTP auth is disabled.
                        sugarClient.ClientCredentials.UserName.Password = HTTP_AUTH_PASSWORD;
                        sugarClient.ClientCredentials.SupportInteractive = true;

                        // Any earlier session is dropped here, so Authenticate must be called
                        // again after every setup.
                        sessionId = string.Empty;
                    }
                    else
                    {
                        Globals.OSOP.Log("No address to connect to", "FATAL");
                    }
                }
                catch (Exception e)
                {
                    Globals.OSOP.Log("Error setting up client:" + e.Message + e.StackTrace, "FATAL");
                }
            }
            else
            {
                Globals.OSOP.Log("No address to connect to", "FATAL");
            }
        }

        /// <summary>
        /// Callback for validating remote certificate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="policyErrors"></param>
        /// <returns></returns>
        public bool ValidateRemoteCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors policyErrors)
        {
            // Returns true only for SslPolicyErrors.None, so expired, mismatched or untrusted
            // certificates fail the TLS handshake.
            return policyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// This method is the first call that should be made by the client. It validates the credentials.
        /// </summary>
        /// <param name="Username">The user name of the user trying to login</param>
        /// <param name="Password">The cleartext password of the user trying to lgoin</param>
        /// <returns></returns>
        public bool Authenticate(string Username, string Password)
        {
            // A null client means setup failed or test mode is on, which leads straight to the
            // logged false result at the end.
            if (this.sugarClient != null)
            {
                // A still-valid session skips the login entirely, and the final check returns true
                // because sessionId is already set.
                if (!this.ValidateSession())
                {
                    Globals.OSOP.Log("Attempting full login", "DEBUG");
                    // LDAP Auth
                    if (LDAP_ENABLED)
                    {
                        // LDAP Authentication
                        Globals.OSOP.Log("Atempting LDAP authentication", "INFO");
                        // LDAP login stores the returned string as the session and counts anything
                        // except the "-1" sentinel as success.
                        string resp = AuthenticateLDAP(Username, Password, this.LDAP_KEY, this.LDAP_IV);
                        this.sessionId = resp;
                        return resp != "-1" ? true : false;
                    }
                    // Local MD5 Authentication
                    try
                    {
                        user_auth userauth = new user_auth();
                        set_entry_result result = new set_entry_result();
                        userauth.user_name = Username;
                        // The server receives the uppercase hex MD5 of the password rather than
                        // the cleartext.
                        userauth.password = computeMD5String(Password);
                        result = sugarClient.login(userauth, "");

                        // When result.error is null, neither sessionId nor error is changed here,
                        // and the final check decides the result.
                        if (result.error != null)
                        {
                            
                            // The error number arrives as a string; text that is not a number
                            // throws FormatException, which the catch below handles like any other
                            // login failure.
                            if (Convert.ToInt32(result.error.number) != 0)
                            {
                                this.error = result.error.name + ": " + result.error.description;
                                Globals.OSOP.Log(this.error, "ERROR");
                                this.sessionId = string.Empty;
                            }
                            else
                            {
                                this.sessionId = result.id;
                                this.error = string.Empty;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        this.error = "An error occured, please see the log for more information:";
                        this.error += e.Message;
                        this.sessionId = string.Empty;
                        Globals.OSOP.Log("An error occured while attempting to authenticate with SugarCRM:" + e.Message + " STACK TRACE: " + e.StackTrace, "FATAL");
                        return false;
                    }
                }
            }
            else
            {
                Globals.OSOP.Log("There was an error configuring the connection", "FATAL");
                return false;
            }
            // Success is judged only by whether a session id was stored, so an error reply, which
            // sets sessionId to empty, returns false.
            return sessionId != string.Empty ? true : false;
        }

        /// <summary>
        /// Authenticates using the LDAP algo via sugar webservice
        /// </summary>
        /// <param name="username"></param>
        /// <param name="userpass"></param>
        /// <returns></returns>
        public string AuthenticateLDAP(string username, string userpass, string ldapKey, string iv)
        {
            // This local variable hides the field of the same name; only Authenticate copies the
            // returned value into the field.
            string sessionId = string.Empty;
            // Encoding Password


            byte[] hash;
            byte[] encryptedData;
            try
            {
                // create hash
                hash = new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes(ldapKey));

                // Hashing the ldapKey
                StringBuilder ldapKeyEnc = new StringBuilder();
                foreach (byte b in hash)
                    ldapKeyEnc.Append(b.ToString("x2", CultureInfo.InvariantCulture));

                // Encoidng the user password usign the key and IV
                TripleDES tdes = new TripleDESCryptoServiceProvider();
                // Mode, Key, IV and Padding must all be set before CreateEncryptor, which captures
                // them.
                tdes.Mode = CipherMode.CBC;

                // Notice here that you have to use the first 24 characters of the string
                tdes.Key = Encoding.UTF8.GetBytes(ldapKeyEnc.ToString(0, 24));

                // Notice again that you have to use the first 8 characters of the string
                tdes.IV = Encoding.UTF8.GetBytes(iv);

                // Zero padding fills the password up to a multiple of 8 bytes, for example a
                // 10-byte password encrypts to 16 bytes, which is 32 hex characters.
                tdes.Padding = PaddingMode.Zeros;
                ICryptoTransform cTransform = tdes.CreateEncryptor();
                encryptedData = cTransform.TransformFinalBlock(Encoding.UTF8.GetBytes(userpass), 0, Encoding.UTF8.GetByteCount(userpass));
                StringBuilder passwordEncoded = new StringBuilder();
                // The ciphertext is sent as lowercase hex, unlike the uppercase hex that
                // computeMD5String produces.
                foreach (byte b in encryptedData)
                    passwordEncoded.Append(b.ToString("x2", CultureInfo.InvariantCulture));

                // Now call SugarCRM Login with the encoded version of the password
                user_auth userauth = new user_auth();
                set_entry_result set_result;
                userauth.user_name = username;
                userauth.password = passwordEncoded.ToString();



                set_result = sugarClient.login(userauth, "");

                // A nonzero error number is only logged; the id from the reply is still returned,
                // so Authenticate treats it as a login unless an exception occurs.
                if (int.Parse(set_result.error.number) != 0)
                {
                    Globals.OSOP.Log("Error logging in: " + set_result.error.name
                    + " [" + set_result.error.number + "] - "
                    + set_result.error.description, "FATAL");
                }

                sessionId = set_result.id;
            }
            catch (Exception e)
            {
                Globals.OSOP.Log(e.Message, "FATAL");
                // "-1" is the sentinel Authenticate checks for; it is returned for any exception
                // here, including a null error object or a bad IV length.
                sessionId = "-1";
            }
            return sessionId;
        }

        /// <summary>
        /// Passes its arguments straight to the service along with the stored session id; there is
        /// no error handling, so exceptions reach the caller.
        /// </summary>
        public get_entry_list_result_encoded SyncGetModifiedRelationships(string module_name, string related_module, string from_date, string to_date, int offset, int max_results, int deleted, string module_id, String[] select_fields, string[] ids, string relationship_name, string deletion_date, int php_serialize)
        {
            get_entry_list_result_encoded result;
            result = sugarClient.sync_get_modified_relationships(
                this.sessionId, 
                module_name, 
                related_module, 
                from_date, 
                to_date, 
                offset, 
                max_results, 
                deleted, 
                module_id, 
                select_fields, 
                ids, 
                relationship_name, 
                deletion_date, 
                php_serialize
                );
            return result;
        }

        /// <summary>
        /// Method to create a MD5 hash
        /// </summary>
        /// <returns>A string containing an MD5 hash of a given input</returns>
        public string computeMD5String(string PlainText)
        {
            //Create an ASCII encoding
            MD5 md5Hash = MD5.Create();
            // ASCII encoding turns every non-ASCII character into "?", so passwords that differ
            // only in such characters produce the same hash.
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(PlainText);
            byte[] hash = md5Hash.ComputeHash(inputBytes);
            StringBuilder sb = new StringBuilder(hash.Length);

            for (int i = 0; i < hash.Length; i++)
            {
                // Each of the 16 hash bytes becomes two uppercase hex digits, giving a
                // 32-character string.
                sb.Append(hash[i].ToString("X2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Base64 encode an object
        /// </summary>
        /// <param name="data">The object to encode</param>
        /// <returns>A base64 string</returns>
        public string base64Encode(Byte[] data)
        {
            try
            {
                // A null array makes Convert throw, and the catch rethrows it as a plain Exception
                // with the original message appended.
                string encodedData = Convert.ToBase64String(data);
                return encodedData;
            }
            catch (Exception e)
            {
                throw new Exception("Error in base64Encode" + e.Message);
            }
        }

        public bool UploadAttachment(Outlook.Attachment attachment, string email_id)
        {
            // The attachment is saved into a folder under the roaming application data directory,
            // read back into memory, and deleted before any upload starts.
            String product = "BrataNia Outlook Addin";
            string path = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/" + product;
            Directory.CreateDirectory(path);
            // Path.GetFileName keeps only the last path segment of the attachment's file name.
            string tempFile = Path.Combine(path, Path.GetFileName(attachment.FileName));
            // The full path of the temp file must sit directly in the folder, compared without
            // regard to case; otherwise the call logs the name and returns false before writing
            // anything.
            if (!string.Equals(Path.GetDirectoryName(Path.GetFullPath(tempFile)), Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
            {
                Globals.OSOP.Log("Invalid attachment file name: " + attachment.FileName, "ERROR");
                return false;
            }
            attachment.SaveAsFile(tempFile);
            FileInfo fInfo = new FileInfo(tempFile);
            // File lengths above int.MaxValue make this conversion throw OverflowException, which
            // is not caught here.
            int numBytes = System.Convert.ToInt32(fInfo.Length);
            BinaryReader br = new BinaryReader(fInfo.OpenRead());
            byte[] data = br.ReadBytes(numBytes);
            br.Close();
            // Removing the temp file right after reading means the upload uses only the in-memory
            // bytes.
            File.Delete(tempFile);
            /** Step 1: create a new note with blank file **/
            name_value[] payload = new name_value[]
            {
                SetNameValuePair("name", attachment.FileName),
                SetNameValuePair("parent_type", "Emails"),
                SetNameValuePair("parent_id", email_id)
            };

            /**** Upload in two steps:
			 * 1. Create a blank note that is the container for the attachment
			 * 2. Associate the attachment with the module itself via the set_note_attachement function **/
            set_entry_result resultSetNote = sugarClient.set_entry(sessionId, "Notes", payload);



            /*** Second step: Create the attachment linked to the note created in step 1. **/
            note_attachment note = new note_attachment();
            // The id from the first set_entry call ties the attachment to the note created there,
            // so this step depends on that call returning an id.
            note.filename = attachment.FileName;
            note.file = base64Encode(data);
            note.id = resultSetNote.id;

            set_entry_result resultNoteAttachment = sugarClient.set_note_attachment(sessionId, note);
            // Success is judged by the returned id being at least 36 characters long; anything
            // shorter is treated as failure and the server's error description is logged.
            if (resultNoteAttachment.id.Length < 36)
            {
                Globals.OSOP.Log(resultNoteAttachment.error.description, "ERROR");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Actual archive the email information in SugarCRM
        /// </summary>
        public string ArchiveEmail(name_value[] Data)
        {
            try
            {
                // This call does not check set_entry_allowed.
                set_entry_result result = sugarClient.set_entry(sessionId, "Emails", Data);
                // A nonzero error number is logged, but the id from the reply is still returned to
                // the caller.
                if (result.error != null && Convert.ToInt32(result.error.number) != 0)
                {
                    Globals.OSOP.Log("Unable to archive email: " + result.error.description, "ERROR");
                }
                // If result.id is null, ToString throws, and the catch below turns that into an
                // empty string.
                return result.id.ToString();
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("[SUGAR-HELPER]: Failed to archive email: " + ex.Message, "ERROR");
                return String.Empty;
            }
        }

        public set_entry_result SetEntry(string module, name_value[] Data)
        {
            set_entry_result result = null;
            // When the flag is false, no call is made and null is returned, so callers must be
            // ready for a null result.
            if (set_entry_allowed)
            {
                result = sugarClient.set_entry(sessionId, module, Data);
            }
            return result;
        }

        public bool SetRelationship(set_relationship_value info)
        {
            Globals.OSOP.Log("Attempting to set relationship. module1:" + info.module1 + " module2:" + info.module2, "DEBUG");
            error_value errValue = new error_value();
            try
            {
                errValue = sugarClient.set_relationship(sessionId, info);
                // Both "-1" and "0" count as success; any other number is shown to the user in a
                // message box, while exceptions are only logged.
                if (errValue.number != "-1" && errValue.number != "0")
                {
                    this.error = "Unable to create relationship: " + errValue.name + errValue.description + info.module1 + info.module2;
                    this.showError();
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.error = "Unable to create relationship: " + ex;
                this.logError();
                return false;
            }
            return true;
        }

        public get_relationships_result GetRelationships(string module1, string module2, string module1_id, string module2_query)
        {
            // Starts from an empty result so that a failed call still returns a non-null object,
            // though its fields are not filled in.
            get_relationships_result result = new get_relationships_result();
            try
            {
                result = sugarClient.get_relationships(
                    sessionId,
                    module1,
                    module1_id,
                    module2,
                    module2_query,
                    0
                    );
            }
            catch (Exception ex)
            {
                this.error = "Unable to get relationship: " + ex;
                this.logError();
                return result;
            }
            // A nonzero error is logged, but the result is still returned and the checks below
            // still run.
            if (result.error.number != "0")
            {
                this.error = "Unable to get relationship: " + result.error.name;
                this.logError();
            }

            // An empty ids array is replaced with null, so callers test ids for null rather than
            // for length.
            if (result.ids.Length <= 0)
            {
                this.error = "Unable to get relationship: NO RELATIONSHIP FOUND for:" + module1 + " " + module2;
                this.logError();
                result.ids = null;
            }
            return result;
        }

        /// <summary>
        /// Creates a name_value pair object of a name and value.
        /// </summary>
        /// <param name="name">Name of the fields</param>
        /// <param name="value">Value of the field</param>
        /// <returns></returns>
        public name_value SetNameValuePair(string name, string value)
        {
            return new name_value()
            {
                name = name,
                value = value
            };
        }

        /// <summary>
        /// Gets a list of Contacts
        /// </summary>
        /// <param name="SessionId"></param>
        /// <param name="SugarSoap"></param>
        /// <param name="Query"></param>
        /// <param name="Offset"></param>
        /// <param name="MaxResults"></param>
        /// <param name="GetDeleted"></param>
        /// <returns></returns>
        public get_entry_list_result GetContacts(string SessionId, sugarsoapPortTypeClient SugarSoap, string Query, string OrderBy, int Offset, int MaxResults, bool GetDeleted)
        {
            // Return fields with the array
            string[] reFields = new string[14];
            // The field array has 14 slots but only the first three are filled, and the null
            // entries are sent to the service unchanged.
            reFields[0] = "id";
            reFields[1] = "first_name";
            reFields[2] = "last_name";
            // GetDeleted is sent as 1 or 0.
            get_entry_list_result dataResult = sugarClient.get_entry_list(sessionId, "Contacts", Query, OrderBy, Offset, reFields, MaxResults, Convert.ToInt32(GetDeleted));
            return dataResult;
        }

        /// <summary>
        /// Gets a list of Accounts
        /// </summary>
        /// <param name="SessionId"></param>
        /// <param name="SugarSoap"></param>
        /// <param name="Query"></param>
        /// <param name="Offset"></param>
        /// <param name="MaxResults"></param>
        /// <param name="GetDeleted"></param>
        /// <returns></returns>
        public get_entry_list_result GetAccounts(string SessionId, sugarsoapPortTypeClient SugarSoap, string Query, string OrderBy, int Offset, int MaxResults, bool GetDeleted)
        {
            // Return fields with the array
            string[] reFields = new string[14];
            reFields[0] = "id";
            reFields[1] = "name";
            get_entry_list_result dataResult = sugarClient.get_entry_list(sessionId, "Accounts", Query, OrderBy, Offset, reFields, MaxResults, Convert.ToInt32(GetDeleted));
            return dataResult;
        }

        public get_entry_list_result GetEntryList(string module, string query, int limit, string order_by, int offset, bool GetDeleted, string[] fields)
        {
            // Starts from an empty result so that a failed call returns an object whose null
            // entry_list is handled by the catch below.
            get_entry_list_result dataResult = new get_entry_list_result();
            
            try
            {
                Globals.OSOP.Log("Query: " + query, "DEBUG");
                dataResult = sugarClient.get_entry_list(sessionId, module, query, order_by, offset, fields, limit, Convert.ToInt32(GetDeleted));
                // A server error is recorded in the error buffer and logged; it is not thrown.
                if (dataResult.error.number != "0")
                {
                    this.error = dataResult.error.description;
                    Globals.OSOP.Log("Error getting entry list for " + module + ": " + this.error, "ERROR");
                }
            }
            catch (Exception e)
            {
                Globals.OSOP.Log(e.Message, "FATAL");
            }
            try
            {
                // Get distinct entries
                #region Remove 1m duplicates
                OrderedDictionary distinctId = new OrderedDictionary();
                int i = 0;
                foreach (entry_value entry in dataResult.entry_list)
                {
                    if (!distinctId.Contains(entry.id))
                    {
                        distinctId.Add(entry.id, entry);
                    }
                    // Each original slot is cleared as it is read; the array is then replaced by
                    // one sized to the distinct count.
                    dataResult.entry_list[i] = null;
                    i++;
                }
                int k = 0;
                dataResult.entry_list = null;
                dataResult.entry_list = new entry_value[distinctId.Count];
                dataResult.result_count = distinctId.Count;

                foreach (DictionaryEntry distinctIdEntry in distinctId)
                {
                    dataResult.entry_list[k] = (entry_value)distinctIdEntry.Value;
                    k++;
                }
                #endregion
            }
            catch (Exception)
            {
                // A null entry_list, as after a failed call, lands here, so callers see
                // result_count 0 and should check it before reading entry_list.
                dataResult.result_count = 0;
            }
            return dataResult;
        }

        public string GetUserId()
        {
            // The id is also cached in the userId field for later use.
            this.userId = this.sugarClient.get_user_id(this.sessionId);
            return this.userId;
        }

        public int SeamlessLogin()
        {
            // Returns the raw service reply; ValidateSession treats only 1 as a valid session.
            return this.sugarClient.seamless_login(this.sessionId);
        }

        public get_entry_result GetEntry(string module, string id, string[] fields)
        {
            get_entry_result result = sugarClient.get_entry(sessionId, module, id, fields);
                return result;
        }

        public DataTable GetMeetings(string SessionId, sugarsoapPortTypeClient SugarSoap, String Query, string OrderBy, int Offset, int MaxResults, bool GetDeleted)
        {
            // Return fields with the array
            string[] reFields = new string[] {  "id",
                                                    "date_entered", 
                                                    "date_modified",
                                                    "assigned_user",
                                                    "modified_user",
                                                    "created_by",
                                                    "name",
                                                    "location",
                                                    "duration_hours",
                                                    "duration_minutes",
                                                    "date_start",
                                                    "date_end",
                                                    "status",
                                                    "description",
                                                };
            // The table columns are the requested field names, all of type string.
            DataTable meetingTable = new DataTable("MEETINGS");
            foreach (string field in reFields)
            {
                meetingTable.Columns.Add(field);
            }

            get_entry_list_result dataResult = sugarClient.get_entry_list(sessionId, "Meetings", Query, OrderBy, Offset, reFields, MaxResults, Convert.ToInt32(GetDeleted));
            DataRow meetingRow;
            foreach (entry_value value in dataResult.entry_list)
            {
                meetingRow = meetingTable.NewRow();
                foreach (name_value field in value.name_value_list)
                {
                    // A returned field name that is not among the columns makes the row indexer
                    // throw ArgumentException, which is not caught here.
                    meetingRow[field.name] = field.value;
                }
                meetingTable.Rows.Add(meetingRow);
            }

            return meetingTable;
        }

        public string GetValueByKey(entry_value entry, string key)
        {
            string value = string.Empty;
            // The whole list is scanned, so the last matching entry wins; a missing key gives an
            // empty string.
            foreach (name_value name_value in entry.name_value_list)
            {
                if (name_value.name == key)
                {
                    value = name_value.value;
                }
            }
            return value;
        }


        /// <summary>
        /// Just a test function for SugarCRM API webservice
        /// </summary>
        public string Test(string str)
        {
            try
            {
                // Works as a connectivity check: it returns the input when the server call
                // succeeds and the exception message when it fails.
                this.sugarClient.get_user_id(this.sessionId);
                return str;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        public List<string> GetFields(string module)
        {
            Globals.OSOP.Log("Getting field list for module: " + module, "DEBUG");
            List<string> response = new List<string>();
            module_fields fields = sugarClient.get_module_fields(sessionId, module);
            // Field names are returned in the order the server lists them.
            foreach (field f in fields.module_fields1)
            {
                response.Add(f.name);
            }
            return response;
        }

        public List<string[]> GetDropdownValues(string module, string fieldName)
        {
            List<string[]> response = new List<string[]>();
            module_fields fields = sugarClient.get_module_fields(sessionId, module);
            foreach (field f in fields.module_fields1)
            {
                // Each option becomes a two-element array holding name then value; if several
                // fields share the name, all of their options are added.
                if (f.name == fieldName)
                {
                    foreach (name_value option in f.options)
                    {
                        string[] opts = new string[2];
                        opts[0] = option.name;
                        opts[1] = option.value;
                        response.Add(opts);
                    }
                }
            }
            return response;
        }


        public module_list GetModules()
        {
            return sugarClient.get_available_modules(sessionId);
        }

        public get_sync_result_encoded GetAttendeeList(string module, string id)
        {
            get_sync_result_encoded result = sugarClient.get_attendee_list(sessionId, module, id);

            return result;
        }

        public get_entry_list_result SearchModules(string query, string[] modules)
        {
            // Logs in again first, or reuses a valid session, but the result is ignored, and the
            // search itself passes the username and MD5 password rather than the session id.
            Authenticate(this.settings.username, this.settings.password);
            get_entry_list_result results = sugarClient.search_by_module(this.settings.username, computeMD5String(this.settings.password), query, modules, 0, 0);

            return results;
        }

        public Hashtable FindAccounts(string val)
        {
            Hashtable result = new Hashtable();
            // Single quotes are doubled so the value stays inside the SQL literal, for example
            // "O'Br" gives accounts.name LIKE 'O''Br%'. A null value becomes empty and matches
            // every name.
            string query = "accounts.name LIKE '" + (val ?? string.Empty).Replace("'", "''") + "%'";

            // Fetches at most 200 accounts, newest first, and returns only name and id.
            get_entry_list_result entryList = GetEntryList("Accounts", query, 200, "date_entered DESC", 0, false, new string[] { "name", "id" });
            if (entryList.result_count > 0)
            {
                string name = String.Empty;
                string id = string.Empty;
                foreach (entry_value entryValue in entryList.entry_list)
                {
                    name = string.Empty;
                    id = string.Empty;
                    name = GetValueByKey(entryValue, "name");
                    id = GetValueByKey(entryValue, "id");

                    // Hashtable.Add throws on a duplicate key, but GetEntryList has already
                    // removed entries with duplicate ids.
                    result.Add(id, name);
                }
            }
            return result;
        }

        public get_entry_list_result_encoded SyncGetRelationships(string module, string related_module, string fromDate, string toDate, String[] fields, string[] ids, string relationshipName, string deletionDate, int offset, string module_id)
        {
            try
            {
                // The arguments -99, 0 and 0 are fixed here for max_results, deleted and
                // php_serialize, while the caller supplies the rest.
                get_entry_list_result_encoded relationships = sugarClient.sync_get_modified_relationships(sessionId,
                                                                                                        module,
                                                                                                        related_module,
                                                                                                        fromDate,
                                                                                                        toDate,
                                                                                                        offset,
                                                                                                        -99,
                                                                                                        0,
                                                                                                        module_id,
                                                                                                        fields,
                                                                                                        ids,
                                                                                                        relationshipName,
                                                                                                        deletionDate,
                                                                                                        0);

                // A server error and an exception both lead to null, so callers must check for
                // null before using the result.
                if (relationships.error.number == "0")
                {
                    return relationships;
                }
                return null;
            }
            catch (Exception e)
            {
                Globals.OSOP.Log(e.Message, "FATAL");
                return null;
            }
        }
    }
}
