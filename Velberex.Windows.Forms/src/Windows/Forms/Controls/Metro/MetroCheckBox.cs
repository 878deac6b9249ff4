using System.Drawing.Drawing2D;

namespace Velberex.Windows.Forms.Controls.Metro;

using Velberex.Windows.Forms.Metro;
using Velberex.Windows.Forms.Metro.Themes;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

/// <summary>
///     Represents a metro checkbox control.
/// </summary>
[DefaultEvent("CheckedChanged")]
[DefaultProperty("Text")]
[ToolboxBitmap(typeof(MetroCheckBox), @"ToolboxBitmaps.MetroCheckBox.png")]
public class MetroCheckBox : CheckBox
{
    private MetroColor _TextColorTheme = MetroColor.ControlText;
    private string _TextDescription = "";
    private MetroColor _TextDescriptionColorTheme = MetroColor.AccentSubtitle;
    private Padding _TextDescriptionPadding = new(0, 0, 0, 0);
    private const int CHECK_SIZE = 12;


    private Brush activeFillBrush;
    private Pen activeBorderPen = SystemPens.ControlDarkDark;
    private Color activeTextColor = SystemColors.ControlText;
    private Color activeTextDescriptionColor = SystemColors.MenuHighlight;
    private Color activeFocusColor = SystemColors.HotTrack;
    private bool gotParentMetroForm;
    private IContainer components;

    /// <summary>
    ///     Initializes a new instance of the <see cref="MetroCheckBox" /> class.
    /// </summary>
    public MetroCheckBox()
    {
        // InitializeComponent runs before SetStyle, so the designer defaults (transparent back
        // colour, TopLeft check alignment, font, size) are already applied when UserPaint and
        // transparency support are switched on.
        InitializeComponent();

        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        // Colours are computed once here so the first paint never sees the null fill brush
        // declared above.
        UpdateColors();
        // The handler is attached to a static event and is detached in Dispose, so the manager
        // keeps a reference to this control only until it is disposed.
        MetroDesignManager.ThemeChanged += MetroDesignManager_ThemeChanged;
    }

    /// <summary>
    ///     Fires when <see cref="TextColorTheme" /> has been changed.
    /// </summary>
    public event EventHandler TextColorThemeChanged;

    /// <summary>
    ///     Performs the work of setting the specified value to the <see cref="TextColorTheme" />.
    /// </summary>
    protected virtual void OnTextColorThemeChanged()
    {
        TextColorThemeChanged?.Invoke(this, EventArgs.Empty);
    }

    #region [Properties]

    /// <summary>
    ///     Determines how dark the active color accent is for the text.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(MetroColor.ControlText)]
    [Description("Determines how dark the active color accent is for the text.")]
    public MetroColor TextColorTheme
    {
        get => _TextColorTheme;
        set
        {
            // Assigning the same value raises no event and causes no recolour.
            if (_TextColorTheme != value)
            {
                _TextColorTheme = value;
                UpdateColors();
                OnTextColorThemeChanged();
            }
        }
    }

    #endregion [Properties]

    #region TextDescription

    /// <summary>
    ///     Fires when <see cref="TextDescription" /> has been changed.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue("")]
    [Description("The text to display adjacent to the checkbox.")]
    public event EventHandler TextDescriptionChanged;

