/*
 * Holds one instance of each built-in action type, keyed by its Guid, and repairs the actions
 * stored in the loaded settings. Initialize fills the pool. PruneExcessActions trims each event's
 * action list to the Edition limit and saves when anything was removed. HydrateActionConfigs links
 * every stored action back to its event, and its config and settings back to the action.
 * GetActionByGuid finds pool entries regardless of letter case.
 */
using Velberex;
using NT.Core.Actions;
using NT.Core.Actions.Application;
using NT.Core.Actions.ProcessAction;
using NT.Core.Events;
using NT.Settings;
using System;
using System.Collections.Generic;

namespace NT.Core
{
    internal static class ActionPool
    {
        /// <summary>
        /// This holds the instances created by Initialize and is separate from the per-event action
        /// lists kept in settings.
        /// </summary>
        public static Dictionary<string, BaseAction> List { get; set; } = new Dictionary<string, BaseAction>();

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so a second call fails on the first action
        /// unless List is cleared first.
        /// </summary>
        internal static void Initialize()
        {
            WindowStateAction actionWindow = new WindowStateAction();
            ActionPool.List.Add(actionWindow.Guid, actionWindow);

            ProcessAction actionProcess = new ProcessAction();
            ActionPool.List.Add(actionProcess.Guid, actionProcess);

            WakeAction actionWake = new WakeAction();
            ActionPool.List.Add(actionWake.Guid, actionWake);

            PingAction actionPing = new PingAction();
            ActionPool.List.Add(actionPing.Guid, actionPing);

            SystemPowerAction actionSystemPower = new SystemPowerAction();
            ActionPool.List.Add(actionSystemPower.Guid, actionSystemPower);

            AppAction actionApp = new AppAction();
            ActionPool.List.Add(actionApp.Guid, actionApp);
        }

        
        internal static void PruneExcessActions()
        {
            bool saveRequired = false;
            int maxActionsAllowed = Edition.TotalActions;
            List<BaseEvent> events = Program.App.Settings.Events.List;
            foreach (BaseEvent baseEvent in events)
            {
                // Each event's list is pruned on its own against the same limit, and any positive
                // count leads to a single save after the loop.
                int removedActionsCount = ListExtensions.Prune(baseEvent.Config.Actions, maxActionsAllowed);
                if (removedActionsCount > 0) saveRequired = true;
            }

            if (saveRequired)
            {
                Program.App.Settings.Save(); 
            }
        }
        
        internal static void HydrateActionConfigs()
        {
            List<BaseEvent> events = Program.App.Settings.Events.List;
            foreach (BaseEvent baseEvent in events)
            {
                var eventActions = baseEvent.Config.Actions;
                foreach (BaseAction baseAction in eventActions)
                {
                    // Settings is optional on an action, so the back-link is set only where a
                    // settings object exists.
                    if (baseAction.Settings is not null)
                    {
                        baseAction.Settings.Parent = baseAction;
                    }

                    // each action has an inner and outer config

                    baseAction.Parent = baseEvent;                  // outer

                    baseAction.Config.Parent = baseAction;          // inner
                }
            }

            
        }

        internal static BaseAction GetActionByGuid(string guid)
        {
            foreach (KeyValuePair<string, BaseAction> pair in List)
            {
                // The comparison ignores case rather than using the dictionary key, so a Guid that
                // differs only in letter case still matches. Returns null when no entry matches.
                if (pair.Value.Guid.Equals(guid, StringComparison.OrdinalIgnoreCase))
                {
                    return pair.Value;
                }
            }

            return null;
        }
    }
}
