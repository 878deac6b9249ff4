/*
 * A Windows Forms control that lets the user pick one key and shows it as text, with a reset image
 * at the right edge. Focus drives the capture: gaining focus starts a global keyboard hook, losing
 * focus ends it, and each key-up the hook reports replaces HotKeys. Setting HotKeys swaps the
 * reset image, repaints and raises HotKeysChanged. Clicking the image while a key is set puts
 * HotKeys back to Keys.None. Handlers of Capturing and Captured can cancel the start or the end of
 * a capture.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    public class HotKeyShortcut : UserControl
    {
        #region Global Variables
        /// <summary>
        /// Image key used when HotKeys is not Keys.None.
        /// </summary>
        private const string IMAGE_RESET = "19;Error";
        /// <summary>
        /// Image key used when HotKeys is Keys.None, and also at construction.
        /// </summary>
        private const string IMAGE_NORESET = "19;Error:O.7,C.6";

        /// <summary>
        /// These fields back the BackColor and ForeColor overrides, and OnPaint reads them
        /// directly.
        /// </summary>
        Color _backColor = SystemColors.Window;
        Color _foreColor = SystemColors.ControlText;
        /// <summary>
        /// Read once in the constructor. When true, OnPaint draws with Graphics.DrawString instead
        /// of TextRenderer.
        /// </summary>
        private bool useCompatibleFontRendering = false;
        private Image resetHotkeysImage;
        /// <summary>
        /// Computed in OnLayout from the reset image size. Both the image drawing and the click
        /// hit-test use it.
        /// </summary>
        private Rectangle resetHotkeysRectangle;
        /// <summary>
        /// Stays null until the first StartCapture. After that it holds the hook of the latest
        /// capture.
        /// </summary>
        private GlobalKeyboardHook globalKeyboardHook;
        /// <summary>
        /// Only StartCapture and EndCapture change this. It picks the border colour in OnPaint.
        /// </summary>
        private bool _IsCapturing = false;
        private Keys _hotKeys = Keys.None;
        #endregion

        #region Initialization
        public HotKeyShortcut() : base()
        {
            InitializeComponent();

            // Selectable lets the control take focus, and focus is what starts a capture.
            // AllPaintingInWmPaint works with the empty OnPaintBackground, so OnPaint clears the
            // surface itself.
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.Selectable,
                     true);

            // If WindowsFramework.Instance is null, this stays false and TextRenderer is used.
            useCompatibleFontRendering = ((WindowsFramework.Instance != null) && WindowsFramework.Instance.Options.EnableCompatibleFontRendering);
            // _hotKeys starts as Keys.None, so the matching image is loaded. OnLayout needs a
            // non-null image to size the reset rectangle.
            resetHotkeysImage = IconographyCache.GetCompositedImage(IMAGE_NORESET);
        }

        #region Events
        public event EventHandler<HotKeyCapturingEventArgs> Capturing;
        /// <summary>
        /// StartCapture raises this before it creates the hook. Setting Cancel leaves the control
        /// not capturing.
        /// </summary>
        protected virtual void OnCapturingChanged(HotKeyCapturingEventArgs e) {
            Capturing?.Invoke(this, e);
        }

        public event EventHandler<HotKeyCapturedEventArgs> Captured;
        /// <summary>
        /// EndCapture raises this. Cancel only keeps IsCapturing true; the hook is unsubscribed and
        /// disposed either way.
        /// </summary>
        protected virtual void OnCapturedChanged(HotKeyCapturedEventArgs e) {
            Captured?.Invoke(this, e);
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Determines the color of the background
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Window")]
        [Category("Appearance")]
        [Description("The background color for the control. Default: SystemColors.Window")]
        public override Color BackColor
        {
            get
            {
                return this._backColor;
            }
            set
            {
                // Returning early on an equal value avoids a redundant BackColorChanged event and
                // repaint.
                if (this._backColor == value) return;
                this._backColor = value;
                base.BackColor = value;
                this.OnBackColorChanged(EventArgs.Empty);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Determines the color of the text.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "ControlText")]
        [Category("Appearance")]
        [Description("The foreground color for the control. Default: SystemColors.ControlText")]
        public override Color ForeColor
        {
            get
            {
                return this._foreColor;
            }
            set
            {
                // Returning early on an equal value avoids a redundant ForeColorChanged event and
                // repaint.
                if (this._foreColor == value) return;
                this._foreColor = value;
                base.ForeColor = value;
                this.OnForeColorChanged(EventArgs.Empty);
                this.Invalidate();
            }
        }

        /// <summary>
        /// If currently capturing hot keys.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("Gets whether a hotkey is currently being captured by the user.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsCapturing
        {
            get
            {
                return this._IsCapturing;
            }
        }

        /// <summary>
        /// Fires off when the hotkey is updated.
        /// </summary>
        public event EventHandler HotKeysChanged;
        protected virtual void OnHotKeysChanged() {
            HotKeysChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Individual hotkey.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Keys), "None")]
        [Category("Behavior")]
        [Description("The hotkey.")]
        public Keys HotKeys
        {
            get
            {
                return this._hotKeys;
            }
            set
            {
                if (this._hotKeys == value) return;
                this._hotKeys = value;
                // For example, setting Keys.A selects IMAGE_RESET, and setting Keys.None selects
                // IMAGE_NORESET.
                resetHotkeysImage = IconographyCache.GetCompositedImage(this.HotKeys == Keys.None ? IMAGE_NORESET : IMAGE_RESET);
                this.Invalidate();
                this.OnHotKeysChanged();
            }
        }

        #endregion

        #region Functions, Events and Handlers

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focusing the control, by tab or by click, begins listening to keys.
            this.StartCapture();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Leaving the control ends the capture through EndCapture, which may cancel it.
            this.EndCapture();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Places the image 6 pixels from the right edge, centred vertically. For a 16×16 image
            // in a 258×25 control: x = 258 - 16 - 6 = 236, y = 12 - 8 = 4.
            resetHotkeysRectangle = new Rectangle(Width - resetHotkeysImage.Width - 6, Height / 2 - resetHotkeysImage.Height / 2, resetHotkeysImage.Width, resetHotkeysImage.Height);
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.HotKeys != Keys.None)
            {
                bool shouldhandle = this.resetHotkeysRectangle.Contains(e.Location);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // The reset area only responds while a key is set.
            if (this.HotKeys != Keys.None)
            {
                bool shouldhandle = resetHotkeysRectangle.Contains(e.Location);
                if (shouldhandle)
                {
                    // The HotKeys setter already swaps the image, repaints and raises
                    // HotKeysChanged.
                    this.HotKeys = Keys.None;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Left empty on purpose, paired with the Clear call in OnPaint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The background is cleared in OnPaint
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(BackColor);
            // One pixel is taken off the width and height so the right and bottom border lines
            // fall inside the client area.
            Rectangle rectangle = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            if (this._IsCapturing)
            {
                e.Graphics.DrawRectangle(Pens.DodgerBlue, rectangle);
            } else {
                e.Graphics.DrawRectangle(SystemPens.ActiveBorder, rectangle);
            }

            string text;
            // Keys.ToString gives enum names, and a flags combination reads like "A, Shift". With
            // no key set, both branches show "None".
            if (this._IsCapturing)
            {
                text = this.HotKeys.ToString();
            } else
            {
                if (this.HotKeys == Keys.None)
                {
                    text = "None";
                } else
                {
                    text = this.HotKeys.ToString();
                }
            }
            var textSize = TextRenderer.MeasureText(e.Graphics, text, this.Font);
            // With zero padding the text starts at x = 4. For Height 25 the rectangle is 24 high,
            // so a 15-pixel text gives y = 12 - 7 = 5. Right and bottom padding shift the text
            // left and up.
            var textLocation = new Point(base.Padding.Left + 4 - base.Padding.Right, rectangle.Height / 2 - textSize.Height / 2 + base.Padding.Top - base.Padding.Bottom);
            if (!this.useCompatibleFontRendering)
            {
                TextRenderer.DrawText(e.Graphics, text, this.Font, textLocation, _foreColor, _backColor);
            } else
            {
                e.Graphics.DrawString(text, this.Font, _foreColor.ToBrush(true), textLocation);
            }

            // Draw the Reset Button
            e.Graphics.DrawImage(this.resetHotkeysImage, this.resetHotkeysRectangle);
        }

        public void StartCapture()
        {
            var args = new HotKeyCapturingEventArgs();
            this.OnCapturingChanged(args);
            if (args.Cancel) return;

            // A new hook is created for each capture and released in EndCapture, or here when a
            // capture is started again before it ended.
            this.globalKeyboardHook?.Dispose();
            // Any previous hook was disposed just above, so only one hook at a time feeds
            // OnKeyPressed.
            this.globalKeyboardHook = new GlobalKeyboardHook(null);
            this.globalKeyboardHook.KeyboardPressed += OnKeyPressed;
            // Set only after the hook is ready, so the blue border appears only when key events
            // can arrive.
            this._IsCapturing = true;
            this.Invalidate();
        }

        public void EndCapture()
        {
            var args = new HotKeyCapturedEventArgs();
            this.OnCapturedChanged(args);

            // The hook is released before the Cancel check, so a cancelled end still stops key
            // input.
            if (this.globalKeyboardHook != null)
            {
                this.globalKeyboardHook.KeyboardPressed -= OnKeyPressed;
                this.globalKeyboardHook.Dispose();
            }
            if (args.Cancel) return;

            this._IsCapturing = false;
            this.Invalidate();
        }

        private void OnKeyPressed(object sender, GlobalKeyboardHookEventArgs e)
        {
            // Only key releases count. Each release overwrites the previous key, so the last key
            // released wins.
            if (e.KeyboardState == GlobalKeyboardHook.KeyboardState.KeyUp)
            {
                this.HotKeys = e.KeyboardData.Key;
            }
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the control behind the scenes
        /// </summary>
        /// <param name="disposing">True if resources are to be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tool tip created in InitializeComponent.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private ToolTipEx toolTip;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new Velberex.Windows.Forms.ToolTipEx(this.components);
            this.SuspendLayout();
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 32766;
            this.toolTip.BorderColor = System.Drawing.Color.DarkGray;
            this.toolTip.EndColor = System.Drawing.Color.Gainsboro;
            this.toolTip.InitialDelay = 500;
            this.toolTip.OwnerDraw = true;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.StartColor = System.Drawing.Color.White;
            this.toolTip.SubtitleColor = System.Drawing.SystemColors.HotTrack;
            // 
            // HotKeyShortcut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HotKeyShortcut";
            this.Size = new System.Drawing.Size(258, 25);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
