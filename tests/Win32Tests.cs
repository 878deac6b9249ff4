using System.IO;
using Velberex.Win32;
using Velberex.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>
/// The Windows API calls the programs make, answered under Mono by the stand-in in stubs/win32 on this X display.
/// </summary>
public class Win32Tests
{
    public static void MoveAndMinimise()
    {
        using var form = new Form { Text = "Probe", StartPosition = FormStartPosition.Manual, Location = new Point(10, 10), ClientSize = new Size(200, 100) };
        form.Show();
        Host.Pump(300);

        IntPtr window = User32.UnsafeNativeMethods.FindWindow(null, "Probe");
        Assert.NotEqual(IntPtr.Zero, window);

        Assert.True(User32.UnsafeNativeMethods.SetWindowPos(window, IntPtr.Zero, 140, 90, 300, 150, Constants.SetWindowPosFlags.IgnoreZOrder));
        Host.Pump(300);
        Assert.True(User32.UnsafeNativeMethods.GetWindowRect(window, out Velberex.Win32.Structures.RECT rect));
        Assert.Equal(new Rectangle(140, 90, 300, 150), rect.ToRectangle());

        Assert.True(User32.MinimiseWindow(window));
        Host.Pump(300);
        Assert.Equal(FormWindowState.Minimized, form.WindowState);
    }

    [Fact]
    public void WindowIsFoundMovedAndMinimised() => Host.Run(Host.NewHome(), typeof(Win32Tests), nameof(MoveAndMinimise));

    [Fact]
    public void PowerCallOnlyWritesToTheLog()
    {
        string log = Path.Combine(Host.NewHome(), "power.log");
        System.Environment.SetEnvironmentVariable("VELBEREX_WIN32_LOG", log);

        Assert.True(User32.UnsafeNativeMethods.ExitWindowsEx(Constants.ExitWindowsFlags.POWEROFF, User32.ShutdownReasons.MajorApplication));
        Assert.Contains("flags=0x00000008", File.ReadAllText(log));
    }

    [Fact]
    public void MetroThemesAreReadWithoutATypeInitializationError()
    {
        _ = MetroDesignManager.Theme;
        Assert.Contains(MetroDesignManager.Themes, theme => theme is Velberex.Windows.Forms.Metro.Themes.SystemMetroMaterial);
    }
}
