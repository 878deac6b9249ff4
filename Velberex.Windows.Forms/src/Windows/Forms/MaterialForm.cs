/*
 * A Form subclass that, once loaded outside the designer, registers with WindowsFramework.Instance
 * for metrics and material styling, takes its back colour from the material renderer's theme, and
 * detaches its handlers when closed. Background painting draws an optional edge gradient and then
 * a watermark image over the base fill, and both are recomputed on every resize from fields set in
 * the property partials. Escape and F1 map to FormAction values, BottomMost rewrites z-order
 * requests in WndProc, and LockWindowMetrics snaps moves and resizes back to captured bounds.
 * GetMetrics and SetMetrics read and write MaterialFormMetrics, and ApplyMetrics and StoreMetrics
 * handlers can add custom values or cancel.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

using Velberex.Win32.Structures;
using Velberex.Windows.Forms.Controls.Material;

using Constants = Velberex.Win32.Constants;

namespace Velberex.Windows.Forms;

/// <summary>
///     Represents a Material Design-styled form.
/// </summary>
[ToolboxBitmap(typeof(MaterialForm), "ToolboxBitmaps.FormMaterialSelector.png")]
public partial class MaterialForm : Form, IMetrics
{
    /// <summary>
    /// Set only at the end of a non-design OnLoad; until then WndProc passes every message straight
    /// to the base class, so BottomMost has no effect before the form has loaded.
    /// </summary>
    private bool loaded;

    /// <summary>
    /// Cached top-left corner of the watermark in form coordinates, written by
    /// recalculateWatermarkPosition and read by OnPaintBackground so painting does no layout
    /// arithmetic.
    /// </summary>
    private          int                      watermarkPositionX;
    private          int                      watermarkPositionY;

    /// <summary>
    ///     Initializes a new instance of the <see cref="MaterialForm" /> class.
    /// </summary>
    public MaterialForm() {
        this.InitializeComponent();
    }

    /// <summary>
    ///     Gets or sets whether metrics are enabled.
    ///     <para>When <c>true</c>, metrics are saved and loaded when the <see cref="MaterialForm" /> is <see cref="OnLoad(EventArgs)">initialized</see>.</para>
    ///     <para>Default: <c>true</c>.</para>
    /// </summary>
    [Description("Gets or sets whether metrics are enabled. When true, metrics are saved and loaded when the MaterialForm is initialized. Default: True")]
    [Category("Metrics")]
    [Browsable(true)]
    [DefaultValue(true)]
    public bool MetricsEnabled { get; set; } = true;

    #region Properties

    /// <summary>
    ///     Occurs when <see cref="F1KeyAction" /> changes.
    /// </summary>
    public event EventHandler? F1KeyActionChanged;

    /// <summary>
    ///     Raises the <see cref="F1KeyActionChanged" /> event.
    /// </summary>
    protected virtual void OnF1KeyActionChanged() { this.F1KeyActionChanged?.Invoke(this, EventArgs.Empty); }

    /// <summary>
    ///     Occurs when <see cref="EscapeKeyAction" /> changes.
    /// </summary>
    public event EventHandler? EscapeKeyActionChanged;

    /// <summary>
    ///     Raises the <see cref="EscapeKeyActionChanged" /> event.
    /// </summary>
    protected virtual void OnEscapeKeyActionChanged() { this.EscapeKeyActionChanged?.Invoke(this, EventArgs.Empty); }

    /// <summary>
    ///     Occurs when <see cref="LockWindowMetrics" /> changes.
    /// </summary>
    public event EventHandler? LockWindowMetricsChanged;

    /// <summary>
    ///     Raises the <see cref="LockWindowMetricsChanged" /> event.
    /// </summary>
    protected virtual void OnLockWindowPositionChanged() { this.LockWindowMetricsChanged?.Invoke(this, EventArgs.Empty); }

    /// <summary>
    ///     Occurs when <see cref="BackgroundGradientPosition" /> changes.
    /// </summary>
    public event EventHandler? ShowHeaderGradientChanged;

    /// <summary>
    ///     Raises the <see cref="ShowHeaderGradientChanged" /> event.
    /// </summary>
    protected virtual void OnShowHeaderGradientChanged() { this.ShowHeaderGradientChanged?.Invoke(this, EventArgs.Empty); }

    /// <summary>
    ///     Occurs when <see cref="BackgroundGradientThickness" /> changes.
    /// </summary>
    public event EventHandler? BackgroundGradientThicknessChanged;

    /// <summary>
    ///     Raises the <see cref="BackgroundGradientThicknessChanged" /> event.
    /// </summary>
    protected virtual void OnBackgroundGradientThicknessChanged() { this.BackgroundGradientThicknessChanged?.Invoke(this, EventArgs.Empty); }

    /// <summary>
    ///     Occurs when <see cref="BackgroundGradientOverrideStartColor" /> changes.
    /// </summary>
    public event EventHandler? BackgroundGradientOverrideStartColorChanged;

    /// <summary>
    ///     Raises the <see cref="BackgroundGradientOverrideStartColorChanged" /> event.
    /// </summary>
    protected virtual void OnBackgroundGradientOverrideStartColorChanged() { this.BackgroundGradientOverrideStartColorChanged?.Invoke(this, EventArgs.Empty); }

    /// <summary>
    ///     Occurs when <see cref="WatermarkImage" /> changes.
    /// </summary>
    public event EventHandler? WatermarkImageChanged;

    /// <summary>
    ///     Raises the <see cref="WatermarkImageChanged" /> event.
    /// </summary>
    protected virtual void OnImageChanged() { this.WatermarkImageChanged?.Invoke(this, EventArgs.Empty); }

    /// <summary>
    ///     Occurs when <see cref="WatermarkImagePadding" /> changes.
    /// </summary>
    public event EventHandler? WatermarkImagePaddingChanged;

    /// <summary>
    ///     Raises the <see cref="WatermarkImagePaddingChanged" /> event.
    /// </summary>
    protected virtual void OnImagePaddingChanged() { this.WatermarkImagePaddingChanged?.Invoke(this, EventArgs.Empty); }

    #endregion

    #region Events

    /// <summary>
    ///     Occurs when the form loads and calls <see cref="GetMetrics" />.
    /// </summary>
    public event EventHandler<ApplyMetricsEventArgs>? ApplyMetrics;

    /// <summary>
    ///     Raises the <see cref="ApplyMetrics" /> event.
    /// </summary>
    /// <param name="e">The event arguments.</param>
    protected virtual void OnApplyMetrics(ApplyMetricsEventArgs e) { this.ApplyMetrics?.Invoke(this, e); }

    /// <summary>
    ///     Occurs when the form closes and calls <see cref="SetMetrics" />.
    /// </summary>
    public event EventHandler<StoreMetricsEventArgs>? StoreMetrics;

    /// <summary>
    ///     Raises the <see cref="StoreMetrics" /> event.
    /// </summary>
    /// <param name="e">The event arguments.</param>
    protected virtual void OnStoreMetrics(StoreMetricsEventArgs e) { this.StoreMetrics?.Invoke(this, e); }

    /// <summary>
    ///     Occurs when properties of the <see cref="MaterialManager" /> change, calling the <see cref="MaterialManager.RendererChanged" /> event.
    /// </summary>
    public event EventHandler<RendererChangedEventArgs>? MaterialRendererChanged;

    /// <summary>
    ///     Raises the <see cref="MaterialRendererChanged" /> event.
    /// </summary>
    /// <param name="e">The event arguments.</param>
    protected virtual void OnMaterialRendererChanged(RendererChangedEventArgs e) { this.MaterialRendererChanged?.Invoke(this, e); }

    #endregion

    #region Overrides

    /// <inheritdoc />
    protected override void OnLoad(EventArgs e) {
        // Registration happens before base.OnLoad raises the Load event, and it is skipped in the
        // designer or when no framework instance exists.
        if(!this.DesignMode && WindowsFramework.Instance is not null) {
            WindowsFramework.Instance.Forms.Register(this, RegisterOptions.Metrics | RegisterOptions.Material);
        }

        base.OnLoad(e);

        // Everything below touches the framework's material manager, so the designer surface and
        // framework-less hosts stop here with only the base load done.
        if(this.DesignMode || WindowsFramework.Instance is null) {
            return;
        }

        // Setting loaded after Materialize enables the WndProc handling for the rest of the form's
        // life.
        this.Materialize();
        this.loaded = true;

        // No previous renderer exists at load time, so the arguments carry null as the old value.
        var args = new RendererChangedEventArgs(WindowsFramework.Instance.Options.MaterialManager.Renderer, null);
        WindowsFramework.Instance.Options.MaterialManager.RendererChanged += this.MaterialManager_RendererChanged;
        MaterialDesignManager.SchemeChanged += this.MaterialDesignManager_SchemeChanged;
        // Calling the handler directly applies the current theme's window colour now rather than
        // waiting for the first renderer change.
        this.MaterialManager_RendererChanged(WindowsFramework.Instance.Options.MaterialManager.Renderer, args);
        this.OnMaterialRendererChanged(args);
    }

    /// <inheritdoc />
    protected override void OnFormClosed(FormClosedEventArgs e) {
        // These are the same guards OnLoad used to subscribe; SchemeChanged is static, so without
        // this removal the closed form would stay referenced and keep receiving scheme changes.
        if(!this.DesignMode && WindowsFramework.Instance is not null) {
            WindowsFramework.Instance.Options.MaterialManager.RendererChanged -= this.MaterialManager_RendererChanged;
            MaterialDesignManager.SchemeChanged -= this.MaterialDesignManager_SchemeChanged;
        }

        base.OnFormClosed(e);
    }

    /// <inheritdoc />
    protected override void OnMove(EventArgs e) {
        // While locked, any move is undone by reassigning the location captured when
        // LockWindowMetrics was set, and the base Move handling is skipped.
        if(this._LockWindowMetrics) {
            base.Location = this.lockedWindowLocation;
        }
        else {
            base.OnMove(e);
        }
    }

    /// <inheritdoc />
    protected override void OnResize(EventArgs e) {
        // Same idea as OnMove with the captured size; the gradient and watermark are still
        // recomputed afterwards because they depend on the current Width and Height.
        if(this._LockWindowMetrics) {
            base.Size = this.lockedWindowSize;
        }
        else {
            base.OnResize(e);
        }

        this.recreateGradients();
        this.recalculateWatermarkPosition();
    }

    /// <inheritdoc />
    protected override void OnPaintBackground(PaintEventArgs e) {
        // The base fill goes down first, then the gradient, then the watermark, so the watermark
        // is drawn on top of the gradient where they overlap.
        base.OnPaintBackground(e);

        if(this._backgroundGradientPosition != GradientPosition.Hidden && this.backgroundLinearGradientBrush is not null) {
            e.Graphics.FillRectangle(this.backgroundLinearGradientBrush, this.backgroundGradientRectangle);
        }

        if(this._watermarkImage is not null) {
            // Drawn at the image's own pixel size, with no scaling to the form.
            e.Graphics.DrawImage(this._watermarkImage, this.watermarkPositionX, this.watermarkPositionY, this._watermarkImage.Width, this._watermarkImage.Height);
        }
    }

    /// <inheritdoc />
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
        // keyData must match exactly, so Shift+Escape or Ctrl+F1 fall through to the base; a
        // FormAction that performAction does not handle also falls through.
        if(keyData == Keys.Escape && this.performAction(this.EscapeKeyAction)) {
            return true;
        }

        if(keyData == Keys.F1 && this.performAction(this.F1KeyAction)) {
            return true;
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <inheritdoc />
    protected override void WndProc(ref Message m) {
        // Only runs after OnLoad has finished at runtime, with a live handle, and never at design
        // time.
        if(this.IsHandleCreated && this.loaded && !this.DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime) {
            if((uint)m.Msg == Constants.WM_WINDOWPOSCHANGING) {
                // Rewriting hwndinsertafter in the WINDOWPOS that the message points to makes
                // every pending z-order change place the window at the bottom instead; a zero
                // LParam has no structure to rewrite.
                if(this.bottomMost) {
                    if(!m.LParam.Equals(IntPtr.Zero)) {
                        var wp = (WINDOWPOS)Marshal.PtrToStructure(m.LParam, typeof(WINDOWPOS))!;
                        wp.hwndinsertafter = Constants.HWND_BOTTOM;

                        Marshal.StructureToPtr(wp, m.LParam, true);
                    }
                }
            }
            else if(m.Msg == 0x0210 && !base.Focused) {
                // For message 0x0210 an unfocused form activates itself before the base class sees
                // the message.
                base.Activate();
            }
        }

        base.WndProc(ref m);
    }

    #endregion

    #region Event Handlers

    /// <summary>
    ///     Handles a change of the material design scheme, causing colours to be updated.
    /// </summary>
    /// <param name="sender">The event sender.</param>
    /// <param name="e">The event arguments.</param>
    private void MaterialDesignManager_SchemeChanged(object? sender, EventArgs e) {
        // Re-applies the material styling, then invalidates and repaints at once so the new
        // colours show without waiting for the next paint.
        this.Materialize();
        this.Invalidate();
        this.Refresh();
    }

    /// <summary>
    /// Applies the new theme's WindowColor as BackColor when a renderer and theme are present, then
    /// forwards the event to MaterialRendererChanged subscribers in either case.
    /// </summary>
    private void MaterialManager_RendererChanged(object? sender, RendererChangedEventArgs e) {
        if(e.NewRenderer is not null && e.NewRenderer.Theme is not null) {
            this.BackColor = e.NewRenderer.Theme.WindowColor;
        }

        this.OnMaterialRendererChanged(e);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Anchors the image to the bottom-right using the full form size: with Width 680, Height 518,
    /// a 100x100 image and padding (0,0,26,13), X = 0+680-100-26 = 554 and Y = 0+518-100-13 = 405.
    /// Left and Top padding move the image right and down.
    /// </summary>
    private void recalculateWatermarkPosition() {
        if(this._watermarkImage is null) {
            return;
        }

        this.watermarkPositionX = this._watermarkImagePadding.Left + base.Width - this._watermarkImage.Width - this._watermarkImagePadding.Right;
        this.watermarkPositionY = this._watermarkImagePadding.Top + base.Height - this._watermarkImage.Height - this._watermarkImagePadding.Bottom;
    }

    /// <summary>
    /// Rebuilds the gradient rectangle and brush from the current position, thickness, size and
    /// theme; invalidate is true only when called from a property setter, because OnResize already
    /// leads to a repaint.
    /// </summary>
    private void recreateGradients(bool invalidate = false) {
        // ReSharper disable once SwitchStatementMissingSomeEnumCasesNoDefault
        switch(this._backgroundGradientPosition) {
            case GradientPosition.Hidden:
                if(this.backgroundLinearGradientBrush is not null) {
                    this.backgroundLinearGradientBrush = null;
                }

                // Clearing the rectangle and brush keeps OnPaintBackground from drawing a stale
                // gradient after the position is set to Hidden.
                this.backgroundGradientRectangle = Rectangle.Empty;

                return;
        }

        // For Top and Left the start colour sits at the form edge; for Bottom and Right the
        // colours are swapped so the start colour is still at the edge and fades toward the
        // interior.
        bool                        firstColorIsFirst = this._backgroundGradientPosition is GradientPosition.Top or GradientPosition.Left;
        LinearGradientMode          gradientMode      = this._backgroundGradientPosition is GradientPosition.Top or GradientPosition.Bottom ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal;

        // ReSharper disable once SwitchStatementMissingSomeEnumCasesNoDefault
        switch(this._backgroundGradientPosition) {
            case GradientPosition.Top:    this.backgroundGradientRectangle = new Rectangle(0, 0, base.Width, this._backgroundGradientThickness); break;
            // The y coordinate is clamped to at least 1: with Height 100 and thickness 150 the
            // band starts at y = 1 rather than at -50.
            case GradientPosition.Bottom: this.backgroundGradientRectangle = new Rectangle(0, Math.Max(base.Height - this._backgroundGradientThickness, 1), base.Width, this._backgroundGradientThickness); break;
            case GradientPosition.Left:   this.backgroundGradientRectangle = new Rectangle(0, 0, this._backgroundGradientThickness, base.Height); break;
            case GradientPosition.Right:  this.backgroundGradientRectangle = new Rectangle(base.Width - this._backgroundGradientThickness, 0, this._backgroundGradientThickness, base.Height); break;
        }

        var          theme      = WindowsFramework.Instance?.Options.MaterialManager.Renderer?.Theme;
        bool         hasTheme   = theme is not null;

        // Start colour priority is the override colour if set, else the theme accent blended
        // halfway toward BackColor, else SystemColors.ScrollBar; the end colour is the theme's
        // WindowColor, or BackColor without a theme.
        Color        startColor = !this._backgroundGradientOverrideStartColor.IsEmpty ? this._backgroundGradientOverrideStartColor : hasTheme ? theme!.AccentColor.Lerp(this.BackColor, 0.5f) : SystemColors.ScrollBar,
                     endColor   = hasTheme ? theme!.WindowColor : this.BackColor;

        this.backgroundLinearGradientBrush = new LinearGradientBrush(this.backgroundGradientRectangle, firstColorIsFirst ? startColor : endColor, firstColorIsFirst ? endColor : startColor, gradientMode);

        if(invalidate) {
            this.Invalidate();
        }
    }

    /// <summary>
    /// Returns true when the key was consumed; Auto and Close both close the form, HelpButtonClick
    /// raises the help event with fresh cancel arguments, and any other action returns false so the
    /// key reaches the base handler.
    /// </summary>
    private bool performAction(FormAction action) {
        switch(action) {
            case FormAction.Auto:
                base.Close();

                return true;
            case FormAction.HelpButtonClick:
                this.OnHelpButtonClicked(new CancelEventArgs());

                return true;
            case FormAction.Close:
                base.Close();

                return true;
            default:
                return false;
        }
    }

    #endregion

    #region Metrics

    /// <inheritdoc />
    [Browsable(false)]
    public string MetricsName => "Form-" + this.Name;

    /// <inheritdoc />
    public void GetMetrics(MetricsFile file) {
        if(!this.MetricsEnabled) {
            return;
        }

        // When the file holds no metrics for this form, nothing is applied and ApplyMetrics is not
        // raised.
        if(file.Get<MaterialFormMetrics>(this) is not { } metrics) {
            return;
        }

        var args = new ApplyMetricsEventArgs(metrics.Custom);
        // Handlers read the stored custom values through the event arguments and can set Cancel to
        // keep the form's current location and size.
        this.OnApplyMetrics(args);

        if(args.Cancel) {
            return;
        }

        // Location is applied before Size.
        this.Location = metrics.Location;
        this.Size     = metrics.Size;
    }

    /// <inheritdoc />
    public void SetMetrics(MetricsFile file) {
        if(!this.MetricsEnabled) {
            return;
        }

        var args = new StoreMetricsEventArgs();
        // Handlers fill args.Custom, for example through AddListViewColumns, or cancel, in which
        // case nothing is written for this form.
        this.OnStoreMetrics(args);

        if(args.Cancel) {
            return;
        }

        var applyMetrics = new MaterialFormMetrics {
            Location = this.Location,
            Size     = this.Size,
            Custom   = args.Custom
        };

        file.Set(this, applyMetrics);
    }

    #endregion
}
