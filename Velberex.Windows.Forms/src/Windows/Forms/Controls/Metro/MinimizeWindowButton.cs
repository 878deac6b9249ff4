using System;
using System.Drawing;
using System.Windows.Forms;
using Velberex.Windows.Forms.Metro;

namespace Velberex.Windows.Forms.Controls.Metro
{
    /// <summary>
    /// Represents the system "minimise" button, which minimises the parent form.
    /// </summary>
    public class MinimizeWindowButton : WindowButtonBase
    {
        public MinimizeWindowButton() => ToolTip = "Minimise";

        public override void Draw(Graphics gfx)
        {
            base.Draw(gfx);

            // Without a theme the system pen is used. A deactivated or disabled button uses the
            // deactivated glyph pen.
            Pen pen = MetroDesignManager.Theme == null
                ? SystemPens.ControlText
                : UseDeactivatedStyle || !Enabled
                    ? MetroDesignManager.Theme.DeactivatedWindowGlyphs.BackPen
                    : MetroDesignManager.Theme.WindowGlyphs.BackPen;

            // A 10 pixel bar across the middle of the button.
            int x = ButtonRectangle.Left + (ButtonRectangle.Width / 2) - 5;
            // For a 30 by 30 button at (0, 0), x is 10 and y is 15, so the bar runs from (10, 15)
            // to (20, 15).
            int y = ButtonRectangle.Top + (ButtonRectangle.Height / 2);

            gfx.DrawLine(pen, x, y, x + 10, y);
        }

        public override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            if (!Responsive) return;
            if (!ParentForm.IsAvailable()) return;

            ParentForm.WindowState = FormWindowState.Minimized;
        }
    }
}
