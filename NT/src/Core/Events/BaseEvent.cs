using Velberex;
using NT.Common;
using NT.Core.Actions;
using NT.Forms;
using NT.Forms.Editors;
using NT.Forms.ListViewItems;
using NT.Settings;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;

namespace NT.Core.Events;

/// <summary>
/// Base class for every watchable event; a subclass supplies its identity and its start/stop logic,
/// and this class keeps a size-capped history and raises OnEventTriggered.
/// </summary>
[DebuggerDisplay("Event: {Name}")]
[JsonDerivedType(typeof(WakeEvent), nameof(WakeEvent)), JsonDerivedType(typeof(PingEvent), nameof(PingEvent))]
public abstract class BaseEvent
{
    #region Public Delegates

    public delegate void EventTriggeredHandler(object sender, EventTriggeredArgs e);

    #endregion Public Delegates

    public event EventTriggeredHandler OnEventTriggered;

    [DefaultValue(true)]
    public bool Enabled { get; set; } = true;

    [Browsable(true)]
    [Category("Event")]
    [Description("The meta-settings for the BaseEvent.")]
    public BaseEventConfig Config { get; set; } = new();

    [JsonObjectCreationHandling(JsonObjectCreationHandling.Populate)] // kept across sessions: read into this list
    public List<HistoryItem> History { get; } = [];

    /// <summary>
    /// The handler is attached to the Actions collection that exists at construction; if Config is
    /// replaced later, the new collection is not watched.
    /// </summary>
    public BaseEvent()
    {
        Config.Actions.CollectionChanged += Actions_CollectionChanged;
    }

    /// <summary>
    /// Prepares to wait for the desired event.
    /// </summary>
    public abstract Task<bool> StartWaitingForEvent();

    /// <summary>
    /// Stops waiting for the desired event.
    /// </summary>
    public abstract Task StopWaitingForEvent();

    [Ignore]
    public virtual string SettingsDescription => null;

    [Ignore]
    public virtual SettingsEditorType EditorType { get; }

    [Ignore]
    public virtual BaseSettingsEditor SettingsEditor => null;

    #region Public Properties

    [Browsable(true)]
    [Category("Event")]
    [Ignore]
    [Description("The EventListViewItem that represents the BaseEvent within a ListView control.")]
    public EventListViewItem ListViewItem { get; set; }

    [Ignore]
    public virtual bool IsWaiting { get; set; }

    [Ignore]
    public abstract bool EventHasSubscriber { get; set; }

    [Ignore]
    public abstract string Name { get; }

    public abstract string Guid { get; }

    [Ignore]
    public abstract string Category { get; }

    [Ignore]
    public abstract ImageRef Image { get; }

    [Ignore]
    public abstract string Description { get; }

    public abstract BaseEventSettings Settings { get; set; }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Whether the Event is capable of waiting for its specific event.
    /// For example, some Events, such as the ScheduleEvent, would be incapable of waiting
    /// if the user hadn't define a schedule.
    /// </summary>
    /// <returns></returns>
    public abstract (bool Success, string Error) CanWaitForEvent();

    #endregion Public Methods

    private void Actions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Column 1 of the list row shows the action count, so changes to the collection keep that
        // cell up to date.
        if (ListViewItem.IsAvailable())
        {
            ListViewItem.SubItems[1].Text = Config.Actions.Count.ToString("N0");
        }
    }

    /// <summary>
    /// Lets callers refresh the count without a real collection change; Reset is used when no item
    /// list is given.
    /// </summary>
    internal void ActionsListChanged(NotifyCollectionChangedAction action = NotifyCollectionChangedAction.Reset, List<BaseAction> items = null)
    {
        if (items is not null)
        {
            Actions_CollectionChanged(Config.Actions, new(action, items));
        }
        else
        {
            Actions_CollectionChanged(Config.Actions, new(action));
        }
    }

    /// <summary>
    /// Keeps at most EventHistoryTotal items, with the oldest first. A limit of zero or less turns
    /// recording off completely.
    /// </summary>
    public void WriteHistory(string text, HistoryItemSeverity severity = HistoryItemSeverity.Information)
    {
        // Don't even collect, if the user doesn't want it:
        if (Program.App.Settings.Advanced.EventHistoryTotal <= 0)
        {
            return;
        }

        // History items are added to the end of the list, meaning the first in the
        // list is the oldest. So, we want to remove from the top:
        if (History.Count >= Program.App.Settings.Advanced.EventHistoryTotal)
        {
            History.RemoveAt(0);
        }

        HistoryItem item = new(text, severity);
        History.Add(item);

        if (Common.Forms.MainForm.IsAvailable())
        {
            Common.Forms.MainForm.PopulateEventHistoryItem(item, this);
        }
    }

    public void RaiseTriggeredEvent(EventTriggeredArgs e)
    {
        // LastTriggered is stamped on the event carried in the args, which may differ from this
        // instance.
        e.BaseEvent.Config.LastTriggered = DateTime.Now;

        if (OnEventTriggered is not null)
        {
            OnEventTriggered?.Invoke(this, e);
        }
    }
}

[DebuggerDisplay("[{Time}] {Severity}: {Text}")]
public class HistoryItem
{
    /// <summary>
    /// Time is fixed at construction; deserialized items read back their original time.
    /// </summary>
    [DefaultValue(null)]
    public DateTime? Time { get; init; } = DateTime.Now;

    public HistoryItem(string text, HistoryItemSeverity severity = HistoryItemSeverity.Information)
    {
        Text = text;
        Severity = severity;
    }

    public HistoryItem()
    {

    }

    [DefaultValue(HistoryItemSeverity.Information)]
    public HistoryItemSeverity Severity { get; init; }

    [DefaultValue(null)]
    public string Text { get; init; }
}

public class EventTriggeredArgs(BaseEvent baseEvent, EventArgs eventArgs) : EventArgs
{
    #region Public Properties

    public BaseEvent BaseEvent { get; init; } = baseEvent;

    public EventArgs BaseEventData { get; init; } = eventArgs;

    #endregion Public Properties
}

[JsonDerivedType(typeof(WakeEventSettings), nameof(WakeEventSettings)), JsonDerivedType(typeof(PingEventSettings), nameof(PingEventSettings))]
public class BaseEventSettings()
{
    [Ignore]
    public BaseEvent Parent { get; set; }
}
