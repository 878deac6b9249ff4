using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Velberex.Win32;
using Velberex.Windows.Forms.Controls.Metro;
using Velberex.Windows.Forms.Metro.Themes;

namespace Velberex.Windows.Forms.Metro;

/// <summary>
/// A borderless form that draws its own Metro chrome from <see cref="MetroDesignManager.Theme"/>:
/// a one-pixel border, a caption (optionally with the theme's gradient), a strip of
/// <see cref="WindowButtons"/> at the top right, a deactivated look while the form is not active,
/// and a shade state that rolls the window up to its caption.
/// </summary>
[DefaultEvent("Load")]
public class MetroForm : Form
{
    #region Constants

    private const int WM_NCHITTEST = 0x0084;
    private const int HTCAPTION = 2;
    private const int HTLEFT = 10;
    private const int HTRIGHT = 11;
    private const int HTTOP = 12;
    private const int HTTOPLEFT = 13;
    private const int HTTOPRIGHT = 14;
    private const int HTBOTTOM = 15;
    private const int HTBOTTOMLEFT = 16;
    private const int HTBOTTOMRIGHT = 17;

    /// <summary>
    /// The width of the border the form draws around itself.
    /// </summary>
    private const int BORDER_WIDTH = 1;

    /// <summary>
    /// The height of the caption, which is also the height of a window button.
    /// </summary>
    private const int CAPTION_HEIGHT = 32;

    /// <summary>
    /// How far into the form from each edge the pointer sizes the window.
    /// </summary>
    private const int SIZING_BORDER = 4;

    #endregion

    #region Fields

    private readonly WindowButtons windowButtons;

    private bool isActive;
    private bool _ShowActivationState = true;
    private FormShadeState _WindowShadeState = FormShadeState.None;
    private MetroFormStyle _FormStyle = MetroFormStyle.None;
    private bool _ShowCaptionGradient = true;
    private bool _WindowButtonsVisible = true;

    /// <summary>
    /// The height and minimum size to return to when the window is unshaded.
    /// </summary>
    private int shadeRestoreHeight;
    private Size shadeRestoreMinimumSize;

    /// <summary>
    /// The caption area left of the window buttons; <see cref="GenerateLayout"/> computes it.
    /// </summary>
    private Rectangle captionRectangle;

    #endregion

    #region Constructors

    public MetroForm()
    {
        SetStyle(ControlStyles.OptimizedDoubleBuffer |
                 ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.ResizeRedraw |
                 ControlStyles.UserPaint, true);

        FormBorderStyle = FormBorderStyle.None;
        Padding = new Padding(BORDER_WIDTH);

        // The Metro controls read their colours from the manager's theme, so at run time a Metro
        // window makes sure there is one: the system theme when nothing was chosen.
        if (LicenseManager.UsageMode == LicenseUsageMode.Runtime && MetroDesignManager.Theme == null)
            MetroDesignManager.SetTheme(KnownMetroThemes.System);

        // The field is set before the strip joins the form, because the strip calls back into
        // RepositionWindowButtons and GenerateLayout as soon as it has buttons.
        windowButtons = new WindowButtons { Anchor = AnchorStyles.Top | AnchorStyles.Right };
        Controls.Add(windowButtons);
        windowButtons.CreateDefaultWindowButtons();

        UpdateColors();

        MetroDesignManager.ThemeChanged += MetroDesignManager_ThemeChanged;
    }

    #endregion

    #region Events

    /// <summary>
    /// Occurs when the form starts or stops looking active: on activation, on deactivation and
    /// when <see cref="ShowActivationState"/> changes.
    /// </summary>
    [Category("Property Changed")]
    [Description("Occurs when the form starts or stops looking active.")]
    public event EventHandler<ActivationStateEventArgs> ActivationStateChanged;

    protected virtual void OnActivationStateChanged(ActivationStateEventArgs e)
    {
        ActivationStateChanged?.Invoke(this, e);
    }

    /// <summary>
    /// Occurs when a <see cref="SettingsWindowButton"/> that is a menu button is clicked; the
    /// sender is the button.
    /// </summary>
    [Category("Action")]
    [Description("Occurs when the menu button of the window buttons is clicked.")]
    public event EventHandler MenuButtonClicked;

