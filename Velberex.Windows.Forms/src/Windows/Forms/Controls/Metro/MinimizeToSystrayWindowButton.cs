using System;
using System.Drawing;
using System.Windows.Forms;
using Velberex.Windows.Forms.Metro;

namespace Velberex.Windows.Forms.Controls.Metro
{
    /// <summary>
    /// Represents a button that hides the parent form to the system tray. While no tray icon is
    /// showing, the form is minimised instead, so it cannot be hidden with no way to bring it
    /// back.
    /// </summary>
    public class MinimizeToSystrayWindowButton : WindowButtonBase
    {
        public MinimizeToSystrayWindowButton() => ToolTip = "Minimise to the system tray";

        public override void Draw(Graphics gfx)
        {
            base.Draw(gfx);

            Pen pen = MetroDesignManager.Theme == null
                ? SystemPens.ControlText
                : UseDeactivatedStyle || !Enabled
                    ? MetroDesignManager.Theme.DeactivatedWindowGlyphs.BackPen
                    : MetroDesignManager.Theme.WindowGlyphs.BackPen;

            // An arrow pointing down onto a 10 pixel bar.
            int x = ButtonRectangle.Left + (ButtonRectangle.Width / 2);
            int y = ButtonRectangle.Top + (ButtonRectangle.Height / 2);

            gfx.DrawLine(pen, x, y - 5, x, y + 1);
            gfx.DrawLine(pen, x - 3, y - 2, x, y + 1);
            gfx.DrawLine(pen, x + 3, y - 2, x, y + 1);
            gfx.DrawLine(pen, x - 5, y + 4, x + 5, y + 4);
        }

        public override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            if (!Responsive) return;
            if (!ParentForm.IsAvailable()) return;

            if (WindowsFramework.Instance?.SystemTray.IsVisible == true)
                ParentForm.Hide();
            else
                ParentForm.WindowState = FormWindowState.Minimized;
        }
    }
}
