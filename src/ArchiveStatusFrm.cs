/*
 * Shows a minimized, taskbar-less status window while an archive job runs, and lets the user swap
 * it for a tray icon and back. Other code asks for it to close by setting ShouldCloseNow. A timer
 * started on Load checks that flag on the UI thread and closes the form. Closing the form then
 * clears Globals.OSOP.AutoArchiverIsRunning.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OutlookAddIn.Properties;

namespace OutlookAddIn
{
    public class ArchiveStatusFrm : Form
    {
        private IContainer components;
        public Label labelModule;
        private Label labelInfo;
        private Timer tmrCheckIfNeedToCloseDialog;
        private PictureBox pictureBoxLoad;
        private Label labelArchiveTitle;
        private Panel panel1;
        private Button buttonHide;
        public Label labelEmailSubject;
        public ProgressBar progressBar;
        /// <summary>
        /// The field is volatile, so a write from another thread is seen by the next timer tick's
        /// read.
        /// </summary>
        public volatile bool ShouldCloseNow;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem toolStripMenuItemShowStatus;
        public NotifyIcon notifyIcon;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ArchiveStatusFrm));
            labelInfo = new Label();
            tmrCheckIfNeedToCloseDialog = new Timer(components);
            pictureBoxLoad = new PictureBox();
            labelArchiveTitle = new Label();
            panel1 = new Panel();
            labelModule = new Label();
            buttonHide = new Button();
            labelEmailSubject = new Label();
            progressBar = new ProgressBar();
            notifyIcon = new NotifyIcon(components);
            contextMenuStrip = new ContextMenuStrip(components);
            toolStripMenuItemShowStatus = new ToolStripMenuItem();
            ((ISupportInitialize)pictureBoxLoad).BeginInit();
            panel1.SuspendLayout();
            contextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // labelInfo
            // 
            labelInfo.AutoSize = true;
            labelInfo.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelInfo.ForeColor = SystemColors.ActiveCaptionText;
            labelInfo.Location = new Point(101, 66);
            labelInfo.Name = "labelInfo";
            labelInfo.Size = new Size(85, 16);
            labelInfo.TabIndex = 0;
            labelInfo.Text = "Please wait...";
            labelInfo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tmrCheckIfNeedToCloseDialog
            // 
            tmrCheckIfNeedToCloseDialog.Tick += tmrCheckIfNeedToCloseDialog_Tick;
            // 
            // pictureBoxLoad
            // 
            pictureBoxLoad.Image = Resources.loading;
            pictureBoxLoad.Location = new Point(192, 66);
            pictureBoxLoad.Name = "pictureBoxLoad";
            pictureBoxLoad.Size = new Size(24, 26);
            pictureBoxLoad.TabIndex = 2;
            pictureBoxLoad.TabStop = false;
            // 
            // labelArchiveTitle
            // 
            labelArchiveTitle.AutoSize = true;
            labelArchiveTitle.BackColor = Color.Transparent;
            labelArchiveTitle.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelArchiveTitle.ForeColor = SystemColors.ButtonHighlight;
            labelArchiveTitle.Location = new Point(14, 12);
            labelArchiveTitle.Name = "labelArchiveTitle";
            labelArchiveTitle.Size = new Size(178, 16);
            labelArchiveTitle.TabIndex = 4;
            labelArchiveTitle.Text = "Automatic archive in progress";
            // 
            // panel1
            // 
            panel1.BackgroundImage =
                (Image)resources.GetObject("panel1.BackgroundImage");
            panel1.Controls.Add(labelModule);
            panel1.Controls.Add(labelArchiveTitle);
            panel1.Location = new Point(-2, -2);
            panel1.Name = "panel1";
            panel1.Size = new Size(340, 38);
            panel1.TabIndex = 5;
            // 
            // labelModule
            // 
            labelModule.AutoSize = true;
            labelModule.BackColor = Color.Transparent;
            labelModule.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelModule.ForeColor = SystemColors.ButtonHighlight;
            labelModule.Location = new Point(252, 14);
            labelModule.Name = "labelModule";
            labelModule.Size = new Size(0, 14);
            labelModule.TabIndex = 5;
            // 
            // buttonHide
            // 
            buttonHide.Location = new Point(253, 72);
            buttonHide.Name = "buttonHide";
            buttonHide.Size = new Size(75, 23);
            buttonHide.TabIndex = 6;
            buttonHide.Text = "Hide";
            buttonHide.UseVisualStyleBackColor = true;
            buttonHide.Click += buttonHide_Click;
            // 
            // labelEmailSubject
            // 
            labelEmailSubject.AutoSize = true;
            labelEmailSubject.Location = new Point(13, 43);
            labelEmailSubject.Name = "labelEmailSubject";
            labelEmailSubject.Size = new Size(0, 13);
            labelEmailSubject.TabIndex = 7;
            // 
            // progressBar
            // 
            progressBar.Location = new Point(12, 72);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(72, 23);
            progressBar.TabIndex = 8;
            progressBar.Visible = false;
            // 
            // notifyIcon
            // 
            notifyIcon.ContextMenuStrip = contextMenuStrip;
            notifyIcon.Icon = (Icon)resources.GetObject("notifyIcon.Icon");
            notifyIcon.Text = "Auto archive in progress";
            notifyIcon.MouseDoubleClick += notifyIcon_MouseDoubleClick;
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Items.AddRange(new ToolStripItem[] {toolStripMenuItemShowStatus});
            contextMenuStrip.Name = "contextMenuStrip";
            contextMenuStrip.Size = new Size(138, 26);
            // 
            // toolStripMenuItemShowStatus
            // 
            toolStripMenuItemShowStatus.Name = "toolStripMenuItemShowStatus";
            toolStripMenuItemShowStatus.Size = new Size(152, 22);
            toolStripMenuItemShowStatus.Text = "Show status";
            toolStripMenuItemShowStatus.Click += toolStripMenuItemShowStatus_Click;
            // 
            // ArchiveStatusFrm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            ClientSize = new Size(333, 102);
            Controls.Add(progressBar);
            Controls.Add(labelEmailSubject);
            Controls.Add(buttonHide);
            Controls.Add(panel1);
            Controls.Add(pictureBoxLoad);
            Controls.Add(labelInfo);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "ArchiveStatusFrm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Archiving..";
            WindowState = FormWindowState.Minimized;
            Load += ArchiveStatusFrm_Load;
            ((ISupportInitialize)pictureBoxLoad).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            contextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        public ArchiveStatusFrm()
        {
            InitializeComponent();
        }

        private void ArchiveStatusFrm_Load(object sender, EventArgs e)
        {
            // Resets the flag before polling starts, so a value set before the form loaded is
            // discarded and cannot close it at once.
            ShouldCloseNow = false;
            tmrCheckIfNeedToCloseDialog.Start();
            FormClosed += ArchiveStatusFrm_FormClosed;
        }

        private void ArchiveStatusFrm_FormClosed(object sender, EventArgs e)
        {
            Globals.OSOP.AutoArchiverIsRunning = false;
        }

        private void tmrCheckIfNeedToCloseDialog_Tick(object sender, EventArgs e)
        {
            if (ShouldCloseNow)
            {
                // The tray icon is hidden together with the window, so neither stays on screen
                // after Close.
                Visible = false;
                notifyIcon.Visible = false;

                Close();
            }
        }

        private void buttonHide_Click(object sender, EventArgs e)
        {
            Hide();
            // The tray icon is now the only way back to the window, through a double-click or its
            // "Show status" menu item.
            notifyIcon.Visible = true;
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
            notifyIcon.Visible = false;
        }
        
        private void toolStripMenuItemShowStatus_Click(object sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
            notifyIcon.Visible = false;
        }
    }
}
