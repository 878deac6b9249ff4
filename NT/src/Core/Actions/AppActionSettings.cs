/*
 * Holds the single command AppAction runs, defaulting to ToggleMainWindow.
 */
using Velberex;
using System.ComponentModel;

namespace NT.Core.Actions;

/// <summary>Provides settings for the AppAction.</summary>
public class AppActionSettings : BaseActionSettings
{
    #region Properties

    [Browsable(true), DefaultValue(typeof(NetworkTriggerAction), "Toggle"), Category(""), Description("The Network Trigger action to perform. Default: Toggle")]
    public NetworkTriggerAction ActionToPerform { get; set; } = NetworkTriggerAction.ToggleMainWindow;

    /// <summary>
    /// Shows the enum name, e.g. "ToggleMainWindow", as the action's summary text.
    /// </summary>
    [Ignore] public override string Summary => ActionToPerform.ToString();

    #endregion
}
