using System;
using System.Collections.Generic;
using System.ComponentModel;

using Velberex;

using NT.Core;
using NT.Core.Network;

namespace NT.Settings;

/// <summary>Contains the settings that deal with the user's Devices that are used to mimic devices on the network that might respond to actions.</summary>
public class DevicesSettings {
	#region --- Methods ---

	/// <summary>
	/// Looks through all the registered <see cref="List">Device objects</see> and returns the one that matches the given <paramref name="macId" />, if found.</summary>
	/// <param name="macId">The Mac ID to search for.</param>
	/// <param name="ignoreDisabled">Whether to ignore disabled Device instances in the search; defaults to yes.</param>
	public Device? GetDeviceByMacId(string? macId, bool ignoreDisabled = true) {
		// List is read once up front so the loop below works on a single list reference.
		List<Device>? devices = List;

		// Null or empty input matches nothing, so the search ends before any work.
		if (!macId.Populated()) {
			return null;
		}

		// Deal with different delimiters/data separators:
		string[] remove = [":", ";", "-", "=", "+", "|", "/", "\\", " ", "_", ".", ","];
		// Separators are stripped so "AA:BB-CC" and "AABBCC" compare equal; input made only of
		// separators becomes empty.
		macId = macId.Replace("", remove);

		// Only do the remove operation once if we have no Devices to use subsequently:
		if (devices.Count == 0 || !macId.Populated()) {
			return null;
		}

		// The first enabled device whose normalised MAC matches wins; later duplicates are never
		// returned.
		for(int i = 0; i < devices.Count; ++i) {
			Device current = devices[i];
			if (ignoreDisabled && !current.Enabled) {
				continue;
			}

			if (!current.MacId.Populated()) {
				continue;
			}

			// We check (and then keep re-checking as we loop) the remove in case of odd data from the user containing the codes:
			string itemMacId = current.MacId.Replace("", remove);
			if (!itemMacId.Populated()) {
				continue;
			}

			// Case is ignored so hex digits in upper and lower case match.
			if (itemMacId.Equals(macId, StringComparison.InvariantCultureIgnoreCase)) {
				return current;
			}
		} // for each device

		return null;
	} // GetDeviceByMacId(string?, bool)
	#endregion

	#region --- List Changed ---

	/// <summary>Event to subscribe to if you want to be notified about changes to the <see cref="List">List</see> property.</summary>
	public event DeviceListChangedEventHandler? DeviceListChanged;

	/// <summary>Exposes the <see cref="DeviceListChanged">DeviceListChanged</see> event to external callers; accessible when needed.</summary>
	public void RaiseDeviceListChangedEvent() {
		DeviceListChanged?.Invoke();
	}
	#endregion

	#region --- Properties ---

	/// <summary>Gets or sets the list of <see cref="NT.Core.Device">Device</see> instances.</summary>
	[Browsable(true)]
	[Category("Actions")]
	[Description("All available Devices.")]
	public List<Device> List { get; set; } = [];
	#endregion

	#region --- Delegates ---

	/// <summary>Represents a method that can be invoked by the <see cref="DevicesSettings">DevicesSettings</see> object when the <see cref="NT.Settings.DevicesSettings.List">Device List</see> changes.</summary>
	public delegate void DeviceListChangedEventHandler();
	#endregion
} // namespace NT.Settings
