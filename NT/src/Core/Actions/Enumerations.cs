/*
 * Option, trigger, matching, power and editor enumerations used by actions.
 */
namespace NT.Core.Actions;

/// <summary>
/// Flags values combine bitwise; None is zero and means no option is set.
/// </summary>
[Flags]
public enum ActionOptions
{
    None = 0,
    AllowManualRun = 1
}

public enum NetworkTriggerAction
{
    NoAction,
    MinimiseMainWindow,
    HideMainWindow,
    ShowMainWindow,
    ToggleMainWindow,
    ExitApplication
}

public enum MatchType
{
    EventCount,
    MacId
}

/// <summary>
/// Members carry explicit, non-sequential values rather than their declaration order.
/// </summary>
public enum PowerAction
{
    LogOff = 0x00000000,
    Restart = 0x00000002,
    RestartApps = 0x00000040,
    Sleep = 0x00000041,
    Hibernate = 0x00400000,
    Shutdown = 0x00000008
}

public enum SettingsEditorType
{
    None,
    PropertyGrid,
    Custom
}