    /// <summary>
    ///     Performs the work of setting the specified value to the <see cref="TextDescription" />.
    /// </summary>
    protected virtual void OnTextDescriptionChanged()
    {
        TextDescriptionChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    ///     The text to display adjacent to the checkbox.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue("")]
    [Description("The text to display adjacent to the checkbox.")]
    [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
    public string TextDescription
    {
        get => _TextDescription;
        set
        {
            // Assigning the same text raises no event; the description is only drawn when it has
            // content.
            if (_TextDescription != value)
            {
                _TextDescription = value;
                UpdateColors();
                OnTextDescriptionChanged();
            }
        }
    }

    #endregion TextDescription

    #region TextDescriptionColorTheme

    /// <summary>
    ///     Fires when <see cref="TextDescriptionColorTheme" /> has been changed.
    /// </summary>
    public event EventHandler TextDescriptionColorThemeChanged;

    /// <summary>
    ///     Performs the work of setting the specified value to the <see cref="TextDescriptionColorTheme" />.
    /// </summary>
    protected virtual void OnTextDescriptionColorThemeChanged()
    {
        TextDescriptionColorThemeChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    ///     Determines how dark the active color accent is for the TextDescription display.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(MetroColor.AccentSubtitle)]
    [Description("Determines how dark the active color accent is for the TextDescription display.")]
    public MetroColor TextDescriptionColorTheme
    {
        get => _TextDescriptionColorTheme;
        set
        {
            if (_TextDescriptionColorTheme != value)
            {
                _TextDescriptionColorTheme = value;
                UpdateColors();
                OnTextDescriptionColorThemeChanged();
            }
        }
    }

    #endregion TextDescriptionColorTheme

    #region TextDescriptionPadding

    /// <summary>
    ///     Fires when <see cref="TextDescriptionPadding" /> has been changed.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(typeof(Padding), "0,0,0,0")]
    [Description("The padding for the TextDescription property.")]
    public event EventHandler TextDescriptionPaddingChanged;

    /// <summary>
    ///     Performs the work of setting the specified value to the <see cref="TextDescriptionPadding" />.
    /// </summary>
    protected virtual void OnTextDescriptionPaddingChanged()
    {
        TextDescriptionPaddingChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    ///     The padding for the TextDescription property.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(typeof(Padding), "0,0,0,0")]
    [Description("The padding for the TextDescription property.")]
    public Padding TextDescriptionPadding
    {
        get => _TextDescriptionPadding;
        set
        {
            // Padding only moves the description, so a repaint is enough and no colour update is
            // needed.
            if (_TextDescriptionPadding != value)
            {
                _TextDescriptionPadding = value;
                Invalidate();
                OnTextDescriptionPaddingChanged();
            }
        }
    }

    #endregion TextDescriptionPadding

    /// <summary>
    ///     Gets the nearest <see cref="MetroForm" /> object.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MetroForm MetroForm { get; private set; }

    /// <summary>
    ///     Gets whether or not the <see cref="MetroForm" /> object
    ///     uses the deactivated style.
    /// </summary>
    [Category("Appearance")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseDeactivatedStyle => MetroForm?.UseDeactivatedStyle ?? false;

    /// <summary>
    ///     Raises the ParentChanged event.
    /// </summary>
    /// <param name="e">An EventArgs that contains the event data.</param>
    protected override void OnParentChanged(EventArgs e)
    {
        base.OnParentChanged(e);

        // retrieve nearest parent Form object
        if (FindForm() is MetroForm form)
        {
            // found Form object
            MetroForm = form;
            // The flag keeps Activated and Deactivate from being subscribed more than once when
            // the parent changes several times under the same form.
            if (gotParentMetroForm == false)
            {
                MetroForm.Activated += MetroForm_Activated;
                MetroForm.Deactivate += MetroForm_Deactivate;
                gotParentMetroForm = true;
            }
        }
        else
        {
            // Form object not found
            if (MetroForm != null && gotParentMetroForm)
            {
                MetroForm.Activated -= MetroForm_Activated;
                MetroForm.Deactivate -= MetroForm_Deactivate;
            }

            MetroForm = null;
            gotParentMetroForm = false;
        }

        UpdateColors();
    }

    /// <summary>
    ///     Raises the <see cref="Control.ForeColorChanged" /> event.
    /// </summary>
    /// <param name="e">A <see cref="EventArgs" /> that contains the event data.</param>
    protected override void OnForeColorChanged(EventArgs e)
    {
        base.OnForeColorChanged(e);

        // A fore colour change only matters when one of the colour themes is tied to the control's
        // own text colour.
        if (_TextColorTheme is MetroColor.ControlText ||
            _TextDescriptionColorTheme is MetroColor.ControlText)
        {
            UpdateColors();
        }
    }

    /// <summary>
    ///     Raises the <see cref="Control.BackColorChanged" /> event.
    /// </summary>
    /// <param name="e">A <see cref="EventArgs" /> that contains the event data.</param>
    protected override void OnBackColorChanged(EventArgs e)
    {
        base.OnBackColorChanged(e);

        // A back colour change only matters when one of the colour themes follows the control's
        // back colour.
        if (_TextColorTheme is MetroColor.BackColor ||
            _TextDescriptionColorTheme is MetroColor.BackColor)
        {
            UpdateColors();
        }
    }

    /// <summary>
    ///     Raises the <see cref="CheckBox.CheckStateChanged"/> event.
    /// </summary>
    /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
    protected override void OnCheckStateChanged(EventArgs e)
    {
        base.OnCheckStateChanged(e);
        UpdateColors();
    }

    /// <summary>
    ///     Raises the <see cref="Control.EnabledChanged"/> event.
    /// </summary>
    /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
    protected override void OnEnabledChanged(EventArgs e)
    {
        base.OnEnabledChanged(e);
        UpdateColors();
    }

    /// <summary>
    ///     Raises the <see cref="Control.MouseEnter"/> event.
    /// </summary>
    /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);
        UpdateColors(Hinting.MouseEnter);
    }

    /// <summary>
    ///     Raises the <see cref="Control.MouseLeave"/> event.
    /// </summary>
    /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        UpdateColors(Hinting.MouseLeave);
    }

    /// <summary>
    ///     Raises the <see cref="Control.MouseDown"/> event.
    /// </summary>
    /// <param name="mevent">A <see cref="MouseEventArgs"/> that contains the event data.</param>
    protected override void OnMouseDown(MouseEventArgs mevent)
    {
        base.OnMouseDown(mevent);
        // Only the left button gives pressed feedback; other buttons leave the colours as they
        // are.
        if (mevent.Button == MouseButtons.Left)
        {
            UpdateColors(Hinting.MouseDown);
        }
    }

    /// <summary>
    ///     Raises the <see cref="Control.MouseUp"/> event.
    /// </summary>
    /// <param name="mevent">A <see cref="MouseEventArgs"/> that contains the event data.</param>
    protected override void OnMouseUp(MouseEventArgs mevent)
    {
        base.OnMouseUp(mevent);
        // Only the left button is handled, matching OnMouseDown.
        if (mevent.Button != MouseButtons.Left)
        {
            return;
        }

        // Releasing outside the control falls back to the leave state; releasing inside goes back
        // to the hover state.
        if (ClientRectangle.Contains(mevent.Location))
        {
            UpdateColors(Hinting.MouseEnter);
        }
        else
        {
            UpdateColors(Hinting.MouseLeave);
        }
    }

    /// <summary>
    ///     Raises the <see cref="Control.Paint"/> event.
    /// </summary>
    /// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data.</param>
    protected override void OnPaint(PaintEventArgs e)
    {
        // Only the background is painted by the base class; the box, caption, description and
        // focus frame are all drawn by hand below.
        base.OnPaintBackground(e);

        // The defaults give TopLeft and any unlisted alignment: box at the origin and caption 4 px
        // right of the 12 px box, so x = 16.
        int xBox = 0, yBox = 0, xText = CHECK_SIZE + 4, yText = 0;

        Size textSize = TextRenderer.MeasureText(Text, Font);
        // Example: Height 18 gives midY 9 and a MiddleLeft box at y = 9 − 6 = 3.
        int midY = Height / 2;
        int midX = Width / 2;
        int wMidSize = textSize.Width / 2;
        int hMidSize = textSize.Height / 2;
        switch (CheckAlign)
        {
            case ContentAlignment.TopCenter:
                // The box is centred horizontally: with Width 204, x = 102 − 6 = 96.
                xBox = midX - CHECK_SIZE / 2;
                xText = midX - wMidSize;
                yText = CHECK_SIZE + hMidSize;
                break;
            case ContentAlignment.TopRight:
                // The extra −1 keeps the 12 px box and its outline, which is drawn CHECK_SIZE + 1
                // pixels wide, inside the client area.
                xBox = Width - CHECK_SIZE - 1;
                // The caption ends 4 px before the box on the right.
                xText = Width - CHECK_SIZE - textSize.Width - 4;
                break;
            case ContentAlignment.MiddleLeft:
                yBox = midY - CHECK_SIZE / 2;
                yText = midY - hMidSize - 1;
                break;
            case ContentAlignment.MiddleCenter:
                xBox = midX - CHECK_SIZE / 2;
                yBox = midY - CHECK_SIZE / 2;
                xText = midX - wMidSize;
                yText = midY - CHECK_SIZE - textSize.Height;
                break;
            case ContentAlignment.MiddleRight:
                xBox = Width - CHECK_SIZE - 1;
                yBox = midY - CHECK_SIZE / 2;
                xText = Width - CHECK_SIZE - textSize.Width - 4;
                yText = midY - hMidSize - 1;
                break;
            case ContentAlignment.BottomLeft:
                yBox = Height - CHECK_SIZE - 1;
                yText = Height - textSize.Height - 1;
                break;
            case ContentAlignment.BottomCenter:
                xBox = midX - CHECK_SIZE / 2;
                yBox = Height - CHECK_SIZE - 1;
                xText = midX - wMidSize;
                // The caption is lifted above the box with a further 5 px gap.
                yText = Height - CHECK_SIZE - textSize.Height - 5;
                break;
            case ContentAlignment.BottomRight:
                xBox = Width - CHECK_SIZE - 1;
                yBox = Height - CHECK_SIZE - 1;
                xText = Width - CHECK_SIZE - textSize.Width - 4;
                yText = Height - textSize.Height - 1;
                break;
        }

        // check border
        e.Graphics.DrawRectangle(activeBorderPen, xBox, yBox, CHECK_SIZE, CHECK_SIZE);

        // check state
        if (CheckState == CheckState.Indeterminate)
        {
            e.Graphics.FillPolygon(activeFillBrush, new Point[] { new(xBox + 2, yBox + 2), new(xBox + 11, yBox + 2), new(xBox + 2, yBox + 11) });
        }
        else
        {
            // draw check mark
            e.Graphics.FillRectangle(activeFillBrush, xBox + 2, yBox + 2, CHECK_SIZE - 3, CHECK_SIZE - 3);
        }

        // draw text
        if (Text.Populated())
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(xText, yText), activeTextColor, BackColor);
        }

        // draw description
        var rect = new Rectangle(xText + TextDescriptionPadding.Left - TextDescriptionPadding.Right,
            hMidSize + CHECK_SIZE - 3 + TextDescriptionPadding.Top,
            Width - CHECK_SIZE - 4 - TextDescriptionPadding.Right - TextDescriptionPadding.Left,
            Height - hMidSize - (CHECK_SIZE - 3) - TextDescriptionPadding.Bottom);
        if (TextDescription.Populated())
        {
            // WordBreak wraps the description inside the rectangle computed above.
            TextRenderer.DrawText(e.Graphics, TextDescription, Font, rect, activeTextDescriptionColor, Color.Transparent, TextFormatFlags.WordBreak);
        }

        // draw focus rect
        if (ShowKeyboardCues && ContainsFocus)
        {
            if (TextDescription.Populated())
            {
                // The description is measured with the same bounds and flags used to draw it, so
                // the frame covers the wrapped height.
                Size descriptionSize = TextRenderer.MeasureText(TextDescription, Font, new Size(rect.Width, rect.Height),
                    TextFormatFlags.WordBreak
                );
                // The frame starts at x 16, where TopLeft places the caption, and grows to the
                // wider of the caption and the description.
                ControlPaint.DrawBorder(e.Graphics, new Rectangle(16, 0,
                        Math.Max(textSize.Width, descriptionSize.Width), textSize.Height + descriptionSize.Height + 4
                    ),
                    activeFocusColor, ButtonBorderStyle.Dotted
                );
            }
            else
            {
                ControlPaint.DrawBorder(e.Graphics, new Rectangle(16, 0, textSize.Width, textSize.Height),
                    activeFocusColor, ButtonBorderStyle.Dotted
                );
            }
        }
    }