    /// <summary>
    /// Raises <see cref="MenuButtonClicked"/> for <paramref name="button"/>.
    /// </summary>
    public void RaiseOnMenuButtonClickedEvent(SettingsWindowButton button, EventArgs e)
    {
        MenuButtonClicked?.Invoke(button, e);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets whether the form takes on the theme's deactivated colours while it is not the
    /// active window.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(true)]
    [Description("Determines whether the form looks deactivated while it is not the active window. Default: True")]
    public bool ShowActivationState
    {
        get => _ShowActivationState;
        set
        {
            if (_ShowActivationState != value)
            {
                _ShowActivationState = value;
                OnDisplayedActivationChanged();
            }
        }
    }

    /// <summary>
    /// Gets whether the form and its Metro controls are drawn in the deactivated style: the form
    /// shows its activation state and is not active.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseDeactivatedStyle => _ShowActivationState && !isActive;

    /// <summary>
    /// Gets or sets whether the window is rolled up to its caption.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(FormShadeState.None)]
    [Description("Determines whether the window is rolled up to its caption. Default: None")]
    public FormShadeState WindowShadeState
    {
        get => _WindowShadeState;
        set
        {
            if (_WindowShadeState == value)
                return;

            _WindowShadeState = value;

            if (value == FormShadeState.Shaded)
            {
                // Layout stays suspended while shaded, so anchored controls keep their places and
                // come back unchanged with the height.
                SuspendLayout();
                shadeRestoreHeight = Height;
                shadeRestoreMinimumSize = MinimumSize;
                MinimumSize = Size.Empty;
                Height = CAPTION_HEIGHT + 2 * BORDER_WIDTH;
            }
            else
            {
                Height = shadeRestoreHeight;
                MinimumSize = shadeRestoreMinimumSize;
                ResumeLayout(true);
            }

            GenerateLayout(true);
        }
    }

    /// <summary>
    /// Gets or sets the style of the form's chrome.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(MetroFormStyle.None)]
    [Description("The style of the form's chrome. Default: None")]
    public MetroFormStyle FormStyle
    {
        get => _FormStyle;
        set
        {
            if (_FormStyle != value)
            {
                _FormStyle = value;
                GenerateLayout(true);
            }
        }
    }

    /// <summary>
    /// Gets or sets whether the caption is filled with the theme's window gradient.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(true)]
    [Description("Determines whether the caption is filled with the theme's window gradient. Default: True")]
    public bool ShowCaptionGradient
    {
        get => _ShowCaptionGradient;
        set
        {
            if (_ShowCaptionGradient != value)
            {
                _ShowCaptionGradient = value;
                Invalidate();
            }
        }
    }

    /// <summary>
    /// Gets or sets whether the window buttons are shown at the top right.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(true)]
    [Description("Determines whether the window buttons are shown. Default: True")]
    public bool WindowButtonsVisible
    {
        get => _WindowButtonsVisible;
        set
        {
            if (_WindowButtonsVisible != value)
            {
                _WindowButtonsVisible = value;
                windowButtons.Visible = value;
                GenerateLayout(true);
            }
        }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Gets the strip of window buttons at the top right of the form.
    /// </summary>
    public WindowButtons GetWindowButtonsControl() => windowButtons;

    /// <summary>
    /// Places the window buttons in the top-right corner inside the border, above every other
    /// control.
    /// </summary>
    public void RepositionWindowButtons()
    {
        // The strip's own constructor can call back before the field is set.
        if (windowButtons == null)
            return;

        windowButtons.Location = new Point(ClientSize.Width - BORDER_WIDTH - windowButtons.Width, BORDER_WIDTH);
        windowButtons.BringToFront();
    }

    /// <summary>
    /// Works out the caption area from the current size and window buttons.
    /// </summary>
    /// <param name="invalidate">true to repaint the form afterwards.</param>
    public void GenerateLayout(bool invalidate)
    {
        int buttonsWidth = windowButtons != null && _WindowButtonsVisible ? windowButtons.Width : 0;

        captionRectangle = new Rectangle(BORDER_WIDTH,
            BORDER_WIDTH,
            Math.Max(0, ClientSize.Width - 2 * BORDER_WIDTH - buttonsWidth),
            CAPTION_HEIGHT);

        if (invalidate)
            Invalidate();
    }

    /// <summary>
    /// Shows the window with <paramref name="command"/> and raises it above other windows without
    /// making it the active window.
    /// </summary>
    public void BringToFrontWithoutActivation(Constants.ShowWindow command)
    {
        User32.UnsafeNativeMethods.ShowWindow(Handle, command);
        // HWND_TOP (zero) with the current bounds restacks the window without moving it.
        User32.UnsafeNativeMethods.SetWindowPos(Handle, IntPtr.Zero, Left, Top, Width, Height, Constants.SetWindowPosFlags.DoNotActivate);
    }

    #endregion

    #region Internal methods

    /// <summary>
    /// Raises <see cref="Form.HelpButtonClicked"/>, as the help button of a system caption does.
    /// </summary>
    internal void PerformHelpButtonClick()
    {
        OnHelpButtonClicked(new CancelEventArgs());
    }

    #endregion

    #region Overrides

    protected override void OnLoad(EventArgs e)
    {
        // The default buttons follow the form's own settings, as the system caption's do; the
        // help button shows only on a form with neither a minimise nor a maximise button.
        SetButtonVisible(typeof(MaximizeWindowButton), MaximizeBox);
        SetButtonVisible(typeof(MinimizeWindowButton), MinimizeBox);
        SetButtonVisible(typeof(HelpWindowButton), HelpButton && !MaximizeBox && !MinimizeBox);
        windowButtons.Visible = _WindowButtonsVisible;
        windowButtons.RecalculateButtons();

        RepositionWindowButtons();
        GenerateLayout(true);

        base.OnLoad(e);
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);

        RepositionWindowButtons();
        GenerateLayout(true);
    }

    protected override void OnActivated(EventArgs e)
    {
        // Set before the event so that handlers reading UseDeactivatedStyle see the new state.
        isActive = true;
        base.OnActivated(e);
        OnDisplayedActivationChanged();
    }

    protected override void OnDeactivate(EventArgs e)
    {
        isActive = false;
        base.OnDeactivate(e);
        OnDisplayedActivationChanged();
    }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        Invalidate(captionRectangle);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        BaseMetroTheme theme = Theme;
        bool deactivated = UseDeactivatedStyle;
        Graphics g = e.Graphics;

        if (theme != null && _ShowCaptionGradient && captionRectangle.Width > 0)
        {
            ColorRange start = deactivated ? theme.DeactivatedWindowGradientStart : theme.WindowGradientStart;
            ColorRange end = deactivated ? theme.DeactivatedWindowGradientEnd : theme.WindowGradientEnd;
            var gradientBounds = new Rectangle(BORDER_WIDTH, BORDER_WIDTH, ClientSize.Width - 2 * BORDER_WIDTH, CAPTION_HEIGHT);

            using (var brush = new LinearGradientBrush(gradientBounds, start.BackColor, end.BackColor, theme.WindowGradientDirection))
            {
                g.FillRectangle(brush, gradientBounds);
            }
        }

        // Icon and title sit in the caption, left of the window buttons.
        int textLeft = captionRectangle.Left + 8;

        if (ShowIcon && Icon != null)
        {
            g.DrawIcon(Icon, new Rectangle(textLeft, captionRectangle.Top + (CAPTION_HEIGHT - 16) / 2, 16, 16));
            textLeft += 16 + 6;
        }

        if (Text.Populated())
        {
            Color textColor = theme == null
                ? SystemColors.ControlText
                : deactivated ? theme.DeactivatedControlText.BackColor : theme.ControlText.BackColor;

            TextRenderer.DrawText(g,
                Text,
                Font,
                new Rectangle(textLeft, captionRectangle.Top, Math.Max(0, captionRectangle.Right - textLeft), CAPTION_HEIGHT),
                textColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        // The border goes last so that nothing covers it.
        Color borderColor = theme == null
            ? SystemColors.ActiveBorder
            : deactivated ? theme.DeactivatedWindowBorder.BackColor : theme.WindowBorder.BackColor;

        using (var pen = new Pen(borderColor, BORDER_WIDTH))
        {
            g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }

    /// <summary>
    /// Tells Windows which part of the borderless window the pointer is over, so that the caption
    /// drags the window and the edges size it.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
        base.WndProc(ref m);

        if (m.Msg != WM_NCHITTEST || DesignMode)
            return;

        // The low and high words of LParam are the signed screen coordinates.
        long lParam = m.LParam.ToInt64();
        Point point = PointToClient(new Point((short)(lParam & 0xFFFF), (short)((lParam >> 16) & 0xFFFF)));
        int hit = HitTest(point);

        if (hit != 0)
            m.Result = new IntPtr(hit);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            MetroDesignManager.ThemeChanged -= MetroDesignManager_ThemeChanged;
        }

        base.Dispose(disposing);
    }

    #endregion

    #region Private methods

    /// <summary>
    /// The theme the chrome is drawn with, falling back to the system theme while none is set.
    /// </summary>
    private static BaseMetroTheme Theme => MetroDesignManager.ThemeOrSystem;

    /// <summary>
    /// The hit-test code for a client point: a sizing edge while the window is normal and not
    /// shaded, the caption, or 0 to keep the default.
    /// </summary>
    private int HitTest(Point point)
    {
        if (WindowState == FormWindowState.Normal && _WindowShadeState == FormShadeState.None)
        {
            bool left = point.X < SIZING_BORDER;
            bool right = point.X >= ClientSize.Width - SIZING_BORDER;
            bool top = point.Y < SIZING_BORDER;
            bool bottom = point.Y >= ClientSize.Height - SIZING_BORDER;

            if (top && left) return HTTOPLEFT;
            if (top && right) return HTTOPRIGHT;
            if (bottom && left) return HTBOTTOMLEFT;
            if (bottom && right) return HTBOTTOMRIGHT;
            if (left) return HTLEFT;
            if (right) return HTRIGHT;
            if (top) return HTTOP;
            if (bottom) return HTBOTTOM;
        }

        // Child controls in the caption (the window buttons, or a tab strip) get their own
        // hit tests; the form only sees the caption where nothing covers it.
        return captionRectangle.Contains(point) ? HTCAPTION : 0;
    }

    private void SetButtonVisible(Type buttonType, bool visible)
    {
        WindowButtonBase button = windowButtons.FindButton(buttonType);

        if (button != null)
            button.Visible = visible;
    }

    /// <summary>
    /// Applies the colours for the current activation state to the form and its Metro controls,
    /// repaints the rest, and raises <see cref="ActivationStateChanged"/>.
    /// </summary>
    private void OnDisplayedActivationChanged()
    {
        UpdateColors();
        NotifyControlsToUpdateColors(this);
        Invalidate(true);

        OnActivationStateChanged(new ActivationStateEventArgs(!UseDeactivatedStyle));
    }

    private static void NotifyControlsToUpdateColors(Control parent)
    {
        foreach (Control control in parent.Controls)
        {
            Common.NotifyControlsToUpdateColors(control);
            NotifyControlsToUpdateColors(control);
        }
    }

    /// <summary>
    /// Gives the form the theme's window colour, which its controls inherit as their back colour.
    /// </summary>
    private void UpdateColors()
    {
        BaseMetroTheme theme = Theme;

        if (theme != null)
            BackColor = UseDeactivatedStyle ? theme.DeactivatedWindow.BackColor : theme.Window.BackColor;

        Invalidate();
    }

    private void MetroDesignManager_ThemeChanged(object sender, ThemeChangedEventArgs e)
    {
        UpdateColors();
        windowButtons.Invalidate();
    }

    #endregion
}

/// <summary>
/// The style of a <see cref="MetroForm"/>'s chrome.
/// </summary>
public enum MetroFormStyle { None }

/// <summary>
/// Whether a <see cref="MetroForm"/> is rolled up to its caption.
/// </summary>
public enum FormShadeState { None, Shaded }
