using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Velberex.Windows.Forms.Metro;

namespace Velberex.Windows.Forms.Controls.Metro
{
    /// <summary>
    /// Represents the system "close" button, which closes the parent form.
    /// </summary>
    public class CloseWindowButton : WindowButtonBase
    {
        /// <summary>
        /// The red that a close button turns while the pointer is over it.
        /// </summary>
        private static readonly Color HoverColor = Color.FromArgb(232, 17, 35);

        private readonly Brush hoverBrush = new SolidBrush(HoverColor);
        private readonly Brush pressedBrush = new SolidBrush(Color.FromArgb(200, HoverColor));

        public CloseWindowButton() => ToolTip = "Close";

        /// <summary>
        /// Close turns red under the pointer rather than taking the theme's hover shade.
        /// </summary>
        public override Brush? HoverBackBrush { get => hoverBrush; }

        public override Brush? PressedBackBrush { get => pressedBrush; }

        public override void Draw(Graphics gfx)
        {
            base.Draw(gfx);

            // White on the red hover; otherwise the theme's glyph colour, dimmed while the form
            // looks deactivated or the button is disabled.
            Pen pen = State != ButtonStates.Normal && Enabled
                ? Pens.White
                : MetroDesignManager.Theme == null
                    ? SystemPens.ControlText
                    : UseDeactivatedStyle || !Enabled
                        ? MetroDesignManager.Theme.DeactivatedWindowGlyphs.BackPen
                        : MetroDesignManager.Theme.WindowGlyphs.BackPen;

            // A 10 by 10 cross in the middle of the button.
            int x = ButtonRectangle.Left + (ButtonRectangle.Width / 2) - 5;
            int y = ButtonRectangle.Top + (ButtonRectangle.Height / 2) - 5;

            SmoothingMode smoothing = gfx.SmoothingMode;
            gfx.SmoothingMode = SmoothingMode.AntiAlias;
            gfx.DrawLine(pen, x, y, x + 10, y + 10);
            gfx.DrawLine(pen, x + 10, y, x, y + 10);
            gfx.SmoothingMode = smoothing;
        }

        public override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            if (!Responsive) return;
            if (!ParentForm.IsAvailable()) return;

            ParentForm.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                hoverBrush.Dispose();
                pressedBrush.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
