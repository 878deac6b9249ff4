using UL.Forms;

namespace UL.Common;

// A helper for forms that must be reached from outside the main window
internal class Forms
{
	// Maintain a static reference to the MainForm
	internal static Main MainForm { get; set; }

	/// <summary>
	/// Opens settings from outside the main window; currently does nothing.
	/// </summary>
	internal static void ShowSettings()
	{
	}
}
