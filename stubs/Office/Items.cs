// Stands in for the mail client's interop API (Microsoft.Office.Interop.Outlook): mail, contact,
// task and appointment items with their recipients, user properties and attachments. An item's
// fields are kept by name, so the store file and the Restrict/Find filters reach them by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>What all items of the stand-in share (the real API has no such type; host and tests may use it).</summary>
    public abstract class StandInItem
    {
        /// <summary>The date the mail client shows as "None".</summary>
        public static readonly DateTime None = new DateTime(4501, 1, 1);

        internal readonly Dictionary<string, object> fields = new Dictionary<string, object>();
        internal Folder folder;
        private Inspector inspector;

        internal StandInItem(Folder folder, string messageClass)
        {
            this.folder = folder;
            MessageClass = messageClass;
            fields["CreationTime"] = fields["LastModificationTime"] = DateTime.Now;
            UserProperties = new UserProperties();
        }

        internal T Get<T>(T otherwise, [CallerMemberName] string name = null)
        {
            object value;
            return fields.TryGetValue(name, out value) && value != null ? (T)value : otherwise;
        }

        internal void Set(object value, [CallerMemberName] string name = null)
        {
            fields[name] = value;
        }

        /// <summary>A property of the item by name, else the value of the user property of that name, else null.</summary>
        internal object ValueOf(string name)
        {
            var property = GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property != null) return property.GetValue(this, null);
            UserProperty userProperty = UserProperties[name];
            return userProperty == null ? null : userProperty.Value;
        }

        /// <summary>Null until the item is first saved.</summary>
        public string EntryID { get; internal set; }
        public string MessageClass { get { return Get(""); } set { Set(value); } }
        public string Subject { get { return Get(""); } set { Set(value); } }
        public string Body { get { return Get(""); } set { Set(value); } }
        public string Categories { get { return Get(""); } set { Set(value); } }
        public DateTime CreationTime { get { return Get(None); } }
        public DateTime LastModificationTime { get { return Get(None); } }
        public UserProperties UserProperties { get; private set; }
        public object Parent { get { return folder; } }

        /// <summary>Stamps LastModificationTime; the first Save gives the EntryID and puts the item in its folder.</summary>
        public void Save()
        {
            if (EntryID == null) Land(folder);
            else fields["LastModificationTime"] = DateTime.Now;
            StandInStore.OnChanged();
        }

        public object Move(MAPIFolder DestFldr)
        {
            folder.Remove(this);
            Land((Folder)DestFldr);
            StandInStore.OnChanged();
            return this;
        }

        public void Delete()
        {
            // The item leaves the store for good, unlike Outlook, which moves a deleted item to
            // Deleted Items.
            folder.Remove(this);
            StandInStore.OnChanged();
        }

        /// <summary>Opens the item's window: it becomes the active inspector.</summary>
        public void Display(object Modal = null)
        {
            // No window is shown and Modal is ignored, so the item only becomes the active
            // inspector, where Outlook opens its form.
            if (inspector == null) inspector = new Inspector(this);
            StandInStore.ActiveInspector = inspector;
        }

        public void Close(OlInspectorClose SaveMode)
        {
            if (SaveMode == OlInspectorClose.olSave ||
                (SaveMode == OlInspectorClose.olPromptForSave && MessageBox.Show("Save changes?", Subject, MessageBoxButtons.YesNo) == DialogResult.Yes))
                Save();
            if (inspector != null && StandInStore.ActiveInspector == inspector) StandInStore.ActiveInspector = null;
        }

        internal void Land(Folder destination)
        {
            folder = destination;
            fields["LastModificationTime"] = DateTime.Now;
            if (EntryID == null) EntryID = StandInStore.NewEntryID();
            destination.Add(this);
        }
    }

    public class MailItem : StandInItem
    {
        internal MailItem(Folder folder) : base(folder, "IPM.Note")
        {
            Recipients = new Recipients();
            Attachments = new Attachments();
        }

        public string HTMLBody { get { return Get(""); } set { Set(value); } }
        /// <summary>The names of the recipients of that type; setting it replaces them (split on ';').</summary>
        public string To { get { return Recipients.Line(1); } set { Recipients.SetLine(1, value); } }
        public string CC { get { return Recipients.Line(2); } set { Recipients.SetLine(2, value); } }
        public string BCC { get { return Recipients.Line(3); } set { Recipients.SetLine(3, value); } }
        public string SenderName { get { return Get(""); } set { Set(value); } }
        public string SenderEmailAddress { get { return Get(""); } set { Set(value); } }
        public DateTime SentOn { get { return Get(None); } set { Set(value); } }
        public DateTime ReceivedTime { get { return Get(None); } set { Set(value); } }
        /// <summary>True once the mail has gone out (a received mail too): it has a SentOn date.</summary>
        public bool Sent { get { return SentOn != None; } }
        public Recipients Recipients { get; private set; }
        public Attachments Attachments { get; private set; }

        /// <summary>Raises ItemSend; unless cancelled the mail is sent and lands in Sent Items.</summary>
        public void Send()
        {
            bool cancel = false;
            if (StandInStore.itemSend != null) StandInStore.itemSend(this, ref cancel);
            if (cancel) return;
            // The mail goes straight to Sent Items without passing the Outbox, with no recipient
            // check and no sender set, and this object stays usable afterwards; in Outlook a send
            // without recipients fails and a sent item can no longer be reached through its
            // object.
            SentOn = ReceivedTime = DateTime.Now;
            Close(OlInspectorClose.olDiscard);
            Move(StandInStore.Defaults[OlDefaultFolders.olFolderSentMail]);
        }
    }

    public class ContactItem : StandInItem
    {
        internal ContactItem(Folder folder) : base(folder, "IPM.Contact") { }

        public string Title { get { return Get(""); } set { Set(value); } }
        public string FirstName { get { return Get(""); } set { Set(value); } }
        public string LastName { get { return Get(""); } set { Set(value); } }
        /// <summary>First and last name; setting it splits at the last space.</summary>
        public string FullName
        {
            get { return (FirstName + " " + LastName).Trim(); }
            set
            {
                // Every word before the last goes to FirstName, so "a b c" gives FirstName "a b"
                // and LastName "c", whereas Outlook parses the name and also fills the middle
                // name, title and suffix.
                string name = (value ?? "").Trim();
                int space = name.LastIndexOf(' ');
                FirstName = space < 0 ? "" : name.Substring(0, space).Trim();
                LastName = name.Substring(space + 1);
            }
        }
        public string JobTitle { get { return Get(""); } set { Set(value); } }
        public string Department { get { return Get(""); } set { Set(value); } }
        public string CompanyName { get { return Get(""); } set { Set(value); } }
        public string Account { get { return Get(""); } set { Set(value); } }
        public string CustomerID { get { return Get(""); } set { Set(value); } }
        public string Email1Address { get { return Get(""); } set { Set(value); } }
        public string BusinessTelephoneNumber { get { return Get(""); } set { Set(value); } }
        public string HomeTelephoneNumber { get { return Get(""); } set { Set(value); } }
        public string MobileTelephoneNumber { get { return Get(""); } set { Set(value); } }
        public string BusinessFaxNumber { get { return Get(""); } set { Set(value); } }
        public string BusinessAddressStreet { get { return Get(""); } set { Set(value); } }
        public string BusinessAddressCity { get { return Get(""); } set { Set(value); } }
        public string BusinessAddressState { get { return Get(""); } set { Set(value); } }
        public string BusinessAddressPostalCode { get { return Get(""); } set { Set(value); } }
        public string BusinessAddressCountry { get { return Get(""); } set { Set(value); } }
    }

    public class TaskItem : StandInItem
    {
        internal TaskItem(Folder folder) : base(folder, "IPM.Task") { }

        public DateTime StartDate { get { return Get(None); } set { Set(value); } }
        public DateTime DueDate { get { return Get(None); } set { Set(value); } }
        public OlTaskStatus Status { get { return Get(OlTaskStatus.olTaskNotStarted); } set { Set(value); } }
        public OlImportance Importance { get { return Get(OlImportance.olImportanceNormal); } set { Set(value); } }
    }

    public class AppointmentItem : StandInItem
    {
        internal AppointmentItem(Folder folder) : base(folder, "IPM.Appointment")
        {
            Start = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
            Duration = 30;
            Recipients = new Recipients();
        }

        /// <summary>Moving the start keeps the duration; setting the end changes the duration.</summary>
        public DateTime Start { get { return Get(None); } set { Set(value); } }
        public int Duration { get { return Get(0); } set { Set(value); } }
        public DateTime End { get { return Start.AddMinutes(Duration); } set { Duration = (int)(value - Start).TotalMinutes; } }
        public string Location { get { return Get(""); } set { Set(value); } }
        public OlMeetingStatus MeetingStatus { get { return Get(OlMeetingStatus.olNonMeeting); } set { Set(value); } }
        public Recipients Recipients { get; private set; }
    }

    public class Recipients : IEnumerable
    {
        internal readonly List<Recipient> list = new List<Recipient>();

        internal Recipients() { }

        public int Count { get { return list.Count; } }

        public Recipient this[object Index] { get { return list[(int)Index - 1]; } }

        /// <summary>"Name &lt;address&gt;", a name, or an address; the recipient is a To (required) one.</summary>
        public Recipient Add(string Name)
        {
            Recipient recipient = new Recipient(Name);
            list.Add(recipient);
            return recipient;
        }

        /// <summary>1-based.</summary>
        public void Remove(int Index) { list.RemoveAt(Index - 1); }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }

        internal string Line(int type)
        {
            return string.Join("; ", list.Where(r => r.Type == type).Select(r => r.Name));
        }

        internal void SetLine(int type, string line)
        {
            list.RemoveAll(r => r.Type == type);
            foreach (string name in (line ?? "").Split(';').Where(n => n.Trim() != ""))
                Add(name).Type = type;
        }
    }

    public class UserProperties
    {
        internal readonly List<UserProperty> list = new List<UserProperty>();

        internal UserProperties() { }

        /// <summary>Null when the item has no such property.</summary>
        public UserProperty this[string Name] { get { return Find(Name); } }

        public UserProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields = null, object DisplayFormat = null)
        {
            UserProperty property = Find(Name);
            // The Type and display arguments are ignored, so Value later holds whatever object is
            // set, whereas in Outlook the Type given to Add fixes the property's type.
            if (property == null) list.Add(property = new UserProperty(Name));
            return property;
        }

        public UserProperty Find(string Name, object Custom = null)
        {
            return list.FirstOrDefault(p => string.Equals(p.Name, Name, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class UserProperty
    {
        internal UserProperty(string name) { Name = name; }

        public string Name { get; private set; }
        public object Value { get; set; }
    }

    public class Attachments : IEnumerable
    {
        internal readonly List<Attachment> list = new List<Attachment>();

        internal Attachments() { }

        public int Count { get { return list.Count; } }

        public Attachment this[object Index] { get { return list[(int)Index - 1]; } }

        /// <summary>Attaches a copy of the file at Source.</summary>
        public Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
        {
            string path = (string)Source;
            // Type and Position are ignored, and every attachment holds a copy of the file's bytes
            // read at this moment; Outlook also offers by-reference attachments.
            Attachment attachment = new Attachment(Path.GetFileName(path), DisplayName as string, File.ReadAllBytes(path));
            list.Add(attachment);
            return attachment;
        }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    public class Attachment
    {
        internal readonly byte[] data;

        internal Attachment(string fileName, string displayName, byte[] data)
        {
            FileName = fileName;
            DisplayName = displayName ?? fileName;
            this.data = data;
        }

        public string FileName { get; private set; }
        public string DisplayName { get; set; }
        public int Size { get { return data.Length; } }

        public void SaveAsFile(string Path) { File.WriteAllBytes(Path, data); }
    }
}
