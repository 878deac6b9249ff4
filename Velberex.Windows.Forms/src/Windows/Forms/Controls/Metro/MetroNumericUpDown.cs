/*
 * Implements a themed numeric spin box made of a borderless TextBoxEx for typing, two painted
 * up/down thumbs and a presets context menu. The value lives in currentValue and is range-checked
 * against Minimum and Maximum. Each Value change outside initialisation is written back to the box
 * through UpdateEditText and GetNumberText. Typed text is flagged as UserEdit by the box's
 * TextChanged handler and parsed back by ParseEditText only on Enter, on lost focus or on a read
 * of Value. Left clicks on the thumbs, the wheel and arrow keys all funnel into
 * PerformUpButtonClick and PerformDownButtonClick, where a held arrow key walks the acceleration
 * table.
 */
using Velberex.Windows.Forms.Metro;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms.Design;

namespace Velberex.Windows.Forms.Controls.Metro;

    /// <summary>
    /// The class implements ISupportInitialize, so a designer can set Minimum, Maximum and Value in
    /// any order between BeginInit and EndInit without the Value setter's range check throwing.
    /// </summary>
    [ComVisible(false), DefaultBindingProperty("Value"), DefaultEvent("ValueChanged"), DefaultProperty("Value")]
    public class MetroNumericUpDown : UserControl, ISupportInitialize
    {
        //Private Constants
        private const int INVALID_VALUE = -1;

        //Private Fields
        private Rectangle displayRectangle;
        /// <summary>
        /// Hit-test and paint areas of the two thumbs, recomputed in OnResize; OnMouseMove and
        /// OnMouseDown test the cursor against them and OnPaint draws the arrows at their top-left
        /// corners.
        /// </summary>
        private Rectangle upThumbRectangle;
        private Rectangle downThumbRectangle;
        private int thumbX;
        /// <summary>
        /// Flag sets for each thumb; Pressed blocks hover brush swaps in OnMouseMove until
        /// OnMouseUp clears it.
        /// </summary>
        private ThumbState upState;
        private ThumbState downState;
        /// <summary>
        /// Pen and brush pool built by UpdateBrushes from the current theme, one per visual state;
        /// the rest of the code only selects among these.
        /// </summary>
        private Pen normalBorderPen;
        private Pen hotBorderPen;
        private Pen deactivatedBorderPen;
        private Pen deactivatedHotBorderPen;
        /// <summary>
        /// Active border pen drawn by OnPaint and reassigned by UpdateColors.
        /// </summary>
        private Pen borderPen;
        private Brush normalGlyphBrush;
        private Brush hotGlyphBrush;
        private Brush deactivatedGlyphBrush;
        private Brush deactivatedHotGlyphBrush;
        private Brush normalThumbBrush;
        private Brush hotThumbBrush;
        private Brush pressedThumbBrush;
        private Brush deactivatedThumbBrush;
        private Brush deactivatedHotThumbBrush;
        /// <summary>
        /// Active fill and glyph brushes per thumb; hover, press and UpdateColors point them at
        /// pooled brushes, then Invalidate makes OnPaint use them.
        /// </summary>
        private Brush upBackBrush;
        private Brush upGlyphBrush;
        private Brush downBackBrush;
        private Brush downGlyphBrush;
        /// <summary>
        /// Backing store of Value; the step methods read it directly, which skips the getter's
        /// validation of pending typed text.
        /// </summary>
        private decimal currentValue;
        /// <summary>
        /// Set by the Value setter so the next UpdateEditText rewrites the box even when its
        /// current text would be left alone; cleared once the text is written.
        /// </summary>
        private bool currentValueChanged;
        /// <summary>
        /// True between BeginInit and EndInit; disables the Value range check and text formatting.
        /// </summary>
        private bool initialising;
        /// <summary>
        /// Tick count when the current acceleration step began, or -1 when not spinning; Spinning
        /// compares it against -1.
        /// </summary>
        private long buttonPressedStartTime;
        /// <summary>
        /// Marks a programmatic write to the box so txtValue_TextChanged does not count it as
        /// typing.
        /// </summary>
        private bool ChangingText;
        private decimal _Value;
        private decimal _Minimum;
        private decimal _Maximum = 100;
        private decimal _Increment = Decimal.One;
        private bool _Hexadecimal;
        private NumericUpDownAccelerationCollection _Accelerations = new();
        /// <summary>
        /// Index into Accelerations of the step in effect, or INVALID_VALUE when the stored
        /// Increment applies.
        /// </summary>
        private int accelerationsCurrentIndex = INVALID_VALUE;
        private HorizontalAlignment _TextAlign = HorizontalAlignment.Left;
        private bool _ThousandsSeparator;
        private int _DecimalPlaces;
        private bool _InterceptArrowKeys = true;
        private bool _ReadOnly;
        /// <summary>
        /// Prevents subscribing to the form's Activated and Deactivate events more than once when
        /// the parent changes repeatedly.
        /// </summary>
        private bool gotParentMetroForm;
        /// <summary>
        /// Whether the cursor was inside each thumb at the last mouse move; lets OnMouseMove swap
        /// brushes only when the cursor crosses a thumb's edge.
        /// </summary>
        private bool isWithinUpThumb;
        private bool isWithinDownThumb;
        /// <summary>
        /// Wheel delta not yet turned into steps, carried between wheel events so wheels that
        /// report less than a notch at a time still add up.
        /// </summary>
        private int wheelDelta;
        private IContainer components;
        private TextBoxEx txtValue;
        private ToolTipEx toolTipEx;
        private ContextMenuStrip ctxPresets;

        //Public Constructors
        public MetroNumericUpDown()
        {
            // Creates txtValue, toolTipEx and ctxPresets, which every later line here uses.
            this.InitializeComponent();

            // UserPaint with AllPaintingInWmPaint lets OnPaint draw the whole surface itself;
            // ResizeRedraw repaints the border and thumbs after every size change.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserPaint, true);

            // These assignments are replaced when UpdateBrushes, at the end, calls UpdateColors,
            // which points all five active pens and brushes at the theme's pool.
            this.borderPen = this.normalBorderPen;
            this.upBackBrush = this.normalThumbBrush;
            this.upGlyphBrush = this.normalGlyphBrush;
            this.downBackBrush = this.normalThumbBrush;
            this.downGlyphBrush = this.normalGlyphBrush;

            // ThemeChanged is static, so this handler keeps the control reachable until Dispose
            // removes it.
            MetroDesignManager.ThemeChanged += new EventHandler<ThemeChangedEventArgs>(this.MetroDesignManager_ThemeChanged);

            // Holding an arrow key switches the step to 100 after 2 seconds, to 1000 after 5 more
            // and to 5000 after 8 more, as traced in SetNextAcceleration.
            this._Accelerations = new NumericUpDownAccelerationCollection
            {
                new NumericUpDownAcceleration(2, 100),
                new NumericUpDownAcceleration(5, 1000),
                new NumericUpDownAcceleration(8, 5000)
            };

            // The box is written before its TextChanged handler is attached, so this initial "0"
            // is not taken as a user edit.
            this.Text = this.txtValue.Text = "0";
            // Starts ReadOnly in step with whatever the box was created with.
            this._ReadOnly = this.txtValue.ReadOnly;
            this.txtValue.LostFocus += this.txtValue_LostFocus;
            this.txtValue.TextChanged += this.txtValue_TextChanged;
            this.txtValue.InterceptArrowKeys = true;
            // Arrow keys pressed inside the box reach the step methods through this event.
            this.txtValue.ArrowKeyDown += new EventHandler<ArrowKeyDownEventArgs>(this.txtValue_ArrowKeyDown);
            // Sets buttonPressedStartTime to -1; left at its default of 0, Spinning would report
            // true from the start.
            this.StopAcceleration();
            this.UpdateBrushes();
        }

        /// <summary>
        /// True after text is typed into the box and not yet parsed; ParseEditText clears it
        /// whether or not the text parsed.
        /// </summary>
        private bool UserEdit { get; set; } = false;

    /// <summary>
    /// Set and cleared by OnParentChanged according to whether the containing form is a MetroForm.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MetroForm? MetroForm { get; internal set; }

    /// <summary>
    /// False when the control is not on a MetroForm; every state-dependent brush choice below
    /// branches on it.
    /// </summary>
    [Category("Appearance"), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseDeactivatedStyle => MetroForm?.UseDeactivatedStyle ?? false;

    //Public Events
    public event EventHandler? ValueChanged;

        //Protected Methods
        protected virtual void OnValueChanged()
        {
            // The Value setter calls this only after storing a different value.
            this.ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        //Public Properties
        [DefaultValue(0)]
        [Browsable(true)]
        [Category("Behavior")]
        [Description("The value for the control.")]
        public decimal Value
        {
            get
            {
                // Reading Value first commits any pending typed text, so the getter itself can
                // change the value and raise ValueChanged.
                if (this.UserEdit == true)
                {
                    this.ValidateEditText();
                }
                return this.currentValue;
            }
            set
            {
                // An equal value returns before the range check, the text update and ValueChanged.
                if (value == this.currentValue)
                {
                    return;
                }
                // While initialising, out-of-range values are stored as they are and EndInit
                // clamps them later; Value 150 set before Maximum 200 is accepted instead of
                // throwing against the default Maximum of 100.
                if (!this.initialising)
                {
                    if (value < this._Minimum || value > this._Maximum)
                    {
                        throw new ArgumentOutOfRangeException(nameof(value), $"Value is out of range. It should be between {this.Minimum} and {this.Maximum}.");
                    }
                }
                // The flag forces UpdateEditText to rewrite the box, so ValueChanged listeners see
                // the text already updated.
                this.currentValue = value;
                this.currentValueChanged = true;
                this.UpdateEditText();
                this.OnValueChanged();
            }
        }
        //Public Events
        public event EventHandler? MinimumChanged;

        //Protected Methods
        protected virtual void OnMinimumChanged()
        {
            this.MinimumChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raising Minimum above Maximum drags Maximum up to it without raising MaximumChanged,
        /// then the current value is clamped. With bounds 0 to 100 and Value 5, setting Minimum to
        /// 10 makes Value 10 and raises ValueChanged before MinimumChanged.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(0)]
        [Browsable(true)]
        [Category("Behavior")]
        [Description("The minimum value for the spin box.")]
        public decimal Minimum
        {
            get
            {
                return this._Minimum;
            }
            set
            {
                if (this._Minimum == value)
                {
                    return;
                }
                this._Minimum = value;
                if (this._Minimum > this._Maximum)
                {
                    this._Maximum = value;
                }
                // Goes through the Value setter, so a value already inside the new bounds raises
                // no ValueChanged.
                this.Value = this.Constrain(this.currentValue);
                this.OnMinimumChanged();
            }
        }
        //Public Events
        public event EventHandler? MaximumChanged;

        //Protected Methods
        protected virtual void OnMaximumChanged()
        {
            this.MaximumChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Lowering Maximum below Minimum pulls Minimum down to it without raising MinimumChanged;
        /// Value is clamped the same way, so Value 80 becomes 50 when Maximum is set to 50.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(100)]
        [Browsable(true)]
        [Category("Behavior")]
        [Description("The maximum value for the spin box.")]
        public decimal Maximum
        {
            get
            {
                return this._Maximum;
            }
            set
            {
                if (this._Maximum == value)
                {
                    return;
                }
                this._Maximum = value;
                if (this._Minimum > this._Maximum)
                {
                    this._Minimum = this._Maximum;
                }
                this.Value = this.Constrain(this.currentValue);
                this.OnMaximumChanged();
            }
        }
        //Public Events
        public event EventHandler? IncrementChanged;

        protected virtual void OnIncrementChanged()
        {
            this.IncrementChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// While an acceleration step is active the getter returns that step's increment instead of
        /// the stored one, so during a held arrow key it can read 100 or more. The setter accepts
        /// zero, which makes the step methods leave the value unchanged, and raises
        /// IncrementChanged on every set.
        /// </summary>
        [DefaultValue(1)]
        [Browsable(true)]
        [Category("Behavior")]
        [Description("The value to increment or decrement the spin box when the Up or Down buttons are pressed.")]
        public decimal Increment
        {
            get
            {
                if (this.accelerationsCurrentIndex != MetroNumericUpDown.INVALID_VALUE)
                {
                    return this.Accelerations[this.accelerationsCurrentIndex].Increment;
                }
                return this._Increment;
            }
            set
            {
                if (value < 0.0m)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), "Value must be a positive number.");
                }
                this._Increment = value;
                this.OnIncrementChanged();
            }
        }
        //Public Events
        public event EventHandler? HexadecimalChanged;

        protected virtual void OnHexadecimalChanged()
        {
            this.HexadecimalChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Changing the flag does not rewrite the box; the new format shows on the next
        /// UpdateEditText, such as after the next value change, while typed text is parsed in the
        /// new base at once.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("Determines whether the control should display the value it contains in hexadecimal format.")]
        public bool Hexadecimal
        {
            get
            {
                return this._Hexadecimal;
            }
            set
            {
                if (this._Hexadecimal == value)
                {
                    return;
                }
                this._Hexadecimal = value;
                this.OnHexadecimalChanged();
            }
        }

        /// <summary>
        /// SetNextAcceleration walks this collection in index order, measuring each entry's Seconds
        /// from when the previous step began.
        /// </summary>
        [Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NumericUpDownAccelerationCollection Accelerations => this._Accelerations;

        /// <summary>
        /// Holds a copy of the box text, written by txtValue_TextChanged and UpdateEditText and
        /// read by ParseEditText; hidden from designers and data binding.
        /// </summary>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        Bindable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text { get; set; }

    //Public Events
    public event EventHandler? TextAlignChanged;

        //Protected Methods
        protected virtual void OnTextAlignChanged()
        {
            this.TextAlignChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Forwarded to the box, which draws the text.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(HorizontalAlignment), "Left")]
        [Category("Appearance")]
        [Description("The alignment of the text in the control. Default: Left")]
        public HorizontalAlignment TextAlign
        {
            get
            {
                return this._TextAlign;
            }
            set
            {
                if (this._TextAlign == value)
                {
                    return;
                }
                this._TextAlign = value;
                this.txtValue.TextAlign = value;
                this.OnTextAlignChanged();
            }
        }
        public event EventHandler? ThousandsSeparatorChanged;

        //Protected Methods
        protected virtual void OnThousandsSeparatorChanged()
        {
            this.ThousandsSeparatorChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only the decimal format uses it, choosing N instead of F in GetNumberText, so 1234.5
        /// with two places shows as 1,234.50 under an en-US culture; the box is reformatted at
        /// once.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("Determines whether a thousands separator is displayed in the control when appropriate. Default: True")]
        public bool ThousandsSeparator
        {
            get
            {
                return this._ThousandsSeparator;
            }
            set
            {
                if (this._ThousandsSeparator == value)
                {
                    return;
                }
                this._ThousandsSeparator = value;
                this.OnThousandsSeparatorChanged();
                this.UpdateEditText();
            }
        }
        public event EventHandler? DecimalPlacesChanged;

        //Protected Methods
        protected virtual void OnDecimalPlacesChanged()
        {
            this.DecimalPlacesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The 0 to 99 range is checked after the equality check. The box is reformatted
        /// immediately, but currentValue keeps full precision, so 12.34 shown with 0 places reads
        /// "12" while Value stays 12.34.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0)]
        [Category("Behavior")]
        [Description("The number of decimal places to display in the control. Default: 0")]
        public int DecimalPlaces
        {
            get
            {
                return this._DecimalPlaces;
            }
            set
            {
                if (this._DecimalPlaces == value)
                {
                    return;
                }
                if (value < 0 || value > 99)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), "Value must be in a range of 0 to 99.");
                }
                this._DecimalPlaces = value;
                this.OnDecimalPlacesChanged();
                this.UpdateEditText();
            }
        }
        //Public Events
        public event EventHandler? InterceptArrowKeysChanged;

        //Protected Methods
        protected virtual void OnInterceptArrowKeysChanged()
        {
            this.InterceptArrowKeysChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Toggles both the box's own arrow interception and this control's subscription to its
        /// ArrowKeyDown event; OnKeyDown also checks the field.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Category("Behavior")]
        [Description("whether keyboard arrow keys should be intercepted to allow the user to increment and decrement the current Value. Default: True")]
        public bool InterceptArrowKeys
        {
            get
            {
                return this._InterceptArrowKeys;
            }
            set
            {
                if (this._InterceptArrowKeys == value)
                {
                    return;
                }
                this._InterceptArrowKeys = value;
                this.txtValue.InterceptArrowKeys = value;
                if (this._InterceptArrowKeys)
                {
                    this.txtValue.ArrowKeyDown += new EventHandler<ArrowKeyDownEventArgs>(this.txtValue_ArrowKeyDown);
                }
                else
                {
                    this.txtValue.ArrowKeyDown -= new EventHandler<ArrowKeyDownEventArgs>(this.txtValue_ArrowKeyDown);
                }
                this.OnInterceptArrowKeysChanged();
            }
        }

        /// <summary>
        /// True from StartAcceleration until StopAcceleration; only OnKeyDown starts it, so mouse
        /// clicks and the wheel step by the stored Increment unless a held key is already spinning.
        /// </summary>
        [Browsable(false)]
        public bool Spinning
        {
            get
            {
                return this._Accelerations is not null && this.buttonPressedStartTime != -1;
            }
        }
        //Public Events
        public event EventHandler? ReadOnlyChanged;

        //Protected Methods
        protected virtual void OnReadOnlyChanged()
        {
            this.ReadOnlyChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Forwarded to the box, where it only blocks typing; the thumbs, the wheel and arrow keys
        /// still step the value.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(null)]
        [Category("Behavior")]
        [Description("Determines whether value is read-only.")]
        public bool ReadOnly
        {
            get
            {
                return this._ReadOnly;
            }
            set
            {
                if (this._ReadOnly == value)
                {
                    return;
                }
                this._ReadOnly = value;
                this.txtValue.ReadOnly = value;
                this.OnReadOnlyChanged();
            }
        }

    /// <summary>
    /// Editing this list does not change the menu; UpdatePresets has to be called to rebuild it.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<PresetValue> Presets { get; } = new();

    //Protected Methods
    protected override void OnParentChanged(EventArgs e)
    {
        base.OnParentChanged(e);
        // FindForm walks up the parent chain, so a MetroForm is found even when the control sits
        // inside panels.
        Form form = this.FindForm();
        if (form is not null && form is MetroForm)
        {
            this.MetroForm = form as MetroForm;
            if (!this.gotParentMetroForm)
            {
                //Add event handlers
                this.MetroForm!.Activated += this.MetroForm_Activated;
                this.MetroForm.Deactivate += this.MetroForm_Deactivate;

                //Update control
                this.gotParentMetroForm = true;
            }
        }
        else
        {
            // Leaving a MetroForm unhooks its activation events, so that form no longer triggers
            // color updates here.
            if (this.MetroForm is not null && this.gotParentMetroForm)
            {
                //Remove event handlers
                this.MetroForm.Activated -= this.MetroForm_Activated;
                this.MetroForm.Deactivate -= this.MetroForm_Deactivate;
            }

            //Update control
            this.MetroForm = null;
            this.gotParentMetroForm = false;
        }
        if (this.MetroForm is not null)
        {
            // Applies the palette matching the found form's current deactivated style.
            this.UpdateColors(Hinting.None);
        }
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        // The border rectangle is one pixel short of the client size because DrawRectangle covers
        // width plus one pixel; a 111 by 22 control gives a frame spanning 0 to 110 by 0 to 21.
        this.displayRectangle = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
        // Thumbs are 16 wide and sit one pixel inside the right border: width 111 gives display
        // width 110 and thumbX 93.
        this.thumbX = this.displayRectangle.Width - 16 - 1;
        // The up thumb starts two pixels above the box top, so with the box at y 4 the thumbs
        // cover y 2 to 10 and 11 to 19.
        this.upThumbRectangle = new Rectangle(this.thumbX, this.txtValue.Top - 2, 16, 9);
        this.downThumbRectangle = new Rectangle(this.thumbX, this.upThumbRectangle.Top + this.upThumbRectangle.Height, 16, 9);
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);
        // Hover switches only the border pen to its hot variant; thumb highlights come from
        // OnMouseMove.
        this.UpdateColors(Hinting.MouseEnter);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);

        //Avoids reloading unnecessarily the specified colors
        bool reloadSpecifiedColors = true;

        // A pressed thumb keeps its pressed brush; hover swaps are skipped until OnMouseUp clears
        // the flag.
        if ((this.upState & ThumbState.Pressed) == 0)
        {
            // Brushes change only when the cursor crosses the thumb's edge, tracked by
            // isWithinUpThumb, not on every move inside it.
            if (this.isWithinUpThumb is false && this.upThumbRectangle.Contains(e.Location))
            {
                this.upBackBrush = this.UseDeactivatedStyle ? this.deactivatedHotThumbBrush : this.hotThumbBrush;
                this.upGlyphBrush = this.UseDeactivatedStyle ? this.deactivatedHotGlyphBrush : this.hotGlyphBrush;
                this.upState |= ThumbState.Hot;
                this.isWithinUpThumb = true;
                reloadSpecifiedColors = true;
            }
            else if (this.isWithinUpThumb && !this.upThumbRectangle.Contains(e.Location))
            {
                this.upBackBrush = this.UseDeactivatedStyle ? this.deactivatedThumbBrush : this.normalThumbBrush;
                this.upGlyphBrush = this.UseDeactivatedStyle ? this.deactivatedGlyphBrush : this.normalGlyphBrush;
                this.upState &= ~ThumbState.Hot;
                this.isWithinUpThumb = false;
                reloadSpecifiedColors = true;
            }
        }

        if ((this.downState & ThumbState.Pressed) == 0)
        {
            if (this.isWithinDownThumb is false && this.downThumbRectangle.Contains(e.Location))
            {
                this.downBackBrush = this.UseDeactivatedStyle ? this.deactivatedHotThumbBrush : this.hotThumbBrush;
                this.downGlyphBrush = this.UseDeactivatedStyle ? this.deactivatedHotGlyphBrush : this.hotGlyphBrush;
                this.downState |= ThumbState.Hot;
                this.isWithinDownThumb = true;
                reloadSpecifiedColors = true;
            }
            else if (this.isWithinDownThumb && !this.downThumbRectangle.Contains(e.Location))
            {
                this.downBackBrush = this.UseDeactivatedStyle ? this.deactivatedThumbBrush : this.normalThumbBrush;
                this.downGlyphBrush = this.UseDeactivatedStyle ? this.deactivatedGlyphBrush : this.normalGlyphBrush;
                this.downState &= ~ThumbState.Hot;
                this.isWithinDownThumb = false;
                reloadSpecifiedColors = true;
            }
        }

        //Update colors
        if (reloadSpecifiedColors)
        {
            // UpdateColors with MouseEnter sets the hot border and invalidates, repainting with
            // the thumb brushes chosen above and leaving them as they are.
            this.UpdateColors(Hinting.MouseEnter);
        }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        // Only the left button steps the value, once per press; holding the button does not
        // repeat.
        if (e.Button == MouseButtons.Left)
        {
            int updateDisplay = 1;
            if (this.upThumbRectangle.Contains(e.Location))
            {
                // The glyph brush keeps its hover choice; only the fill shows the pressed state.
                this.upBackBrush = this.pressedThumbBrush;
                this.upState |= ThumbState.Pressed;

                if (e.Button == MouseButtons.Left)
                {
                    this.PerformUpButtonClick();
                }
            }
            else
            {
                // A press outside a thumb clears any leftover Pressed flag.
                this.upState &= ~ThumbState.Pressed;
            }

            if (this.downThumbRectangle.Contains(e.Location))
            {
                this.downBackBrush = this.pressedThumbBrush;
                this.downState |= ThumbState.Pressed;

                if (e.Button == MouseButtons.Left)
                {
                    this.PerformDownButtonClick();
                }
            }
            else
            {
                this.downState &= ~ThumbState.Pressed;
            }

            if (updateDisplay != 0)
            {
                this.Invalidate();
            }
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        bool updateDisplay = false;

        // Releasing restores the normal brushes whether or not the cursor is still over the thumb.
        if ((this.upState & ThumbState.Pressed) != 0)
        {
            this.upState &= ~ThumbState.Pressed;
            this.upBackBrush = this.normalThumbBrush;
            this.upGlyphBrush = this.normalGlyphBrush;
            updateDisplay = true;
        }

        if ((this.downState & ThumbState.Pressed) != 0)
        {
            this.downState &= ~ThumbState.Pressed;
            this.downBackBrush = this.normalThumbBrush;
            this.downGlyphBrush = this.normalGlyphBrush;
            updateDisplay = true;
        }

        if (updateDisplay)
        {
            this.Invalidate();
        }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        // MouseLeave falls into the non-hover branch of UpdateColors, resetting the border and
        // both thumbs.
        this.UpdateColors(Hinting.MouseLeave);
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
        base.OnMouseWheel(e);

        // A wheel turn with Shift or Alt held, or while any mouse button is down, leaves the value
        // alone.
        if ((ModifierKeys & (Keys.Shift | Keys.Alt)) != 0 || MouseButtons != MouseButtons.None)
        {
            return;
        }

        // Zero lines per notch means wheel scrolling is off; -1 marks page scrolling, handled
        // below as one step per notch.
        int wheelScrollSize = SystemInformation.MouseWheelScrollLines;
        if (wheelScrollSize == 0)
        {
            return;
        }

        // One notch is 120 units; the sum carries leftovers from earlier events.
        wheelDelta += e.Delta;
        float wheelMoveValue = wheelDelta / 120.0f;

        if (wheelScrollSize == -1)
        {
            wheelScrollSize = 1;
        }

        // Steps are notches times lines, truncated: with 3 lines a 120 delta gives 3 steps, while
        // a 30 delta gives 0.75, so no step, and stays in wheelDelta for the next event.
        int upDownAmount = (int)(wheelScrollSize * wheelMoveValue);
        if (upDownAmount != 0)
        {
            int z;
            if (upDownAmount > 0)
            {
                for (z = upDownAmount; z > 0; z--)
                {
                    this.PerformUpButtonClick();
                }
                // The used part is subtracted in wheel units of 120 divided by lines, so 3 steps
                // at 3 lines remove 120 and leave 0.
                wheelDelta -= (int)(upDownAmount * (120.0f / wheelScrollSize));
            }
            else
            {
				z = -upDownAmount;
                for (; z > 0; --z)
                {
                    this.PerformDownButtonClick();
                }
                // upDownAmount is negative here, so subtracting it moves wheelDelta back toward
                // zero: -3 steps add 120 to a delta of -120.
                wheelDelta -= (int)(upDownAmount * (120.0f / wheelScrollSize));
            }
        }
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        if (this._InterceptArrowKeys)
        {
            // KeyData includes modifiers, so only a bare Up or Down steps; Ctrl+Up is passed on
            // untouched.
            if (e.KeyData == Keys.Up)
            {
                // The first press steps by the stored Increment because Spinning is still false
                // inside SetNextAcceleration; StartAcceleration then records the time, and key
                // repeats climb the acceleration table.
                this.PerformUpButtonClick();
                e.Handled = true;
                if (!this.Spinning)
                {
                    this.StartAcceleration();
                }
            }
            else if (e.KeyData == Keys.Down)
            {
                this.PerformDownButtonClick();
                e.Handled = true;
                if (!this.Spinning)
                {
                    this.StartAcceleration();
                }
            }
        }
        // Enter commits typed text only when a user edit is pending.
        if (e.KeyCode == Keys.Enter && this.UserEdit)
        {
            this.ValidateEditText();
        }
        base.OnKeyDown(e);
    }

    protected override void OnKeyUp(KeyEventArgs e)
    {
        if (this._InterceptArrowKeys)
        {
            // KeyCode ignores modifiers, so releasing the arrow while another key is held still
            // ends acceleration and returns Increment to its stored value.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                this.StopAcceleration();
            }
        }
        base.OnKeyUp(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // Only the frame and the two thumbs are painted here; the text is drawn by the child box.
        e.Graphics.DrawRectangle(this.borderPen, this.displayRectangle);

        //Draw glyphs
        MetroRenderer.Glyphs.DrawUpArrow(e.Graphics, this.upBackBrush, this.upGlyphBrush, this.upThumbRectangle.X, this.upThumbRectangle.Y);
        MetroRenderer.Glyphs.DrawDownArrow(e.Graphics, this.downBackBrush, this.downGlyphBrush, this.downThumbRectangle.X, this.downThumbRectangle.Y);
    }

    //Private Methods
    private void MetroForm_Activated(object? sender, EventArgs e)
    {
        // Activation and deactivation both re-run UpdateColors, which reads UseDeactivatedStyle
        // through the form to pick the palette.
        this.UpdateColors(Hinting.None);
    }

    private void MetroForm_Deactivate(object? sender, EventArgs e)
    {
        this.UpdateColors(Hinting.None);
    }

    private void MetroDesignManager_ThemeChanged(object? sender, ThemeChangedEventArgs e)
    {
        // A theme change rebuilds every pen and brush and reapplies them.
        this.UpdateBrushes();
    }

    private void txtValue_TextChanged(object? sender, EventArgs e)
    {
        // Programmatic writes set ChangingText first. The first TextChanged after that clears the
        // flag; any other change counts as a user edit. Text follows the box, as ParseEditText
        // reads it.
        this.Text = this.txtValue.Text;
        if (this.ChangingText)
        {
            this.ChangingText = false;
        }
        else
        {
            this.UserEdit = true;
        }
        // Re-raises every change to the box, programmatic or typed, as this control's own
        // TextChanged.
        this.OnTextChanged(e);
    }

    private void txtValue_LostFocus(object? sender, EventArgs e)
    {
        // Leaving the box commits typed text and reformats it, so text that fails to parse is
        // replaced with the current value's text.
        if (this.UserEdit == true)
        {
            this.ValidateEditText();
        }
    }

    private void txtValue_ArrowKeyDown(object? sender, ArrowKeyDownEventArgs e)
    {
        // Arrow keys in the box step once per key event but do not start acceleration themselves.
        if (e.KeyDown == Keys.Up)
        {
            this.PerformUpButtonClick();
        }
        else if (e.KeyDown == Keys.Down)
        {
            this.PerformDownButtonClick();
        }
    }

    private void txtValue_MouseEnter(object? sender, EventArgs e)
    {
        // The box covers most of the control, so its hover events are forwarded to give the same
        // border highlight.
        this.OnMouseEnter(EventArgs.Empty);
    }

    private void txtValue_MouseLeave(object? sender, EventArgs e)
    {
        this.OnMouseLeave(EventArgs.Empty);
    }

    private void ctxPresets_Item_Click(object? sender, EventArgs e)
    {
        // Tag carries the PresetValue set in UpdatePresets; the value is assigned unclamped, so a
        // preset outside Minimum to Maximum makes the setter throw.
        PresetValue presetValue = (PresetValue)((ToolStripMenuItem)sender!).Tag!;
        this.Value = presetValue.Value;
    }

    //Public Methods
    public decimal SetValue(decimal value)
    {
        // Clamps instead of throwing: with bounds 0 to 100, SetValue(250) stores and returns 100.
        this.Value = this.Constrain(value);
        return this.Value;
    }

    public decimal Constrain(decimal value)
    {
        // Minimum is applied first and Maximum second; the setters keep Minimum at or below
        // Maximum, so the result lies within both. With bounds 10 to 20, 5 gives 10 and 25 gives
        // 20.
        if (value < this.Minimum)
        {
            value = this.Minimum;
        }
        if (value > this.Maximum)
        {
            value = this.Maximum;
        }
        return value;
    }

    public void PerformUpButtonClick()
    {
        // Advances the acceleration step first, so the Increment read below reflects how long the
        // key has been held.
        this.SetNextAcceleration();
        decimal newValue = this.currentValue;
        try
        {
            // Reaching the top clamps to Maximum and ends acceleration: at 95 with Increment 10
            // and Maximum 100 the result is 100, and a further click leaves 100 without raising
            // ValueChanged. Adding past decimal.MaxValue throws OverflowException, which is mapped
            // to Maximum.
            newValue += this.Increment;

            if (newValue > this._Maximum)
            {
                newValue = this._Maximum;
                if (this.Spinning)
                {
                    this.StopAcceleration();
                }
            }
        }
        catch (OverflowException)
        {
            //This happens when decimal is at max
            newValue = this._Maximum;
        }
        // Goes through the setter, so the text update and ValueChanged follow.
        this.Value = newValue;
    }

    public void PerformDownButtonClick()
    {
        // Mirrors PerformUpButtonClick, advancing the acceleration step before Increment is read.
        this.SetNextAcceleration();
        decimal newValue = this.currentValue;
        try
        {
            // At 3 with Increment 5 and Minimum 0 the result is 0 and any acceleration stops;
            // subtracting past decimal.MinValue throws OverflowException, which is mapped to
            // Minimum.
            newValue -= this.Increment;
            if (newValue < this._Minimum)
            {
                newValue = this._Minimum;
                if (this.Spinning)
                {
                    this.StopAcceleration();
                }
            }
        }
        catch (OverflowException)
        {
            //This happens when decimal is at min
            newValue = this._Minimum;
        }
        this.Value = newValue;
    }

    public void UpdatePresets()
    {
        // The menu is rebuilt from scratch, so calling this again after editing Presets does not
        // duplicate items.
        this.ctxPresets.Items.Clear();
        foreach (PresetValue presetValue in this.Presets)
        {
            // Only presets whose Value reports Populated become items; the item text is the
            // value's ToString, with Subtitle shown in the shortcut-key column.
            if (presetValue.Value.Populated())
            {
                //Add menu item
                this.ctxPresets.Items.Add(new ToolStripMenuItem(presetValue.Value.ToString()!, null, this.ctxPresets_Item_Click)
                {
                    ShortcutKeyDisplayString = presetValue.Subtitle,
                    ToolTipText = presetValue.ToolTipText,
                    Tag = presetValue,
                });
            }
        }

        //Update context menu strip 
        this.ContextMenuStrip = this.Presets.Count > 0 ? this.ctxPresets : null;
    }

    public void Clear()
    {
        // Clearing the box raises TextChanged without ChangingText, so it counts as a user edit;
        // the next validation finds empty text, keeps the value and leaves the box empty.
        this.txtValue.Clear();
    }

    public void Copy()
    {
        // Copy, DeselectAll, Select and SelectAll act on the box's text and selection.
        this.txtValue.Copy();
    }

    public void DeselectAll()
    {
        this.txtValue.DeselectAll();
    }

    public void Select(int start, int length)
    {
        this.txtValue.Select(start, length);
    }

    public void SelectAll()
    {
        this.txtValue.SelectAll();
    }

    public void SetToolTip(string text, string title, string? subtitle = null)
    {
        // Set on both the control and the box, because a tooltip shows only for the control under
        // the cursor and the box covers most of this one.
        this.toolTipEx.SetToolTip(this, text);
        this.toolTipEx.SetToolTip(this.txtValue, text);
        this.toolTipEx.SetTTEXTitle(this, title);
        this.toolTipEx.SetTTEXTitle(this.txtValue, title);
        this.toolTipEx.SetTTEXSubTitle(this, subtitle);
        this.toolTipEx.SetTTEXSubTitle(this.txtValue, subtitle);
    }

    public virtual void UpdateColors(Hinting hint = Hinting.None, bool updateParentIfRequired = false)
    {
        //Update MetroForm if null
        if (updateParentIfRequired && this.MetroForm is null)
        {
            // Re-runs the parent lookup so MetroForm and UseDeactivatedStyle are current before
            // colors are chosen.
            this.OnParentChanged(EventArgs.Empty);
        }

        // A disabled control always gets the deactivated set, whatever the hint, and skips the
        // rest.
        if (!Enabled)
        {
            this.txtValue.BackColor = MetroDesignManager.Theme.Window.BackColor;
            this.borderPen = this.deactivatedBorderPen;
            this.upBackBrush = this.deactivatedThumbBrush;
            this.upGlyphBrush = this.deactivatedGlyphBrush;
            this.downBackBrush = this.deactivatedThumbBrush;
            this.downGlyphBrush = this.deactivatedGlyphBrush;
            this.Invalidate();
            return;
        }

        //Specify colors
        Color accentColorToUse = this.UseDeactivatedStyle ? MetroDesignManager.Theme.DeactivatedAccent.BackColor : MetroDesignManager.Theme.Accent.BackColor;

        //Update colors
        if (hint == Hinting.MouseEnter)
        {
            // MouseEnter changes only the border, keeping the thumb brushes chosen by OnMouseMove;
            // every other hint resets all five.
            this.borderPen = this.UseDeactivatedStyle ? this.deactivatedHotBorderPen : this.hotBorderPen;
            this.Invalidate();
        }
        else
        {
            this.borderPen = this.UseDeactivatedStyle ? this.deactivatedBorderPen : this.normalBorderPen;
            this.upBackBrush = this.UseDeactivatedStyle ? this.deactivatedThumbBrush : this.normalThumbBrush;
            this.upGlyphBrush = this.UseDeactivatedStyle ? this.deactivatedGlyphBrush : this.normalGlyphBrush;
            this.downBackBrush = this.UseDeactivatedStyle ? this.deactivatedThumbBrush : this.normalThumbBrush;
            this.downGlyphBrush = this.UseDeactivatedStyle ? this.deactivatedGlyphBrush : this.normalGlyphBrush;
            this.Invalidate();
        }
    }

    /// <summary>
    /// Called from the constructor and on every theme change; the active pen and brush fields still
    /// refer to the previous objects until the UpdateColors call at the end reassigns them.
    /// </summary>
    public void UpdateBrushes()
    {
        //Pens
        this.normalBorderPen = MetroDesignManager.Theme.Accent.Light4.ToPen(1, DashStyle.Solid, true);
        this.hotBorderPen = MetroDesignManager.Theme.Accent.BackPen;
        this.deactivatedBorderPen = MetroDesignManager.Theme.DeactivatedAccent.Light5.ToPen(1, DashStyle.Solid, true);
        this.deactivatedHotBorderPen = MetroDesignManager.Theme.DeactivatedAccent.Light2.ToPen(1, DashStyle.Solid, true);

        //Brushes
        this.normalGlyphBrush = MetroDesignManager.Theme.Accent.Dark2.ToBrush(true);
        this.hotGlyphBrush = MetroDesignManager.Theme.Accent.BackBrush;
        this.deactivatedGlyphBrush = MetroDesignManager.Theme.DeactivatedAccent.Light2.ToBrush(true);
        this.deactivatedHotGlyphBrush = MetroDesignManager.Theme.DeactivatedAccent.Light1.ToBrush(true);
        this.normalThumbBrush = MetroDesignManager.Theme.Accent.Light7.ToBrush(true);
        this.hotThumbBrush = MetroDesignManager.Theme.Accent.Light5.ToBrush(true);
        this.pressedThumbBrush = MetroDesignManager.Theme.Accent.Light3.ToBrush(true);
        this.deactivatedThumbBrush = MetroDesignManager.Theme.DeactivatedAccent.Light7.ToBrush(true);
        this.deactivatedHotThumbBrush = MetroDesignManager.Theme.DeactivatedAccent.Light5.ToBrush(true);

        //Update control
        UpdateColors();
    }

    //Private Methods
    private void UpdateEditText()
    {
        // Nothing is written while initialising; EndInit calls this again afterwards.
        if (this.initialising)
        {
            return;
        }

        // Pending typed text is parsed first, so the rewrite below shows the parsed value instead
        // of discarding the typing.
        if (this.UserEdit == true)
        {
            this.ParseEditText();
        }
        // The box is rewritten when the value changed or when it holds anything besides empty text
        // or a lone minus sign, which are left for the user to finish. Typed "7" with Value
        // already 7 is rewritten as "7.00" when DecimalPlaces is 2.
        if (this.currentValueChanged || (!String.IsNullOrEmpty(this.Text) && (this.Text.Length != 1 || this.Text != "-")))
        {
            this.currentValueChanged = false;
            this.ChangingText = true;
            this.Text = this.GetNumberText(this.currentValue);
            this.txtValue.Text = this.Text;
            // An unchanged text raises no TextChanged, so the flag is cleared here too, or the next
            // keystroke would not count as typing.
            this.ChangingText = false;
        }
    }

    private void ParseEditText()
    {
        try
        {
            // Empty text and a lone minus sign are skipped, leaving the value as it was.
            if (!String.IsNullOrEmpty(this.Text) && (this.Text.Length != 1 || this.Text != "-"))
            {
                if (this.Hexadecimal == true)
                {
                    // Hexadecimal text is read as a 32-bit integer; parsed values in either base
                    // are clamped into range, never rejected.
                    this.Value = this.Constrain(Convert.ToDecimal(Convert.ToInt32(this.Text, 16)));
                }
                else
                {
                    // Decimal.Parse with the current culture accepts the group separators that the
                    // N format writes, so formatted text parses back.
                    this.Value = this.Constrain(Decimal.Parse(this.Text, System.Globalization.CultureInfo.CurrentCulture));
                }
            }
        }
        catch
        {
            //Do not set the value
        }
        finally
        {
            // UserEdit is cleared even on failure, so unparsable text is not parsed again on the
            // next read of Value.
            this.UserEdit = false;
        }
    }

    private void ValidateEditText()
    {
        // Parsing then formatting makes the box show the formatted text of the resulting value, or
        // of the old value when parsing failed.
        this.ParseEditText();
        this.UpdateEditText();
    }

    private string GetNumberText(decimal num)
    {
        if (this.Hexadecimal)
        {
			// The cast truncates any fraction, so 255.9 shows as FF.
			return ((long)num).ToString("X", System.Globalization.CultureInfo.InvariantCulture);
        }
        else
        {
            // The format string is N or F followed by DecimalPlaces, such as F2 or N0, applied in
            // the current culture.
            return num.ToString((this.ThousandsSeparator ? "N" : "F") + this.DecimalPlaces.ToString(System.Globalization.CultureInfo.CurrentCulture), System.Globalization.CultureInfo.CurrentCulture);
        }
    }

    private void StartAcceleration()
    {
        // DateTime ticks are 100-nanosecond units, ten million per second, the scale
        // SetNextAcceleration uses.
        this.buttonPressedStartTime = DateTime.Now.Ticks;
    }

    private void SetNextAcceleration()
    {
        // Runs only while spinning and while a further step exists; past the last entry the
        // increment stays at the last step.
        if (this.Spinning && this.accelerationsCurrentIndex < this._Accelerations.Count - 1)
        {
            //Might need a next Increment setting
            long now = DateTime.Now.Ticks;
            long delta = now - this.buttonPressedStartTime;
            // Each step's Seconds counts from when the previous step began, because the start time
            // is reset on each advance. With the constructor's table, the step becomes 100 after 2
            // seconds, 1000 after 5 more and 5000 after 8 more.
            long nextSpan = (10000000L * this._Accelerations[this.accelerationsCurrentIndex + 1].Seconds);
            if (delta > nextSpan)
            {
                //Use next acceleration
                this.buttonPressedStartTime = now;
                this.accelerationsCurrentIndex++;
            }
        }
    }

    private void StopAcceleration()
    {
        // Resetting the index returns Increment to its stored value; -1 makes Spinning false.
        this.accelerationsCurrentIndex = MetroNumericUpDown.INVALID_VALUE;
        this.buttonPressedStartTime = -1;
    }

    //Public Methods
    public void BeginInit()
    {
        // Until EndInit, the Value setter skips its range check and the box text is not formatted.
        this.initialising = true;
    }

    public void EndInit()
    {
        this.initialising = false;
        // Clamps a value set during initialisation into the final bounds, and raises ValueChanged
        // only if clamping changed it. The text is written here, as it was not formatted while
        // initialising and an unchanged value writes none.
        this.Value = this.Constrain(this.currentValue);
        this.UpdateEditText();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Unhooking the static ThemeChanged event drops the reference it holds to this
            // control.
            MetroDesignManager.ThemeChanged -= this.MetroDesignManager_ThemeChanged;
        }

        if (disposing && (this.components is not null))
        {
            // components owns the tooltip and the preset menu, so both are disposed here.
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the child box, tooltip and preset menu. The box has no border of its own, as OnPaint
    /// draws the frame; it sits at (6, 4), 82 wide, anchored left and right so it stretches with
    /// the control and ends before the thumbs. At the default width of 111 its right edge is 88 and
    /// the thumbs start at 93.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();

        //Instantiate controls
        this.txtValue = new TextBoxEx();
        this.toolTipEx = new ToolTipEx(this.components);
        this.ctxPresets = new ContextMenuStrip(this.components);

        //Suspend layout
        this.SuspendLayout();

        //'txtValue
        //
        this.txtValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.txtValue.BorderStyle = BorderStyle.None;
        this.txtValue.Location = new Point(6, 4);
        this.txtValue.Name = "txtValue";
        this.txtValue.Options = TextBoxExOptions.DecimalsOnly;
        this.txtValue.Size = new Size(82, 15);
        this.txtValue.TabIndex = 0;
        this.toolTipEx.SetTTEXImage(this.txtValue, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.txtValue, null);
        this.txtValue.MouseEnter += this.txtValue_MouseEnter;
        this.txtValue.MouseLeave += this.txtValue_MouseLeave;

        //'toolTipEx
        //
        this.toolTipEx.AutoPopDelay = 32766;
        this.toolTipEx.BorderColor = Color.DarkGray;
        this.toolTipEx.EndColor = Color.Gainsboro;
        this.toolTipEx.InitialDelay = 500;
        this.toolTipEx.OwnerDraw = true;
        this.toolTipEx.ReshowDelay = 100;
        this.toolTipEx.StartColor = Color.White;
        this.toolTipEx.SubtitleColor = SystemColors.HotTrack;

        // 'ctxPresets
        //
        this.ctxPresets.Name = "ctxPresets";
        this.ctxPresets.Size = new Size(61, 4);
        this.toolTipEx.SetTTEXImage(this.ctxPresets, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.ctxPresets, null);

        // 'MetroNumericUpDown
        //
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Window;
        this.Controls.Add(this.txtValue);
        this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.Name = "MetroNumericUpDown";
        this.Size = new Size(111, 22);
        this.toolTipEx.SetTTEXImage(this, null);
        this.toolTipEx.SetTTEXWatermarkImage(this, null);

        //Resume layout
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
