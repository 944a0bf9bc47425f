// Stands in for the mail client's main (explorer) window: folders, the items of the chosen folder
// (the selection is the Explorer's Selection), the command-bar menus the add-in adds, the
// right-click menu, and commands to drop a new mail into a folder and to create items.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;

namespace Host
{
    internal class ExplorerForm : Form
    {
        private readonly Microsoft.Office.Interop.Outlook.Application application;
        private readonly Explorer explorer;
        private readonly MenuStrip menu = new MenuStrip();
        private readonly TreeView folderTree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        private readonly ListView itemList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        private readonly List<ToolStripItem> addInMenus = new List<ToolStripItem>();
        private string addInMenuKey;
        private bool refreshPending;

        public ExplorerForm(Microsoft.Office.Interop.Outlook.Application application)
        {
            this.application = application;
            explorer = application.ActiveExplorer();
            Text = "Mail client (stand-in)";
            Size = new Size(900, 560);

            ToolStripMenuItem file = new ToolStripMenuItem("File");
            file.DropDownItems.Add("New mail in folder...", null, delegate { new NewMailForm((Folder)explorer.CurrentFolder).ShowDialog(this); });
            file.DropDownItems.Add("New mail", null, delegate { Create(OlItemType.olMailItem); });
            file.DropDownItems.Add("New contact", null, delegate { Create(OlItemType.olContactItem); });
            file.DropDownItems.Add("New task", null, delegate { Create(OlItemType.olTaskItem); });
            file.DropDownItems.Add("New appointment", null, delegate { Create(OlItemType.olAppointmentItem); });
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add("Exit", null, delegate { Close(); });
            menu.Items.Add(file);
            // The add-in's menus are rebuilt only on load, when the menu bar is activated and
            // after one of their buttons runs, so a bar the add-in changes at another moment shows
            // its change only then, while the mail client shows command-bar changes as they are
            // made.
            menu.MenuActivate += delegate { BuildAddInMenus(); };

            foreach (string column in new[] { "Subject / Name", "From / E-mail / Status", "Date", "Categories" })
                itemList.Columns.Add(column, column == "Subject / Name" ? 300 : 170);
            itemList.SelectedIndexChanged += delegate { SelectionToExplorer(); };
            itemList.DoubleClick += delegate { if (itemList.SelectedItems.Count > 0) ItemForm.Open((StandInItem)itemList.SelectedItems[0].Tag); };
            itemList.MouseUp += ItemList_MouseUp;
            folderTree.AfterSelect += delegate
            {
                explorer.CurrentFolder = (MAPIFolder)folderTree.SelectedNode.Tag;
                RefreshItems();
            };

            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
            split.Panel1.Controls.Add(folderTree);
            split.Panel2.Controls.Add(itemList);
            Controls.Add(split);
            Controls.Add(menu);
            MainMenuStrip = menu;

            Load += delegate
            {
                split.SplitterDistance = 200;
                foreach (Folder store in application.Session.Folders) folderTree.Nodes.Add(FolderNode(store));
                folderTree.ExpandAll();
                folderTree.SelectedNode = FindNode(folderTree.Nodes, explorer.CurrentFolder) ?? folderTree.Nodes[0];
                BuildAddInMenus();
            };
            // Items change on other threads too (sync): refresh once on the window's thread.
            StandInStore.Changed += delegate
            {
                if (!IsHandleCreated || refreshPending) return;
                refreshPending = true;
                BeginInvoke((MethodInvoker)delegate { refreshPending = false; RefreshItems(); });
            };
        }

