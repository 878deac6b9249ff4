namespace Velberex;

/// <summary>
/// Statistics for Windows
/// </summary>
public class WindowsStatistics : Statistics
{
	#region *** Constructors ***

	/// <summary>
	/// Nothing is added to the base statistics here.
	/// </summary>
	public WindowsStatistics()
	{
	}

	#endregion

	#region *** Properties ***

	/// <summary>
	/// Measures the startup time of the WindowsFramework Initialize method.
	/// </summary>
	public TimeSpan WindowsFrameworkStartupDuration { get; internal set; }

	#endregion
}
