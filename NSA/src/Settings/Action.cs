namespace NSA.Settings;

/// <summary> An action. </summary>
public enum Action
{
    /// <summary>
    /// None is the default value for an unset action.
    /// </summary>
    None,
    ToggleStockChecking,
    MinimiseToSystemTray,
    ExitApplication
}
