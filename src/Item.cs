/*
 * Holds one record's id and module name plus its name value list in a shape XmlSerializer can read
 * and write: a parameterless constructor, public get/set properties, and attributes that map Id
 * and Module to id and module elements.
 */
using System.Xml.Serialization;

namespace OutlookAddIn
{
    public class Item
    {
        private string _id;
        private string _module;
        private sugar_name_value_list _nvList;
        private System.Collections.ArrayList _itemList;

        //default constructor
        public Item() { }

        //constructor
        public Item(string id, string module)
        {
            _id = id;
            _module = module;
        }

        //expose public field Id (id)
        [XmlElement("id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        //expose public field Module (module)
        [XmlElement("module")]
        public string Module
        {
            get { return _module; }
            set { _module = value; }
        }

        /// <summary>
        /// Without an XmlElement attribute this is serialized under its own name, name_value_list.
        /// </summary>
        public sugar_name_value_list name_value_list
        {
            get { return _nvList; }
            set { _nvList = value; }
        }
    }
}
