using System.Diagnostics.CodeAnalysis;


namespace Velberex.Win32;

/// <summary>
///     Constants and flag sets passed to the native window functions.
/// </summary>
[SuppressMessage("Microsoft.Style", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Matched the Windows SDK names.")]
public static class Constants
{
    /// <summary>
    /// Insert-after handle for SetWindowPos: above all non-topmost windows, below the topmost ones.
    /// </summary>
    public static readonly IntPtr HWND_NOTOPMOST = new(-2);

    /// <summary>
    /// Insert-after handle for SetWindowPos: the bottom of the Z order.
    /// </summary>
    public static readonly IntPtr HWND_BOTTOM = new(1);

    /// <summary>
    /// Insert-after handle for SetWindowPos: above all non-topmost windows, and kept there.
    /// </summary>
    public static readonly IntPtr HWND_TOPMOST = new(-1);

    /// <summary>
    /// Sent to a window whose size, position or place in the Z order is about to change; lParam
    /// points to a <see cref="Structures.WINDOWPOS"/> that may still be altered.
    /// </summary>
    public const uint WM_WINDOWPOSCHANGING = 0x0046;

    /// <summary>
    /// The SWP_* flags of SetWindowPos.
    /// </summary>
    [Flags]
    public enum SetWindowPosFlags : uint
    {
        None = 0,
        /// <summary>SWP_NOSIZE: keeps the current size.</summary>
        NoSize = 0x0001,
        /// <summary>SWP_NOMOVE: keeps the current position.</summary>
        NoMove = 0x0002,
        /// <summary>SWP_NOZORDER: keeps the Z order, so the insert-after handle is ignored.</summary>
        IgnoreZOrder = 0x0004,
        /// <summary>SWP_NOACTIVATE.</summary>
        DoNotActivate = 0x0010,
        /// <summary>SWP_SHOWWINDOW.</summary>
        ShowWindow = 0x0040,
        /// <summary>SWP_NOOWNERZORDER.</summary>
        DoNotChangeOwnerZOrder = 0x0200
    }

    /// <summary>
    /// The DWMWA_* attributes of DwmSetWindowAttribute.
    /// </summary>
    public enum DwmWindowAttribute
    {
        NCRenderingPolicy = 2
    }

    /// <summary>
    /// The SHGFI_* flags of SHGetFileInfo.
    /// </summary>
    [Flags]
    public enum ShellGetFileInfo : uint
    {
        SmallIcon = 0x0001,
        UseFileAttributes = 0x0010,
        Icon = 0x0100
    }

    /// <summary>
    /// The SW_* commands of ShowWindow.
    /// </summary>
    public enum ShowWindow
    {
        SW_MAXIMIZE = 3,
        SW_MINIMIZE = 6,
        SW_SHOWNA = 8,
        SW_RESTORE = 9
    }

    /// <summary>
    /// The EWX_* flags of ExitWindowsEx.
    /// </summary>
    [Flags]
    public enum ExitWindowsFlags : uint
    {
        LOGOFF = 0x00000000,
        SHUTDOWN = 0x00000001,
        REBOOT = 0x00000002,
        POWEROFF = 0x00000008,
        RESTARTAPPS = 0x00000040,
        HYBRID_SHUTDOWN = 0x00400000
    }

    /// <summary>
    /// The MOD_* modifiers of RegisterHotKey.
    /// </summary>
    [Flags]
    public enum KeyModifiers
    {
        None = 0,
        Alt = 0x0001,
        Control = 0x0002,
        Shift = 0x0004,
        Windows = 0x0008,
        NoRepeat = 0x4000
    }
}

/// <summary>
/// The WS_EX_* extended window styles, as <see cref="int"/>s to combine with
/// <see cref="System.Windows.Forms.CreateParams.ExStyle"/>.
/// </summary>
public static class ExtendedWindowStyles
{
    public const int WS_EX_TOPMOST = 0x00000008;
    public const int WS_EX_LAYERED = 0x00080000;
}

/// <summary>
/// The ULW_* flags of UpdateLayeredWindow.
/// </summary>
public enum ULWHandler : uint
{
    /// <summary>Blends with the <see cref="Structures.BlendFunction"/> passed along.</summary>
    ULW_ALPHA = 0x00000002
}

/// <summary>
/// The byte values of a <see cref="Structures.BlendFunction"/>.
/// </summary>
public enum ArgbBlendOps : byte
{
    None = 0x00,
    AC_SRC_OVER = 0x00,
    AC_SRC_ALPHA = 0x01
}
