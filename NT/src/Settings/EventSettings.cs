using System;
using System.Collections.Generic;
using System.ComponentModel;

using Velberex;

using NT.Core.Events;

namespace NT.Settings;

/// <summary>Contains the settings that deal with the user's Events, rather than, say, configuration and auto run settings.</summary>
public class EventSettings {
	#region --- Helpers ---

	/// <summary>Gets all matching and valid <see cref="WakeEvent">Wake events</see> that are currently enabled.</summary>
	internal Int32 GetEnabledAndValidWakeEvents(Boolean enabledAndValid = false) {
		// With enabledAndValid false this counts every wake event that has settings, whatever its
		// state or MAC.
		Int32 ret = 0;

		foreach(BaseEvent current in List) {
			if (current is not WakeEvent wakeEvent) {
				continue;
			}

			if (wakeEvent.Settings == null) {
				continue;
			}

			// The cast relies on a WakeEvent always carrying WakeEventSettings; other settings
			// types would throw here.
			WakeEventSettings settings = (WakeEventSettings)wakeEvent.Settings;

			if (enabledAndValid) {
				if (!wakeEvent.Enabled) {
					continue;
				}

				// An enabled wake event with no MAC ID cannot match a packet, so it is not counted
				// as valid.
				if (!settings.MacId.Populated()) {
					continue;
				}
			}

			++ret;
		} // for each wake event

		return ret;
	} // GetEnabledAndValidWakeEvents


	/// <summary>Gets all matching and valid <see cref="PingEvent">Ping events</see> that are currently enabled.</summary>
	internal Int32 GetEnabledAndValidPingEvents(Boolean enabledAndValid = false) {
		// Unlike the wake count, validity here only checks Enabled; there is no address test.
		Int32 ret = 0;

		foreach(BaseEvent current in List) {
			if (current is not PingEvent pingEvent) {
				continue;
			}

			if (pingEvent.Settings == null) {
				continue;
			}

			PingEventSettings settings = (PingEventSettings)pingEvent.Settings;

			if (enabledAndValid) {
				if (!pingEvent.Enabled) {
					continue;
				}
			}

			++ret;
		} // for each ping event

		return ret;
	} // GetEnabledAndValidPingEvents


	/// <summary>
	/// Goes through all events and their histories, removing excess items such that there won't ever be more than <see cref="AdvancedSettings.EventHistoryTotal">as many event_history items</see> as is dictated by the current settings.</summary>
	internal Int32 PruneHistoryItems() {
		// The limit is read from advanced settings each call, so changes apply at the next prune.
		Int32 allow = Program.App.Settings!.Advanced.EventHistoryTotal;
		if (allow < 0) {
			return 0;
		}

		Int32 removedItems = 0;

		foreach(BaseEvent current in List) {
			// Histories at or under the limit are left untouched.
			if (current.History.Count <= allow) {
				continue;
			}

			// If we have 12 items, but only want to allow 10, then that's 2 items we need to remove, starting at index 0
			var excess = current.History.Count - allow;
			removedItems += excess;
			// Removing from index 0 drops the oldest entries and keeps the newest, e.g. 12 items
			// with a limit of 10 removes 2.
			current.History.RemoveRange(0, excess);
		}

		return removedItems;
	} // PruneHistoryItems()
	#endregion

	#region --- Properties ---

	/// <summary>Gets or sets the list of <see cref="NT.Core.Events.BaseEvent">BaseEvent</see> instances.</summary>
	[Browsable(true)]
	[Category("Events")]
	[Description("All available user-defined Events.")]
	public List<BaseEvent> List { get; set; } = new();

	/// <summary>Gets or sets whether events triggered by Wake Actions should be ignored by the Wake Detection service or not.</summary>
	[Browsable(true)]
	[DefaultValue(true)]
	[Category("Events")]
	[Description("Determines whether wakes from Wake Actions should be ignored; prevents infinite loops should MAC IDs not be carefully considered. Default: True")]
	public Boolean IgnoreOwnWakeActions { get; set; } = true;

	/// <summary>Gets or sets whether events triggered by Ping Actions should be ignored by the Ping Detection service or not.</summary>
	[Browsable(true)]
	[DefaultValue(true)]
	[Category("Events")]
	[Description("Determines whether pings from Ping Actions should be ignored; prevents infinite loops should IPs not be carefully considered. Default: True")]
	public Boolean IgnoreOwnPingActions { get; set; } = true;
	#endregion
} // EventSettings
