using System;
using System.ComponentModel;

using Velberex;

using NT.Core;
using NT.Core.Network;


namespace NT.Settings {
	/// <summary>Stores session data that lasts across application re-starts.</summary>
	public class SessionSettings {
		/// <summary>Gets or sets whether the application was listening for network events.</summary>
		[DefaultValue(false)]
		public Boolean Listening { get; set; }

		/// <summary>Gets or sets whether a simple welcome message should be displayed to the user.</summary>
		[DefaultValue(false)]
		public Boolean WelcomeScreenShown { get; set; }

		/// <summary>Gets or sets the date and time that the application last checked for updates.</summary>
		[DefaultValue(null)]
		public DateTime? LastCheckForUpdateDateTime { get; set; }

	} // SessionSettings
} // NT.Settings
