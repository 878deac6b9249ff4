/*
 * Animates colored bands sweeping back and forth inside a BorderedPanel. Two UI timers act
 * independently: updater adds Speed to position on each tick, and repainter calls Refresh, which
 * reaches RepaintBody through the inherited OnPaintInner hook. RepaintBody draws Trails + 1 bands
 * at phases lagging behind position, colored on a gradient from EndColor toward StartColor.
 * Enabled and Visible changes start or stop both timers and reset position to 0.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

/// <summary>
/// A control that displays a moving bar
/// </summary>
[System.Drawing.ToolboxBitmap(typeof(BusyBar), "ToolboxBitmaps.BusyBar.png")]
public class BusyBar : BorderedPanel {
	private const int UPDATE_DEFAULT = 20;
	private const int REFRESH_DEFAULT = 20;
	
	/// <summary>
	/// The start color of the gradient in the control.
	/// </summary>
	[Category("Appearance")]
	[DefaultValue(typeof(KnownColor), "Red")]
	[Description("The start color of the gradient in the control.")]
	public Color StartColor { get; set; } = Color.Red;

	/// <summary>
	/// The end color of the gradient in the control.
	/// </summary>
	[Category("Appearance")]
	[DefaultValue(typeof(KnownColor), "Control")]
	[Description("The end color of the gradient in the control.")]
	public Color EndColor { get; set; } = SystemColors.Control;

	private Double position = 0;
	private Orientation memberOrientation = Orientation.Horizontal;
	private int memberTrails = 80;
	private float memberSpeed = 2;

	private IContainer components = null;
	private System.Windows.Forms.Timer updater;
	private System.Windows.Forms.Timer repainter;
	
	public BusyBar() {
		InitializeComponent();
		this.DoubleBuffered = true;
		this.updater.Interval = UPDATE_DEFAULT;
		this.repainter.Interval = REFRESH_DEFAULT;
		this.updater.Enabled = true;
		this.repainter.Enabled = true;
	}
	
	private void updater_Tick(object sender, EventArgs e) {
		this.position += memberSpeed;
	}
	
	private void repainter_Tick(object sender, EventArgs e) {
		this.Refresh();
	}

	protected override void OnEnabledChanged(EventArgs e) {
		base.OnEnabledChanged(e);
		this.repainter.Enabled = this.Enabled;
		this.updater.Enabled = this.Enabled;
		// Restarting at phase 0 begins the sweep from the same point after each Enabled change;
		// when disabled, RepaintBody draws nothing and only BackColor shows.
		this.position = 0;
		this.Refresh();
	}

	protected override void OnPaintInner(PaintEventArgs e, Rectangle rect) {
		RepaintBody(e.Graphics, rect);
	}

	private void RepaintBody(Graphics graphics, Rectangle rectangle) {
		if (this.Enabled) {
			// The clip is reset and set again to the inner rectangle so that, whatever extent a
			// band computes, nothing is drawn over the border.
			graphics.ResetClip();
			graphics.IntersectClip(rectangle);
			graphics.Clear(this.BackColor);
			// Integer division: a width of 97 gives offsetX 48, the midpoint of the sweep.
			float offsetX = rectangle.Width / 2;
			float offsetY = rectangle.Height / 2;
			float increments = memberTrails;
			Color sc = this.StartColor, ec = this.EndColor;
			// Integer channel differences divided by a float give fractional steps, e.g.
			// StartColor R 255 and EndColor R 55 with 80 trails give stepR 2.5.
			float stepR = ((sc.R - ec.R) / increments),
				  stepG = ((sc.G - ec.G) / increments),
				  stepB = ((sc.B - ec.B) / increments);
			// Each channel starts at EndColor and gains a step before use; the loop runs Trails +
			// 1 times, so the example ends at 55 + 81 * 2.5 = 257.5, which is why channels go
			// through Clamp before Color.FromArgb, which throws outside 0..255.
			float r = ec.R, g = ec.G, b = ec.B;
			// Bands go from the oldest, lagging by Trails * Speed, to the newest at position, so
			// the band nearest StartColor is painted last, on top.
			for (int x = 0; x <= memberTrails; x++) {
				r += stepR;
				g += stepG;
				b += stepB;
				Color color = Color.FromArgb(((int) r).Clamp(0, 255), ((int) g).Clamp(0, 255), ((int) b).Clamp(0, 255));
				if (memberOrientation == Orientation.Horizontal) {
					// Each band spans phase to phase + Speed, one update step, scaled by half of
					// Width + 2 and shifted to the centre plus 2 pixels.
					float start = ((float)(Maths.Sin((float)position - ((memberTrails - x) * memberSpeed)) * (rectangle.Width + 2) / 2) + offsetX + 2);
					float end = ((float)(Maths.Sin((float)(position + memberSpeed) - ((memberTrails - x) * memberSpeed)) * (rectangle.Width + 2) / 2) + offsetX + 2);
					FlippableRectangle(graphics, color, (int)start, rectangle.Y, (int)end, rectangle.Bottom);
				} else {
					float start = ((float)(Maths.Sin((float)position - ((memberTrails - x) * memberSpeed)) * (rectangle.Height + 2) / 2) + offsetY + 2);
					float end = ((float)(Maths.Sin((float)(position + memberSpeed) - ((memberTrails - x) * memberSpeed)) * (rectangle.Height + 2) / 2) + offsetY + 2);
					FlippableRectangle(graphics, color, rectangle.X, (int)start, rectangle.Right, (int)end);
				}
			}
		}
	}
	
	private void FlippableRectangle(Graphics graphics, Color color, int x1, int y1, int x2, int y2) {
		// When the sweep moves backwards, end lies before start, so corners are swapped to give
		// FillRectangle a non-negative size.
		if (x2 < x1) {
			int temp = x1;
			x1 = x2;
			x2 = temp;
		}
		if (y2 < y1) {
			int temp = y1;
			y1 = y2;
			y2 = temp;
		}
		int width = x2 - x1;
		int height = y2 - y1;
		using (var brush = new SolidBrush(color))
			graphics.FillRectangle(brush, x1, y1, width, height);
	}

	protected override void OnVisibleChanged(EventArgs e) {
		base.OnVisibleChanged(e);
		if (!this.Visible) {
			this.updater.Enabled = false;
			this.repainter.Enabled = false;
		} else {
			this.repainter.Enabled = this.Enabled;
			this.updater.Enabled = this.Enabled;
			this.position = 0;
		}
	}

	/// <summary>
	/// The orientation of the control.
	/// </summary>
	[Category("Appearance")]
	[DefaultValue(typeof(Orientation), "Horizontal")]
	[Description("The orientation of the control.")]
	public Orientation Orientation {
		get {	return this.memberOrientation;	}
		set {
			this.memberOrientation = value;
			this.Refresh();
		}
	}

	/// <summary>
	/// The number of trails that appear in the bar.
	/// </summary>
	[Category("Appearance")]
	[DefaultValue(80)]
	[Description("The number of trails that appear in the bar.")]
	public int Trails {
		get {	return this.memberTrails;	}
		set {
			this.memberTrails = value;
			this.Refresh();
		}
	}

	/// <summary>
	/// How often to refresh the control.
	/// </summary>
	[Category("Appearance")]
	[DefaultValue(REFRESH_DEFAULT)]
	[Description("How often to refresh the control.")]
	public int RefreshTicks {
		get {	return this.repainter.Interval;	}
		set {
			// Timer.Interval rejects values below 1, so a zero or negative setting throws here.
			this.repainter.Interval = value;
			this.Refresh();
		}
	}

	/// <summary>
	/// How often to update the control.
	/// </summary>
	[Category("Appearance")]
	[DefaultValue(UPDATE_DEFAULT)]
	[Description("How often to update the control.")]
	public int UpdateTicks {
		get {	return this.updater.Interval;	}
		set {
			this.updater.Interval = value;
			this.Refresh();
		}
	}

	/// <summary>
	/// How fast to animate the bar.
	/// </summary>
	[Category("Appearance")]
	[DefaultValue(2f)]
	[Description("How fast to animate the bar.")]
	public float Speed {
		get {	return this.memberSpeed;	}
		set {
			this.memberSpeed = value;
			this.Refresh();
		}
	}
	
	protected override void Dispose(bool disposing) {
		if (disposing) {
			if (components != null) {
				// Both timers belong to components, so disposing the container disposes them;
				// stopping them first halts ticks before that.
				updater.Stop();
				repainter.Stop();
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		this.updater = new System.Windows.Forms.Timer(this.components);
		this.repainter = new System.Windows.Forms.Timer(this.components);
		this.SuspendLayout();

		//
		// updater
		//
		updater.Tick += new System.EventHandler(updater_Tick);
		//
		// repainter
		//
		repainter.Tick += new System.EventHandler(repainter_Tick);
		//
		// BusyBar
		//
		this.Name = "BusyBar";
		this.ResumeLayout(false);
	}
	#endregion
}
