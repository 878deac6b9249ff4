using System;

using Velberex;

using static NT.Program;
using static NT.Common.Forms;

namespace NT {
	/// <summary>A little utility/helper class user for controlling the app's system tray icon.</summary>
	internal class SystemTray {
		/// <summary>Enables the system tray icon.</summary>
		internal static void Initialize() {
			App!.SystemTray.Enabled = true;
			App.SystemTray.SystemTray_DoubleClick += SystemTray_DoubleClick;
		} // Initialize()


		/// <summary>When the user double clicks the tray icon, toggle the form.</summary>
		private static void SystemTray_DoubleClick(Object sender, EventArgs e) {
			// A double-click before the main form exists, or after it is gone, is ignored so there
			// is nothing to toggle.
			if (!MainForm.IsAvailable()) {
				return;
			}

			// Toggling shows a hidden form and hides a visible one.
			App!.Forms.ToggleMainForm();
		} // SystemTray_DoubleClick()
	} // SystemTray
} // NT
