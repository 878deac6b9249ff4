namespace Velberex.Windows.Forms;

/// <summary>
/// Represents a running WindowsForms version of the Velberex Framework, as its sub-objects and forms see it.
/// </summary>
public interface IWindowsFramework : IFramework
{
    new WindowsOptions Options { get; }

    Forms Forms { get; }

    new WindowsInformation Information { get; }

    new Paths Paths { get; }

    new Velberex.Exceptions.WindowsExceptions Exceptions { get; }

    new WindowsUpdate Update { get; }

    SystemTray SystemTray { get; }

    /// <summary>
    /// Gets a value indicating whether the application has been launched (its main form runs).
    /// </summary>
    bool Launched { get; }

    /// <summary>
    /// Exits the application; see <see cref="Framework{PathsType, SettingsType}.Exit(ExitCodes, bool)"/>.
    /// </summary>
    void Exit(ExitCodes code = ExitCodes.Ok, bool immediate = false);

    /// <summary>
    /// Raises the framework's UserIdle event.
    /// </summary>
    void OnUserIdleChanged();

    /// <summary>
    /// Raises the framework's UserWake event.
    /// </summary>
    void OnUserWakeChanged(TimeSpan idleDuration);
}
