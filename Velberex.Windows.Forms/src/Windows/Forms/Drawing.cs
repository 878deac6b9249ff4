/*
 * Builds a rounded-rectangle outline, inset by half the pen width, for the caller to draw or fill
 * and then dispose.
 */
using System;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Velberex.Windows.Forms;

public static class Drawing
{

	public static GraphicsPath GetRoundedButtonPath(RectangleF Rect, int radius, float width)
	{
		// Clamps the corner box to the shorter side minus pen width, at least 1: for a 100x40
		// rect, radius 20, width 2, it gives 18.
		radius = (int)Math.Max(Math.Min(radius, Math.Min(Rect.Width, Rect.Height)) - width, 1);
		float diameter = radius / 2f;
		float half = width / 2;

		GraphicsPath path = new GraphicsPath();
		path.AddArc(Rect.X + half, Rect.Y + half, radius, radius, 180, 90);
		path.AddArc(Rect.X + Rect.Width - radius - half, Rect.Y + half, radius, radius, 270, 90);
		path.AddArc(Rect.X + Rect.Width - half - radius, Rect.Y + Rect.Height - half - radius, radius, radius, 0, 90);
		path.AddArc(Rect.X + half, (Rect.Y - half) + Rect.Height - radius, radius, radius, 90, 90);
		path.AddLine(Rect.X + half, Rect.Y + Rect.Height - diameter - half, Rect.X + half, Rect.Y + diameter + half);
		return path;
	}
}
