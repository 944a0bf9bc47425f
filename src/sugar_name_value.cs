/*
 * Holds one name and value that XmlSerializer writes and reads as name and value child elements;
 * the parameterless constructor is the one XmlSerializer needs to create instances.
 */
using System.Xml.Serialization;

namespace OutlookAddIn
{
    /// <summary>
    /// One name/value pair of a sugar_name_value_list.
    /// </summary>
    public class sugar_name_value
    {
        private string _name;
        private string _value;

        public sugar_name_value() { }

        public sugar_name_value(string name, string value)
        {
            _name = name;
            _value = value;
        }

        [XmlElement("name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlElement("value")]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
