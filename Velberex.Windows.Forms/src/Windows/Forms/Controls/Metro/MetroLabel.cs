using System.Drawing.Design;

namespace Velberex.Windows.Forms.Controls.Metro;

using Velberex.Windows.Forms.Metro;
using Velberex.Windows.Forms.Metro.Themes;
using System.ComponentModel;
using System.ComponentModel.Design;

/// <summary>
///     Represents a label whose text takes a colour of the current Metro theme, with an optional
///     description below the text.
/// </summary>
[DefaultProperty("Text")]
[ToolboxBitmap(typeof(MetroLabel), @"ToolboxBitmaps.MetroLabel.png")]
public class MetroLabel : Label
{
    /// <summary>
    ///     The WS_BORDER window style, which a single-line border would otherwise add.
    /// </summary>
    private const int WS_BORDER = 0x00800000;

    private MetroColor _TextColorTheme = MetroColor.ControlText;
    private string _TextDescription = "";
    private Padding _TextDescriptionPadding = new(0, 0, 0, 0);
    private Color _BorderColor = SystemColors.ControlDark;
    private string _ImageRefString;

    /// <summary>
    ///     Initializes a new instance of the <see cref="MetroLabel" /> class.
    /// </summary>
    public MetroLabel()
    {
        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        BackColor = Color.Transparent;
        Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);

        MetroDesignManager.ThemeChanged += MetroDesignManager_ThemeChanged;
    }

    #region Properties

    /// <summary>
    ///     The theme colour of the text.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(MetroColor.ControlText)]
    [Description("The theme colour of the text.")]
    public MetroColor TextColorTheme
    {
        get => _TextColorTheme;
        set
        {
            if (_TextColorTheme != value)
            {
                _TextColorTheme = value;
                UpdateColors();
            }
        }
    }

    /// <summary>
    ///     The text shown below the label's text.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue("")]
    [Description("The text shown below the label's text.")]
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
    ///     Moves the description from its place below the text: Left and Top push it right and
    ///     down, Right and Bottom take space from its other sides.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(typeof(Padding), "0,0,0,0")]
    [Description("The padding for the TextDescription property.")]
    public Padding TextDescriptionPadding
    {
        get => _TextDescriptionPadding;
        set
        {
            if (_TextDescriptionPadding != value)
            {
                _TextDescriptionPadding = value;
                Invalidate();
            }
        }
    }

    /// <summary>
    ///     The colour of the border drawn when <see cref="Label.BorderStyle" /> is FixedSingle.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(typeof(Color), "ControlDark")]
    [Description("The colour of the border drawn when BorderStyle is FixedSingle.")]
    public Color BorderColor
    {
        get => _BorderColor;
        set
        {
            if (_BorderColor != value)
            {
                _BorderColor = value;
                Invalidate();
            }
        }
    }

    /// <summary>
    ///     The Iconography notation of the label's image.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(null)]
    [Description("The ImageRef for an internal Iconography CompositeImage to be shown on the label.")]
    [Editor(typeof(ImageRefUITypeEditor), typeof(UITypeEditor))]
    public string ImageRefString
    {
        get => _ImageRefString;
        set
        {
            if (_ImageRefString != value)
            {
                _ImageRefString = value;
                Image = IconographyCache.GetCompositedImage(value);
            }
        }
    }

    /// <summary>
    ///     Gets whether the <see cref="MetroForm" /> holding the label uses the deactivated style.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseDeactivatedStyle => (FindForm() as MetroForm)?.UseDeactivatedStyle ?? false;

    /// <summary>
    ///     The label draws a single-line border itself, in <see cref="BorderColor" />.
    /// </summary>
    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            if (BorderStyle == BorderStyle.FixedSingle)
                cp.Style &= ~WS_BORDER;
            return cp;
        }
    }

    #endregion Properties

    /// <summary>
    ///     Repaints the label with the current theme's colours.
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

    protected override void OnPaint(PaintEventArgs e)
    {
        BaseMetroTheme theme = MetroDesignManager.Theme;
        bool deactivated = UseDeactivatedStyle;

        Color textColor, descriptionColor;
        if (theme == null)
        {
            textColor = Enabled ? ForeColor : SystemColors.GrayText;
            descriptionColor = Enabled ? SystemColors.MenuHighlight : SystemColors.GrayText;
        }
        else if (!Enabled || deactivated)
        {
            textColor = theme.DeactivatedControlText.BackColor;
            descriptionColor = theme.DeactivatedSubtitleText.BackColor;
        }
        else
        {
            textColor = theme.GetColor(this, _TextColorTheme, ForeColor);
            descriptionColor = theme.SubtitleText.BackColor;
        }

        Rectangle bounds = ClientRectangle;

        if (Image != null)
        {
            DrawImage(e.Graphics, Image, bounds, ImageAlign);
        }

        TextFormatFlags flags = TextAlign.ToTextFormatFlags() | TextFormatFlags.WordBreak;
        if (!UseMnemonic)
            flags |= TextFormatFlags.NoPrefix;
        else if (!ShowKeyboardCues)
            flags |= TextFormatFlags.HidePrefix;
        if (AutoEllipsis)
            flags |= TextFormatFlags.EndEllipsis;

        int textHeight = 0;
        if (Text.Populated())
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, bounds, textColor, flags);
            textHeight = TextRenderer.MeasureText(e.Graphics, Text, Font, bounds.Size, flags).Height;
        }

        // The description starts on the line below the text; its padding moves it from there.
        if (TextDescription.Populated())
        {
            var descriptionBounds = new Rectangle(TextDescriptionPadding.Left,
                textHeight + TextDescriptionPadding.Top,
                Width - TextDescriptionPadding.Horizontal,
                Height - textHeight - TextDescriptionPadding.Vertical);

            TextRenderer.DrawText(e.Graphics, TextDescription, Font, descriptionBounds, descriptionColor, TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
        }

        if (BorderStyle == BorderStyle.FixedSingle)
        {
            ControlPaint.DrawBorder(e.Graphics, bounds, BorderColor, ButtonBorderStyle.Solid);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            MetroDesignManager.ThemeChanged -= MetroDesignManager_ThemeChanged;
        }

        base.Dispose(disposing);
    }

    private void MetroDesignManager_ThemeChanged(object sender, ThemeChangedEventArgs e)
    {
        UpdateColors();
    }
}
