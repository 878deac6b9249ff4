using Velberex;

using NT.Core;

namespace NT.Settings {
	/// <summary>Stores application-wide settings.</summary>
	public class AppSettings:Velberex.Settings {
		#region --- Settings ---

		/// <summary>Gets the object that holds all known user Events.</summary>
		public EventSettings Events { get; init; } = new();

		/// <summary>Gets the object that holds all all known user Devices.</summary>
		public DevicesSettings Devices { get; init; } = new();

		/// <summary>Gets the object that holds settings for the current session.</summary>
		public SessionSettings Session { get; init; } = new();

		/// <summary>Gets the object that holds all all application startup settings.</summary>
		public StartupSettings Startup { get; init; } = new();

		/// <summary>Gets the object that holds all interface settings.</summary>
		public InterfaceSettings Interface { get; init; } = new();

		/// <summary>Gets the object that holds all all keyboard Actions.</summary>
		public KeyboardSettings Keyboard { get; init; } = new();

		/// <summary>Gets the object that holds all more advanced user settings not yet visible to the end user..</summary>
		public AdvancedSettings Advanced { get; init; } = new();

		#endregion
	} // AppSettings
} // NT.Settings
