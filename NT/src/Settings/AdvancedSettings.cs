using System;
using System.Net.Sockets;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Velberex;

namespace NT.Settings {
	/// <summary>Advanced settings that figure less prominently in the grander scheme of things.</summary>
	public class AdvancedSettings {
		/// <summary>
		/// Backing field for the clamped property below; 7 matches its DefaultValue.
		/// </summary>
		private Int32 updateCheckFrequencyInDays = 7;
		/// <summary>Gets or sets a value which determines how often to check for updates to the application, in days.</summary>
		[Category("Startup")]
		[Description("How often to check for updates to the application, in days. Default: 7")]
		[DefaultValue(7)]
		public Int32 UpdateCheckFrequencyInDays {
			get => updateCheckFrequencyInDays;
			// The raw value is stored first and then corrected, so the field briefly holds
			// out-of-range input.
			set {
				updateCheckFrequencyInDays = value;

				// Zero or negative becomes 1, so at least one day always passes between checks.
				if (updateCheckFrequencyInDays <= 0) {
					updateCheckFrequencyInDays = 1;
					return;
				}

				// The upper bound is 1825 days, e.g. setting 4000 stores 1825.
				if (updateCheckFrequencyInDays > 1825) { // (5 * 365)
					updateCheckFrequencyInDays = 1825;
				}
			}
		} // Updates.UpdateCheckFrequencyInDays

		/// <summary>Gets or sets the port to listen for ping packets on.</summary>
		[Category("Network: Ping Event")]
		[Description("The port to listen on; a value of 0 (zero) denotes all ports/interfaces. Default: 0")]
		[DefaultValue(0)]
		public Int32 PingPort { get; set; }

		/// <summary>Gets or sets any socket flags to use when listening for Ping events.</summary>
		[Browsable(true)]
		[DefaultValue(typeof(SocketFlags), "None")]
		[Category("Network: Ping Event")]
		[Description("Any additional flags for the creation of the Ping socket. Default: None")]
		public SocketFlags PingSocketFlags { get; set; }

		/// <summary>Gets or sets the EndPoint to bind to to listen for Ping packets.</summary>
		[Category("Network: Ping Event")]
		[Description("The EndPoint to bind to to listen for Ping packets. Default: 127.0.0.1")]
		[DefaultValue("127.0.0.1")]
		public String PingLocalEndPointIp { get; set; } = "127.0.0.1";

		/// <summary>Gets or sets the size of the array used to receive received packet data via sockets.</summary>
		[Browsable(true)]
		[DefaultValue(4096)]
		[Category("Network")]
		[Description("The size of the socket receive buffer, in bytes. Default: 4096")]
		public Int32 BufferSize { get; set; } = 4096;

		/// <summary>
		/// Backing field for WakePort; 9 matches the DefaultValue attribute.
		/// </summary>
		private Int32 wakePort = 9;
		/// <summary>Gets or sets the port to listen for Wake on LAN packets on.</summary>
		[Browsable(true)]
		[DefaultValue(9)]
		[Category("Network: Wake Event")]
		[Description("The port to listen for wake on LAN on. Range is 0 - 65535. Default: 9")]
		public Int32 WakePort {
			get => wakePort;
			// Out-of-range ports are clamped rather than rejected, e.g. -5 becomes 0 and 70000
			// becomes 65535.
			set => wakePort = value.Clamp(0, 65535);
		} // K Settings.Advanced.WakePort

		/// <summary>Gets or sets whether wake packets must be correctly formed in order to be considered as a candidate for triggering.</summary>
		[Browsable(true)]
		[DefaultValue(true)]
		[Category("Network: Wake Event")]
		[Description("Determines whether wake packets need to be compliant with the official internet specification in order to be considered for matching Events. Default: True")]
		public Boolean WakePacketCorrectlyFormed { get; set; } = true;

