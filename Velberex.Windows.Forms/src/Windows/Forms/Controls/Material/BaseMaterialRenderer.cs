/*
 * Holds shared drawing helpers for material-styled controls (borders, focus rectangles, text and
 * images) that take their colours from a swappable theme. The Theme setter is the hub: it builds a
 * ThemeChangedEventArgs with the new and old themes, passes it to the framework's material manager
 * when that manager has a renderer, then raises ThemeChanged. DrawBorder and DrawText fall back to
 * this instance's theme colours. DrawFocusRectangle instead reads the theme of the framework-wide
 * renderer. AnimationTimer and AnimationInterval are plain settings that nothing here reads.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Velberex.Windows.Forms.Controls.Material;

public abstract class BaseMaterialRenderer
{
    private BaseMaterialTheme _Theme;

    [DefaultValue(6)]
    public int AnimationTimer { get; set; } = 6;

    [DefaultValue(0.05f)]
    public float AnimationInterval { get; set; } = 0.05f;

    public BaseMaterialRenderer(BaseMaterialTheme colors) => Theme = colors;

    public event EventHandler<ThemeChangedEventArgs> ThemeChanged;

    protected virtual void OnThemeChanged(ThemeChangedEventArgs e) => ThemeChanged?.Invoke(this, e);

    [Browsable(true)]
    [DefaultValue(null)]
    [Category("Appearance")]
    [Ignore]
    [Description("The Theme to use for specifying the colouration of rendered visual elements.")]
    public BaseMaterialTheme Theme
    {
        get => _Theme;
        set
        {
            if (_Theme == value)
                return;

            // The null check comes after the equality test, so assigning the theme already held
            // returns before any validation or notification.
            ThrowIf.Value.IsNull(value, nameof(Theme), @"The Theme property cannot be set to null; if you want to remove the renderer and use system rendering, then set the Renderer property itself to null.");

            // The event args are built before the field is overwritten so that the old theme can
            // still be captured.
            var e = new ThemeChangedEventArgs(value, _Theme);
            _Theme = value;
            // The framework's material manager is told first, and only when it has a renderer,
            // before this instance's own ThemeChanged subscribers run.
            if (WindowsFramework.Instance!=null && WindowsFramework.Instance.Options.MaterialManager.Renderer!=null)
                WindowsFramework.Instance.Options.MaterialManager.ThemeChanged(e);
            this.OnThemeChanged(e);
        }
    }

    public virtual void DrawBorder(Graphics g, Rectangle rectangle, BorderStyle style = BorderStyle.SingleSolid, BorderSides sides = BorderSides.All, Color? color = null)
    {
        ThrowIf.Value.IsNull(Theme, nameof(Theme));

        if (style == BorderStyle.None || sides == BorderSides.None)
            return;

        // A null colour falls back to the theme's normal button border colour; an explicit
        // Color.Empty skips drawing entirely.
        color ??= Theme.ButtonNormalBorderColor;

        if (color == null || color.Equals(Color.Empty))
            return;

        var path = new GraphicsPath();

        if (style == BorderStyle.SingleSolid)
        {
            // For all four sides a closed rectangle is added; otherwise each requested side
            // becomes its own open line, so, for example, Top | Bottom draws two separate
            // horizontal lines.
            if (sides == BorderSides.All) path.AddRectangle(rectangle);
            else
            {
                if (sides.HasFlag(BorderSides.Top))
                    path.AddLine(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Top);

                if (sides.HasFlag(BorderSides.Right))
                    path.AddLine(rectangle.Right, rectangle.Top, rectangle.Right, rectangle.Bottom);

                if (sides.HasFlag(BorderSides.Bottom))
                    path.AddLine(rectangle.Left, rectangle.Bottom, rectangle.Right, rectangle.Bottom);

                if (sides.HasFlag(BorderSides.Left))
                    path.AddLine(rectangle.Left, rectangle.Top, rectangle.Left, rectangle.Bottom);
            }
        }

        // The border is stroked with a pen one pixel wide.
        g.DrawPath(color.Value.ToPen(1), path);
    }

    public virtual void DrawFocusRectangle(Graphics g, Rectangle bounds, Color? foreColor = null, Color? backColor = null)
    {
        // This reads the theme of the framework-wide renderer rather than this instance's Theme;
        // with no such theme, the default ControlPaint focus rectangle is drawn.
        if (WindowsFramework.Instance?.Options.MaterialManager.Renderer?.Theme != null)
            ControlPaint.DrawFocusRectangle(g, bounds, foreColor ?? WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme.ButtonFocusRectangleColor, backColor ?? Color.Transparent);
        else
            ControlPaint.DrawFocusRectangle(g, bounds);
    }

    public virtual void DrawText(Graphics g, string text, Font font, Rectangle bounds, Color? foreColor = null, System.Drawing.ContentAlignment? alignment = null)
    {
        // GDI TextRenderer is the default; GDI+ Graphics.DrawString is used only when the
        // framework exists and has compatible font rendering enabled. Each path converts the
        // alignment to its own flag type.
        if (WindowsFramework.Instance == null || !WindowsFramework.Instance.Options.EnableCompatibleFontRendering)
            TextRenderer.DrawText(g, text, font, bounds, foreColor ?? Theme.ButtonNormalTextColor, alignment == null ? TextFormatFlags.Default : alignment.Value.ToTextFormatFlags());
        else
            g.DrawString(text, font, foreColor == null ? Theme.ButtonNormalTextColor.ToBrush() : foreColor.GetValueOrDefault().ToBrush(), bounds, alignment == null ? StringFormat.GenericTypographic : alignment.Value.ToStringFormat());
    }

    public void DrawImage(Graphics g, Image image, Rectangle bounds, Padding? padding = null, ContentAlignment alignment = ContentAlignment.TopLeft)
    {
        ThrowIf.Value.IsNull(image, nameof(image));

        int x;
        int y;

        // Without padding, the image is inset 4 pixels from the left and top, with no right or
        // bottom inset.
        var left = padding?.Left ?? 4;
        var top = padding?.Top ?? 4;
        var right = padding?.Right ?? 0;
        var bottom = padding?.Bottom ?? 0;

        // Offsets are relative to the bounds origin, and the right and bottom padding are
        // subtracted from them. Example: bounds 100x40, image 16x16, default padding, MiddleLeft
        // gives x = 4 - 0 = 4 and y = 20 - 8 + 4 - 0 = 16.
        switch (alignment)
        {
            case ContentAlignment.TopCenter:
                x = (bounds.Width / 2) - (image.Width / 2) + left - right;
                y = top - bottom;
                break;
            case ContentAlignment.TopRight:
                x = bounds.Width - image.Width - right + left;
                y = top - bottom;
                break;
            case ContentAlignment.MiddleLeft:
                x = left - right;
                y = (bounds.Height / 2) - (image.Height / 2) + top - bottom;
                break;
            case ContentAlignment.MiddleRight:
                x = bounds.Width - image.Width + left - right;
                y = (bounds.Height / 2) - (image.Height / 2) + top - bottom;
                break;
            case ContentAlignment.BottomLeft:
                x = left - right;
                y = bounds.Height - image.Height + top - bottom;
                break;
            case ContentAlignment.BottomCenter:
                x = (bounds.Width / 2) - (image.Width / 2) + left - right;
                y = bounds.Height - image.Height + top - bottom;
                break;
            case ContentAlignment.BottomRight:
                x = bounds.Width - image.Width + left - right;
                y = bounds.Height - image.Height + top - bottom;
                break;
            // TopLeft uses only the left and top padding, so the right and bottom values have no
            // effect here.
            case ContentAlignment.TopLeft:
                x = left;
                y = top;
                break;
            // MiddleCenter, and any other value, centres the image within the bounds and then
            // applies the padding offsets.
            default:
                x = (bounds.Width / 2) - (image.Width / 2) + left - right;
                y = (bounds.Height / 2) - (image.Height / 2) + top - bottom;
                break;
        }

        // The image is drawn at its own pixel size, with no scaling to the bounds.
        g.DrawImage(image, bounds.Left + x, bounds.Top + y, image.Width, image.Height);
    }
}
