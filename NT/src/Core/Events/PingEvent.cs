using System.Net;
using System.Net.Sockets;
using System.Text;
using Velberex;
using NT.Core.Network;
using NT.Core.Actions;
using NT.Forms.Editors;

namespace NT.Core.Events
{
	/// <summary>
	/// Using a ping.
	/// </summary>
	public class PingEvent : BaseEvent
	{
		// Ping

		private bool pingListenerSubscribedTo;

		/// <summary>
		/// Holds the (cached) settings editor.
		/// </summary>
		private PingEventEditor settingsEditor;

		/// <summary>
		/// Dedicated variable for storing the settings.
		/// </summary>
		private PingEventSettings settings;



		#region BaseEvent Implementation

		/// <summary>
		/// Gets the event name.
		/// </summary>
		[Velberex.Ignore]
		public override string Name { get; } = "Ping";

		/// <summary>
		/// Gets the event GUID.
		/// </summary>
		[Velberex.Ignore]
		public override string Guid { get; } = "CB41BCED-CF1C-4DFB-8824-A0402AB63F64";

		/// <summary>
		/// Gets the event category.
		/// </summary>
		[Velberex.Ignore]
		public override string Category { get; } = "Network";

		/// <summary>
		/// Gets the event image.
		/// </summary>
		[Velberex.Ignore]
		public override Velberex.ImageRef Image { get; } = "ClientNetwork";

		/// <summary>
		/// Gets a description of the event.
		/// </summary>
		[Velberex.Ignore]
		public override string Description { get; } = "Receive a ping packet from the network.";

		/// <summary>
		/// Gets the description that describes this type of event. When the event is within the 
		/// Event List, this **should** be used to describe events within the list (rather than the Description above).
		/// </summary>
		/// <remarks>
		/// This seems like duplication of functionality but is used because the Description or Description
		/// may be more generalised and not relevant in such a specific place as a list, for instance description
		/// may not mention "Use the settings parameter to make this behaviour more specific", etc.
		/// </remarks>
		[Velberex.Ignore]
		public override string SettingsDescription { get; } = "Receive a ping packet from the network. Specify the IP address of the device that should trigger this event, or leave blank to allow all devices to be triggers.";

		/// <summary>
		/// Gets the settings editor type.
		/// </summary>
		[Velberex.Ignore]
		public override SettingsEditorType EditorType { get; } = SettingsEditorType.Custom;

		/// <summary>
		/// Gets the editor used to make changes to this object.
		/// </summary>
		[Velberex.Ignore]
		public override BaseSettingsEditor SettingsEditor
		{
			get
			{
				// The editor is created on first use and cached, so it keeps editing whichever
				// settings object existed at that moment; a later Settings assignment is not seen
				// by it.
				if (this.settingsEditor == null)
				{
					this.settingsEditor = new PingEventEditor((PingEventSettings)this.Settings);
				}

				return this.settingsEditor;
			}
		}

		/// <summary>
		/// Gets/sets the Settings object used for additional event configuration.
		/// </summary>
		public override BaseEventSettings Settings
		{
			get
			{
				if (this.settings == null)
				{
					// Created on demand with Parent set, so a caller reading Settings never gets
					// null.
					this.settings = new PingEventSettings() { Parent = this };
				}

				return this.settings;
			}
			set { this.settings = (PingEventSettings)value; }
		}

		/// <summary>
		/// Is a subscriber subscribed to this event?
		/// </summary>
		[Velberex.Ignore]
		public override bool EventHasSubscriber { get; set; } = false;

		#endregion

		/// <summary>
		/// Can we wait for this event type to occur at this point in time?
		/// </summary>
		/// <returns>true if this object is capable of listening for such an event; otherwise false, together with the reason we can't wait right now.</returns>
		public override (bool, string) CanWaitForEvent()
		{
			return (true, null);
		}


		public override async Task<bool> StartWaitingForEvent()
		{
			// Ping

			if (!this.pingListenerSubscribedTo)
			{
				// The flag keeps the handler from being added twice when waiting is started again
				// without a stop.
				PingListener.OnPingListenerEvent += this.PingListener_OnPingListenerEvent;
				this.pingListenerSubscribedTo = true;
			}

			// Called on every start, even when the handler was already attached.
			PingListener.Start();

			return await Task.FromResult(true);
		}

