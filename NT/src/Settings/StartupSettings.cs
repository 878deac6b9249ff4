using System;

using Velberex;

using System.ComponentModel;

namespace NT.Settings {
	/// <summary>Holds settings relating to how the application should start up, such as with the OS.</summary>
	public class StartupSettings {
		/// <summary>Gets or sets whether the application should start to the system tray when the OS restarts.</summary>
		[Browsable(true)]
		[DefaultValue(true)]
		[Category("Startup")]
		[Description("Whether the application should be minimised to the system tray when starting with Windows. Default: True")]
		public Boolean StartWithWindowsMinimised { get; set; } = true;


		/// <summary>Gets or sets whether we should check for an application update automatically when the application starts.</summary>
		[DefaultValue(true)]
		[Category("Startup")]
		public Boolean CheckForUpdate { get; set; } = true;
	} // StartupSettings
} // NT.Settings
