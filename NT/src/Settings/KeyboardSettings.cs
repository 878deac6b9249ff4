using System.Windows.Forms;

using Velberex;


namespace NT.Settings {
	/// <summary>Pertains to the user settings for the apps keyboard shortcuts.</summary>
	public class KeyboardSettings {
	} // KeyboardSettings
} // NT.Settings
