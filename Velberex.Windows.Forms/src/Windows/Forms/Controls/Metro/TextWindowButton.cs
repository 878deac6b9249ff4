/*
 * Holds the shared model behind every title-bar window button, plus one concrete text button.
 * WindowButtonBase keeps the layout rectangle, hover or pressed state, checked flag and appearance
 * and behaviour settings, and raises a matching change event only when a new value differs from
 * the stored one. It paints the checked, pressed or hover background in Draw, exposes public mouse
 * and click entry points and converts its position to screen coordinates. Derived buttons call
 * base.Draw first and then paint their glyph, or, for TextWindowButton, centred text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Velberex.Windows.Forms.Metro;

namespace Velberex.Windows.Forms.Controls.Metro
{
    /// <summary>
    /// Represents a button within a <see cref="WindowButtons"/> collection that will
    /// display a custom text value.
    /// </summary>
    public class TextWindowButton : WindowButtonBase, IDisposable
    {
        /// <summary>
        /// Horizontal padding applied by every TextWindowButton constructor, replacing the base
        /// default of 0,0,12,0 with 8 on both the left and the right.
        /// </summary>
        private const int DEFAULT_LEFT_PADDING = 8;
        private const int DEFAULT_RIGHT_PADDING = 8;
        private string _Text = "";

        /// <summary>
        /// By default the text is drawn on a single line, centred both ways inside ButtonRectangle,
        /// with no extra padding. The property is virtual and settable, so it can be replaced per
        /// button.
        /// </summary>
        public virtual TextFormatFlags TextFormat { get; set; } =
            TextFormatFlags.SingleLine |
            TextFormatFlags.VerticalCenter |
            TextFormatFlags.NoPadding |
            TextFormatFlags.HorizontalCenter;

        public TextWindowButton(string text, string toolTip, Color foreColor)
        {
            Text = text;
            ToolTip = toolTip;
            Padding = new(DEFAULT_LEFT_PADDING, 0, DEFAULT_RIGHT_PADDING, 0);
            // ForeColor is set last and raises ForeColorChanged only if its ARGB differs from
            // SystemColors.ControlText.
            ForeColor = foreColor;
        }

        public TextWindowButton(string text, string toolTip)
        {
            Text = text;
            ToolTip = toolTip;
            Padding = new(DEFAULT_LEFT_PADDING, 0, DEFAULT_RIGHT_PADDING, 0);
        }

        /// <summary>
        /// This overload leaves ToolTip empty and ForeColor at SystemColors.ControlText.
        /// </summary>
        public TextWindowButton(string text)
        {
            Text = text;
            Padding = new(DEFAULT_LEFT_PADDING, 0, DEFAULT_RIGHT_PADDING, 0);
        }

        #region "Text"

        public event EventHandler? TextChanged;

        protected virtual void OnTextChanged()
        {
            TextChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the text to display on the button.
        /// </summary>
        public string Text
        {
            get { return _Text; }
            set
            {
                // Assigning an equal string raises no TextChanged, and the setter itself requests
                // no repaint.
                if (_Text != value)
                {
                    _Text = value;
                    OnTextChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// Draws the item using the specified <see cref="Graphics"/> context.
        /// </summary>
        public override void Draw(Graphics gfx)
        {
            base.Draw(gfx);

            // The text is drawn in the ForeColor property.
            Color textColor = ForeColor;

            // The current hint is saved and restored afterwards so the change does not carry over
            // into later drawing on the same Graphics.
            TextRenderingHint tmphint = gfx.TextRenderingHint;
            gfx.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            // TextRenderer lays the text out inside ButtonRectangle using the TextFormat flags, so
            // with the defaults a string wider than the rectangle stays on one line.
            TextRenderer.DrawText(gfx,
                Text,
                ParentForm.Font,
                ButtonRectangle,
                textColor,
                TextFormat);

            gfx.TextRenderingHint = tmphint;
        }

        /// <summary>
        /// Occurs when the WindowButton is clicked.
        /// </summary>
        public override void OnClick(EventArgs e)
        {
            // This method only forwards to the base, which raises Click.
            base.OnClick(e);
        }
    }

    /// <summary>
    /// Provides data for the WindowButtonClicked event.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ClickedEventArgs : EventArgs
    {
        /// <summary>
        /// Wraps the button that was clicked; Button cannot be changed after construction.
        /// </summary>
        public ClickedEventArgs(WindowButtonBase button) => Button = button;
        public WindowButtonBase Button { get; }
    }

    /// <summary>
    /// Abstract base for window buttons. It is not a control, so it gets painting only through Draw
    /// and input only through the public On methods. Its ButtonRectangle, Parent, ParentForm and
    /// MetroForm can be set only by code in this assembly.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public abstract class WindowButtonBase : IDisposable
    {
        #region Fields 

        /// <summary>
        /// Set when the first Dispose call finishes, so repeated calls do nothing.
        /// </summary>
        private bool disposedValue;

        private bool _Checked = false;
        private string? _Tag = null;

        private Rectangle _ButtonRectangle = Rectangle.Empty;
        private ButtonStates _State = ButtonStates.Normal;
        private string _ToolTip = "";
        private Color _foreColor = SystemColors.ControlText;
        private Cursor _Cursor = Cursors.Default;
        private bool _Enabled = true;
        private bool _Visible = true;
        private bool _Responsive = true;
        /// <summary>
        /// Default size is 32 by 32; the separator constructors replace only the width.
        /// </summary>
        private Size _Size = new(32, 32);
        /// <summary>
        /// Default padding is 12 on the right only; the text and separator buttons override it in
        /// their constructors.
        /// </summary>
        private Padding _Padding = new(0, 0, 12, 0);

        private string _Key = "";
        #endregion

        /// <summary>
        /// The null-conditional Theme access leaves these brushes null when no theme exists at
        /// construction, and Draw then skips the matching fill.
        /// </summary>
        public virtual Brush? HoverBackBrush { get; set; } = MetroDesignManager.Theme?.WindowGlyphsHover.BackBrush;

        public virtual Brush? PressedBackBrush { get; set; } = MetroDesignManager.Theme?.WindowGlyphsPressed.BackBrush;

        /// <summary>
        /// The gradient is fixed in Graphics coordinates from y 0 to y 32, not relative to
        /// ButtonRectangle. It fades from the accent colour at the top to transparent at y 32, and
        /// the default wrap mode repeats the pattern below that. Without a theme, the start colour
        /// falls back to SystemColors.Control.
        /// </summary>
        public virtual Brush? CheckedBackBrush { get; set; } = new LinearGradientBrush(
            new Rectangle(0, 0, 100, 32),
            MetroDesignManager.Theme?.Accent.Light6 ?? SystemColors.Control,
            Color.Transparent,
            LinearGradientMode.Vertical);

        /// <summary>
        /// The handler is unsubscribed when the button is disposed.
        /// </summary>
        protected WindowButtonBase() => MetroDesignManager.ThemeChanged += MetroDesignManager_ThemeChanged;

        /// <summary>
        /// Stays null until the button is attached, and GetButtonPoint returns Point.Empty while it
        /// is null.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowButtons? Parent { get; internal set; } = null;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Form? ParentForm { get; internal set; } = null;

        /// <summary>
        /// Typed reference to the hosting form when it is a MetroForm. UseDeactivatedStyle and the
        /// subclasses read the deactivated flag through it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MetroForm? MetroForm { get; internal set; } = null;

        #region "Rectangle"

        /// <summary>
        /// Occurs when the value of the <see cref="ButtonRectangle"/> property changes.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Rectangle), "0,0,0,0")]
        [Description("Gets the rectangle in which to paint this button.")]
        public event EventHandler? ButtonRectangleChanged;

        protected virtual void OnButtonRectangleChanged()
        {
            ButtonRectangleChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the rectangle in which to paint this button.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Rectangle), "0,0,0,0")]
        [Description("The rectangle in which to paint this button.")]
        public Rectangle ButtonRectangle
        {
            get { return _ButtonRectangle; }
            // Rectangle equality compares both location and size, so assigning an identical
            // rectangle raises nothing.
            internal set
            {
                if (_ButtonRectangle != value)
                {
                    _ButtonRectangle = value;
                    OnButtonRectangleChanged();
                }
            }
        }
        #endregion

        #region "State"

        /// <summary>
        /// Occurs when the state of the the button changes.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(ButtonStates), "Normal")]
        [Description("The state of the button.")]
        public event EventHandler? StateChanged;

        protected virtual void OnStateChanged()
        {
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the state of the the button.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(ButtonStates), "Normal")]
        [Description("The state of the button. Default: Normal")]
        public ButtonStates State
        {
            get { return _State; }
            set
            {
                // Subclass Draw methods read State, but changing it here only raises StateChanged
                // and requests no repaint.
                if (_State != value)
                {
                    _State = value;
                    OnStateChanged();
                }
            }
        }

        /// <summary>
        /// Gets whether the parent form uses its deactivated style.
        /// </summary>
        [Category("Appearance")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseDeactivatedStyle { get => MetroForm?.UseDeactivatedStyle ?? false; }

        #endregion

        #region "Checked"

        /// <summary>
        /// Occurs when the <see cref="Checked"/> property has changed.
        /// </summary>
        [Category("Appearance")]
        [Description("The checked state of the button.")]
        public event EventHandler? CheckedChanged;

        /// <summary>
        /// Raises the <see cref="CheckedChanged"/> event.
        /// </summary>
        protected virtual void OnCheckedChanged()
        {
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets whether the button is checked (pressed).
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        [Description("Determines whether the button is checked. Default: False")]
        public bool Checked
        {
            get { return _Checked; }
            set
            {
                if (_Checked != value)
                {
                    _Checked = value;
                    // Checked affects painting only through Draw, which fills CheckedBackBrush
                    // beneath any pressed or hover fill.
                    OnCheckedChanged();
                }
            }
        }
        #endregion

        #region "ToolTip"

        /// <summary>
        /// Occurs when the <see cref="ToolTip"/> text has changed.
        /// </summary>
        [Category("Appearance")]
        [Description("The tooltip text for the button.")]
        public event EventHandler? ToolTipChanged;

        protected virtual void OnToolTipChanged()
        {
            ToolTipChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the tooltip text for this button.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue("")]
        [Description("The tooltip text for the button.")]
        public virtual string ToolTip
        {
            get { return _ToolTip; }
            set
            {
                if (_ToolTip != value)
                {
                    _ToolTip = value;
                    OnToolTipChanged();
                }
            }
        }
        #endregion

        #region "ForeColor"

        /// <summary>
        /// Occurs when the <see cref="ForeColor"/> color of the button has changed.
        /// </summary>
        public event EventHandler? ForeColorChanged;

        protected virtual void OnForeColorChanged()
        {
            ForeColorChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the <see cref="ForeColor"/> for this button.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Description("The text color for the button. Default: SystemColors.ControlText")]
        public Color ForeColor
        {
            get { return _foreColor; }
            set
            {
                // Colours are compared by ARGB value. Assigning Color.FromArgb(255, 255, 0, 0)
                // over Color.Red therefore raises no event and keeps the stored named colour.
                if (!_foreColor.ToArgb().Equals(value.ToArgb()))
                {
                    _foreColor = value;
                    OnForeColorChanged();
                }
            }
        }
        #endregion

        #region "Cursor"

        /// <summary>
        /// Occurs when the cursor to show when this button is hovered over has changed.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Cursor), "Default")]
        [Description("The cursor to show when the mouse is moved over the button.")]
        public event EventHandler? CursorChanged;

        protected virtual void OnCursorChanged()
        {
            CursorChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the cursor to show when hovering over the <see cref="WindowButtonBase"/>
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Cursor), "Default")]
        [Description("The cursor to show when the mouse is moved over the button. Default: Default")]
        public Cursor Cursor
        {
            get { return _Cursor; }
            set
            {
                if (_Cursor != value)
                {
                    _Cursor = value;
                    OnCursorChanged();
                }
            }
        }
        #endregion

        #region "Enabled"

        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("The enabled state of the button.")]
        public event EventHandler? EnabledChanged;

        protected virtual void OnEnabledChanged()
        {
            EnabledChanged?.Invoke(this, EventArgs.Empty);
        }


        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("The enabled state of the button. Default: True")]
        public bool Enabled
        {
            get { return _Enabled; }
            set
            {
                if (_Enabled != value)
                {
                    _Enabled = value;
                    // SettingsWindowButton reads Enabled to choose its deactivated glyph brush;
                    // the base Draw does not consult it.
                    OnEnabledChanged();
                }
            }
        }
        #endregion

        #region "Visible"

        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("The visibility state of the button.")]
        public event EventHandler? VisibleChanged;

        protected virtual void OnVisibleChanged()
        {
            VisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("Determines whether the button is visible. Default: True")]
        public bool Visible
        {
            get { return _Visible; }
            set
            {
                if (_Visible != value)
                {
                    _Visible = value;
                    // Visible only raises VisibleChanged here, and the base Draw does not read it.
                    OnVisibleChanged();
                }
            }
        }
        #endregion

        #region "Responsive"

        /// <summary>
        /// Occurs when the property <see cref="Responsive"/> changes.
        /// </summary>
        public event EventHandler? ResponsiveChanged;

        /// <summary>
        /// Raises the <see cref="ResponsiveChanged"/> event.
        /// </summary>
        protected virtual void OnResponsiveChanged()
        {
            ResponsiveChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets a boolean value determining whether the specific <see cref="WindowButtonBase"/>
        /// should react to user events.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Determines whether the Button should react to user events. Default: True")]
        public bool Responsive
        {
            get { return _Responsive; }
            set
            {
                if (_Responsive != value)
                {
                    // The settings and shade mouse-up handlers return early when this is false,
                    // though the base MouseUp event still fires first.
                    _Responsive = value;
                    OnResponsiveChanged();
                }
            }
        }
        #endregion

        #region "Size"

        /// <summary>
        /// Occurs when the value of the <see cref="Size"/> property changes.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Size), "32,32")]
        [Description("The size of the button.")]
        public event EventHandler? SizeChanged;

        protected virtual void OnSizeChanged()
        {
            SizeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the size of the button.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Size), "32,32")]
        [Description("The width and height of the button. Default: 32, 32")]
        public Size Size
        {
            get { return _Size; }
            set
            {
                if (_Size != value)
                {
                    // Size equality compares width and height together.
                    _Size = value;
                    OnSizeChanged();
                }
            }
        }
        #endregion

        #region "Padding"

        /// <summary>
        /// Occurs when the <see cref="Padding"/> property has changed.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Padding), "0,0,12,0")]
        [Description("The padding to place around the button.")]
        public event EventHandler? PaddingChanged;

        protected virtual void OnPaddingChanged()
        {
            PaddingChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the padding spacing to place around the button.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Padding), "0,0,12,0")]
        [Description("The padding to place around the button. Default: 0, 0, 12, 0")]
        public Padding Padding
        {
            get { return _Padding; }
            set
            {
                if (_Padding != value)
                {
                    _Padding = value;
                    OnPaddingChanged();
                }
            }
        }
        #endregion

        #region "Key"

        /// <summary>
        /// Occurs when the <see cref="Key"/> property changes.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue("")]
        [Description("A key that identifies the item.")]
        public event EventHandler? KeyChanged;

        protected virtual void OnKeyChanged()
        {
            KeyChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the key for the button.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue("")]
        [Description("A key that identifies the button.")]
        public string Key
        {
            get { return _Key; }
            set
            {
                if (_Key != value)
                {
                    _Key = value;
                    // SettingsWindowButton uses this to tag itself with SETTINGS, and any change
                    // raises KeyChanged.
                    OnKeyChanged();
                }
            }
        }
        #endregion

        #region "Tag"

        /// <summary>
        /// Occurs when the value of the <see cref="Tag"/> property changes.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(typeof(object), null)]
        [Description("An object that contains data to associate with the item.")]
        public event EventHandler? TagChanged;

        protected virtual void OnTagChanged()
        {
            TagChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets an object that contains additional data.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(typeof(object), null)]
        [Description("summary")]
        public string? Tag
        {
            get { return _Tag; }
            set
            {
                if (_Tag != value)
                {
                    // Strings are compared by value, and null to null counts as no change.
                    _Tag = value;
                    OnTagChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// Draws the item using the specified <see cref="Graphics"/> context.
        /// </summary>
        public virtual void Draw(Graphics gfx)
        {
            // Checked
            if (Checked && CheckedBackBrush is not null)
            {
                // The checked fill goes down first, so a pressed or hover fill is painted on top
                // of it.
                gfx.FillRectangle(CheckedBackBrush, ButtonRectangle);
            }

            // Pressed
            if (State == ButtonStates.Pressed && PressedBackBrush is not null)
            {
                gfx.FillRectangle(PressedBackBrush, ButtonRectangle);
                // This return ends only the base method, so a subclass that called base.Draw still
                // paints its glyph afterwards. It also means the pressed state never receives the
                // hover fill as well.
                return;
            }

            // Hover
            if (State == ButtonStates.Hover && HoverBackBrush is not null)
            {
                gfx.FillRectangle(HoverBackBrush, ButtonRectangle);
            }
        }

        #region "Mouse Events"

        public event MouseEventHandler? MouseMove;

        /// <summary>
        /// The mouse entry points are public so the button's owner can forward input to it. Each
        /// raises the matching event with the given args unchanged.
        /// </summary>
        public virtual void OnMouseMove(MouseEventArgs e)
        {
            MouseMove?.Invoke(this, e);
        }

        public event MouseEventHandler? MouseDown;

        public virtual void OnMouseDown(MouseEventArgs e)
        {
            MouseDown?.Invoke(this, e);
        }

        public event EventHandler<MouseEventArgs>? MouseUp;

        public virtual void OnMouseUp(MouseEventArgs e)
        {
            MouseUp?.Invoke(this, e);
        }
        #endregion

        #region "Button Click"

        public event EventHandler<EventArgs>? Click;

        /// <summary>
        /// Raises Click; PerformClick routes through here, so subclass overrides run too.
        /// </summary>
        public virtual void OnClick(EventArgs e) => Click?.Invoke(this, e);
        #endregion

        protected virtual void MetroDesignManager_ThemeChanged(object sender, ThemeChangedEventArgs e)
        {
            // The brush is rebuilt from the new theme with the same fixed rectangle and gradient
            // mode as the initializer.
            CheckedBackBrush = new LinearGradientBrush(new Rectangle(0, 0, 100, 32),
                MetroDesignManager.Theme.Accent.Light6,
                Color.Transparent,
                LinearGradientMode.Vertical);
            // Any HoverBackBrush a caller assigned is replaced here, while PressedBackBrush keeps
            // the value it had from construction.
            HoverBackBrush = MetroDesignManager.Theme.WindowGlyphsHover.BackBrush;
        }

        /// <summary>
        /// Returns a Point representing an universal screen point
        /// relative to the button.
        /// </summary>
        public Point GetButtonPoint(ButtonLocation relativeLocation,
            int topPadding = 1,
            int rightPadding = 0,
            int bottomPadding = 0,
            int leftPadding = 0
            )
        {
            // Without a parent strip there is no screen reference, so the empty point is returned.
            if (Parent is null) return Point.Empty;
            // The strip's display rectangle in screen coordinates is the origin, and
            // ButtonRectangle.Left is added to it. Y is taken from the strip top plus the button
            // height, not from ButtonRectangle.Top.
            Rectangle parentDr = Parent.RectangleToScreen(Parent.DisplayRectangle);

            switch (relativeLocation)
            {
                case ButtonLocation.TopRight:
                    return new(parentDr.X + ButtonRectangle.Left + ButtonRectangle.Width,
                        parentDr.Y + topPadding);

                case ButtonLocation.TopLeft:
                    return new(parentDr.X + ButtonRectangle.Left,
                        parentDr.Y + topPadding);

                case ButtonLocation.MiddleCentre:
                    return new(parentDr.X + ButtonRectangle.Left + (ButtonRectangle.Width / 2),
                        parentDr.Y + (ButtonRectangle.Height / 2) + topPadding);

                case ButtonLocation.BottomLeft:
                    // Bottom points sit 3 pixels above the button's lower edge once topPadding is
                    // added. For example, a strip at screen (500, 100) with Left 64, Height 32 and
                    // topPadding 1 gives (564, 130).
                    return new(parentDr.X + ButtonRectangle.Left,
                        parentDr.Y + ButtonRectangle.Height + topPadding - 3);

                case ButtonLocation.BottomRight:
                    return new(parentDr.X + ButtonRectangle.Left + ButtonRectangle.Width,
                        parentDr.Y + ButtonRectangle.Height + topPadding - 3);
            }

            // Any ButtonLocation value without a case yields the empty point.
            return Point.Empty;
        }

        /// <summary>
        /// Uses the bottom-left anchor and passes each side of the padding through as the matching
        /// offset.
        /// </summary>
        public Point GetButtonPoint(Padding padding) => this.GetButtonPoint(ButtonLocation.BottomLeft, padding.Top, padding.Right, padding.Bottom, padding.Left);
        /// <summary>
        /// Bottom-left with topPadding 1, as in the worked example above.
        /// </summary>
        public Point GetButtonPoint() => this.GetButtonPoint(ButtonLocation.BottomLeft, 1, 0, 0, 0);

        /// <summary>
        /// Goes through the virtual OnClick, so subclass overrides of OnClick run as well.
        /// </summary>
        public void PerformClick() => this.OnClick(EventArgs.Empty);

        public void UpdateColors() { }

        /// <summary>
        /// Unsubscribes from theme changes and marks the object as disposed; none of the brushes it holds are released here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // ThemeChanged is static, so it holds a reference to this button until this
                    // line removes the handler.
                    MetroDesignManager.ThemeChanged -= MetroDesignManager_ThemeChanged;
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }
    }

    /// <summary>
    /// Contains a set of constant strings that are used for retrieving default WindowButton objects
    /// from a FormBorder object.
    /// </summary>
    internal class WindowButtonKeys
    {
        /// <summary>
        /// These keys all share an internal prefix, which keeps them distinct from plain keys such
        /// as the SETTINGS key set by SettingsWindowButton.
        /// </summary>
        internal const string CLOSE_WINDOW_BUTTON = "Internal:VELBEREX_CLOSE";
        internal const string MINIMIZE_TO_SYSTRAY_WINDOW_BUTTON = "Internal:VELBEREX_MINIMIZE_TO_SYSTRAY";
        internal const string MINIMIZE_WINDOW_BUTTON = "Internal:VELBEREX_MINIMIZE";
        internal const string MAXIMIZE_WINDOW_BUTTON = "Internal:VELBEREX_MAXIMIZE";
        internal const string SHADE_WINDOW_BUTTON = "Internal:VELBEREX_SHADE";
        internal const string SEPARATOR_WINDOW_BUTTON = "Internal:VELBEREX_SEPARATOR";
        internal const string SETTINGS_WINDOW_BUTTON = "Internal:VELBEREX_SETTINGS";
        internal const string HELP_WINDOW_BUTTON = "Internal:VELBEREX_HELP";
    }
}
