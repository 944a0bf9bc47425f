// Stands in for the mail client's interop API (Microsoft.Office.Interop.Outlook): folders and the
// item collections, with the Restrict/Find filters of the form [Property] = 'value'.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    public delegate void ItemsEvents_ItemAddEventHandler(object Item);

    public class MAPIFolder
    {
        internal readonly List<StandInItem> items = new List<StandInItem>();
        internal readonly List<Folder> folders = new List<Folder>();
        internal readonly MAPIFolder parent;

        internal MAPIFolder(string name, string entryId, OlItemType defaultItemType, MAPIFolder parent)
        {
            Name = name;
            EntryID = entryId;
            DefaultItemType = defaultItemType;
            this.parent = parent;
        }

        public string Name { get; private set; }
        public string EntryID { get; private set; }
        public string StoreID { get { return StandInStore.StoreID; } }
        public OlItemType DefaultItemType { get; private set; }

        /// <summary>"\\Personal Folders\Inbox".</summary>
        public string FolderPath { get { return (parent == null ? "\\\\" : parent.FolderPath + "\\") + Name; } }
        public string FullFolderPath { get { return FolderPath; } }

        public Items Items { get { return new Items((Folder)this, new List<Func<StandInItem, bool>>()); } }
        public Folders Folders { get { return new Folders(folders); } }

        internal StandInItem[] Snapshot()
        {
            lock (StandInStore.Sync) return items.ToArray();
        }

        /// <summary>An item lands in the folder: the folder's ItemAdd handlers run.</summary>
        internal void Add(StandInItem item)
        {
            lock (StandInStore.Sync) items.Add(item);
            ItemsEvents_ItemAddEventHandler handler;
            StandInStore.itemAdd.TryGetValue(EntryID, out handler);
            if (handler != null) handler(item);
        }

        internal void Remove(StandInItem item)
        {
            lock (StandInStore.Sync) items.Remove(item);
        }
    }

    public class Folder : MAPIFolder
    {
        internal Folder(string name, string entryId, OlItemType defaultItemType, MAPIFolder parent)
            : base(name, entryId, defaultItemType, parent) { }
    }

    public class Folders : IEnumerable
    {
        private readonly Folder[] folders;

        internal Folders(List<Folder> folders) { this.folders = folders.ToArray(); }

        public IEnumerator GetEnumerator() { return folders.GetEnumerator(); }
    }

    /// <summary>The items of a folder, narrowed by the filters of Restrict. Every read sees the folder as it is now.</summary>
    public class Items : IEnumerable
    {
        private readonly Folder folder;
        private readonly List<Func<StandInItem, bool>> filters;
        private Func<StandInItem, bool> findFilter;
        private int findPosition;

        internal Items(Folder folder, List<Func<StandInItem, bool>> filters)
        {
            this.folder = folder;
            this.filters = filters;
        }

        private List<StandInItem> Current()
        {
            return folder.Snapshot().Where(item => filters.All(f => f(item))).ToList();
        }

        public int Count { get { return Current().Count; } }

        public object this[object Index] { get { return Current()[(int)Index - 1]; } }

        public Items Restrict(string Filter)
        {
            return new Items(folder, new List<Func<StandInItem, bool>>(filters) { Parse(Filter) });
        }

        public object Find(string Filter)
        {
            findFilter = Parse(Filter);
            findPosition = 0;
            return FindNext();
        }

        public object FindNext()
        {
            List<StandInItem> current = Current();
            while (findFilter != null && findPosition < current.Count)
            {
                StandInItem item = current[findPosition++];
                if (findFilter(item)) return item;
            }
            return null;
        }

        /// <summary>A new, unsaved item of the given OlItemType (else the folder's type); its first Save puts it here.</summary>
        public object Add(object Type = null)
        {
            // Only an OlItemType is honored, and anything else falls back to the folder's default
            // type; Outlook also accepts a message class string here.
            return StandInStore.NewItem(Type is OlItemType ? (OlItemType)Type : folder.DefaultItemType, folder);
        }

        /// <summary>Raised when an item lands in the folder, whichever Items object of the folder subscribed.</summary>
        public event ItemsEvents_ItemAddEventHandler ItemAdd
        {
            add
            {
                ItemsEvents_ItemAddEventHandler handler;
                StandInStore.itemAdd.TryGetValue(folder.EntryID, out handler);
                // Handlers are kept per folder in a static table, so they keep firing after this
                // Items object is dropped; in Outlook the event stops once the Items object it was
                // subscribed on is collected.
                StandInStore.itemAdd[folder.EntryID] = handler + value;
            }
            remove
            {
                ItemsEvents_ItemAddEventHandler handler;
                StandInStore.itemAdd.TryGetValue(folder.EntryID, out handler);
                StandInStore.itemAdd[folder.EntryID] = handler - value;
            }
        }

        public IEnumerator GetEnumerator() { return Current().GetEnumerator(); }

        /// <summary>[Name] = 'value' (or "value"): a property of the item, else a user property, equal ignoring case.</summary>
        private static Func<StandInItem, bool> Parse(string filter)
        {
            // Only a single equality on one property is understood, and anything else throws
            // ArgumentException; Outlook filters also take AND, OR, NOT, comparisons and dates,
            // and an unparsable one gives a COMException.
            Match m = Regex.Match(filter, @"^\s*\[([^\]]+)\]\s*=\s*(?:'((?:[^']|'')*)'|""((?:[^""]|"""")*)"")\s*$");
            if (!m.Success) throw new ArgumentException("Cannot parse condition: " + filter);
            string name = m.Groups[1].Value;
            string value = m.Groups[2].Success ? m.Groups[2].Value.Replace("''", "'") : m.Groups[3].Value.Replace("\"\"", "\"");
            return item =>
            {
                object v = item.ValueOf(name);
                return v != null && string.Equals(Convert.ToString(v, CultureInfo.InvariantCulture), value, StringComparison.OrdinalIgnoreCase);
            };
        }
    }
}
