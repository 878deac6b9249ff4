using System.Drawing.Design;

namespace Velberex.Windows.Forms.Controls.Metro;

using Velberex.Windows.Forms.Metro;
using Velberex.Windows.Forms.Metro.Themes;
using System.ComponentModel;
using System.ComponentModel.Design;

/// <summary>
///     Represents a header: an optional image, a title in a larger font and a theme colour, and a
///     description below the title.
/// </summary>
[DefaultProperty("Text")]
[ToolboxBitmap(typeof(MetroHeader), @"ToolboxBitmaps.MetroHeader.png")]
public class MetroHeader : Control
{
    /// <summary>
    ///     The space between the image and the title.
    /// </summary>
    private const int IMAGE_SPACING = 6;

    private HeaderSize _HeaderSize = HeaderSize.Header3;
    private string _TextDescription = "";
    private MetroColor _TextTheme = MetroColor.Accent;
    private string _ImageRefString;
    private Image _Image;
    private Font titleFont;

    /// <summary>
    ///     Initializes a new instance of the <see cref="MetroHeader" /> class.
    /// </summary>
    public MetroHeader()
    {
        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        SetStyle(ControlStyles.Selectable, false);
        TabStop = false;
        BackColor = Color.Transparent;
        Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);

        MetroDesignManager.ThemeChanged += MetroDesignManager_ThemeChanged;
    }

    #region Properties

    /// <summary>
    ///     The size of the title: the number of points it adds to the control's font.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(HeaderSize.Header3)]
    [Description("The size of the title.")]
    public HeaderSize HeaderSize
    {
        get => _HeaderSize;
        set
        {
            if (_HeaderSize != value)
            {
                _HeaderSize = value;
                ResetTitleFont();
            }
        }
    }

    /// <summary>
    ///     The text shown below the title.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue("")]
    [Description("The text shown below the title.")]
    [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
    public string TextDescription
    {
        get => _TextDescription;
        set
        {
            if (_TextDescription != value)
            {
                _TextDescription = value;
                Invalidate();
            }
        }
    }

    /// <summary>
    ///     The theme colour of the title.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(MetroColor.Accent)]
    [Description("The theme colour of the title.")]
    public MetroColor TextTheme
    {
        get => _TextTheme;
        set
        {
            if (_TextTheme != value)
            {
                _TextTheme = value;
                Invalidate();
            }
        }
    }

    /// <summary>
    ///     The Iconography notation of the image left of the title.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(null)]
    [Description("The ImageRef for an internal Iconography CompositeImage to be shown left of the title.")]
    [Editor(typeof(ImageRefUITypeEditor), typeof(UITypeEditor))]
    public string ImageRefString
    {
        get => _ImageRefString;
        set
        {
            if (_ImageRefString != value)
            {
                _ImageRefString = value;
                _Image = IconographyCache.GetCompositedImage(value);
                Invalidate();
            }
        }
    }

    /// <summary>
    ///     Gets whether the <see cref="MetroForm" /> holding the header uses the deactivated style.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseDeactivatedStyle => (FindForm() as MetroForm)?.UseDeactivatedStyle ?? false;

    /// <summary>
    ///     The font of the title: the control's font, larger by <see cref="HeaderSize" /> points.
    /// </summary>
    private Font TitleFont => titleFont ??= new Font(Font.FontFamily, Font.SizeInPoints + (int)_HeaderSize, Font.Style, GraphicsUnit.Point);

    #endregion Properties

    /// <summary>
    ///     Repaints the header with the current theme's colours.
    /// </summary>
    /// <param name="updateParentIfRequired">true to repaint the parent behind a transparent background too.</param>
    public void UpdateColors(bool updateParentIfRequired = false)
    {
        if (updateParentIfRequired && BackColor.A < 255)
        {
            Parent?.Invalidate(Bounds);
        }

        Invalidate();
    }

    protected override void OnFontChanged(EventArgs e)
    {
        base.OnFontChanged(e);
        ResetTitleFont();
    }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        BaseMetroTheme theme = MetroDesignManager.Theme;
        bool deactivated = UseDeactivatedStyle || !Enabled;

        Color titleColor = theme == null
            ? SystemColors.HotTrack
            : deactivated ? theme.DeactivatedAccent.BackColor : theme.GetColor(this, _TextTheme, theme.Accent.BackColor);
        Color descriptionColor = theme == null
            ? ForeColor
            : deactivated ? theme.DeactivatedControlText.BackColor : theme.ControlText.BackColor;

        Size titleSize = TextRenderer.MeasureText(e.Graphics, Text, TitleFont, Size.Empty, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
        int left = 0;

        // The image sits left of the title, centred on its line.
        if (_Image != null)
        {
            e.Graphics.DrawImage(_Image, 0, Math.Max(0, (titleSize.Height - _Image.Height) / 2), _Image.Width, _Image.Height);
            left = _Image.Width + IMAGE_SPACING;
        }

        if (Text.Populated())
        {
            TextRenderer.DrawText(e.Graphics, Text, TitleFont, new Rectangle(left, 0, Math.Max(0, Width - left), titleSize.Height), titleColor,
                TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
        }

        if (TextDescription.Populated())
        {
            int top = Math.Max(titleSize.Height, _Image?.Height ?? 0) + 2;
            TextRenderer.DrawText(e.Graphics, TextDescription, Font, new Rectangle(left, top, Math.Max(0, Width - left), Math.Max(0, Height - top)), descriptionColor,
                TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            MetroDesignManager.ThemeChanged -= MetroDesignManager_ThemeChanged;
            titleFont?.Dispose();
            titleFont = null;
        }

        base.Dispose(disposing);
    }

    private void ResetTitleFont()
    {
        titleFont?.Dispose();
        titleFont = null;
        Invalidate();
    }

    private void MetroDesignManager_ThemeChanged(object sender, ThemeChangedEventArgs e)
    {
        UpdateColors();
    }
}
