/*
 * Sends Wake-on-LAN packets either to the MAC ID in its settings or, when relaying and the event
 * came from the wake listener, to the MAC ID of the received packet. The settings object and the
 * editor are created lazily and share one settings object. Execute does the validation and sending
 * on a thread-pool task, writes each outcome to the event history, and reports success only when
 * the send completes without throwing.
 */
using Velberex;
using Velberex.Win32;
using Velberex.Network.WakeOnLan;
using NT.Core.Events;
using NT.Core.Network;
using System;
using System.Threading.Tasks;
using Velberex.Windows;

namespace NT.Core.Actions
{
    public class WakeAction : BaseAction
    {
        #region Overrides

        [Ignore]
        public override string Guid { get; } = "9EF343E0-37CF-457D-A9B8-6DEB5798A07F";

        [Ignore]
        public override ActionOptions Options => ActionOptions.AllowManualRun;

        [Ignore]
        public override string Name { get; } = "Wake Device";

        [Ignore]
        public override string Category { get; } = "Network";

        [Ignore]
        public override SettingsEditorType EditorType => SettingsEditorType.Custom;

        [Ignore]
        public override ImageRef Image { get; } = (ImageRef)"Wifi";

        [Ignore]
        public override string Description { get; } = "Send wake on lan events to the network to wake devices.";

        private WakeActionEditor settingsEditor;

        [Ignore]
        public override NT.Forms.Editors.BaseSettingsEditor SettingsEditor
        {
            get
            {
                // Reading Settings here creates the settings object if it does not exist yet, so
                // the editor and the action share one instance.
                if (settingsEditor == null) settingsEditor = new WakeActionEditor((WakeActionSettings)Settings);
                return settingsEditor;
            }
        }

        private WakeActionSettings settings;
        public override BaseActionSettings Settings
        {
            get
            {
                if (settings == null) settings = new WakeActionSettings { Parent = this };
                return settings;
            }
            set => settings = (WakeActionSettings)value;
        }

        public override async Task<(bool, string?)> Execute(BaseActionData data)
        {
            // Tests the backing field rather than the Settings property, so if Settings was never
            // read or assigned this returns failure instead of creating defaults.
            if (settings == null) return (false, "Settings object appears to be null.");

            // With relaying on, an empty configured MAC ID is allowed here because the address can
            // come from the received packet.
            if (!settings.RelayWakeEvent && !settings.MacId.Populated())
            {
                data.BaseEvent?.WriteHistory("No MAC ID is specified.", HistoryItemSeverity.Information);
                return (false, "No MAC ID is specified.");
            }

            // Captured by the task below and set to true only as its last step, so every early
            // return inside the task leaves it false.
            bool success = false;

            await Task.Run(() =>
            {
                WakePacket wakePacket;

                if (settings.RelayWakeEvent)
                {
                    var eventArgs = data.EventArgs;
                    // Relaying uses the received packet only when the event data is
                    // WakeListenerEventArgs; other event sources fall back to the configured MAC
                    // ID.
                    if (eventArgs != null && eventArgs.BaseEventData is WakeListenerEventArgs wlea)
                    {
                        if (wlea.WakePacket != null && wlea.WakePacket.MacId.Populated())
                            wakePacket = new WakePacket(wlea.WakePacket.MacId);
                        else
                        {
                            data.BaseEvent?.WriteHistory($"[Action] Trying to relay a wake packet but no Mac ID seems to be in the received wake packet.", Core.Events.HistoryItemSeverity.Warning);
                            // Returns from the task only; Execute then reports (false, null).
                            return;
                        }
                    }
                    else wakePacket = new WakePacket(settings.MacId);
                }
                else wakePacket = new WakePacket(settings.MacId);
                    

                var validId = wakePacket.IsValid(WakeOptions.AllowNoChecksum);
                if (!validId.valid)
                {
                    data.BaseEvent?.WriteHistory($"[Action] MAC ID does not appear to be valid: {wakePacket.MacId ?? "- none specified -"}", HistoryItemSeverity.Error);
                    return;
                }

                // make sure the wake listener ignores this WOL packet if it's our own from another rule
                if (Program.App.Settings.Events.IgnoreOwnWakeActions)
                {
                    // The ignore list is shared with the listener, so the add runs under its lock;
                    // one entry for each packet sent.
                    lock (WakeListener.IgnoredWakeMacIds)
                    {
                        // Done before SendWake, so the entries are in place before any packet goes
                        // out.
                        WakeListener.IgnoredWakeMacIds.AddRange(Enumerable.Repeat(wakePacket.MacIdCleaned, settings.SendCount));
                    }
                }

                try
                {
                    // Passes the same AllowNoChecksum option used for validation when choosing the
                    // send target.
                    wakePacket.SendWake(settings.SendCount, WakeListener.Target(wakePacket, WakeOptions.AllowNoChecksum));
                }
                catch (Exception e)
                {
                    data.BaseEvent?.WriteHistory($"[Action] Error during wake packet send. MAC ID: {wakePacket.MacId ?? "- none specified -"}. Error: {e.Message}", HistoryItemSeverity.Error);
                    return;
                }

                data.BaseEvent?.WriteHistory($"[Action] Sent wake to {wakePacket.MacId}", HistoryItemSeverity.Information);
                success = true;
            });

            // The message part is always null here; failures inside the task are reported only
            // through the event history and a false result.
            return (success, null);
        }

        #endregion
    }
}
