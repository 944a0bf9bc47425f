using System.Xml;
using System.Xml.Serialization;

namespace OutlookAddIn
{
    public class SyncHelper
    {
        private static readonly XmlSerializer itemSerializer = new XmlSerializer(typeof(Item), new XmlRootAttribute("item"));

        /// <summary>
        /// Reads the records of a sync_get_modified_relationships reply: every <c>item</c> element
        /// (id, module, name_value_list of name/value pairs), whatever the root. Empty text has no
        /// records.
        /// </summary>
        public static SugarItems GetSugarItems(string xml)
        {
            SugarItems sugarItems = new SugarItems();
            if (string.IsNullOrEmpty(xml))
            {
                return sugarItems;
            }

            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml);
            foreach (XmlNode node in document.GetElementsByTagName("item"))
            {
                sugarItems.AddItem((Item)itemSerializer.Deserialize(new XmlNodeReader(node)));
            }
            return sugarItems;
        }
    }
}
