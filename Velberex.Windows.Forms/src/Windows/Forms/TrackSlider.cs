/*
 * Draws a horizontal slider with a three-line groove and an optional thumb image, and turns mouse
 * and arrow-key input into an integer Value between Minimum and Maximum. A mouse press starts a
 * drag, and each press or move turns the pointer's X into slidePosition. During the drag, moves
 * raise ThumbSliding with the value that position would give. Only mouse up commits that value to
 * Value and raises ThumbReleased, while Escape drops the drag without committing. Painting,
 * hit-testing and value conversion each work out the groove's inset the same way, from the thumb
 * width (12 pixels without an image).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    [DefaultEvent("ValueChanged")]
    [ToolboxBitmap(typeof(TrackSlider), "ToolboxBitmaps.TrackSlider.png")]
    public class TrackSlider : UserControl
    {
        /// <summary>
        /// Thumb's left edge in pixels along the groove during a drag; it is set only by
        /// CalculateSlidePosition and read by painting and by the mouse-up commit.
        /// </summary>
        private int slidePosition;
        /// <summary>
        /// Set between a mouse press and its release or an Escape; while set, painting follows
        /// slidePosition instead of Value.
        /// </summary>
        private bool mouseDown;
        private Image memberThumbImage;
        private int memberMinimum;
        private int memberMaximum = 100;
        private int memberValue;

        /// <summary>
        /// ResizeRedraw repaints on resize because the groove width depends on ClientSize, and
        /// Selectable lets the control take focus so key input reaches OnKeyDown.
        /// </summary>
        public TrackSlider()
        {
            InitializeComponent();
            DoubleBuffered = true;
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.Selectable |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer,
                true);
        }

        public event EventHandler ThumbReleased;

        /// <summary>
        /// Raised from OnMouseUp after Value has been assigned, so handlers reading Value see the
        /// released position.
        /// </summary>
        protected void OnThumbReleased()
        {
            ThumbReleased?.Invoke(this, EventArgs.Empty);
        }

        public event ThumbSlidingEventHandler ThumbSliding;

        /// <summary>
        /// Carries the value the thumb would give if released now; Value itself does not change
        /// during a drag.
        /// </summary>
        protected void OnThumbSliding(int value)
        {
            ThumbSliding?.Invoke(this, new TrackSliderThumbSlidingEventArgs(value));
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("Gets or sets the image to use as a thumb graphic in the slider")]
        public Image ThumbImage
        {
            get => memberThumbImage;
            set
            {
                memberThumbImage = value;
                Refresh();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(100)]
        [Description("Gets or sets the maximum value the slider can hold")]
        public int Maximum
        {
            get => memberMaximum;
            set
            {
                // Minimum is pulled down to keep Minimum at or below Maximum, and Value is
                // reassigned through its setter, so ValueChanged can fire; for example Value 80
                // with Maximum set to 50 becomes 50.
                memberMaximum = value;
                if (memberMinimum > memberMaximum)
                {
                    memberMinimum = memberMaximum;
                }
                if (Value > memberMaximum)
                {
                    Value = memberMaximum;
                }
                Refresh();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(0)]
        [Description("Gets or sets the minimum value the track bar can hold")]
        public int Minimum
        {
            get => memberMinimum;
            set
            {
                // Mirrors Maximum: a Minimum above Maximum pushes Maximum up, and a lower Value is
                // raised through the setter.
                memberMinimum = value;
                if (memberMaximum < memberMinimum)
                {
                    memberMaximum = memberMinimum;
                }
                if (Value < memberMinimum)
                {
                    Value = memberMinimum;
                }
                Refresh();
            }
        }

        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(0)]
        [Description("Gets or sets the current value of the slider on the control")]
        public int Value
        {
            get => memberValue;
            set
            {
                // The incoming value is limited to the current range before the comparison, so
                // assigning an out-of-range number that lands on the current value, or the same
                // value, raises no event and causes no repaint.
                int newValue = value.Clamp(memberMinimum, memberMaximum);
                if (memberValue != newValue)
                {
                    memberValue = newValue;
                    OnValueChanged();
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Left and Right step Value by one through the setter, so the range limits and
        /// ValueChanged apply; Escape ends a drag without changing Value.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                CancelSlide();
            }
            if (e.KeyCode == Keys.Left)
            {
                Value--;
            }
            if (e.KeyCode == Keys.Right)
            {
                Value++;
            }

            base.OnKeyDown(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Any key with Shift counts as input, as do the arrow, page, Home and End keys, so
            // they reach OnKeyDown instead of moving focus; only Left and Right among them act
            // here.
            if (((int)keyData & (int)Keys.Shift) > 0) { return true; }
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Home:
                case Keys.End:
                    return true;
                default:
                    return false;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A press moves the drag position to the pointer at once, while Value waits for the
            // release.
            CalculateSlidePosition(e.X, e.Y);
            mouseDown = true;
            Refresh();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (mouseDown)
            {
                mouseDown = false;
                Value = TrackPositionToValue(slidePosition);
                OnThumbReleased();
                Refresh();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mouseDown)
            {
                CalculateSlidePosition(e.X, e.Y);
                OnThumbSliding(TrackPositionToValue(slidePosition));
            }

            // Repaints on every move, with or without a drag.
            Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // barX and barY hold the thumb's width and height, 12 by 12 when there is no image.
            int barHeight = 3;
            int barX = 12;
            int barY = 12;
            if (memberThumbImage != null)
            {
                barX = memberThumbImage.Width;
                barY = memberThumbImage.Height;
            }

            Pen pen = SystemPens.ControlDark;
            Pen penDarkDark = SystemPens.ControlDarkDark;
            Pen penLightLight = SystemPens.ControlLightLight;

            Size ctlSz = ClientSize;
            // For a 212 by 43 client with no image, the groove has X 6, Y 43/2 - 3/2 = 20 and
            // width 200, drawn as three one-pixel lines.
            var bar = new Rectangle(barX / 2, ctlSz.Height / 2 - barHeight / 2,
                ClientSize.Width - barX, barHeight);

            e.Graphics.DrawLine(pen, bar.X, bar.Y, bar.Right, bar.Y);
            e.Graphics.DrawLine(penDarkDark, bar.X, bar.Y + 1, bar.Right, bar.Y + 1);
            e.Graphics.DrawLine(penLightLight, bar.X, bar.Y + 2, bar.Right, bar.Y + 2);

            if (memberThumbImage != null)
            {
                if (mouseDown)
                {
                    // During a drag, the image's left edge sits at slidePosition, centered
                    // vertically.
                    e.Graphics.DrawImageExact(memberThumbImage,
                        slidePosition, (ctlSz.Height / 2) - (barY / 2));
                }
                else
                {
                    // Otherwise the offset is scaled from Value: width 200 and range 0 to 100 put
                    // Value 25 at 200/100*25 = 50, and a zero range leaves it at 0.
                    double d = 0;
                    double range = memberMaximum - memberMinimum;
                    if (range > 0)
                    {
                        d = ((double)bar.Width / range) * (Value - memberMinimum);
                    }

                    e.Graphics.DrawImageExact(memberThumbImage,
                        (int)d, (ctlSz.Height / 2) - (barY / 2));
                }
            }
        }

        private void CancelSlide()
        {
            mouseDown = false;
            Refresh();
        }

        /// <summary>
        /// Subtracts half the thumb width so the pointer's X gives the thumb's left edge; with no
        /// image and width 212, pointer X 62 becomes 56, kept within 0 to 200.
        /// </summary>
        private void CalculateSlidePosition(int x, int y)
        {
            int barX = 12;
            if (memberThumbImage != null)
            {
                barX = memberThumbImage.Width;
            }

            Size ctlSz = ClientSize;
            int barWidth = ctlSz.Width - barX;

            x -= (barX / 2);
            slidePosition = x.Clamp(0, barWidth);
        }

        /// <summary>
        /// Reverses the paint scaling: with width 212 and no image, barWidth is 200, so position 50
        /// over range 0 to 100 gives Round(50/200*100) + 0 = 25, kept within the range.
        /// </summary>
        private int TrackPositionToValue(int trackPosition)
        {
            int barX = 12;
            if (memberThumbImage != null)
            {
                barX = memberThumbImage.Width;
            }
            int barWidth = ClientSize.Width - barX;
            int range = memberMaximum - memberMinimum;

            return (int)(Math.Round(((double)trackPosition / barWidth) * range) + memberMinimum)
                .Clamp(memberMinimum, memberMaximum);
        }

        /// <summary>
        /// Event data holding the pending value; its setter is private, so handlers cannot change
        /// it.
        /// </summary>
        public class TrackSliderThumbSlidingEventArgs : EventArgs
        {
            public TrackSliderThumbSlidingEventArgs(int value)
            {
                Value = value;
            }

            public int Value { get; private set; }
        }

        public delegate void ThumbSlidingEventHandler(object sender, TrackSliderThumbSlidingEventArgs e);

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container only when disposing is true, then lets the base class
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            SuspendLayout();

            Name = "TrackSlider";
            Size = new Size(212, 43);

            ResumeLayout(false);
        }

        #endregion
    }
}
