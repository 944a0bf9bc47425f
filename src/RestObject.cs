/*
 * Holds five string properties and builds an ampersand-joined key=value body from a Hashtable,
 * turning nested Hashtable values into URL-encoded JSON.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Web;
using System.Web.Script.Serialization;

namespace OutlookAddIn
{
    class RestObject
    {
        public string activated { get; set; }
        public string licence_key { get; set; }
        public string keys_remaining { get; set; }
        public string trial_sent { get; set; }
        public string registered { get; set; }

        public string CreateFormattedPostRequest(Hashtable values)
        {
            StringBuilder sb = new StringBuilder();
            int index = 0;

            foreach (DictionaryEntry de in values)
            {
                // Only nested Hashtables are serialized and encoded. Keys and other values are
                // written through their string form without encoding, and a null value throws on
                // GetType.
                if (de.Value.GetType() == typeof(Hashtable))
                {
                    JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
                    String jsonData = jsSerializer.Serialize(de.Value);
                    sb.AppendFormat("{0}={1}", de.Key, HttpUtility.UrlEncode(jsonData));
                }
                else
                {
                    sb.AppendFormat("{0}={1}", de.Key, de.Value);
                }

                // The separator is added after every pair but the last. Hashtable order is not
                // fixed, so {a=1, b=2} may yield "a=1&b=2" or "b=2&a=1".
                if (index != values.Count - 1)
                {
                    sb.Append("&");
                }
                index++;
            }
            return sb.ToString();
        }
    }
}
