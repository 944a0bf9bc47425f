// Stands in for the mail client's interop API (Microsoft.Office.Interop.Outlook): the application,
// its session, the explorer and inspector windows, and recipients. Every Application reaches the
// one store of the process (StandInStore), as every Application object reaches the one running
// mail client.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    public delegate void ApplicationEvents_11_ItemSendEventHandler(object Item, ref bool Cancel);

    public delegate void ApplicationEvents_11_ItemContextMenuDisplayEventHandler(Microsoft.Office.Core.CommandBar CommandBar, Selection Selection);

    public class Application
    {
        public NameSpace Session { get { return StandInStore.Session; } }

        public string Version { get { return "12.0.0.6423"; } }

        public NameSpace GetNamespace(string Type) { return StandInStore.Session; }

        public Explorer ActiveExplorer() { return StandInStore.Explorer; }

        /// <summary>The window of the item last shown with Display(), null once it is closed.</summary>
        public Inspector ActiveInspector() { return StandInStore.ActiveInspector; }

        /// <summary>A new, unsaved item; its first Save puts it in the default folder of its type.</summary>
        public object CreateItem(OlItemType ItemType)
        {
            return StandInStore.NewItem(ItemType, StandInStore.DefaultFolderFor(ItemType));
        }

        public event ApplicationEvents_11_ItemSendEventHandler ItemSend
        {
            add { StandInStore.itemSend += value; }
            remove { StandInStore.itemSend -= value; }
        }

        public event ApplicationEvents_11_ItemContextMenuDisplayEventHandler ItemContextMenuDisplay
        {
            add { StandInStore.itemContextMenuDisplay += value; }
            remove { StandInStore.itemContextMenuDisplay -= value; }
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class NameSpace
    {
        internal NameSpace() { }

        /// <summary>The store folders (one: Personal Folders).</summary>
        public Folders Folders { get { return new Folders(new List<Folder> { StandInStore.Root }); } }

        public object GetItemFromID(string EntryIDItem, object EntryIDStore = null)
        {
            foreach (StandInItem item in StandInStore.AllItems())
                if (item.EntryID == EntryIDItem) return item;
            throw NotFound();
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            return StandInStore.Defaults[FolderType];
        }

        public MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null)
        {
            foreach (Folder folder in StandInStore.AllFolders())
                if (folder.EntryID == EntryIDFolder) return folder;
            throw NotFound();
        }

        /// <summary>The folder the user picks, or null on Cancel.</summary>
        public MAPIFolder PickFolder()
        {
            return StandInStore.PickFolderAnswer != null ? StandInStore.PickFolderAnswer() : StandInStore.PickFolderDialog();
        }

        public Recipient CreateRecipient(string RecipientName)
        {
            return new Recipient(RecipientName);
        }

        private static COMException NotFound()
        {
            return new COMException("The operation failed. An object could not be found.", unchecked((int)0x8004010F));
        }
    }

    public class Explorer
    {
        private readonly List<object> selection = new List<object>();

        internal Explorer()
        {
            CommandBars = new Microsoft.Office.Core.CommandBars();
        }

        public Microsoft.Office.Core.CommandBars CommandBars { get; private set; }

        public MAPIFolder CurrentFolder { get; set; }

        public Selection Selection { get { return new Selection(selection.ToArray()); } }

        public void AddToSelection(object Item) { selection.Add(Item); }

        public void ClearSelection() { selection.Clear(); }
    }

    public class Selection : IEnumerable
    {
        private readonly object[] items;

        internal Selection(object[] items) { this.items = items; }

        public int Count { get { return items.Length; } }

        public object this[object Index] { get { return items[(int)Index - 1]; } }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Inspector
    {
        internal Inspector(object item) { CurrentItem = item; }

        public object CurrentItem { get; private set; }
    }

    public class Recipient
    {
        /// <summary>"Name &lt;address&gt;" gives both; a name with '@' is its own address.</summary>
        internal Recipient(string name)
        {
            Match m = Regex.Match(name, @"^\s*(.*?)\s*<([^>]+)>\s*$");
            Name = m.Success ? (m.Groups[1].Value.Trim('"', ' ') != "" ? m.Groups[1].Value.Trim('"', ' ') : m.Groups[2].Value) : name.Trim();
            Address = m.Success ? m.Groups[2].Value : (name.Contains("@") ? name.Trim() : "");
            Type = 1;
        }

        public string Name { get; internal set; }
        public string Address { get; internal set; }
        /// <summary>1 To (or required attendee), 2 CC, 3 BCC.</summary>
        public int Type { get; set; }
        public bool Resolved { get; private set; }
        public AddressEntry AddressEntry { get { return new AddressEntry(Name, Address); } }

        /// <summary>A name without an address is looked up among the contacts (full name or e-mail).</summary>
        public bool Resolve()
        {
            if (Address == "")
            {
                foreach (ContactItem contact in StandInStore.AllItems().OfType<ContactItem>())
                {
                    if (contact.Email1Address != "" &&
                        (string.Equals(contact.FullName, Name, StringComparison.OrdinalIgnoreCase) || string.Equals(contact.Email1Address, Name, StringComparison.OrdinalIgnoreCase)))
                    {
                        Address = contact.Email1Address;
                        break;
                    }
                }
            }
            Resolved = Address != "";
            return Resolved;
        }
    }

    public class AddressEntry
    {
        internal AddressEntry(string name, string address)
        {
            Name = name;
            Address = address;
        }

        public string Name { get; private set; }
        public string Address { get; private set; }

        /// <summary>The Exchange user behind the entry: none, there is no Exchange server here.</summary>
        public ExchangeUser GetExchangeUser() { return null; }
    }

    public interface ExchangeUser
    {
        string PrimarySmtpAddress { get; }
    }
}
