/*
 * Welcome dialog that shows startup options on load and writes them back to settings when it
 * closes.
 */
using Velberex;
using Velberex.Windows.Forms;
using NT.Common;
using static NT.Common.Forms;
using System;
using System.Windows.Forms;

namespace NT.Forms
{
    public partial class Welcome : MaterialForm
    {
        public Welcome()
        {
            this.InitializeComponent();
        }

        private void Welcome_Load(object sender, EventArgs e)
        {
            if (MetroDesignManager.Theme != null)
            {
                this.labFirewallNotice.ForeColor = MetroDesignManager.Theme.Accent.BackColor;
            }

            // Fills the placeholder in the designer text. For example, a frequency of 7 gives
            // "Check For &Updates Every 7 Days".
            this.chkCheckForUpdates.Text = this.chkCheckForUpdates.Text.Replace("{updatecheckfrequencyindays}", Program.App.Settings.Advanced.UpdateCheckFrequencyInDays.ToString());
            this.chkCheckForUpdates.Checked = Program.App.Settings.Startup.CheckForUpdate;
        }

        private void Welcome_FormClosing(object sender, FormClosingEventArgs e)
        {
            Program.App.Settings.Startup.CheckForUpdate = this.chkCheckForUpdates.Checked;
            // Stored inverted: ticking the show-again box leaves WelcomeScreenShown false.
            Program.App.Settings.Session.WelcomeScreenShown = !this.chkShowWelcomeAgain.Checked;

            // This runs however the dialog closes, so the update check starts as soon as it closes
            // with the option on.
            if (MainForm.IsAvailable() && Program.App.Settings.Startup.CheckForUpdate)
            {
                MainForm.StartupUpdateCheck();
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
