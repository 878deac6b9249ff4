/*
 * Draws a panel whose edge is painted in one of several border styles and hands the remaining
 * inner area to overridable hooks. OnPaint paints the background and draws the border chosen by
 * BorderStyle. It then shrinks the client rectangle by that border's thickness, clips to it, and
 * calls OnPaintInnerBackground and then OnPaintInner with the inner rectangle. Setting BorderStyle
 * or PixelBorderColor repaints at once.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

/// <summary>
/// A ScrollableControl that provides border styling options
/// </summary>
[System.ComponentModel.Designer("System.Windows.Forms.Design.UserControlDocumentDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.ComponentModel.Design.IRootDesigner))]
[System.Drawing.ToolboxBitmap(typeof(BorderedPanel), "ToolboxBitmaps.BorderedPanel.png")]
public class BorderedPanel : ScrollableControl {
	private IContainer components = null;

	/// <summary>
	/// Creates a new instance of the BorderedPanel class.
	/// </summary>
	public BorderedPanel() {
		// This call is required by the Windows.Forms Designer.
		InitializeComponent();

		// ResizeRedraw is needed because the border is drawn relative to the client size; without
		// it a resize would repaint only the exposed strip and leave the old border edge inside
		// the control.
		this.SetStyle(ControlStyles.ContainerControl | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
			| ControlStyles.AllPaintingInWmPaint | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
		this.DoubleBuffered = true;
	}

	private BorderedPanelBorderStyle memberBorderStyle = BorderedPanelBorderStyle.PixelBorder;
	/// <summary>
	/// The style the control will take around its borders.
	/// </summary>
	[Category("Appearance")]
	[DefaultValue(BorderedPanelBorderStyle.PixelBorder)]
	[Description("The style the control will take around its borders.")]
	public virtual BorderedPanelBorderStyle BorderStyle {
		get {	return memberBorderStyle; }
		set {
			memberBorderStyle = value;
			this.Refresh();
		}
	}

	private Color memberPixelBorderColor = System.Drawing.SystemColors.ControlDark;
	/// <summary>
	/// The color to apply to the pixel border around the edge of the control. Default: SystemColors.ControlDark
	/// </summary>
	[Category("Appearance")]
	[DefaultValue(typeof(Color), "ControlDark")]
	[Description("The color to apply to the pixel border around the edge of the control. Default: SystemColors.ControlDark")]
	public virtual Color PixelBorderColor {
		get {	return memberPixelBorderColor; }
		set {
			memberPixelBorderColor = value;
			// The old pen is disposed before being replaced so color changes do not pile up GDI+
			// pens; the pen serves only PixelBorder and PixelBorderSpaced, while Dotted and Dashed
			// read the color field directly.
			pixelBorderPen.Dispose();
			pixelBorderPen = new Pen(memberPixelBorderColor);
			this.Refresh();
		}
	}
	/// <summary>
	/// Starts as ControlDark to match the default of memberPixelBorderColor, so the first paint
	/// needs no setter call.
	/// </summary>
	private Pen pixelBorderPen = new Pen(SystemColors.ControlDark);

	protected override void OnPaintBackground(PaintEventArgs pevent) {
		base.OnPaintBackground(pevent);
	}

	protected virtual void OnPaintInner(PaintEventArgs e, Rectangle rect) {}

	protected virtual void OnPaintInnerBackground(PaintEventArgs e, Rectangle rect) {
		// Graphics.Clear fills only the current clip region, so when called from OnPaint this
		// clears the inner area and leaves the border intact.
		e.Graphics.Clear(this.BackColor);
	}

	protected override void OnPaint(PaintEventArgs e) {
		this.InvokePaintBackground(this, e);
		Rectangle paintRect = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
		// The outline is one pixel smaller because DrawRectangle with a one-pixel pen covers Width
		// + 1 pixels; for a 100 x 50 client, (0, 0, 99, 49) lands on pixels 0..99 and 0..49.
		Rectangle borderRect = new Rectangle(paintRect.X, paintRect.Y, paintRect.Width - 1, paintRect.Height - 1);
		switch (this.memberBorderStyle) {
			case BorderedPanelBorderStyle.PixelBorder:
				e.Graphics.DrawRectangle(this.pixelBorderPen, borderRect);
				ShrinkRectangle(ref paintRect, 1);
				break;
			case BorderedPanelBorderStyle.PixelBorderSpaced:
				e.Graphics.DrawRectangle(this.pixelBorderPen, borderRect);
				// A second ring in BackColor sits one pixel inside the outline, leaving a
				// one-pixel gap before the content, which is why this case shrinks by 2.
				borderRect.X++;
				borderRect.Y++;
				borderRect.Width -= 2;
				borderRect.Height -= 2;
				e.Graphics.DrawRectangle(new Pen(this.BackColor), borderRect);
				ShrinkRectangle(ref paintRect, 2);
				break;
			case BorderedPanelBorderStyle.RaisedThick:
				ControlPaint.DrawBorder3D(e.Graphics, paintRect, Border3DStyle.Raised);
				ShrinkRectangle(ref paintRect, 2);
				break;
			case BorderedPanelBorderStyle.RaisedThin:
				ControlPaint.DrawBorder3D(e.Graphics, paintRect, Border3DStyle.RaisedInner);
				ShrinkRectangle(ref paintRect, 1);
				break;
			case BorderedPanelBorderStyle.SunkenThick:
				ControlPaint.DrawBorder3D(e.Graphics, paintRect, Border3DStyle.Sunken);
				ShrinkRectangle(ref paintRect, 2);
				break;
			case BorderedPanelBorderStyle.SunkenThin:
				ControlPaint.DrawBorder3D(e.Graphics, paintRect, Border3DStyle.SunkenInner);
				ShrinkRectangle(ref paintRect, 1);
				break;
			case BorderedPanelBorderStyle.Dotted:
				ControlPaint.DrawBorder(e.Graphics, paintRect, this.memberPixelBorderColor, ButtonBorderStyle.Dotted);
				ShrinkRectangle(ref paintRect, 2);
				break;
			case BorderedPanelBorderStyle.Dashed:
				ControlPaint.DrawBorder(e.Graphics, paintRect, this.memberPixelBorderColor, ButtonBorderStyle.Dashed);
				ShrinkRectangle(ref paintRect, 2);
				break;
		}
		// Intersecting with the existing clip keeps the hooks from painting over the border; a
		// style with no matching case draws nothing and leaves paintRect as the full client area.
		e.Graphics.SetClip(paintRect, CombineMode.Intersect);
		OnPaintInnerBackground(e, paintRect);
		OnPaintInner(e, paintRect);
	}

	/// <summary>
	/// Shrinks the rectangle by the specified amount, adjusting all sides equally.
	/// </summary>
	private void ShrinkRectangle(ref Rectangle rectangle, int shrinkBy) {
		// Example: (0, 0, 100, 50) shrunk by 2 becomes (2, 2, 96, 46); Width and Height lose twice
		// the amount because both opposite sides move in.
		rectangle.X += shrinkBy;
		rectangle.Y += shrinkBy;
		rectangle.Width  -= (shrinkBy * 2);
		rectangle.Height -= (shrinkBy * 2);
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing) {
		if (disposing)	{
			if (components != null) components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
	}
	#endregion

}
