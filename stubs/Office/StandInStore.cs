// Stands in for the mail client's message store (the personal folders file behind the interop
// API): one store per process, read from and written to an XML file. The class itself is the
// stand-in's own control panel for the host and the tests; the add-in does not use it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
    public static class StandInStore
    {
        internal const string StoreID = "0000000038A1BB1005E5101AA1BB08002B2A56C200007073742E646C6C00";
        internal static readonly object Sync = new object();
        internal static readonly NameSpace Session = new NameSpace();
        internal static readonly Explorer Explorer = new Explorer();
        internal static Inspector ActiveInspector;
        internal static Folder Root;
        internal static Dictionary<OlDefaultFolders, Folder> Defaults;
        // Application and Items events, kept across Reset: handlers of a folder by its EntryID.
        internal static ApplicationEvents_11_ItemSendEventHandler itemSend;
        internal static ApplicationEvents_11_ItemContextMenuDisplayEventHandler itemContextMenuDisplay;
        internal static readonly Dictionary<string, ItemsEvents_ItemAddEventHandler> itemAdd = new Dictionary<string, ItemsEvents_ItemAddEventHandler>();

        /// <summary>
        /// Only these seven default folders are made, while a real store also has others such as
        /// Deleted Items and Junk E-mail, so Defaults holds no entry for any other OlDefaultFolders
        /// value.
        /// </summary>
        private static readonly object[][] DefaultFolders =
        {
            new object[] { OlDefaultFolders.olFolderInbox, "Inbox", OlItemType.olMailItem },
            new object[] { OlDefaultFolders.olFolderSentMail, "Sent Items", OlItemType.olMailItem },
            new object[] { OlDefaultFolders.olFolderOutbox, "Outbox", OlItemType.olMailItem },
            new object[] { OlDefaultFolders.olFolderDrafts, "Drafts", OlItemType.olMailItem },
            new object[] { OlDefaultFolders.olFolderContacts, "Contacts", OlItemType.olContactItem },
            new object[] { OlDefaultFolders.olFolderCalendar, "Calendar", OlItemType.olAppointmentItem },
            new object[] { OlDefaultFolders.olFolderTasks, "Tasks", OlItemType.olTaskItem },
        };

        /// <summary>When set, NameSpace.PickFolder returns its answer instead of asking the user.</summary>
        public static Func<MAPIFolder> PickFolderAnswer;

        /// <summary>Raised when an item is saved, moved, sent or deleted (on the thread that did it).</summary>
        public static event Action Changed;

        static StandInStore()
        {
            Reset();
        }

        /// <summary>An empty store with the default folders; events subscribed so far stay subscribed.</summary>
        public static void Reset()
        {
            lock (Sync)
            {
                Root = new Folder("Personal Folders", "00000000DEFA0000000000000000000000000000", OlItemType.olMailItem, null);
                Defaults = new Dictionary<OlDefaultFolders, Folder>();
                foreach (object[] d in DefaultFolders)
                {
                    // Default folders get fixed EntryIDs built from their enum number, the same
                    // after every Reset, whereas a real store assigns its own IDs to its folders.
                    Folder folder = new Folder((string)d[1], "00000000DEFA00000000000000000000000000" + ((int)d[0]).ToString("X2"), (OlItemType)d[2], Root);
                    Root.folders.Add(folder);
                    Defaults[(OlDefaultFolders)d[0]] = folder;
                }
                ActiveInspector = null;
                Explorer.ClearSelection();
                Explorer.CurrentFolder = Defaults[OlDefaultFolders.olFolderInbox];
            }
        }

        /// <summary>
        /// Reads a store file: &lt;Store&gt; holding &lt;Folder Name=".." [Default="olFolderInbox"] [EntryID=".."]
        /// [DefaultItemType=".."]&gt; elements (nested for subfolders) holding &lt;MailItem|ContactItem|TaskItem|AppointmentItem
        /// [EntryID=".."]&gt; elements whose children are fields by property name (&lt;Subject&gt;, &lt;To&gt;, &lt;SentOn&gt; ...; dates
        /// in round-trip format), &lt;UserProperty Name=".."&gt;, &lt;Recipient Name=".." Address=".." Type="1"/&gt; and
        /// &lt;Attachment FileName=".."&gt;base64&lt;/Attachment&gt;. A missing file gives the empty default store.
        /// </summary>
        public static void Load(string path)
        {
            Reset();
            if (!File.Exists(path)) return;
            foreach (XElement folder in XDocument.Load(path).Root.Elements("Folder"))
                LoadFolder(folder, Root);
        }

        private static void LoadFolder(XElement element, Folder parent)
        {
            Folder folder;
            string kind = (string)element.Attribute("Default");
            if (kind != null)
            {
                folder = Defaults[(OlDefaultFolders)Enum.Parse(typeof(OlDefaultFolders), kind)];
            }
            else
            {
                string type = (string)element.Attribute("DefaultItemType") ?? parent.DefaultItemType.ToString();
                folder = new Folder((string)element.Attribute("Name"), (string)element.Attribute("EntryID") ?? NewEntryID(),
                    (OlItemType)Enum.Parse(typeof(OlItemType), type), parent);
                parent.folders.Add(folder);
            }
            foreach (XElement child in element.Elements())
            {
                if (child.Name == "Folder") LoadFolder(child, folder);
                else folder.items.Add(LoadItem(child, folder));
            }
        }

        private static StandInItem LoadItem(XElement element, Folder folder)
        {
            OlItemType type = (OlItemType)Enum.Parse(typeof(OlItemType), "ol" + element.Name.LocalName);
            StandInItem item = NewItem(type, folder);
            item.EntryID = (string)element.Attribute("EntryID") ?? NewEntryID();
            foreach (XElement field in element.Elements())
            {
                switch (field.Name.LocalName)
                {
                    case "UserProperty":
                        item.UserProperties.Add((string)field.Attribute("Name"), OlUserPropertyType.olText).Value = field.Value;
                        break;
                    case "Recipient":
                        Recipient recipient = RecipientsOf(item).Add((string)field.Attribute("Name"));
                        recipient.Address = (string)field.Attribute("Address") ?? recipient.Address;
                        recipient.Type = (int?)field.Attribute("Type") ?? 1;
                        break;
                    case "Attachment":
                        ((MailItem)item).Attachments.list.Add(new Attachment((string)field.Attribute("FileName"), (string)field.Attribute("DisplayName"), Convert.FromBase64String(field.Value)));
                        break;
                    default:
                        PropertyInfo property = item.GetType().GetProperty(field.Name.LocalName);
                        if (property == null) throw new InvalidDataException("No field " + field.Name + " in " + element.Name);
                        object value = Parse(field.Value, property.PropertyType);
                        if (property.CanWrite) property.SetValue(item, value, null);
                        else item.fields[property.Name] = value;
                        break;
                }
            }
            return item;
        }

        private static Recipients RecipientsOf(StandInItem item)
        {
            return item is MailItem ? ((MailItem)item).Recipients : item is AppointmentItem ? ((AppointmentItem)item).Recipients : null;
        }

        private static object Parse(string text, Type type)
        {
            if (type == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (type.IsEnum) return Enum.Parse(type, text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>Writes the store in the format Load reads.</summary>
        public static void Save(string path)
        {
            XElement store = new XElement("Store", Root.folders.Select(SaveFolder));
            new XDocument(store).Save(path);
        }

        private static XElement SaveFolder(Folder folder)
        {
            OlDefaultFolders kind = Defaults.FirstOrDefault(d => d.Value == folder).Key;
            return new XElement("Folder",
                new XAttribute("Name", folder.Name),
                Defaults.ContainsValue(folder) ? new XAttribute("Default", kind.ToString()) : null,
                new XAttribute("EntryID", folder.EntryID),
                new XAttribute("DefaultItemType", folder.DefaultItemType.ToString()),
                folder.Snapshot().Select(SaveItem),
                folder.folders.Select(SaveFolder));
        }

        private static XElement SaveItem(StandInItem item)
        {
            XElement element = new XElement(item.GetType().Name, new XAttribute("EntryID", item.EntryID));
            foreach (KeyValuePair<string, object> field in item.fields.Where(f => f.Value != null))
                element.Add(new XElement(field.Key, field.Value is DateTime ? ((DateTime)field.Value).ToString("o") : Convert.ToString(field.Value, CultureInfo.InvariantCulture)));
            foreach (UserProperty property in item.UserProperties.list)
                element.Add(new XElement("UserProperty", new XAttribute("Name", property.Name), Convert.ToString(property.Value, CultureInfo.InvariantCulture)));
            if (RecipientsOf(item) != null)
                foreach (Recipient r in RecipientsOf(item).list)
                    element.Add(new XElement("Recipient", new XAttribute("Name", r.Name), new XAttribute("Address", r.Address), new XAttribute("Type", r.Type)));
            if (item is MailItem)
                foreach (Attachment a in ((MailItem)item).Attachments.list)
                    element.Add(new XElement("Attachment", new XAttribute("FileName", a.FileName), new XAttribute("DisplayName", a.DisplayName), Convert.ToBase64String(a.data)));
            return element;
        }

        /// <summary>
        /// What a right-click on the selected items does: raises Application.ItemContextMenuDisplay with a
        /// new, empty context menu bar, and returns that bar with what the handlers added.
        /// </summary>
        public static CommandBar RaiseItemContextMenuDisplay(Selection selection)
        {
            // The bar starts empty here, whereas the mail client hands the handlers its own
            // context menu, which already holds its built-in commands.
            CommandBar bar = new CommandBar("Context Menu", null);
            if (itemContextMenuDisplay != null) itemContextMenuDisplay(bar, selection);
            return bar;
        }

        internal static void OnChanged()
        {
            if (Changed != null) Changed();
        }

        internal static IEnumerable<Folder> AllFolders()
        {
            Stack<Folder> stack = new Stack<Folder>(new[] { Root });
            while (stack.Count > 0)
            {
                Folder folder = stack.Pop();
                yield return folder;
                foreach (Folder child in folder.folders) stack.Push(child);
            }
        }

        internal static IEnumerable<StandInItem> AllItems()
        {
            return AllFolders().SelectMany(f => f.Snapshot());
        }

        internal static string NewEntryID()
        {
            return "00000000" + Guid.NewGuid().ToString("N").ToUpperInvariant();
        }

        internal static Folder DefaultFolderFor(OlItemType type)
        {
            switch (type)
            {
                case OlItemType.olContactItem: return Defaults[OlDefaultFolders.olFolderContacts];
                case OlItemType.olTaskItem: return Defaults[OlDefaultFolders.olFolderTasks];
                case OlItemType.olAppointmentItem: return Defaults[OlDefaultFolders.olFolderCalendar];
                // Types not listed, such as notes and distribution lists, fall to Drafts here,
                // whereas the mail client files notes in Notes and distribution lists in Contacts.
                default: return Defaults[OlDefaultFolders.olFolderDrafts];
            }
        }

        internal static StandInItem NewItem(OlItemType type, Folder folder)
        {
            switch (type)
            {
                case OlItemType.olContactItem: return new ContactItem(folder);
                case OlItemType.olTaskItem: return new TaskItem(folder);
                case OlItemType.olAppointmentItem: return new AppointmentItem(folder);
                // Any type not listed, such as olNoteItem, yields a MailItem here, whereas the
                // mail client creates an item of the type asked for.
                default: return new MailItem(folder);
            }
        }

        /// <summary>The folder dialog: the store's folders as a tree; OK gives the chosen one, Cancel null.</summary>
        internal static MAPIFolder PickFolderDialog()
        {
            using (Form form = new Form { Text = "Select Folder", Width = 320, Height = 400, StartPosition = FormStartPosition.CenterScreen })
            {
                TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                form.Controls.AddRange(new Control[] { tree, buttons });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                tree.Nodes.Add(FolderNode(Root));
                tree.ExpandAll();
                // under Mono the tree has cleared SelectedNode once ShowDialog returns: keep the node selected at OK
                TreeNode chosen = null;
                ok.Click += (s, e) => chosen = tree.SelectedNode;
                return form.ShowDialog() == DialogResult.OK && chosen != null ? (MAPIFolder)chosen.Tag : null;
            }
        }

        private static TreeNode FolderNode(Folder folder)
        {
            return new TreeNode(folder.Name, folder.folders.Select(FolderNode).ToArray()) { Tag = folder };
        }
    }
}
