using System;
using System.ComponentModel;
using System.Windows.Forms;
using Velberex.Win32;

namespace Velberex.Windows.Forms.Metro.Themes;

public class SystemMetroMaterial : BaseMetroTheme
{
    private SystemMetroMaterialWindowListener nativeListener;


    public SystemMetroMaterial()
    {
        Name = "System";
        KnownTheme = KnownMetroThemes.System;
        Guid = "B7462A63-2E93-4089-8E53-2B96AC73EECE";

        UpdateColors();
    }


    public override void ThemeSet()
    {
        base.ThemeSet();

        // Only at runtime; the designer never creates a native listener for accent changes.
        if (LicenseManager.UsageMode != LicenseUsageMode.Runtime) { return; }

        nativeListener = new SystemMetroMaterialWindowListener();
    }

    public override void ThemeUnset()
    {
        base.ThemeUnset();
        
        // Destroy before release so the window handle is gone before the wrapper lets go of it.
        // Mono's X11 driver destroys only the windows of controls and throws for this one; the
        // release below still lets go of it.
        try { nativeListener?.DestroyHandle(); } catch (InvalidCastException) { }
        nativeListener?.ReleaseHandle();
    }

    public void UpdateColors()
    {
        SetAccent(DesktopWindowManager.AccentColor);

        // Reassigning the current theme to itself only when this theme is active, so controls
        // repaint with the new accent.
        if (MetroDesignManager.Theme?.Guid == Guid)
        {
            MetroDesignManager.Theme = MetroDesignManager.Theme;
        }
    }
}
