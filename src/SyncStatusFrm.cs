/*
 * Sync progress window: its progress bar and info label are public so other code can update them.
 * On load it swaps in a translated title label. Hide minimizes the window instead of closing it.
 */
using System;
using System.Windows.Forms;

namespace OutlookAddIn
{
    public partial class SyncStatusFrm : Form
    {
        public SyncStatusFrm()
        {
            InitializeComponent();
        }

        private void SyncStatusFrm_Load(object sender, EventArgs e)
        {
            // Translation runs only when a custom language was found. Any exception keeps the
            // designer's default label text.
            if (Globals.OSOP.language.CUSTOM_LANG_FOUND)
            {
                try
                {
                    this.labelSync.Text = Globals.OSOP.language.Translate("LBL_SYNC_IN_PROGRESS", this.labelSync.Text);
                }
                catch(Exception)
                {

                }
            }
        }

        private void buttonHide_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
    }
}
