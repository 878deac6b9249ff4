using Velberex;
using Velberex.Windows.Forms;
using NT.Core.Events;
using NT.Forms.Editors;
using NT.Forms.ListViewItems;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;
using Guid = System.Guid;

namespace NT.Core.Actions;

/// <summary>Provides functionality for the Actions system.</summary>
[DebuggerDisplay("Action: {Name} ({Guid})")]
[JsonDerivedType(typeof(AppAction), nameof(AppAction)), JsonDerivedType(typeof(Application.WindowStateAction), nameof(Application.WindowStateAction))]
[JsonDerivedType(typeof(ProcessAction.ProcessAction), nameof(ProcessAction.ProcessAction)), JsonDerivedType(typeof(WakeAction), nameof(WakeAction))]
[JsonDerivedType(typeof(PingAction), nameof(PingAction)), JsonDerivedType(typeof(SystemPowerAction), nameof(SystemPowerAction))]
public abstract class BaseAction
{
    #region Properties

    [Ignore] public abstract string Name { get; }
    /// <remarks>Must be unique to identify missing Actions after application update.</remarks>
    public abstract string Guid { get; }

    [Ignore] public abstract string Category { get; }
    [Ignore] public abstract ImageRef Image { get; }
    [Ignore] public abstract string Description { get; }

    // ---

    [Ignore] public BaseEvent? Parent { get; set; } = null;

    // ---

    [Ignore] public virtual ActionOptions Options { get; }
    [Ignore] public virtual SettingsEditorType EditorType { get; }
    [Ignore] public virtual BaseSettingsEditor SettingsEditor { get; }
    public virtual BaseActionSettings Settings { get; set; }

    // ---

    [Browsable(true), Category("Action"), Ignore, Description("The ActionListViewItem that represents the BaseAction within a ListView control.")]
    public ActionListViewItem ListViewItem { get; set; } = null!;
    [Browsable(true), Category("Action"), Description("The meta-settings for the BaseAction.")]
    public BaseActionConfig Config { get; set; } = new BaseActionConfig();

    #endregion

    public abstract Task<(bool, string?)> Execute(BaseActionData data);
}

/// <summary>Default configuration settings for BaseAction instances.</summary>
public class BaseActionConfig
{
    #region Constructor(s)

    /// <summary>Creates a new instance of BaseActionConfig with a valid Parent.</summary>
    /// <param name="action">The parent action that will own this config.</param>
    public BaseActionConfig(BaseAction action)
    {
        // Assigns through the property, so Guid takes the action's Guid.
        Parent = action;
    }

    /// <summary>Creates a new instance of BaseActionConfig with a new UUID and no parent. Make sure to assign the Parent and Guid.</summary>
    /// <remarks>This constructor is required for inheritors!</remarks>
    public BaseActionConfig() { }

    #endregion

    #region Fields

    /// <summary>Each individual Action derivative must have a unique UUID that remains persistent across updates.</summary>
    public string Guid { get; private set; } = System.Guid.NewGuid().ToString();

    [Ignore]
    private BaseAction? parent = null;

    private string? name = null;
    private bool enabled = true;

    #endregion

    #region Properties

    [Ignore]
    public BaseAction? Parent
    {
        get => parent;
        set
        {
            parent = value;
            // Ties the config Guid to the action type's fixed Guid; a null parent makes Guid null
            // despite the annotation.
            Guid = parent?.Guid!;
        }
    }

    /// <summary>Users have the option to rename the Action.</summary>
    [DefaultValue(null)]
    public string? Name
    {
        get => name;
        set 
        { 
            // The stored value is kept even when blank; only the display falls back to the
            // action's own name.
            name = value;

            // If the parent exists, is not disposed, contains a valid handle, and...
            if (parent != null && parent.ListViewItem.IsAvailable())
            {
                // ...the name is populated, display it within the ListView item, otherwise display the original name.
                parent.ListViewItem.Text = name?.Populated() == true ? name : parent.Name;
            }
        }
    }

    [Browsable(true), DefaultValue(true), Category("Action"), Description("Whether the BaseAction is enabled. Default: True")]
    public bool Enabled
    {
        get => enabled;
        set
        {
            enabled = value;
            
            // If the parent exists, is not disposed, contains a valid handle, and...
            if (parent != null && parent.ListViewItem.IsAvailable())
            {
                // Keeps the list view checkbox in step with the enabled state.
                parent.ListViewItem.Checked = enabled;
            }
        }
    }

    #endregion
}
