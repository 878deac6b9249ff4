/*
 * Paints its background as a three-colour linear gradient running from StartColor through
 * MiddleColor to EndColor along Angle. Each of the four properties ignores an assignment equal to
 * its current value. Otherwise it stores the value and calls its matching On...Changed method,
 * which invalidates the control and then raises the matching event. The next OnPaintBackground
 * then redraws the gradient with the new settings.
 */
namespace Velberex.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
public class FlexiPanel : UserControl {
    public FlexiPanel() {
        InitializeComponent();

        // Double buffering, plus painting the background inside WM_PAINT, lets the gradient be
        // drawn off-screen and shown at once, avoiding flicker on resize or repaint.
        this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
    }
    public event EventHandler? StartColorChanged;
    protected virtual void OnStartColorChanged() {
        this.Invalidate();
        this.StartColorChanged?.Invoke(this, EventArgs.Empty);
    }

    [Browsable(true), DefaultValue(typeof(Color), "White"), Category("Appearance"), Description("The starting colour of the background gradient. Default: White")]
    public Color StartColor {
        get => this._startColor;
        set {
            // Skipping equal values avoids a needless repaint and an extra StartColorChanged
            // event; the other three setters do the same.
            if (this._startColor == value) { return; }
            this._startColor = value;
            this.OnStartColorChanged();
        }
    }
    private Color _startColor = Color.White;

    public event EventHandler? MiddleColorChanged;
    protected virtual void OnMiddleColorChanged() {
        this.Invalidate();
        this.MiddleColorChanged?.Invoke(this, EventArgs.Empty);
    }

    [Browsable(true), DefaultValue(typeof(Color), "White"), Category("Appearance"), Description("The middle colour of the background gradient. Default: White")]
    public Color MiddleColor {
        get => this._middleColor;
        set {
            if (this._middleColor == value) { return; }
            this._middleColor = value;
            this.OnMiddleColorChanged();
        }
    }
    private Color _middleColor = Color.White;

    public event EventHandler? EndColorChanged;
    protected virtual void OnEndColorChanged() {
        this.Invalidate();
        this.EndColorChanged?.Invoke(this, EventArgs.Empty);
    }

    [Browsable(true), DefaultValue(typeof(Color), "Control"), Category("Appearance"), Description("The ending colour of the background gradient. Default: SystemColors.Control")]
    public Color EndColor {
        get => this._endColor;
        set {
            if (this._endColor == value) { return; }
            this._endColor = value;
            this.OnEndColorChanged();
        }
    }
    private Color _endColor = SystemColors.Control;

    public event EventHandler? AngleChanged;
    protected virtual void OnAngleChanged() {
        this.Invalidate();
        this.AngleChanged?.Invoke(this, EventArgs.Empty);
    }

    [Browsable(true), DefaultValue(0f), Category("Appearance"), Description("The angle of the background gradient, in degrees. Default: 0")]
    public Single Angle {
        get => this._angle;
        set {
            if (this._angle == value) { return; }
            this._angle = value;
            this.OnAngleChanged();
        }
    }
    private Single _angle = 0;

    /// <summary>
    /// Fills the panel with the gradient from StartColor through MiddleColor to EndColor at Angle.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e) {
        // LinearGradientBrush throws for a rectangle with zero width or height, so nothing is
        // painted while the control has no client area.
        if (this.ClientRectangle.Width <= 0 || this.ClientRectangle.Height <= 0) { return; }
        // The start and end colours passed here are replaced by InterpolationColors below; the
        // angle is in degrees, measured clockwise from the x axis.
        using var brush = new LinearGradientBrush(this.ClientRectangle, this._startColor, this._endColor, this._angle);
        // The colour stops sit at 0, 0.5 and 1. With Angle 0 on a 322-pixel-wide panel, StartColor
        // sits at x 0, MiddleColor near x 161 and EndColor at x 322.
        brush.InterpolationColors = new ColorBlend {
            Colors = new[] { this._startColor, this._middleColor, this._endColor },
            Positions = new[] { 0f, 0.5f, 1f }
        };
        e.Graphics.FillRectangle(brush, this.ClientRectangle);
    }

    private IContainer? components = null;

    protected override void Dispose(Boolean disposing) {
        if (disposing) {
            if (this.components != null) {
                this.components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.SuspendLayout();
        // 
        // FlexiPanel
        // 
        this.AutoScaleDimensions = new SizeF(7F, 15F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Name = "FlexiPanel";
        this.Size = new Size(322, 79);
        this.ResumeLayout(false);
    }
}
