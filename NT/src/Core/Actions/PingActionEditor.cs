/*
 * Edits a PingActionSettings instance shared with its action. Opening fills the device presets
 * menu and subscribes to the global DeviceListChanged event, and Closing removes that
 * subscription, so the two must run in pairs. Each change handler copies its control's value into
 * the settings only when UserFired is set, then raises SettingsChanged and sets IsModified. The
 * test button sends one ping to the text box address with a 2.5 second timeout, ignoring SendCount
 * and relay mode.
 */
using System.ComponentModel;
using System.Net.NetworkInformation;

using Velberex;
using Velberex.Windows.Forms;
using NT.Core.Events;
using NT.Forms.Editors;

namespace NT.Core.Actions;

[ToolboxItem(false)]
public partial class PingActionEditor : BaseSettingsEditor
{
	private readonly PingActionSettings settings;

	public PingActionEditor(PingActionSettings settings)
	{
		InitializeComponent();
		this.settings = settings;
	}

	private void wakeActionEditor_Opening()
	{
		PopulateOptions();
		Devices_DeviceListChanged();

		// Relay only applies when the owning action sits under a PingEvent; the checked state is
		// still loaded from settings.
		chkRelayIpFromPingEvent.Enabled = settings.Parent?.Parent is PingEvent;

		Program.App.Settings.Devices.DeviceListChanged += Devices_DeviceListChanged;
	}

	private void wakeActionEditor_Closing()
	{
		Program.App.Settings.Devices.DeviceListChanged -= Devices_DeviceListChanged;
	}

	private void txtName_TextChanged(object sender, EventArgs e)
	{
		// Returns early unless the base editor reports UserFired, so only those changes reach
		// settings and set IsModified.
		if (!UserFired)
			return;

		settings.Name = txtName.Text;
		settings.SettingsChanged();
		IsModified = true;
	}

	private void txtIpAddress_TextChanged(object sender, EventArgs e)
	{
		if (!UserFired)
			return;

		settings.IpAddress = txtIpAddress.Text;
		settings.SettingsChanged();
		IsModified = true;
	}

	private void cmdIpAddress_Presets_Click(object sender, EventArgs e)
	{
		ctxIpAddress_Presets.Show(cmdIpAddress_Presets, new Point(0, cmdIpAddress_Presets.Height + 1));
	}

	private void ctxIpAddress_Device_Click(object? sender, EventArgs? e)
	{
		if (sender == null)
			return;

		// Tag holds the Device attached when the menu was built in Devices_DeviceListChanged.
		var device = (Device?)((ToolStripMenuItemEx)sender).Tag;
		// Assigning Text raises txtIpAddress_TextChanged, which stores the address subject to its
		// UserFired check.
		txtIpAddress.Text = device?.IpAddress ?? "";
		// The device name is only copied into an empty name box, so a name already typed is kept.
		if (device != null && device.Name.Populated() && txtName.TextLength == 0)
			txtName.Text = device.Name;
	}

	private void numSendCount_ValueChanged(object sender, EventArgs e)
	{
		if (!UserFired)
			return;

		// The designer limits this control to 1 through 1024, so SendCount stays in that range
		// when set here.
		settings.SendCount = (int)numSendCount.Value;
		settings.SettingsChanged();
		IsModified = true;
	}

	private void chkRelayIpFromPingEvent_CheckedChanged(object sender, EventArgs e)
	{
		if (!UserFired)
			return;

		settings.RelayPingEvent = chkRelayIpFromPingEvent.Checked;
		settings.SettingsChanged();
		IsModified = true;
	}

	private void cmdTestWake_Click(object sender, EventArgs e)
	{
		if (txtIpAddress.TextLength == 0)
		{
			Alerts.Exclamation("Please enter an IP or Host address to be punged.");
			return;
		}

		var ping = new Ping();
		PingReply? reply = null;
		// On a throw the error is shown and reply stays null, so the status alert is skipped.
		try { reply = ping.Send(txtIpAddress.Text, 2500); }
		catch (Exception ex)
		{
			Alerts.Error("There was an error sending a ping to the specified IP Address:\r\n\r\n    " + ex.Message);
		}

		if (reply == null)
			return;
		Alerts.Information($"Ping Status: {reply.Status}\r\nAddress: {reply.Address}\r\nTime: {reply.RoundtripTime:N0}ms");
	}

	public override void PopulateOptions()
	{
	}

	/// <summary>
	/// The relay checkbox is loaded here along with the other controls.
	/// </summary>
	public override void SettingsToGui()
	{
		txtName.Text = settings.Name!;
		txtIpAddress.Text = settings.IpAddress!;
		numSendCount.Value = settings.SendCount;
		chkRelayIpFromPingEvent.Checked = settings.RelayPingEvent;
	}

	private void Devices_DeviceListChanged()
	{
		// Handlers are detached before clearing, so discarded items keep no subscription.
		foreach (var item in ctxIpAddress_Presets.Items)
			if (item is ToolStripMenuItemEx i)
				i.Click -= ctxIpAddress_Device_Click;
		ctxIpAddress_Presets.Items.Clear();
		if (Program.App.Settings.Devices.List.Count == 0)
			return;

		foreach (var device in Program.App.Settings.Devices.List)
		{
			// Disabled devices and devices without an IP address are left out of the menu.
			if (!device.Enabled || device.IpAddress.NotPopulated())
				continue;

			var deviceName = device.Name ?? "-";
			// Padding the name to 28 characters lines up the IP shown as the shortcut text; longer
			// names are not cut.
			var m = new ToolStripMenuItemEx { Text = deviceName.PadRight(28), ShortcutKeyDisplayString = device.IpAddress!, Tag = device };
			m.Click += ctxIpAddress_Device_Click;
			ctxIpAddress_Presets.Items.Add(m);
		}
	}
}
