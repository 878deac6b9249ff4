using System.Drawing.Design;

namespace Velberex.Windows.Forms.Controls.Metro;

using Velberex.Windows.Forms.Metro;
using Velberex.Windows.Forms.Metro.Themes;
using System.ComponentModel;

/// <summary>
///     Represents a flat Metro push button, drawn with the current Metro theme. A button with a
///     <see cref="SplitSide"/> has a split part with an arrow that opens its
///     <see cref="Control.ContextMenuStrip"/>.
/// </summary>
[DefaultEvent("Click")]
[DefaultProperty("Text")]
[ToolboxBitmap(typeof(MetroButton), @"ToolboxBitmaps.MetroButton.png")]
public class MetroButton : Button
{
    /// <summary>
    ///     The width of the split part.
    /// </summary>
    private const int SPLIT_WIDTH = 16;

    private string _ImageRefString;
    private SplitSide _SplitSide = SplitSide.None;
    private Padding _ImagePadding = new(0, 0, 0, 0);

    private bool isHovered;
    private bool isPressed;

    /// <summary>
    ///     Whether the press that leads to the next click started on the split part.
    /// </summary>
    private bool splitPressed;

    /// <summary>
    ///     Initializes a new instance of the <see cref="MetroButton" /> class.
    /// </summary>
    public MetroButton()
    {
        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        UseVisualStyleBackColor = false;
        BackColor = Color.FromArgb(100, 255, 255, 255);
        Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);

