namespace Velberex.Windows.Forms.Utility
{
	/// <summary>
	/// Filters for <see cref="Processes.GetProcesses"/>.
	/// </summary>
	[Flags]
	public enum ProcessFlags
	{
		None = 0,
		/// <summary>Only processes with a main window title, i.e. applications.</summary>
		Applications = 1 << 0,
		WithWindowTitle = Applications
	}
}
