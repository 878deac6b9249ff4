using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;


namespace Velberex.Win32.Structures;

/// <summary>
/// The edges of a rectangle, in pixels. Right and bottom lie just outside it.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[SuppressMessage("Microsoft.Style", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Matched the Windows SDK names.")]
public struct RECT
{
    public int left;
    public int top;
    public int right;
    public int bottom;

    /// <summary>
    /// Converts the edges to a location and a size.
    /// </summary>
    public readonly System.Drawing.Rectangle ToRectangle() =>
        System.Drawing.Rectangle.FromLTRB(left, top, right, bottom);
}

/// <summary>
/// The new place of a window, as WM_WINDOWPOSCHANGING and WM_WINDOWPOSCHANGED carry it.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[SuppressMessage("Microsoft.Style", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Matched the Windows SDK names.")]
public struct WINDOWPOS
{
    public IntPtr hwnd;
    public IntPtr hwndinsertafter;
    public int x;
    public int y;
    public int cx;
    public int cy;
    public uint flags;
}

/// <summary>
/// How far DwmExtendFrameIntoClientArea extends the frame on each side.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct Margins
{
    public int Left;
    public int Right;
    public int Top;
    public int Bottom;
}

/// <summary>
/// What SHGetFileInfo returns about a file.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
[SuppressMessage("Microsoft.Style", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Matched the Windows SDK names.")]
public struct SHFILEINFO
{
    /// <summary>
    /// Text buffer lengths (MAX_PATH and 80) of the native structure.
    /// </summary>
    private const int MAX_PATH = 260;
    private const int TYPE_NAME_LENGTH = 80;

    public IntPtr hIcon;
    public int iIcon;
    public uint dwAttributes;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
    public string szDisplayName;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = TYPE_NAME_LENGTH)]
    public string szTypeName;

    /// <summary>
    /// Creates an empty structure; with <paramref name="emptyStrings"/> the text fields are empty
    /// strings instead of <see langword="null"/>.
    /// </summary>
    public SHFILEINFO(bool emptyStrings)
    {
        hIcon = IntPtr.Zero;
        iIcon = 0;
        dwAttributes = 0;
        szDisplayName = emptyStrings ? string.Empty : null!;
        szTypeName = emptyStrings ? string.Empty : null!;
    }
}

/// <summary>
/// The colorization parameters of the Desktop Window Manager (dwmapi ordinals 127 and 131).
/// Colours are 0xAARRGGBB.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[SuppressMessage("Microsoft.Style", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Matched the Windows SDK names.")]
public struct DWM_COLORIZATION_PARAMS
{
    public uint clrColor;
    public uint clrAfterGlow;
    public uint nIntensity;
    public uint clrAfterGlowBalance;
    public uint clrBlurBalance;
    public uint clrGlassReflectionIntensity;
    public bool fOpaque;
}

/// <summary>
/// A time as 100-nanosecond intervals since 1 January 1601 (UTC), split in two halves.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[SuppressMessage("Microsoft.Style", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Matched the Windows SDK names.")]
public struct FILETIME
{
    public uint dwLowDateTime;
    public uint dwHighDateTime;
}

/// <summary>
/// A native POINT.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct Point
{
    public int x;
    public int y;

    public Point(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
}

/// <summary>
/// A native SIZE.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct Size
{
    public int cx;
    public int cy;

    public Size(int cx, int cy)
    {
        this.cx = cx;
        this.cy = cy;
    }
}

/// <summary>
/// How UpdateLayeredWindow blends the source bitmap with the screen.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BlendFunction
{
    public ArgbBlendOps BlendOp;
    public ArgbBlendOps BlendFlags;
    public byte SourceConstantAlpha;
    public ArgbBlendOps AlphaFormat;
}

/// <summary>
/// What GetLastInputInfo returns: the tick count of the last input. <see cref="cbSize"/> must
/// hold the size of the structure.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct LastInputInfo
{
    public int cbSize;
    public int dwTime;
}

/// <summary>
/// Paragraph formatting of a rich edit control (EM_SETPARAFORMAT). Only the fields named in
/// <see cref="dwMask"/> are read; <see cref="cbSize"/> must hold the size of the structure.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
[SuppressMessage("Microsoft.Style", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Matched the Windows SDK names.")]
public struct PARAFORMAT2
{
    /// <summary>
    /// Number of tab stops the native structure has room for.
    /// </summary>
    private const int MAX_TAB_STOPS = 32;

    public int cbSize;
    public uint dwMask;
    public short wNumbering;
    public short wEffects;
    public int dxStartIndent;
    public int dxRightIndent;
    public int dxOffset;
    public short wAlignment;
    public short cTabCount;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TAB_STOPS)]
    public int[] rgxTabs;
    public int dySpaceBefore;
    public int dySpaceAfter;
    public int dyLineSpacing;
    public short sStyle;
    public byte bLineSpacingRule;
    public byte bOutlineLevel;
    public short wShadingWeight;
    public short wShadingStyle;
    public short wNumberingStart;
    public short wNumberingStyle;
    public short wNumberingTab;
    public short wBorderSpace;
    public short wBorderWidth;
    public short wBorders;
}