        private static TreeNode FolderNode(Folder folder)
        {
            TreeNode node = new TreeNode(folder.Name) { Tag = folder };
            foreach (Folder child in folder.Folders) node.Nodes.Add(FolderNode(child));
            return node;
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, MAPIFolder folder)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == folder) return node;
                TreeNode found = FindNode(node.Nodes, folder);
                if (found != null) return found;
            }
            return null;
        }

        private void Create(OlItemType type)
        {
            ItemForm.Open((StandInItem)application.CreateItem(type));
        }

        private void RefreshItems()
        {
            if (explorer.CurrentFolder == null) return;
            HashSet<object> selected = new HashSet<object>(itemList.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag));
            itemList.BeginUpdate();
            itemList.Items.Clear();
            foreach (StandInItem item in explorer.CurrentFolder.Items)
                itemList.Items.Add(new ListViewItem(Describe(item)) { Tag = item, Selected = selected.Contains(item) });
            itemList.EndUpdate();
            SelectionToExplorer();
        }

        private static string[] Describe(StandInItem item)
        {
            MailItem mail = item as MailItem;
            ContactItem contact = item as ContactItem;
            TaskItem task = item as TaskItem;
            AppointmentItem appointment = item as AppointmentItem;
            if (mail != null) return new[] { mail.Subject, mail.Sent && mail.SenderName != "" ? mail.SenderName : "To: " + mail.To, Date(mail.Sent ? mail.ReceivedTime : mail.LastModificationTime), mail.Categories };
            if (contact != null) return new[] { contact.FullName, contact.Email1Address, "", contact.Categories };
            if (task != null) return new[] { task.Subject, task.Status.ToString(), Date(task.DueDate), task.Categories };
            return new[] { appointment.Subject, appointment.Location, Date(appointment.Start), appointment.Categories };
        }

        internal static string Date(DateTime date)
        {
            return date == StandInItem.None ? "" : date.ToString("yyyy-MM-dd HH:mm");
        }

        private void SelectionToExplorer()
        {
            explorer.ClearSelection();
            foreach (ListViewItem item in itemList.SelectedItems) explorer.AddToSelection(item.Tag);
        }

        /// <summary>Right-click: the add-in fills a fresh context-menu bar (ItemContextMenuDisplay), shown under "Open".</summary>
        private void ItemList_MouseUp(object sender, MouseEventArgs e)
        {
            ListViewItem hit = itemList.GetItemAt(e.X, e.Y);
            if (e.Button != MouseButtons.Right || hit == null) return;
            if (!hit.Selected)
            {
                itemList.SelectedItems.Clear();
                hit.Selected = true;
            }
            SelectionToExplorer();
            ContextMenuStrip context = new ContextMenuStrip();
            // "Open" is the only built-in entry here, whereas the mail client's own item menu
            // carries many more commands ahead of the add-in's controls.
            context.Items.Add("Open", null, delegate { ItemForm.Open((StandInItem)hit.Tag); });
            CommandBar bar = StandInStore.RaiseItemContextMenuDisplay(explorer.Selection);
            if (bar.Controls.Count > 0) context.Items.Add(new ToolStripSeparator());
            context.Items.AddRange(MenuItems(bar.Controls));
            context.Show(itemList, e.Location);
        }

        /// <summary>
        /// The command bars as menus: the menu bar's controls at the top level, any other bar as a menu of
        /// its own. Rebuilt when the bars or their top-level controls changed; a popup's items are rebuilt
        /// each time it opens.
        /// </summary>
        private void BuildAddInMenus()
        {
            List<CommandBar> bars = explorer.CommandBars.Cast<CommandBar>().Where(b => b.Visible).ToList();
            string key = string.Join("|", bars.Select(b => RuntimeHelpers.GetHashCode(b) + b.Name + (b != explorer.CommandBars.ActiveMenuBar ? "" :
                string.Join(",", b.Controls.Cast<CommandBarControl>().Select(c => RuntimeHelpers.GetHashCode(c) + c.Caption + c.Visible)))));
            if (key == addInMenuKey) return;
            addInMenuKey = key;
            foreach (ToolStripItem item in addInMenus) menu.Items.Remove(item);
            addInMenus.Clear();
            foreach (CommandBar bar in bars)
            {
                if (bar == explorer.CommandBars.ActiveMenuBar)
                {
                    addInMenus.AddRange(MenuItems(bar.Controls));
                }
                else
                {
                    // A visible bar other than the menu bar becomes a drop-down menu named after
                    // the bar, where the mail client shows such a bar as a toolbar of buttons.
                    ToolStripMenuItem barMenu = new ToolStripMenuItem(bar.Name);
                    barMenu.DropDownItems.AddRange(MenuItems(bar.Controls));
                    addInMenus.Add(barMenu);
                }
            }
            menu.Items.AddRange(addInMenus.ToArray());
        }

        private ToolStripItem[] MenuItems(CommandBarControls controls)
        {
            List<ToolStripItem> items = new List<ToolStripItem>();
            foreach (CommandBarControl control in controls)
            {
                if (!control.Visible) continue;
                if (control.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                ToolStripMenuItem item = new ToolStripMenuItem(control.Caption) { Enabled = control.Enabled };
                CommandBarPopup popup = control as CommandBarPopup;
                CommandBarButton button = control as CommandBarButton;
                if (popup != null)
                {
                    item.DropDownItems.AddRange(MenuItems(popup.Controls));
                    item.DropDownOpening += delegate
                    {
                        item.DropDownItems.Clear();
                        item.DropDownItems.AddRange(MenuItems(popup.Controls));
                    };
                }
                else
                {
                    item.Click += delegate { Execute(button); };
                }
                items.Add(item);
            }
            return items.ToArray();
        }

        private void Execute(CommandBarButton button)
        {
            try
            {
                button.Execute();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Add-in error in " + button.Caption);
            }
            BuildAddInMenus();
        }
    }
}
