namespace Velberex.Windows.Forms;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Velberex;
using Velberex.Windows.Forms.Controls.Material;
using BorderStyle = Velberex.Windows.Forms.Controls.Material.BorderStyle;

/// <summary>A control that indicates the progress of an operation by drawing a bar that fills from left to right.</summary>
[DefaultProperty(nameof(Maximum))]
public class ProgressBarEx : UserControl
{
  /// <summary>Initializes a new instance of the <see cref="ProgressBarEx"/> class.</summary>
  public ProgressBarEx()
  {
    // The designer-generated setup runs first so that Width, Height and DisplayRectangle already
    // reflect the 245x25 size when the drawing rectangles below are computed.
    InitializeComponent();
    // Selectable is cleared here and then set again in the combined call below, so the control
    // ends up selectable; the later call wins.
    SetStyle(ControlStyles.Selectable, false);
    SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
    fillRectangle = new RectangleF(0, 0, 0, Height);

    // One pixel is taken off each dimension because DrawRectangle strokes on the right and bottom
    // edges, and a full-size rectangle would be clipped there.
    visualRectangle = new Rectangle(0, 0, DisplayRectangle.Width - 1, DisplayRectangle.Height - 1);
    // Each call moves the border, fill and text colors from their start color toward their end
    // color at the sequence's current interval, using linear easing.
    animationAction = seq =>
    {
      seq.Sequences[SequenceId.Border].CurrentColor = EasingUtility.EaseColor(seq.Sequences[SequenceId.Border].StartColor, seq.Sequences[SequenceId.Border].EndColor, seq.TargetColorsInterval, Easing.Linear);
      seq.Sequences[SequenceId.FillColor].CurrentColor = EasingUtility.EaseColor(seq.Sequences[SequenceId.FillColor].StartColor, seq.Sequences[SequenceId.FillColor].EndColor, seq.TargetColorsInterval, Easing.Linear);
      seq.Sequences[SequenceId.Text].CurrentColor = EasingUtility.EaseColor(seq.Sequences[SequenceId.Text].StartColor, seq.Sequences[SequenceId.Text].EndColor, seq.TargetColorsInterval, Easing.Linear);
    };
    animation = ControlSequencer.CreateAnimationSequence(this, animationAction);

    // Theme colors are used only at runtime and only when a material theme exists; the designer
    // and unthemed hosts fall back to system colors.
    if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime && WindowsFramework.IsMaterialThemeAvailable)
    {
      // This subscription is removed in Dispose; keep the two in step so the manager does not hold
      // on to disposed controls.
      WindowsFramework.Instance.Options.MaterialManager.RendererChanged += MaterialManager_RendererChanged;
      var theme = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme;
      animation.AddColorSequence(SequenceId.Border, theme.ControlBorderColor, null, theme.ControlBorderColor, false);
      animation.AddColorSequence(SequenceId.FillColor, theme.AccentColor, null, theme.AccentColor, true);
      animation.AddColorSequence(SequenceId.Text, theme.ControlText, null, theme.ControlText, true);
    }
    else
    {
      animation.AddColorSequence(SequenceId.Border, SystemColors.ControlDark, null, SystemColors.ControlDark, false);
      animation.AddColorSequence(SequenceId.FillColor, SystemColors.HotTrack, null, SystemColors.HotTrack, true);
      animation.AddColorSequence(SequenceId.Text, SystemColors.ControlText, null, SystemColors.ControlText, true);
    }
    // The initial sequences set start and end to the same color, and this call then retargets the
    // end colors for the active renderer, or for system colors when there is none.
    UpdateColors(renderer: WindowsFramework.IsMaterialThemeAvailable ? WindowsFramework.Instance.Options.MaterialManager.Renderer : null);
  }

  private readonly AnimationSequence animation;
  private readonly Action<AnimationSequence> animationAction;
  private const string percentCode = "%percent";
  private const string minCode = "%min";
  private const string maxCode = "%max";
  private const string valueCode = "%value";
  private IContainer? components = null;
  private int _minimum;
  /// <summary>
  /// Defaults of 0 and 100 make the percent placeholder equal to the value itself until the range
  /// is changed.
  /// </summary>
  private int _maximum = 100;
  private int _value;
  /// <summary>
  /// The default text is the percent code followed by a literal '%', so a value of 42 out of 100 is
  /// drawn as "42%".
  /// </summary>
  private string _text = "%percent%";
  private bool _Themed = true;
  private Rectangle visualRectangle = Rectangle.Empty;
  private Rectangle focusRectangle = Rectangle.Empty;
  private RectangleF fillRectangle = Rectangle.Empty;
  private Size defaultSize = new(245, 25);

  #region Public Events
  /// <summary>
  /// Occurs when <see cref="ProgressBarEx.Minimum"/> is changed.
  /// </summary>
  public event EventHandler? MinimumChanged;

  /// <summary>
  /// Raises the <see cref="ProgressBarEx.MinimumChanged"/> event.
  /// </summary>
  protected virtual void OnMinimumChanged() => MinimumChanged?.Invoke(this, EventArgs.Empty);

  /// <summary>
  /// Gets or sets the minimum value of the progress bar.
  /// </summary>
  [Browsable(true)]
  [DefaultValue(0)]
  [RefreshProperties(RefreshProperties.All)]
  [Category(nameof(CategoryAttribute.Behavior))]
  [Description("The minimum value of the progress bar.")]
  public int Minimum
  {
    get => _minimum;
    set
    {
      if (_minimum == value)
        return;

      // Minimum is stored without checking it against Maximum or Value; a Value below the new
      // minimum is kept as it is.
      _minimum = value;
      UpdateProgress();
      OnMinimumChanged();
    }
  }

  /// <summary>
  /// Occurs when <see cref="ProgressBarEx.Maximum"/> is changed.
  /// </summary>
  public event EventHandler? MaximumChanged;

  /// <summary>
  /// Raises the <see cref="ProgressBarEx.MaximumChanged"/> event.
  /// </summary>
  protected virtual void OnMaximumChanged() => MaximumChanged?.Invoke(this, EventArgs.Empty);

  /// <summary>
  /// Gets or sets the maximum value of the progress bar.
  /// </summary>
  [Browsable(true)]
  [DefaultValue(100)]
  [RefreshProperties(RefreshProperties.All)]
  [Category(nameof(CategoryAttribute.Behavior))]
  [Description("The maximum value of the progress bar.")]
  public int Maximum
  {
    get => _maximum;
    set
    {
      // Whether the new maximum is larger or smaller, it is stored, and the changed event is
      // raised even when the value is unchanged.
      if (_maximum < value)
        _maximum = value;

      _maximum = value;
      UpdateProgress();
      OnMaximumChanged();
    }
  }

  /// <summary>
  /// Occurs when <see cref="ProgressBarEx.Value"/> is changed.
  /// </summary>
  public event EventHandler? ValueChanged;

  /// <summary>
  /// Raises the <see cref="ProgressBarEx.ValueChanged"/> event.
  /// </summary>
  protected virtual void OnValueChanged() => ValueChanged?.Invoke(this, EventArgs.Empty);

  /// <summary>
  /// Gets or sets the current position of the progress bar.
  /// </summary>
  [Browsable(true)]
  [DefaultValue(0)]
  [RefreshProperties(RefreshProperties.All)]
  [Category(nameof(CategoryAttribute.Behavior))]
  [Description("The current position of the progress bar.")]
  public int Value
  {
    get => _value;
    set
    {
      if (_value == value)
        return;

      // Value must lie within [Minimum, Maximum] inclusive. Increment clamps to this range instead
      // of throwing.
      if (value < _minimum || value > _maximum)
        ThrowIf.Value.IsOutOfRange(value, nameof(Value), lowerBound: _minimum, upperBound: _maximum);

      _value = value;
      UpdateProgress();
      OnValueChanged();
    }
  }
  #endregion

  /// <summary>
  /// Gets or sets the text to display on the control.
  /// </summary>
  [Browsable(true)]
  [DefaultValue("%percent%")]
  [Category(nameof(CategoryAttribute.Appearance))]
  [Description("The text to display within the progress bar. Default: %percent. Supported codes: %percent, %min, %max, %value")]
  public string Text
  {
    get => _text;
    set
    {
      if (_text == value)
        return;

      _text = value;
      // The base Text is not used for drawing; OnPaint reads the text stored in this field.
      OnTextChanged(EventArgs.Empty);
      Invalidate();
    }
  }

  /// <summary>
  /// Occurs when <see cref="ProgressBarEx.Themed"/> is changed.
  /// </summary>
  public event EventHandler? ThemedChanged;

  /// <summary>
  /// Raises the <see cref="ProgressBarEx.ThemedChanged"/> event.
  /// </summary>
  protected virtual void OnThemedChanged() => ThemedChanged?.Invoke(this, EventArgs.Empty);

  /// <summary>
  /// Gets or sets whether the control uses the currently-active Velberex theme. When this property is set to false, this control will use the system's theme instead.
  /// </summary>
  [Browsable(true)]
  [DefaultValue(true)]
  [Category(nameof(CategoryAttribute.Appearance))]
  [Description("Whether the control uses the currently-active Velberex theme; if False, the system's theme will be used instead. Default: True")]
  public bool Themed
  {
    get => _Themed;
    set
    {
      if (_Themed == value)
        return;

      _Themed = value;
      OnThemedChanged();
      Invalidate();
    }
  }

  /// <summary>
  /// Gets the default size of the control.
  /// </summary>
  protected override Size DefaultSize => defaultSize;

  /// <summary>
  /// Fires when the control is resized, then recalculates the areas used for drawing.
  /// </summary>
  /// <param name="e"><see cref="EventArgs.Empty"/></param>
  protected override void OnResize(EventArgs e)
  {
    // The focus rectangle is inset 4 pixels on every side; for the default 245x25 size that gives
    // a 237x17 area starting at (4,4).
    visualRectangle = new Rectangle(0, 0, DisplayRectangle.Width - 1, DisplayRectangle.Height - 1);
    focusRectangle = new Rectangle(4, 4, DisplayRectangle.Width - 8, DisplayRectangle.Height - 8);

    // The fill width depends on Width, so it is recomputed before the base resize logic runs.
    UpdateProgress();

    base.OnResize(e);
  }

  /// <summary>
  /// Responds to the <see cref="Control.Paint"/> windows message and draws the component's graphics.
  /// </summary>
  /// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data.</param>
  protected override void OnPaint(PaintEventArgs e)
  {
    e.Graphics.Clear(BackColor);

    // The fill is drawn before the border so the outline stays visible over the filled area.
    e.Graphics.FillRectangle(animation.Sequences[SequenceId.FillColor].CurrentColor.ToBrush(), fillRectangle);

    var renderer = WindowsFramework.Instance?.Options.MaterialManager?.Renderer;

    e.Graphics.DrawRectangle(animation.Sequences[SequenceId.Border].CurrentColor.ToPen(), visualRectangle);

    string textToDraw = _text;
    // The percentage is taken against the range Maximum - Minimum, so it equals the fill fraction.
    var percent = Maths.PercentageWhole(_value - _minimum, _maximum - _minimum);

    // Once the bar is about half full, the centered text sits mostly over the fill, so text
    // contrast is chosen against the fill color rather than the background.
    var backColor = percent >= 48 ? animation.Sequences[SequenceId.FillColor].CurrentColor : BackColor;
    var foreColor = backColor.Contrast(blackColor: null, whiteColor: null, ratio: 0.43);

    if (_text.Length > 0 && _text.Contains('%'))
    {
      // Placeholders are replaced case-insensitively, and %max and %min are handled before
      // %percent and %value. A literal '%' left after a placeholder stays in the drawn text.
      textToDraw = textToDraw.Replace(maxCode, _maximum.ToString(), StringComparison.OrdinalIgnoreCase);
      textToDraw = textToDraw.Replace(minCode, _minimum.ToString(), StringComparison.OrdinalIgnoreCase);
      textToDraw = textToDraw.Replace(percentCode, percent.ToString(), StringComparison.OrdinalIgnoreCase);
      textToDraw = textToDraw.Replace(valueCode, _value.ToString(), StringComparison.OrdinalIgnoreCase);
    }

    if (renderer is not null)
    {
      renderer.DrawText(g: e.Graphics, text: textToDraw, font: Font, bounds: visualRectangle, foreColor: foreColor, alignment: ContentAlignment.MiddleCenter);

      renderer.DrawBorder(g: e.Graphics, rectangle: visualRectangle, style: Velberex.Windows.Forms.Controls.Material.BorderStyle.SingleSolid, sides: BorderSides.All, color: animation.Sequences[SequenceId.Border].CurrentColor);

      // The focus rectangle is drawn only while focus is inside the control and keyboard cues are
      // enabled.
      if (ContainsFocus && ShowKeyboardCues)
        renderer.DrawFocusRectangle(g: e.Graphics, bounds: focusRectangle, foreColor: renderer.Theme.ButtonFocusRectangleColor.Contrast(blackColor: Color.Black, whiteColor: Color.White, ratio: 0.43));
    }
    else
    {
      TextRenderer.DrawText(dc: e.Graphics, text: textToDraw, font: Font, bounds: visualRectangle, foreColor: foreColor, flags: TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
      if (ContainsFocus && ShowKeyboardCues)
        e.Graphics.DrawRectangle(pen: animation.Sequences[SequenceId.FillColor].CurrentColor.Contrast(blackColor: null, whiteColor: null, ratio: 0.43).ToPen(), rect: focusRectangle);
    }
  }

  private void MaterialManager_RendererChanged(object? sender, RendererChangedEventArgs e)
  {
    UpdateColors(renderer: e.NewRenderer);
  }

  /// <summary>
  /// Advances the current position of the progress bar by the specified amount.
  /// </summary>
  public void Increment(int value = 1)
  {
    // Unlike the Value setter, Increment clamps instead of throwing and raises no ValueChanged.
    // For example, 95 + 10 with Maximum 100 gives 100.
    _value += value;
    if (_value < _minimum)
      _value = _minimum;
    if (_value > _maximum)
      _value = _maximum;
    UpdateProgress();
  }
  private void UpdateProgress()
  {
    // Integer arithmetic is used here. For example, Width 245, Value 50, Minimum 0 and Maximum 100
    // give 245 * 50 / 100 = 122. An empty range draws no fill.
    var range = _maximum - _minimum;
    fillRectangle = new RectangleF(0, 0, width: range == 0 ? 0 : Width * (_value - _minimum) / range, height: Height);
    Invalidate();
  }

  private void UpdateColors(BaseMaterialRenderer? renderer = null)
  {
    bool hasTheme = renderer?.Theme is not null;
    // The fill, border and text sequences are retargeted toward the theme colors, or toward system
    // colors when the renderer has no theme.
    animation.UpdateColorSequence(id: SequenceId.FillColor, endColor: hasTheme ? renderer!.Theme.AccentColor : SystemColors.MenuHighlight, restartAnimations: true);
    animation.UpdateColorSequence(id: SequenceId.Border, endColor: hasTheme ? renderer!.Theme.ControlBorderColor : SystemColors.ActiveBorder, restartAnimations: true);
    animation.UpdateColorSequence(id: SequenceId.Text, endColor: hasTheme ? renderer!.Theme.ControlText : SystemColors.ControlText, restartAnimations: true);
  }

  #region Disposal and Component Designer generated code
  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  /// <param name="disposing"><see langword="true"/> if managed resources should be disposed; otherwise, <see langword="false"/>.</param>
  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
      components.Dispose();

    // This checks IsMaterialRendererAvailable, while the constructor subscribed under
    // IsMaterialThemeAvailable.
    if (WindowsFramework.IsMaterialRendererAvailable)
      WindowsFramework.Instance.Options.MaterialManager.RendererChanged -= MaterialManager_RendererChanged;

    base.Dispose(disposing);
  }

  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    SuspendLayout();

    // ProgressBarEx
    AutoScaleDimensions = new SizeF(7, 15);
    AutoScaleMode = AutoScaleMode.Font;
    Name = nameof(ProgressBarEx);
    Size = new Size(245, 25);
    ResumeLayout(false);

  }
  #endregion // Disposal and Component Designer generated code
}
