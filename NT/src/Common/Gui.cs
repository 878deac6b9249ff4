/*
 * Updates the main window's status bar and applies the accent colour to material controls and tool
 * strips. Both methods reach shared state: Status writes to the status strip on Forms.MainForm,
 * and UpdateAccentColour replaces the material renderer and the process-wide tool strip renderer.
 */
using System.Drawing;
using System.Windows.Forms;
using Velberex;
using NT.Common;
using Velberex.ToolStripRenderers;
using Velberex.Windows.Forms;
using Velberex.Windows.Forms.Controls.Material;
using NT.Settings;

namespace NT.Common;

public enum StatusSeverity
{
    Information,
    Warning,
    Error
}

internal class Gui
{
    internal static void Initialize()
    {
    }

    #region Status

    internal static void Status(string text, StatusSeverity severity = StatusSeverity.Information)
    {
        if (!Forms.MainForm.IsAvailable())
            return;

        // Text that Populated rejects leaves the previous status in place rather than clearing it.
        if (!text.Populated())
            return;

        const string infoStatus = "16;Information";
        string image = infoStatus;

        switch (severity)
        {
            case StatusSeverity.Warning:
                image = "SignWarning";
                break;
            case StatusSeverity.Error:
                image = "Error";
                break;
        }

        Forms.MainForm.tssGeneral.Text = text;
        Forms.MainForm.tssGeneral.ImageRef = image;
        // Refresh repaints at once, so the message shows even if the UI thread stays busy
        // afterwards.
        Forms.MainForm.statusStrip.Refresh();
    }

    #endregion

    #region UpdateAccentColour

    internal static void UpdateAccentColour()
    {
        BaseMaterialTheme theme;

        if (Program.App.Settings.Interface.OverrideAccentColor)
        {
            theme = BaseMaterialTheme.DeriveFromColor("User", "00000000-0000-0000-0000-000000000001",
                Program.App.Settings.Interface.AccentColor, Color.White, true);
        }
        else
        {
            // With the override off, the first registered theme is used unchanged.
            theme = Program.App.Options.MaterialManager.Themes[0];
        }

        Program.App.Options.MaterialManager.Renderer = new MaterialRenderer(theme);
        FlatRenderer = new FlatToolStripRenderer(theme.AccentColor, false);
        // Assigning the global renderer affects every tool strip that uses the manager's render
        // mode, not only those on the main window.
        ToolStripManager.Renderer = FlatRenderer;
    }

    #endregion

    /// <summary>
    /// Holds the renderer built by the last UpdateAccentColour call and is null until that runs.
    /// </summary>
    internal static FlatToolStripRenderer FlatRenderer;
}
