/*
 * Edits a wake action's settings through a form whose change handlers write each user edit
 * straight into the settings object, call SettingsChanged and flag the editor as modified. The
 * base editor's Opening event fills the device preset menu and subscribes to device list changes,
 * and Closing removes that subscription. SettingsToGui copies the settings into the controls.
 * Picking a preset only sets the text boxes, so their handlers store the values. The test button
 * checks the MAC text and sends one wake packet built from the stored settings.
 */
using Velberex;
using Velberex.Windows.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace NT.Core.Actions;
[ToolboxItem(false)]
public class WakeActionEditor : NT.Forms.Editors.BaseSettingsEditor {
    #region Form Code

    /// <summary>
    /// The same instance is read by SettingsToGui and changed in place by every handler, so edits
    /// reach it without a separate save step.
    /// </summary>
    private readonly WakeActionSettings settings;

    public WakeActionEditor(WakeActionSettings settings) {
        InitializeComponent();
        this.settings = settings;
    }
    private void wakeActionEditor_Opening() {
        // This replaces the placeholder set in InitializeComponent, so the lowercase example is
        // the one shown at runtime.
        txtMacId.PlaceholderText = "aa:bb:cc:dd:ee:ff";
        PopulateOptions();
        // Builds the device menu before any click can open it; the presets button treats an empty
        // menu as having no devices.
        Devices_DeviceListChanged();

        // Relaying is only offered when this action's settings sit under an event config whose
        // parent is a wake event; in any other case the box stays disabled.
        chkRelayMacIdFromWakeEvent.Enabled = (settings.Parent?.Parent is NT.Core.Events.WakeEvent);

        // Subscribed on opening and removed again on closing, so a closed editor does not keep
        // rebuilding its menu when the device list changes.
        Program.App.Settings.Devices.DeviceListChanged += Devices_DeviceListChanged;
    }
    private void wakeActionEditor_Closing() {
        // Removing a handler that was never added does nothing for a .NET event, so closing
        // without an earlier opening is harmless.
        Program.App.Settings.Devices.DeviceListChanged -= Devices_DeviceListChanged;
    }
    private void txtName_TextChanged(object sender, EventArgs e) {
        // Handlers ignore changes made from code, such as SettingsToGui filling the fields, so
        // loading never marks the editor as modified.
        if (!UserFired) { return; }
        settings.Name = txtName.Text;
        settings.SettingsChanged();
        IsModified = true;
    }
    private void txtMacId_TextChanged(object sender, EventArgs e) {
        if (!UserFired) { return; }
        settings.MacId = txtMacId.Text;
        settings.SettingsChanged();
        IsModified = true;
    }
    private void cmdMacId_Presets_Click(object sender, EventArgs e) {
        if (ctxMacId_Presets.Items.Count == 0) {
            if (Alerts.Question("Devices", "There are no Devices defined.\r\n\r\nTo add new Devices that can be easily referred to within the application, please use the Devices window.\r\n\r\nShow the Devices window now?")) {
                NT.Common.Forms.ShowDevices();
            }
            return;
        }
        // Opens the menu just under the button: x is 0 and y is one pixel past the button's
        // height, so a 29-pixel button gives y 30.
        ctxMacId_Presets.Show(cmdMacId_Presets, new Point(0, cmdMacId_Presets.Height + 1));
    }
    private void numSendCount_ValueChanged(object sender, EventArgs e) {
        if (!UserFired) { return; }
        // The designer limits the control to 1 through 1024, so the decimal value fits an int.
        settings.SendCount = (int)numSendCount.Value;
        settings.SettingsChanged();
        IsModified = true;
    }
    private void ctxMacId_Device_Click(object sender, EventArgs e) {
        // Only menu items wired in Devices_DeviceListChanged call this handler, and each of them
        // passes itself as the sender.
        if (sender == null) { return; }

        var menu = (ToolStripMenuItemEx)sender;

        // The "Match all MAC IDs" item has no Tag, so device is null here and the MAC field is
        // cleared.
        var device = (NT.Core.Device)menu.Tag;
        // Setting the text raises txtMacId_TextChanged, which stores the picked address in the
        // settings.
        txtMacId.Text = device?.MacId ?? "";
        // A name the user already typed is kept; only an empty name is filled in.
        if (txtName.TextLength == 0) {
            // Setting the name also runs txtName_TextChanged, so the device's name or the "All
            // Devices" fallback is stored in the settings too.
            txtName.Text = device != null && device.Name.Populated() ? device.Name : "All Devices";
        }
    }
    private void chkRelayMacIdFromWakeEvent_CheckedChanged(object sender, EventArgs e) {
        if (!UserFired) { return; }
        settings.RelayWakeEvent = chkRelayMacIdFromWakeEvent.Checked;
        settings.SettingsChanged();
        IsModified = true;
    }
    private void cmdTestWake_Click(object sender, EventArgs e) {
        // The result is not used because each failure path in SendTestWake has already shown its
        // own alert.
        SendTestWake();
    }

