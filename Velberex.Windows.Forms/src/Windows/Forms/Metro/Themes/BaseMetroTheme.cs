using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text.Json.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Velberex.Windows.Forms.Metro.Themes
{
    /// <summary>
    /// Holds the named colour ranges of a theme. SetAccent rebuilds the active ranges from one base
    /// colour, while the Deactivated ranges keep their initial values unless a subclass changes
    /// them.
    /// </summary>
    public class BaseMetroTheme
    {
        /// <summary>
        /// Protected so only subclasses construct themes; Copy can still call it because it runs
        /// inside this class.
        /// </summary>
        protected BaseMetroTheme()
        {
        }

        /// <summary>
        /// The unique name that describes the current theme.
        /// </summary>
        public string Name { get; set; } = "Unknown";

        /// <summary>
        /// Gets or sets the version of this metro theme.
        /// </summary>
        public Version Version { get; set; } = new System.Version(1, 0, 0);

        /// <summary>
        /// Gets or sets descriptive information about the theme.
        /// </summary>
        public ThemeInformation Information { get; set; } = new ThemeInformation();

        /// <summary>
        /// Occurs after the current Metro UI theme's accent color changes.
        /// </summary>
        public event EventHandler AccentChanged;

        /// <summary>
        /// Occurs after the current Metro UI theme's accent color changes.
        /// </summary>
        protected virtual void OnAccentChanged() => AccentChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Gets or sets the known theme this theme represents, if any.
        /// </summary>
        public KnownMetroThemes? KnownTheme { get; set; }

        /// <summary>
        /// Gets or sets the GUID.
        /// </summary>
        /// 
        /// <value>
        /// The GUID.
        /// </value>
        public string Guid { get; set; }

        /// <exclude/>
        public bool IsEditable { get; set; }

        private Color _LightColor = Color.White;
        /// <exclude/>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "White")]
        [Description("Determines the color that is considered \"light\" for the theme.")]
        public Color LightColor
        {
            get => _LightColor;
            set
            {
                // Setting the same colour raises no event, so repaint handlers only run on a real
                // change.
                if (_LightColor != value)
                {
                    _LightColor = value;
                    OnLightColorChanged();
                }
            }
        }

        /// <summary>
        /// Occurs after the LightColor property changes. Used to alert controls that they need to repaint their areas that draw the light color.
        /// </summary>
        public event EventHandler LightColorChanged;

        /// <summary>
        /// Occurs after the LightColor property changes. Used to alert controls that they need to repaint their areas that draw the light color.
        /// </summary>
        protected virtual void OnLightColorChanged() => LightColorChanged?.Invoke(this, EventArgs.Empty);

        private Color _DarkColor = Color.Black;
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("Determines the color that is considered 'dark' for the theme.")]
        public Color DarkColor
        {
            get => _DarkColor;
            set
            {
                if (_DarkColor != value)
                {
                    _DarkColor = value;
                    OnDarkColorChanged();
                }
            }
        }

        /// <summary>
        /// Occurs after the DarkColor property changes. Used to alert controls that they need to repaint their areas that draw the dark color.
        /// </summary>
        public event EventHandler DarkColorChanged;

        /// <summary>
        /// Occurs after the DarkColor property changes. Used to alert controls that they need to repaint their areas that draw the dark color.
        /// </summary>
        protected virtual void OnDarkColorChanged() => DarkColorChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Gets the original accent color, even if any SetAccent* functions have been used.
        /// </summary>
        public Color? AccentOriginal { get; private set; }

        /// <summary>
        /// Starts from a system colour so GetColor returns something usable before SetAccent is
        /// called; SetAccent replaces the whole instance, so any references to the old range become
        /// stale.
        /// </summary>
        public ColorRange Accent { get; private set; } = new ColorRange(baseColor: SystemColors.HotTrack);

        /// <summary>
        /// Not read by SetAccent, so changing it raises its event but does not change Accent.
        /// </summary>
        private float _AccentSaturation = 0.8f;
        [Category("Appearance")]
        [DefaultValue(0.8f)]
        [Description("... stuff.")]
        public float AccentSaturation
        {
            get => _AccentSaturation;
            set
            {
                if (_AccentSaturation != value)
                {
                    _AccentSaturation = value;
                    OnAccentSaturationChanged();
                }
            }
        }

        /// <summary>
        /// Occurs after the AccentSaturation property changes.
        /// </summary>
        public event EventHandler AccentSaturationChanged;

        /// <summary>
        /// Occurs after the AccentSaturation property changes.
        /// </summary>
        protected virtual void OnAccentSaturationChanged() => AccentSaturationChanged?.Invoke(this, EventArgs.Empty);

        public ColorRange Window { get; private set; } = new ColorRange(baseColor: SystemColors.Window);

        LinearGradientMode _WindowGradientDirection = LinearGradientMode.Vertical;
        [Category("Appearance")]
        [DefaultValue(typeof(LinearGradientMode), "Vertical")]
        [Description("Determines the direction of the gradient for the form's caption. Default: Vertical")]
        public LinearGradientMode WindowGradientDirection
        {
            get => _WindowGradientDirection;
            set
            {
                if (_WindowGradientDirection != value)
                {
                    _WindowGradientDirection = value;
                    OnWindowGradientDirectionChanged();
                }
            }
        }

        /// <summary>
        /// Occurs after the WindowGradientDirection property changes.
        /// </summary>
        public event EventHandler WindowGradientDirectionChanged;

        /// <summary>
        /// Occurs after the WindowGradientDirection property changes.
        /// </summary>
        protected virtual void OnWindowGradientDirectionChanged() => WindowGradientDirectionChanged?.Invoke(this, EventArgs.Empty);

        public ColorRange WindowGradientStart { get; private set; } = new ColorRange(baseColor: SystemColors.HotTrack);

        private float _WindowGradientStartSaturation = 0.8f;
        [Category("Appearance")]
        [DefaultValue(0.8f)]
        [Description("... stuff.")]
        public float WindowGradientStartSaturation
        {
            get => _WindowGradientStartSaturation;
            set
            {
                if (_WindowGradientStartSaturation != value)
                {
                    _WindowGradientStartSaturation = value;
                    OnWindowGradientStartSaturationChanged();
                }
            }
        }

        /// <summary>
        /// Occurs after the WindowGradientStartSaturation property changes.
        /// </summary>
        public event EventHandler WindowGradientStartSaturationChanged;

        /// <summary>
        /// Occurs after the WindowGradientStartSaturation property changes.
        /// </summary>
        protected virtual void OnWindowGradientStartSaturationChanged() => WindowGradientStartSaturationChanged?.Invoke(this, EventArgs.Empty);

        public ColorRange WindowGradientEnd { get; private set; } = new ColorRange(Color.White);

        /// <summary>
        /// A value of 1 makes the lerp land on LightColor, so by default the gradient ends on the
        /// light colour.
        /// </summary>
        private float _WindowGradientEndSaturation = 1f;
        [Category("Appearance")]
        [DefaultValue(1f)]
        [Description("... stuff.")]
        public float WindowGradientEndSaturation
        {
            get => _WindowGradientEndSaturation;
            set
            {
                if (_WindowGradientEndSaturation != value)
                {
                    _WindowGradientEndSaturation = value;
                    OnWindowGradientEndSaturationChanged();
                }
            }
        }

        /// <summary>
        /// Occurs after the WindowGradientEndSaturation property changes.
        /// </summary>
        public event EventHandler WindowGradientEndSaturationChanged;

        /// <summary>
        /// Occurs after the WindowGradientEndSaturation property changes.
        /// </summary>
        protected virtual void OnWindowGradientEndSaturationChanged() => WindowGradientEndSaturationChanged?.Invoke(this, EventArgs.Empty);

        public ColorRange WindowBorder { get; private set; } = new ColorRange(baseColor: SystemColors.ActiveCaption);

        /// <summary>
        /// Zero makes the lerp in SetAccent return the base colour unchanged, so by default the
        /// border matches the accent.
        /// </summary>
        private float _WindowBorderSaturation = 0f;
        [Category("Appearance")]
        [DefaultValue(0f)]
        [Description("... stuff.")]

        public float WindowBorderSaturation
        {
            get => _WindowBorderSaturation;
            set
            {
                if (_WindowBorderSaturation != value)
                {
                    _WindowBorderSaturation = value;
                    OnWindowBorderSaturationChanged();
                }
            }
        }

        /// <summary>
        /// Occurs after the WindowBorderSaturation property changes.
        /// </summary>
        public event EventHandler WindowBorderSaturationChanged;

        /// <summary>
        /// Occurs after the WindowBorderSaturation property changes.
        /// </summary>
        protected virtual void OnWindowBorderSaturationChanged() => WindowBorderSaturationChanged?.Invoke(this, EventArgs.Empty);

        public ColorRange WindowGlyphs { get; private set; } = new ColorRange(Color.Black);

        public ColorRange WindowGlyphsHover { get; private set; } = new ColorRange(Color.FromArgb(32, Color.Black));

        public ColorRange WindowGlyphsPressed { get; private set; } = new ColorRange(Color.FromArgb(16, Color.Black));

        public ColorRange ListView { get; private set; } = new ColorRange(baseColor: SystemColors.Window);

        /// <summary>
        /// Built with the parameterless constructor, so BackColor is empty and BackBrush and
        /// BackPen are null until SetAccent gets a list view item colour or SetColor is called.
        /// </summary>
        public ColorRange ListViewItem { get; private set; } = new ColorRange();

        public ColorRange ControlText { get; private set; } = new ColorRange(baseColor: SystemColors.ControlText);

        public ColorRange SubtitleText { get; private set; } = new ColorRange(baseColor: SystemColors.MenuHighlight);

        private float _SubtitleTextSaturation = 0.3f;
        [Category("Appearance")]
        [DefaultValue(0.3f)]
        [Description("... stuff.")]
        public float SubtitleTextSaturation
        {
            get => _SubtitleTextSaturation;
            set
            {
                if (_SubtitleTextSaturation != value)
                {
                    _SubtitleTextSaturation = value;
                    OnSubtitleTextSaturationChanged();
                }
            }
        }

        /// <summary>
        /// Occurs after the SubtitleTextSaturation property changes.
        /// </summary>
        public event EventHandler SubtitleTextSaturationChanged;

        /// <summary>
        /// Occurs after the SubtitleTextSaturation property changes.
        /// </summary>
        protected virtual void OnSubtitleTextSaturationChanged() => SubtitleTextSaturationChanged?.Invoke(this, EventArgs.Empty);

        /// <exclude/>
        public virtual void ThemeSet() { }

        /// <exclude/>
        public virtual void ThemeUnset() { }

        /// <summary>
        /// Sets the current accent color/theme.
        /// </summary>
        /// <param name="baseColor">Primary and accent color of the theme</param>
        /// <param name="lightColor">Contrast color of the theme, usually white or similar</param>
        /// <param name="darkColor">Dark contrast color of the theme, nearly always black</param>
        /// <param name="listViewItemColor">Optional back color for list view items</param>
        public void SetAccent(Color baseColor, Color? lightColor = null, Color? darkColor = null, Color? listViewItemColor = null)
        {
            // Color.Empty is the only value treated as missing; a transparent but named colour
            // passes this check.
            if (baseColor.IsEmpty)
            {
                throw new ArgumentNullException(nameof(baseColor), "Parameter needs to specify the color that is the main accent color of the Metro theme.");
            }

            // The light and dark colours are applied first because every range built below reads
            // LightColor and DarkColor. Each property raises its change event before AccentChanged
            // fires.
            if (lightColor != null) LightColor = lightColor.Value;
            if (darkColor != null) DarkColor = darkColor.Value;

            // Only the first base colour is kept, so AccentOriginal survives later SetAccent
            // calls.
            if (!AccentOriginal.HasValue)
            {
                AccentOriginal = baseColor;
            }

            //Set Accent

            Accent = new ColorRange(baseColor, LightColor, DarkColor);

            //Set Window

            Window = new ColorRange(Color.White, LightColor, DarkColor);
            // Lerp runs from the base colour toward the light colour by the saturation value. For
            // example, a saturation of 0.8 gives a colour 80% of the way to LightColor, and 0
            // keeps the base colour.
            WindowBorder = new ColorRange(ColorExtensions.Lerp(baseColor, this.LightColor, WindowBorderSaturation), this.LightColor, this.DarkColor);
            WindowGradientStart = new ColorRange(ColorExtensions.Lerp(baseColor, this.LightColor, WindowGradientStartSaturation), this.LightColor, this.DarkColor);
            WindowGradientEnd = new ColorRange(ColorExtensions.Lerp(baseColor, this.LightColor, WindowGradientEndSaturation), this.LightColor, this.DarkColor);

            //Set ControlText

            ControlText = new ColorRange(DarkColor, LightColor, DarkColor);

            //Set SubtitleText

            SubtitleText = new ColorRange(ColorExtensions.Lerp(baseColor, this.DarkColor, SubtitleTextSaturation), LightColor, DarkColor);

            //Set ListView

            ListView = new ColorRange(Color.White, LightColor, DarkColor);
            // Without a list view item colour, ListViewItem keeps its earlier range, which may
            // still have an empty BackColor.
            if (listViewItemColor != null) ListViewItem = new ColorRange(listViewItemColor.Value, LightColor, DarkColor);

            // Raised only after every range is replaced, so handlers read a complete set of
            // colours. The individual saturation events are not raised here.
            OnAccentChanged();
        }

        /// <summary>
        /// Gets a color value based on the current metro ui theme.
        /// </summary>
        /// <param name="control">Control for theme color</param>
        /// <param name="color">Color value</param>
        /// <param name="defaultColor">Default color for the value that is return if the color specified is <see cref="MetroColor.Default"/></param>
        /// <returns>A color dependent on control, color, and defaultcolor</returns>
        public Color GetColor(Control control, MetroColor color, Color? defaultColor = null)
        {
            // Light returns a fixed colour rather than a theme range. WindowGlyphsPressed and the
            // deactivated border, glyph and gradient ranges have no case here.
            switch (color)
            {
                //
                //General
                //
                case MetroColor.Dark:
                    return ControlText.BackColor;
                case MetroColor.Light:
                    return Color.DarkGray;
                case MetroColor.White:
                    return Color.White;

                //
                //Accent Color
                //

                case MetroColor.Accent:
                    return Accent.BackColor;
                case MetroColor.AccentLight1:
                    return Accent.Light1;
                case MetroColor.AccentLight2:
                    return Accent.Light2;
                case MetroColor.AccentLight3:
                    return Accent.Light3;
                case MetroColor.AccentLight4:
                    return Accent.Light4;
                case MetroColor.AccentLight5:
                    return Accent.Light5;
                case MetroColor.AccentLight6:
                    return Accent.Light6;
                case MetroColor.AccentLight7:
                    return Accent.Light7;
                case MetroColor.AccentLight8:
                    return Accent.Light8;
                case MetroColor.AccentLight9:
                    return Accent.Light9;
                case MetroColor.AccentDark1:
                    return Accent.Dark1;
                case MetroColor.AccentDark2:
                    return Accent.Dark2;
                case MetroColor.AccentDark3:
                    return Accent.Dark3;
                case MetroColor.AccentDark4:
                    return Accent.Dark4;
                case MetroColor.AccentDark5:
                    return Accent.Dark5;
                case MetroColor.AccentDark6:
                    return Accent.Dark6;
                case MetroColor.AccentDark7:
                    return Accent.Dark7;
                case MetroColor.AccentDark8:
                    return Accent.Dark8;
                case MetroColor.AccentDark9:
                    return Accent.Dark9;
                case MetroColor.AccentSubtitle:
                    return SubtitleText.BackColor;

                //
                //ListView
                //

                case MetroColor.ListView:
                    return ListView.BackColor;
                case MetroColor.ListViewItem:
                    return ListViewItem.BackColor;

                //
                //ControlText
                //

                case MetroColor.ControlText:
                    return ControlText.BackColor;

                //
                //Window
                //

                case MetroColor.Window:
                    return Window.BackColor;
                case MetroColor.WindowGradientStart:
                    return WindowGradientStart.BackColor;
                case MetroColor.WindowGradientEnd:
                    return WindowGradientEnd.BackColor;
                case MetroColor.WindowBorder:
                    return WindowBorder.BackColor;
                case MetroColor.WindowGlyph:
                    return WindowGlyphs.BackColor;
                case MetroColor.WindowGlyphHover:
                    return WindowGlyphsHover.BackColor;

                //
                //Deactivated
                //

                case MetroColor.DeactivatedAccent:
                    return DeactivatedAccent.BackColor;
                case MetroColor.DeactivatedControlText:
                    return DeactivatedControlText.BackColor;
                case MetroColor.DeactivatedListView:
                    return DeactivatedListView.BackColor;
                case MetroColor.DeactivatedSubtitle:
                    return DeactivatedSubtitleText.BackColor;
                case MetroColor.DeactivatedWindow:
                    return DeactivatedWindow.BackColor;

                //
                //System
                //

                case MetroColor.ForeColor:
                    // Reads the colour straight from the control, so control must not be null for
                    // these two values. The other cases never touch it.
                    return control.ForeColor;
                case MetroColor.BackColor:
                    return control.BackColor;
                default:
                    // Unknown values fall back to defaultColor, or to Color.Empty when none is
                    // given.
                    return defaultColor ?? Color.Empty;
            }
        }

        public ColorRange DeactivatedAccent { get; private set; } = new ColorRange(baseColor: SystemColors.ControlDarkDark);

        public ColorRange DeactivatedWindow { get; private set; } = new ColorRange(baseColor: SystemColors.Window);

        /// <summary>
        /// Unlike the other ranges these have public setters, so callers can replace them outright.
        /// </summary>
        public ColorRange DeactivatedWindowGradientStart { get; set; } = new ColorRange(baseColor: SystemColors.ScrollBar);

        public ColorRange DeactivatedWindowGradientEnd { get; set; } = new ColorRange(baseColor: SystemColors.Window);

        public ColorRange DeactivatedWindowBorder { get; private set; } = new ColorRange(baseColor: SystemColors.ControlDarkDark);

        public ColorRange DeactivatedWindowGlyphs { get; private set; } = new ColorRange(baseColor: SystemColors.ControlDark);

        public ColorRange DeactivatedControlText { get; private set; } = new ColorRange(baseColor: SystemColors.ControlDarkDark);

        public ColorRange DeactivatedListView { get; private set; } = new ColorRange(baseColor: SystemColors.Window);

        public ColorRange DeactivatedSubtitleText { get; private set; } = new ColorRange(baseColor: SystemColors.ControlDark);

        /// <summary>
        /// Gets a deep copy of the theme.
        /// </summary>
        /// <returns>A deep copy</returns>
        public BaseMetroTheme Copy()
        {
            // Copies the colour ranges only. The saturation values, gradient direction,
            // LightColor, DarkColor, AccentOriginal and IsEditable stay at their defaults, and no
            // event handlers are carried over. string.Copy(Guid) requires Guid to be set.
            return new BaseMetroTheme()
            {
                Name = string.Copy(Name),
                Version = (Version)Version.Clone(),
                Guid = string.Copy(Guid),
                KnownTheme = KnownTheme,

                Information = Information.Copy(),

                Accent = Accent.Copy(),
                ControlText = ControlText.Copy(),
                ListView = ListView.Copy(),
                ListViewItem = ListViewItem.Copy(),
                SubtitleText = SubtitleText.Copy(),
                Window = Window.Copy(),
                WindowBorder = WindowBorder.Copy(),
                WindowGlyphs = WindowGlyphs.Copy(),
                WindowGlyphsHover = WindowGlyphsHover.Copy(),
                WindowGlyphsPressed = WindowGlyphsPressed.Copy(),
                WindowGradientEnd = WindowGradientEnd.Copy(),
                WindowGradientStart = WindowGradientStart.Copy(),

                DeactivatedAccent = DeactivatedAccent.Copy(),
                DeactivatedControlText = DeactivatedControlText.Copy(),
                DeactivatedListView = DeactivatedListView.Copy(),
                DeactivatedSubtitleText = DeactivatedSubtitleText.Copy(),
                DeactivatedWindow = DeactivatedWindow.Copy(),
                DeactivatedWindowBorder = DeactivatedWindowBorder.Copy(),
                DeactivatedWindowGlyphs = DeactivatedWindowGlyphs.Copy(),
                DeactivatedWindowGradientEnd = DeactivatedWindowGradientEnd.Copy(),
                DeactivatedWindowGradientStart = DeactivatedWindowGradientStart.Copy(),
            };
        }
    }

    /// <summary>
    /// Represents a color range and additional metro properties of Metro UI: ControlText, ListView-BackColor, ListView-BackColorAlt, Accent, Dark/light variants - depends on the accent color.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ColorRange
    {
        /// <summary>
        /// A mirror of BackColor set by SetColor; the shades and the brush are computed from this
        /// field.
        /// </summary>
        private Color backColor = Color.Empty;
        public Color LightColor { get; private set; } = Color.White;
        public Color DarkColor { get; private set; } = Color.Black;

        /// <summary>
        /// Constructs class from the given colors
        /// </summary>
        public ColorRange(Color baseColor, Color? lightColor = null, Color? darkColor = null)
        {
            SetColor(baseColor, lightColor, darkColor);
        }

        /// <summary>
        /// Leaves BackColor empty, so SetColor with no back colour will throw until one is
        /// supplied.
        /// </summary>
        public ColorRange()
        {

        }

        /// <summary>
        /// Gets the back color of the current metro color range
        /// </summary>
        public Color BackColor { get; private set; }

        /// <summary>
        /// Gets a solid brush of the current color range's back color
        /// </summary>
        public Brush BackBrush { get; private set; }

        /// <summary>
        /// Gets a pen of the current color range's back color
        /// </summary>
        public Pen BackPen { get; private set; }

        ///////////////////////////////////////////

        /// <summary>
        /// Gets a lighter color using back color and light color (10%)
        /// </summary>
        public Color Light1 { get; private set; }

        /// <summary>
        /// Gets a lighter color using back color and light color (20%)
        /// </summary>
        public Color Light2 { get; private set; }

        /// <summary>
        /// Gets a lighter color using back color and light color (30%)
        /// </summary>
        public Color Light3 { get; private set; }

        /// <summary>
        /// Gets a lighter color using back color and light color (40%)
        /// </summary>
        public Color Light4 { get; private set; }

        /// <summary>
        /// Gets a lighter color using back color and light color (50%)
        /// </summary>
        public Color Light5 { get; private set; }

        /// <summary>
        /// Gets a lighter color using back color and light color (60%)
        /// </summary>
        public Color Light6 { get; private set; }

        /// <summary>
        /// Gets a lighter color using back color and light color (70%)
        /// </summary>
        public Color Light7 { get; private set; }

        /// <summary>
        /// Gets a lighter color using back color and light color (80%)
        /// </summary>
        public Color Light8 { get; private set; }

        /// <summary>
        /// Gets a lighter color using back color and light color (90%)
        /// </summary>
        public Color Light9 { get; private set; }

        ///////////////////////////////////////////

        /// <summary>
        /// Gets a darker color using back color and dark color (10%)
        /// </summary>
        public Color Dark1 { get; private set; }

        /// <summary>
        /// Gets a darker color using back color and dark color (20%)
        /// </summary>
        public Color Dark2 { get; private set; }

        /// <summary>
        /// Gets a darker color using back color and dark color (30%)
        /// </summary>
        public Color Dark3 { get; private set; }

        /// <summary>
        /// Gets a darker color using back color and dark color (40%)
        /// </summary>
        public Color Dark4 { get; private set; }

        /// <summary>
        /// Gets a darker color using back color and dark color (50%)
        /// </summary>
        public Color Dark5 { get; private set; }

        /// <summary>
        /// Gets a darker color using back color and dark color (60%)
        /// </summary>
        public Color Dark6 { get; private set; }

        /// <summary>
        /// Gets a darker color using back color and dark color (70%)
        /// </summary>
        public Color Dark7 { get; private set; }

        /// <summary>
        /// Gets a darker color using back color and dark color (80%)
        /// </summary>
        public Color Dark8 { get; private set; }

        /// <summary>
        /// Gets a darker color using back color and dark color (90%)
        /// </summary>
        public Color Dark9 { get; private set; }

        /// <summary>
        /// Each call builds a new brush and pen; the ones they replace are not disposed here.
        /// </summary>
        public void SetColor(Color? backColor = null, Color? lightColor = null, Color? darkColor = null)
        {
            // A null back colour keeps the current one, so a call passing only light and dark
            // colours recolours the shades around the existing base.
            if (backColor != null) BackColor = backColor.Value;

            if (BackColor.IsEmpty)
            {
                throw new InvalidOperationException("BackColor must specify the base color that all colors within the ColorRange derive from.");
            }

            // Light and dark are not kept between calls: any omitted value falls back to white or
            // black, not to the previous LightColor or DarkColor.
            lightColor ??= Color.White;
            darkColor ??= Color.Black;

            //Set

            this.backColor = BackColor;
            BackBrush = new SolidBrush(this.backColor);
            BackPen = new Pen(this.backColor);
            LightColor = lightColor.Value;
            DarkColor = darkColor.Value;

            ///////////////////////////////////////////

            //Get light colors

            Light1 = this.backColor.Lerp(this.LightColor, 0.1f);
            // Shade n lies n×10% of the way from the back colour to LightColor. For example,
            // Light5 of black toward white is roughly mid grey.
            Light2 = this.backColor.Lerp(this.LightColor, 0.2f);
            Light3 = this.backColor.Lerp(this.LightColor, 0.3f);
            Light4 = this.backColor.Lerp(this.LightColor, 0.4f);
            Light5 = this.backColor.Lerp(this.LightColor, 0.5f);
            Light6 = this.backColor.Lerp(this.LightColor, 0.6f);
            Light7 = this.backColor.Lerp(this.LightColor, 0.7f);
            Light8 = this.backColor.Lerp(this.LightColor, 0.8f);
            Light9 = this.backColor.Lerp(this.LightColor, 0.9f);

            //Get dark colors

            Dark1 = this.backColor.Lerp(this.DarkColor, 0.1f);
            // Dark shades use the same steps toward DarkColor. In themes where DarkColor is white,
            // the "dark" shades get lighter.
            Dark2 = this.backColor.Lerp(this.DarkColor, 0.2f);
            Dark3 = this.backColor.Lerp(this.DarkColor, 0.3f);
            Dark4 = this.backColor.Lerp(this.DarkColor, 0.4f);
            Dark5 = this.backColor.Lerp(this.DarkColor, 0.5f);
            Dark6 = this.backColor.Lerp(this.DarkColor, 0.6f);
            Dark7 = this.backColor.Lerp(this.DarkColor, 0.7f);
            Dark8 = this.backColor.Lerp(this.DarkColor, 0.8f);
            Dark9 = this.backColor.Lerp(this.DarkColor, 0.9f);

            ///////////////////////////////////////////
        }

        public ColorRange Copy()
        {
            // Copies the computed values directly instead of calling SetColor, so a range with an
            // empty BackColor can still be copied without throwing.
            return new ColorRange()
            {
                BackColor = BackColor.Copy(),
                BackBrush = (Brush)BackBrush?.Clone(),
                BackPen = (Pen)BackPen?.Clone(),

                Dark1 = Dark1.Copy(),
                Dark2 = Dark2.Copy(),
                Dark3 = Dark3.Copy(),
                Dark4 = Dark4.Copy(),
                Dark5 = Dark5.Copy(),
                Dark6 = Dark6.Copy(),
                Dark7 = Dark7.Copy(),
                Dark8 = Dark8.Copy(),
                Dark9 = Dark9.Copy(),
                DarkColor = DarkColor.Copy(),

                Light1 = Light1.Copy(),
                Light2 = Light2.Copy(),
                Light3 = Light3.Copy(),
                Light4 = Light4.Copy(),
                Light5 = Light5.Copy(),
                Light6 = Light6.Copy(),
                Light7 = Light7.Copy(),
                Light8 = Light8.Copy(),
                Light9 = Light9.Copy(),
                LightColor = LightColor.Copy(),
            };
        }
    }

    /// <summary>
    /// Free-text details about a theme; every field may be null.
    /// </summary>
    public class ThemeInformation
    {
        public string Author { get; set; }

        public string AuthorWebsite { get; set; }

        public string ThemeWebsite { get; set; }

        public string Description { get; set; }

        public string Notes { get; set; }

        /// <summary>
        /// Fields that fail Populated become null in the copy, and their original contents are
        /// dropped.
        /// </summary>
        public ThemeInformation Copy()
        {
            return new ThemeInformation
            {
                Author = Author.Populated() ? string.Copy(Author) : default,
                AuthorWebsite = AuthorWebsite.Populated() ? string.Copy(AuthorWebsite) : default,
                Description = Description.Populated() ? string.Copy(Description) : default,
                Notes = Notes.Populated() ? string.Copy(Notes) : default,
                ThemeWebsite = ThemeWebsite.Populated() ? string.Copy(ThemeWebsite) : default
            };
        }
    }
}
