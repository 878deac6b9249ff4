/*
 * Defines a manually runnable "Ping" action that sends SendCount echo requests either to the
 * configured address or, when relaying, to the sender of the ping that triggered the parent event.
 * Settings and the custom editor are created lazily, and the editor is handed the same settings
 * instance. Execute checks the settings and then works inside Task.Run: it resolves the target,
 * optionally registers it in PingListener.IgnoredPingIps, sends the pings and writes the outcome
 * to the event history. It returns success when any reply succeeded.
 */
using System.Net.NetworkInformation;

using Velberex;
using NT.Core.Events;
using NT.Core.Network;
using NT.Forms.Editors;

namespace NT.Core.Actions;

public class PingAction : BaseAction
{
	[Ignore]
	public override ActionOptions Options => ActionOptions.AllowManualRun;
	[Ignore]
	public override SettingsEditorType EditorType => SettingsEditorType.Custom;
	[Ignore]
	public override BaseSettingsEditor SettingsEditor => settingsEditor ??= new PingActionEditor((PingActionSettings)Settings);
	public override BaseActionSettings Settings { get => settings ??= new PingActionSettings { Parent = this }; set => settings = (PingActionSettings)value; }

	[Ignore]
	public override string Name => "Ping";
	[Ignore]
	public override string Guid => "40D74A89-CAB8-43A1-8303-EB0820639E50";
	[Ignore]
	public override string Category => "Network";
	[Ignore]
	public override ImageRef Image => "WlanAntenna";
	[Ignore]
	public override string Description => "Send a ping packets to the network or internet.";

	private PingActionEditor? settingsEditor;
	private PingActionSettings? settings;

	/// <summary>
	/// Reports failure whenever the ping cannot even be attempted; once sent, success when any of
	/// the SendCount pings was answered.
	/// </summary>
	public override async Task<(bool, string?)> Execute(BaseActionData data)
	{
		// This tests the backing field, not the Settings property, so an action whose settings
		// were never read or assigned fails here instead of getting defaults.
		if (settings == null)
			return (false, "Settings object appears to be null.");
		// Relay mode skips this check because the target may come from the event; if no relay data
		// arrives it falls back to IpAddress, and the empty check further down catches that.
		if (!settings.RelayPingEvent && settings.IpAddress.NotPopulated())
		{
			data.BaseEvent?.WriteHistory("No IP Address is specified.", HistoryItemSeverity.Information);
			return (false, "No IP Address is specified.");
		}

		// Every early return inside the lambda leaves this false, so those paths report (false,
		// null) with no message.
		var success = false;
		await Task.Run(() =>
		{
			string? remoteIp;
			if (settings.RelayPingEvent)
			{
				// The as-cast gives null when EventArgs is null or the trigger is not a ping
				// listener event, which selects the IpAddress fallback.
				var relayData = data.EventArgs?.BaseEventData as PingListenerEventArgs;
				if (relayData != null)
				{
					if (!relayData.RemoteIPEndPoint.Address.Populated())
					{
						data.BaseEvent?.WriteHistory("[Action] Trying to relay a ping packet but no IP seems to be in the received packet.", HistoryItemSeverity.Warning);
						return;
					}

					remoteIp = relayData.RemoteIPEndPoint.Address.ToString();
				}
				else
					remoteIp = settings.IpAddress;
			}
			else
				remoteIp = settings.IpAddress;

			if (remoteIp.NotPopulated())
			{
				data.BaseEvent?.WriteHistory("[Action] Ping IP appears to be empty.", HistoryItemSeverity.Warning);
				return; // strange, but ok
			}

			// register outgoing ping packet so we can block it properly
			if (Program.App.Settings.Events.IgnoreOwnPingActions)
				lock (PingListener.IgnoredPingIps)
					PingListener.IgnoredPingIps.AddRange(Enumerable.Repeat(remoteIp, settings.SendCount));

			// SendCount pings are sent using the default timeout. Host names are resolved by
			// Ping.Send, and failures are logged rather than thrown.
			try
			{
				var ping = new Ping();
				// The |= makes one good reply enough: with SendCount 3 and replies timeout,
				// success, timeout, the result is true.
				for (var i = 0; i < settings.SendCount; i++)
					success |= ping.Send(remoteIp).Status == IPStatus.Success;
			}
			catch (Exception ex)
			{
				// A throw stops the remaining sends, but any success already recorded is still
				// returned.
				data.BaseEvent?.WriteHistory($"[Action] Error during ping packet send. IP: {remoteIp ?? "- none specified -"}. Error: {ex.Message}", HistoryItemSeverity.Error);
				return;
			}

			data.BaseEvent?.WriteHistory($"[Action] Sent ping to {remoteIp}", HistoryItemSeverity.Information);
		});

		return (success, null);
	}
}
