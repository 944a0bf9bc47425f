/*
 * Writes a string dictionary out as an appSettings XML file, and defines a display/value pair
 * whose display text is what it shows as a string.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;

using System.Xml.XPath;

namespace Utils
{
    public class ConfigGenerator
    {
        /// <summary>
        /// The file at configFilePath is created or overwritten and written as UTF-8 with an XML
        /// declaration. Each pair becomes an add element, in the dictionary's enumeration order,
        /// and the writer escapes attribute values. The using block disposes the writer, which
        /// flushes and closes the file.
        /// </summary>
        public static void WriteExternalAppConfig(string configFilePath,
                                          IDictionary<string, string> userConfiguration)
        {
            // Create XML file containing user settings according to the following format:
            //<appSettings file="user.config">
            // <add key="MaximumObjectsPerView" value="6"/>
            // <add key="CostPerObject" value="14.95"/>
            //</appSettings>

            // Note: file="user.config" references the user configuration file for
            // the external client application  

            using (XmlTextWriter writer = new XmlTextWriter(configFilePath, Encoding.UTF8))
            {
                // Use automatic indentation for readability.
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;

                writer.WriteStartDocument();
                writer.WriteStartElement("appSettings");
                // The root's file attribute is always "user.config", whatever configFilePath
                // names.
                writer.WriteAttributeString("file", "user.config");

                foreach (KeyValuePair<string, string> kvp in userConfiguration)
                {
                    writer.WriteStartElement("add");
                    writer.WriteAttributeString("key", kvp.Key);
                    writer.WriteAttributeString("value", kvp.Value);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }
    }


    /// <summary>
    /// Both values are fixed at construction, with read-only getters. ToString returns Display, so
    /// list controls that show items as strings show the display text while Value stays available.
    /// </summary>
    public class AddValue
    {
        private string m_Display;
        private string m_Value;

        public AddValue(string Display, string Value)
        {
            this.m_Display = Display;
            this.m_Value = Value;
        }
        public string Display
        {
            get
            {
                return m_Display;
            }
        }
        public string Value
        {
            get
            {
                return m_Value;
            }
        }
        public override string ToString()
        {
            return Display;
        }
    }
}
