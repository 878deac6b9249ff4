using NSA.Forms;

namespace NSA.Common;

internal class Forms
{
	internal static Main? MainForm { get; set; } = null;
	internal static NSA.Forms.Settings? SettingsForm { get; set; } = null;

	/// <summary>
	/// The form is disposed when the dialog closes, but SettingsForm still refers to it afterwards.
	/// </summary>
	internal static void ShowSettings()
	{
		using NSA.Forms.Settings settings = new();
		SettingsForm = settings;
		SettingsForm.ShowDialog( MainForm );
	}
}