    #endregion
    #region Methods

    public override void PopulateOptions() {

    }
    public override void SettingsToGui() {
        txtName.Text = settings.Name;
        txtMacId.Text = settings.MacId;
        // NumericUpDown throws if it is given a value outside 1 through 1024, so SendCount must
        // already be in that range.
        numSendCount.Value = settings.SendCount;
        chkRelayMacIdFromWakeEvent.Checked = settings.RelayWakeEvent;
    }
    private bool SendTestWake() {
        // Seventeen characters is six hex pairs and five separators, as in "aa:bb:cc:dd:ee:ff".
        if (txtMacId.TextLength != 17) {
            Alerts.Information("The entered MAC ID needs to have 17 characters; ensure that you are including the separator character between each pair of characters.\r\n\r\nRelay Waking cannot be tested.");
            return false;
        }
        Velberex.Network.WakeOnLan.WakePacket wake;
        try {
            // Builds the packet from the stored settings rather than the text box; both hold the
            // same value after any user edit.
            wake = new Velberex.Network.WakeOnLan.WakePacket(settings.MacId);
        } catch (Exception ex) {
            // Any exception from building the packet is shown with its message, and the test stops
            // before anything is sent.
            Alerts.Error("There was an error with the entered MAC ID:\r\n\r\n    " + ex.Message);
            return false;
        }
        // The check returns a flag and a message together; the message is shown only when the flag
        // is false.
        var (valid, result) = wake.IsValid(Velberex.Network.WakeOnLan.WakeOptions.SKIP_LOCAL_CHECK);
        if (!valid) {
            Alerts.Exclamation("The MAC ID does not appear to be valid: " + result);
            return false;
        }
        // A test sends one packet, whatever send count is set.
        var sendResult = wake.SendWake(1, NT.Core.Network.WakeListener.Target(wake, Velberex.Network.WakeOnLan.WakeOptions.SKIP_LOCAL_CHECK));
        // On failure the library's error message is shown, and the same flag is returned to the
        // caller.
        if (!sendResult.isValid) {
            Alerts.Exclamation("There was an error attempting to send the wake event.\r\n\r\n    Error: " + sendResult.errorMessage);
        }
        return sendResult.isValid;
    }
    private void Devices_DeviceListChanged() {
        // Handlers are removed from the old items before clearing, so no item keeps a reference to
        // this editor.
        foreach (var item in ctxMacId_Presets.Items) {
            if (item is ToolStripMenuItemEx) {
                ((ToolStripMenuItemEx)item).Click -= ctxMacId_Device_Click;
            }
        }
        ctxMacId_Presets.Items.Clear();
        var matchEverything = new ToolStripMenuItemEx {
            Text = "Match all MAC IDs",
            ShortcutKeyDisplayString = "- blank -",
            ToolTipText = "Match all devices, regardless of their MAC ID",
        };
        matchEverything.Click += new EventHandler(ctxMacId_Device_Click);
        ctxMacId_Presets.Items.Add(matchEverything);
        // With no devices, the menu holds only the match-all item.
        if (Program.App.Settings.Devices.List.Count == 0) { return; }
        // This stays false when every device is skipped, so a non-empty list with only disabled
        // devices or devices without a MAC still gets no separator.
        var hasValidDevice = false;
        foreach (var item in Program.App.Settings.Devices.List) {

            if (!item.Enabled) { continue; }
            // Devices with no MAC address are left out of the list, and so are disabled ones.
            if (!item.MacId.Populated()) { continue; }

            // Only the name can fall back to "-" here, because the check above already skipped any
            // device with no MAC.
            var name = item.Name ?? "-";
            var mac = item.MacId ?? "-";
            // Padding the name to 28 characters lines up the labels. For example, "NAS" gets 25
            // trailing spaces, and the MAC appears in the shortcut column on the right.
            var mnu = new ToolStripMenuItemEx {
                Text = name.PadRight(28),
                ShortcutKeyDisplayString = mac,
                Tag = item
            };
            // Every device item uses the same click handler, and its Tag holds the device it
            // stands for.
            mnu.Click += new EventHandler(ctxMacId_Device_Click);
            ctxMacId_Presets.Items.Add(mnu);
            hasValidDevice = true;
        }
        // The separator goes at index 1, directly under the match-all item, and is added only when
        // at least one device was listed.
        if (hasValidDevice) { ctxMacId_Presets.Items.Insert(1, new ToolStripSeparator()); }
    }

