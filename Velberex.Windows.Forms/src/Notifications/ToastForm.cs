/*
 * Shows one toast as a borderless window that does not take focus. On load it slides in from the
 * right edge of the screen, then counts down the toast's display interval, shrinking a bar along
 * the bottom, and fades out and closes when the time runs out. The Toast setter picks the colours
 * and icon that OnPaintBackground draws from. OnResize derives the close-button and timer-bar
 * geometry, and a 16 ms timer drives the countdown. Moving the pointer onto the toast stops the
 * countdown, and clicking it closes it or runs its action.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Velberex.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace Velberex.Notifications
{
    /// <summary>
    /// Represents a toast notification form.
    /// </summary>
    public class ToastForm : Form
    {
        /// <summary>
        /// The colour, brush and image fields stay unset until the Toast setter runs for a known
        /// severity.
        /// </summary>
        private Color backColor;
        private Color accentColor;
        private Brush accentBrush;
        private Image accentImage;
        private Point closeButtonPoint;
        private Rectangle closeButtonRectangle;
        /// <summary>
        /// The moment the slide-in ended; each tick measures elapsed time from it.
        /// </summary>
        private DateTime displayedAt;
        private double remainingTime;
        private Rectangle displayTimerBarRectangle;
        /// <summary>
        /// The full bar length the countdown scales to, which is Width - 40.
        /// </summary>
        private int countdownWidth;
        private int displayTimerBarWidth;
        private ToastItem _toast;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToastForm"/> class for the given toast item.
        /// </summary>
        public ToastForm(ToastItem toast)
        {
            // This runs before SetStyle, so the timer and event handlers exist before the paint
            // styles are set.
            InitializeComponent();
            // With all four styles set, the background and foreground paint in one buffered pass,
            // which the single OnPaintBackground routine relies on.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            _toast = toast;
        }

        /// <summary>
        /// Gets or sets the toast item to be displayed.
        /// </summary>
        public ToastItem Toast
        {
            get => _toast;
            set
            {
                _toast = value;
                // The switch reads the new value through the getter, so it sees the item just
                // assigned; a severity not listed here keeps the previous colours.
                switch (Toast.Severity)
                {
                    case NotificationType.Information:
                        accentImage = IconographyCache.GetCompositedImage("16;Information:C0,O.6");
                        // Information follows the current theme's accent, while the other cases
                        // use fixed colours and a new brush on each assignment.
                        var theme = MetroDesignManager.ThemeOrSystem;
                        accentBrush = theme.Accent.BackBrush;
                        accentColor = theme.Accent.BackColor;
                        backColor = theme.Accent.Light8;

                        break;
                    case NotificationType.Success:
                        accentImage = IconographyCache.GetCompositedImage("16;Check:B1.5");
                        backColor = Color.FromArgb(227, 252, 239);
                        accentColor = Color.FromArgb(54, 179, 126);
                        accentBrush = new SolidBrush(accentColor);

                        break;
                    case NotificationType.Warning:
                        accentImage = IconographyCache.GetCompositedImage("16;SignWarning:B1.2");
                        backColor = Color.FromArgb(255, 250, 230);
                        accentColor = Color.FromArgb(255, 171, 0);
                        accentBrush = new SolidBrush(accentColor);

                        break;
                    case NotificationType.Error:
                        accentImage = IconographyCache.GetCompositedImage("16;Error:B1.4");
                        backColor = Color.FromArgb(255, 235, 230);
                        accentColor = Color.FromArgb(255, 86, 48);
                        accentBrush = new SolidBrush(accentColor);

                        break;
                }

                Invalidate();
            }
        }

        /// <summary>
        /// The toast appears without pulling focus from the window the user is working in.
        /// </summary>
        protected override bool ShowWithoutActivation => true;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams baseParams = base.CreateParams;
                // Clearing both bits leaves the window with no sizing border or title bar.
                baseParams.Style &= ~0x00040000; // WS_THICKFRAME
                baseParams.Style &= ~0x00C00000; // WS_CAPTION

                return baseParams;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Example at the default 413×85 size: countdownWidth is 373, the close glyph sits at
            // (382,5), the hit rectangle is (384,6,28,18) and the bar strip is (30,81,383,4).
            countdownWidth = Width - 40;
            closeButtonPoint = new Point(Width - 31, 5);
            closeButtonRectangle = new Rectangle(closeButtonPoint.X + 2, closeButtonPoint.Y + 1, 28, 18);
            displayTimerBarRectangle = new Rectangle(30, Height - 4, Width - 30, 4);
        }

        /// <summary>
        /// All painting happens here: a 30-px accent strip, the icon at (7,10), wrapped text
        /// starting at x=38, the close glyph, the timer bar and a 1-px border.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            e.Graphics.Clear(backColor);

            e.Graphics.FillRectangle(accentBrush, 0, 0, 30, Height);

            if (accentImage != null)
            {
                e.Graphics.DrawImage(accentImage, 7, 10, accentImage.Width, accentImage.Height);
            }

            // The text width leaves 62 px for the strip and the close glyph.
            Size textSize = new Size(Width - 62, Height - 10);
            Rectangle textRectangle = new Rectangle(38, 8, textSize.Width, textSize.Height);
            TextRenderer.DrawText(e.Graphics, Toast.Text, Font, textRectangle, accentColor, TextFormatFlags.Left | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);

            TextRenderer.DrawText(e.Graphics, "❌", Font, closeButtonPoint, accentColor);

            if (displayTimerBarWidth > 0)
            {
                e.Graphics.FillRectangle(accentBrush, 30, Height - 4, displayTimerBarWidth, 4);
            }

            e.Graphics.DrawRectangle(accentColor.ToPen(1), 0, 0, Width - 1, Height - 1);
        }

        private void ToastForm_Load(object sender, EventArgs e)
        {
            // Reassigning the stored item runs the setter, so the colours and icon are chosen
            // before the form first shows.
            Toast = _toast;
            this.SetToTopMostWithoutActivation();

            Rectangle workingArea = Screen.FromControl(this).WorkingArea;
            // The start X lies past the working area's width. Example with a 1920-px area and a
            // 413-px toast: it starts at 2343 and slides to 1499.
            Location = new Point(workingArea.Width + Width + 10, Location.Y);

            Point endLocation = new Point(workingArea.Width - Width - 8, Location.Y);
            // The countdown starts only when the 1000 ms slide-in finishes, so displayedAt does
            // not include the slide time, and not at all on a toast closed during it.
            ControlAnimationExtensions.Location(this, endLocation, () =>
            {
                displayedAt = DateTime.Now;
                tmrCloseTimer.Enabled = this.IsAvailable();
            }, 1000, -1, false, false, true, Easing.EaseOutQuint);

            // Until the first tick, the bar is drawn at full width (383 at the default size).
            displayTimerBarWidth = Width - 30;
        }

        private void ToastForm_MouseEnter(object sender, EventArgs e)
        {
            // With a DisplayInterval of zero, hovering changes nothing.
            if (Toast.DisplayInterval == 0) return;

            // Pause the display timer.
            tmrCloseTimer.Enabled = false;
            displayTimerBarWidth = 0;
            Invalidate();
        }

        private void ToastForm_MouseLeave(object sender, EventArgs e)
        {

        }

        private void ToastForm_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void ToastForm_MouseUp(object sender, MouseEventArgs e)
        {
            // The hit rectangle comes from OnResize; a release anywhere else runs ClickAction if
            // one is set.
            if (closeButtonRectangle.Contains(e.Location))
            {
                Close();
            }
            else
            {
                if (Toast.ClickAction != null)
                {
                    Toast.ClickAction();
                }
            }
        }

        private void ToastForm_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ToastForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pause the display timer.
            tmrCloseTimer.Enabled = false;
        }

        private void tmrCloseTimer_Tick(object sender, EventArgs e)
        {
            // Abs keeps elapsed non-negative even if the clock reads earlier than displayedAt.
            double elapsed = Math.Abs((DateTime.Now - displayedAt).TotalMilliseconds);
            remainingTime = Toast.DisplayInterval - elapsed;
            if (remainingTime >= 0.0)
            {
                // Example: with a 5000 ms interval and 1000 ms elapsed, 4000/5000 × 373 truncates
                // to 298 px.
                displayTimerBarWidth = (int)((remainingTime / Toast.DisplayInterval) * countdownWidth);
            }
            else
            {
                displayTimerBarWidth = 0;

                // The timer stops before the 1500 ms fade, so the fade and Close are started only
                // once.
                tmrCloseTimer.Enabled = false;
                this.FadeOut(0.0, () => { Close(); }, 1500, false, true, Easing.EaseOutQuadratic);
            }

            // Only the bar strip is repainted, which keeps each 16 ms tick cheap.
            Invalidate(displayTimerBarRectangle, false);
        }

        #region Handle Setup

        /// <summary>
        /// The timer is created with this container as its owner, so Dispose releases it as well.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Timer tmrCloseTimer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer interval is 16 ms, which is about 60 updates a second. The form is 413×85,
        /// borderless and kept out of the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tmrCloseTimer = new Timer(components);

            SuspendLayout();
            tmrCloseTimer.Interval = 16;
            tmrCloseTimer.Tick += new EventHandler(tmrCloseTimer_Tick);
            AutoScaleDimensions = new SizeF(8F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(413, 85);
            Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ToastForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "ToastForm";
            FormClosing += new FormClosingEventHandler(ToastForm_FormClosing);
            Load += new EventHandler(ToastForm_Load);
            Click += new EventHandler(ToastForm_Click);
            MouseEnter += new EventHandler(ToastForm_MouseEnter);
            MouseLeave += new EventHandler(ToastForm_MouseLeave);
            MouseMove += new MouseEventHandler(ToastForm_MouseMove);
            MouseUp += new MouseEventHandler(ToastForm_MouseUp);
            ResumeLayout(false);
        }

        #endregion
    }
}
