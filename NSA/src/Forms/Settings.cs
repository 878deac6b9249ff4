using Velberex;
using Velberex.Windows.Forms;
using System;
using System.Windows.Forms;

namespace NSA.Forms;

/// <summary>
/// Applications settings.
/// </summary>
public partial class Settings : MaterialForm
{
	/// <summary>
	/// Initialises a new instance of the <see cref="Settings"/> class.
	/// </summary>
	public Settings()
	{
		InitializeComponent();
	}

	private void Settings_Load(object sender, EventArgs e)
	{
		// The grid edits the live Advanced settings object, so changes take effect at once without
		// a separate apply step.
		Icon = IconographyCache.GetImage( "Gearwheels" )?.ToIcon();
		prpSettings.SelectedObject = Program.App.Settings.Advanced;
	}
}
