/*
 * Holds a list of name/value pairs that XML serialization fills through the name_values array,
 * with a hash for lookup by name.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using System.Xml;
using System.Collections;
using System.Collections.Generic;


namespace OutlookAddIn
{
    /// <summary>
    /// Naming note: when name_value_lists are defined, the name becomes the root element, so here, we need to call it the same
    /// </summary>
    [XmlRoot("name_value_list")]
    public class sugar_name_value_list
    {
        private System.Collections.ArrayList _itemList;
        private Hashtable _hashItemList;

        public sugar_name_value_list()
        {
            _itemList = new ArrayList();
            _hashItemList = new Hashtable();
        }

        /// <summary>
        /// The setter rebuilds both the list and the hash from the given array, and ignores null.
        /// The getter copies the list into a new array.
        /// </summary>
        [XmlElement("name_value")]
        public sugar_name_value[] name_values
        {
            set
            {
                if (value != null)
                {
                    _itemList.Clear();
                    _hashItemList.Clear();

                    foreach (sugar_name_value item in value)
                    {
                        _itemList.Add(item);
                        // Hashtable.Add throws on a duplicate or null Name, which stops the loop
                        // with only the earlier items stored.
                        _hashItemList.Add(item.Name, item.Value);
                    }
                }
            }

            get
            {
                sugar_name_value[] array = new sugar_name_value[_itemList.Count];
                _itemList.CopyTo(array);
                return array;
            }
        }

        /// <summary>
        /// Returns the HTML-decoded value for a name, e.g. "A &amp;amp; B" becomes "A &amp; B"; a
        /// missing name, or a null value that makes ToString throw, gives an empty string.
        /// </summary>
        public string GetValue(String name)
        {
            String result;

            try
            {
                result = _hashItemList.ContainsKey(name)? HttpUtility.HtmlDecode(_hashItemList[name].ToString()) : string.Empty;
            }
            catch (Exception)
            {
                result = string.Empty;
            }

            return result;
        }

        public Hashtable GetItemHash()
        {
            return _hashItemList;
        }

        /// <summary>
        /// Replaces only the list that the name_values getter reads; the hash used by GetValue and
        /// GetItemHash keeps its entries.
        /// </summary>
        public void SetNameValueList(ArrayList items )
        {
            try
            {
                _itemList = items;
            }
            catch (Exception)
            {
                
            }
        }
    }
}
