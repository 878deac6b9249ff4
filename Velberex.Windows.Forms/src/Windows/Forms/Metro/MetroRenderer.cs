using System.Drawing;
using System.Drawing.Drawing2D;

namespace Velberex.Windows.Forms.Metro;

/// <summary>
/// Draws the parts of the Metro controls that are shared between the controls themselves and the
/// theme previews: window-button glyphs, spin thumbs, buttons and check boxes.
/// </summary>
public static class MetroRenderer
{
    /// <summary>
    /// The small glyphs of window buttons and spin thumbs. Coordinates are the top-left corner of
    /// the glyph unless a method says otherwise.
    /// </summary>
    public static class Glyphs
    {
        /// <summary>
        /// The size of a spin thumb, as a <see cref="Controls.Metro.MetroNumericUpDown"/> lays
        /// out its up and down thumbs.
        /// </summary>
        private static readonly Size ThumbSize = new(16, 9);

        /// <summary>
        /// Fills a 16 by 9 thumb with <paramref name="backBrush"/> and draws an upward arrow in
        /// its middle with <paramref name="glyphBrush"/>. A null brush skips its part.
        /// </summary>
        public static void DrawUpArrow(Graphics g, Brush? backBrush, Brush? glyphBrush, int x, int y)
        {
            if (backBrush != null)
                g.FillRectangle(backBrush, x, y, ThumbSize.Width, ThumbSize.Height);

            if (glyphBrush != null)
                g.FillPolygon(glyphBrush, new[] { new Point(x + 4, y + 6), new Point(x + 12, y + 6), new Point(x + 8, y + 2) });
        }

        /// <summary>
        /// Fills a 16 by 9 thumb with <paramref name="backBrush"/> and draws a downward arrow in
        /// its middle with <paramref name="glyphBrush"/>. A null brush skips its part.
        /// </summary>
        public static void DrawDownArrow(Graphics g, Brush? backBrush, Brush? glyphBrush, int x, int y)
        {
            if (backBrush != null)
                g.FillRectangle(backBrush, x, y, ThumbSize.Width, ThumbSize.Height);

            if (glyphBrush != null)
                g.FillPolygon(glyphBrush, new[] { new Point(x + 4, y + 3), new Point(x + 12, y + 3), new Point(x + 8, y + 7) });
        }

        /// <summary>
        /// Three dots stacked vertically, 3 pixels each and 5 pixels apart, starting at the top
        /// dot's corner.
        /// </summary>
        public static void DrawAndroidMenu(Graphics g, Brush? brush, int x, int y)
        {
            if (brush == null) return;

            for (int i = 0; i < 3; i++)
                g.FillRectangle(brush, x, y + i * 5, 3, 3);
        }

        /// <summary>
        /// Three dots in a row, 3 pixels each and 5 pixels apart, standing on the baseline
        /// <paramref name="y"/> like an ellipsis.
        /// </summary>
        public static void DrawEllipseMenu(Graphics g, Brush? brush, int x, int y)
        {
            if (brush == null) return;

            for (int i = 0; i < 3; i++)
                g.FillRectangle(brush, x + i * 5, y - 3, 3, 3);
        }

        /// <summary>
        /// Three lines 10 pixels long and 4 pixels apart (a "hamburger"); bold lines are 2
        /// pixels thick, otherwise 1.
        /// </summary>
        public static void DrawWindows10Menu(Graphics g, Brush? brush, int x, int y, bool bold)
        {
            if (brush == null) return;

            int thickness = bold ? 2 : 1;
            for (int i = 0; i < 3; i++)
                g.FillRectangle(brush, x, y + i * 4, 10, thickness);
        }

        /// <summary>
        /// Three round dots in a row, 4 pixels apart, as the app bar of a phone shows them; bold
        /// dots are 3 pixels wide, otherwise 2.
        /// </summary>
        public static void DrawWindowsPhoneMenu(Graphics g, Brush? brush, int x, int y, bool bold)
        {
            if (brush == null) return;

            int size = bold ? 3 : 2;
            SmoothingMode smoothing = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            for (int i = 0; i < 3; i++)
                g.FillEllipse(brush, x + i * 4, y + 3, size, size);

            g.SmoothingMode = smoothing;
        }
    }

    /// <summary>
    /// Draws a flat Metro push button.
    /// </summary>
    public static class Button
    {
        /// <summary>
        /// Draws a button at the given bounds: a faint wash of <paramref name="accentColor"/>
        /// with a lighter upper half, a one-pixel <paramref name="borderColor"/> frame and the
        /// text centred.
        /// </summary>
        public static void DrawButton(Graphics g, Color borderColor, Color accentColor, string text, Font font, Brush textBrush, int x, int y, int width, int height)
        {
            var bounds = new Rectangle(x, y, width, height);

            using (var back = new LinearGradientBrush(new Rectangle(x, y, width, height + 1), Color.FromArgb(16, accentColor), Color.FromArgb(48, accentColor), LinearGradientMode.Vertical))
            {
                g.FillRectangle(back, bounds);
            }

            using (var border = new Pen(borderColor))
            {
                g.DrawRectangle(border, x, y, width - 1, height - 1);
            }

            if (text.Populated())
            {
                using var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show, Trimming = StringTrimming.EllipsisCharacter };
                g.DrawString(text, font, textBrush, bounds, format);
            }
        }
    }

    /// <summary>
    /// Draws a Metro check box with its caption and description.
    /// </summary>
    public static class CheckBox
    {
        /// <summary>
        /// Draws a checked box of <paramref name="checkSize"/> pixels at (<paramref name="x"/>,
        /// <paramref name="y"/>) framed by <paramref name="borderPen"/> and filled by
        /// <paramref name="fillBrush"/>, the caption 4 pixels to its right and the description
        /// on the line below the caption.
        /// </summary>
        public static void DrawCheckBox(Graphics g, Pen borderPen, Brush fillBrush, string text, string description, Font font, Brush textBrush, Brush descriptionBrush, int x, int y, int checkSize)
        {
            g.DrawRectangle(borderPen, x, y, checkSize, checkSize);
            g.FillRectangle(fillBrush, x + 2, y + 2, checkSize - 3, checkSize - 3);

            int textX = x + checkSize + 4;
            int textHeight = 0;

            if (text.Populated())
            {
                SizeF size = g.MeasureString(text, font);
                g.DrawString(text, font, textBrush, textX, y - (size.Height - checkSize) / 2);
                textHeight = (int)size.Height;
            }

            if (description.Populated())
            {
                g.DrawString(description, font, descriptionBrush, textX, y + System.Math.Max(textHeight, checkSize));
            }
        }
    }
}
