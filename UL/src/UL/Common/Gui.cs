/*
 * Holds GUI helpers: a status method that exits early unless the main form is available and the
 * text is populated, and an accent refresh that picks a Material theme and installs matching
 * renderers.
 */
using System.Drawing;
using System.Windows.Forms;
using Velberex;
using Velberex.ToolStripRenderers;
using Velberex.Windows.Forms.Controls.Material;
using UL.Settings;

namespace UL.Common;

public enum StatusSeverity { Information, Warning, Error }

// Provider dealing with graphical elements
internal class Gui
{
	// Provide access to the flat tool strip renderer
	internal static FlatToolStripRenderer FlatRenderer;

	internal static void Initialize()
	{
	}

	internal static void Status(string text, StatusSeverity severity = StatusSeverity.Information)
	{
		if (!Forms.MainForm.IsAvailable())
		{
			return;
		}

		if (!text.Populated())
		{
			return;
		}
	}

	internal static void UpdateAccentColour()
	{
		// With the override on, derives a theme from the user's accent colour with white,
		// otherwise takes the manager's first theme.
		var theme = Program.App.Settings.Interface.OverrideAccentColor
			? BaseMaterialTheme.DeriveFromColor("User", "00000000-0000-0000-0000-000000000001", Program.App.Settings.Interface.AccentColor, Color.White)
			: Program.App.Options.MaterialManager.Themes[0];

		Program.App.Options.MaterialManager.Renderer = new MaterialRenderer(theme); // Only works if set through this own object
		FlatRenderer = new FlatToolStripRenderer(theme.AccentColor);
		// Tool strips that use the manager's renderer then pick up the new accent.
		ToolStripManager.Renderer = FlatRenderer;
	}
}
