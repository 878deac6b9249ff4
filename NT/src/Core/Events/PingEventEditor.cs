/*
 * Binds a PingEventSettings object to the editor's controls. SettingsToGui copies settings into
 * the controls, and each change handler copies a user edit back and sets IsModified. While the
 * editor is open, a context menu of device presets is rebuilt from the application's device list:
 * it is built on Opening, kept current through DeviceListChanged, and unsubscribed on Closing.
 * Picking a preset only sets the Source IP text box, so the text-changed handler decides whether
 * the setting changes.
 */
using Velberex.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms;
using Velberex;
using NT.Forms.Editors;
using NT.Settings;

namespace NT.Core.Events
{
    /// <summary>
    /// Provides the editor for the PING events.
    /// </summary>
    [ToolboxItem(false)]
    public partial class PingEventEditor: NT.Forms.Editors.BaseSettingsEditor
    {
        /// <summary>
        /// Holds the settings instance passed in by the event; the handlers write user edits
        /// straight into it.
        /// </summary>
        private readonly PingEventSettings settings;

        /// <summary>
        /// Creates a new instance of the PingEventEditor.
        /// </summary>
        /// <param name="settings">The settings object to attach to this editor.</param>
        public PingEventEditor(PingEventSettings settings)
        {
            this.InitializeComponent();
            this.settings = settings;
        }



        #region Dirty Calls

        private void pingEventEditor_Opening()
        {
            // Builds the menu now so it reflects the current list, since the subscription below
            // only reacts to later changes.
            this.Devices_DeviceListChanged();
            Program.App.Settings.Devices.DeviceListChanged += this.Devices_DeviceListChanged;
        }

        private void pingEventEditor_Closing()
        {
            // Without this, the shared device list would keep calling into this editor and
            // rebuilding its menu after it closes.
            Program.App.Settings.Devices.DeviceListChanged -= this.Devices_DeviceListChanged;
        }

        private void txtSourceIp_TextChanged(object sender, EventArgs e)
        {
            // Skips changes not flagged by UserFired, such as those made by SettingsToGui, so they
            // are not written back or marked as modified.
            if (!this.UserFired) return;

            this.settings.SourceIp = this.txtSourceIp.Text;
            this.IsModified = true;
        }

        private void cmdIpAddress_Presets_Click(object sender, EventArgs e)
        {
            // Each rebuild adds the match-all item, so the menu is empty only if
            // Devices_DeviceListChanged has not run.
            if (this.ctxIpAddress_Presets.Items.Count == 0)
            {
                if (Velberex.Alerts.Question("Devices", "There are no Devices defined.\r\n\r\nTo add new Devices that can be easily referred to within the application, please use the Devices window.\r\n\r\nShow the Devices window now?"))
                    Common.Forms.ShowDevices();

                return;
            }

            // Opens the menu just below the button, one pixel under its bottom edge.
            this.ctxIpAddress_Presets.Show(this.cmdIpAddress_Presets, new System.Drawing.Point(0, this.cmdIpAddress_Presets.Height + 1));
        }

        private void ctxIpAddress_Device_Click(object? sender, EventArgs e)
        {
            if (sender == null) return;

            // The match-all item has no Tag, so device is null and the box is cleared, which the
            // event treats as matching any source.
            Device? device = (Device?)((ToolStripMenuItemEx)sender!).Tag;
            this.txtSourceIp.Text = device?.IpAddress ?? "";
        }

        private void numIgnoreInterval_ValueChanged(object sender, EventArgs e)
        {
            if (!this.UserFired) return;

            // The control allows 0 to 1000000; PingEvent applies the ignore window only when this
            // value is above 0.
            this.settings.SubsequentIgnoreInterval = (int)this.numIgnoreInterval.Value;
            this.IsModified = true;
        }

        private void chkIgnoreInterval_ResetOnPing_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.UserFired) return;

            this.settings.SubsequentIgnoreIntervalResetOnPing = this.chkIgnoreInterval_ResetOnPing.Checked;
            this.IsModified = true;
        }

        /// <summary>
        /// Re-loads the settings into the GUI objects.
        /// </summary>
        public override void SettingsToGui()
        {
            this.txtSourceIp.Text = this.settings.SourceIp;
            // Clamps the value first because NumericUpDown throws when Value is set outside
            // Minimum..Maximum; for example, 2000000 becomes 1000000.
            this.numIgnoreInterval.Value = this.settings.SubsequentIgnoreInterval.Clamp((int)this.numIgnoreInterval.Minimum, (int)this.numIgnoreInterval.Maximum);
            this.chkIgnoreInterval_ResetOnPing.Checked = this.settings.SubsequentIgnoreIntervalResetOnPing;
        }

        private void Devices_DeviceListChanged()
        {
            // Detaches the click handlers before the items are cleared so the discarded items no
            // longer refer to this editor.
            foreach(object objItem in this.ctxIpAddress_Presets.Items)
            {
                if (objItem is ToolStripMenuItemEx item)
                    item.Click -= ctxIpAddress_Device_Click;
            }

            this.ctxIpAddress_Presets.Items.Clear();
            ToolStripMenuItemEx matchAll = new ToolStripMenuItemEx
            {
                Text = "Match all IP Addresses",
                ShortcutKeyDisplayString = "- blank -",
                ToolTipText = "Match all devices, regardless of their IP"
            };
            matchAll.Click += this.ctxIpAddress_Device_Click;
            this.ctxIpAddress_Presets.Items.Add(matchAll);

            if (Program.App.Settings.Devices.List.Count == 0)
                return;

            bool isAddedSeparator = false;
            foreach(Device device in Program.App.Settings.Devices.List)
            {
                // Only enabled devices with an IP address are offered as presets.
                if (device.Enabled && device.IpAddress.Populated())
                {
                    string sName = device.Name ?? "-";
                    string sIp = device.IpAddress ?? "-";
                    // Pads names to 28 characters so the IP addresses in the shortcut column line
                    // up.
                    ToolStripMenuItemEx item = new ToolStripMenuItemEx
                    {
                        Text = sName.PadRight(28),
                        ShortcutKeyDisplayString = sIp,
                        Tag = device
                    };
                    item.Click += this.ctxIpAddress_Device_Click;
                    this.ctxIpAddress_Presets.Items.Add(item);

                    isAddedSeparator = true;
                }
            }

            // Puts a separator at index 1, between match-all and the devices, only when at least
            // one device was added.
            if(isAddedSeparator)
                this.ctxIpAddress_Presets.Items.Insert(1, new ToolStripSeparator());
        }

        #endregion
    }
}
