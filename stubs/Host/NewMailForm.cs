// Stands in for mail arriving in the mail client: a mail from someone, saved into a folder, which
// raises that folder's ItemAdd as delivered mail does.
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace Host
{
    internal class NewMailForm : Form
    {
        public NewMailForm(Folder folder)
        {
            Text = "New mail in " + folder.Name;
            Size = new Size(480, 420);
            TableLayoutPanel fields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3 };
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            TextBox fromName = Row(fields, "From name"), fromAddress = Row(fields, "From address"), to = Row(fields, "To"),
                subject = Row(fields, "Subject"), body = Row(fields, "Body"), attachment = Row(fields, "Attachment");
            body.Multiline = true;
            body.Height = 150;
            Button browse = new Button { Text = "...", AutoSize = true };
            browse.Click += delegate
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                    if (dialog.ShowDialog(this) == DialogResult.OK) attachment.Text = dialog.FileName;
            };
            fields.Controls.Add(browse, 2, 5);
            fields.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            fields.RowCount++;

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(fields);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;

            ok.Click += delegate
            {
                MailItem mail = (MailItem)folder.Items.Add(OlItemType.olMailItem);
                // This stub lets the sender, sent and received fields be set directly, whereas in
                // the Outlook object model SenderName, SenderEmailAddress, SentOn and ReceivedTime
                // are read-only.
                mail.SenderName = fromName.Text;
                mail.SenderEmailAddress = fromAddress.Text;
                mail.To = to.Text;
                mail.Subject = subject.Text;
                mail.Body = body.Text;
                mail.SentOn = mail.ReceivedTime = DateTime.Now;
                if (attachment.Text != "") mail.Attachments.Add(attachment.Text);
                mail.Save();
            };
        }

        private static TextBox Row(TableLayoutPanel fields, string label)
        {
            TextBox box = new TextBox { Dock = DockStyle.Fill };
            fields.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, fields.RowCount);
            fields.Controls.Add(box, 1, fields.RowCount);
            fields.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            fields.RowCount++;
            return box;
        }
    }
}
