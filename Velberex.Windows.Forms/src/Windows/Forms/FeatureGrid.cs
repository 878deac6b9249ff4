/*
 * Draws a one-pixel outline around the control in BorderColor and, when painting, gathers the
 * distinct feature names from every edition reported by WindowsFramework.Instance.Information. The
 * constructor and the BorderColor setter both build gridPen from gridColor. OnSizeChanged keeps
 * compensatedRectangle one pixel short of the client size so the whole outline stays visible.
 */
namespace Velberex.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
internal class FeatureGrid : UserControl {
    public FeatureGrid() {
        InitializeComponent();

        this.gridColor = Color.Black;
        this.gridPen = DrawingCache.Pens.Add(this.gridColor, 1, DashStyle.Solid);
    }
    private Color gridColor;
    private Pen? gridPen;
    private IContainer? components = null;

    [Browsable(true), DefaultValue(typeof(Color), "0,0,0,255"), Category("Appearance"), Description("The colour to draw the grid in. Default: Black")]
    public Color BorderColor {
        get => this.gridColor;
        set {
            this.gridColor = value;
            // Rebuilds the pen so the new colour is used, and Invalidate schedules a repaint that
            // draws the outline with it.
            this.gridPen = DrawingCache.Pens.Add(this.gridColor, 1, DashStyle.Solid);
            this.Invalidate();
        }
    }
    private Rectangle compensatedRectangle = new Rectangle(0, 0, 100, 100);

    protected override void OnSizeChanged(EventArgs e) {
        base.OnSizeChanged(e);
        if (this.Width > 1 && this.Height > 1) {
            // A one-pixel pen draws Width+1 pixels across, so a 500 by 330 control gets a 499 by
            // 329 rectangle whose right and bottom edges land on the last visible pixels; sizes of
            // 1 or less keep the previous rectangle.
            this.compensatedRectangle = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
        }
    }

    protected override void OnPaintBackground(PaintEventArgs e) {
        base.OnPaintBackground(e);

        e.Graphics.DrawRectangle(this.gridPen!, this.compensatedRectangle);
    }

    protected override void OnPaint(PaintEventArgs e) {
        base.OnPaint(e);
        if (WindowsFramework.Instance == null) {
            return;
        }

        WindowsInformation info = WindowsFramework.Instance.Information;
        List<String> featureNames = new();
        foreach (var kvPair in info.Editions) {
            var edition = kvPair.Key;
            var features = kvPair.Value;
            if (features.Populated()) {
                foreach (var feature in features) {
                    // This linear check skips repeats, so each name appears once, in the order it
                    // is first seen.
                    if (featureNames.Contains(feature) == false) {
                        featureNames.Add(feature);
                    }
                }
            }
        }
        foreach (var featureName in featureNames) {
        }
    }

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
        // CheckedGrid
        // 
        this.AutoScaleDimensions = new SizeF(7F, 17F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point);
        this.Name = "CheckedGrid";
        this.Size = new Size(500, 330);
        this.ResumeLayout(false);
    }
}
