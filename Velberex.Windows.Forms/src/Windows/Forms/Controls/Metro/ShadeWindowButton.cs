/*
 * Draws a shade glyph as four stacked horizontal lines across the middle third of the button. The
 * lower two lines are faded copies that form a drop shadow. A left release on a responsive button
 * raises Shading with a cancellable argument. Unless a handler cancels it, the release then flips
 * the parent MetroForm's WindowShadeState between None and Shaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Velberex.Windows.Forms.Metro;

namespace Velberex.Windows.Forms.Controls.Metro
{
    /// <summary>
    /// Represents the system "shade" button.
    /// </summary>
    public class ShadeWindowButton : WindowButtonBase, IDisposable
    {
        public ShadeWindowButton() => ToolTip = "Shade";

        public event EventHandler<OnShadeEventArgs>? Shading;

        protected virtual void OnWindowStateChanged(OnShadeEventArgs e)
        {
            Shading?.Invoke(this, e);
        }

        public override void Draw(Graphics gfx)
        {
            base.Draw(gfx);

            // Only the Normal state uses the active glyph pen; hover and pressed switch to the
            // deactivated pen and to fainter shadow alphas.
            Pen gradient = State == ButtonStates.Normal
                ? MetroDesignManager.Theme.WindowGlyphs.BackPen
                : MetroDesignManager.Theme.DeactivatedWindowGlyphs.BackPen;

            // Color.FromArgb(alpha, color) keeps the pen's RGB and replaces its alpha. The shadow
            // alphas are 58 and 26 in Normal, and 30 and 10 otherwise.
            Pen drop1 = State == ButtonStates.Normal
                ? new(Color.FromArgb(58, gradient.Color))
                : new(Color.FromArgb(30, gradient.Color));

            Pen drop2 = State == ButtonStates.Normal
                ? new(Color.FromArgb(26, gradient.Color))
                : new(Color.FromArgb(10, gradient.Color));

            // For a 32 by 32 button at Left 0, y is 9 and x is 10, so the four lines span x 10 to
            // 20 at y 9 to 12.
            int y = (ButtonRectangle.Height / 3) - 1;
            int x = ButtonRectangle.Left + (ButtonRectangle.Width / 3);

            gfx.DrawLine(gradient,
              x,
              y,
              ((ButtonRectangle.Width / 3) + x),
              y);

            gfx.DrawLine(gradient,
                x,
                (y + 1),
                ((ButtonRectangle.Width / 3) + x),
                (y + 1));

            gfx.DrawLine(drop1,
                x,
                (y + 2),
                ((ButtonRectangle.Width / 3) + x),
                (y + 2));

            gfx.DrawLine(drop2,
                x,
                (y + 3),
                ((ButtonRectangle.Width / 3) + x),
                (y + 3));
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (!Responsive) return;
            if (ParentForm is null) return;
            if (e.Button != MouseButtons.Left) return;

            // Without subscribers the toggle happens directly.
            if (Shading is not null)
            {
                OnShadeEventArgs args = new();
                // All handlers share one args object, so Cancel holds whatever the last handler to
                // touch it left there.
                Shading(this, args);

                if (args.Cancel) return;
            }

            // Any other form type ends here without toggling.
            if (ParentForm is not MetroForm f) return;
            f.WindowShadeState = f.WindowShadeState == FormShadeState.None
                                ? FormShadeState.Shaded
                                : FormShadeState.None;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class OnShadeEventArgs : EventArgs
    {
        public OnShadeEventArgs() => Cancel = false;
        public bool Cancel { get; set; }
    }
}
