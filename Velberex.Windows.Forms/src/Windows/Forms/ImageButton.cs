/*
 * Draws a clickable control as one of four images, chosen by enabled state, left-button press and
 * pointer hover, and can centre a title along its bottom edge. The mouse overrides keep two flags,
 * mouseDownOnControl and mouseOverControl, and each change calls Refresh so that OnPaint redraws
 * at once with the matching image. OnMouseMove also tests the pointer against the control's own
 * screen rectangle and raises enter or leave when the hover flag is out of step with it. Setting
 * an image property repaints immediately, but StretchImages and Title do not.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    [DefaultEvent("Click")]
    public class ImageButton : Control
    {
        private bool mouseDownOnControl = false;
        private bool mouseOverControl = false;
        private Image? memberImageNormal;
        private Image? memberImageDisabled;
        private Image? memberImageDown;
        private Image? memberImageHover;
        private IContainer? components;

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("Gets or sets the title of the control")]
        public string Title { get; set; } = string.Empty;

        public ImageButton()
        {
            // The control paints all of its content itself in OnPaint, and double buffering limits
            // flicker. ResizeRedraw repaints the whole control after a resize, so stretched images
            // and the bottom-aligned title follow the new size.
            DoubleBuffered = true;
            SetStyle(
                ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.ResizeRedraw,
                true);
            // Creates the components container that Dispose later releases.
            InitializeComponent();
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("Gets or sets the standard up image for the control")]
        public Image? ImageNormal
        {
            get => memberImageNormal;
            set
            {
                memberImageNormal = value;
                Refresh();
            }
        }
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("Gets or sets the disabled image for the button. Shown when disabled is true.")]
        public Image? ImageDisabled
        {
            get => memberImageDisabled;
            set
            {
                memberImageDisabled = value;
                Refresh();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("Gets or sets the image which is shown when the user clicks the button.")]
        public Image? ImageDown
        {
            get => memberImageDown;
            set
            {
                memberImageDown = value;
                Refresh();
            }
        }
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("Gets or sets the image which is shown when the user hovers over the button with the mouse.")]
        public Image? ImageHover
        {
            get => memberImageHover;
            set
            {
                memberImageHover = value;
                Refresh();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Gets or sets whether or not to stretch the images used by the button to the size of the control.")]
        public bool StretchImages { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Images are chosen in this order: the disabled image when disabled, then the down
            // image while pressed, then the hover image while hovered, then the normal image. Each
            // step falls through to the next when its image is null. For example, an enabled,
            // pressed and hovered button with no ImageDown but with ImageHover set shows the hover
            // image. A disabled button with no ImageDisabled still goes through the mouse checks.
            Image? previewImage = memberImageNormal;
            // if disabled, draw the disabled image (if it exists)
            if (!Enabled && memberImageDisabled != null)
            {
                previewImage = memberImageDisabled;
            }
            else
            {
                // else if mouse is down, draw the down image
                if (mouseDownOnControl && memberImageDown != null)
                {
                    previewImage = memberImageDown;
                }
                else
                {
                    //otherwise, draw the hover and up images if appropriate
                    if (mouseOverControl && memberImageHover != null)
                    {
                        previewImage = memberImageHover;
                    }
                    else
                    {
                        if (memberImageNormal != null)
                        {
                            previewImage = memberImageNormal;
                        }
                    }
                }
            }

            // draw the image, stretched if specified
            if (previewImage != null)
            {
                // Stretching scales the image to the client area without keeping its aspect ratio.
                // Otherwise the image is drawn at its own size from the top-left corner and cut
                // off at the control's edges.
                if (StretchImages)
                {
                    e.Graphics.DrawImage(previewImage, 0, 0, ClientSize.Width, ClientSize.Height);
                }
                else
                {
                    e.Graphics.DrawImage(previewImage, 0, 0, previewImage.Width, previewImage.Height);
                }
            }

            if (!string.IsNullOrEmpty(Title))
            {
                using (SolidBrush textBrush = new SolidBrush(ForeColor))
                {
                    // The text is centred in a strip Font.Height + 2 pixels high at the bottom of
                    // the client area, and NoWrap keeps it on one line. With a client height of 40
                    // and a font height of 13, the strip starts at y = 25 and is 15 pixels high.
                    StringFormat format = new StringFormat
                    {
                        Alignment = StringAlignment.Center,
                        LineAlignment = StringAlignment.Center,
                        FormatFlags = StringFormatFlags.NoWrap
                    };
                    e.Graphics.DrawString(
                        Title,
                        Font,
                        textBrush,
                        new Rectangle(
                            0,
                            ClientSize.Height - (Font.Height + 2),
                            ClientSize.Width,
                            Font.Height + 2
                        ),
                        format);
                }
            }
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            mouseOverControl = true;
            Refresh();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button drives the pressed image; the base events are raised for every
            // button.
            if (e.Button == MouseButtons.Left)
            {
                mouseDownOnControl = true;
                Refresh();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseOverControl = false;
            Refresh();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                mouseDownOnControl = false;
                Refresh();
                _ = IsMouseOverControl();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Hover is worked out from the cursor's screen position on every move. When it differs
            // from mouseOverControl, the matching enter or leave override runs, which updates the
            // flag and repaints.
            if (IsMouseOverControl())
            {
                if (!mouseOverControl)
                {
                    OnMouseEnter(new EventArgs());
                    mouseDownOnControl = true;
                    Refresh();
                }
            }
            else
            {
                if (mouseOverControl)
                {
                    OnMouseLeave(new EventArgs());
                    mouseDownOnControl = false;
                    Refresh();
                }
            }
        }
        private bool IsMouseOverControl()
        {
            // Bounds is in parent coordinates, but RectangleToScreen treats it as client
            // coordinates, so the result is offset by Location. The next two lines remove that
            // offset. For a control at Location (10,20) whose client origin is at screen
            // (110,220), the call gives (120,240), and subtracting Location leaves (110,220). That
            // rectangle is then compared with the cursor's screen position.
            Rectangle rect = RectangleToScreen(Bounds);
            rect.X -= Location.X;
            rect.Y -= Location.Y;
            return rect.Contains(MousePosition);
        }
        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal; on the finalizer path, disposing
            // is false and managed objects are left alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called once from the constructor to create the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
