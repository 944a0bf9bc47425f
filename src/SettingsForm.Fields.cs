/*
 * Declares the fields shared by every part of the SettingsForm partial class: the form's controls
 * (eight tab pages with their group boxes, inputs and layout panels), references to the Outlook
 * Application and its NameSpace, a components container and an UpdateManager. Most controls are
 * private, but the tab control, the update controls, the license key box and the username box are
 * public, so other classes can read or change them directly. Dispose releases the components
 * container only on the explicit disposal path, then always hands off to Form's own disposal.
 */
using System.Windows.Forms;
using System.Net.Security;
using System.Net.Cache;
using Microsoft.Win32;
using System.Xml.Serialization;
using log4net;
using System.Web.Script.Serialization;
using System.Net.NetworkInformation;
using Microsoft.Office.Interop.Outlook;

namespace OutlookAddIn
{
    /// <summary>
    /// Settings form for the addin.
    /// </summary>
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Public, so code outside the form can switch or inspect tabs through it; like every
        /// control here, it may only be touched on the thread that created the form.
        /// </summary>
        public TabControl tabControl1;
        private Button button_cancel;
        private TabPage tabPageGeneral;
        private GroupBox panelConnection;
        private Button button_test;
        private Label labelServer;
        private TextBox text_password;
        private Label labelPass;
        private TextBox text_host;
        private Label labelUser;
        private TabPage tabPageLogging;
        private GroupBox panelLogfileLocation;
        private TextBox textBoxLogLocation;
        private Button buttonViewLog;
        private CheckBox checkBoxEnableLogging;
        private TabPage tabPageAdvanced;
        private GroupBox panelProxySettings;
        private Label labelProxyServer;
        private Label labelProxyPass;
        private Label labelProxyUser;
        private TextBox textBoxProxyPort;
        private TextBox textBoxProxyServer;
        private TextBox textBoxProxyPassword;
        private TextBox textBoxProxyUser;
        private CheckBox checkBoxUseProxy;
        private Button buttonProxytest;
        private CheckBox checkBoxBypassLocal;
        private GroupBox panelLDAP;
        private Label labelLDAPKey;
        private TextBox textBoxLDAPkey;
        private CheckBox checkBoxEnableLDAP;
        private TabPage tabPageAutomation;
        private GroupBox panelCases;
        private TextBox textBoxCaseMacro;
        private CheckBox checkBoxAutomaticCaseArchive;
        private Label labelCaseArchiveHint;
        private GroupBox panelArchiveTo;
        private CheckBox checkBoxAutomaticArchiveContacts;
        private CheckBox checkBoxAutomaticArchiveLeads;
        private CheckBox checkBoxAutoArchiveLeadsOutbound;
        private CheckBox checkBoxAutoArchiveContactsOutbound;
        private GroupBox panelLimitArchive;
        private TextBox textBoxArchiveFolderName;
        private Button buttonClearFolder;
        private TabPage tabPageSync;
        private Button buttonResetSync;
        private Label labelSyncHint;
        private GroupBox panelSyncContacts;
        private Button buttonClearContactsFolder;
        private TextBox textBoxContactsFolder;
        private Button buttonSelectContactsFolder;
        private GroupBox panelSyncAppointments;
        private Button buttonClearAppointmentsFolder;
        private TextBox textBoxAppointmentsFolder;
        private Button buttonSelectAppointmentsFolder;
        private GroupBox panelSyncTasks;
        private Button buttonClearTasksFolder;
        private TextBox textBoxTasksFolder;
        private Button buttonSelectTasksFolder;
        private CheckBox checkBoxDebugMode;
        private GroupBox panelSyncMisc;
        private Label labelMaxSync;
        private TextBox textBoxSyncMaxRecords;
        private TabPage tabPageLanguage;
        private GroupBox panelLanguage;
        private Label labelSelectLang;
        private ComboBox comboBoxLangPicker;
        private GroupBox panelLocation;
        private FolderBrowserDialog folderBrowserDialog1;
        private Button buttonChoseFolder;
        private TextBox textBoxLangLocation;
        private GroupBox panelLicence;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabelValid;
        private ToolStripStatusLabel toolStripStatusLabelVersion;
        private ToolStripStatusLabel toolStripStatusLabelExpiry;
        private Label labelKey;
        private ImageList imageList1;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private TabPage tabPageUpdate;
        private GroupBox panelUpdates;
        private Label label19;
        private Label label18;
        private GroupBox panelStartup;
        private CheckBox checkBoxCheckOnStartUp;
        private PictureBox pictureBox6;
        private Label labelArchiveToOut;
        private Label labelArchiveToIn;
        /// <summary>
        /// This button and the three fields after it are public so that other classes can change
        /// the update button, both version labels and the download bar directly. Any such change
        /// from a background thread has to be marshalled to the UI thread, as WinForms requires.
        /// </summary>
        public Button buttonDownloadUpdate;
        public Label labelYourVersion;
        public Label labelLatestVersion;
        public ProgressBar progressBarDownload;
        private CheckBox checkBoxDispArchiveStatus;
        private Button buttonManageAddresses;
        private Label labelArchiveControl;
        private Button buttonRegisterLite;
        private Button buttonBuyProfessional;
        private TabPage tabPageArchive;
        private GroupBox panelArchivePrefs;
        private Button buttonListCustomModules;
        private CheckBox checkBox_emailAttachments;
        private Label labelMaxSearchResults;
        private TextBox textBoxMaxSearchResults;
        private GroupBox panelArchiveMisc;
        private CheckBox checkBoxShowRightClick;
        private CheckBox checkBoxPopulateLookups;
        private CheckBox checkBoxShowConfirmations;
        private Button buttonBackup;
        private Button buttonRestore;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private LinkLabel linkLabelInvalidLicence;
        private CheckBox checkBoxAutoSyncContacts;
        private GroupBox panelSyncAuto;
        private ComboBox comboBoxSyncInterval;
        private CheckBox checkBoxAutoSyncTasks;
        private CheckBox checkBoxAutoSyncAppointments;
        private Label labelEvery;
        private Button buttonClearFieldCache;
        private GroupBox panelFieldCache;
        private Label labelClearFieldCache;
        private GroupBox panelAutoMisc;
        private CheckBox checkBoxGetAttendees;
        private GroupBox panelProxyMisc;
        private CheckBox checkBoxExpect100;
        private CheckBox checkBoxGetAssignedRecords;
        private Label labelMins;
        private CheckBox checkBoxAutoSyncCalls;
        private TableLayoutPanel tableLayoutPanel5;
        private GroupBox panelCEIP;
        private Label label1;
        private CheckBox checkBoxParticipateCEIP;
        private Label label2;
        private Button button_save;
        private FlowLayoutPanel flowLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel8;
        private CheckBox checkBoxAutomaticSearch;
        private CheckBox checkBoxShowCustomModules;
        private TableLayoutPanel tableLayoutPanel9;
        private TableLayoutPanel tableLayoutPanel10;
        private TableLayoutPanel tableLayoutPanel11;
        private TableLayoutPanel tableLayoutPanel12;
        private TableLayoutPanel tableLayoutPanel13;
        private TableLayoutPanel tableLayoutPanel14;
        private TableLayoutPanel tableLayoutPanel15;
        private GroupBox panelBasicAuth;
        private TableLayoutPanel tableLayoutPanel16;
        private CheckBox checkBoxHTTPAuth;
        private TextBox textBoxHTTPUser;
        private TextBox textBoxHTTPPassword;
        private Label labelHTTPUser;
        private Label labelHTTPPassword;
        private Button buttonTestHTTPAuth;
        private CheckBox checkBoxShowAutoSyncStatus;
        private CheckBox checkBoxRelateToAccount;
        private Label labelActivationKey;
        private Button buttonActivate;
        private LinkLabel linkLabelActivationKey;
        private TextBox textBoxActivationKey;
        private Button buttonFreeTrial;
        private TableLayoutPanel tableLayoutPanelProductButtons;
        private TableLayoutPanel tableLayoutPanel4;
        /// <summary>
        /// Public, so other classes can read or fill the license key without going through the
        /// form's private members.
        /// </summary>
        public TextBox textBoxLicenseKey;
        private Button buttonSelectOutbox;
        private Label labelSentPath;
        private PictureBox pictureBox7;
        private Label label3;
        private Button buttonSelectFolder;
        /// <summary>
        /// Public for the same reason as textBoxLicenseKey; the password box beside it stays
        /// private.
        /// </summary>
        public TextBox text_username;
        /// <summary>
        /// Holds a COM object from the Outlook object model, which stays alive at least as long as
        /// this reference does. Dispose does not touch this field or olNS.
        /// </summary>
        private Microsoft.Office.Interop.Outlook.Application olApp;
        /// <summary>
        /// The Outlook NameSpace is the object-model entry point for folders and stores, and it is
        /// declared here beside the Application it belongs to.
        /// </summary>
        private NameSpace olNS;
        /// <summary>
        /// This container is the only collection this class disposes explicitly. InitializeComponent
        /// creates it; Dispose checks it for null as designer code does.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These public string fields stay null: nothing sets or reads them, and UpdateManager keeps
        /// its own fields of these names.
        /// </summary>
        public string UpdateDownloadURL;
        public string latestVersion;
        public string downloadPath;
        /// <summary>
        /// LoadSettings creates a new one on each load. Dispose does not dispose it.
        /// </summary>
        private UpdateManager updateManager;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from the finalizer, and other managed objects
            // may already be finalized, so the container is touched only when Dispose is called
            // explicitly.
            if (disposing && (components != null))
            {
                // Disposing the container disposes each component that was added to it, so no
                // component needs to be listed here one by one.
                components.Dispose();
            }
            // Runs on both paths and even when components is null, so Form still frees its window
            // handle and disposes its child controls.
            base.Dispose(disposing);
        }

    }
}
