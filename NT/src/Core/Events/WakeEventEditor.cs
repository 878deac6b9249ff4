using System.ComponentModel;
using Velberex;
using Velberex.Windows.Forms;
using NT.Forms.Editors;

namespace NT.Core.Events;

/// <summary>HOMOGENOUS PARTIAL CLASS: Provides event-handling for the WakeEventEditor.</summary>
[ToolboxItem(false)]
public partial class WakeEventEditor : BaseSettingsEditor
{
    /// <summary>
    /// Bound at construction; edits write straight into this instance, so the caller sees changes
    /// without a save step.
    /// </summary>
    private readonly WakeEventSettings settings;

    #region Constructor(s)

    public WakeEventEditor(WakeEventSettings settings)
    {
        // Must be called to create the designer controls!
        InitializeComponent();
        this.settings = settings;
    }

    #endregion

    #region Control Event Handlers

    private void wakeEventEditor_Opening()
    {
        // Overrides the designer placeholder each time the editor opens.
        txtMacId.PlaceholderText = "aa:bb:cc:dd:ee:ff";

        // Builds the preset menu before subscribing, so it reflects the current device list even
        // if no change event ever fires.
        Devices_DeviceListChanged();
        
        // Must be paired with the unsubscribe in Closing; otherwise the shared device list keeps
        // this editor alive and rebuilds a closed menu.
        Program.App.Settings.Devices.DeviceListChanged += Devices_DeviceListChanged;
    }

    private void wakeEventEditor_Closing()
    {
        Program.App.Settings.Devices.DeviceListChanged -= Devices_DeviceListChanged;
    }

    private void txtName_TextChanged(object? sender, EventArgs e)
    {
        // Skips changes made programmatically, such as SettingsToGui, so loading values does not
        // mark the editor modified.
        if (!UserFired) return;

        // An empty box is stored as null, matching the property default.
        settings.Name = txtName.Text.NullIfEmpty();

        IsModified = true;
    }

    private void txtMacId_TextChanged(object? sender, EventArgs e)
    {
        if (!UserFired) return;

        // Setting MacId also recomputes MacIdCleaned in the settings object.
        settings.MacId = txtMacId.Text.NullIfEmpty();

        IsModified = true;
    }

    private void cmdMacId_Presets_Click(object? sender, EventArgs e)
    {
        // If the context menu is empty, offer to show the Devices window and return.
        if (ctxMacId_Presets.Items.Count == 0)
        {
            // The menu always holds the "Match all" item after Opening, so this branch only runs
            // if the menu was never built.
            if (Alerts.Question("Devices", "There are no Devices defined.\r\n\r\nTo add new Devices that can be easily referred to within the application, please use the Devices window.\r\n\r\nShow the Devices window now?"))
                Common.Forms.ShowDevices();

            return;
        }

        // Display the context menu below the invoking button.
        ctxMacId_Presets.Show(cmdMacId_Presets, new Point(0, cmdMacId_Presets.Height + 1));
    }

    private void ctxMacId_Device_Click(object? sender, EventArgs e)
    {
        if (sender == null) return;

        // The "Match all" item has no Tag, so device is null and the MAC box is cleared.
        var device = (Device?)((ToolStripMenuItemEx)sender).Tag;

        txtMacId.Text = device?.MacId ?? "";

        // Only fills an empty name, so a name the user typed is never overwritten.
        if (txtName.TextLength == 0)
            txtName.Text = device != null && device.Name.Populated() ? device.Name : "All Devices";
    }

    #endregion

    public override void SettingsToGui()
    {
        txtName.Text = settings.Name;
        txtMacId.Text = settings.MacId;
    }

    #region Helper Method(s)

    /// <summary>
    /// Rebuilds the whole menu; old handlers are detached first so discarded items hold no
    /// reference back to this editor.
    /// </summary>
    private void Devices_DeviceListChanged()
    {
        // Unwire event-handlers.
        foreach (var item in ctxMacId_Presets.Items)
            if (item is ToolStripMenuItemEx tsi)
                tsi.Click -= ctxMacId_Device_Click;

        ctxMacId_Presets.Items.Clear();

        // Add in the predefined 'Match all device MAC IDs' Device.
        var allDevices = new ToolStripMenuItemEx()
        {
            Text = "Match all MAC IDs",
            ShortcutKeyDisplayString = "- blank -",
            ToolTipText = "Match all devices, regardless of their MAC ID"
        };

        allDevices.Click += ctxMacId_Device_Click;

        ctxMacId_Presets.Items.Add(allDevices);

        // If there are no Devices, return early.
        if (Program.App.Settings.Devices.List.Count == 0) return;

        foreach (var device in Program.App.Settings.Devices.List)
        {
            // Disabled devices and devices without a MAC ID are left out, since picking them could
            // not fill the MAC box.
            if (!device.Enabled || device.MacId.NotPopulated()) continue;

            // Device name display; devices with no name are shown as a dash.
            var name = device.Name ?? "-";

            // Names are padded out with characters for display sake. 
            name = name.PadRight(28);

            // The dash is never shown here, because devices without a MAC ID were skipped above.
            var mac_id = device.MacId ?? "-";           

            var context = new ToolStripMenuItemEx()
            {
                Text = name,
                ShortcutKeyDisplayString = mac_id,
                Tag = device
            };

            context.Click += ctxMacId_Device_Click;

            ctxMacId_Presets.Items.Add(context);
        }
    }

    #endregion
}
