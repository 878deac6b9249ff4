using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    /// <summary>
    /// Represents a Button control (widely compatible with .NET's Button control) which can optionally have a split on either the right or left side, or span the entire button.
    /// </summary>
    public class ButtonEx : Button
    {
        #region Constants
        private const int SPLIT_WIDTH = 24;
        private const int DROPDOWN_ARROW_WIDTH = 7;

        /// <summary>
        /// The ImageAlign values beyond ContentAlignment's own: no image, and the image tiled.
        /// </summary>
        private static class ImageAlignment
        {
            public const ContentAlignment Hide = 0;
            public const ContentAlignment Tile = (ContentAlignment)0x800;
        }
        #endregion

        #region Fields
        private readonly AnimationSequence animation;
        private readonly Action<AnimationSequence> animationAction;

        /// <summary>
        /// The state of the control.
        /// </summary>
        private ControlStates state = ControlStates.None;
        private Rectangle buttonRect;
        private Rectangle visibleRect;
        private Rectangle focusRectangle = Rectangle.Empty;
        private Rectangle splitRect;
        private Point arrowPosition;
        private Point imagePosition;
        private bool isMouseWithinSplitButton;

        private Image _image;
        private TextureBrush _imageTiledBrush;
        private Size defaultSize = new(100, 29);
        private string _imageRefString = "";
        private ContentAlignment _imageAlign = ContentAlignment.MiddleCenter;
        private Padding _imagePadding = Padding.Empty;
        private SplitSide _splitSide = SplitSide.None;
        private Size _splitSize = Size.Empty;
        private SplitAction _splitAction = SplitAction.ShowContextMenuStrip;
        private bool _themed = true;
        private IContainer components;
        #endregion

        #region Constructor
        public ButtonEx()
        {
            InitializeComponent();
            // Combines AllPaintingInWmPaint, OptimizedDoubleBuffer, ResizeRedraw, UserPaint, Selectable, and SupportsTransparentBackColor.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable | ControlStyles.UserPaint, true);

            // Event Processing
            this.animationAction = (seq) =>
            {
                seq.Sequences[ButtonExSequenceId.Back].CurrentColor = EasingUtility.EaseColor(seq.Sequences[ButtonExSequenceId.Back].StartColor, seq.Sequences[ButtonExSequenceId.Back].EndColor, seq.TargetColorsInterval, Easing.Linear);
                seq.Sequences[ButtonExSequenceId.Border].CurrentColor = EasingUtility.EaseColor(seq.Sequences[ButtonExSequenceId.Border].StartColor, seq.Sequences[ButtonExSequenceId.Border].EndColor, seq.TargetColorsInterval, Easing.Linear);
                seq.Sequences[ButtonExSequenceId.FocusBorder].CurrentColor = EasingUtility.EaseColor(seq.Sequences[ButtonExSequenceId.FocusBorder].StartColor, seq.Sequences[ButtonExSequenceId.FocusBorder].EndColor, seq.TargetColorsInterval, Easing.Linear);
                seq.Sequences[ButtonExSequenceId.Text].CurrentColor = EasingUtility.EaseColor(seq.Sequences[ButtonExSequenceId.Text].StartColor, seq.Sequences[ButtonExSequenceId.Text].EndColor, seq.TargetColorsInterval, Easing.Linear);
                seq.Sequences[ButtonExSequenceId.SplitBack].CurrentColor = EasingUtility.EaseColor(seq.Sequences[ButtonExSequenceId.SplitBack].StartColor, seq.Sequences[ButtonExSequenceId.SplitBack].EndColor, seq.TargetColorsInterval, Easing.Linear);
                seq.Sequences[ButtonExSequenceId.SplitBorder].CurrentColor = EasingUtility.EaseColor(seq.Sequences[ButtonExSequenceId.SplitBorder].StartColor, seq.Sequences[ButtonExSequenceId.SplitBorder].EndColor, seq.TargetColorsInterval, Easing.Linear);
                seq.Sequences[ButtonExSequenceId.Arrow].CurrentColor = EasingUtility.EaseColor(seq.Sequences[ButtonExSequenceId.Arrow].StartColor, seq.Sequences[ButtonExSequenceId.Arrow].EndColor, seq.TargetColorsInterval, Easing.Linear);
            };

            this.animation = ControlSequencer.CreateAnimationSequence(this, this.animationAction);

            Controls.Material.BaseMaterialTheme theme = WindowsFramework.Instance?.Options.MaterialManager.Renderer?.Theme;
            this.animation.AddColorSequence(ButtonExSequenceId.Back, theme?.ButtonNormalBackColor ?? SystemColors.ControlLight, null, theme?.ButtonNormalBackColor ?? SystemColors.ControlLight);
            this.animation.AddColorSequence(ButtonExSequenceId.Border, theme?.ButtonNormalBorderColor ?? SystemColors.ActiveBorder, null, theme?.ButtonNormalBorderColor ?? SystemColors.ActiveBorder);
            this.animation.AddColorSequence(ButtonExSequenceId.FocusBorder, theme?.ButtonNormalBorderColor ?? SystemColors.ControlDarkDark, null, theme?.ButtonNormalBorderColor ?? SystemColors.ControlDarkDark);
            this.animation.AddColorSequence(ButtonExSequenceId.Text, theme?.ButtonNormalTextColor ?? SystemColors.ControlText, null, theme?.ButtonNormalTextColor ?? SystemColors.ControlText);
            this.animation.AddColorSequence(ButtonExSequenceId.SplitBack, theme?.ButtonHoverBackColor ?? SystemColors.ControlLightLight, null, theme?.ButtonHoverBackColor ?? SystemColors.ControlLightLight);
            this.animation.AddColorSequence(ButtonExSequenceId.SplitBorder, theme?.ButtonPressBorderColor ?? SystemColors.ActiveBorder, null, theme?.ButtonPressBorderColor ?? SystemColors.ActiveBorder);
            this.animation.AddColorSequence(ButtonExSequenceId.Arrow, theme?.ButtonNormalTextColor ?? SystemColors.ControlText, null, theme?.ButtonNormalTextColor ?? SystemColors.ControlText);

            if (WindowsFramework.IsMaterialThemeAvailable)
            {
                // Event Processing
                WindowsFramework.Instance.Options.MaterialManager.RendererChanged += MaterialManager_RendererChanged;

                // Force the Material theme renderer changed event to fire once to update the control layout
                MaterialManager_RendererChanged(null, new(WindowsFramework.Instance.Options.MaterialManager.Renderer, null));
            }

            // Update layout
            RecalculateLayout();
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised when the SplitButtonClicked event is raised.
        /// </summary>
        public event EventHandler<EventArgs> SplitButtonClicked;
        /// <summary>
        /// Raises the SplitButtonClicked event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected virtual void OnSplitButtonClicked(EventArgs e)
        {
            SplitButtonClicked?.Invoke(this, e);
        }

        /// <summary>
        /// Raised when the ImageChanged event is raised.
        /// </summary>
        public event EventHandler ImageChanged;
        /// <summary>
        /// Raises the ImageChanged event.
        /// </summary>
        protected virtual void OnImageChanged()
        {
            ImageChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the Image that is displayed on a ButtonEx control.
        /// </summary>
        /// <returns>An <see cref="Image"/> to display on the control. The default is a value of null.</returns>
        [Browsable(true)]
        [DefaultValue(null)]
        [Category("Appearance")]
        [Description("The image to display on the control.")]
        public new Image Image
        {
            get => _image;
            set
            {
                if (_image == value)
                    return;
                _image = value;
                base.Image = value;
                GenerateTiledImageBrush();
                this.RecalculateLayout(true);
                OnImageChanged();
            }
        }
        /// <summary>
        /// Resets the Image property to its default value (null).
        /// </summary>
        private void ResetImage()
        {
            Image = null;
        }
        /// <summary>
        /// Determines whether the Image should be serialized, which is the case when no ImageRef string has been set.
        /// </summary>
        /// <returns>True if the ImageRef string is empty, otherwise false.</returns>
        private bool ShouldSerializeImage()
        {
            return string.IsNullOrEmpty(this._imageRefString);
        }
        /// <summary>
        /// Gets or sets the ImageRef for the ButtonEx control that represents the property <see cref="ImageRef"/>, to be used in the visual designer.
        /// </summary>
        [Category("Appearance")]
        [DisplayName("ImageRef")]
        [Description("The ImageRef for an internal Iconography CompositeImage to be used within the control.")]
        [DefaultValue("")]
#pragma warning disable CA1721 // Property names should not match get methods [NOTE: Have added EditorBrowsable(EditorBrowsableState.Never) so should not be seen in the designer.]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [RefreshProperties(RefreshProperties.All)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Editor(typeof(ImageRefUITypeEditor), typeof(UITypeEditor))]
        public string ImageRefString
        {
            get => _imageRefString;
            set
            {
                if (_imageRefString == value) return;
                _imageRefString = value;

                Image = IconographyCache.GetCompositedImage(_imageRefString);
                base.Image = Image;
                this.RecalculateLayout(true);

                OnImageRefChanged();
            }
        }
#pragma warning restore CA1721 // Property names should not match get methods

        /// <summary>
        /// Raised when the ImageRef for the control has changed.
        /// </summary>
        [Description("Raised when the ImageRef property changes.")]
        [Category("Appearance")]
        public event EventHandler ImageRefChanged;
        /// <summary>
        /// Raises the ImageRefChanged event.
        /// </summary>
        protected virtual void OnImageRefChanged()
        {
            ImageRefChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Edited internally by the visual designer, do not edit manually.
        /// </summary>
        /// <returns>False, always.</returns>
        private bool ShouldSerializeImageRef
        {
            get => false;
        }
        /// <summary>
        /// Encapsulates the Internal <see cref="ImageRef"/> into a struct to create an "Object" which can store the image configuration.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        public ImageRef ImageRef
        {
            get => (ImageRef)_imageRefString;
            set => ImageRefString = value._Reference;
        }

        /// <summary>
        /// Raised when the ImageAlign property changes.
        /// </summary>
        public event EventHandler ImageAlignChanged;
        /// <summary>
        /// Raises the ImageAlignChanged event.
        /// </summary>
        protected virtual void OnImageAlignChanged()
        {
            ImageAlignChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the alignment of the Image on the button.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Sets the alignment of the Image on the control. Default: MiddleCenter")]
        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public ContentAlignment ImageAlign
        {
            get => _imageAlign;
            set
            {
                if (_imageAlign != value)
                {
                    _imageAlign = value;
                }
                OnImageAlignChanged();
                GenerateTiledImageBrush();
                this.RecalculateLayout(true);
            }
        }

        /// <summary>
        /// Raises the ImagePaddingChanged event.
        /// </summary>
        protected virtual void OnImagePaddingChanged()
        {
            ImagePaddingChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Raised when the ImagePadding property changes.
        /// </summary>
        public event EventHandler ImagePaddingChanged;

        /// <summary>
        /// Gets or sets padding to the image if any image is set on the control.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Padding), "0,0,0,0")]
        [Category("Appearance")]
        [Description("The padding for the Image and ImageRef within the control. Default: Padding.Empty")]
        public Padding ImagePadding
        {
            get => _imagePadding;
            set
            {
                _imagePadding = value;
                OnImagePaddingChanged();
                this.RecalculateLayout(true);
            }
        }

        /// <summary>
        /// Raised when the SplitSide property changes.
        /// </summary>
        public event EventHandler SplitSideChanged;
        /// <summary>
        /// Raises the SplitSideChanged event.
        /// </summary>
        protected virtual void OnSplitSideChanged()
        {
            SplitSideChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Whether the button should show a drop-down split.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(SplitSide), "None")]
        [Description("Determines whether the button should show a drop-down split. Default: None")]
        public SplitSide SplitSide
        {
            get => _splitSide;
            set
            {
                if (_splitSide != value)
                {
                    _splitSide = value;
                    OnSplitSideChanged();
                    // Update layout
                    this.RecalculateLayout(true);
                }
            }
        }

        /// <summary>
        /// Raised when the SplitSize property changes.
        /// </summary>
        public event EventHandler SplitSizeChanged;
        /// <summary>
        /// Raises the SplitSizeChanged event.
        /// </summary>
        protected virtual void OnSplitSizeChanged()
        {
            SplitSizeChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// The size of the split button, should the side setting of the button be set to <see cref="SplitSide.BottomRight"/>.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Size), "0,0")]
        [Category("Behavior")]
        [Description("The size of the split button if SplitSide is BottomRight.")]
        public Size SplitSize
        {
            get => _splitSize;
            set
            {
                if (_splitSize == value)
                    return;
                _splitSize = value;
                OnSplitSizeChanged();
                this.RecalculateLayout(true);
            }
        }

        /// <summary>
        /// Raised when the SplitAction property changes.
        /// </summary>
        public event EventHandler SplitActionChanged;
        /// <summary>
        /// Raises the SplitActionChanged event.
        /// </summary>
        protected virtual void OnSplitActionChanged()
        {
            SplitActionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the action to perform when the user activates the split button component of a ButtonEx control.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(typeof(SplitAction), "ShowContextMenuStrip")]
        [Description("The action to perform when the user activates the ButtonEx's split button. Default: ShowContextMenuStrip")]
        public SplitAction SplitAction
        {
            get => _splitAction;
            set
            {
                if (_splitAction != value)
                {
                    _splitAction = value;
                    OnSplitActionChanged();
                }
            }
        }

        /// <summary>
        /// Raised when the Themed property changes.
        /// </summary>
        public event EventHandler ThemedChanged;
        /// <summary>
        /// Raises the ThemedChanged event.
        /// </summary>
        protected virtual void OnThemedChanged()
        {
            ThemedChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sets whether the ButtonEx should use the current Velberex theme, or use the current system's theme instead.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Category("Appearance")]
        [Description("Whether the control uses the currently-active Velberex theme; if False, the system's theme will be used instead. Default: True")]
        public bool Themed
        {
            get => _themed;
            set
            {
                _themed = value;

                OnThemedChanged();

                if (_themed && (WindowsFramework.Instance != null) && WindowsFramework.Instance.Options.IsMaterialThemeActive)
                {
                    MaterialManager_RendererChanged(null, new(WindowsFramework.Instance.Options.MaterialManager.Renderer, null));
                }
                else
                {
                    MaterialManager_RendererChanged(null, null);
                }

                Invalidate();
            }
        }
        #endregion

        #region Properties
        protected override Size DefaultSize
        {
            get => defaultSize;
        }
        #endregion

        #region Methods
        protected override void OnEnabledChanged(EventArgs e)
        {
            if (animation == null || !WindowsFramework.IsMaterialThemeAvailable)
            {
                base.OnEnabledChanged(e);
                return;
            }

            Controls.Material.BaseMaterialTheme theme = WindowsFramework.Instance.Options.MaterialManager.Renderer?.Theme;

            if (this.Enabled)
            {
                if (state.HasFlag(ControlStates.Pressed))
                {
                    this.animation.UpdateColorSequence(ButtonExSequenceId.Back, theme.ButtonPressBackColor, restartAnimations: true);
                }
                else if (state.HasFlag(ControlStates.CursorWithinControl))
                {
                    this.animation.UpdateColorSequence(ButtonExSequenceId.Back, theme.ButtonHoverBackColor, restartAnimations: true);
                }
                else
                {
                    this.animation.UpdateColorSequence(ButtonExSequenceId.Back, theme.ButtonNormalBackColor, restartAnimations: true);
                }
            }

            base.OnEnabledChanged(e);
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            state |= ControlStates.CursorWithinControl;

            if (this._splitSide != SplitSide.None)
            {
                this.isMouseWithinSplitButton = this.splitRect.Contains(this.PointToClient(Control.MousePosition));
            }

            Controls.Material.BaseMaterialTheme theme = WindowsFramework.Instance?.Options.MaterialManager.Renderer?.Theme;
            bool useTheme = this._themed && (theme != null);

            this.animation.UpdateColorSequence(ButtonExSequenceId.Back, useTheme ? theme.ButtonHoverBackColor : SystemColors.Info, restartAnimations: true);
            this.animation.UpdateColorSequence(ButtonExSequenceId.Border, useTheme ? theme.ButtonHoverBorderColor : SystemColors.ActiveBorder, restartAnimations: true);
            this.animation.UpdateColorSequence(ButtonExSequenceId.Text, useTheme ? theme.ButtonHoverTextColor : SystemColors.ControlText, restartAnimations: true);

            base.OnMouseEnter(e);
        }
        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);
            if (this._splitSide == SplitSide.None)
            {
                return;
            }

            bool isCursorWithinSplit = this.splitRect.Contains(mevent.Location);

            if (!this.isMouseWithinSplitButton && isCursorWithinSplit)
            {
                var theme = WindowsFramework.Instance?.Options.MaterialManager.Renderer?.Theme;

                bool useTheme = this._themed && (theme != null);

                this.animation.UpdateColorSequence(ButtonExSequenceId.SplitBack, useTheme ? theme.ButtonHoverBackColor : SystemColors.MenuHighlight);
                this.animation.UpdateColorSequence(ButtonExSequenceId.SplitBorder, useTheme ? theme.ButtonNormalBorderColor : SystemColors.ActiveBorder);

                this.isMouseWithinSplitButton = true;

                this.Invalidate();
            }
            else if (this.isMouseWithinSplitButton && !isCursorWithinSplit)
            {
                var theme = WindowsFramework.Instance?.Options.MaterialManager.Renderer?.Theme;

                bool useTheme = this._themed && (theme != null);

                this.animation.UpdateColorSequence(ButtonExSequenceId.SplitBack, useTheme ? theme.ButtonNormalBackColor : SystemColors.ControlLight);
                this.animation.UpdateColorSequence(ButtonExSequenceId.SplitBorder, useTheme ? theme.ButtonNormalBorderColor : SystemColors.ActiveBorder);

                this.isMouseWithinSplitButton = false;

                this.Invalidate();
            }
            else
            {
                var theme = WindowsFramework.Instance?.Options.MaterialManager.Renderer?.Theme;

                bool useTheme = this._themed && (theme != null);

                this.animation.UpdateColorSequence(ButtonExSequenceId.Back, useTheme ? theme.ButtonHoverBackColor : SystemColors.MenuHighlight);
                this.animation.UpdateColorSequence(ButtonExSequenceId.Border, useTheme ? theme.ButtonNormalBorderColor : SystemColors.ActiveBorder);

                this.Invalidate();
            }
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            // Combine and negate CursorWithinControl flag to remove it from the state variable
            state &= ~ControlStates.CursorWithinControl;
            if (this.isMouseWithinSplitButton)
            {
                this.isMouseWithinSplitButton = false;
            }

            Controls.Material.BaseMaterialTheme theme = WindowsFramework.Instance?.Options.MaterialManager.Renderer?.Theme;
            bool useTheme = this._themed && (theme != null);

            this.animation.UpdateColorSequence(ButtonExSequenceId.Back, useTheme ? theme.ButtonNormalBackColor : SystemColors.ControlLight, restartAnimations: true);
            this.animation.UpdateColorSequence(ButtonExSequenceId.Border, useTheme ? theme.ButtonNormalBorderColor : SystemColors.ActiveBorder, restartAnimations: true);
            this.animation.UpdateColorSequence(ButtonExSequenceId.Text, useTheme ? theme.ButtonNormalTextColor : SystemColors.ControlText, restartAnimations: true);

            base.OnMouseLeave(e);
        }
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            state |= ControlStates.Pressed;

            if (mevent.Button == MouseButtons.Left)
            {
                Controls.Material.BaseMaterialTheme theme = WindowsFramework.Instance?.Options.MaterialManager.Renderer?.Theme;
                bool useTheme = this._themed && (theme != null);

                this.animation.UpdateColorSequence(ButtonExSequenceId.Back, useTheme ? theme.ButtonPressBackColor : SystemColors.ControlDarkDark, restartAnimations: true);
                this.animation.UpdateColorSequence(ButtonExSequenceId.Border, useTheme ? theme.ButtonPressBorderColor : SystemColors.ActiveBorder, restartAnimations: true);
                this.animation.UpdateColorSequence(ButtonExSequenceId.Text, useTheme ? theme.ButtonPressTextColor : SystemColors.ControlText, restartAnimations: true);
            }

            base.OnMouseDown(mevent);
        }
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left)
            {
                // Combine and negate Pressed flag to remove it from the state variable
                state &= ~ControlStates.Pressed;

                Controls.Material.BaseMaterialTheme theme = WindowsFramework.Instance?.Options.MaterialManager.Renderer?.Theme;
                bool useTheme = this._themed && (theme != null);

                this.animation.UpdateColorSequence(ButtonExSequenceId.Back, useTheme ? theme.ButtonHoverBackColor : SystemColors.ControlDark, restartAnimations: true);
                this.animation.UpdateColorSequence(ButtonExSequenceId.Border, useTheme ? theme.ButtonHoverBorderColor : SystemColors.ActiveBorder, restartAnimations: true);
                this.animation.UpdateColorSequence(ButtonExSequenceId.Text, useTheme ? theme.ButtonHoverTextColor : SystemColors.ControlText, restartAnimations: true);
            }

            if (this.isMouseWithinSplitButton)
            {
                this.PerformSplitAction();
                return;
            }
            base.OnMouseUp(mevent);
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            this.RecalculateLayout();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            //  Paint the background
            e.Graphics.Clear(this.animation.Sequences[ButtonExSequenceId.Back].CurrentColor);

            // Paint the splitter section, if it's applicable
            if (isMouseWithinSplitButton)
            {
                // Draw backdrop over split
                SolidBrush backBrush = this.animation.Sequences[ButtonExSequenceId.SplitBack].CurrentColor.ToBrush();
                e.Graphics.FillRectangle(backBrush, this.splitRect);
            }

            // Draw split border
            switch (_splitSide)
            {
                case SplitSide.None:
                    break;
                case SplitSide.Right:
                    e.Graphics.DrawLine(this.animation.Sequences[ButtonExSequenceId.SplitBorder].CurrentColor.ToPen(), buttonRect.Right, 1, buttonRect.Right, this.Height - 2);
                    // Draw arrow to represent that this button has a drop down
                    e.Graphics.DrawDownArrow(this.animation.Sequences[ButtonExSequenceId.Arrow].CurrentColor.ToBrush(), this.arrowPosition, DROPDOWN_ARROW_WIDTH);
                    break;
                case SplitSide.Left:
                    e.Graphics.DrawLine(this.animation.Sequences[ButtonExSequenceId.SplitBorder].CurrentColor.ToPen(), SPLIT_WIDTH, 1, SPLIT_WIDTH, this.Height - 2);
                    // Draw arrow to represent that this button has a drop down
                    e.Graphics.DrawDownArrow(this.animation.Sequences[ButtonExSequenceId.Arrow].CurrentColor.ToBrush(), this.arrowPosition, DROPDOWN_ARROW_WIDTH);
                    break;
                case SplitSide.BottomRight:
                    e.Graphics.DrawRectangle(this.animation.Sequences[ButtonExSequenceId.SplitBorder].CurrentColor.ToPen(), this.splitRect);
                    // Draw arrow to represent that this button has a drop down
                    e.Graphics.DrawDownArrow(this.animation.Sequences[ButtonExSequenceId.Arrow].CurrentColor.ToBrush(), this.arrowPosition, DROPDOWN_ARROW_WIDTH);
                    break;
                case SplitSide.All:
                    // Draw arrow to represent that this button has a drop down
                    e.Graphics.DrawDownArrow(this.animation.Sequences[ButtonExSequenceId.Arrow].CurrentColor.ToBrush(), this.arrowPosition, DROPDOWN_ARROW_WIDTH);
                    break;
            }

            // Draw image, if set and enabled
            if (this._image != null && _imageAlign != ImageAlignment.Hide)
            {
                // If the Image property is safe to draw
                if (this._imageAlign != ImageAlignment.Tile)
                {
                    e.Graphics.DrawImage(this._image, this.imagePosition.X, this.imagePosition.Y, this._image.Width, this._image.Height);
                }
                else
                {
                    e.Graphics.FillRectangle(_imageTiledBrush, this.visibleRect);
                }
            }

            // Draw overall border
            ControlPaint.DrawBorder(e.Graphics, this.visibleRect, this.animation.Sequences[ButtonExSequenceId.Border].CurrentColor, ButtonBorderStyle.Solid);

            // Paint the 'ButtonEx' text
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, this.buttonRect, this.animation.Sequences[ButtonExSequenceId.Text].CurrentColor, TextAlign.ToTextFormatFlags());

            // Paint the focus rectangle (if applicable)
            if (this.ContainsFocus && this.ShowKeyboardCues)
            {
                ControlPaint.DrawFocusRectangle(e.Graphics, this.focusRectangle, this.animation.Sequences[ButtonExSequenceId.FocusBorder].CurrentColor.Contrast(), this.animation.Sequences[ButtonExSequenceId.Back].CurrentColor);
            }
        }

        #region Event Handlers
        /// <summary>
        /// Detects when the active Material Theme changes, so it then changes the action buttons to the new theme.
        /// </summary>
        /// <param name="e">The event data.</param>
        private void MaterialManager_RendererChanged(object sender, Controls.Material.RendererChangedEventArgs e)
        {
            bool useTheme = this._themed && e != null && e.IsThemeAvailable;

            this.animation.UpdateColorSequence(ButtonExSequenceId.Back, useTheme ? e.NewRenderer.Theme.ButtonNormalBackColor : SystemColors.ControlLight, restartAnimations: true);
            this.animation.UpdateColorSequence(ButtonExSequenceId.Border, useTheme ? e.NewRenderer.Theme.ButtonNormalBorderColor : SystemColors.ActiveBorder, restartAnimations: true);
            this.animation.UpdateColorSequence(ButtonExSequenceId.FocusBorder, useTheme ? e.NewRenderer.Theme.ButtonNormalBorderColor : SystemColors.ActiveBorder, restartAnimations: true);
            this.animation.UpdateColorSequence(ButtonExSequenceId.Text, useTheme ? e.NewRenderer.Theme.ButtonNormalTextColor : SystemColors.ControlText, restartAnimations: true);
            this.animation.UpdateColorSequence(ButtonExSequenceId.SplitBack, useTheme ? e.NewRenderer.Theme.ButtonNormalBackColor : SystemColors.ControlLight, restartAnimations: true);
            this.animation.UpdateColorSequence(ButtonExSequenceId.SplitBorder, useTheme ? e.NewRenderer.Theme.ButtonPressBorderColor : SystemColors.ActiveBorder, restartAnimations: true);
            this.animation.UpdateColorSequence(ButtonExSequenceId.Arrow, useTheme ? e.NewRenderer.Theme.ButtonNormalTextColor : SystemColors.ControlText, restartAnimations: true);

            this.animation.AnimateColorSequences();
        }
        #endregion

        /// <summary>
        /// Regenerates the tiled background image for the button per the current ImageAlign setting.
        /// </summary>
        private void GenerateTiledImageBrush()
        {
            this._imageTiledBrush = this._imageAlign != ImageAlignment.Tile || this._image == null ? null : new(this._image);
        }
        /// <summary>
        /// Recalculates the layout of the ButtonEx control.
        /// </summary>
        /// <param name="invalidate">Whether to also run Invalidate to force a redraw of the control.</param>
        public void RecalculateLayout(bool invalidate = false)
        {
            this.visibleRect = new(0, 0, this.Width, this.Height);
            this.focusRectangle = new(this.visibleRect.Left + 4, this.visibleRect.Top + 4, this.visibleRect.Width - 8, this.visibleRect.Height - 8);

            switch (_splitSide)
            {
                case SplitSide.None:
                    this.buttonRect = new(this.DisplayRectangle.Left, this.DisplayRectangle.Top, this.DisplayRectangle.Width - 1, this.DisplayRectangle.Height - 1);
                    this.splitRect = Rectangle.Empty;
                    this.arrowPosition = Point.Empty;
                    break;
                case SplitSide.Right:
                    this.buttonRect = new(0, 0, visibleRect.Width - SPLIT_WIDTH, this.visibleRect.Height - 1);
                    this.splitRect = new(this.buttonRect.Width, 0, SPLIT_WIDTH, this.buttonRect.Height);
                    this.arrowPosition = new(this.splitRect.Left + (this.splitRect.Width / 2) - (DROPDOWN_ARROW_WIDTH / 2) - 1, (this.splitRect.Height / 2) - 1);
                    break;
                case SplitSide.Left:
                    this.buttonRect = new(SPLIT_WIDTH, 0, this.Width - SPLIT_WIDTH - 1, this.Height - 1);
                    this.splitRect = new(0, 0, SPLIT_WIDTH, this.buttonRect.Height);
                    this.arrowPosition = new((this.splitRect.Width / 2) - (DROPDOWN_ARROW_WIDTH / 2), (this.splitRect.Height / 2) - 1);
                    break;
                case SplitSide.BottomRight:
                    if (this.SplitSize.IsEmpty)
                        this._splitSize = new(16, 16);
                    this.buttonRect = new(0, 0, this.Width - 1, this.Height - 1);
                    this.splitRect = new(this.Width - this._splitSize.Width - 1, this.Height - this._splitSize.Height - 1, this._splitSize.Width, this._splitSize.Height);
                    this.arrowPosition = new(this.splitRect.Right - (DROPDOWN_ARROW_WIDTH * 2) + (DROPDOWN_ARROW_WIDTH / 2), this.splitRect.Top + (this.splitRect.Height / 2) - 1);
                    break;
                case SplitSide.All:
                    this.buttonRect = Rectangle.Empty;
                    this.splitRect = new(this.DisplayRectangle.Left, this.DisplayRectangle.Top, this.DisplayRectangle.Width - 1, this.DisplayRectangle.Height - 1);
                    this.arrowPosition = new(splitRect.Right - (DROPDOWN_ARROW_WIDTH * 2) + 2, (this.splitRect.Height / 2) - 1);
                    break;
            }

            if (this._image != null)
            {
                int imageX = 0;
                int imageY = 0;
                int widthCenter = (buttonRect.IsEmpty ? this.splitRect.Width / 2 : this.buttonRect.Width / 2);
                int heightCenter = (buttonRect.IsEmpty ? this.splitRect.Height / 2 : this.buttonRect.Height / 2);
                int imageWidthCenter = this._image.Width / 2;
                int imageHeightCenter = this._image.Height / 2;

                switch (this.ImageAlign)
                {
                    case ContentAlignment.TopCenter:
                        imageX = widthCenter - imageWidthCenter;
                        break;
                    case ContentAlignment.TopRight:
                        imageX = this.buttonRect.Width - this._image.Width;
                        break;
                    case ContentAlignment.MiddleLeft:
                        imageY = heightCenter - imageHeightCenter;
                        break;
                    case ContentAlignment.MiddleCenter:
                        imageX = widthCenter - imageWidthCenter;
                        imageY = heightCenter - imageHeightCenter;
                        break;
                    case ContentAlignment.MiddleRight:
                        imageX = this.buttonRect.Width - this._image.Width;
                        imageY = heightCenter - imageHeightCenter;
                        break;
                    case ContentAlignment.BottomLeft:
                        imageY = Height - this._image.Height;
                        break;
                    case ContentAlignment.BottomCenter:
                        imageX = widthCenter - imageWidthCenter;
                        imageY = Height - this._image.Height;
                        break;
                    case ContentAlignment.BottomRight:
                        imageX = this.buttonRect.Width - this._image.Width;
                        imageY = this.buttonRect.Height - this._image.Height;
                        break;
                }
                imageX++;
                imageX += this._imagePadding.Left;
                imageX -= this._imagePadding.Right;
                imageY += this._imagePadding.Top;
                imageY -= this._imagePadding.Bottom;

                this.imagePosition = new(imageX, imageY);
            }

            if (invalidate)
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// Retrieves whether the current cursor position is within the split button (if it exists).
        /// </summary>
        /// <param name="location">The location in which to check whether the split button contains it. Default: Cursor.Position</param>
        /// <returns>True if the split side wasn't 'None' and the position provided wasn't null and the split button contained the location.</returns>
        public bool IsWithinSplit(Point? location = null)
        {
            if (this.SplitSide == SplitSide.None)
                return false;

            if (!location.HasValue)
                return isMouseWithinSplitButton;

            return this.splitRect.Contains(location.Value);
        }
        /// <summary>
        /// Performs the split button's functionality based on the given action, or the control's <see cref="SplitAction"/> if none is given.
        /// </summary>
        public virtual void PerformSplitAction(SplitAction action = SplitAction.None)
        {
            if (action == SplitAction.None)
                action = this._splitAction;
            switch (action)
            {
                case SplitAction.ShowContextMenuStrip:
                    if (this.ContextMenuStrip != null)
                    {
                        if (this.Width > this.ContextMenuStrip.Width)
                            this.ShowContextMenuStrip(position: StripPosition.BottomRightAligned);
                        else
                            this.ShowContextMenuStrip(position: StripPosition.BottomLeftAligned);
                    }
                    break;
                case SplitAction.RaiseSplitButtonClickEvent:
                    this.OnSplitButtonClicked(EventArgs.Empty);
                    break;
            }

        }
        /// <summary>
        /// Shows the context menu strip associated to the split button.
        /// <para></para>During runtime, you can programmatically show the context menu strip by invoking the <see cref="ShowContextMenuStrip(ContextMenuStrip, StripPosition)"/> method.
        /// </summary>
        /// <param name="strip">The context menu strip to show. Leave null to attempt using the default one.</param>
        /// <param name="position">The position at which to display the context menu strip.</param>
        /// <exception cref="ArgumentNullException">If the <paramref name="strip"/> wasn't available and there wasn't a <see cref="Control.ContextMenuStrip"/> available on the button to use instead.</exception>
        public void ShowContextMenuStrip(ContextMenuStrip strip = null, StripPosition position = StripPosition.BottomLeftAligned)
        {
            // If the ContextMenuStrip wasn't available, and the default one is, then use the default one
            if (!strip.IsAvailable())
                strip = this.ContextMenuStrip;

            // If the strip still wasn't available, throw an exception
            if (!strip.IsAvailable())
                throw new ArgumentNullException(nameof(strip), "The strip isn't available and there wasn't a ContextMenuStrip available on the button to use instead.");

            switch (position)
            {
                // Bottom-left/bottom-right aligned
                case StripPosition.BottomLeftAligned:
                    strip.Show(this, 0, this.Height + 1);
                    break;
                case StripPosition.BottomRightAligned:
                    // Bugfix: Forces the .Width property to be set so its value isn't .Empty (and 0) if this is a first invocation, which can crash the app if the .Left value is too far right
                    strip.Width++;
                    strip.Width--;
                    strip.Show(this, this.SplitSide != SplitSide.Left ? this.Width - strip.Width : 0, this.Height + 1);
                    break;
            }
        }

        #region Dispose Support
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (WindowsFramework.IsMaterialThemeAvailable)
            {
                WindowsFramework.Instance.Options.MaterialManager.RendererChanged -= MaterialManager_RendererChanged;
            }

            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region Private Methods
        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
    }
}
