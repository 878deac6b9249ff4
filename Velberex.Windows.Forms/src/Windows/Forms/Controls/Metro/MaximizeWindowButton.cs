using System;
using System.Drawing;
using System.Windows.Forms;
using Velberex.Windows.Forms.Metro;

namespace Velberex.Windows.Forms.Controls.Metro
{
    /// <summary>
    /// Represents the system "maximise" button, which maximises the parent form or restores it
    /// when it is maximised.
    /// </summary>
    public class MaximizeWindowButton : WindowButtonBase
    {
        public MaximizeWindowButton() => ToolTip = "Maximise";

        private bool IsParentMaximized => ParentForm?.WindowState == FormWindowState.Maximized;

        /// <summary>
        /// A maximised form offers "Restore" instead of the tooltip set.
        /// </summary>
        public override string ToolTip
        {
            get => IsParentMaximized ? "Restore" : base.ToolTip;
            set => base.ToolTip = value;
        }

        public override void Draw(Graphics gfx)
        {
            base.Draw(gfx);

            Pen pen = MetroDesignManager.Theme == null
                ? SystemPens.ControlText
                : UseDeactivatedStyle || !Enabled
                    ? MetroDesignManager.Theme.DeactivatedWindowGlyphs.BackPen
                    : MetroDesignManager.Theme.WindowGlyphs.BackPen;

            int x = ButtonRectangle.Left + (ButtonRectangle.Width / 2) - 5;
            int y = ButtonRectangle.Top + (ButtonRectangle.Height / 2) - 5;

            if (IsParentMaximized)
            {
                // Restore: a square in front of the corner of another, 8 by 8 each.
                gfx.DrawRectangle(pen, x, y + 2, 8, 8);
                gfx.DrawLine(pen, x + 2, y + 2, x + 2, y);
                gfx.DrawLine(pen, x + 2, y, x + 10, y);
                gfx.DrawLine(pen, x + 10, y, x + 10, y + 8);
                gfx.DrawLine(pen, x + 10, y + 8, x + 8, y + 8);
            }
            else
            {
                // Maximise: one 10 by 10 square.
                gfx.DrawRectangle(pen, x, y, 10, 10);
            }
        }

        public override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            if (!Responsive) return;
            if (!ParentForm.IsAvailable()) return;

            ParentForm.WindowState = IsParentMaximized ? FormWindowState.Normal : FormWindowState.Maximized;
            Parent?.Invalidate();
        }
    }
}
