/*
 * Holds an event's editable settings (name, enabled flag, detection and trigger times, sound and
 * action list) and pushes changes back to the event it belongs to. Setting Parent also copies that
 * event's Guid, so Guid stays null until a parent is assigned. The Name and Enabled setters update
 * the parent's list view item when it is available, and Enabled also starts or stops waiting for
 * the event through the event pool.
 */
using Velberex;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
namespace NT.Core.Actions;
public class BaseEventConfig {

    public BaseEventConfig(NT.Core.Events.BaseEvent baseEvent) {
        this.Parent = baseEvent;
    }
    public BaseEventConfig() : base() { }

    #region Private Variables

    [Velberex.Ignore]
    private NT.Core.Events.BaseEvent parent;

    [DefaultValue(null)]
    private string name;

    private bool enabled = true;

    #endregion
    #region Public Properties

    [Velberex.Ignore]
    public NT.Core.Events.BaseEvent Parent {
        get => parent;
        set {
            parent = value;
            // Guid always follows the parent, so assigning a null parent also clears Guid.
            Guid = parent?.Guid;
        }
    }
    [DefaultValue(null)]
    public string Name {
        get => name;
        set {
            name = value;
            if (parent != null && parent.ListViewItem.IsAvailable()) {
                // When the config's own name is not populated, the list entry shows the parent's
                // Name instead.
                parent.ListViewItem.Text = name.Populated() ? name : parent.Name;
            }
        }
    }
    public string Guid { get; private set; }
    [Browsable(true), DefaultValue(true)]
    [Category("Action")]
    [Description("Determines whether the BaseAction is enabled. Default: True")]
    public bool Enabled {
        get => enabled;
        set {
            enabled = value;
            // With no parent, only the field changes: nothing starts or stops waiting and no list
            // item is touched.
            if (parent != null) {
                if (enabled) {
                    // Through the pool, so an event that was off at start also gets its actions run.
                    NT.Core.EventPool.WaitForEvent(parent);
                } else {
                    parent.StopWaitingForEvent();
                }
                if (parent.ListViewItem.IsAvailable()) {
                    parent.ListViewItem.Checked = enabled;
                }
            }
        }
    }
    [DefaultValue(null)]
    public DateTime? LastDetected { get; set; }
    [DefaultValue(null)]
    public DateTime? LastTriggered { get; set; }
    [DefaultValue(null)]
    public string SoundForTriggered { get; set; }

    /// <summary>
    /// Starts as an empty collection, so a fresh config has no actions.
    /// </summary>
    public ObservableCollection<NT.Core.Actions.BaseAction> Actions { get; set; } = new ObservableCollection<NT.Core.Actions.BaseAction>();

    #endregion
}
