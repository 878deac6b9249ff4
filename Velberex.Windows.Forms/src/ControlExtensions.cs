using System.Drawing;
using System.Windows.Forms;

namespace Velberex
{
    /// <summary>
    /// Extension methods for controls; they can also be called statically.
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// Whether the control exists and is not disposed or being disposed.
        /// </summary>
        public static bool IsAvailable([NotNullWhen(true)] this Control? control)
        {
            return control != null && !control.IsDisposed && !control.Disposing;
        }

        /// <summary>
        /// Whether the item exists and sits in a list that is available.
        /// </summary>
        public static bool IsAvailable([NotNullWhen(true)] this ListViewItem? item)
        {
            return item != null && item.ListView.IsAvailable();
        }

        /// <summary>
        /// The innermost visible control at a point of the control's client area, or null when the point is outside it.
        /// </summary>
        public static Control? GetControlAtPoint(this Control control, Point point)
        {
            if (!control.ClientRectangle.Contains(point))
                return null;

            Control? child = control.GetChildAtPoint(point, GetChildAtPointSkip.Invisible);
            return child is null ? control : child.GetControlAtPoint(child.PointToClient(control.PointToScreen(point))) ?? child;
        }

        /// <summary>Stops the control painting until <see cref="ResumeDrawing"/>.</summary>
        public static void SuspendDrawing(this Control control) => Velberex.Windows.Forms.ControlHelper.SetRedraw(control, false);

        /// <summary>Lets the control paint again and repaints it.</summary>
        public static void ResumeDrawing(this Control control) => Velberex.Windows.Forms.ControlHelper.SetRedraw(control, true);

        /// <summary>
        /// Lets the user move the form as if its caption had been pressed: call it from a left
        /// mouse-button press; the window follows the pointer until the button is released.
        /// </summary>
        public static void PerformDrag(this Form form)
        {
            const int WM_NCLBUTTONDOWN = 0xA1;
            const int HTCAPTION = 2;

            Velberex.Win32.User32.UnsafeNativeMethods.ReleaseCapture();
            Velberex.Win32.User32.UnsafeNativeMethods.SendMessage(form.Handle, WM_NCLBUTTONDOWN, HTCAPTION, IntPtr.Zero);
        }

        /// <summary>
        /// Places the form in the working area of its screen at <paramref name="alignment"/>, kept
        /// the given distances from the edges of that area.
        /// </summary>
        public static void SetPosition(this Form form, ContentAlignment alignment, int left, int top, int right, int bottom)
        {
            Rectangle area = Screen.FromControl(form).WorkingArea;
            int value = (int)alignment;
            // ContentAlignment holds three bits per row: left, centre and right.
            int x = (value & 0x111) != 0 ? area.Left + left : (value & 0x222) != 0 ? area.Left + (area.Width - form.Width) / 2 : area.Right - form.Width - right;
            int y = (value & 0x7) != 0 ? area.Top + top : (value & 0x70) != 0 ? area.Top + (area.Height - form.Height) / 2 : area.Bottom - form.Height - bottom;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(x, y);
        }

        /// <summary>
        /// Moves the form the least distance that puts it wholly inside the working area of the
        /// screen it is on; a form larger than that area keeps its top-left corner inside.
        /// </summary>
        public static void EnsureOnScreen(this Form form)
        {
            Rectangle area = Screen.FromRectangle(form.Bounds).WorkingArea;
            int x = Math.Max(area.Left, Math.Min(form.Left, area.Right - form.Width));
            int y = Math.Max(area.Top, Math.Min(form.Top, area.Bottom - form.Height));
            form.Location = new Point(x, y);
        }

        /// <summary>
        /// Keeps the form above all windows that are not topmost, without making it the active window.
        /// </summary>
        public static void SetToTopMostWithoutActivation(this Form form)
        {
            Velberex.Win32.User32.UnsafeNativeMethods.SetWindowPos(form.Handle, Velberex.Win32.Constants.HWND_TOPMOST, 0, 0, 0, 0,
                Velberex.Win32.Constants.SetWindowPosFlags.NoMove | Velberex.Win32.Constants.SetWindowPosFlags.NoSize | Velberex.Win32.Constants.SetWindowPosFlags.DoNotActivate);
        }

