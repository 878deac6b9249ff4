namespace Velberex;

/// <summary>
/// Represents a running Velberex Framework, as its sub-objects see it.
/// </summary>
public interface IFramework
{
    /// <summary>
    /// Gets the running framework (<see cref="Velberex.Framework.Instance"/>), so sub-objects can reach it through their own <c>Framework</c> property.
    /// </summary>
    IFramework Instance { get; }

    BackupRestore BackupRestore { get; }

    Channels Channels { get; }

    CommandLine CommandLine { get; }

    Commands Commands { get; }

    Exceptions.Exceptions Exceptions { get; }

    Information Information { get; }

    Log Log { get; }

    Options Options { get; }

    Paths Paths { get; }

    Plugins Plugins { get; }

    Pgo Pgo { get; }

    bool Portable { get; set; }

    Settings Settings { get; }

    Statistics Statistics { get; }

    User User { get; }

    Updater Update { get; }

    InitializationOptions InitializationOptions { get; set; }

    bool IsShuttingDown { get; set; }

    void Alert(string? title, string text, AlertType type = AlertType.Information);

    void Alert(string text, AlertType type = AlertType.Information);
}
