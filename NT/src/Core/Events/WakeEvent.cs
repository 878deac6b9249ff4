using NT.Core.Network;
using Velberex;
using NT.Forms.Editors;
using NT.Core.Actions;
using NT.Common;

namespace NT.Core.Events
{
	/// <summary>
	/// Using a wake packet.
	/// </summary>
	public class WakeEvent : BaseEvent
	{
		// Wake

		private bool wakeListenerSubscribedTo;
		
		
	    /// <summary>
	    /// Holds the (cached) settings editor.
	    /// </summary>
	    private WakeEventEditor settingsEditor;

	    /// <summary>
	    /// Dedicated variable for storing the settings.
	    /// </summary>
	    private WakeEventSettings settings;



		#region BaseEvent Implementation

		/// <summary>
		/// Gets the event name.
		/// </summary>
		[Velberex.Ignore]
		public override string Name { get; } = "Wake";

		/// <summary>
		/// Gets the event GUID.
		/// </summary>
		[Velberex.Ignore]
		public override string Guid { get; } = "5D4354CB-27B3-4C82-B1B4-1CA3FDDAC7CD";

		/// <summary>
		/// Gets the event category.
		/// </summary>
		[Velberex.Ignore]
		public override string Category { get; } = "Network";

		/// <summary>
		/// Gets the event image.
		/// </summary>
		[Velberex.Ignore]
		public override ImageRef Image { get; } = "Wifi";

		/// <summary>
		/// Gets a description of the event.
		/// </summary>
		[Velberex.Ignore]
		public override string Description { get; } = "Detect a Wake On LAN event on the network.";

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
		public override string SettingsDescription { get; } = "Detect a wake on LAN event that is broadcast on the network. Specify the device that should trigger the wake event below; the Name field is optional.";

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
				// The editor is created on first use and cached.
				if (this.settingsEditor == null)
				{
					// The editor is bound to the settings object that existed when it was first
					// requested.
					this.settingsEditor = new WakeEventEditor((WakeEventSettings)this.Settings);
				}

				return this.settingsEditor;
			}
		}

		/// <summary>
		/// Gets/sets the Settings object used for additional event configuration.
		/// </summary>
		public override BaseEventSettings? Settings
		{
			get
			{
				if(this.settings == null)
				{
					this.settings = new WakeEventSettings() { Parent = this };
				}

				return this.settings;
			}
			set { this.settings = (WakeEventSettings)value; }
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
			// Reading Settings creates a default object when none is set, so this check does not
			// fail while that getter runs.
			if (this.Settings == null)
				return (false, "Settings object appear to be null!");

			return (true, null);
		}


		public override async Task<bool> StartWaitingForEvent()
		{
			// Wake

			if (!this.wakeListenerSubscribedTo)
			{
				WakeListener.OnWakeListenerEvent += this.WakeListener_OnWakeListenerEvent;
				this.wakeListenerSubscribedTo = true;
			}

			// Called on every start; the flag above only guards against attaching the handler
			// twice.
			WakeListener.Start();
			
			return await Task.FromResult(true);
		}

		public override Task StopWaitingForEvent()
		{
			// Wake
			if (this.wakeListenerSubscribedTo)
			{
				// Only this event's handler is detached; the shared listener keeps running for
				// others.
				WakeListener.OnWakeListenerEvent -= this.WakeListener_OnWakeListenerEvent;
				this.wakeListenerSubscribedTo = false;
			}

			return Task.FromResult(true);
		}

		private void WakeListener_OnWakeListenerEvent(object? sender, WakeListenerEventArgs e)
		{
			// Stamped first, so every received wake packet counts as detected, even ones rejected
			// below.
			this.Config.LastDetected = DateTime.Now;

			if(this.settings == null)
			{
				base.WriteHistory("Settings object appears to be null. Aborting.", HistoryItemSeverity.Error);
				return;
			}

			// A packet without a MAC ID cannot be matched against anything and is rejected.
			if(!e.WakePacket.MacId.Populated())
			{
				base.WriteHistory("e.WakePacket.MacId appears to be empty. Aborting.", HistoryItemSeverity.Error);
				return;
			}

			// A blank configured MAC matches any packet; otherwise the cleaned forms are compared
			// ignoring case.
			if (this.settings.MacIdCleaned.Populated() && !this.settings.MacIdCleaned.Equals(e.WakePacket.MacIdCleaned, StringComparison.OrdinalIgnoreCase))
			{
				// Mismatches go to the application log rather than the event history, so unrelated
				// packets on the network do not fill the history.
				Velberex.Windows.Forms.WindowsFramework.Instance.Log.Write($"{this.Name ?? "-"} WakeEvent got magic packet but it doesn't match, ignoring. Event Mac ID: {this.settings.MacIdCleaned ?? "-"}, Packet Mac ID: {e.WakePacket.MacIdCleaned ?? "-"}");
				return;
			}

			WriteHistory($"Wake received and matched from IP {e.WakePacket?.IpEndPoint?.ToString() ?? "- unknown -"}. MAC ID: {e.WakePacket?.MacId ?? " - unknown -"}", HistoryItemSeverity.Information);

			RaiseTriggeredEvent(new EventTriggeredArgs(this, e));
		}
	}
}
