namespace NSA.Settings;

/// <summary>
/// Root of the saved settings; each group is created with its defaults, so no group is ever null on first run.
/// </summary>
public class AppSettings : Velberex.Settings
{
	/// <summary> Gets the settings that keep track of the last session. </summary>
	public SessionSettings Session { get; init; } = new();

	/// <summary> Gets the settings shown in the Settings window. </summary>
	public AdvancedSettings Advanced { get; init; } = new();
}
