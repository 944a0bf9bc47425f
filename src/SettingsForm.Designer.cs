using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using System.IO;
using System.Security;
using Microsoft.Win32;
using log4net;
using System.ComponentModel.Design;

namespace OutlookAddIn
{
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Designer-generated layout; nested layouts are suspended first and resumed at the end so
        /// each container lays out once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.button_cancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panelLicence = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelProductButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonRegisterLite = new System.Windows.Forms.Button();
            this.buttonBuyProfessional = new System.Windows.Forms.Button();
            this.buttonFreeTrial = new System.Windows.Forms.Button();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelKey = new System.Windows.Forms.Label();
            this.textBoxLicenseKey = new System.Windows.Forms.TextBox();
            this.labelActivationKey = new System.Windows.Forms.Label();
            this.textBoxActivationKey = new System.Windows.Forms.TextBox();
            this.buttonActivate = new System.Windows.Forms.Button();
            this.panelConnection = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.text_host = new System.Windows.Forms.TextBox();
            this.text_password = new System.Windows.Forms.TextBox();
            this.text_username = new System.Windows.Forms.TextBox();
            this.labelPass = new System.Windows.Forms.Label();
            this.labelUser = new System.Windows.Forms.Label();
            this.labelServer = new System.Windows.Forms.Label();
            this.button_test = new System.Windows.Forms.Button();
            this.panelFieldCache = new System.Windows.Forms.GroupBox();
            this.labelClearFieldCache = new System.Windows.Forms.Label();
            this.buttonClearFieldCache = new System.Windows.Forms.Button();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.linkLabelInvalidLicence = new System.Windows.Forms.LinkLabel();
            this.linkLabelActivationKey = new System.Windows.Forms.LinkLabel();
            this.buttonBackup = new System.Windows.Forms.Button();
            this.tabPageArchive = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.panelArchivePrefs = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBox_emailAttachments = new System.Windows.Forms.CheckBox();
            this.labelMaxSearchResults = new System.Windows.Forms.Label();
            this.checkBoxAutomaticSearch = new System.Windows.Forms.CheckBox();
            this.checkBoxShowCustomModules = new System.Windows.Forms.CheckBox();
            this.buttonListCustomModules = new System.Windows.Forms.Button();
            this.textBoxMaxSearchResults = new System.Windows.Forms.TextBox();
            this.panelArchiveMisc = new System.Windows.Forms.GroupBox();
            this.checkBoxShowConfirmations = new System.Windows.Forms.CheckBox();
            this.checkBoxShowRightClick = new System.Windows.Forms.CheckBox();
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.panelBasicAuth = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxHTTPAuth = new System.Windows.Forms.CheckBox();
            this.textBoxHTTPUser = new System.Windows.Forms.TextBox();
            this.textBoxHTTPPassword = new System.Windows.Forms.TextBox();
            this.labelHTTPPassword = new System.Windows.Forms.Label();
            this.labelHTTPUser = new System.Windows.Forms.Label();
            this.buttonTestHTTPAuth = new System.Windows.Forms.Button();
            this.panelProxyMisc = new System.Windows.Forms.GroupBox();
            this.checkBoxExpect100 = new System.Windows.Forms.CheckBox();
            this.panelLDAP = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxEnableLDAP = new System.Windows.Forms.CheckBox();
            this.textBoxLDAPkey = new System.Windows.Forms.TextBox();
            this.labelLDAPKey = new System.Windows.Forms.Label();
            this.panelProxySettings = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxUseProxy = new System.Windows.Forms.CheckBox();
            this.checkBoxBypassLocal = new System.Windows.Forms.CheckBox();
            this.labelProxyUser = new System.Windows.Forms.Label();
            this.labelProxyPass = new System.Windows.Forms.Label();
            this.textBoxProxyPort = new System.Windows.Forms.TextBox();
            this.labelProxyServer = new System.Windows.Forms.Label();
            this.textBoxProxyServer = new System.Windows.Forms.TextBox();
            this.textBoxProxyUser = new System.Windows.Forms.TextBox();
            this.textBoxProxyPassword = new System.Windows.Forms.TextBox();
            this.buttonProxytest = new System.Windows.Forms.Button();
            this.tabPageAutomation = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.panelCases = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxAutomaticCaseArchive = new System.Windows.Forms.CheckBox();
            this.labelCaseArchiveHint = new System.Windows.Forms.Label();
            this.textBoxCaseMacro = new System.Windows.Forms.TextBox();
            this.panelArchiveTo = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxAutoArchiveContactsOutbound = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoArchiveLeadsOutbound = new System.Windows.Forms.CheckBox();
            this.checkBoxAutomaticArchiveLeads = new System.Windows.Forms.CheckBox();
            this.checkBoxAutomaticArchiveContacts = new System.Windows.Forms.CheckBox();
            this.labelSentPath = new System.Windows.Forms.Label();
            this.buttonSelectOutbox = new System.Windows.Forms.Button();
            this.labelArchiveToOut = new System.Windows.Forms.Label();
            this.labelArchiveToIn = new System.Windows.Forms.Label();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.panelLimitArchive = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.buttonClearFolder = new System.Windows.Forms.Button();
            this.textBoxArchiveFolderName = new System.Windows.Forms.TextBox();
            this.buttonSelectFolder = new System.Windows.Forms.Button();
            this.panelAutoMisc = new System.Windows.Forms.GroupBox();
            this.checkBoxRelateToAccount = new System.Windows.Forms.CheckBox();
            this.buttonManageAddresses = new System.Windows.Forms.Button();
            this.checkBoxDispArchiveStatus = new System.Windows.Forms.CheckBox();
            this.labelArchiveControl = new System.Windows.Forms.Label();
            this.tabPageSync = new System.Windows.Forms.TabPage();
            this.panelSyncAuto = new System.Windows.Forms.GroupBox();
            this.checkBoxShowAutoSyncStatus = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxAutoSyncContacts = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoSyncCalls = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoSyncTasks = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoSyncAppointments = new System.Windows.Forms.CheckBox();
            this.labelMins = new System.Windows.Forms.Label();
            this.labelEvery = new System.Windows.Forms.Label();
            this.comboBoxSyncInterval = new System.Windows.Forms.ComboBox();
            this.panelSyncMisc = new System.Windows.Forms.GroupBox();
            this.checkBoxGetAssignedRecords = new System.Windows.Forms.CheckBox();
            this.checkBoxGetAttendees = new System.Windows.Forms.CheckBox();
            this.labelMaxSync = new System.Windows.Forms.Label();
            this.textBoxSyncMaxRecords = new System.Windows.Forms.TextBox();
            this.buttonResetSync = new System.Windows.Forms.Button();
            this.panelSyncAppointments = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxAppointmentsFolder = new System.Windows.Forms.TextBox();
            this.buttonSelectAppointmentsFolder = new System.Windows.Forms.Button();
            this.buttonClearAppointmentsFolder = new System.Windows.Forms.Button();
            this.panelSyncTasks = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonClearTasksFolder = new System.Windows.Forms.Button();
            this.textBoxTasksFolder = new System.Windows.Forms.TextBox();
            this.buttonSelectTasksFolder = new System.Windows.Forms.Button();
            this.labelSyncHint = new System.Windows.Forms.Label();
            this.panelSyncContacts = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxContactsFolder = new System.Windows.Forms.TextBox();
            this.buttonClearContactsFolder = new System.Windows.Forms.Button();
            this.buttonSelectContactsFolder = new System.Windows.Forms.Button();
            this.tabPageLogging = new System.Windows.Forms.TabPage();
            this.panelCEIP = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxParticipateCEIP = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelLogfileLocation = new System.Windows.Forms.GroupBox();
            this.checkBoxDebugMode = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableLogging = new System.Windows.Forms.CheckBox();
            this.buttonViewLog = new System.Windows.Forms.Button();
            this.textBoxLogLocation = new System.Windows.Forms.TextBox();
            this.tabPageLanguage = new System.Windows.Forms.TabPage();
            this.panelLocation = new System.Windows.Forms.GroupBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.textBoxLangLocation = new System.Windows.Forms.TextBox();
            this.buttonChoseFolder = new System.Windows.Forms.Button();
            this.panelLanguage = new System.Windows.Forms.GroupBox();
            this.labelSelectLang = new System.Windows.Forms.Label();
            this.comboBoxLangPicker = new System.Windows.Forms.ComboBox();
            this.tabPageUpdate = new System.Windows.Forms.TabPage();
            this.panelUpdates = new System.Windows.Forms.GroupBox();
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.buttonDownloadUpdate = new System.Windows.Forms.Button();
            this.labelYourVersion = new System.Windows.Forms.Label();
            this.labelLatestVersion = new System.Windows.Forms.Label();
            this.panelStartup = new System.Windows.Forms.GroupBox();
            this.checkBoxCheckOnStartUp = new System.Windows.Forms.CheckBox();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelValid = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelExpiry = new System.Windows.Forms.ToolStripStatusLabel();
            this.checkBoxPopulateLookups = new System.Windows.Forms.CheckBox();
            this.button_save = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tabControl1.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelLicence.SuspendLayout();
            this.tableLayoutPanelProductButtons.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panelConnection.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelFieldCache.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tabPageArchive.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.panelArchivePrefs.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.panelArchiveMisc.SuspendLayout();
            this.tabPageAdvanced.SuspendLayout();
            this.panelBasicAuth.SuspendLayout();
            this.tableLayoutPanel16.SuspendLayout();
            this.panelProxyMisc.SuspendLayout();
            this.panelLDAP.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            this.panelProxySettings.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.tabPageAutomation.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.panelCases.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.panelArchiveTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.panelLimitArchive.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.panelAutoMisc.SuspendLayout();
            this.tabPageSync.SuspendLayout();
            this.panelSyncAuto.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.panelSyncMisc.SuspendLayout();
            this.panelSyncAppointments.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.panelSyncTasks.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.panelSyncContacts.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tabPageLogging.SuspendLayout();
            this.panelCEIP.SuspendLayout();
            this.panelLogfileLocation.SuspendLayout();
            this.tabPageLanguage.SuspendLayout();
            this.panelLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.panelLanguage.SuspendLayout();
            this.tabPageUpdate.SuspendLayout();
            this.panelUpdates.SuspendLayout();
            this.panelStartup.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "lightning.png");
            this.imageList1.Images.SetKeyName(1, "arrow_refresh_small.png");
            this.imageList1.Images.SetKeyName(2, "cog.png");
            this.imageList1.Images.SetKeyName(3, "server.png");
            this.imageList1.Images.SetKeyName(4, "page.png");
            this.imageList1.Images.SetKeyName(5, "user_comment.png");
            this.imageList1.Images.SetKeyName(6, "email.png");
            this.imageList1.Images.SetKeyName(7, "application_get.png");
            this.imageList1.Images.SetKeyName(8, "application_lightning.png");
            this.imageList1.Images.SetKeyName(9, "application_put.png");
            this.imageList1.Images.SetKeyName(10, "email_go.png");
            this.imageList1.Images.SetKeyName(11, "email_open.png");
            this.imageList1.Images.SetKeyName(12, "key_go.png");
            this.imageList1.Images.SetKeyName(13, "folder_explore.png");
            this.imageList1.Images.SetKeyName(14, "accept.png");
            this.imageList1.Images.SetKeyName(15, "cancel.png");
            this.imageList1.Images.SetKeyName(16, "disk.png");
            this.imageList1.Images.SetKeyName(17, "application_form_delete.png");
            this.imageList1.Images.SetKeyName(18, "cursor.png");
            this.imageList1.Images.SetKeyName(19, "stop.png");
            this.imageList1.Images.SetKeyName(20, "server_connect.png");
            // 
            // button_cancel
            // 
            this.button_cancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.button_cancel.AutoSize = true;
            this.button_cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_cancel.ImageKey = "cancel.png";
            this.button_cancel.ImageList = this.imageList1;
            this.button_cancel.Location = new System.Drawing.Point(161, 3);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(66, 23);
            this.button_cancel.TabIndex = 9;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_cancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageGeneral);
            this.tabControl1.Controls.Add(this.tabPageArchive);
            this.tabControl1.Controls.Add(this.tabPageAdvanced);
            this.tabControl1.Controls.Add(this.tabPageAutomation);
            this.tabControl1.Controls.Add(this.tabPageSync);
            this.tabControl1.Controls.Add(this.tabPageLogging);
            this.tabControl1.Controls.Add(this.tabPageLanguage);
            this.tabControl1.Controls.Add(this.tabPageUpdate);
            this.tabControl1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tabControl1.HotTrack = true;
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Location = new System.Drawing.Point(2, 2);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.ShowToolTips = true;
            this.tabControl1.Size = new System.Drawing.Size(408, 476);
            this.tabControl1.TabIndex = 12;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.BackColor = System.Drawing.Color.Transparent;
            this.tabPageGeneral.Controls.Add(this.tableLayoutPanel2);
            this.tabPageGeneral.Controls.Add(this.buttonBackup);
            this.tabPageGeneral.ImageIndex = 2;
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 42);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(400, 430);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.panelLicence, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panelConnection, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panelFieldCache, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 0, 4);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(6, 6);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(391, 418);
            this.tableLayoutPanel2.TabIndex = 18;
            // 
            // panelLicence
            // 
            this.panelLicence.AutoSize = true;
            this.panelLicence.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLicence.Controls.Add(this.tableLayoutPanelProductButtons);
            this.panelLicence.Controls.Add(this.tableLayoutPanel3);
            this.panelLicence.Location = new System.Drawing.Point(3, 137);
            this.panelLicence.Name = "panelLicence";
            this.panelLicence.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.panelLicence.Size = new System.Drawing.Size(384, 139);
            this.panelLicence.TabIndex = 6;
            this.panelLicence.TabStop = false;
            this.panelLicence.Text = "Licence";
            this.panelLicence.Enter += new System.EventHandler(this.groupBox16_Enter);
            // 
            // tableLayoutPanelProductButtons
            // 
            this.tableLayoutPanelProductButtons.ColumnCount = 3;
            this.tableLayoutPanelProductButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.tableLayoutPanelProductButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 114F));
            this.tableLayoutPanelProductButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.tableLayoutPanelProductButtons.Controls.Add(this.buttonRegisterLite, 2, 0);
            this.tableLayoutPanelProductButtons.Controls.Add(this.buttonBuyProfessional, 1, 0);
            this.tableLayoutPanelProductButtons.Controls.Add(this.buttonFreeTrial, 0, 0);
            this.tableLayoutPanelProductButtons.Location = new System.Drawing.Point(12, 97);
            this.tableLayoutPanelProductButtons.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tableLayoutPanelProductButtons.Name = "tableLayoutPanelProductButtons";
            this.tableLayoutPanelProductButtons.RowCount = 1;
            this.tableLayoutPanelProductButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelProductButtons.Size = new System.Drawing.Size(366, 28);
            this.tableLayoutPanelProductButtons.TabIndex = 17;
            // 
            // buttonRegisterLite
            // 
            this.buttonRegisterLite.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonRegisterLite.AutoSize = true;
            this.buttonRegisterLite.Location = new System.Drawing.Point(245, 3);
            this.buttonRegisterLite.Name = "buttonRegisterLite";
            this.buttonRegisterLite.Size = new System.Drawing.Size(106, 23);
            this.buttonRegisterLite.TabIndex = 16;
            this.buttonRegisterLite.Text = "Register for Lite";
            this.buttonRegisterLite.UseVisualStyleBackColor = true;
            this.buttonRegisterLite.Visible = false;
            this.buttonRegisterLite.Click += new System.EventHandler(this.buttonRegisterLite_Click);
            // 
            // buttonBuyProfessional
            // 
            this.buttonBuyProfessional.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonBuyProfessional.AutoSize = true;
            this.buttonBuyProfessional.Location = new System.Drawing.Point(131, 3);
            this.buttonBuyProfessional.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.buttonBuyProfessional.Name = "buttonBuyProfessional";
            this.buttonBuyProfessional.Size = new System.Drawing.Size(101, 23);
            this.buttonBuyProfessional.TabIndex = 15;
            this.buttonBuyProfessional.Text = "Buy Professional";
            this.buttonBuyProfessional.UseVisualStyleBackColor = true;
            this.buttonBuyProfessional.Visible = false;
            this.buttonBuyProfessional.Click += new System.EventHandler(this.buttonBuyProfessional_Click);
            // 
            // buttonFreeTrial
            // 
            this.buttonFreeTrial.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonFreeTrial.Location = new System.Drawing.Point(3, 3);
            this.buttonFreeTrial.Name = "buttonFreeTrial";
            this.buttonFreeTrial.Size = new System.Drawing.Size(111, 24);
            this.buttonFreeTrial.TabIndex = 12;
            this.buttonFreeTrial.Text = "Try Professional";
            this.buttonFreeTrial.UseVisualStyleBackColor = true;
            this.buttonFreeTrial.Visible = false;
            this.buttonFreeTrial.Click += new System.EventHandler(this.buttonFreeTrial_Click);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.05882F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.94118F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            this.tableLayoutPanel3.Controls.Add(this.labelKey, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.textBoxLicenseKey, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelActivationKey, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.textBoxActivationKey, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.buttonActivate, 2, 1);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(12, 22);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(365, 66);
            this.tableLayoutPanel3.TabIndex = 8;
            // 
            // labelKey
            // 
            this.labelKey.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelKey.AutoSize = true;
            this.labelKey.Location = new System.Drawing.Point(3, 12);
            this.labelKey.Name = "labelKey";
            this.labelKey.Size = new System.Drawing.Size(67, 13);
            this.labelKey.TabIndex = 2;
            this.labelKey.Text = "License Key:";
            // 
            // textBoxLicenseKey
            // 
            this.textBoxLicenseKey.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel3.SetColumnSpan(this.textBoxLicenseKey, 3);
            this.textBoxLicenseKey.Location = new System.Drawing.Point(78, 8);
            this.textBoxLicenseKey.MaxLength = 25;
            this.textBoxLicenseKey.Name = "textBoxLicenseKey";
            this.textBoxLicenseKey.Size = new System.Drawing.Size(270, 21);
            this.textBoxLicenseKey.TabIndex = 5;
            this.textBoxLicenseKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxLicenseKey.TextChanged += new System.EventHandler(this.textBoxLicenseKey_TextChanged);
            // 
            // labelActivationKey
            // 
            this.labelActivationKey.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelActivationKey.AutoSize = true;
            this.labelActivationKey.Location = new System.Drawing.Point(3, 38);
            this.labelActivationKey.Name = "labelActivationKey";
            this.labelActivationKey.Size = new System.Drawing.Size(58, 26);
            this.labelActivationKey.TabIndex = 10;
            this.labelActivationKey.Text = "Activation Key:";
            // 
            // textBoxActivationKey
            // 
            this.textBoxActivationKey.Location = new System.Drawing.Point(78, 40);
            this.textBoxActivationKey.Name = "textBoxActivationKey";
            this.textBoxActivationKey.Size = new System.Drawing.Size(79, 21);
            this.textBoxActivationKey.TabIndex = 9;
            // 
            // buttonActivate
            // 
            this.buttonActivate.Location = new System.Drawing.Point(163, 40);
            this.buttonActivate.Name = "buttonActivate";
            this.buttonActivate.Size = new System.Drawing.Size(75, 23);
            this.buttonActivate.TabIndex = 11;
            this.buttonActivate.Text = "Activate";
            this.buttonActivate.UseVisualStyleBackColor = true;
            this.buttonActivate.Click += new System.EventHandler(this.buttonActivate_Click);
            // 
            // panelConnection
            // 
            this.panelConnection.AutoSize = true;
            this.panelConnection.BackColor = System.Drawing.Color.Transparent;
            this.panelConnection.Controls.Add(this.tableLayoutPanel1);
            this.panelConnection.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.panelConnection.ForeColor = System.Drawing.Color.Black;
            this.panelConnection.Location = new System.Drawing.Point(3, 3);
            this.panelConnection.Name = "panelConnection";
            this.panelConnection.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.panelConnection.Size = new System.Drawing.Size(383, 128);
            this.panelConnection.TabIndex = 1;
            this.panelConnection.TabStop = false;
            this.panelConnection.Text = "Connection";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.Controls.Add(this.text_host, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.text_password, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.text_username, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelPass, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelUser, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelServer, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.button_test, 2, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 17);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(374, 97);
            this.tableLayoutPanel1.TabIndex = 6;
            this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
            // 
            // text_host
            // 
            this.text_host.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel1.SetColumnSpan(this.text_host, 2);
            this.text_host.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.text_host.Location = new System.Drawing.Point(83, 3);
            this.text_host.Name = "text_host";
            this.text_host.Size = new System.Drawing.Size(252, 21);
            this.text_host.TabIndex = 1;
            this.text_host.TextChanged += new System.EventHandler(this.text_host_TextChanged);
            // 
            // text_password
            // 
            this.text_password.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.text_password.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.text_password.Location = new System.Drawing.Point(83, 66);
            this.text_password.Name = "text_password";
            this.text_password.PasswordChar = '*';
            this.text_password.Size = new System.Drawing.Size(181, 21);
            this.text_password.TabIndex = 3;
            this.text_password.TextChanged += new System.EventHandler(this.text_password_TextChanged);
            // 
            // text_username
            // 
            this.text_username.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.text_username.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.text_username.Location = new System.Drawing.Point(83, 31);
            this.text_username.Name = "text_username";
            this.text_username.Size = new System.Drawing.Size(181, 21);
            this.text_username.TabIndex = 2;
            this.text_username.TextChanged += new System.EventHandler(this.text_username_TextChanged);
            // 
            // labelPass
            // 
            this.labelPass.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPass.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.labelPass.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPass.Location = new System.Drawing.Point(3, 70);
            this.labelPass.Name = "labelPass";
            this.labelPass.Size = new System.Drawing.Size(57, 13);
            this.labelPass.TabIndex = 4;
            this.labelPass.Text = "Password:";
            // 
            // labelUser
            // 
            this.labelUser.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelUser.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.labelUser.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelUser.Location = new System.Drawing.Point(3, 35);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(59, 13);
            this.labelUser.TabIndex = 3;
            this.labelUser.Text = "Username:";
            // 
            // labelServer
            // 
            this.labelServer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelServer.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.labelServer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelServer.Location = new System.Drawing.Point(3, 6);
            this.labelServer.Name = "labelServer";
            this.labelServer.Size = new System.Drawing.Size(43, 13);
            this.labelServer.TabIndex = 5;
            this.labelServer.Text = "Server:";
            // 
            // button_test
            // 
            this.button_test.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button_test.AutoSize = true;
            this.button_test.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button_test.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.button_test.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_test.Image = ((System.Drawing.Image)(resources.GetObject("button_test.Image")));
            this.button_test.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_test.Location = new System.Drawing.Point(303, 65);
            this.button_test.Name = "button_test";
            this.button_test.Size = new System.Drawing.Size(54, 23);
            this.button_test.TabIndex = 4;
            this.button_test.Text = "Test";
            this.button_test.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_test.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_test.UseVisualStyleBackColor = true;
            this.button_test.Click += new System.EventHandler(this.button_test_Click);
            // 
            // panelFieldCache
            // 
            this.panelFieldCache.Controls.Add(this.labelClearFieldCache);
            this.panelFieldCache.Controls.Add(this.buttonClearFieldCache);
            this.panelFieldCache.Location = new System.Drawing.Point(3, 282);
            this.panelFieldCache.Name = "panelFieldCache";
            this.panelFieldCache.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.panelFieldCache.Size = new System.Drawing.Size(385, 62);
            this.panelFieldCache.TabIndex = 18;
            this.panelFieldCache.TabStop = false;
            this.panelFieldCache.Text = "Field Cache";
            // 
            // labelClearFieldCache
            // 
            this.labelClearFieldCache.Location = new System.Drawing.Point(9, 25);
            this.labelClearFieldCache.Name = "labelClearFieldCache";
            this.labelClearFieldCache.Size = new System.Drawing.Size(210, 35);
            this.labelClearFieldCache.TabIndex = 20;
            this.labelClearFieldCache.Text = "Clear the custom dropdown option values:";
            // 
            // buttonClearFieldCache
            // 
            this.buttonClearFieldCache.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClearFieldCache.AutoSize = true;
            this.buttonClearFieldCache.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClearFieldCache.ImageKey = "application_form_delete.png";
            this.buttonClearFieldCache.ImageList = this.imageList1;
            this.buttonClearFieldCache.Location = new System.Drawing.Point(262, 20);
            this.buttonClearFieldCache.Name = "buttonClearFieldCache";
            this.buttonClearFieldCache.Size = new System.Drawing.Size(115, 23);
            this.buttonClearFieldCache.TabIndex = 7;
            this.buttonClearFieldCache.Text = "Clear field cache";
            this.buttonClearFieldCache.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClearFieldCache.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonClearFieldCache.UseVisualStyleBackColor = true;
            this.buttonClearFieldCache.Click += new System.EventHandler(this.buttonClearFieldCache_Click);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.69748F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 56.30252F));
            this.tableLayoutPanel4.Controls.Add(this.linkLabelInvalidLicence, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.linkLabelActivationKey, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 347);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(385, 29);
            this.tableLayoutPanel4.TabIndex = 19;
            // 
            // linkLabelInvalidLicence
            // 
            this.linkLabelInvalidLicence.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.linkLabelInvalidLicence.AutoSize = true;
            this.linkLabelInvalidLicence.LinkColor = System.Drawing.Color.OliveDrab;
            this.linkLabelInvalidLicence.Location = new System.Drawing.Point(171, 8);
            this.linkLabelInvalidLicence.Name = "linkLabelInvalidLicence";
            this.linkLabelInvalidLicence.Size = new System.Drawing.Size(149, 13);
            this.linkLabelInvalidLicence.TabIndex = 8;
            this.linkLabelInvalidLicence.TabStop = true;
            this.linkLabelInvalidLicence.Text = "Why is my licence key invalid?";
            this.linkLabelInvalidLicence.Visible = false;
            this.linkLabelInvalidLicence.VisitedLinkColor = System.Drawing.Color.OliveDrab;
            this.linkLabelInvalidLicence.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelInvalidLicence_LinkClicked);
            // 
            // linkLabelActivationKey
            // 
            this.linkLabelActivationKey.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.linkLabelActivationKey.AutoSize = true;
            this.linkLabelActivationKey.LinkColor = System.Drawing.Color.OliveDrab;
            this.linkLabelActivationKey.Location = new System.Drawing.Point(3, 8);
            this.linkLabelActivationKey.Name = "linkLabelActivationKey";
            this.linkLabelActivationKey.Size = new System.Drawing.Size(147, 13);
            this.linkLabelActivationKey.TabIndex = 9;
            this.linkLabelActivationKey.TabStop = true;
            this.linkLabelActivationKey.Text = "How does the licensing work?";
            this.linkLabelActivationKey.VisitedLinkColor = System.Drawing.Color.OliveDrab;
            this.linkLabelActivationKey.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelActivationKey_LinkClicked);
            // 
            // buttonBackup
            // 
            this.buttonBackup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBackup.ImageKey = "disk.png";
            this.buttonBackup.ImageList = this.imageList1;
            this.buttonBackup.Location = new System.Drawing.Point(344, 330);
            this.buttonBackup.Name = "buttonBackup";
            this.buttonBackup.Size = new System.Drawing.Size(45, 29);
            this.buttonBackup.TabIndex = 15;
            this.buttonBackup.Text = "Backup Settings";
            this.buttonBackup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonBackup.UseVisualStyleBackColor = true;
            this.buttonBackup.Visible = false;
            this.buttonBackup.Click += new System.EventHandler(this.buttonBackup_Click);
            // 
            // tabPageArchive
            // 
            this.tabPageArchive.Controls.Add(this.tableLayoutPanel7);
            this.tabPageArchive.ImageKey = "email.png";
            this.tabPageArchive.Location = new System.Drawing.Point(4, 42);
            this.tabPageArchive.Name = "tabPageArchive";
            this.tabPageArchive.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageArchive.Size = new System.Drawing.Size(400, 430);
            this.tabPageArchive.TabIndex = 9;
            this.tabPageArchive.Text = "Archive";
            this.tabPageArchive.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Controls.Add(this.panelArchivePrefs, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.panelArchiveMisc, 0, 1);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(6, 6);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 2;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(390, 344);
            this.tableLayoutPanel7.TabIndex = 15;
            // 
            // panelArchivePrefs
            // 
            this.panelArchivePrefs.BackColor = System.Drawing.Color.Transparent;
            this.panelArchivePrefs.Controls.Add(this.tableLayoutPanel8);
            this.panelArchivePrefs.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.panelArchivePrefs.ForeColor = System.Drawing.Color.Black;
            this.panelArchivePrefs.Location = new System.Drawing.Point(3, 3);
            this.panelArchivePrefs.Name = "panelArchivePrefs";
            this.panelArchivePrefs.Size = new System.Drawing.Size(382, 166);
            this.panelArchivePrefs.TabIndex = 9;
            this.panelArchivePrefs.TabStop = false;
            this.panelArchivePrefs.Text = "Archive Preferences";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.Controls.Add(this.checkBox_emailAttachments, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.labelMaxSearchResults, 0, 3);
            this.tableLayoutPanel8.Controls.Add(this.checkBoxAutomaticSearch, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.checkBoxShowCustomModules, 0, 2);
            this.tableLayoutPanel8.Controls.Add(this.buttonListCustomModules, 1, 2);
            this.tableLayoutPanel8.Controls.Add(this.textBoxMaxSearchResults, 1, 3);
            this.tableLayoutPanel8.Location = new System.Drawing.Point(14, 20);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 4;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.Size = new System.Drawing.Size(358, 140);
            this.tableLayoutPanel8.TabIndex = 16;
            // 
            // checkBox_emailAttachments
            // 
            this.checkBox_emailAttachments.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_emailAttachments.AutoSize = true;
            this.tableLayoutPanel8.SetColumnSpan(this.checkBox_emailAttachments, 2);
            this.checkBox_emailAttachments.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.checkBox_emailAttachments.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBox_emailAttachments.Location = new System.Drawing.Point(3, 3);
            this.checkBox_emailAttachments.Name = "checkBox_emailAttachments";
            this.checkBox_emailAttachments.Size = new System.Drawing.Size(227, 17);
            this.checkBox_emailAttachments.TabIndex = 9;
            this.checkBox_emailAttachments.Text = "\"Archive email attachments\" on by default";
            this.checkBox_emailAttachments.UseVisualStyleBackColor = true;
            // 
            // labelMaxSearchResults
            // 
            this.labelMaxSearchResults.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelMaxSearchResults.AutoSize = true;
            this.labelMaxSearchResults.Location = new System.Drawing.Point(3, 116);
            this.labelMaxSearchResults.Name = "labelMaxSearchResults";
            this.labelMaxSearchResults.Size = new System.Drawing.Size(233, 13);
            this.labelMaxSearchResults.TabIndex = 14;
            this.labelMaxSearchResults.Text = "Maximum number of search results per module:";
            // 
            // checkBoxAutomaticSearch
            // 
            this.checkBoxAutomaticSearch.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel8.SetColumnSpan(this.checkBoxAutomaticSearch, 2);
            this.checkBoxAutomaticSearch.Location = new System.Drawing.Point(3, 26);
            this.checkBoxAutomaticSearch.Margin = new System.Windows.Forms.Padding(3, 3, 3, 8);
            this.checkBoxAutomaticSearch.Name = "checkBoxAutomaticSearch";
            this.checkBoxAutomaticSearch.Size = new System.Drawing.Size(345, 43);
            this.checkBoxAutomaticSearch.TabIndex = 10;
            this.checkBoxAutomaticSearch.Text = "Automatically perform search when the archive window is opened";
            this.checkBoxAutomaticSearch.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowCustomModules
            // 
            this.checkBoxShowCustomModules.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxShowCustomModules.AutoSize = true;
            this.checkBoxShowCustomModules.Location = new System.Drawing.Point(3, 83);
            this.checkBoxShowCustomModules.Name = "checkBoxShowCustomModules";
            this.checkBoxShowCustomModules.Size = new System.Drawing.Size(215, 17);
            this.checkBoxShowCustomModules.TabIndex = 11;
            this.checkBoxShowCustomModules.Text = "Show custom modules in search options";
            this.checkBoxShowCustomModules.UseVisualStyleBackColor = true;
            // 
            // buttonListCustomModules
            // 
            this.buttonListCustomModules.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonListCustomModules.Location = new System.Drawing.Point(242, 80);
            this.buttonListCustomModules.Name = "buttonListCustomModules";
            this.buttonListCustomModules.Size = new System.Drawing.Size(96, 23);
            this.buttonListCustomModules.TabIndex = 12;
            this.buttonListCustomModules.Text = "Custom modules";
            this.buttonListCustomModules.UseVisualStyleBackColor = true;
            this.buttonListCustomModules.Click += new System.EventHandler(this.buttonListCustomModules_Click_1);
            // 
            // textBoxMaxSearchResults
            // 
            this.textBoxMaxSearchResults.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxMaxSearchResults.Location = new System.Drawing.Point(242, 112);
            this.textBoxMaxSearchResults.Name = "textBoxMaxSearchResults";
            this.textBoxMaxSearchResults.Size = new System.Drawing.Size(61, 21);
            this.textBoxMaxSearchResults.TabIndex = 13;
            this.textBoxMaxSearchResults.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMaxSearchResults.TextChanged += new System.EventHandler(this.textBoxMaxSearchResults_TextChanged);
            // 
            // panelArchiveMisc
            // 
            this.panelArchiveMisc.Controls.Add(this.checkBoxShowConfirmations);
            this.panelArchiveMisc.Controls.Add(this.checkBoxShowRightClick);
            this.panelArchiveMisc.Location = new System.Drawing.Point(3, 175);
            this.panelArchiveMisc.Name = "panelArchiveMisc";
            this.panelArchiveMisc.Size = new System.Drawing.Size(382, 82);
            this.panelArchiveMisc.TabIndex = 14;
            this.panelArchiveMisc.TabStop = false;
            this.panelArchiveMisc.Text = "Miscellaneous";
            // 
            // checkBoxShowConfirmations
            // 
            this.checkBoxShowConfirmations.AutoSize = true;
            this.checkBoxShowConfirmations.Location = new System.Drawing.Point(14, 45);
            this.checkBoxShowConfirmations.MaximumSize = new System.Drawing.Size(360, 100);
            this.checkBoxShowConfirmations.Name = "checkBoxShowConfirmations";
            this.checkBoxShowConfirmations.Size = new System.Drawing.Size(284, 17);
            this.checkBoxShowConfirmations.TabIndex = 15;
            this.checkBoxShowConfirmations.Text = "Show confirmation message after archive has finished";
            this.checkBoxShowConfirmations.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowRightClick
            // 
            this.checkBoxShowRightClick.AutoSize = true;
            this.checkBoxShowRightClick.Location = new System.Drawing.Point(14, 22);
            this.checkBoxShowRightClick.Name = "checkBoxShowRightClick";
            this.checkBoxShowRightClick.Size = new System.Drawing.Size(236, 17);
            this.checkBoxShowRightClick.TabIndex = 14;
            this.checkBoxShowRightClick.Text = "Show SugarCRM records in right click menus";
            this.checkBoxShowRightClick.UseVisualStyleBackColor = true;
            // 
            // tabPageAdvanced
            // 
            this.tabPageAdvanced.Controls.Add(this.panelBasicAuth);
            this.tabPageAdvanced.Controls.Add(this.panelProxyMisc);
            this.tabPageAdvanced.Controls.Add(this.panelLDAP);
            this.tabPageAdvanced.Controls.Add(this.panelProxySettings);
            this.tabPageAdvanced.ImageIndex = 3;
            this.tabPageAdvanced.Location = new System.Drawing.Point(4, 42);
            this.tabPageAdvanced.Name = "tabPageAdvanced";
            this.tabPageAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAdvanced.Size = new System.Drawing.Size(400, 430);
            this.tabPageAdvanced.TabIndex = 4;
            this.tabPageAdvanced.Text = "Advanced";
            this.tabPageAdvanced.UseVisualStyleBackColor = true;
            this.tabPageAdvanced.Click += new System.EventHandler(this.tabPageAdvanced_Click);
            // 
            // panelBasicAuth
            // 
            this.panelBasicAuth.Controls.Add(this.tableLayoutPanel16);
            this.panelBasicAuth.Location = new System.Drawing.Point(8, 282);
            this.panelBasicAuth.Name = "panelBasicAuth";
            this.panelBasicAuth.Size = new System.Drawing.Size(381, 81);
            this.panelBasicAuth.TabIndex = 4;
            this.panelBasicAuth.TabStop = false;
            this.panelBasicAuth.Text = "HTTP Authentication";
            // 
            // tableLayoutPanel16
            // 
            this.tableLayoutPanel16.ColumnCount = 4;
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.tableLayoutPanel16.Controls.Add(this.checkBoxHTTPAuth, 0, 0);
            this.tableLayoutPanel16.Controls.Add(this.textBoxHTTPUser, 1, 1);
            this.tableLayoutPanel16.Controls.Add(this.textBoxHTTPPassword, 3, 1);
            this.tableLayoutPanel16.Controls.Add(this.labelHTTPPassword, 2, 1);
            this.tableLayoutPanel16.Controls.Add(this.labelHTTPUser, 0, 1);
            this.tableLayoutPanel16.Controls.Add(this.buttonTestHTTPAuth, 3, 0);
            this.tableLayoutPanel16.Location = new System.Drawing.Point(15, 20);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.RowCount = 2;
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel16.Size = new System.Drawing.Size(357, 55);
            this.tableLayoutPanel16.TabIndex = 4;
            // 
            // checkBoxHTTPAuth
            // 
            this.checkBoxHTTPAuth.AutoSize = true;
            this.tableLayoutPanel16.SetColumnSpan(this.checkBoxHTTPAuth, 3);
            this.checkBoxHTTPAuth.Location = new System.Drawing.Point(3, 3);
            this.checkBoxHTTPAuth.Name = "checkBoxHTTPAuth";
            this.checkBoxHTTPAuth.Size = new System.Drawing.Size(186, 17);
            this.checkBoxHTTPAuth.TabIndex = 0;
            this.checkBoxHTTPAuth.Text = "Enable Basic HTTP Authentication";
            this.checkBoxHTTPAuth.UseVisualStyleBackColor = true;
            // 
            // textBoxHTTPUser
            // 
            this.textBoxHTTPUser.Location = new System.Drawing.Point(75, 33);
            this.textBoxHTTPUser.Name = "textBoxHTTPUser";
            this.textBoxHTTPUser.Size = new System.Drawing.Size(97, 21);
            this.textBoxHTTPUser.TabIndex = 1;
            // 
            // textBoxHTTPPassword
            // 
            this.textBoxHTTPPassword.Location = new System.Drawing.Point(243, 33);
            this.textBoxHTTPPassword.Name = "textBoxHTTPPassword";
            this.textBoxHTTPPassword.PasswordChar = '*';
            this.textBoxHTTPPassword.Size = new System.Drawing.Size(107, 21);
            this.textBoxHTTPPassword.TabIndex = 2;
            // 
            // labelHTTPPassword
            // 
            this.labelHTTPPassword.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelHTTPPassword.AutoSize = true;
            this.labelHTTPPassword.Location = new System.Drawing.Point(179, 36);
            this.labelHTTPPassword.Name = "labelHTTPPassword";
            this.labelHTTPPassword.Size = new System.Drawing.Size(57, 13);
            this.labelHTTPPassword.TabIndex = 4;
            this.labelHTTPPassword.Text = "Password:";
            // 
            // labelHTTPUser
            // 
            this.labelHTTPUser.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelHTTPUser.AutoSize = true;
            this.labelHTTPUser.Location = new System.Drawing.Point(3, 36);
            this.labelHTTPUser.Name = "labelHTTPUser";
            this.labelHTTPUser.Size = new System.Drawing.Size(59, 13);
            this.labelHTTPUser.TabIndex = 3;
            this.labelHTTPUser.Text = "Username:";
            // 
            // buttonTestHTTPAuth
            // 
            this.buttonTestHTTPAuth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonTestHTTPAuth.Location = new System.Drawing.Point(273, 3);
            this.buttonTestHTTPAuth.Name = "buttonTestHTTPAuth";
            this.buttonTestHTTPAuth.Size = new System.Drawing.Size(59, 24);
            this.buttonTestHTTPAuth.TabIndex = 5;
            this.buttonTestHTTPAuth.Text = "Test";
            this.buttonTestHTTPAuth.UseVisualStyleBackColor = true;
            this.buttonTestHTTPAuth.Click += new System.EventHandler(this.buttonTestHTTPAuth_Click);
            // 
            // panelProxyMisc
            // 
            this.panelProxyMisc.Controls.Add(this.checkBoxExpect100);
            this.panelProxyMisc.Location = new System.Drawing.Point(8, 369);
            this.panelProxyMisc.Name = "panelProxyMisc";
            this.panelProxyMisc.Size = new System.Drawing.Size(382, 46);
            this.panelProxyMisc.TabIndex = 3;
            this.panelProxyMisc.TabStop = false;
            this.panelProxyMisc.Text = "Misc";
            // 
            // checkBoxExpect100
            // 
            this.checkBoxExpect100.AutoSize = true;
            this.checkBoxExpect100.Location = new System.Drawing.Point(18, 20);
            this.checkBoxExpect100.Name = "checkBoxExpect100";
            this.checkBoxExpect100.Size = new System.Drawing.Size(157, 17);
            this.checkBoxExpect100.TabIndex = 2;
            this.checkBoxExpect100.Text = "Utilise Expect 100 Continue";
            this.checkBoxExpect100.UseVisualStyleBackColor = true;
            // 
            // panelLDAP
            // 
            this.panelLDAP.Controls.Add(this.tableLayoutPanel15);
            this.panelLDAP.Location = new System.Drawing.Point(7, 184);
            this.panelLDAP.Name = "panelLDAP";
            this.panelLDAP.Size = new System.Drawing.Size(382, 92);
            this.panelLDAP.TabIndex = 1;
            this.panelLDAP.TabStop = false;
            this.panelLDAP.Text = "LDAP Authentication";
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.ColumnCount = 2;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 285F));
            this.tableLayoutPanel15.Controls.Add(this.checkBoxEnableLDAP, 0, 0);
            this.tableLayoutPanel15.Controls.Add(this.textBoxLDAPkey, 1, 1);
            this.tableLayoutPanel15.Controls.Add(this.labelLDAPKey, 0, 1);
            this.tableLayoutPanel15.Location = new System.Drawing.Point(16, 23);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.RowCount = 2;
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanel15.Size = new System.Drawing.Size(360, 63);
            this.tableLayoutPanel15.TabIndex = 3;
            // 
            // checkBoxEnableLDAP
            // 
            this.checkBoxEnableLDAP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxEnableLDAP.AutoSize = true;
            this.tableLayoutPanel15.SetColumnSpan(this.checkBoxEnableLDAP, 2);
            this.checkBoxEnableLDAP.Location = new System.Drawing.Point(3, 7);
            this.checkBoxEnableLDAP.Name = "checkBoxEnableLDAP";
            this.checkBoxEnableLDAP.Size = new System.Drawing.Size(159, 17);
            this.checkBoxEnableLDAP.TabIndex = 0;
            this.checkBoxEnableLDAP.Text = "Enable LDAP Authentication";
            this.checkBoxEnableLDAP.UseVisualStyleBackColor = true;
            // 
            // textBoxLDAPkey
            // 
            this.textBoxLDAPkey.Location = new System.Drawing.Point(78, 34);
            this.textBoxLDAPkey.Name = "textBoxLDAPkey";
            this.textBoxLDAPkey.Size = new System.Drawing.Size(279, 21);
            this.textBoxLDAPkey.TabIndex = 1;
            // 
            // labelLDAPKey
            // 
            this.labelLDAPKey.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelLDAPKey.AutoSize = true;
            this.labelLDAPKey.Location = new System.Drawing.Point(3, 40);
            this.labelLDAPKey.Name = "labelLDAPKey";
            this.labelLDAPKey.Size = new System.Drawing.Size(29, 13);
            this.labelLDAPKey.TabIndex = 2;
            this.labelLDAPKey.Text = "Key:";
            // 
            // panelProxySettings
            // 
            this.panelProxySettings.Controls.Add(this.tableLayoutPanel14);
            this.panelProxySettings.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.panelProxySettings.Location = new System.Drawing.Point(8, 8);
            this.panelProxySettings.Name = "panelProxySettings";
            this.panelProxySettings.Size = new System.Drawing.Size(382, 173);
            this.panelProxySettings.TabIndex = 0;
            this.panelProxySettings.TabStop = false;
            this.panelProxySettings.Text = "Proxy Settings";
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.ColumnCount = 3;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 129F));
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 166F));
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.tableLayoutPanel14.Controls.Add(this.checkBoxUseProxy, 0, 0);
            this.tableLayoutPanel14.Controls.Add(this.checkBoxBypassLocal, 0, 4);
            this.tableLayoutPanel14.Controls.Add(this.labelProxyUser, 0, 1);
            this.tableLayoutPanel14.Controls.Add(this.labelProxyPass, 0, 2);
            this.tableLayoutPanel14.Controls.Add(this.textBoxProxyPort, 2, 3);
            this.tableLayoutPanel14.Controls.Add(this.labelProxyServer, 0, 3);
            this.tableLayoutPanel14.Controls.Add(this.textBoxProxyServer, 1, 3);
            this.tableLayoutPanel14.Controls.Add(this.textBoxProxyUser, 1, 1);
            this.tableLayoutPanel14.Controls.Add(this.textBoxProxyPassword, 1, 2);
            this.tableLayoutPanel14.Controls.Add(this.buttonProxytest, 3, 4);
            this.tableLayoutPanel14.Location = new System.Drawing.Point(15, 22);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.RowCount = 5;
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 11F));
            this.tableLayoutPanel14.Size = new System.Drawing.Size(366, 134);
            this.tableLayoutPanel14.TabIndex = 20;
            // 
            // checkBoxUseProxy
            // 
            this.checkBoxUseProxy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxUseProxy.AutoSize = true;
            this.checkBoxUseProxy.Location = new System.Drawing.Point(3, 4);
            this.checkBoxUseProxy.Name = "checkBoxUseProxy";
            this.checkBoxUseProxy.Size = new System.Drawing.Size(110, 17);
            this.checkBoxUseProxy.TabIndex = 10;
            this.checkBoxUseProxy.Text = "Use Proxy Server";
            this.checkBoxUseProxy.UseVisualStyleBackColor = true;
            this.checkBoxUseProxy.CheckedChanged += new System.EventHandler(this.checkBoxUseProxy_CheckedChanged);
            // 
            // checkBoxBypassLocal
            // 
            this.checkBoxBypassLocal.AutoSize = true;
            this.tableLayoutPanel14.SetColumnSpan(this.checkBoxBypassLocal, 2);
            this.checkBoxBypassLocal.Location = new System.Drawing.Point(3, 108);
            this.checkBoxBypassLocal.Name = "checkBoxBypassLocal";
            this.checkBoxBypassLocal.Size = new System.Drawing.Size(195, 17);
            this.checkBoxBypassLocal.TabIndex = 19;
            this.checkBoxBypassLocal.Text = "Bypass proxy for local connections ";
            this.checkBoxBypassLocal.UseVisualStyleBackColor = true;
            // 
            // labelProxyUser
            // 
            this.labelProxyUser.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelProxyUser.AutoSize = true;
            this.labelProxyUser.Location = new System.Drawing.Point(3, 31);
            this.labelProxyUser.Name = "labelProxyUser";
            this.labelProxyUser.Size = new System.Drawing.Size(59, 13);
            this.labelProxyUser.TabIndex = 15;
            this.labelProxyUser.Text = "Username:";
            // 
            // labelProxyPass
            // 
            this.labelProxyPass.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelProxyPass.AutoSize = true;
            this.labelProxyPass.Location = new System.Drawing.Point(3, 57);
            this.labelProxyPass.Name = "labelProxyPass";
            this.labelProxyPass.Size = new System.Drawing.Size(57, 13);
            this.labelProxyPass.TabIndex = 16;
            this.labelProxyPass.Text = "Password:";
            // 
            // textBoxProxyPort
            // 
            this.textBoxProxyPort.Location = new System.Drawing.Point(298, 80);
            this.textBoxProxyPort.Name = "textBoxProxyPort";
            this.textBoxProxyPort.Size = new System.Drawing.Size(50, 21);
            this.textBoxProxyPort.TabIndex = 14;
            // 
            // labelProxyServer
            // 
            this.labelProxyServer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelProxyServer.AutoSize = true;
            this.labelProxyServer.Location = new System.Drawing.Point(3, 84);
            this.labelProxyServer.Name = "labelProxyServer";
            this.labelProxyServer.Size = new System.Drawing.Size(43, 13);
            this.labelProxyServer.TabIndex = 17;
            this.labelProxyServer.Text = "Server:";
            // 
            // textBoxProxyServer
            // 
            this.textBoxProxyServer.Location = new System.Drawing.Point(132, 80);
            this.textBoxProxyServer.Name = "textBoxProxyServer";
            this.textBoxProxyServer.Size = new System.Drawing.Size(160, 21);
            this.textBoxProxyServer.TabIndex = 13;
            // 
            // textBoxProxyUser
            // 
            this.textBoxProxyUser.Location = new System.Drawing.Point(132, 28);
            this.textBoxProxyUser.Name = "textBoxProxyUser";
            this.textBoxProxyUser.Size = new System.Drawing.Size(160, 21);
            this.textBoxProxyUser.TabIndex = 11;
            // 
            // textBoxProxyPassword
            // 
            this.textBoxProxyPassword.Location = new System.Drawing.Point(132, 54);
            this.textBoxProxyPassword.Name = "textBoxProxyPassword";
            this.textBoxProxyPassword.PasswordChar = '*';
            this.textBoxProxyPassword.Size = new System.Drawing.Size(160, 21);
            this.textBoxProxyPassword.TabIndex = 12;
            // 
            // buttonProxytest
            // 
            this.buttonProxytest.AutoSize = true;
            this.buttonProxytest.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonProxytest.ImageKey = "server_connect.png";
            this.buttonProxytest.ImageList = this.imageList1;
            this.buttonProxytest.Location = new System.Drawing.Point(298, 108);
            this.buttonProxytest.Name = "buttonProxytest";
            this.buttonProxytest.Size = new System.Drawing.Size(54, 23);
            this.buttonProxytest.TabIndex = 18;
            this.buttonProxytest.Text = "Test";
            this.buttonProxytest.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonProxytest.UseVisualStyleBackColor = true;
            this.buttonProxytest.Click += new System.EventHandler(this.buttonProxytest_Click);
            // 
            // tabPageAutomation
            // 
            this.tabPageAutomation.Controls.Add(this.tableLayoutPanel6);
            this.tabPageAutomation.ImageIndex = 8;
            this.tabPageAutomation.Location = new System.Drawing.Point(4, 42);
            this.tabPageAutomation.Name = "tabPageAutomation";
            this.tabPageAutomation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAutomation.Size = new System.Drawing.Size(400, 430);
            this.tabPageAutomation.TabIndex = 5;
            this.tabPageAutomation.Text = "Automation";
            this.tabPageAutomation.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.panelCases, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.panelArchiveTo, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.panelLimitArchive, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.panelAutoMisc, 0, 3);
            this.tableLayoutPanel6.Location = new System.Drawing.Point(6, 6);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 4;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(388, 424);
            this.tableLayoutPanel6.TabIndex = 12;
            // 
            // panelCases
            // 
            this.panelCases.Controls.Add(this.tableLayoutPanel12);
            this.panelCases.Location = new System.Drawing.Point(3, 3);
            this.panelCases.Name = "panelCases";
            this.panelCases.Size = new System.Drawing.Size(382, 110);
            this.panelCases.TabIndex = 0;
            this.panelCases.TabStop = false;
            this.panelCases.Text = "Cases";
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.ColumnCount = 1;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.Controls.Add(this.checkBoxAutomaticCaseArchive, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.labelCaseArchiveHint, 0, 2);
            this.tableLayoutPanel12.Controls.Add(this.textBoxCaseMacro, 0, 1);
            this.tableLayoutPanel12.Location = new System.Drawing.Point(14, 17);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 3;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(358, 83);
            this.tableLayoutPanel12.TabIndex = 3;
            // 
            // checkBoxAutomaticCaseArchive
            // 
            this.checkBoxAutomaticCaseArchive.AutoEllipsis = true;
            this.checkBoxAutomaticCaseArchive.Location = new System.Drawing.Point(3, 3);
            this.checkBoxAutomaticCaseArchive.Name = "checkBoxAutomaticCaseArchive";
            this.checkBoxAutomaticCaseArchive.Size = new System.Drawing.Size(346, 24);
            this.checkBoxAutomaticCaseArchive.TabIndex = 0;
            this.checkBoxAutomaticCaseArchive.Text = "Automatically archive new email if below pattern is found";
            this.checkBoxAutomaticCaseArchive.UseVisualStyleBackColor = true;
            // 
            // labelCaseArchiveHint
            // 
            this.labelCaseArchiveHint.AutoSize = true;
            this.labelCaseArchiveHint.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelCaseArchiveHint.Location = new System.Drawing.Point(3, 57);
            this.labelCaseArchiveHint.Name = "labelCaseArchiveHint";
            this.labelCaseArchiveHint.Size = new System.Drawing.Size(297, 13);
            this.labelCaseArchiveHint.TabIndex = 2;
            this.labelCaseArchiveHint.Text = "Use %num% as a placeholder for the case number.";
            // 
            // textBoxCaseMacro
            // 
            this.textBoxCaseMacro.Location = new System.Drawing.Point(3, 33);
            this.textBoxCaseMacro.Name = "textBoxCaseMacro";
            this.textBoxCaseMacro.Size = new System.Drawing.Size(346, 21);
            this.textBoxCaseMacro.TabIndex = 1;
            this.textBoxCaseMacro.Text = "[Case %num%]";
            // 
            // panelArchiveTo
            // 
            this.panelArchiveTo.Controls.Add(this.label3);
            this.panelArchiveTo.Controls.Add(this.checkBoxAutoArchiveContactsOutbound);
            this.panelArchiveTo.Controls.Add(this.checkBoxAutoArchiveLeadsOutbound);
            this.panelArchiveTo.Controls.Add(this.checkBoxAutomaticArchiveLeads);
            this.panelArchiveTo.Controls.Add(this.checkBoxAutomaticArchiveContacts);
            this.panelArchiveTo.Controls.Add(this.labelSentPath);
            this.panelArchiveTo.Controls.Add(this.buttonSelectOutbox);
            this.panelArchiveTo.Controls.Add(this.labelArchiveToOut);
            this.panelArchiveTo.Controls.Add(this.labelArchiveToIn);
            this.panelArchiveTo.Controls.Add(this.pictureBox7);
            this.panelArchiveTo.Controls.Add(this.pictureBox6);
            this.panelArchiveTo.Location = new System.Drawing.Point(3, 119);
            this.panelArchiveTo.Name = "panelArchiveTo";
            this.panelArchiveTo.Size = new System.Drawing.Size(382, 86);
            this.panelArchiveTo.TabIndex = 1;
            this.panelArchiveTo.TabStop = false;
            this.panelArchiveTo.Text = "Archive";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(40, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Sent Folder:";
            // 
            // checkBoxAutoArchiveContactsOutbound
            // 
            this.checkBoxAutoArchiveContactsOutbound.AutoSize = true;
            this.checkBoxAutoArchiveContactsOutbound.Location = new System.Drawing.Point(114, 43);
            this.checkBoxAutoArchiveContactsOutbound.Name = "checkBoxAutoArchiveContactsOutbound";
            this.checkBoxAutoArchiveContactsOutbound.Size = new System.Drawing.Size(69, 17);
            this.checkBoxAutoArchiveContactsOutbound.TabIndex = 5;
            this.checkBoxAutoArchiveContactsOutbound.Text = "Contacts";
            this.checkBoxAutoArchiveContactsOutbound.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoArchiveLeadsOutbound
            // 
            this.checkBoxAutoArchiveLeadsOutbound.AutoSize = true;
            this.checkBoxAutoArchiveLeadsOutbound.Location = new System.Drawing.Point(189, 43);
            this.checkBoxAutoArchiveLeadsOutbound.Name = "checkBoxAutoArchiveLeadsOutbound";
            this.checkBoxAutoArchiveLeadsOutbound.Size = new System.Drawing.Size(54, 17);
            this.checkBoxAutoArchiveLeadsOutbound.TabIndex = 6;
            this.checkBoxAutoArchiveLeadsOutbound.Text = "Leads";
            this.checkBoxAutoArchiveLeadsOutbound.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutomaticArchiveLeads
            // 
            this.checkBoxAutomaticArchiveLeads.AutoSize = true;
            this.checkBoxAutomaticArchiveLeads.Location = new System.Drawing.Point(189, 18);
            this.checkBoxAutomaticArchiveLeads.Name = "checkBoxAutomaticArchiveLeads";
            this.checkBoxAutomaticArchiveLeads.Size = new System.Drawing.Size(54, 17);
            this.checkBoxAutomaticArchiveLeads.TabIndex = 3;
            this.checkBoxAutomaticArchiveLeads.Text = "Leads";
            this.checkBoxAutomaticArchiveLeads.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutomaticArchiveContacts
            // 
            this.checkBoxAutomaticArchiveContacts.AutoSize = true;
            this.checkBoxAutomaticArchiveContacts.Location = new System.Drawing.Point(114, 18);
            this.checkBoxAutomaticArchiveContacts.Name = "checkBoxAutomaticArchiveContacts";
            this.checkBoxAutomaticArchiveContacts.Size = new System.Drawing.Size(69, 17);
            this.checkBoxAutomaticArchiveContacts.TabIndex = 2;
            this.checkBoxAutomaticArchiveContacts.Text = "Contacts";
            this.checkBoxAutomaticArchiveContacts.UseVisualStyleBackColor = true;
            // 
            // labelSentPath
            // 
            this.labelSentPath.AutoSize = true;
            this.labelSentPath.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSentPath.Location = new System.Drawing.Point(114, 67);
            this.labelSentPath.Name = "labelSentPath";
            this.labelSentPath.Size = new System.Drawing.Size(67, 11);
            this.labelSentPath.TabIndex = 8;
            this.labelSentPath.Text = "sentFolderPath";
            // 
            // buttonSelectOutbox
            // 
            this.buttonSelectOutbox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSelectOutbox.ImageKey = "folder_explore.png";
            this.buttonSelectOutbox.ImageList = this.imageList1;
            this.buttonSelectOutbox.Location = new System.Drawing.Point(349, 57);
            this.buttonSelectOutbox.Name = "buttonSelectOutbox";
            this.buttonSelectOutbox.Size = new System.Drawing.Size(27, 23);
            this.buttonSelectOutbox.TabIndex = 7;
            this.buttonSelectOutbox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSelectOutbox.UseVisualStyleBackColor = true;
            this.buttonSelectOutbox.Click += new System.EventHandler(this.buttonSelectOutbox_Click);
            // 
            // labelArchiveToOut
            // 
            this.labelArchiveToOut.AutoSize = true;
            this.labelArchiveToOut.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelArchiveToOut.Location = new System.Drawing.Point(40, 44);
            this.labelArchiveToOut.Name = "labelArchiveToOut";
            this.labelArchiveToOut.Size = new System.Drawing.Size(65, 13);
            this.labelArchiveToOut.TabIndex = 5;
            this.labelArchiveToOut.Text = "Outbound:";
            // 
            // labelArchiveToIn
            // 
            this.labelArchiveToIn.AutoSize = true;
            this.labelArchiveToIn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelArchiveToIn.Location = new System.Drawing.Point(40, 21);
            this.labelArchiveToIn.Name = "labelArchiveToIn";
            this.labelArchiveToIn.Size = new System.Drawing.Size(57, 13);
            this.labelArchiveToIn.TabIndex = 4;
            this.labelArchiveToIn.Text = "Inbound:";
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(13, 44);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(24, 28);
            this.pictureBox7.TabIndex = 4;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(13, 19);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(24, 28);
            this.pictureBox6.TabIndex = 3;
            this.pictureBox6.TabStop = false;
            // 
            // panelLimitArchive
            // 
            this.panelLimitArchive.Controls.Add(this.tableLayoutPanel13);
            this.panelLimitArchive.Location = new System.Drawing.Point(3, 211);
            this.panelLimitArchive.Name = "panelLimitArchive";
            this.panelLimitArchive.Size = new System.Drawing.Size(382, 72);
            this.panelLimitArchive.TabIndex = 4;
            this.panelLimitArchive.TabStop = false;
            this.panelLimitArchive.Text = "Limit auto archiving to this specified folder (requires restart)";
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.ColumnCount = 4;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 266F));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel13.Controls.Add(this.pictureBox4, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.buttonClearFolder, 3, 0);
            this.tableLayoutPanel13.Controls.Add(this.textBoxArchiveFolderName, 1, 0);
            this.tableLayoutPanel13.Controls.Add(this.buttonSelectFolder, 2, 0);
            this.tableLayoutPanel13.Location = new System.Drawing.Point(13, 28);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.RowCount = 1;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.Size = new System.Drawing.Size(363, 27);
            this.tableLayoutPanel13.TabIndex = 10;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(3, 3);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(17, 20);
            this.pictureBox4.TabIndex = 4;
            this.pictureBox4.TabStop = false;
            // 
            // buttonClearFolder
            // 
            this.buttonClearFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClearFolder.ImageKey = "cancel.png";
            this.buttonClearFolder.ImageList = this.imageList1;
            this.buttonClearFolder.Location = new System.Drawing.Point(336, 3);
            this.buttonClearFolder.Name = "buttonClearFolder";
            this.buttonClearFolder.Size = new System.Drawing.Size(24, 21);
            this.buttonClearFolder.TabIndex = 9;
            this.buttonClearFolder.UseVisualStyleBackColor = true;
            this.buttonClearFolder.Click += new System.EventHandler(this.buttonClearFolder_Click);
            // 
            // textBoxArchiveFolderName
            // 
            this.textBoxArchiveFolderName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxArchiveFolderName.Enabled = false;
            this.textBoxArchiveFolderName.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.textBoxArchiveFolderName.Location = new System.Drawing.Point(30, 3);
            this.textBoxArchiveFolderName.Name = "textBoxArchiveFolderName";
            this.textBoxArchiveFolderName.ReadOnly = true;
            this.textBoxArchiveFolderName.Size = new System.Drawing.Size(260, 21);
            this.textBoxArchiveFolderName.TabIndex = 7;
            // 
            // buttonSelectFolder
            // 
            this.buttonSelectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectFolder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonSelectFolder.ImageKey = "folder_explore.png";
            this.buttonSelectFolder.ImageList = this.imageList1;
            this.buttonSelectFolder.Location = new System.Drawing.Point(303, 3);
            this.buttonSelectFolder.Name = "buttonSelectFolder";
            this.buttonSelectFolder.Size = new System.Drawing.Size(27, 21);
            this.buttonSelectFolder.TabIndex = 8;
            this.buttonSelectFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSelectFolder.UseVisualStyleBackColor = true;
            this.buttonSelectFolder.Click += new System.EventHandler(this.buttonSelectFolder_Click);
            // 
            // panelAutoMisc
            // 
            this.panelAutoMisc.Controls.Add(this.checkBoxRelateToAccount);
            this.panelAutoMisc.Controls.Add(this.buttonManageAddresses);
            this.panelAutoMisc.Controls.Add(this.checkBoxDispArchiveStatus);
            this.panelAutoMisc.Controls.Add(this.labelArchiveControl);
            this.panelAutoMisc.Location = new System.Drawing.Point(3, 289);
            this.panelAutoMisc.Name = "panelAutoMisc";
            this.panelAutoMisc.Size = new System.Drawing.Size(382, 126);
            this.panelAutoMisc.TabIndex = 11;
            this.panelAutoMisc.TabStop = false;
            this.panelAutoMisc.Text = "Misc";
            // 
            // checkBoxRelateToAccount
            // 
            this.checkBoxRelateToAccount.AutoSize = true;
            this.checkBoxRelateToAccount.Location = new System.Drawing.Point(13, 51);
            this.checkBoxRelateToAccount.Name = "checkBoxRelateToAccount";
            this.checkBoxRelateToAccount.Size = new System.Drawing.Size(299, 17);
            this.checkBoxRelateToAccount.TabIndex = 11;
            this.checkBoxRelateToAccount.Text = "Relate the archived email to the contacts parent account";
            this.checkBoxRelateToAccount.UseVisualStyleBackColor = true;
            // 
            // buttonManageAddresses
            // 
            this.buttonManageAddresses.AutoSize = true;
            this.buttonManageAddresses.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonManageAddresses.ImageKey = "stop.png";
            this.buttonManageAddresses.ImageList = this.imageList1;
            this.buttonManageAddresses.Location = new System.Drawing.Point(179, 86);
            this.buttonManageAddresses.Name = "buttonManageAddresses";
            this.buttonManageAddresses.Size = new System.Drawing.Size(165, 23);
            this.buttonManageAddresses.TabIndex = 10;
            this.buttonManageAddresses.Text = "Manage Ignored Addresses";
            this.buttonManageAddresses.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonManageAddresses.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonManageAddresses.UseVisualStyleBackColor = true;
            this.buttonManageAddresses.Click += new System.EventHandler(this.buttonManageAddresses_Click);
            // 
            // checkBoxDispArchiveStatus
            // 
            this.checkBoxDispArchiveStatus.Location = new System.Drawing.Point(13, 11);
            this.checkBoxDispArchiveStatus.Name = "checkBoxDispArchiveStatus";
            this.checkBoxDispArchiveStatus.Size = new System.Drawing.Size(350, 43);
            this.checkBoxDispArchiveStatus.TabIndex = 4;
            this.checkBoxDispArchiveStatus.Text = "Display archive status window (instead of system tray icon)";
            this.checkBoxDispArchiveStatus.UseVisualStyleBackColor = true;
            // 
            // labelArchiveControl
            // 
            this.labelArchiveControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.labelArchiveControl.Location = new System.Drawing.Point(10, 86);
            this.labelArchiveControl.Name = "labelArchiveControl";
            this.labelArchiveControl.Size = new System.Drawing.Size(163, 28);
            this.labelArchiveControl.TabIndex = 7;
            this.labelArchiveControl.Text = "Further control what gets archived:";
            // 
            // tabPageSync
            // 
            this.tabPageSync.Controls.Add(this.panelSyncAuto);
            this.tabPageSync.Controls.Add(this.panelSyncMisc);
            this.tabPageSync.Controls.Add(this.panelSyncAppointments);
            this.tabPageSync.Controls.Add(this.panelSyncTasks);
            this.tabPageSync.Controls.Add(this.labelSyncHint);
            this.tabPageSync.Controls.Add(this.panelSyncContacts);
            this.tabPageSync.ImageIndex = 1;
            this.tabPageSync.Location = new System.Drawing.Point(4, 42);
            this.tabPageSync.Name = "tabPageSync";
            this.tabPageSync.Size = new System.Drawing.Size(400, 430);
            this.tabPageSync.TabIndex = 6;
            this.tabPageSync.Text = "Sync";
            this.tabPageSync.UseVisualStyleBackColor = true;
            // 
            // panelSyncAuto
            // 
            this.panelSyncAuto.Controls.Add(this.checkBoxShowAutoSyncStatus);
            this.panelSyncAuto.Controls.Add(this.tableLayoutPanel5);
            this.panelSyncAuto.Controls.Add(this.labelMins);
            this.panelSyncAuto.Controls.Add(this.labelEvery);
            this.panelSyncAuto.Controls.Add(this.comboBoxSyncInterval);
            this.panelSyncAuto.Location = new System.Drawing.Point(8, 343);
            this.panelSyncAuto.Name = "panelSyncAuto";
            this.panelSyncAuto.Size = new System.Drawing.Size(383, 82);
            this.panelSyncAuto.TabIndex = 10;
            this.panelSyncAuto.TabStop = false;
            this.panelSyncAuto.Text = "Automatic Sync";
            this.panelSyncAuto.Enter += new System.EventHandler(this.groupBox20_Enter);
            // 
            // checkBoxShowAutoSyncStatus
            // 
            this.checkBoxShowAutoSyncStatus.AutoSize = true;
            this.checkBoxShowAutoSyncStatus.Location = new System.Drawing.Point(181, 55);
            this.checkBoxShowAutoSyncStatus.Name = "checkBoxShowAutoSyncStatus";
            this.checkBoxShowAutoSyncStatus.Size = new System.Drawing.Size(124, 17);
            this.checkBoxShowAutoSyncStatus.TabIndex = 12;
            this.checkBoxShowAutoSyncStatus.Text = "Show status window";
            this.checkBoxShowAutoSyncStatus.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 4;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.Controls.Add(this.checkBoxAutoSyncContacts, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.checkBoxAutoSyncCalls, 3, 0);
            this.tableLayoutPanel5.Controls.Add(this.checkBoxAutoSyncTasks, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.checkBoxAutoSyncAppointments, 2, 0);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(9, 17);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(369, 30);
            this.tableLayoutPanel5.TabIndex = 11;
            // 
            // checkBoxAutoSyncContacts
            // 
            this.checkBoxAutoSyncContacts.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxAutoSyncContacts.AutoSize = true;
            this.checkBoxAutoSyncContacts.Location = new System.Drawing.Point(3, 6);
            this.checkBoxAutoSyncContacts.Name = "checkBoxAutoSyncContacts";
            this.checkBoxAutoSyncContacts.Size = new System.Drawing.Size(69, 17);
            this.checkBoxAutoSyncContacts.TabIndex = 4;
            this.checkBoxAutoSyncContacts.Text = "Contacts";
            this.checkBoxAutoSyncContacts.UseVisualStyleBackColor = true;
            this.checkBoxAutoSyncContacts.CheckedChanged += new System.EventHandler(this.checkBoxAutoSyncContacts_CheckedChanged);
            // 
            // checkBoxAutoSyncCalls
            // 
            this.checkBoxAutoSyncCalls.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxAutoSyncCalls.AutoSize = true;
            this.checkBoxAutoSyncCalls.Location = new System.Drawing.Point(235, 6);
            this.checkBoxAutoSyncCalls.Name = "checkBoxAutoSyncCalls";
            this.checkBoxAutoSyncCalls.Size = new System.Drawing.Size(48, 17);
            this.checkBoxAutoSyncCalls.TabIndex = 10;
            this.checkBoxAutoSyncCalls.Text = "Calls";
            this.checkBoxAutoSyncCalls.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoSyncTasks
            // 
            this.checkBoxAutoSyncTasks.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxAutoSyncTasks.AutoSize = true;
            this.checkBoxAutoSyncTasks.Location = new System.Drawing.Point(78, 6);
            this.checkBoxAutoSyncTasks.Name = "checkBoxAutoSyncTasks";
            this.checkBoxAutoSyncTasks.Size = new System.Drawing.Size(53, 17);
            this.checkBoxAutoSyncTasks.TabIndex = 5;
            this.checkBoxAutoSyncTasks.Text = "Tasks";
            this.checkBoxAutoSyncTasks.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoSyncAppointments
            // 
            this.checkBoxAutoSyncAppointments.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxAutoSyncAppointments.AutoSize = true;
            this.checkBoxAutoSyncAppointments.Location = new System.Drawing.Point(137, 6);
            this.checkBoxAutoSyncAppointments.Name = "checkBoxAutoSyncAppointments";
            this.checkBoxAutoSyncAppointments.Size = new System.Drawing.Size(92, 17);
            this.checkBoxAutoSyncAppointments.TabIndex = 6;
            this.checkBoxAutoSyncAppointments.Text = "Appointments";
            this.checkBoxAutoSyncAppointments.UseVisualStyleBackColor = true;
            // 
            // labelMins
            // 
            this.labelMins.AutoSize = true;
            this.labelMins.Location = new System.Drawing.Point(112, 56);
            this.labelMins.Name = "labelMins";
            this.labelMins.Size = new System.Drawing.Size(44, 13);
            this.labelMins.TabIndex = 9;
            this.labelMins.Text = "Minutes";
            // 
            // labelEvery
            // 
            this.labelEvery.AutoSize = true;
            this.labelEvery.Location = new System.Drawing.Point(11, 56);
            this.labelEvery.Name = "labelEvery";
            this.labelEvery.Size = new System.Drawing.Size(39, 13);
            this.labelEvery.TabIndex = 8;
            this.labelEvery.Text = "Every:";
            // 
            // comboBoxSyncInterval
            // 
            this.comboBoxSyncInterval.FormattingEnabled = true;
            this.comboBoxSyncInterval.Items.AddRange(new object[] {
            "",
            "15",
            "30",
            "45",
            "60"});
            this.comboBoxSyncInterval.Location = new System.Drawing.Point(56, 53);
            this.comboBoxSyncInterval.Name = "comboBoxSyncInterval";
            this.comboBoxSyncInterval.Size = new System.Drawing.Size(50, 21);
            this.comboBoxSyncInterval.TabIndex = 7;
            // 
            // panelSyncMisc
            // 
            this.panelSyncMisc.AutoSize = true;
            this.panelSyncMisc.Controls.Add(this.checkBoxGetAssignedRecords);
            this.panelSyncMisc.Controls.Add(this.checkBoxGetAttendees);
            this.panelSyncMisc.Controls.Add(this.labelMaxSync);
            this.panelSyncMisc.Controls.Add(this.textBoxSyncMaxRecords);
            this.panelSyncMisc.Controls.Add(this.buttonResetSync);
            this.panelSyncMisc.Location = new System.Drawing.Point(8, 244);
            this.panelSyncMisc.Name = "panelSyncMisc";
            this.panelSyncMisc.Size = new System.Drawing.Size(383, 93);
            this.panelSyncMisc.TabIndex = 9;
            this.panelSyncMisc.TabStop = false;
            this.panelSyncMisc.Text = "Misc";
            // 
            // checkBoxGetAssignedRecords
            // 
            this.checkBoxGetAssignedRecords.Location = new System.Drawing.Point(14, 21);
            this.checkBoxGetAssignedRecords.Name = "checkBoxGetAssignedRecords";
            this.checkBoxGetAssignedRecords.Size = new System.Drawing.Size(233, 30);
            this.checkBoxGetAssignedRecords.TabIndex = 9;
            this.checkBoxGetAssignedRecords.Text = "Include items assigned to me in SugarCRM";
            this.checkBoxGetAssignedRecords.UseVisualStyleBackColor = true;
            // 
            // checkBoxGetAttendees
            // 
            this.checkBoxGetAttendees.AutoSize = true;
            this.checkBoxGetAttendees.Location = new System.Drawing.Point(14, 56);
            this.checkBoxGetAttendees.Name = "checkBoxGetAttendees";
            this.checkBoxGetAttendees.Size = new System.Drawing.Size(158, 17);
            this.checkBoxGetAttendees.TabIndex = 8;
            this.checkBoxGetAttendees.Text = "Get appointment attendees";
            this.checkBoxGetAttendees.UseVisualStyleBackColor = true;
            // 
            // labelMaxSync
            // 
            this.labelMaxSync.Location = new System.Drawing.Point(178, 57);
            this.labelMaxSync.Name = "labelMaxSync";
            this.labelMaxSync.Size = new System.Drawing.Size(132, 13);
            this.labelMaxSync.TabIndex = 2;
            this.labelMaxSync.Text = "Max Records To Sync:";
            // 
            // textBoxSyncMaxRecords
            // 
            this.textBoxSyncMaxRecords.Location = new System.Drawing.Point(316, 52);
            this.textBoxSyncMaxRecords.Name = "textBoxSyncMaxRecords";
            this.textBoxSyncMaxRecords.Size = new System.Drawing.Size(57, 21);
            this.textBoxSyncMaxRecords.TabIndex = 6;
            // 
            // buttonResetSync
            // 
            this.buttonResetSync.Location = new System.Drawing.Point(278, 19);
            this.buttonResetSync.Name = "buttonResetSync";
            this.buttonResetSync.Size = new System.Drawing.Size(96, 24);
            this.buttonResetSync.TabIndex = 7;
            this.buttonResetSync.Text = "Reset Sync Time";
            this.buttonResetSync.UseVisualStyleBackColor = true;
            this.buttonResetSync.Click += new System.EventHandler(this.button1_Click);
            // 
            // panelSyncAppointments
            // 
            this.panelSyncAppointments.Controls.Add(this.tableLayoutPanel11);
            this.panelSyncAppointments.Location = new System.Drawing.Point(8, 177);
            this.panelSyncAppointments.Name = "panelSyncAppointments";
            this.panelSyncAppointments.Size = new System.Drawing.Size(383, 57);
            this.panelSyncAppointments.TabIndex = 8;
            this.panelSyncAppointments.TabStop = false;
            this.panelSyncAppointments.Text = "Appointments";
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.ColumnCount = 3;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 244F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutPanel11.Controls.Add(this.textBoxAppointmentsFolder, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.buttonSelectAppointmentsFolder, 1, 0);
            this.tableLayoutPanel11.Controls.Add(this.buttonClearAppointmentsFolder, 2, 0);
            this.tableLayoutPanel11.Location = new System.Drawing.Point(7, 19);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 1;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(371, 30);
            this.tableLayoutPanel11.TabIndex = 6;
            // 
            // textBoxAppointmentsFolder
            // 
            this.textBoxAppointmentsFolder.Enabled = false;
            this.textBoxAppointmentsFolder.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.textBoxAppointmentsFolder.Location = new System.Drawing.Point(3, 3);
            this.textBoxAppointmentsFolder.Name = "textBoxAppointmentsFolder";
            this.textBoxAppointmentsFolder.ReadOnly = true;
            this.textBoxAppointmentsFolder.Size = new System.Drawing.Size(235, 21);
            this.textBoxAppointmentsFolder.TabIndex = 1;
            // 
            // buttonSelectAppointmentsFolder
            // 
            this.buttonSelectAppointmentsFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectAppointmentsFolder.AutoSize = true;
            this.buttonSelectAppointmentsFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSelectAppointmentsFolder.ImageKey = "folder_explore.png";
            this.buttonSelectAppointmentsFolder.ImageList = this.imageList1;
            this.buttonSelectAppointmentsFolder.Location = new System.Drawing.Point(263, 3);
            this.buttonSelectAppointmentsFolder.Name = "buttonSelectAppointmentsFolder";
            this.buttonSelectAppointmentsFolder.Size = new System.Drawing.Size(63, 23);
            this.buttonSelectAppointmentsFolder.TabIndex = 4;
            this.buttonSelectAppointmentsFolder.Text = "Select";
            this.buttonSelectAppointmentsFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSelectAppointmentsFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSelectAppointmentsFolder.UseVisualStyleBackColor = true;
            this.buttonSelectAppointmentsFolder.Click += new System.EventHandler(this.buttonSelectAppointmentsFolder_Click);
            // 
            // buttonClearAppointmentsFolder
            // 
            this.buttonClearAppointmentsFolder.ImageKey = "cancel.png";
            this.buttonClearAppointmentsFolder.ImageList = this.imageList1;
            this.buttonClearAppointmentsFolder.Location = new System.Drawing.Point(332, 3);
            this.buttonClearAppointmentsFolder.Name = "buttonClearAppointmentsFolder";
            this.buttonClearAppointmentsFolder.Size = new System.Drawing.Size(30, 24);
            this.buttonClearAppointmentsFolder.TabIndex = 5;
            this.buttonClearAppointmentsFolder.UseVisualStyleBackColor = true;
            this.buttonClearAppointmentsFolder.Click += new System.EventHandler(this.buttonClearAppointmentsFolder_Click);
            // 
            // panelSyncTasks
            // 
            this.panelSyncTasks.Controls.Add(this.tableLayoutPanel10);
            this.panelSyncTasks.Location = new System.Drawing.Point(8, 114);
            this.panelSyncTasks.Name = "panelSyncTasks";
            this.panelSyncTasks.Size = new System.Drawing.Size(383, 57);
            this.panelSyncTasks.TabIndex = 7;
            this.panelSyncTasks.TabStop = false;
            this.panelSyncTasks.Text = "Tasks";
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.ColumnCount = 3;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 244F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tableLayoutPanel10.Controls.Add(this.buttonClearTasksFolder, 2, 0);
            this.tableLayoutPanel10.Controls.Add(this.textBoxTasksFolder, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.buttonSelectTasksFolder, 1, 0);
            this.tableLayoutPanel10.Location = new System.Drawing.Point(7, 20);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 1;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(370, 30);
            this.tableLayoutPanel10.TabIndex = 4;
            // 
            // buttonClearTasksFolder
            // 
            this.buttonClearTasksFolder.ImageKey = "cancel.png";
            this.buttonClearTasksFolder.ImageList = this.imageList1;
            this.buttonClearTasksFolder.Location = new System.Drawing.Point(332, 3);
            this.buttonClearTasksFolder.Name = "buttonClearTasksFolder";
            this.buttonClearTasksFolder.Size = new System.Drawing.Size(30, 23);
            this.buttonClearTasksFolder.TabIndex = 3;
            this.buttonClearTasksFolder.UseVisualStyleBackColor = true;
            this.buttonClearTasksFolder.Click += new System.EventHandler(this.buttonClearTasksFolder_Click);
            // 
            // textBoxTasksFolder
            // 
            this.textBoxTasksFolder.Enabled = false;
            this.textBoxTasksFolder.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.textBoxTasksFolder.Location = new System.Drawing.Point(3, 3);
            this.textBoxTasksFolder.Name = "textBoxTasksFolder";
            this.textBoxTasksFolder.ReadOnly = true;
            this.textBoxTasksFolder.Size = new System.Drawing.Size(235, 21);
            this.textBoxTasksFolder.TabIndex = 1;
            // 
            // buttonSelectTasksFolder
            // 
            this.buttonSelectTasksFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectTasksFolder.AutoSize = true;
            this.buttonSelectTasksFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSelectTasksFolder.ImageKey = "folder_explore.png";
            this.buttonSelectTasksFolder.ImageList = this.imageList1;
            this.buttonSelectTasksFolder.Location = new System.Drawing.Point(263, 3);
            this.buttonSelectTasksFolder.Name = "buttonSelectTasksFolder";
            this.buttonSelectTasksFolder.Size = new System.Drawing.Size(63, 23);
            this.buttonSelectTasksFolder.TabIndex = 2;
            this.buttonSelectTasksFolder.Text = "Select";
            this.buttonSelectTasksFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSelectTasksFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSelectTasksFolder.UseVisualStyleBackColor = true;
            this.buttonSelectTasksFolder.Click += new System.EventHandler(this.buttonSelectTasksFolder_Click);
            // 
            // labelSyncHint
            // 
            this.labelSyncHint.Location = new System.Drawing.Point(14, 12);
            this.labelSyncHint.Name = "labelSyncHint";
            this.labelSyncHint.Size = new System.Drawing.Size(382, 42);
            this.labelSyncHint.TabIndex = 6;
            this.labelSyncHint.Text = "Select the folders the sync process should look in for Outlook items. If no folder" +
    " is specified the default folder will be used.";
            // 
            // panelSyncContacts
            // 
            this.panelSyncContacts.Controls.Add(this.tableLayoutPanel9);
            this.panelSyncContacts.Location = new System.Drawing.Point(8, 51);
            this.panelSyncContacts.Name = "panelSyncContacts";
            this.panelSyncContacts.Size = new System.Drawing.Size(383, 57);
            this.panelSyncContacts.TabIndex = 5;
            this.panelSyncContacts.TabStop = false;
            this.panelSyncContacts.Text = "Contacts";
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 3;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 244F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutPanel9.Controls.Add(this.textBoxContactsFolder, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.buttonClearContactsFolder, 2, 0);
            this.tableLayoutPanel9.Controls.Add(this.buttonSelectContactsFolder, 1, 0);
            this.tableLayoutPanel9.Location = new System.Drawing.Point(7, 19);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(371, 29);
            this.tableLayoutPanel9.TabIndex = 2;
            // 
            // textBoxContactsFolder
            // 
            this.textBoxContactsFolder.Enabled = false;
            this.textBoxContactsFolder.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.textBoxContactsFolder.Location = new System.Drawing.Point(3, 3);
            this.textBoxContactsFolder.Name = "textBoxContactsFolder";
            this.textBoxContactsFolder.ReadOnly = true;
            this.textBoxContactsFolder.Size = new System.Drawing.Size(235, 21);
            this.textBoxContactsFolder.TabIndex = 1;
            // 
            // buttonClearContactsFolder
            // 
            this.buttonClearContactsFolder.ImageKey = "cancel.png";
            this.buttonClearContactsFolder.ImageList = this.imageList1;
            this.buttonClearContactsFolder.Location = new System.Drawing.Point(332, 3);
            this.buttonClearContactsFolder.Name = "buttonClearContactsFolder";
            this.buttonClearContactsFolder.Size = new System.Drawing.Size(30, 23);
            this.buttonClearContactsFolder.TabIndex = 1;
            this.buttonClearContactsFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClearContactsFolder.UseVisualStyleBackColor = true;
            this.buttonClearContactsFolder.Click += new System.EventHandler(this.buttonClearContactsFolder_Click);
            // 
            // buttonSelectContactsFolder
            // 
            this.buttonSelectContactsFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectContactsFolder.AutoSize = true;
            this.buttonSelectContactsFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSelectContactsFolder.ImageKey = "folder_explore.png";
            this.buttonSelectContactsFolder.ImageList = this.imageList1;
            this.buttonSelectContactsFolder.Location = new System.Drawing.Point(263, 3);
            this.buttonSelectContactsFolder.Name = "buttonSelectContactsFolder";
            this.buttonSelectContactsFolder.Size = new System.Drawing.Size(63, 23);
            this.buttonSelectContactsFolder.TabIndex = 0;
            this.buttonSelectContactsFolder.Text = "Select";
            this.buttonSelectContactsFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSelectContactsFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSelectContactsFolder.UseVisualStyleBackColor = true;
            this.buttonSelectContactsFolder.Click += new System.EventHandler(this.buttonSelectContactsFolder_Click);
            // 
            // tabPageLogging
            // 
            this.tabPageLogging.Controls.Add(this.panelCEIP);
            this.tabPageLogging.Controls.Add(this.panelLogfileLocation);
            this.tabPageLogging.ImageIndex = 4;
            this.tabPageLogging.Location = new System.Drawing.Point(4, 42);
            this.tabPageLogging.Name = "tabPageLogging";
            this.tabPageLogging.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLogging.Size = new System.Drawing.Size(400, 430);
            this.tabPageLogging.TabIndex = 2;
            this.tabPageLogging.Text = "Logging";
            this.tabPageLogging.UseVisualStyleBackColor = true;
            this.tabPageLogging.Click += new System.EventHandler(this.tabPageLogging_Click);
            // 
            // panelCEIP
            // 
            this.panelCEIP.Controls.Add(this.label2);
            this.panelCEIP.Controls.Add(this.checkBoxParticipateCEIP);
            this.panelCEIP.Controls.Add(this.label1);
            this.panelCEIP.Location = new System.Drawing.Point(6, 129);
            this.panelCEIP.Name = "panelCEIP";
            this.panelCEIP.Size = new System.Drawing.Size(385, 160);
            this.panelCEIP.TabIndex = 1;
            this.panelCEIP.TabStop = false;
            this.panelCEIP.Text = "Customer Experience Improvment Program";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label2.Location = new System.Drawing.Point(13, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(287, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Help us improve the next version of our software";
            // 
            // checkBoxParticipateCEIP
            // 
            this.checkBoxParticipateCEIP.AutoSize = true;
            this.checkBoxParticipateCEIP.Location = new System.Drawing.Point(16, 129);
            this.checkBoxParticipateCEIP.Name = "checkBoxParticipateCEIP";
            this.checkBoxParticipateCEIP.Size = new System.Drawing.Size(180, 17);
            this.checkBoxParticipateCEIP.TabIndex = 1;
            this.checkBoxParticipateCEIP.Text = "I want to participate in the CEIP";
            this.checkBoxParticipateCEIP.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(15, 58);
            this.label1.MaximumSize = new System.Drawing.Size(350, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(346, 52);
            this.label1.TabIndex = 0;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // panelLogfileLocation
            // 
            this.panelLogfileLocation.Controls.Add(this.checkBoxDebugMode);
            this.panelLogfileLocation.Controls.Add(this.checkBoxEnableLogging);
            this.panelLogfileLocation.Controls.Add(this.buttonViewLog);
            this.panelLogfileLocation.Controls.Add(this.textBoxLogLocation);
            this.panelLogfileLocation.Location = new System.Drawing.Point(6, 6);
            this.panelLogfileLocation.Name = "panelLogfileLocation";
            this.panelLogfileLocation.Size = new System.Drawing.Size(385, 117);
            this.panelLogfileLocation.TabIndex = 0;
            this.panelLogfileLocation.TabStop = false;
            this.panelLogfileLocation.Text = "Log file location";
            // 
            // checkBoxDebugMode
            // 
            this.checkBoxDebugMode.AutoSize = true;
            this.checkBoxDebugMode.Location = new System.Drawing.Point(16, 90);
            this.checkBoxDebugMode.Name = "checkBoxDebugMode";
            this.checkBoxDebugMode.Size = new System.Drawing.Size(120, 17);
            this.checkBoxDebugMode.TabIndex = 3;
            this.checkBoxDebugMode.Text = "Enable debug mode";
            this.checkBoxDebugMode.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableLogging
            // 
            this.checkBoxEnableLogging.AutoSize = true;
            this.checkBoxEnableLogging.Location = new System.Drawing.Point(16, 67);
            this.checkBoxEnableLogging.Name = "checkBoxEnableLogging";
            this.checkBoxEnableLogging.Size = new System.Drawing.Size(95, 17);
            this.checkBoxEnableLogging.TabIndex = 2;
            this.checkBoxEnableLogging.Text = "Enable logging";
            this.checkBoxEnableLogging.UseVisualStyleBackColor = true;
            // 
            // buttonViewLog
            // 
            this.buttonViewLog.AutoSize = true;
            this.buttonViewLog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonViewLog.Image = ((System.Drawing.Image)(resources.GetObject("buttonViewLog.Image")));
            this.buttonViewLog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonViewLog.Location = new System.Drawing.Point(182, 67);
            this.buttonViewLog.Name = "buttonViewLog";
            this.buttonViewLog.Size = new System.Drawing.Size(94, 23);
            this.buttonViewLog.TabIndex = 1;
            this.buttonViewLog.Text = "View Log File";
            this.buttonViewLog.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonViewLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonViewLog.UseVisualStyleBackColor = true;
            this.buttonViewLog.Click += new System.EventHandler(this.buttonViewLog_Click);
            // 
            // textBoxLogLocation
            // 
            this.textBoxLogLocation.Location = new System.Drawing.Point(16, 30);
            this.textBoxLogLocation.Name = "textBoxLogLocation";
            this.textBoxLogLocation.ReadOnly = true;
            this.textBoxLogLocation.Size = new System.Drawing.Size(348, 21);
            this.textBoxLogLocation.TabIndex = 0;
            // 
            // tabPageLanguage
            // 
            this.tabPageLanguage.Controls.Add(this.panelLocation);
            this.tabPageLanguage.Controls.Add(this.panelLanguage);
            this.tabPageLanguage.ImageIndex = 5;
            this.tabPageLanguage.Location = new System.Drawing.Point(4, 42);
            this.tabPageLanguage.Name = "tabPageLanguage";
            this.tabPageLanguage.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLanguage.Size = new System.Drawing.Size(400, 430);
            this.tabPageLanguage.TabIndex = 7;
            this.tabPageLanguage.Text = "Language";
            this.tabPageLanguage.UseVisualStyleBackColor = true;
            // 
            // panelLocation
            // 
            this.panelLocation.Controls.Add(this.pictureBox5);
            this.panelLocation.Controls.Add(this.textBoxLangLocation);
            this.panelLocation.Controls.Add(this.buttonChoseFolder);
            this.panelLocation.Location = new System.Drawing.Point(6, 6);
            this.panelLocation.Name = "panelLocation";
            this.panelLocation.Size = new System.Drawing.Size(385, 58);
            this.panelLocation.TabIndex = 1;
            this.panelLocation.TabStop = false;
            this.panelLocation.Text = "Location";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(11, 22);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(17, 20);
            this.pictureBox5.TabIndex = 4;
            this.pictureBox5.TabStop = false;
            // 
            // textBoxLangLocation
            // 
            this.textBoxLangLocation.Enabled = false;
            this.textBoxLangLocation.Font = new System.Drawing.Font("Tahoma", 6.75F);
            this.textBoxLangLocation.Location = new System.Drawing.Point(37, 22);
            this.textBoxLangLocation.Name = "textBoxLangLocation";
            this.textBoxLangLocation.Size = new System.Drawing.Size(256, 18);
            this.textBoxLangLocation.TabIndex = 2;
            this.textBoxLangLocation.Text = "LANG_PATH";
            // 
            // buttonChoseFolder
            // 
            this.buttonChoseFolder.Location = new System.Drawing.Point(299, 20);
            this.buttonChoseFolder.Name = "buttonChoseFolder";
            this.buttonChoseFolder.Size = new System.Drawing.Size(75, 23);
            this.buttonChoseFolder.TabIndex = 1;
            this.buttonChoseFolder.Text = "Change";
            this.buttonChoseFolder.UseVisualStyleBackColor = true;
            this.buttonChoseFolder.Click += new System.EventHandler(this.buttonChoseFolder_Click);
            // 
            // panelLanguage
            // 
            this.panelLanguage.Controls.Add(this.labelSelectLang);
            this.panelLanguage.Controls.Add(this.comboBoxLangPicker);
            this.panelLanguage.Location = new System.Drawing.Point(6, 70);
            this.panelLanguage.Name = "panelLanguage";
            this.panelLanguage.Size = new System.Drawing.Size(385, 53);
            this.panelLanguage.TabIndex = 0;
            this.panelLanguage.TabStop = false;
            this.panelLanguage.Text = "Language";
            // 
            // labelSelectLang
            // 
            this.labelSelectLang.AutoSize = true;
            this.labelSelectLang.Location = new System.Drawing.Point(6, 23);
            this.labelSelectLang.Name = "labelSelectLang";
            this.labelSelectLang.Size = new System.Drawing.Size(87, 13);
            this.labelSelectLang.TabIndex = 1;
            this.labelSelectLang.Text = "Select language:";
            // 
            // comboBoxLangPicker
            // 
            this.comboBoxLangPicker.FormattingEnabled = true;
            this.comboBoxLangPicker.Location = new System.Drawing.Point(247, 20);
            this.comboBoxLangPicker.Name = "comboBoxLangPicker";
            this.comboBoxLangPicker.Size = new System.Drawing.Size(121, 21);
            this.comboBoxLangPicker.TabIndex = 2;
            // 
            // tabPageUpdate
            // 
            this.tabPageUpdate.Controls.Add(this.panelUpdates);
            this.tabPageUpdate.Controls.Add(this.panelStartup);
            this.tabPageUpdate.ImageKey = "application_get.png";
            this.tabPageUpdate.Location = new System.Drawing.Point(4, 42);
            this.tabPageUpdate.Name = "tabPageUpdate";
            this.tabPageUpdate.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUpdate.Size = new System.Drawing.Size(400, 430);
            this.tabPageUpdate.TabIndex = 8;
            this.tabPageUpdate.Text = "Updates";
            this.tabPageUpdate.UseVisualStyleBackColor = true;
            // 
            // panelUpdates
            // 
            this.panelUpdates.Controls.Add(this.progressBarDownload);
            this.panelUpdates.Controls.Add(this.label19);
            this.panelUpdates.Controls.Add(this.label18);
            this.panelUpdates.Controls.Add(this.buttonDownloadUpdate);
            this.panelUpdates.Controls.Add(this.labelYourVersion);
            this.panelUpdates.Controls.Add(this.labelLatestVersion);
            this.panelUpdates.Location = new System.Drawing.Point(7, 64);
            this.panelUpdates.Name = "panelUpdates";
            this.panelUpdates.Size = new System.Drawing.Size(384, 106);
            this.panelUpdates.TabIndex = 1;
            this.panelUpdates.TabStop = false;
            this.panelUpdates.Text = "Updates";
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Location = new System.Drawing.Point(20, 73);
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(220, 23);
            this.progressBarDownload.TabIndex = 5;
            this.progressBarDownload.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(17, 51);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(71, 13);
            this.label19.TabIndex = 4;
            this.label19.Text = "Your Version:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(17, 28);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(79, 13);
            this.label18.TabIndex = 3;
            this.label18.Text = "Latest Version:";
            // 
            // buttonDownloadUpdate
            // 
            this.buttonDownloadUpdate.Image = ((System.Drawing.Image)(resources.GetObject("buttonDownloadUpdate.Image")));
            this.buttonDownloadUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDownloadUpdate.Location = new System.Drawing.Point(246, 73);
            this.buttonDownloadUpdate.Name = "buttonDownloadUpdate";
            this.buttonDownloadUpdate.Size = new System.Drawing.Size(123, 23);
            this.buttonDownloadUpdate.TabIndex = 2;
            this.buttonDownloadUpdate.Text = "Download Update";
            this.buttonDownloadUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDownloadUpdate.UseVisualStyleBackColor = true;
            this.buttonDownloadUpdate.Visible = false;
            this.buttonDownloadUpdate.Click += new System.EventHandler(this.buttonDownloadUpdate_Click);
            // 
            // labelYourVersion
            // 
            this.labelYourVersion.AutoSize = true;
            this.labelYourVersion.Location = new System.Drawing.Point(115, 51);
            this.labelYourVersion.Name = "labelYourVersion";
            this.labelYourVersion.Size = new System.Drawing.Size(85, 13);
            this.labelYourVersion.TabIndex = 1;
            this.labelYourVersion.Text = "YOUR_VERSION";
            // 
            // labelLatestVersion
            // 
            this.labelLatestVersion.AutoSize = true;
            this.labelLatestVersion.Location = new System.Drawing.Point(115, 28);
            this.labelLatestVersion.Name = "labelLatestVersion";
            this.labelLatestVersion.Size = new System.Drawing.Size(93, 13);
            this.labelLatestVersion.TabIndex = 0;
            this.labelLatestVersion.Text = "LATEST_VERSION";
            // 
            // panelStartup
            // 
            this.panelStartup.Controls.Add(this.checkBoxCheckOnStartUp);
            this.panelStartup.Location = new System.Drawing.Point(7, 7);
            this.panelStartup.Name = "panelStartup";
            this.panelStartup.Size = new System.Drawing.Size(384, 50);
            this.panelStartup.TabIndex = 0;
            this.panelStartup.TabStop = false;
            this.panelStartup.Text = "Startup";
            // 
            // checkBoxCheckOnStartUp
            // 
            this.checkBoxCheckOnStartUp.AutoSize = true;
            this.checkBoxCheckOnStartUp.Location = new System.Drawing.Point(17, 21);
            this.checkBoxCheckOnStartUp.Name = "checkBoxCheckOnStartUp";
            this.checkBoxCheckOnStartUp.Size = new System.Drawing.Size(167, 17);
            this.checkBoxCheckOnStartUp.TabIndex = 0;
            this.checkBoxCheckOnStartUp.Text = "Check for updates on startup";
            this.checkBoxCheckOnStartUp.UseVisualStyleBackColor = true;
            // 
            // buttonRestore
            // 
            this.buttonRestore.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonRestore.AutoSize = true;
            this.buttonRestore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRestore.ImageKey = "cog.png";
            this.buttonRestore.ImageList = this.imageList1;
            this.buttonRestore.Location = new System.Drawing.Point(6, 484);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(116, 27);
            this.buttonRestore.TabIndex = 6;
            this.buttonRestore.Text = " Restore Settings";
            this.buttonRestore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonRestore.UseVisualStyleBackColor = true;
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelValid,
            this.toolStripStatusLabelVersion,
            this.toolStripStatusLabelExpiry});
            this.statusStrip.Location = new System.Drawing.Point(0, 519);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(414, 25);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 14;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabelValid
            // 
            this.toolStripStatusLabelValid.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabelValid.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripStatusLabelValid.Image = ((System.Drawing.Image)(resources.GetObject("toolStripStatusLabelValid.Image")));
            this.toolStripStatusLabelValid.Margin = new System.Windows.Forms.Padding(5, 3, 3, 2);
            this.toolStripStatusLabelValid.Name = "toolStripStatusLabelValid";
            this.toolStripStatusLabelValid.Padding = new System.Windows.Forms.Padding(2);
            this.toolStripStatusLabelValid.Size = new System.Drawing.Size(56, 20);
            this.toolStripStatusLabelValid.Text = "VALID";
            // 
            // toolStripStatusLabelVersion
            // 
            this.toolStripStatusLabelVersion.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabelVersion.Image = ((System.Drawing.Image)(resources.GetObject("toolStripStatusLabelVersion.Image")));
            this.toolStripStatusLabelVersion.Margin = new System.Windows.Forms.Padding(5, 3, 3, 2);
            this.toolStripStatusLabelVersion.Name = "toolStripStatusLabelVersion";
            this.toolStripStatusLabelVersion.Padding = new System.Windows.Forms.Padding(2);
            this.toolStripStatusLabelVersion.Size = new System.Drawing.Size(71, 20);
            this.toolStripStatusLabelVersion.Text = "VERSION";
            // 
            // toolStripStatusLabelExpiry
            // 
            this.toolStripStatusLabelExpiry.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabelExpiry.Image = ((System.Drawing.Image)(resources.GetObject("toolStripStatusLabelExpiry.Image")));
            this.toolStripStatusLabelExpiry.Margin = new System.Windows.Forms.Padding(5, 3, 0, 2);
            this.toolStripStatusLabelExpiry.Name = "toolStripStatusLabelExpiry";
            this.toolStripStatusLabelExpiry.Padding = new System.Windows.Forms.Padding(2);
            this.toolStripStatusLabelExpiry.Size = new System.Drawing.Size(62, 20);
            this.toolStripStatusLabelExpiry.Text = "EXPIRY";
            // 
            // checkBoxPopulateLookups
            // 
            this.checkBoxPopulateLookups.AutoSize = true;
            this.checkBoxPopulateLookups.Location = new System.Drawing.Point(14, 22);
            this.checkBoxPopulateLookups.Name = "checkBoxPopulateLookups";
            this.checkBoxPopulateLookups.Size = new System.Drawing.Size(138, 17);
            this.checkBoxPopulateLookups.TabIndex = 14;
            this.checkBoxPopulateLookups.Text = "Populate context menu ";
            this.checkBoxPopulateLookups.UseVisualStyleBackColor = true;
            // 
            // button_save
            // 
            this.button_save.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.button_save.AutoSize = true;
            this.button_save.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.button_save.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.button_save.ImageKey = "accept.png";
            this.button_save.ImageList = this.imageList1;
            this.button_save.Location = new System.Drawing.Point(98, 3);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(57, 23);
            this.button_save.TabIndex = 6;
            this.button_save.Text = "Save";
            this.button_save.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_save.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_save.UseVisualStyleBackColor = true;
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flowLayoutPanel1.Controls.Add(this.button_cancel);
            this.flowLayoutPanel1.Controls.Add(this.button_save);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(176, 480);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(230, 31);
            this.flowLayoutPanel1.TabIndex = 18;
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.button_save;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(414, 544);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sybenex SugarCRM Settings";
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panelLicence.ResumeLayout(false);
            this.tableLayoutPanelProductButtons.ResumeLayout(false);
            this.tableLayoutPanelProductButtons.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panelConnection.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelFieldCache.ResumeLayout(false);
            this.panelFieldCache.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tabPageArchive.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.panelArchivePrefs.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.panelArchiveMisc.ResumeLayout(false);
            this.panelArchiveMisc.PerformLayout();
            this.tabPageAdvanced.ResumeLayout(false);
            this.panelBasicAuth.ResumeLayout(false);
            this.tableLayoutPanel16.ResumeLayout(false);
            this.tableLayoutPanel16.PerformLayout();
            this.panelProxyMisc.ResumeLayout(false);
            this.panelProxyMisc.PerformLayout();
            this.panelLDAP.ResumeLayout(false);
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            this.panelProxySettings.ResumeLayout(false);
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            this.tabPageAutomation.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.panelCases.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            this.panelArchiveTo.ResumeLayout(false);
            this.panelArchiveTo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.panelLimitArchive.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.panelAutoMisc.ResumeLayout(false);
            this.panelAutoMisc.PerformLayout();
            this.tabPageSync.ResumeLayout(false);
            this.tabPageSync.PerformLayout();
            this.panelSyncAuto.ResumeLayout(false);
            this.panelSyncAuto.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.panelSyncMisc.ResumeLayout(false);
            this.panelSyncMisc.PerformLayout();
            this.panelSyncAppointments.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.panelSyncTasks.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.panelSyncContacts.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.tabPageLogging.ResumeLayout(false);
            this.panelCEIP.ResumeLayout(false);
            this.panelCEIP.PerformLayout();
            this.panelLogfileLocation.ResumeLayout(false);
            this.panelLogfileLocation.PerformLayout();
            this.tabPageLanguage.ResumeLayout(false);
            this.panelLocation.ResumeLayout(false);
            this.panelLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.panelLanguage.ResumeLayout(false);
            this.panelLanguage.PerformLayout();
            this.tabPageUpdate.ResumeLayout(false);
            this.panelUpdates.ResumeLayout(false);
            this.panelUpdates.PerformLayout();
            this.panelStartup.ResumeLayout(false);
            this.panelStartup.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
