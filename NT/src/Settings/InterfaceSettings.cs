using System;
using System.Drawing;
using System.ComponentModel;

using Velberex;

using NT.Core;
using NT.Core.Network;


namespace NT.Settings {
	/// <summary>Contains the settings that deal with the apps surface user interface.</summary>
	public class InterfaceSettings {
		#region --- Appearance ---

		/// <summary>Gets or sets whether we want to override the default accent colour.</summary>
		[Browsable(true)]
		[DefaultValue(false)]
		[Category("Appearance")]
		[Description("Dwhether the accent colour for the interface should be overridden. Default: False")]
		public Boolean OverrideAccentColor { get; set; }

		/// <summary>Gets or sets the override accent colour to use for the interface.</summary>
		[Browsable(true)]
		[DefaultValue(typeof(Color), "250,128,114,255")]
		[Category("Appearance")]
		[Description("The accent override Color to use for the interface. Default: Salmon")]
		public Color AccentColor { get; set; } = Color.Salmon;
		#endregion

		#region --- Sound ---
		/// <summary>
		/// Null means no sound plays when a wake packet is detected.
		/// </summary>
		[DefaultValue(null)]
		public String? SoundForWakeDetected { get; set; }

		/// <summary>
		/// Null means no sound plays when a ping is detected.
		/// </summary>
		[DefaultValue(null)]
		public String? SoundForPingDetected { get; set; }
		#endregion
	} // InterfaceSettings
} // NT.Settings
