/*
 * A radio button that paints itself: a 14-pixel ring with a dot when checked or hovered, its Text
 * beside it and an optional word-wrapped TextDescription below. Colors come from named color
 * sequences in an AnimationSequence, seeded in the constructor from the material theme when one is
 * available or from system colors otherwise. Mouse enter, leave, down and up and renderer-change
 * notifications retarget those sequences, while OnPaint only reads their current colors. OnResize
 * caches the rectangles OnPaint uses, and the Image and ImageRefString properties keep the
 * displayed image and the reference string in step for the designer.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Velberex.Windows.Forms
{
    [ToolboxBitmap(typeof(RadioButtonEx), "ToolboxBitmaps.RadioButtonEx.png")]
    public class RadioButtonEx : RadioButton
    {
        /// <summary>
        /// Drawing bounds one pixel smaller than DisplayRectangle in each direction. Only OnResize
        /// sets it, so it stays Rectangle.Empty until the first resize, and the description box and
        /// focus border sizes are computed from it.
        /// </summary>
        private Rectangle visualRectangle = Rectangle.Empty;

        /// <summary>
        /// DisplayRectangle inset by 4 pixels on every side; for a 100 by 29 area it becomes (4, 4,
        /// 92, 21).
        /// </summary>
        private Rectangle focusRectangle = Rectangle.Empty;
        /// <summary>
        /// Reference string behind ImageRefString; while it is empty the designer serializes Image
        /// itself instead, see ShouldSerializeImage.
        /// </summary>
        private string _imageRefString = "";
        private ContentAlignment _CheckAlign = ContentAlignment.TopLeft;
        private ContentAlignment _TextAlign = ContentAlignment.TopLeft;
        private string _TextDescription;
        private bool _Themed = true;
        /// <summary>
        /// Holds the color sequences keyed by SequenceId (Back, BackUnchecked, Border, Text,
        /// Description, FocusBorder) whose CurrentColor values OnPaint draws with.
        /// </summary>
        private readonly AnimationSequence animation;
        /// <summary>
        /// Callback handed to the sequencer that recomputes CurrentColor for the Back,
        /// BackUnchecked, Border and Text sequences; Description and FocusBorder are not touched by
        /// it.
        /// </summary>
        private readonly Action<AnimationSequence> animationAction;
        /// <summary>
        /// Flag set recording hover and press; OnPaint reads the CursorWithinControl bit to decide
        /// whether an unchecked button shows its hover dot.
        /// </summary>
        private ControlStates state;
        private Image _image;
        private IContainer components;
        /// <summary>
        /// Returned by DefaultSize, so a new control starts at 100 by 29.
        /// </summary>
        private Size defaultSize = new Size(100, 29);

        public RadioButtonEx()
        {
            // Runs first so that components exists before anything else; Dispose relies on it.
            InitializeComponent();

            // UserPaint hands all drawing to OnPaint, the double-buffer and AllPaintingInWmPaint
            // pair paint background and foreground in one buffered pass, and ResizeRedraw repaints
            // after every size change so the cached rectangles and text layout are redrawn.
            SetStyle(ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint |
                     ControlStyles.Selectable, true);

            // Each sequence's CurrentColor is computed by EaseColor from its StartColor, EndColor
            // and the shared TargetColorsInterval with Easing.Linear, so all four use the same
            // interval.
            animationAction = seq =>
            {
                seq.Sequences[SequenceId.Back].CurrentColor = EasingUtility.EaseColor(seq.Sequences[SequenceId.Back].StartColor, seq.Sequences[SequenceId.Back].EndColor, seq.TargetColorsInterval, Easing.Linear);
                seq.Sequences[SequenceId.BackUnchecked].CurrentColor = EasingUtility.EaseColor(seq.Sequences[SequenceId.BackUnchecked].StartColor, seq.Sequences[SequenceId.BackUnchecked].EndColor, seq.TargetColorsInterval, Easing.Linear);
                seq.Sequences[SequenceId.Border].CurrentColor = EasingUtility.EaseColor(seq.Sequences[SequenceId.Border].StartColor, seq.Sequences[SequenceId.Border].EndColor, seq.TargetColorsInterval, Easing.Linear);
                seq.Sequences[SequenceId.Text].CurrentColor = EasingUtility.EaseColor(seq.Sequences[SequenceId.Text].StartColor, seq.Sequences[SequenceId.Text].EndColor, seq.TargetColorsInterval, Easing.Linear);
            };

            // The callback must be assigned before this call because it is passed in here.
            animation = ControlSequencer.CreateAnimationSequence(this, animationAction);

            // The same six sequence ids are registered in both branches, which every later
            // UpdateColorSequence call and every OnPaint lookup by id depends on.
            if (!DesignMode && WindowsFramework.IsMaterialThemeAvailable == true)
            {
                // Subscribes to a manager reached through the static WindowsFramework.Instance;
                // Dispose removes the handler under its own theme-available check.
                WindowsFramework.Instance.Options.MaterialManager.RendererChanged += this.MaterialManager_RendererChanged;
                var theme = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme;

                // Each sequence is created with its current color equal to its target color, so
                // the first paint shows the resting colors.
                animation.AddColorSequence(SequenceId.Back, theme.RadioButtonNormalBackColor, currentColor: theme.RadioButtonNormalBackColor);
                animation.AddColorSequence(SequenceId.BackUnchecked, theme.RadioButtonHoverUncheckedBackColor, currentColor: theme.RadioButtonHoverUncheckedBackColor);
                animation.AddColorSequence(SequenceId.Border, theme.RadioButtonNormalBorderColor, currentColor: theme.RadioButtonNormalBorderColor);
                animation.AddColorSequence(SequenceId.Text, theme.RadioButtonNormalTextColor, currentColor: theme.RadioButtonNormalTextColor);
                animation.AddColorSequence(SequenceId.Description, theme.DescriptionTextColor, currentColor: theme.DescriptionTextColor);
                // FocusBorder is the one sequence registered with supressAnimating set.
                animation.AddColorSequence(SequenceId.FocusBorder, theme.FocusBorderColor, currentColor: theme.FocusBorderColor, supressAnimating: true);
            }
            else
            {
                // System-color fallback. The mouse handlers never retarget these colors, because
                // each of them checks IsMaterialThemeAvailable first.
                animation.AddColorSequence(SequenceId.Back, SystemColors.HotTrack, currentColor: SystemColors.HotTrack);
                animation.AddColorSequence(SequenceId.BackUnchecked, SystemColors.ActiveCaption, currentColor: SystemColors.ActiveCaption);
                animation.AddColorSequence(SequenceId.Border, SystemColors.ControlDark, currentColor: SystemColors.ControlDark);
                animation.AddColorSequence(SequenceId.Text, SystemColors.ControlText, currentColor: SystemColors.ControlText);
                // The description color is HotTrack blended 0.35 of the way toward black through
                // Lerp.
                animation.AddColorSequence(SequenceId.Description, SystemColors.HotTrack.Lerp(Color.Black, 0.35f), currentColor: SystemColors.HotTrack.Lerp(Color.Black, 0.35f));
                animation.AddColorSequence(SequenceId.FocusBorder, SystemColors.ControlDarkDark, currentColor: SystemColors.ControlDarkDark, supressAnimating: true);
            }
        }

        public event EventHandler ImageChanged;

        protected virtual void OnImageChanged()
        {
            this.ImageChanged?.Invoke(this, EventArgs.Empty);
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("The image to display on the control.")]
        public new Image Image
        {
            get => this._image;
            // Returns early when the same reference is assigned, so ImageChanged fires only on a
            // real change; the image is stored both in the field the getter reads and in the base
            // property.
            set
            {
                if(this._image == value)
                {
                    return;
                }

                this._image = value;
                base.Image = value;
                this.OnImageChanged();
            }
        }

        /// <summary>
        /// Assigning null goes through the Image setter, so ImageChanged fires only if an image was
        /// set.
        /// </summary>
        public void ResetImage()
        {
            this.Image = null;
        }

        /// <summary>
        /// Designer ShouldSerialize convention: Image is persisted only while ImageRefString is
        /// empty, so a form stores either the reference string or the image, not both.
        /// </summary>
        private bool ShouldSerializeImage()
        {
            return String.IsNullOrEmpty(this._imageRefString);
        }

        [Category("Appearance")]
        [DisplayName("ImageRef")]
        [Description("The ImageRef for an internal Iconography CompositeImage to be used within the control.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [RefreshProperties(RefreshProperties.All)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Editor(typeof(ImageRefUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ImageRefString
        {
            get => this._imageRefString;
            // Nothing happens when the string is unchanged. Otherwise the image is looked up in
            // IconographyCache and assigned through Image, which raises ImageChanged before
            // ImageRefChanged is raised here.
            set
            {
                if(this._imageRefString != value)
                {
                    this._imageRefString = value;
                    this.Image = IconographyCache.GetCompositedImage(this._imageRefString);
                    base.Image = this.Image;
                    this.OnImageRefChanged();
                }
            }
        }

        [Description("Raised when the ImageRef property changes.")]
        [Category("Appearance")]
        public event EventHandler ImageRefChanged;

        /// <summary>
        /// This method raises the ImageRefChanged event.
        /// </summary>
        protected virtual void OnImageRefChanged()
        {
            this.ImageRefChanged?.Invoke(this, EventArgs.Empty);
        }

        private bool ShouldSerializeImageRef => false;

        [Browsable(false)]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        public ImageRef ImageRef
        {
            // The getter converts the stored string to ImageRef and the setter writes the value's
            // _Reference through ImageRefString, so both properties share one backing field and
            // the same change events.
            get => (ImageRef)this._imageRefString;
            set => this.ImageRefString = value._Reference;
        }

        /// <summary>
        /// This event is raised when the CheckAlign property is changed.
        /// </summary>
        public event EventHandler CheckAlignChanged;

        /// <summary>
        /// This method raises the CheckAlignChanged event.
        /// </summary>
        protected virtual void OnCheckAlignChanged()
        {
            this.CheckAlignChanged?.Invoke(this, EventArgs.Empty);
        }

        [Browsable(true)]
        [DefaultValue(typeof(ContentAlignment), "TopLeft")]
        [Category("Appearance")]
        [Description("The location of the check box portion of the RadioButtonEx control")]
        public ContentAlignment CheckAlign
        {
            get => this._CheckAlign;
            // Unlike Image and Themed, there is no equality check: every assignment raises
            // CheckAlignChanged and repaints, even with the same value.
            set
            {
                this._CheckAlign = value;
                this.OnCheckAlignChanged();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Event raised when the TextAlign property is changed.
        /// </summary>
        public event EventHandler TextAlignChanged;

        /// <summary>
        /// This method raises the TextAlignChanged event.
        /// </summary>
        protected virtual void OnTextAlignChanged()
        {
            this.TextAlignChanged?.Invoke(this, EventArgs.Empty);
        }

        [Browsable(true)]
        [DefaultValue(typeof(ContentAlignment), "TopLeft")]
        [Category("Appearance")]
        [Description("The alignment of the text on the RadioButtonEx control.")]
        public override ContentAlignment TextAlign
        {
            get => this._TextAlign;
            // Stores the value in its own field rather than in the base property, then always
            // raises TextAlignChanged and repaints.
            set
            {
                this._TextAlign = value;
                this.OnTextAlignChanged();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Event raised when the TextDescription property changes.
        /// </summary>
        public event EventHandler TextDescriptionChanged;

        /// <summary>
        /// This method raises the TextDescriptionChanged event.
        /// </summary>
        protected virtual void OnTextDescriptionChanged()
        {
            this.TextDescriptionChanged?.Invoke(this, EventArgs.Empty);
        }

        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        [DefaultValue(null)]
        [Category("Behavior")]
        [Description("The descriptive text to display under the control.")]
        public string TextDescription
        {
            get => this._TextDescription;
            // A null or empty description fails OnPaint's Populated check, so clearing it removes
            // the second text block on the next paint.
            set
            {
                this._TextDescription = value;
                this.OnTextDescriptionChanged();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Event raised when the Themed property changes.
        /// </summary>
        public event EventHandler ThemedChanged;

        /// <summary>
        /// Raises the ThemedChanged event.
        /// </summary>
        protected virtual void OnThemedChanged()
        {
            this.ThemedChanged?.Invoke(this, EventArgs.Empty);
        }

        [Browsable(true)]
        [DefaultValue(true)]
        [Category("Appearance")]
        [Description("Whether the control uses the currently-active Velberex theme; if False, the system's theme will be used instead. Default: True")]
        public bool Themed
        {
            get => this._Themed;
            // Assigning the current value is ignored. A change repaints, and OnPaint then draws
            // either the custom look or, when false, the base RadioButton painting.
            set
            {
                if(this._Themed == value)
                {
                    return;
                }

                this._Themed = value;
                this.OnThemedChanged();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets the default size.
        /// </summary>
        /// <value>
        /// The default size.
        /// </value>
        protected override Size DefaultSize => defaultSize;

        /// <summary>
        /// Sets the hover bit that OnPaint checks. With a material theme it retargets five
        /// sequences to hover colors, passing restartAnimations as false.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            this.state |= ControlStates.CursorWithinControl;

            if(WindowsFramework.IsMaterialThemeAvailable == true)
            {
                var theme = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme;
                this.animation.UpdateColorSequence(SequenceId.Back, theme.RadioButtonHoverBackColor, restartAnimations: false);
                this.animation.UpdateColorSequence(SequenceId.BackUnchecked, theme.RadioButtonHoverUncheckedBackColor, restartAnimations: false);
                this.animation.UpdateColorSequence(SequenceId.Border, theme.RadioButtonHoverBorderColor, restartAnimations: false);
                this.animation.UpdateColorSequence(SequenceId.Text, theme.RadioButtonHoverTextColor, restartAnimations: false);
                this.animation.UpdateColorSequence(SequenceId.Description, theme.DescriptionTextColor, restartAnimations: false);
            }

            base.OnMouseEnter(e);
        }

        /// <summary>
        /// Clears the hover bit and, with a material theme, retargets to resting colors; here
        /// BackUnchecked is retargeted to the theme's WindowColor.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            this.state &= ~ControlStates.CursorWithinControl;

            if(WindowsFramework.IsMaterialThemeAvailable == true)
            {
                var theme = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme;
                this.animation.UpdateColorSequence(SequenceId.Back, theme.RadioButtonNormalBackColor, restartAnimations: false);
                this.animation.UpdateColorSequence(SequenceId.BackUnchecked, theme.WindowColor, restartAnimations: false);
                this.animation.UpdateColorSequence(SequenceId.Border, theme.RadioButtonNormalBorderColor, restartAnimations: false);
                this.animation.UpdateColorSequence(SequenceId.Text, theme.RadioButtonNormalTextColor, restartAnimations: false);
                this.animation.UpdateColorSequence(SequenceId.Description, theme.DescriptionTextColor, restartAnimations: false);
            }

            base.OnMouseLeave(e);
        }

        /// <summary>
        /// The Pressed bit is set for any mouse button, but pressed colors are applied only for the
        /// left button under a material theme; BackUnchecked keeps its current target.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            this.state |= ControlStates.Pressed;

            if(mevent.Button == MouseButtons.Left && WindowsFramework.IsMaterialThemeAvailable == true)
            {
                var theme = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme;
                this.animation.UpdateColorSequence(SequenceId.Back, theme.RadioButtonPressBackColor, restartAnimations: false);
                this.animation.UpdateColorSequence(SequenceId.Border, theme.RadioButtonPressBorderColor, restartAnimations: false);
                this.animation.UpdateColorSequence(SequenceId.Text, theme.RadioButtonPressTextColor, restartAnimations: false);
                this.animation.UpdateColorSequence(SequenceId.Description, theme.DescriptionTextColor, restartAnimations: false);
            }

            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Only a left-button release clears Pressed and restores resting colors; a release of
            // any other button leaves the state as it was.
            if(mevent.Button == MouseButtons.Left)
            {
                this.state &= ~ControlStates.Pressed;

                if(WindowsFramework.IsMaterialThemeAvailable == true)
                {
                    var theme = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme;
                    this.animation.UpdateColorSequence(SequenceId.Back, theme.RadioButtonNormalBackColor, restartAnimations: false);
                    this.animation.UpdateColorSequence(SequenceId.Border, theme.RadioButtonNormalBorderColor, restartAnimations: false);
                    this.animation.UpdateColorSequence(SequenceId.Text, theme.RadioButtonNormalTextColor, restartAnimations: false);
                    this.animation.UpdateColorSequence(SequenceId.Description, theme.DescriptionTextColor, restartAnimations: false);
                }
            }

            base.OnMouseUp(mevent);
        }

        protected override void OnResize(EventArgs e)
        {
            // One pixel comes off the width and height so outlines drawn with these bounds stay
            // inside the control; for 100 by 29 this gives (0, 0, 99, 28).
            this.visualRectangle = new Rectangle(0, 0, this.DisplayRectangle.Width - 1, this.DisplayRectangle.Height - 1);
            this.focusRectangle = new Rectangle(4, 4, this.DisplayRectangle.Width - 8, this.DisplayRectangle.Height - 8);

            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // With Themed off, the stock RadioButton paint is used and none of the sequence colors
            // apply.
            if(!this._Themed)
            {
                base.OnPaint(e);
                return;
            }

            // The background is painted explicitly because UserPaint is on and this method draws
            // everything else over it.
            this.InvokePaintBackground(this, e);
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            // The ring sits at (1, 2) and is 14 pixels across; the dot is inset by 2, giving a
            // 10-pixel circle at (3, 4).
            var xloc = 1;
            var yloc = 2;

            e.Graphics.DrawEllipse(this.animation.Sequences[SequenceId.Border].CurrentColor.ToPen(), xloc, yloc, 14, 14);

            // A checked button always shows the Back-colored dot. An unchecked one shows the
            // BackUnchecked dot only while the cursor is inside, otherwise just the ring.
            if(this.Checked)
            {
                e.Graphics.FillEllipse(this.animation.Sequences[SequenceId.Back].CurrentColor.ToBrush(), xloc + 2, yloc + 2, 10, 10);
            }
            else if((this.state & ControlStates.CursorWithinControl) == ControlStates.CursorWithinControl)
            {
                e.Graphics.FillEllipse(this.animation.Sequences[SequenceId.BackUnchecked].CurrentColor.ToBrush(), xloc + 2, yloc + 2, 10, 10);
            }

            // Text starts at x = 18, right of the ring, at the top edge. After it is drawn, yloc
            // moves below it by its measured height plus 2, so a 15-pixel line puts the
            // description at y = 17.
            xloc += 17;
            yloc = 0;
            var textSize = Size.Empty;
            if(this.Text.Populated())
            {
                TextRenderer.DrawText(e.Graphics, this.Text, this.Font, new Point(xloc, yloc), this.animation.Sequences[SequenceId.Text].CurrentColor);
                textSize = TextRenderer.MeasureText(e.Graphics, this.Text, this.Font);
                yloc += textSize.Height + 2;
            }

            // The description fills the rest of visualRectangle with word wrapping: at 99 by 28
            // and yloc 17 the box is (18, 17, 81, 11). Without Text, yloc stays 0 and the
            // description starts at the top.
            if(this._TextDescription.Populated())
            {
                var rc = new Rectangle(xloc, yloc, this.visualRectangle.Width - xloc, this.visualRectangle.Height - yloc);
                TextRenderer.DrawText(e.Graphics, this._TextDescription, this.Font, rc, this.animation.Sequences[SequenceId.Description].CurrentColor, TextFormatFlags.WordBreak);
            }

            // The dotted focus border needs keyboard cues shown, focus within the control and a
            // drawn Text; it uses visualRectangle shrunk by two more pixels.
            if(this.ShowKeyboardCues && this.ContainsFocus && !textSize.IsEmpty)
            {
                ControlPaint.DrawBorder(e.Graphics, new Rectangle(0, 0, this.visualRectangle.Width - 2, this.visualRectangle.Height - 2), this.animation.Sequences[SequenceId.FocusBorder].CurrentColor, ButtonBorderStyle.Dotted);
            }
        }

        /// <summary>
        /// Ignores null arguments, notifications without an available theme and a missing
        /// animation; otherwise retargets all six sequences to the new theme's resting colors.
        /// </summary>
        private void MaterialManager_RendererChanged(object sender, Controls.Material.RendererChangedEventArgs e)
        {
            if(e is null)
            {
                return;
            }

            if(!e.IsThemeAvailable)
            {
                return;
            }

            if(this.animation is null)
            {
                return;
            }

            this.animation.UpdateColorSequence(SequenceId.Back, e.NewRenderer.Theme.RadioButtonNormalBackColor, restartAnimations: false);
            this.animation.UpdateColorSequence(SequenceId.BackUnchecked, e.NewRenderer.Theme.RadioButtonHoverUncheckedBackColor, restartAnimations: false);
            this.animation.UpdateColorSequence(SequenceId.Border, e.NewRenderer.Theme.RadioButtonNormalBorderColor, restartAnimations: false);
            this.animation.UpdateColorSequence(SequenceId.Text, e.NewRenderer.Theme.RadioButtonNormalTextColor, restartAnimations: false);
            this.animation.UpdateColorSequence(SequenceId.Description, e.NewRenderer.Theme.DescriptionTextColor, restartAnimations: false);
            this.animation.UpdateColorSequence(SequenceId.FocusBorder, e.NewRenderer.Theme.FocusBorderColor, restartAnimations: false);

            // Called after all six targets are updated, so animation starts once with every
            // sequence already retargeted.
            this.animation.AnimateColorSequences();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Whether we're disposing (true) or being disposed (false)</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, not on the finalizer path.
            if(disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // Removing the handler stops the long-lived material manager from keeping this control
            // reachable and calling into it after disposal; it runs only when disposing is true
            // and a material theme is available.
            if(disposing && WindowsFramework.IsMaterialThemeAvailable == true)
            {
                WindowsFramework.Instance.Options.MaterialManager.RendererChanged -= this.MaterialManager_RendererChanged;
            }

            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
