using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#nullable enable
namespace Velberex.Win32;

/// <summary>
/// Provides an interface to the Desktop Window Manager.
/// </summary>
public static class DesktopWindowManager
{
    /// <summary>
    /// Indicates whether the Desktop Window Manager is enabled.
    /// </summary>
    public static bool IsAreaEnabled => Environment.OSVersion.Version.Major >= 6;
        
    /// <summary>
    /// Sets various attributes on a window affected by the Desktop Window Manger.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern int SetWindowCompositionAttribute(HandleRef hWnd, [In] ref WindowCompositionAttributeData data);

    /// <summary>
    /// Gets the current accent color of the system.
    /// </summary>
    public static Color AccentColor => GetParameters()?.Color ?? Color.Empty;

    /// <summary>
    /// Gets the current colorization parameters of the Desktop Window Manager.
    /// </summary>
    private static DwmColorParameters? GetParameters()
    {
        DwmApi.UnsafeNativeMethods.DwmGetColorizationParameters(out var colorizationParameters);
        return DwmColorParameters.FromDwmColorizationParameters(colorizationParameters);
    }

    /// <summary>
    /// Enables the DROPSHADOW DWM effect.
    /// </summary>
    /// <param name="form">The <see cref="IWin32Window"/> to apply the effect to.
    /// This parameter shouldn't be <see langword="null"/>.</param>
    public static bool EnableDropShadow(IWin32Window form)
    {
        // The value 2 is written to the non-client rendering policy attribute; if that call fails,
        // the frame is never extended and false is returned.
        var attr = 2;
        if (DwmApi.UnsafeNativeMethods.DwmSetWindowAttribute(form.Handle,
            Constants.DwmWindowAttribute.NCRenderingPolicy,
            ref attr, sizeof(int)) != 0)
            return false;
        
        // Extending the frame by one pixel at the bottom is enough for DWM to draw its shadow
        // around the window.
        var margins = new Structures.Margins
        {
            Bottom = 1, Left = 0, Right = 0, Top = 0
        };
            
        return DwmApi.UnsafeNativeMethods.DwmExtendFrameIntoClientArea(form.Handle, ref margins) == 0;
    }
        
    /// <summary>
    /// Sets the Desktop Window Manager to blur the background of the form.
    /// </summary>
    /// <param name="form">The <see cref="IWin32Window"/> to apply the effect to.
    /// This parameter cannot be <see langword="null"/>.</param>
    /// <param name="blurColor">A color indicating the strength of the transparency effect.</param>
    public static unsafe bool EnableAcrylic(IWin32Window form, Color blurColor)
    {
        if (form is null) throw new ArgumentNullException(nameof(form), 
            @"Parameter must specify a form to apply the acrylic effect to.");

        // GradientColor carries the tint in ABGR order, so red sits in the low byte; for example,
        // ARGB 0x80102030 becomes 0x80302010.
        var accent = new AccentPolicy
        {
            AccentState = ACCENT.ENABLE_ACRYLICBLURBEHIND,
            GradientColor = ToAbgr(blurColor)
        };

        // The struct only holds a pointer to accent, a local on this stack frame, so the call must
        // finish before the method returns. Its result is ignored, so true is returned even if the
        // call fails.
        var data = new WindowCompositionAttributeData
        {
            Attribute = WCA.ACCENT_POLICY,
            Data = &accent,
            DataLength = Marshal.SizeOf<AccentPolicy>()
        };
        SetWindowCompositionAttribute(new HandleRef(form, form.Handle), ref data);

        return true;
    }

    /// <summary>
    /// Converts a <see cref="Color"/> to its ABGR representation.
    /// </summary>
    private static uint ToAbgr(Color color) => 
        ((uint) color.A << 24) | ((uint) color.B << 16) | ((uint) color.G << 8) | color.R;

    /// <summary>
    /// Contains parameters for DWM colors.
    /// </summary>
    private class DwmColorParameters
    {
        public Color Color { get; internal set; }

        public static DwmColorParameters FromDwmColorizationParameters(Structures.DWM_COLORIZATION_PARAMS colorizationParameters)
        {
            var parameters = new DwmColorParameters();
            var hasAlpha = false;

            // The alpha byte is forced to 0xFF because hasAlpha is always false, so the returned
            // accent color is always opaque; only the low 24 bits of clrColor supply red, green
            // and blue.
            parameters.Color = Color.FromArgb((byte) (hasAlpha ? colorizationParameters.clrColor >> 24 : 0xFF),
                (byte)(colorizationParameters.clrColor >> 16), (byte)(colorizationParameters.clrColor >> 8),
                (byte)colorizationParameters.clrColor);

            return parameters;
        }
    }

    /// <summary>
    /// The member order fixes the numeric values, 0 through 5, that the native call reads, so
    /// members must not be reordered.
    /// </summary>
    private enum ACCENT
    {
        DISABLED,
        ENABLE_GRADIENT,
        ENABLE_TRANSPARENTGRADIENT,
        ENABLE_BLURBEHIND,
        ENABLE_ACRYLICBLURBEHIND,
        INVALID_STATE
    }

    /// <summary>
    /// Field order and size must match the native accent policy layout, because DataLength is taken
    /// from Marshal.SizeOf.
    /// </summary>
    private struct AccentPolicy
    {
        public ACCENT AccentState;
        public uint AccentFlags;
        public uint GradientColor;
        public uint AnimationId;
    }
            
    private enum WCA
    {
        ACCENT_POLICY = 19
    }

    private struct WindowCompositionAttributeData
    {
        public WCA Attribute;
        public unsafe void* Data;
        public int DataLength;
    }
}
