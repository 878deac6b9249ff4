/*
 * Draws a vertical divider inside a window-button strip. Depending on Style, it is either a
 * one-pixel gradient bar that fades from the theme border colour into the strip's back colour, or
 * a plain line drawn with the border pen. The hover and pressed brushes are forced to null, so the
 * base Draw paints no hover or pressed background behind it. A left mouse press on the divider is
 * passed to the parent form's PerformDrag when that form reports itself available.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Controls.Metro
{
    /// <summary>
    /// Represents a button within a WindowButtons collection that will
    /// display a separator line.
    /// </summary>
    public class SeparatorWindowButton : WindowButtonBase
    {
        LinearGradientBrush separatorBrush;
        Pen separatorPen;
        SeparatorStyle _Style = SeparatorStyle.LineGradient;

        public SeparatorWindowButton(int width, SeparatorStyle style)
        {
            // Only the width changes here; the height stays at the base default of 32.
            Size = new(width, Size.Height);
            // Replaces the base default padding of 0,0,12,0 with zero on every side.
            Padding = Padding.Empty;
            Style = style;
        }

        /// <summary>
        /// The width stays at the base default of 32.
        /// </summary>
        public SeparatorWindowButton(SeparatorStyle style)
        {
            Padding = Padding.Empty;
            Style = style;
        }

        public SeparatorWindowButton(int width)
        {
            Size = new(width, Size.Height);
            Padding = Padding.Empty;
        }

        public SeparatorWindowButton()
        {
            // With no width given the divider is 10 pixels wide, so separatorX in Draw is 5.
            Size = new(10, Size.Height);
            Padding = Padding.Empty;
        }

        #region "Style"

        [Category("Appearance")]
        [DefaultValue(typeof(SeparatorStyle), "LineGradient")]
        [Description("The style of separator that should be used.")]
        public event EventHandler? StyleChanged;

        protected virtual void OnStyleChanged()
        {
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }

        [Category("Appearance")]
        [DefaultValue(typeof(SeparatorStyle), "LineGradient")]
        [Description("The style of separator that should be used.")]
        public SeparatorStyle Style
        {
            get { return _Style; }
            set
            {
                if (_Style != value)
                {
                    _Style = value;
                    OnStyleChanged();
                }
            }
        }

        /// <summary>
        /// This override has only a getter, so reading HoverBackBrush here still yields null even
        /// after the base theme handler assigns it. As a result, the base Draw skips the hover
        /// fill.
        /// </summary>
        public override Brush? HoverBackBrush { get => null; }

        public override Brush? PressedBackBrush { get => null; }
        #endregion

        /// <summary>
        /// Occurs when the user presses a mouse button down; the left button
        /// starts dragging the parent form.
        /// </summary>
        public override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button != MouseButtons.Left) return;
            if (!ParentForm.IsAvailable()) return;
            ParentForm.PerformDrag();
        }

        /// <summary>
        /// Draws the item using the specified <see cref="Graphics"/> context.
        /// </summary>
        public override void Draw(Graphics gfx)
        {
            base.Draw(gfx);

            int separatorX = Size.Width / 2;
            // The comparison with false is true only when MetroForm exists and is active. A null
            // MetroForm makes the left side null, so the deactivated border pen is used.
            separatorPen = MetroForm?.UseDeactivatedStyle == false
                ? MetroDesignManager.Theme.WindowBorder.BackPen
                : MetroDesignManager.Theme.DeactivatedWindowBorder.BackPen;
            // The gradient runs vertically from the top down to Bottom minus half of Bottom plus
            // 5. For a rectangle from y 0 to y 32 it ends at y 21.
            separatorBrush = new(
                new Point(ButtonRectangle.Left + separatorX, ButtonRectangle.Top),
                new Point(ButtonRectangle.Left + separatorX, ButtonRectangle.Bottom - (ButtonRectangle.Bottom / 2) + 5),
                separatorPen.Color,
                Parent.BackColor);

            if (Style == SeparatorStyle.LineGradient)
            {
                // The bar is one pixel wide, just left of the centre. For width 10 at Left 0 and
                // Bottom 32 it sits at x 4 with height 20 measured from Top.
                gfx.FillRectangle(separatorBrush,
                    ButtonRectangle.Left + separatorX - 1, ButtonRectangle.Top,
                    1,
                    ButtonRectangle.Bottom - (ButtonRectangle.Bottom / 2) + 4);
            }
            else if (Style == SeparatorStyle.Line)
            {
                // The plain line starts a quarter of the height below the top. For height 32 at
                // Top 0 it runs from y 8 to y 20.
                gfx.DrawLine(separatorPen,
                    ButtonRectangle.Left + separatorX - 1, ButtonRectangle.Top + (ButtonRectangle.Height / 4),
                    ButtonRectangle.Left + separatorX - 1, ButtonRectangle.Bottom - (ButtonRectangle.Bottom / 2) + 4);
            }
        }
    }
}
