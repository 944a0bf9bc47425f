// Stands in for the mail client's item window (inspector): the item's fields, Save, Send for a
// mail, and the buttons of the add-in's ribbon XML for the item's ribbon id.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Interop.Outlook;

namespace Host
{
    internal class ItemForm : Form
    {
        private static readonly Dictionary<StandInItem, ItemForm> open = new Dictionary<StandInItem, ItemForm>();
        private readonly StandInItem item;
        private readonly Dictionary<PropertyInfo, TextBox> boxes = new Dictionary<PropertyInfo, TextBox>();
        private readonly Dictionary<PropertyInfo, string> shown = new Dictionary<PropertyInfo, string>();
        private readonly Label attachments = new Label { AutoSize = true };

        /// <summary>Shows the item's window (one per item); the item becomes the active inspector.</summary>
        public static void Open(StandInItem item)
        {
            ItemForm form;
            if (!open.TryGetValue(item, out form))
            {
                form = new ItemForm(item);
                open[item] = form;
            }
            form.Show();
            form.Activate();
            item.Display();
        }

        private ItemForm(StandInItem item)
        {
            this.item = item;
            Text = item.GetType().Name + " - " + item.Subject;
            Size = new Size(560, 640);

            FlowLayoutPanel ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            Button save = new Button { Text = "Save", AutoSize = true };
            save.Click += delegate { if (Apply()) { item.Save(); ShowFields(); } };
            ribbon.Controls.Add(save);
            MailItem mail = item as MailItem;
            if (mail != null && !mail.Sent)
            {
                Button send = new Button { Text = "Send", AutoSize = true };
                send.Click += delegate { if (Apply()) { mail.Send(); if (mail.Sent) Close(); } };
                ribbon.Controls.Add(send);
            }
            string ribbonId = RibbonId(item);
            foreach (XElement element in Ribbon.Buttons(ribbonId))
            {
                // Only the static label attribute is read, so a button whose caption comes from a
                // getLabel callback shows its id here, where Office would call that callback for
                // the caption.
                Button button = new Button { Text = (string)element.Attribute("label") ?? (string)element.Attribute("id"), AutoSize = true, UseMnemonic = false };
                string id = (string)element.Attribute("id"), onAction = (string)element.Attribute("onAction");
                button.Click += delegate { RibbonAction(id, onAction); };
                ribbon.Controls.Add(button);
            }

            TableLayoutPanel fields = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 2 };
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // The shared fields (Subject, Body ...) first, then those of the item's type.
            foreach (PropertyInfo property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).OrderBy(p => p.DeclaringType == typeof(StandInItem) ? 0 : 1))
            {
                Type type = property.PropertyType;
                if (type != typeof(string) && type != typeof(DateTime) && type != typeof(int) && type != typeof(bool) && !type.IsEnum) continue;
                bool multiline = property.Name == "Body" || property.Name == "HTMLBody";
                TextBox box = new TextBox { Dock = DockStyle.Fill, ReadOnly = property.GetSetMethod() == null, Multiline = multiline, Height = multiline ? 120 : 20, ScrollBars = multiline ? ScrollBars.Vertical : ScrollBars.None };
                fields.Controls.Add(new Label { Text = property.Name, AutoSize = true, Anchor = AnchorStyles.Left });
                fields.Controls.Add(box);
                boxes[property] = box;
            }
            if (mail != null)
            {
                fields.Controls.Add(new Label { Text = "Attachments", AutoSize = true });
                fields.Controls.Add(attachments);
            }
            Controls.Add(fields);
            Controls.Add(ribbon);
            ShowFields();

            Activated += delegate { item.Display(); };
            FormClosed += delegate
            {
                open.Remove(item);
                item.Close(OlInspectorClose.olDiscard);
            };
        }

        private static string RibbonId(StandInItem item)
        {
            if (item is MailItem) return ((MailItem)item).Sent ? "Microsoft.Outlook.Mail.Read" : "Microsoft.Outlook.Mail.Compose";
            if (item is ContactItem) return "Microsoft.Outlook.Contact";
            if (item is TaskItem) return "Microsoft.Outlook.Task";
            return "Microsoft.Outlook.Appointment";
        }

        /// <summary>The window's edits go into the item, then the add-in's callback runs with this window as the active inspector.</summary>
        private void RibbonAction(string id, string onAction)
        {
            if (!Apply()) return;
            item.Display();
            Inspector inspector = Program.OutlookApp.ActiveInspector();
            Ribbon.Call(onAction, new RibbonControl(id, inspector));
            // A callback that closed the item (Close(olSave)) closes its window.
            if (Program.OutlookApp.ActiveInspector() != inspector) Close();
            else ShowFields();
        }

        private void ShowFields()
        {
            foreach (KeyValuePair<PropertyInfo, TextBox> field in boxes)
            {
                object value = field.Key.GetValue(item, null);
                string text = value is DateTime ? ExplorerForm.Date((DateTime)value) : Convert.ToString(value, CultureInfo.InvariantCulture);
                field.Value.Text = shown[field.Key] = text ?? "";
            }
            MailItem mail = item as MailItem;
            if (mail != null)
                attachments.Text = string.Join(", ", mail.Attachments.Cast<Attachment>().Select(a => a.DisplayName + " (" + a.Size + " bytes)"));
        }

        /// <summary>Writes the changed fields into the item; false (with a message) when a value does not parse.</summary>
        private bool Apply()
        {
            foreach (KeyValuePair<PropertyInfo, TextBox> field in boxes.Where(f => !f.Value.ReadOnly && f.Value.Text != shown[f.Key]))
            {
                Type type = field.Key.PropertyType;
                string text = field.Value.Text;
                try
                {
                    object value = type == typeof(DateTime) ? (text.Trim() == "" ? StandInItem.None : DateTime.Parse(text, CultureInfo.InvariantCulture))
                        : type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                    field.Key.SetValue(item, value, null);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(field.Key.Name + ": " + ex.Message, Text);
                    return false;
                }
            }
            ShowFields();
            return true;
        }
    }
}
