using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Velberex.Windows.Forms;

public partial class MaterialForm
{
    private FormAction      _EscapeKeyAction;
    /// <summary>
    /// This is read only in WndProc, and only after the form has loaded.
    /// </summary>
    private bool            bottomMost;
    private bool            _LockWindowMetrics;
    /// <summary>
    /// Captured when the lock is switched on, and Empty while unlocked.
    /// </summary>
    private Point           lockedWindowLocation               = Point.Empty;
    private Size            lockedWindowSize                   = Size.Empty;

    private GradientPosition _backgroundGradientPosition;
    /// <summary>
    /// With this default, F1 raises HelpButtonClicked until another action is set.
    /// </summary>
    private FormAction       _F1KeyAction                      = FormAction.HelpButtonClick;
    private Rectangle        backgroundGradientRectangle       = Rectangle.Empty;
    /// <summary>
    /// Must match the DefaultValue attribute, or the designer will serialise the wrong values.
    /// </summary>
    private int              _backgroundGradientThickness      = 150;
    private Color            _backgroundGradientOverrideStartColor = Color.Empty;
    private LinearGradientBrush? backgroundLinearGradientBrush;

    /// <summary>
    ///     Gets or sets what the form should do when the F1 key is pressed.
    ///     <para>Default: <see cref="FormAction.HelpButtonClick" />.</para>
    /// </summary>
    [Browsable(true)]
    [DefaultValue(typeof(FormAction), "HelpButtonClick")]
    [Category("Behavior")]
    [Description("The action to perform when the F1 key is pressed. Default: HelpButtonClick")]
    public FormAction F1KeyAction {
        get => this._F1KeyAction;
        set {
            if(this._F1KeyAction == value) { return; }

            this._F1KeyAction = value;
            this.OnF1KeyActionChanged();
        }
    }

    /// <summary>
    ///     Gets or sets what the form should do when the Escape key is pressed.
    ///     <para>Default: <see cref="FormAction.None" />.</para>
    /// </summary>
    [Browsable(true)]
    [DefaultValue(typeof(FormAction), "None")]
    [Category("Behavior")]
    [Description("The action to perform when the Escape key is pressed. Default: None")]
    public FormAction EscapeKeyAction {
        get => this._EscapeKeyAction;
        set {
            if(this._EscapeKeyAction == value) { return; }

            this._EscapeKeyAction = value;
            this.OnEscapeKeyActionChanged();
        }
    }

    /// <summary>
    ///     Gets or sets whether this <see cref="MaterialForm" /> should display as the bottom-most window.
    ///     <para>Mutually-exclusive with the <see cref="TopMost" /> property. Both properties cannot be set to <c>true</c>. Default: <c>false</c>.</para>
    /// </summary>
    [Browsable(true)]
    [DefaultValue(false)]
    [Category("Behavior")]
    [Description("Whether the form should be displayed as the bottom-most window on the desktop. Mutually-exclusive with TopMost. Default: False")]
    public bool BottomMost {
        get => this.bottomMost;
        set {
            // The check is made only here, against the current value of TopMost.
            if(base.TopMost && value) {
                throw new InvalidOperationException("TopMost and BottomMost cannot both be set to True. Set one to False before setting the other to True.");
            }

            this.bottomMost = value;
        }
    }

    /// <summary>
    ///     Gets or sets whether to disable the user being able to move or resize the window.
    ///     <para>Default: <c>false</c>.</para>
    /// </summary>
    [Browsable(true)]
    [DefaultValue(false)]
    [Category("Behavior")]
    [Description("Whether the window should be prevented from being moved or resized. Default: False")]
    public bool LockWindowMetrics {
        get => this._LockWindowMetrics;
        set {
            // Every assignment recaptures the current Location and Size, even when the form is
            // already locked, and raises the event whether or not the value changed.
            this._LockWindowMetrics = value;

            this.lockedWindowLocation = this._LockWindowMetrics ? Location : Point.Empty;
            this.lockedWindowSize     = this._LockWindowMetrics ? Size : Size.Empty;

            this.OnLockWindowPositionChanged();
        }
    }

    /// <summary>
    ///     Gets or sets whether to show a gradient and where it should be shown.
    ///     <para>Default: <see cref="GradientPosition.Hidden" />.</para>
    /// </summary>
    [Browsable(true)]
    [DefaultValue(typeof(GradientPosition), "Hidden")]
    [Category("Appearance")]
    [Description("Whether to show a gradient and where it should be shown. Default: Hidden")]
    public GradientPosition BackgroundGradientPosition {
        get => this._backgroundGradientPosition;
        set {
            // There is no equality check, so every assignment rebuilds the brush, repaints and
            // raises the event.
            this._backgroundGradientPosition = value;

            this.recreateGradients(true);

            this.OnShowHeaderGradientChanged();
        }
    }

    /// <summary>
    ///     Gets or sets the thickness of the gradient header, in pixels.
    ///     <para>Default: <c>150</c>.</para>
    /// </summary>
    [Browsable(true)]
    [DefaultValue(150)]
    [Category("Behavior")]
    [Description("The thickness of the gradient header, in pixels. Default: 150")]
    public int BackgroundGradientThickness {
        get => this._backgroundGradientThickness;
        set {
            // Values below 1 are stored as 1 (0 or -10 become 1). This keeps the gradient
            // rectangle non-empty for LinearGradientBrush.
            this._backgroundGradientThickness = Math.Max(value, 1);

            this.recreateGradients(true);

            this.OnBackgroundGradientThicknessChanged();
        }
    }

    /// <summary>
    ///     Gets or sets the starting colour to use, overriding the currently active material theme.
    ///     <para>Default: <see cref="Color.Empty" />.</para>
    /// </summary>
    [Browsable(true)]
    [DefaultValue(typeof(Color), "0,0,0,0")]
    [Category("Appearance")]
    [Description("the starting colour to use, overriding the currently active material theme. Default: Color.Empty")]
    public Color BackgroundGradientOverrideStartColor {
        get => this._backgroundGradientOverrideStartColor;
        set {
            // Setting Color.Empty switches the start colour back to the theme-derived one.
            this._backgroundGradientOverrideStartColor = value;

            this.recreateGradients(true);

            this.OnBackgroundGradientOverrideStartColorChanged();
        }
    }
}