    #endregion
    #region Designer

    private IContainer components;
    private OpenFileDialog dlgOpen;
    private ToolTipEx toolTipEx;
    private Label labMacId;
    private TextBox txtMacId;
    private TextBox txtName;
    private Label labName;
    private Label labSendCount;
    private NumericUpDown numSendCount;
    private ButtonEx cmdTestWake;
    private ButtonEx cmdMacId_Presets;
    private ContextMenuStrip ctxMacId_Presets;
    private CheckBoxEx chkRelayMacIdFromWakeEvent;

    protected override void Dispose(bool disposing) {
        // The components container owns the tooltip and the context menu, because both were built
        // with it. Child controls are disposed by the base class.
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Sets up the designer layout. BeginInit and EndInit let numSendCount take its limits and its
    /// starting value of 1 as one batch. Every handler is attached after its control's first value
    /// is set, so building the form does not run any settings handler.
    /// </summary>
    private void InitializeComponent() {
        components = new Container();
        var resources = new ComponentResourceManager(typeof(WakeActionEditor));
        dlgOpen = new OpenFileDialog();
        toolTipEx = new ToolTipEx(components);
        labMacId = new Label();
        txtMacId = new TextBox();
        txtName = new TextBox();
        labName = new Label();
        labSendCount = new Label();
        numSendCount = new NumericUpDown();
        cmdTestWake = new ButtonEx();
        cmdMacId_Presets = new ButtonEx();
        ctxMacId_Presets = new ContextMenuStrip(components);
        chkRelayMacIdFromWakeEvent = new CheckBoxEx();
        ((ISupportInitialize)numSendCount).BeginInit();
        SuspendLayout();
        // dlgOpen
        dlgOpen.AddExtension = false;
        // toolTipEx
        toolTipEx.AutoPopDelay = 32766;
        toolTipEx.EndColor = Color.Gainsboro;
        toolTipEx.InitialDelay = 500;
        toolTipEx.OwnerDraw = true;
        toolTipEx.ReshowDelay = 100;
        toolTipEx.SubtitleColor = SystemColors.HotTrack;
        // labMacId
        labMacId.Location = new Point(17, 45);
        labMacId.Name = "labMacId";
        labMacId.Size = new Size(63, 20);
        labMacId.TabIndex = 2;
        labMacId.Text = "&Mac ID";
        labMacId.TextAlign = ContentAlignment.TopRight;
        toolTipEx.SetToolTip(labMacId, "The MAC ID/Address of the device that should be woken up when the Event is triggered.\r\n\r\nThe device needs to reside on the same network that Network Trigger is on.");
        toolTipEx.SetTTEXTitle(labMacId, "&Mac ID");
        // txtMacId
        txtMacId.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtMacId.Location = new Point(86, 40);
        txtMacId.Name = "txtMacId";
        txtMacId.PlaceholderText = "AA:BB:CC:11:22:33";
        txtMacId.Size = new Size(353, 25);
        txtMacId.TabIndex = 3;
        toolTipEx.SetToolTip(txtMacId, "The MAC ID/Address of the device that should be woken up when the Event is triggered.\r\n\r\nThe device needs to reside on the same network that Network Trigger is on.");
        toolTipEx.SetTTEXTitle(txtMacId, "&Mac ID");
        txtMacId.TextChanged += new EventHandler(txtMacId_TextChanged);
        // txtName
        txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtName.Location = new Point(86, 8);
        txtName.Name = "txtName";
        txtName.PlaceholderText = "optional name of the device...";
        txtName.Size = new Size(568, 25);
        txtName.TabIndex = 1;
        toolTipEx.SetToolTip(txtName, "The optional name of the device to wake; this is purely used for information purposes and has no impact on functionality.");
        toolTipEx.SetTTEXTitle(txtName, "&Name");
        txtName.TextChanged += new EventHandler(txtName_TextChanged);
        // labName
        labName.Location = new Point(17, 12);
        labName.Name = "labName";
        labName.Size = new Size(63, 20);
        labName.TabIndex = 0;
        labName.Text = "&Name";
        labName.TextAlign = ContentAlignment.TopRight;
        toolTipEx.SetToolTip(labName, "The optional name of the device to wake; this is purely used for information purposes and has no impact on functionality.");
        toolTipEx.SetTTEXTitle(labName, "&Name");
        // labSendCount
        labSendCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        labSendCount.Location = new Point(480, 46);
        labSendCount.Name = "labSendCount";
        labSendCount.Size = new Size(89, 20);
        labSendCount.TabIndex = 5;
        labSendCount.Text = "Send &Count";
        labSendCount.TextAlign = ContentAlignment.TopRight;
        toolTipEx.SetToolTip(labSendCount, "The total number of times to send the wake packet to the device.\r\n\r\nIncreasing this value above 1 may be required on some networks or device.");
        toolTipEx.SetTTEXTitle(labSendCount, "Send &Count");
        // numSendCount
        numSendCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        numSendCount.Location = new Point(575, 43);
        numSendCount.Maximum = 1024;
        numSendCount.Minimum = 1;
        numSendCount.Name = "numSendCount";
        numSendCount.Size = new Size(79, 25);
        numSendCount.TabIndex = 6;
        numSendCount.TextAlign = HorizontalAlignment.Center;
        toolTipEx.SetToolTip(numSendCount, "The total number of times to send the wake packet to the device.\r\n\r\nIncreasing this value above 1 may be required on some networks or device.");
        toolTipEx.SetTTEXTitle(numSendCount, "Send &Count");
        numSendCount.Value = 1;
        numSendCount.ValueChanged += new EventHandler(numSendCount_ValueChanged);
        // cmdTestWake
        cmdTestWake.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cmdTestWake.Location = new Point(554, 378);
        cmdTestWake.Name = "cmdTestWake";
        cmdTestWake.Size = new Size(100, 31);
        cmdTestWake.TabIndex = 7;
        cmdTestWake.Text = "Test &Wake";
        toolTipEx.SetToolTip(cmdTestWake, "Send a wake packet to the device above to see whether it works.");
        cmdTestWake.UseVisualStyleBackColor = true;
        cmdTestWake.Click += new EventHandler(cmdTestWake_Click);
        // cmdMacId_Presets
        cmdMacId_Presets.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        cmdMacId_Presets.Image = (Image)resources.GetObject("cmdMacId_Presets.Image");
        cmdMacId_Presets.ImageRefString = "16;Smartphone";
        cmdMacId_Presets.Location = new Point(442, 38);
        cmdMacId_Presets.Name = "cmdMacId_Presets";
        cmdMacId_Presets.Size = new Size(35, 29);
        cmdMacId_Presets.TabIndex = 4;
        toolTipEx.SetToolTip(cmdMacId_Presets, "The predefined list of devices that were added in the Device window [Key: F4].\r\n\r\nDevices will only show within this list if they have been given a MAC ID.");
        toolTipEx.SetTTEXTitle(cmdMacId_Presets, "Devices");
        cmdMacId_Presets.UseVisualStyleBackColor = true;
        cmdMacId_Presets.Click += new EventHandler(cmdMacId_Presets_Click);
        // ctxMacId_Presets
        ctxMacId_Presets.Name = "ctxMacId_Presets";
        ctxMacId_Presets.Size = new Size(61, 4);
        // chkRelayMacIdFromWakeEvent
        chkRelayMacIdFromWakeEvent.Location = new Point(86, 81);
        chkRelayMacIdFromWakeEvent.Name = "chkRelayMacIdFromWakeEvent";
        chkRelayMacIdFromWakeEvent.Size = new Size(391, 62);
        chkRelayMacIdFromWakeEvent.TabIndex = 8;
        chkRelayMacIdFromWakeEvent.Text = "Relay Mac ID from Wake Event";
        chkRelayMacIdFromWakeEvent.TextDescription = "If the parent Event is a Wake Event, use its received Mac ID as the ID to send this Wake Action to.";
        chkRelayMacIdFromWakeEvent.UseVisualStyleBackColor = true;
        chkRelayMacIdFromWakeEvent.CheckedChanged += new EventHandler(chkRelayMacIdFromWakeEvent_CheckedChanged);
        // WakeActionEditor
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(chkRelayMacIdFromWakeEvent);
        Controls.Add(cmdMacId_Presets);
        Controls.Add(cmdTestWake);
        Controls.Add(numSendCount);
        Controls.Add(labSendCount);
        Controls.Add(txtName);
        Controls.Add(labName);
        Controls.Add(txtMacId);
        Controls.Add(labMacId);
        Name = "WakeActionEditor";
        Size = new Size(662, 417);
        Opening += new NT.Forms.Editors.BaseSettingsEditor.OpeningEventHandler(wakeActionEditor_Opening);
        Closing += new NT.Forms.Editors.BaseSettingsEditor.ClosingEventHandler(wakeActionEditor_Closing);
        ((ISupportInitialize)numSendCount).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