        /// <summary>
        /// The <see cref="TextFormatFlags"/> that place text as the alignment says.
        /// </summary>
        public static TextFormatFlags ToTextFormatFlags(this ContentAlignment alignment)
        {
            return alignment switch
            {
                ContentAlignment.TopLeft => TextFormatFlags.Top | TextFormatFlags.Left,
                ContentAlignment.TopCenter => TextFormatFlags.Top | TextFormatFlags.HorizontalCenter,
                ContentAlignment.TopRight => TextFormatFlags.Top | TextFormatFlags.Right,
                ContentAlignment.MiddleLeft => TextFormatFlags.VerticalCenter | TextFormatFlags.Left,
                ContentAlignment.MiddleRight => TextFormatFlags.VerticalCenter | TextFormatFlags.Right,
                ContentAlignment.BottomLeft => TextFormatFlags.Bottom | TextFormatFlags.Left,
                ContentAlignment.BottomCenter => TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter,
                ContentAlignment.BottomRight => TextFormatFlags.Bottom | TextFormatFlags.Right,
                _ => TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter
            };
        }

        /// <summary>
        /// A <see cref="StringFormat"/> that places text as the alignment says.
        /// </summary>
        public static StringFormat ToStringFormat(this ContentAlignment alignment)
        {
            int value = (int)alignment;
            // ContentAlignment holds three bits per row: left, centre and right.
            StringAlignment Position(int bits) => (bits & 0x111) != 0 ? StringAlignment.Near : (bits & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far;
            return new StringFormat
            {
                Alignment = Position(value),
                LineAlignment = (value & 0x7) != 0 ? StringAlignment.Near : (value & 0x70) != 0 ? StringAlignment.Center : StringAlignment.Far
            };
        }

        /// <summary>
        /// Fills a downward-pointing triangle <paramref name="width"/> wide whose top edge starts at <paramref name="location"/>.
        /// </summary>
        public static void DrawDownArrow(this Graphics graphics, Brush brush, Point location, int width)
        {
            graphics.DrawDownArrow(brush, location.X, location.Y, width, (width + 1) / 2);
        }

        /// <summary>
        /// Fills a downward-pointing triangle in the box at (<paramref name="x"/>, <paramref name="y"/>) of the given size.
        /// </summary>
        public static void DrawDownArrow(this Graphics graphics, Brush brush, int x, int y, int width, int height)
        {
            graphics.FillPolygon(brush, new[] { new Point(x, y), new Point(x + width, y), new Point(x + width / 2, y + height) });
        }
    }

    /// <summary>
    /// Brushes and pens of a colour, shared from the <see cref="Velberex.Windows.Forms.DrawingCache"/>.
    /// </summary>
    public static class ColorDrawingExtensions
    {
        /// <summary>
        /// A brush of the colour. Unless <paramref name="fixedBrush"/> is set the brush is shared from the cache and must
        /// not be disposed; a fixed brush is a new one that the caller keeps.
        /// </summary>
        public static SolidBrush ToBrush(this Color color, bool fixedBrush = false)
            => fixedBrush ? new SolidBrush(color) : Velberex.Windows.Forms.DrawingCache.Brushes.Add(color);

        /// <summary>
        /// A pen of the colour. Unless <paramref name="fixedBrush"/> is set the pen is shared from the cache and must not
        /// be disposed; a fixed pen is a new one that the caller keeps.
        /// </summary>
        public static Pen ToPen(this Color color, float width = 1, System.Drawing.Drawing2D.DashStyle dashStyle = System.Drawing.Drawing2D.DashStyle.Solid, bool fixedBrush = false)
            => fixedBrush ? new Pen(color, width) { DashStyle = dashStyle } : Velberex.Windows.Forms.DrawingCache.Pens.Add(color, width, dashStyle);
    }

    /// <summary>
    /// Extension methods for Windows Forms timers; they can also be called statically.
    /// </summary>
    public static class TimerExtensions
    {
        /// <summary>
        /// Stops the timer and starts it again, so the next tick comes a whole interval from now.
        /// </summary>
        /// <param name="interval">A new interval, or null to keep the current one.</param>
        public static void Restart(this System.Windows.Forms.Timer timer, int? interval = null)
        {
            timer.Stop();
            if (interval.HasValue)
            {
                timer.Interval = interval.Value;
            }

            timer.Start();
        }
    }
}