		/// <summary>Gets or sets the address that the wake packets this application sends go to.</summary>
		[Browsable(true)]
		[DefaultValue("255.255.255.255")]
		[Category("Network: Wake Event")]
		[Description("The address to send wake packets to (Wake Device actions, Test Wake and the Event Monitor); 255.255.255.255 broadcasts them to the network. Default: 255.255.255.255")]
		public String WakeSendIp { get; set; } = "255.255.255.255";

		/// <summary>Gets or sets whether sound effects should be heard when defined in certain user options.</summary>
		[Browsable(true)]
		[DefaultValue(true)]
		[Category("Audio")]
		[Description("Determines whether any sound effects that have been sent on Actions, Events, or elsewhere should be played if specified. Default: True")]
		public Boolean PlaySounds { get; set; } = true;

		/// <summary>
		/// Backing field for EventHistoryTotal; 30 matches its DefaultValue.
		/// </summary>
		private Int32 eventHistoryTotal = 30;
		/// <summary>Gets or sets how many items that Event History should retain between sessions.</summary>
		[Browsable(true)]
		[DefaultValue(30)]
		[Category("Events")]
		[Description("The number of items that should be retained within Event History across sessions. Default: 30")]
		public Int32 EventHistoryTotal {
			get => eventHistoryTotal;
			// Negatives become 0, so the history limit is never negative and PruneHistoryItems'
			// allow < 0 branch is not reached through this setter.
			set => eventHistoryTotal = Math.Max(0, value);
		} // Settings.Events.EventHistoryTotal

		/// <summary>Gets or sets the amount of total history items that should be retained; to prevent a RAM leak.</summary>
		[Browsable(false)]
		[DefaultValue(500)]
		[Category("Event Monitor")]
		[Description("How many events the Event Monitor should remember in a session. Older events will be removed. Default: 500")]
		[SuppressMessage(
			"Maintainability",
			"CA1508:Avoid dead conditional code",
			Justification = "Nonsense; this is settable - the code analysis manager is just not picking up the deserialization")]
		public Int32 EventMonitorHistoryTotal { get; set; } = 500;

		/// <summary>Gets or sets whether a prompt to confirm deleting an Action should be shown or not prior to deleting.</summary>
		[Browsable(true)]
		[DefaultValue(false)]
		[Category("Interface")]
		[Description("Whether a confirmation dialog should be shown before deleting an Action. Default: False")]
		public Boolean ConfirmActionDeletion { get; set; }

		/// <summary>Gets or sets how long to show notifications on the main form when events are detected on the network.</summary>
		[Browsable(true)]
		[DefaultValue(1500)]
		[Category("Interface")]
		[Description("How long, in milliseconds, to display a notification when an event was detected on the network; requires the corresponding Interface option to be enabled. Default: 1500 (1.5 seconds)")]
		public Int32 EventNotificationToastInterval { get; set; } = 1500;

		/// <summary>Gets or sets whether a prompt to confirm deleting an Event should be shown or not prior to deleting an Event that has actions.</summary>
		[Browsable(true)]
		[DefaultValue(true)]
		[Category("Interface")]
		[Description("Whether a confirmation dialog should be shown before deleting an Event if that Event contains at least one Action. Default: True")]
		public Boolean ConfirmEventDeletion { get; set; } = true;

		/// <summary>Gets or sets the MAC ID to use when simulating new Wake events via the Event Monitor.</summary>
		[Category("Event Monitor")]
		[Description("The MAC ID to use for simulating wake events via the Event Monitor window. Default: 11:22:33:44:55:66")]
		[DefaultValue("11:22:33:44:55:66")]
		public String SimulateWakePacketMacId { get; set; } = "11:22:33:44:55:66";

		/// <summary>Gets or sets the IP or host name to use when simulating new Ping events via the Event Monitor.</summary>
		[Category("Event Monitor")]
		[Description("The IP address or host name to use for simulating ping events via the Event Monitor window. Default: 127.0.0.1")]
		[DefaultValue("127.0.0.1")]
		public String SimulatePingPacketIp { get; set; } = "127.0.0.1";
	} // AdvancedSettings
} // NT.Settings
