/*
 * A CheckBox that draws itself when Themed is true: a 14-pixel square border, an inner square
 * filled when checked, then Text, with an optional word-wrapped TextDescription below it. Four
 * color sequences (back, border, text, description) live in one animation object. Mouse enter,
 * leave, press and release, and renderer changes, push new target colors from the Material theme,
 * and the animation callback moves each current color from start to end color. OnResize keeps
 * visualRectangle sized to the display area, and that rectangle bounds the description text.
 * Dispose detaches the renderer-changed handler that the constructor can attach.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using Velberex.Windows.Forms.Controls.Material;

namespace Velberex.Windows.Forms
{
    [ToolboxBitmap(typeof(CheckBoxEx), "ToolboxBitmaps.ToolStripStatusLabelEx.png")]
    public partial class CheckBoxEx : CheckBox
    {
        /// <summary>
        /// Set in OnResize to the display area less one pixel in width and height; OnPaint uses it
        /// to size the description box, and it stays empty until the first resize.
        /// </summary>
        private Rectangle visualRectangle = Rectangle.Empty;
        /// <summary>
        /// Set in OnResize to the display area inset by 4 pixels on every side.
        /// </summary>
        private Rectangle focusRectangle = Rectangle.Empty;

        #region [Constructors]

        /// <summary>
        /// Holds the Back, Border, Text and Description color sequences whose CurrentColor values
        /// OnPaint reads.
        /// </summary>
        private readonly AnimationSequence animation;
        /// <summary>
        /// Callback handed to the sequencer; each call recomputes all four current colors.
        /// </summary>
        private readonly Action<AnimationSequence> animationAction;
        /// <summary>
        /// Bit flags: CursorWithinControl is set between enter and leave, and Pressed is set on
        /// mouse down.
        /// </summary>
        private ControlStates state;

        public CheckBoxEx()
        {
            InitializeComponent();

            // UserPaint routes all drawing through OnPaint, and double buffering with
            // AllPaintingInWmPaint keeps repeated repaints during color transitions from
            // flickering.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserMouse, true);

            // All four sequences use the same interval and linear easing, so back, border, text
            // and description colors move in step.
            this.animationAction = (seq) =>
            {
                seq.Sequences[SequenceId.Back].CurrentColor = 
                    EasingUtility.EaseColor(
                        seq.Sequences[SequenceId.Back].StartColor,
                        seq.Sequences[SequenceId.Back].EndColor,
                        seq.TargetColorsInterval,
                        Easing.Linear);

                seq.Sequences[SequenceId.Border].CurrentColor = 
                    EasingUtility.EaseColor(
                        seq.Sequences[SequenceId.Border].StartColor,
                        seq.Sequences[SequenceId.Border].EndColor,
                        seq.TargetColorsInterval,
                        Easing.Linear);

                seq.Sequences[SequenceId.Text].CurrentColor =
                    EasingUtility.EaseColor(
                        seq.Sequences[SequenceId.Text].StartColor,
                        seq.Sequences[SequenceId.Text].EndColor,
                        seq.TargetColorsInterval,
                        Easing.Linear);

                seq.Sequences[SequenceId.Description].CurrentColor =
                    EasingUtility.EaseColor(
                        seq.Sequences[SequenceId.Description].StartColor,
                        seq.Sequences[SequenceId.Description].EndColor,
                        seq.TargetColorsInterval,
                        Easing.Linear);
            };

            // The sequence must exist before the AddColorSequence calls below, which register the
            // four ids that the mouse handlers and OnPaint index.
            this.animation = ControlSequencer.CreateAnimationSequence(this, animationAction);

            // With a Material theme the normal colors are both target and current color, so the
            // first paint shows the resting look with no transition.
            if (!DesignMode && WindowsFramework.IsMaterialThemeAvailable)
            {
                // The manager holds a reference to this control through the handler until Dispose
                // removes it.
                WindowsFramework.Instance.Options.MaterialManager.RendererChanged += MaterialManager_RendererChanged;
                var theme = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme;

                this.animation.AddColorSequence(SequenceId.Back, theme.RadioButtonNormalBackColor, null, currentColor: theme.RadioButtonNormalBackColor);
                this.animation.AddColorSequence(SequenceId.Border, theme.RadioButtonNormalBorderColor, null, currentColor: theme.RadioButtonNormalBorderColor);
                this.animation.AddColorSequence(SequenceId.Text, theme.RadioButtonNormalTextColor, null, currentColor: theme.RadioButtonNormalTextColor);
                this.animation.AddColorSequence(SequenceId.Description, theme.DescriptionTextColor, null, currentColor: theme.DescriptionTextColor, false);
            }

            else
            {
                // In design mode, or without a Material theme, system colors take the theme's
                // place.
                this.animation.AddColorSequence(SequenceId.Back, SystemColors.HotTrack, null, currentColor: SystemColors.HotTrack);
                this.animation.AddColorSequence(SequenceId.Border, SystemColors.ControlDark, null, currentColor: SystemColors.ControlDark);
                this.animation.AddColorSequence(SequenceId.Text, SystemColors.ControlText, null, currentColor: SystemColors.ControlText);
                // The description color is HotTrack blended toward black by a factor of 0.3, used
                // for both target and current color.
                this.animation.AddColorSequence(SequenceId.Description, SystemColors.HotTrack.Lerp(Color.Black, 0.3f), null, currentColor: SystemColors.HotTrack.Lerp(Color.Black, 0.3f), false);
            }
        }

        #endregion

        #region [Dependency Properties]

        // Image
        /// <summary>
        ///  Occurs when the Image property changes.
        /// </summary>
        public event EventHandler ImageChanged;

        /// <summary>
        ///  Raises the ImageChanged event.
        /// </summary>
        protected virtual void OnImageChanged()
        {
            // With no subscribers the null-conditional call does nothing.
            ImageChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The image to display on the control.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((string)null)]
        [Category("Appearance")]
        [Description("The image to display on the control.")]
        public new Image Image
        {
            get { return _image; }
            set
            {
                // Assigning the same instance again skips the base update and the event.
                if (_image == value) return;
                _image = value;
                // The base CheckBox also gets the image, so the standard painting used when Themed
                // is false can show it; the themed OnPaint does not draw it.
                base.Image = value;
                OnImageChanged();
            }
        }

        /// <summary>
        ///  Resets the Image property to its default value.
        /// </summary>
        public void ResetImage()
        {
            // Goes through the setter, so ImageChanged is raised only if an image was set.
            Image = null;
        }

        /// <summary>
        /// When an ImageRefString is set, the image is rebuilt from it, so the designer writes the
        /// bitmap only if there is no reference.
        /// </summary>
        private bool ShouldSerializeImage() => string.IsNullOrEmpty(_imageRefString);
        private Image _image;

        // Image Ref
        /// <summary>
        /// The ImageRef for an internal Iconography CompositeImage to be used within the control.
        /// </summary>
        [Category("Appearance"), DisplayName("ImageRef"), Description("The ImageRef for an internal Iconography CompositeImage to be used within the control."), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), RefreshProperties(RefreshProperties.All), EditorBrowsable(EditorBrowsableState.Never)]
        [Editor(typeof(ImageRefUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ImageRefString
        {
            get { return _imageRefString; }
            set
            {
                if (_imageRefString != value)
                {
                    _imageRefString = value;
                    // Assigning through the Image property also sets base.Image and raises
                    // ImageChanged when the resolved image differs; ImageRefChanged is raised
                    // after it.
                    Image = IconographyCache.GetCompositedImage(_imageRefString);
                    base.Image = Image;
                    OnImageRefChanged();
                }
            }
        }
        private string _imageRefString = "";

        // Image Ref Changed
        [Description("Raised when the ImageRef property changes."), Category("Appearance")]
        public event EventHandler ImageRefChanged;
        protected virtual void OnImageRefChanged()
        {
            ImageRefChanged?.Invoke(this, EventArgs.Empty);
        }

        // Image Ref
        private bool ShouldSerializeImageRef => false;

        /// <summary>
        /// Gets or sets the current ImageRef for an internal Iconography CompositeImage to be used within the control.
        /// </summary>
        [Browsable(false), DefaultValue((string)null), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), RefreshProperties(RefreshProperties.All)]
        public ImageRef ImageRef
        {
            // Built on every read from the stored string, so the string is the only state behind
            // this property.
            get { return (ImageRef)_imageRefString; }
            // Writes through ImageRefString, so setting an ImageRef takes the same
            // resolve-and-notify path as the string.
            set { ImageRefString = value._Reference; }
        }

        // Text Description
        /// <summary>
        ///  Occurs when the TextDescription property changes.
        /// </summary>
        public event EventHandler TextDescriptionChanged;

        /// <summary>
        ///  Raises the TextDescriptionChanged event.
        /// </summary>
        protected virtual void OnTextDescriptionChanged()
        {
            TextDescriptionChanged?.Invoke(this, EventArgs.Empty);
        }

        [Editor(typeof(MultilineStringEditor),
                    typeof(UITypeEditor)), Browsable(true), DefaultValue((string)null), Category("Behavior"), Description("The descriptive text to display under the control.")]
        public string TextDescription
        {
            get { return _TextDescription; }
            set
            {
                // There is no equality check: every assignment raises TextDescriptionChanged and
                // repaints, even with the same text.
                _TextDescription = value;
                OnTextDescriptionChanged();
                Invalidate();
            }
        }
        private string _TextDescription;

        // Themed
        /// <summary>
        ///  Occurs when the Themed property changes.
        /// </summary>
        public event EventHandler ThemedChanged;

        /// <summary>
        ///  Raises the ThemedChanged event.
        /// </summary>
        protected virtual void OnThemedChanged()
        {
            ThemedChanged?.Invoke(this, EventArgs.Empty);
        }

        [Browsable(true), DefaultValue(true), Category("Appearance"), Description("Whether the control uses the currently-active Velberex theme; if False, the system's theme will be used instead. Default: True")]
        public bool Themed
        {
            get { return _Themed; }
            set
            {
                // An unchanged value returns early, so no event and no repaint.
                if (_Themed == value) return;
                _Themed = value;
                OnThemedChanged();
                // OnPaint chooses between themed and standard drawing on this flag, so a change
                // needs a repaint.
                Invalidate();
            }
        }
        private bool _Themed = true;

        /// <summary>
        ///  Default size of the control.
        /// </summary>
        private Size defaultSize = new Size(260, 40);

        /// <summary>
        ///  Overrides DefaultSize property.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                // 260 by 40 pixels unless the designer or caller sets another size.
                return defaultSize;
            }
        }

        #endregion
        #region [Event Handlers]

        //  Mouse events
        protected override void OnMouseEnter(EventArgs e)
        {
            // The flag is set before the guard, so it is tracked even when there is no framework
            // or renderer.
            state |= ControlStates.CursorWithinControl;

            // Without a framework instance, renderer or animation, colors stay as they are but the
            // base event is still raised.
            if (WindowsFramework.Instance == null || WindowsFramework.Instance.Options.MaterialManager.Renderer == null || this.animation == null)
            {
                base.OnMouseEnter(e);
                return;
            }

            var theme = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme;
            // Hover colors become the new targets; the description target is DescriptionTextColor
            // in every mouse state.
            this.animation.UpdateColorSequence(SequenceId.Back, theme.RadioButtonHoverBackColor);
            this.animation.UpdateColorSequence(SequenceId.Border, theme.RadioButtonHoverBorderColor);
            this.animation.UpdateColorSequence(SequenceId.Text, theme.RadioButtonHoverTextColor);
            this.animation.UpdateColorSequence(SequenceId.Description, theme.DescriptionTextColor);

            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Clears only CursorWithinControl and keeps the other flags.
            state &= ~ControlStates.CursorWithinControl;

            if (WindowsFramework.Instance == null || WindowsFramework.Instance.Options.MaterialManager.Renderer == null || this.animation == null)
            {
                base.OnMouseLeave(e);
                return;
            }

            var theme = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme;
            this.animation.UpdateColorSequence(SequenceId.Back, theme.RadioButtonNormalBackColor);
            this.animation.UpdateColorSequence(SequenceId.Border, theme.RadioButtonNormalBorderColor);
            this.animation.UpdateColorSequence(SequenceId.Text, theme.RadioButtonNormalTextColor);
            this.animation.UpdateColorSequence(SequenceId.Description, theme.DescriptionTextColor);

            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Pressed is set for any mouse button, while only the left button changes the colors
            // below.
            state |= ControlStates.Pressed;
            if (WindowsFramework.Instance == null || WindowsFramework.Instance.Options.MaterialManager.Renderer == null || this.animation == null)
            {
                base.OnMouseDown(mevent);
                return;
            }

            if (mevent.Button == MouseButtons.Left)
            {
                var theme = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme;
                this.animation.UpdateColorSequence(SequenceId.Back, theme.RadioButtonPressBackColor);
                this.animation.UpdateColorSequence(SequenceId.Border, theme.RadioButtonPressBorderColor);
                this.animation.UpdateColorSequence(SequenceId.Text, theme.RadioButtonPressTextColor);
                this.animation.UpdateColorSequence(SequenceId.Description, theme.DescriptionTextColor);
            }

            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left)
            {
                // Only a left-button release clears Pressed.
                state &= ~ControlStates.Pressed;
            }

            if (WindowsFramework.Instance == null || WindowsFramework.Instance.Options.MaterialManager.Renderer == null || this.animation == null)
            {
                base.OnMouseUp(mevent);
                return;
            }

            if (mevent.Button == MouseButtons.Left)
            {
                var theme = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme;
                // Release returns to the normal colors, not the hover colors, even when the cursor
                // is still over the control.
                this.animation.UpdateColorSequence(SequenceId.Back, theme.RadioButtonNormalBackColor);
                this.animation.UpdateColorSequence(SequenceId.Border, theme.RadioButtonNormalBorderColor);
                this.animation.UpdateColorSequence(SequenceId.Text, theme.RadioButtonNormalTextColor);
                this.animation.UpdateColorSequence(SequenceId.Description, theme.DescriptionTextColor);
            }

            base.OnMouseUp(mevent);
        }

        //  Layout events
        protected override void OnResize(EventArgs e)
        {
            // Example: a 260 by 40 display area gives visualRectangle (0, 0, 259, 39) and
            // focusRectangle (4, 4, 252, 32).
            this.visualRectangle = new Rectangle(
                0,
                0,
                DisplayRectangle.Width - 1,
                DisplayRectangle.Height - 1);
            this.focusRectangle = new Rectangle(
                4,
                4,
                DisplayRectangle.Width - 8,
                DisplayRectangle.Height - 8);

            base.OnResize(e);
        }

        //  Draws on the screen.
        protected override void OnPaint(PaintEventArgs e)
        {
            // When unthemed, the standard CheckBox painting draws everything, including
            // base.Image.
            if (!_Themed)
            {
                base.OnPaint(e);
                return;
            }

            // With UserPaint set, the background, including a transparent BackColor, must be
            // painted here before the box and text.
            InvokePaintBackground(this, e);
            // A disabled control ignores the animated colors and uses fixed system pens, brushes
            // and colors.
            Pen borderPen = Enabled ?
                animation.Sequences[SequenceId.Border].CurrentColor.ToPen() :
                SystemPens.ScrollBar;
            Brush buttonBrush = Enabled ?
                animation.Sequences[SequenceId.Back].CurrentColor.ToBrush() :
                    SystemBrushes.ActiveBorder;
            Color txtColor = Enabled ?
                animation.Sequences[SequenceId.Text].CurrentColor :
                    SystemColors.GrayText;
            Color descColor = Enabled ?
                animation.Sequences[SequenceId.Description].CurrentColor :
                    SystemColors.ControlDark;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // The box border starts at (1, 2) and spans 14 pixels; when checked, the fill is inset
            // by 2, giving a 10 by 10 square at (3, 4).
            int x = 1, y = 2;

            //  Border
            e.Graphics.DrawRectangle(borderPen, x, y, 14, 14);

            //  Back
            if (Checked) e.Graphics.FillRectangle(buttonBrush, x + 2, y + 2, 10, 10);

            // Text starts 17 pixels right of the box origin, at x = 18, and one pixel from the
            // top.
            x += 17;
            y = 1;

            if (Text.Populated())
            {
                TextRenderer.DrawText(e.Graphics, Text, Font, new Point(x, y), txtColor);
                Size textSize = TextRenderer.MeasureText(e.Graphics, Text, Font);
                y += textSize.Height + 2;
            }
            // Without Text, the description moves up and starts at y = 1.
            if (_TextDescription.Populated())
            {
                // The box runs from the text column to the right and bottom edges of
                // visualRectangle; with a 260 by 40 control and y = 18, it is 241 by 21.
                Rectangle rect = new Rectangle(x, y, visualRectangle.Width - x, visualRectangle.Height - y);
                TextRenderer.DrawText(e.Graphics, _TextDescription, Font, rect, descColor, TextFormatFlags.WordBreak);
            }
        }

        /// <summary>
        /// Retargets the normal colors from the new renderer's theme and starts the transition with
        /// AnimateColorSequences; a null argument, no available theme or no animation leaves the
        /// colors as they are.
        /// </summary>
        private void MaterialManager_RendererChanged(object sender, RendererChangedEventArgs e)
        {
            if (e == null || !e.IsThemeAvailable || this.animation == null) return;

            var theme = e.NewRenderer.Theme;
            this.animation.UpdateColorSequence(SequenceId.Back, theme.RadioButtonNormalBackColor);
            this.animation.UpdateColorSequence(SequenceId.Border, theme.RadioButtonNormalBorderColor);
            this.animation.UpdateColorSequence(SequenceId.Text, theme.RadioButtonNormalTextColor);
            this.animation.UpdateColorSequence(SequenceId.Description, theme.DescriptionTextColor);
            this.animation.AnimateColorSequences();
        }

        #endregion
    }
}

#region [Code]
namespace Velberex.Windows.Forms
{
    partial class CheckBoxEx
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The handler is removed only while a framework instance exists, mirroring the
            // subscription made in the constructor.
            if (disposing && WindowsFramework.Instance != null)
            {
                WindowsFramework.Instance.Options.MaterialManager.RendererChanged -= MaterialManager_RendererChanged;
            }
            // Disposes the designer container before the base control releases its handle.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
#endregion
