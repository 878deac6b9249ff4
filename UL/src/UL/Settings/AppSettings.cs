using Velberex;
using UL.Settings;

namespace UL.Settings;

/// <summary>
/// Root of the saved settings; each group is created with its defaults, so no group is ever null on
/// first run.
/// </summary>
public class AppSettings : Velberex.Settings
{
    /// <summary>
    /// Gets the settings for keeping track of data within a session.
    /// </summary>
    public SessionSettings Session { get; init; } = new();

    /// <summary>
    /// Gets the settings relating the the application startup.
    /// </summary>
    public StartupSettings Startup { get; init; } = new();

    /// <summary>
    /// Gets the settings relating the interface.
    /// </summary>
    public InterfaceSettings Interface { get; init; } = new();

    /// <summary>
    /// Gets the settings relating to keyboard handling.
    /// </summary>
    public KeyboardSettings Keyboard { get; init; } = new();

    /// <summary>
    /// Gets the settings relating to advanced application behaviour.
    /// </summary>
    public AdvancedSettings Advanced { get; init; } = new();
}