        MetroDesignManager.ThemeChanged += MetroDesignManager_ThemeChanged;
    }

    #region Properties

    /// <summary>
    ///     The Iconography notation of the image shown on the button.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(null)]
    [Description("The ImageRef for an internal Iconography CompositeImage to be shown on the button.")]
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
    ///     The side of the button that holds the split part, which opens the context menu strip.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(SplitSide.None)]
    [Description("The side of the button that holds the split part, which opens the context menu strip. Default: None")]
    public SplitSide SplitSide
    {
        get => _SplitSide;
        set
        {
            if (_SplitSide != value)
            {
                _SplitSide = value;
                Invalidate();
            }
        }
    }

    /// <summary>
    ///     The space around the image; the text follows the image.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(typeof(Padding), "0,0,0,0")]
    [Description("The space around the image.")]
    public Padding ImagePadding
    {
        get => _ImagePadding;
        set
        {
            if (_ImagePadding != value)
            {
                _ImagePadding = value;
                Invalidate();
            }
        }
    }

    /// <summary>
    ///     Gets whether the <see cref="MetroForm" /> holding the button uses the deactivated style.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseDeactivatedStyle => (FindForm() as MetroForm)?.UseDeactivatedStyle ?? false;

    /// <summary>
    ///     The part of the button that opens the context menu strip; empty without a split side.
    /// </summary>
    private Rectangle SplitRectangle => _SplitSide switch
    {
        SplitSide.Left => new Rectangle(0, 0, SPLIT_WIDTH, Height),
        SplitSide.Right or SplitSide.BottomRight => new Rectangle(Width - SPLIT_WIDTH, 0, SPLIT_WIDTH, Height),
        SplitSide.All => ClientRectangle,
        _ => Rectangle.Empty
    };

    #endregion Properties

    #region Methods

    /// <summary>
    ///     Updates the button's colours for a mouse change and repaints it.
    /// </summary>
    /// <param name="hint">The mouse change that prompted the update; None keeps the current state.</param>
    /// <param name="updateParentIfRequired">true to repaint the parent behind a translucent background too.</param>
    public void UpdateColors(Hinting hint = Hinting.None, bool updateParentIfRequired = false)
    {
        switch (hint)
        {
            case Hinting.MouseEnter:
                isHovered = true;
                isPressed = false;
                break;
            case Hinting.MouseLeave:
                isHovered = false;
                isPressed = false;
                break;
            case Hinting.MouseDown:
                isPressed = true;
                break;
        }

        if (updateParentIfRequired && BackColor.A < 255)
        {
            Parent?.Invalidate(Bounds);
        }

        Invalidate();
    }

    #endregion Methods

    #region Overrides

    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);
        UpdateColors(Hinting.MouseEnter);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        UpdateColors(Hinting.MouseLeave);
    }

    protected override void OnMouseDown(MouseEventArgs mevent)
    {
        if (mevent.Button == MouseButtons.Left)
        {
            splitPressed = SplitRectangle.Contains(mevent.Location);
            UpdateColors(Hinting.MouseDown);
        }

        base.OnMouseDown(mevent);
    }

    protected override void OnMouseUp(MouseEventArgs mevent)
    {
        base.OnMouseUp(mevent);

        if (mevent.Button == MouseButtons.Left)
        {
            UpdateColors(ClientRectangle.Contains(mevent.Location) ? Hinting.MouseEnter : Hinting.MouseLeave);
        }
    }

    /// <summary>
    ///     A click that started on the split part opens the context menu strip below the button
    ///     instead of raising Click.
    /// </summary>
    protected override void OnClick(EventArgs e)
    {
        if (splitPressed && ContextMenuStrip != null)
        {
            splitPressed = false;
            ContextMenuStrip.Show(this, new Point(0, Height));
            return;
        }

        splitPressed = false;
        base.OnClick(e);
    }

    protected override void OnEnabledChanged(EventArgs e)
    {
        base.OnEnabledChanged(e);
        UpdateColors();
    }

    protected override void OnPaint(PaintEventArgs pevent)
    {
        Graphics g = pevent.Graphics;
        BaseMetroTheme theme = MetroDesignManager.Theme;
        bool deactivated = UseDeactivatedStyle;

        base.OnPaintBackground(pevent);

        // Border: the theme's window border at rest, the accent under the pointer, darker while
        // pressed; the wash behind the text follows the same accent.
        Color borderColor, accentColor, textColor;
        if (theme == null)
        {
            borderColor = isPressed ? SystemColors.ControlDarkDark : isHovered ? SystemColors.Highlight : SystemColors.ControlDark;
            accentColor = SystemColors.Highlight;
            textColor = Enabled ? SystemColors.ControlText : SystemColors.GrayText;
        }
        else if (!Enabled)
        {
            borderColor = theme.DeactivatedControlText.Light4;
            accentColor = theme.DeactivatedAccent.Light6;
            textColor = theme.DeactivatedControlText.Light2;
        }
        else
        {
            ColorRange accent = deactivated ? theme.DeactivatedAccent : theme.Accent;
            borderColor = isPressed ? accent.Dark1 : isHovered ? accent.Light2 : deactivated ? theme.DeactivatedWindowBorder.BackColor : theme.WindowBorder.BackColor;
            accentColor = isPressed ? accent.Dark2 : isHovered ? accent.BackColor : deactivated ? theme.DeactivatedSubtitleText.BackColor : theme.SubtitleText.BackColor;
            textColor = deactivated ? theme.DeactivatedControlText.BackColor : theme.ControlText.BackColor;
        }

        MetroRenderer.Button.DrawButton(g, borderColor, accentColor, null, Font, null, 0, 0, Width, Height);

        // The split part: a divider and a down arrow.
        Rectangle split = SplitRectangle;
        Rectangle content = ClientRectangle;
        if (!split.IsEmpty && _SplitSide != SplitSide.All)
        {
            int dividerX = _SplitSide == SplitSide.Left ? split.Right : split.Left;
            using (var divider = new Pen(Color.FromArgb(120, borderColor)))
            {
                g.DrawLine(divider, dividerX, 4, dividerX, Height - 5);
            }

            content = _SplitSide == SplitSide.Left
                ? new Rectangle(split.Right, 0, Width - split.Width, Height)
                : new Rectangle(0, 0, Width - split.Width, Height);
        }

        if (!split.IsEmpty)
        {
            int arrowX = (_SplitSide == SplitSide.All ? Width - SPLIT_WIDTH : split.Left) + (SPLIT_WIDTH - 7) / 2;
            using (var arrow = new SolidBrush(textColor))
            {
                g.DrawDownArrow(arrow, arrowX, (Height - 4) / 2, 7, 4);
            }

            if (_SplitSide == SplitSide.All)
                content = new Rectangle(0, 0, Width - SPLIT_WIDTH, Height);
        }

        // Image at the left, inside its padding; the text takes the rest.
        if (Image != null)
        {
            int imageTop = ImagePadding.Top + (Height - ImagePadding.Vertical - Image.Height) / 2;
            Rectangle imageBounds = new(content.Left + ImagePadding.Left, imageTop, Image.Width, Image.Height);

            if (Enabled)
                g.DrawImage(Image, imageBounds);
            else
                ControlPaint.DrawImageDisabled(g, Image, imageBounds.X, imageBounds.Y, Color.Transparent);

            int used = ImagePadding.Horizontal + Image.Width;
            content = new Rectangle(content.Left + used, content.Top, Math.Max(0, content.Width - used), content.Height);
        }

        if (Text.Populated())
        {
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
            if (!ShowKeyboardCues)
                flags |= TextFormatFlags.HidePrefix;

            TextRenderer.DrawText(g, Text, Font, content, textColor, flags);
        }

        if (Focused && ShowFocusCues)
        {
            ControlPaint.DrawFocusRectangle(g, new Rectangle(3, 3, Width - 6, Height - 6));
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

    #endregion Overrides

    private void MetroDesignManager_ThemeChanged(object sender, ThemeChangedEventArgs e)
    {
        UpdateColors();
    }
}
