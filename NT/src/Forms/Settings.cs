/*
 * Code-behind for the Settings dialog. It fills controls from the live Program.App.Settings object
 * and writes each user change straight back to it, so OK has nothing to apply and only closes the
 * form. Settings_Load fills the theme presets menu and both sound lists first, then copies stored
 * values into the controls, and only then sets userFired. Handlers check userFired so that loading
 * does not write values back. The Advanced tab binds a PropertyGrid to the Advanced settings
 * object, so grid edits change settings directly. The active tab's name is saved with the form's
 * metrics and restored when it is reopened.
 */
using Velberex;
using Velberex.Windows.Forms;
using Velberex.Windows.Forms.Controls.Material;
using Velberex.Windows.Forms.Controls.Metro;
using NT.Common;
using static NT.Common.Forms;
using NT.Settings;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NT.Forms
{
    public partial class Settings : MaterialForm
    {
        /// <summary>
        /// Template for the update checkbox description. updateCheckForUpdateDaysText replaces
        /// {days} with "1 day has" or "N days have", which replaces the designer's text at load.
        /// </summary>
        private const string CHECK_FOR_UPDATE_TEXT = "When starting Network Trigger and {days} passed, check for an update.\r\nThe number of days can be changed in Advanced - Startup.";

        /// <summary>
        /// Key for the active tab's name in the form's stored metrics custom values.
        /// </summary>
        private const string SELECTED_TAB_NAME = "tabMain.ActiveVerticalTabPage.Name";

        /// <summary>
        /// Stays false while Settings_Load sets controls from stored settings, so CheckedChanged
        /// and SelectedItemChanged handlers don't write those values back. It becomes true only at
        /// the end of Settings_Load.
        /// </summary>
        private bool userFired = false;

        public Settings()
        {
            InitializeComponent();
        }

        private void Settings_Load(object sender, EventArgs e)
        {
            if (MainForm.IsAvailable()) { MainForm.mnuTools_Settings.Checked = true; }

            // Makes Escape close the dialog the same way as OK, since the footer hides its own
            // Cancel button.
            CancelButton = footer.OKButton;

            // The combo boxes must be filled here before SettingsToGui can select the stored
            // sounds in them.
            PopulateSettings();
            SettingsToGui();
            updateCheckForUpdateDaysText();
            
            this.userFired = true;
        }

        private void Settings_ApplyMetrics(object sender, ApplyMetricsEventArgs e)
        {
            // A null default means no tab was stored, and only a populated name triggers
            // selection.
            string selectedTab = e.GetCustomValue(SELECTED_TAB_NAME, (string)null);
            if (selectedTab.Populated()) { tabMain.SelectTabByName(selectedTab, true); }
        }

        private void Settings_StoreMetrics(object sender, StoreMetricsEventArgs e)
        {
            // Nothing is stored when no tab is active, so the next open keeps the designer's
            // default tab.
            if (tabMain.ActiveVerticalTabPage != null) { e.Custom.Add(SELECTED_TAB_NAME, tabMain.ActiveVerticalTabPage.Name); }
        }

        private void Settings_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Program.App.Paths.Documentation_Settings.OpenInBrowser();
        }

        private void Settings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes caused by the owner closing leave the menu check and SettingsForm untouched.
            // Any other close unchecks the menu item and clears SettingsForm.
            if (e.CloseReason != CloseReason.FormOwnerClosing && MainForm.IsAvailable())
            {
                MainForm.mnuTools_Settings.Checked = false;
                SettingsForm = null;
            }
        }

        private void chkStartup_StartWithWindows_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.userFired) { return; }

            // Without a WindowsFramework instance the checkbox has no effect. Otherwise the option
            // is written only when it differs from the checkbox.
            if (WindowsFramework.Instance != null)
            {
                if (chkStartup_StartWithWindows.Checked)
                {
                    if (!WindowsFramework.Instance.Options.StartWithWindows) { WindowsFramework.Instance.Options.StartWithWindows = true; }
                }
                else
                {
                    if (WindowsFramework.Instance.Options.StartWithWindows) { WindowsFramework.Instance.Options.StartWithWindows = false; }
                }
            }
        }

        private void chkStartup_StartWithWindows_Minimised_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.userFired) { return; }

            // The stored setting is updated first, then copied into the framework's options.
            Program.App.Settings.Startup.StartWithWindowsMinimised = chkStartup_StartWithWindows_Minimised.Checked;
            Framework.Instance.Options.StartMinimisedWithWindows = Program.App.Settings.Startup.StartWithWindowsMinimised;
        }

        private void chkStartup_CheckForUpdate_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.userFired) { return; }

            Program.App.Settings.Startup.CheckForUpdate = chkStartup_CheckForUpdate.Checked;
        }

        // Interface -----------------------------------------------------------

        private void chkInterface_AccentColour_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.userFired) { return; }

            Program.App.Settings.Interface.OverrideAccentColor = chkInterface_AccentColour.Checked;

            // Applies the override, or removes it, at once instead of waiting for a restart.
            Gui.UpdateAccentColour();
        }

        private void labInterface_AccentColour_Click(object sender, EventArgs e)
        {
            // Set the dialog's current colour
            dlgColor.Color = labInterface_AccentColour.BackColor;

            // Show the dialog, and act upon it.
            if (dlgColor.ShowDialog(this) == DialogResult.OK)
            {
                // The colour is saved before the checkbox is ticked below, so the checkbox
                // handler's UpdateAccentColour already sees the new colour.
                labInterface_AccentColour.BackColor = dlgColor.Color;
                Program.App.Settings.Interface.AccentColor = dlgColor.Color;

                // Ticking the box fires its CheckedChanged handler, which stores
                // OverrideAccentColor as true. Picking a colour therefore turns the override on.
                if (!chkInterface_AccentColour.Checked) { chkInterface_AccentColour.Checked = true; }

                Gui.UpdateAccentColour();
            }
        }

        private void cmdInterface_AccentColour_Presets_Click(object sender, EventArgs e)
        {
            // Opens the presets menu just below the button, one pixel under its bottom edge.
            ctxInterface_AccentColour_Presets.Show(cmdInterface_AccentColour_Presets, new Point(0, cmdInterface_AccentColour_Presets.Height + 1));
        }

        private void cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            var selectedItem = this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.SelectedItem;
            // No selection means nothing to validate or store.
            if (selectedItem == null) { return; }

            var sound = (NT.Common.Sound)selectedItem.Data;

            // The play link is enabled only for a valid sound. This also runs during load, so the
            // link state matches the stored choice.
            lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Enabled = sound != null && sound.IsValid;

            // Stores the file name without extension, so a sound at "Chime.wav" is saved as
            // "Chime". A null or invalid sound stores null. A valid sound with no populated path
            // changes nothing.
            if (this.userFired && (sound == null || !sound.IsValid))
            {
                Program.App.Settings.Interface.SoundForWakeDetected = null;
            }
            else if (this.userFired && sound != null && sound.Path.Populated())
            {
                Program.App.Settings.Interface.SoundForWakeDetected = sound.Path.Value.NameWithoutExtension;
            }
        }

        private void cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            var selectedItem = this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.SelectedItem;
            // Same logic as the wake handler, applied to the ping setting.
            if (selectedItem == null) { return; }

            var sound = (NT.Common.Sound)selectedItem.Data;

            lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Enabled = sound != null && sound.IsValid;

            if (this.userFired && (sound == null || !sound.IsValid))
            {
                Program.App.Settings.Interface.SoundForPingDetected = null;
            }
            else if (this.userFired && sound != null && sound.Path.Populated())
            {
                Program.App.Settings.Interface.SoundForPingDetected = sound.Path.Value.NameWithoutExtension;
            }
        }

        private void lnkInterface_PlaySoundUponNetworkEvent_Sound_Play_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MetroComboBox comboBox = null;
            // Both play links share this handler, and the sender decides which combo box's
            // selection is played.
            if (sender == lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected) { comboBox = this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected; }
            else if (sender == lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected) { comboBox = this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected; }

            if (comboBox == null) { return; }

            var selectedItem = comboBox.SelectedItem;
            if (selectedItem == null) { return; }

            NT.Common.Sound sound = (NT.Common.Sound)selectedItem.Data;
            if (sound == null || !sound.IsValid) { return; }

            bool result = sound.Play();
            // Play reports failure through its return value, which is shown as an error here.
            if (!result) { Alerts.Error("Couldn't play the specified sound, for some reason."); }
        }

        // Events --------------------------------------------------------------

        private void chkEvents_IgnoreOwnWakeActions_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.userFired) { return; }

            Program.App.Settings.Events.IgnoreOwnWakeActions = chkEvents_IgnoreOwnWakeActions.Checked;
        }

        private void chkEvents_IgnoreOwnPingActions_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.userFired) { return; }

            Program.App.Settings.Events.IgnoreOwnPingActions = chkEvents_IgnoreOwnPingActions.Checked;
        }

        // Advanced ------------------------------------------------------------

        private void prpAdvanced_Settings_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // The grid has already written the new value into the Advanced object, so this handler
            // only performs side effects. Labels are compared with property names.
            if (e.ChangedItem == null) { return; }

            // Without the main form none of the side effects run, including the refresh of the
            // update days text.
            if (!MainForm.IsAvailable()) { return; }

            if (e.ChangedItem.Label == "UpdateCheckFrequencyInDays")
            {
                updateCheckForUpdateDaysText();
            }
            else if (e.ChangedItem.Label == "EventHistoryTotal")
            {
                MainForm.UpdateHistoryTotalLabel();
                // Refreshes the main form's total label, then prunes stored history to the new
                // total.
                Program.App.Settings.Events.PruneHistoryItems();
            }
        }

        // Footer --------------------------------------------------------------

        private void lnkOpenAppData_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // A failure to open the folder is shown together with the path that was tried.
                Program.App.Paths.DataDirectory.Explore(false);
            }
            catch (Exception ex)
            {
                Alerts.Error($"Couldn't open the settings directory: {ex.Message}\r\n\r\n  Path: {Program.App.Paths.DataDirectory}");
            }
        }

        private void footer_OkClicked(object sender, EventArgs e)
        {
            // Every change was already stored by its handler, so closing is all that is left.
            Close();
        }

        // Other functions -----------------------------------------------------

        private void updateCheckForUpdateDaysText()
        {
            // With UpdateCheckFrequencyInDays = 7 the description reads "…and 7 days have
            // passed…"; with 1 it reads "…and 1 day has passed…". The {days} match ignores case.
            chkStartup_CheckForUpdate.TextDescription = CHECK_FOR_UPDATE_TEXT.Replace("{days}", Program.App.Settings.Advanced.UpdateCheckFrequencyInDays.ToPlural($"{Program.App.Settings.Advanced.UpdateCheckFrequencyInDays} day has", $"{Program.App.Settings.Advanced.UpdateCheckFrequencyInDays} days have"), System.StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Populate settings information onto the various fields and controls.
        /// </summary>
        private void PopulateSettings()
        {
            // Default Themes

            if (Program.App.Options.MaterialManager.Themes != null)
            {
                // Counts themes so that a separator goes in before the second one, setting the
                // first theme apart from the rest.
                var i = 0;
                foreach (var theme in Program.App.Options.MaterialManager.Themes)
                {
                    if (i == 1) { ctxInterface_AccentColour_Presets.Items.Add(new ToolStripSeparator()); }

                    var item = new ToolStripMenuItemEx();
                    item.Text = theme.Name;
                    item.Tag = theme;
                    item.Image = IconographyCache.GetBlankImage(16, 16, theme.AccentColor);
                    item.ToolTipText = $"RGB: {theme.AccentColor.ToRgbString()}";
                    // Each lambda captures its own theme, because a foreach variable is fresh on
                    // each iteration. A click does what the colour dialog does: it sets the swatch
                    // and the setting, enables the override and refreshes the accent.
                    item.Click += (object o, EventArgs a) =>
                    {
                        labInterface_AccentColour.BackColor = theme.AccentColor;
                        Program.App.Settings.Interface.AccentColor = theme.AccentColor;

                        if (!chkInterface_AccentColour.Checked) { chkInterface_AccentColour.Checked = true; }

                        Gui.UpdateAccentColour();
                    };

                    ctxInterface_AccentColour_Presets.Items.Add(item);

                    i++;
                }
            }

            // Populate list of sounds for combo box

            Sounds.Populate(this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected);
            Sounds.Populate(this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected);
        }

        private void SettingsToGui()
        {
            // Startup

            this.chkStartup_StartWithWindows.Checked = WindowsFramework.Instance != null ? WindowsFramework.Instance.Options.StartWithWindows : false;
            this.chkStartup_StartWithWindows_Minimised.Checked = Program.App.Settings.Startup.StartWithWindowsMinimised;
            this.chkStartup_CheckForUpdate.Checked = Program.App.Settings.Startup.CheckForUpdate;

            // Interface

            this.chkInterface_AccentColour.Checked = Program.App.Settings.Interface.OverrideAccentColor;
            this.labInterface_AccentColour.BackColor = Program.App.Settings.Interface.AccentColor;

            // The stored value is a file name without extension, so it is matched against each
            // item's sound path.
            this.ComboBoxSelectItemByData(this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected, Program.App.Settings.Interface.SoundForWakeDetected);
            this.ComboBoxSelectItemByData(this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected, Program.App.Settings.Interface.SoundForPingDetected);

            // Events

            this.chkEvents_IgnoreOwnWakeActions.Checked = Program.App.Settings.Events.IgnoreOwnWakeActions;
            this.chkEvents_IgnoreOwnPingActions.Checked = Program.App.Settings.Events.IgnoreOwnPingActions;

            // Advanced

            this.prpAdvanced_Settings.SelectedObject = Program.App.Settings.Advanced;
        }

        /// <summary>
        /// Selects the item whose sound file name without extension equals data, ignoring case, so
        /// "chime" matches "Chime.wav". Items that are not ComboBoxExItem are skipped. When data is
        /// null, the first item with no sound or no path stops the search. Every case without a
        /// match ends at index 0. BeginUpdate is paired with EndUpdate on both exits.
        /// </summary>
        private void ComboBoxSelectItemByData(MetroComboBox comboBox, string data)
        {
            comboBox.BeginUpdate();

            foreach (ComboBoxBaseItem item in comboBox.Items)
            {
                if (item is ComboBoxExItem)
                {
                    var sound = (NT.Common.Sound)item.Data;
                    if (sound == null || !sound.Path.HasValue)
                    {
                        if (data == null)
                        {
                            break;
                        }
                    }
                    else if (String.Equals(sound.Path.Value.NameWithoutExtension, data, StringComparison.InvariantCultureIgnoreCase))
                    {
                        comboBox.SelectItemByData(sound);
                        comboBox.EndUpdate();

                        return;
                    }
                }
            }

            comboBox.SelectedIndex = 0;
            comboBox.EndUpdate();
        }
    }
}
