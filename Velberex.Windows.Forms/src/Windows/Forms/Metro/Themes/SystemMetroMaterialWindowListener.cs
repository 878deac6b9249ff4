using System;
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Metro.Themes;

/// <summary>
/// A hidden window that listens for the Desktop Window Manager's colourisation change, so the
/// <see cref="SystemMetroMaterial"/> theme follows the system accent while it is active.
/// </summary>
public class SystemMetroMaterialWindowListener : NativeWindow
{
    /// <summary>
    /// Sent to top-level windows when the colourisation colour changes.
    /// </summary>
    private const int WM_DWMCOLORIZATIONCOLORCHANGED = 0x0320;

    public SystemMetroMaterialWindowListener()
    {
        // A caption is given because Mono's X11 driver rejects a window whose title is null.
        CreateHandle(new CreateParams { Caption = "" });
    }

    protected override void WndProc(ref Message m)
    {
        base.WndProc(ref m);

        // Re-reads the accent only while the system theme is the active one.
        if (m.Msg == WM_DWMCOLORIZATIONCOLORCHANGED)
        {
            (MetroDesignManager.Theme as SystemMetroMaterial)?.UpdateColors();
        }
    }
}
