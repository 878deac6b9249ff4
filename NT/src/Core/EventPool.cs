/*
 * Manages the built-in event types and the events stored in settings: it registers the pool,
 * prunes and relinks stored events, and starts or stops their waiting. WaitForEvent subscribes the
 * shared trigger handler at most once per event before starting it, and StopWaitingForEvent
 * removes that subscription. When an event fires, the handler plays its sound and then runs the
 * event's enabled actions one after another. The Enabled switch separately starts or shuts down
 * the wake and ping listeners and keeps two menu items in step.
 */
using Velberex;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NT.Core.Events;
using static NT.Common.Forms;
using NT.Common;
using NT.Core.Actions;
using NT.Core.Network;

namespace NT.Core
{
    internal static class EventPool
    {
        private static bool enabled = true;
        internal static bool Enabled
        {
            get => enabled;

            // Every assignment starts or shuts down both listeners, even when the value is
            // unchanged. The menu sync is skipped when MainForm is not available.
            set
            {
                // enables or disables all events
                enabled = value;

                if (enabled)
                {
                    WakeListener.Start();
                    PingListener.Start();
                }
                else
                {
                    WakeListener.Shutdown();
                    PingListener.Shutdown();
                }

                // keep the menus checked

                if (!MainForm.IsAvailable())
                    return;

                MainForm.ctxListenMode_OtherEvents.Checked = enabled;
                MainForm.ctxSystray_EnabledEvents_Other.Checked = enabled;
            }
        }

        public static Dictionary<string, BaseEvent> List { get; set; } = new Dictionary<string, BaseEvent>();

        /// <summary>
        /// Adding the same Guid twice throws, so this must run only once against an empty List.
        /// </summary>
        internal static void Initialize()
        {
            WakeEvent eventWake = new WakeEvent();
            EventPool.List.Add(eventWake.Guid, eventWake);

            PingEvent eventPing = new PingEvent();
            EventPool.List.Add(eventPing.Guid, eventPing);
        }

        internal static void PruneExcessEvents()
        {
            int maxEventsAllowed = Edition.TotalEvents;
            // Unlike ActionPool, this prunes the event list itself, and a save follows only when
            // at least one event was removed.
            int removedEventsCount = Program.App.Settings.Events.List.Prune(maxEventsAllowed);
            if (removedEventsCount > 0)
            {
                Program.App.Settings.Save();
            }
        }

        internal static void HydrateEventConfigs()
        {
            List<BaseEvent> events = Program.App.Settings.Events.List;
            foreach (BaseEvent baseEvent in events)
            {
                baseEvent.Config.Parent = baseEvent;
            }
        }

        internal static BaseEvent GetEventByGuid(string guid)
        {
            foreach (KeyValuePair<string, BaseEvent> pair in List)
            {
                if (pair.Value.Guid.Equals(guid, StringComparison.OrdinalIgnoreCase))
                {
                    return pair.Value;
                }
            }

            return null;
        }

        internal static void WaitForEvents()
        {
            // Start waiting for all events that should be waited for (that the user has enabled)

            List<BaseEvent> events = Program.App.Settings.Events.List;
            foreach (BaseEvent baseEvent in events)
            {
                // The result is discarded. Events that are already waiting, disabled or unable to
                // wait are skipped inside WaitForEvent.
                _ = WaitForEvent(baseEvent);
            }
        }

        internal static bool WaitForEvent(BaseEvent baseEvent)
        {
            // Returns true only when waiting was started here. For example, a disabled event
            // returns false at the second check, and an event whose CanWaitForEvent fails also
            // logs the reason.
            if (baseEvent.IsWaiting)
            {
                return false;
            }

            if (!baseEvent.Config.Enabled)
            {
                return false;
            }

            (bool canWait, string reason) = baseEvent.CanWaitForEvent();
            if (!canWait)
            {
                Program.App.Log.Write($"{baseEvent.Name} cannot wait for its events because: {reason}");
                return false;
            }

            // The flag keeps the handler from being added twice, which would run every action
            // twice per trigger.
            if (!baseEvent.EventHasSubscriber)
            {
                baseEvent.OnEventTriggered += Event_OnEventTriggered;
                baseEvent.EventHasSubscriber = true;

            }

            baseEvent.StartWaitingForEvent();

            return true;
        }

        internal static void StopWaitingForEvents()
        {
            // Stop waiting for all events that are waiting.

            List<BaseEvent> events = Program.App.Settings.Events.List;
            foreach (BaseEvent baseEvent in events)
            {
                StopWaitingForEvent(baseEvent);
            }
        }

        internal static void StopWaitingForEvent(BaseEvent baseEvent)
        {
            // Unsubscribes even an event that is not waiting, so a later WaitForEvent subscribes
            // afresh.
            if (baseEvent.EventHasSubscriber)
            {
                baseEvent.OnEventTriggered -= Event_OnEventTriggered;
                baseEvent.EventHasSubscriber = false;
            }

            if (!baseEvent.IsWaiting)
            {
                return;
            }

            baseEvent.StopWaitingForEvent();
        }

        private static async void Event_OnEventTriggered(object sender, EventTriggeredArgs e)
        {
            // Event is handled here.
            BaseEvent baseEvent = (BaseEvent)sender;

            // Play sound
            if (Program.App.Settings.Advanced.PlaySounds && baseEvent.Config.SoundForTriggered.Populated())
            {
                // Plays only when sounds are enabled globally and the event has a sound set. This
                // call is awaited before any action starts.
                await Sounds.Play(baseEvent.Config.SoundForTriggered);
            } 

            // Execute Associated Actions

            for (int i = 0; i < baseEvent.Config.Actions.Count; i++)
            {
                // Actions run in list order, and each is awaited before the next, so a slow action
                // delays the rest. Disabled actions are skipped, and each enabled one gets its own
                // BaseActionData built from the event and the trigger arguments.
                BaseAction action = baseEvent.Config.Actions[i];
                if (!action.Config.Enabled)
                {
                    continue;
                }

                BaseActionData actionData = new BaseActionData(baseEvent, e);
                await action.Execute(actionData);
            }
        }
    }
}