		public override Task StopWaitingForEvent()
		{
			// Ping
			if (this.pingListenerSubscribedTo)
			{
				// Only the handler is removed; the shared listener is left running.
				PingListener.OnPingListenerEvent -= this.PingListener_OnPingListenerEvent;
				this.pingListenerSubscribedTo = false;
			}


			return Task.FromResult(true);
		}

		private void PingListener_OnPingListenerEvent(object? sender, PingListenerEventArgs e)
		{
			// Reads the field rather than Settings, so an event whose settings were never read or
			// assigned stops here instead of creating defaults.
			if (this.settings == null)
			{
				base.WriteHistory("Settings object appears to be null. Aborting.", HistoryItemSeverity.Error);
				this.Config.LastDetected = DateTime.Now;
				return;
			}

			// With no sender address there is nothing to filter on; the detection time is still
			// recorded so the ignore window keeps running.
			if (e.RemoteIPEndPoint == null)
			{
				this.Config.LastDetected = DateTime.Now;
				return;
			}

			// A value of zero or less turns the ignore window off and every ping goes on to the
			// address filter.
			if (this.settings.SubsequentIgnoreInterval > 0)
			{
				// We need to ignore subsequent events inside time frames
				// Ensures that broken pings don't cause an event blitz
				if (this.Config.LastDetected is DateTime lastDetected)
				{
					// Example: with 2500 and the last ping 1000ms ago, this ping is dropped; at
					// 3000ms ago it passes.
					if ((DateTime.Now - lastDetected).TotalMilliseconds < this.settings.SubsequentIgnoreInterval)
					{
						// Resetting moves the window forward, so a steady stream of pings closer
						// than the interval keeps being ignored until a gap as long as the
						// interval occurs.
						if (this.settings.SubsequentIgnoreIntervalResetOnPing)
							this.Config.LastDetected = DateTime.Now;

						return;
					}
				}
			}

			// Stamped before the address filter, so pings from non-matching sources also open or
			// extend the ignore window.
			this.Config.LastDetected = DateTime.Now;

			// A blank source matches every sender; otherwise the text is compared with the sender
			// address as text, so a differently written form of the same address does not match.
			if (!this.settings.SourceIp.Populated() || (this.settings.SourceIp.Equals(e.RemoteIPEndPoint.Address.ToString(), StringComparison.OrdinalIgnoreCase)))
			{
				WriteHistory($"[Action] Receieved a matching ping from {e.RemoteIPEndPoint.Address.ToString() ?? "- unknown -"}.", HistoryItemSeverity.Information);

				RaiseTriggeredEvent(new EventTriggeredArgs(this, e));
			}
		}


		#region Internal Classes

		/// <summary>
		/// Object that represents a socket as well as its buffer and a remote endpoint.
		/// </summary>
		private class SocketStateData
		{
			// CONSTANTS

			/// <summary>
			/// Maximum size for the buffer.
			/// </summary>
			public const int BUFFER_SIZE = 1024;

			// VARS

			/// <summary>
			/// The socket client (based on the remote endpoint).
			/// </summary>
			public Socket Socket;

			/// <summary>
			/// A remote endpoint that this client relfects.
			/// </summary>
			public EndPoint remoteEndPoint;

			/// <summary>
			/// Holds the data buffer.
			/// </summary>
			public byte[] buffer = new byte[BUFFER_SIZE];

			/// <summary>
			/// A string builder instance containing all buffered data.
			/// </summary>
			public StringBuilder sb = new();

			/// <summary>
			/// Creates a new instance of PingEvent.SocketStateData.
			/// </summary>
			/// <param name="socket"></param>
			/// <param name="endPoint"></param>
			public SocketStateData(Socket socket, EndPoint endPoint)
			{
				this.Socket = socket;
				this.remoteEndPoint = endPoint;
			}
		}
		#endregion
	}
}