    /// <summary>
    /// Occurs when the parent Form is activated.
    /// </summary>
    private void MetroForm_Activated(object sender, EventArgs e)
    {
        UpdateColors();
    }

    /// <summary>
    /// Occurs when the parent Form is deactivated.
    /// </summary>
    private void MetroForm_Deactivate(object sender, EventArgs e)
    {
        UpdateColors();
    }

    /// <summary>
    ///     Occurs when the theme has been changed.
    /// </summary>
    private void MetroDesignManager_ThemeChanged(object sender, ThemeChangedEventArgs e)
    {
        UpdateColors();
    }

    /// <summary>
    ///     Updates checkbox's color.
    /// </summary>
    public void UpdateColors(Hinting hint = Hinting.None, bool updateParentIfRequired = false)
    {
        // When requested, the parent MetroForm is looked up again before colours are computed, so
        // activation handlers exist first.
        if (updateParentIfRequired && MetroForm == null)
        {
            OnParentChanged(EventArgs.Empty);
        }

        // The disabled state ends with a repaint and returns early.
        if (Enabled == false)
        {
            // control disable
            activeFillBrush = CheckState != CheckState.Unchecked ? Color.FromArgb(180, MetroDesignManager.Theme!.DeactivatedControlText.BackColor).ToBrush() : Brushes.Transparent;
            activeBorderPen = Color.FromArgb(100, MetroDesignManager.Theme.DeactivatedControlText.BackColor).ToPen();
            activeTextColor = MetroDesignManager.Theme.DeactivatedControlText.BackColor;
            activeTextDescriptionColor = MetroDesignManager.Theme.DeactivatedControlText.BackColor;
            activeFocusColor = MetroDesignManager.Theme.DeactivatedControlText.Light4;
            Invalidate();

            return;
        }

        // Enabled: the theme's colours, or its deactivated ones while the form looks deactivated;
        // the hint picks the hover and pressed shades of the box.
        BaseMetroTheme theme = MetroDesignManager.ThemeOrSystem;
        ColorRange accent = UseDeactivatedStyle ? theme.DeactivatedAccent : theme.Accent;
        activeTextColor = UseDeactivatedStyle ? theme.DeactivatedControlText.BackColor : theme.GetColor(this, _TextColorTheme);
        activeTextDescriptionColor = UseDeactivatedStyle ? theme.DeactivatedSubtitleText.BackColor : theme.GetColor(this, _TextDescriptionColorTheme);
        activeFocusColor = accent.Light4;
        activeBorderPen = (hint == Hinting.MouseDown ? accent.Dark2 : hint == Hinting.MouseEnter ? accent.BackColor : Color.FromArgb(160, activeTextDescriptionColor)).ToPen();
        activeFillBrush = CheckState != CheckState.Unchecked ? (hint == Hinting.MouseDown ? accent.Dark1 : accent.Light3).ToBrush() : hint == Hinting.MouseEnter ? Color.FromArgb(200, accent.Light7).ToBrush() : Brushes.Transparent;
        Invalidate();
    }

    #region [Dispose and InitializeComponent]

    /// <summary>
    ///     Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">whether or not managed resources should be disposed</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            MetroDesignManager.ThemeChanged -= MetroDesignManager_ThemeChanged;
        }

        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        SuspendLayout();
        // 
        // MetroCheckBox
        // 
        BackColor = Color.Transparent;
        CheckAlign = ContentAlignment.TopLeft;
        Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        Size = new Size(204, 18);
        UseVisualStyleBackColor = false;
        ResumeLayout(false);
    }

    #endregion [Dispose and InitializeComponent]
}
