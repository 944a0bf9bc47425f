using System.Collections.Generic;

namespace OutlookAddIn
{
    /// <summary>
    /// The CRM records a sync pass looks at, in the order they were added.
    /// </summary>
    public class SugarItems
    {
        private List<Item> items = new List<Item>();

        public Item[] Items
        {
            get { return items.ToArray(); }
        }

        public void AppendItems(Item[] newItems)
        {
            items.AddRange(newItems);
        }

        public void AddItem(Item item)
        {
            items.Add(item);
        }
    }
}
