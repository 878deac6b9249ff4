namespace Velberex.Windows.Forms;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Controls.Material;

/// <summary>
///     A UI control intended to be used as a header or title for a section of a program.
///     The best use case is to have this next to a desired place to scroll to - the
///     <see cref="ControlHelpers.ScrollToY( ScrollableControl, System.Windows.Forms.Control, System.Int32 )" /> static helper
///     method and <see cref="AutoScrollableWrapper" /> are perfect! Also compatible with the Iconography package to display
///     CompositeImages as a background image.
/// </summary>
public class HeaderLabel : Label
{
    /// <summary>
    /// Base font for the sizes built when no theme renderer is available. It is replaced whenever
    /// the own or the parent font changes.
    /// </summary>
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    private          Font               baseFont    = new( "Segoe UI", 14F );

    /// <summary>
    /// Filled only when a theme renderer exists. The HeaderSize setter reads from it only in that
    /// case.
    /// </summary>
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    private readonly Dictionary<HeaderSize, Font> headerFonts = new();

#region Material
    private readonly AnimationSequence             animation;
    private readonly Action<AnimationSequence>     animationAction;
#endregion

    private HeaderSize headerSize = HeaderSize.Header2;

    /// <summary>
    /// Set by the HeaderSize setter, so OnFontChanged does not take the font it just assigned as a
    /// new base font and loop back into the setter.
    /// </summary>
    private bool         weChangedFont;
    private Image?       _image;
    private string?      _imageRefString   = string.Empty;
    private bool         gotRenderer;
    /// <summary>
    /// Backing field for Themed. MaterialManager_RendererChanged reads it when it decides whether
    /// theme colours apply.
    /// </summary>
    private bool         _Themed = true;
    private System.ComponentModel.IContainer components;

    // Public Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="T:Velberex.Windows.Forms.HeaderLabel" /> class.
    /// </summary>
    public HeaderLabel()
    {
        this.InitializeComponent();
        // Theme use needs the whole chain from WindowsFramework.Instance down to the Theme to be
        // present. Otherwise colours and fonts fall back to system values.
        gotRenderer = !this.DesignMode && WindowsFramework.Instance is not null && WindowsFramework.Instance.Options.MaterialManager.Renderer is not null && WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme is not null;
        this.ForeColor = gotRenderer ? WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme.HeaderColor : SystemColors.HotTrack;

        if ( gotRenderer )
        {
            // The framework's event now holds a reference to this label.
            WindowsFramework.Instance.Options.MaterialManager.RendererChanged += this.MaterialManager_RendererChanged;

            // Runs on each animation step. It eases text and back colours linearly by
            // TargetColorsInterval.
            animationAction = seq =>
            {
                seq.Sequences[SequenceId.Back].CurrentColor = EasingUtility.EaseColor( seq.Sequences[SequenceId.Back].StartColor, seq.Sequences[SequenceId.Back].EndColor, seq.TargetColorsInterval, Easing.Linear );
                seq.Sequences[SequenceId.Text].CurrentColor = EasingUtility.EaseColor( seq.Sequences[SequenceId.Text].StartColor, seq.Sequences[SequenceId.Text].EndColor, seq.TargetColorsInterval, Easing.Linear );

                // A transparent background stays transparent. Only an opaque one follows the
                // theme's control colour.
                if ( !this.BackColor.Equals( Color.Transparent ) )
                {
                    this.BackColor = seq.Sequences[SequenceId.Back].CurrentColor;
                }

                this.ForeColor = seq.Sequences[SequenceId.Text].CurrentColor;
            };

            var theme = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme;
            animation = ControlSequencer.CreateAnimationSequence( this, this.animationAction );
            // Start and end colours are the same, so no change is visible until a renderer change
            // sets a new target.
            animation.AddColorSequence( SequenceId.Text, theme.HeaderColor, currentColor: theme.HeaderColor );
            animation.AddColorSequence( SequenceId.Back, theme.ControlColor, currentColor: theme.ControlColor );

            // All ten sizes must be present, because the HeaderSize setter indexes this dictionary
            // directly. The fonts are taken once here; the renderer handler only updates colours.
            this.headerFonts.Add( HeaderSize.Header1, WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme.Header1Font );
            this.headerFonts.Add( HeaderSize.Header2, WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme.Header2Font );
            this.headerFonts.Add( HeaderSize.Header3, WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme.Header3Font );
            this.headerFonts.Add( HeaderSize.Header4, WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme.Header4Font );
            this.headerFonts.Add( HeaderSize.Header5, WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme.Header5Font );
            this.headerFonts.Add( HeaderSize.Header6, WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme.Header6Font );
            this.headerFonts.Add( HeaderSize.Header7, WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme.Header7Font );
            this.headerFonts.Add( HeaderSize.Header8, WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme.Header8Font );
            this.headerFonts.Add( HeaderSize.Header9, WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme.Header9Font );
            this.headerFonts.Add( HeaderSize.Header10, WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme.Header10Font );

            // Applies the current renderer at once through the same handler, with no sender and no
            // old renderer.
            this.MaterialManager_RendererChanged( null, new RendererChangedEventArgs( WindowsFramework.Instance.Options.MaterialManager.Renderer, null ) );
        }
    }

    // Public Properties

    /// <summary>
    ///     Gets or sets a value representing how large the header should be.
    /// </summary>
    [Browsable( true )]
    [DefaultValue( typeof( HeaderSize ), "Header2" )]
    [Category( "Appearance" )]
    [Description( "The size of the header. Default: Header2" )]
    public HeaderSize HeaderSize
    {
        get { return this.headerSize; }

        set
        {
            this.headerSize   = value;
            this.weChangedFont = true;

            // Without a theme, the size is the base font size plus the HeaderSize's numeric value.
            // E.g. a member whose value is 3 on a 14 pt base gives 17 pt.
            this.Font = gotRenderer ? this.headerFonts[HeaderSize] :
                DrawingCache.Fonts.Add( this.baseFont.Name, this.baseFont.Style, this.baseFont.Size + ( int )this.HeaderSize );
            this.weChangedFont = false;
        }
    }

    /// <summary>
    ///     Raised when the <see cref="Image" /> property changes.
    /// </summary>
    public event EventHandler? ImageChanged;

    /// <summary>
    ///     Raises the <see cref="E:Velberex.Windows.Forms.HeaderLabel.ImageChanged" /> event.
    /// </summary>
    protected virtual void OnImageChanged()
    {
        this.ImageChanged?.Invoke( this, EventArgs.Empty );
    }

    /// <summary>
    ///     Gets or sets an image to be displayed on the control at runtime.
    /// </summary>
    [Browsable( true )]
    [Category( "Appearance" )]
    [Description( "The image to display on the control." )]
    public Image? Image
    {
        get { return this._image; }

        set
        {
            if ( this._image == value )
            {
                return;
            }

            this._image = value;
            // Also set on Label so the base class draws the image.
            base.Image     = value;
            this.OnImageChanged();
        }
    }

    private void ResetImage()
    {
        this.Image = null;
    }

    private bool ShouldSerializeImage()
    {
        // The image is serialised only when no reference string is set, since an image built from
        // a reference can be rebuilt from that string.
        return string.IsNullOrEmpty( this._imageRefString );
    }

    /// <summary>
    ///     Gets or sets a string representing the internal reference to an iconography package's CompositeImage to be included
    ///     when painting.
    /// </summary>
    [Category( "Appearance" )]
    [DisplayName( "ImageRef" )]
    [Description( "The ImageRef for an internal Iconography CompositeImage to be used within the control." )]
    [DefaultValue( "" )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
    [RefreshProperties( RefreshProperties.All )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    [Editor( typeof( ImageRefUITypeEditor ), typeof( UITypeEditor ) )]
    public string? ImageRefString
    {
        get { return this._imageRefString; }

        set
        {
            if ( this._imageRefString == value )
            {
                return;
            }

            this._imageRefString = value;
            // Through the Image setter this also raises ImageChanged when the composited image
            // differs.
            this.Image           = IconographyCache.GetCompositedImage( this._imageRefString );
            base.Image           = this.Image;
            this.OnImageRefChanged();
        }
    }

    /// <summary>
    ///     Raised when the <see cref="HeaderLabel.ImageRef" /> property changes.
    /// </summary>
    [Description( "Raised when the ImageRef property changes." )]
    [Category( "Appearance" )]
    public event EventHandler? ImageRefChanged;

    /// <summary>
    ///     Raises the <see cref="E:Velberex.Windows.Forms.HeaderLabel.ImageRefChanged" /> event.
    /// </summary>
    protected virtual void OnImageRefChanged()
    {
        this.ImageRefChanged?.Invoke( this, EventArgs.Empty );
    }

    private bool ShouldSerializeImageRef => false;

    /// <summary>
    ///     Gets or sets an <see cref="ImageRef" /> corresponding to a <see cref="CompositeIcon.CompositeImage" /> at runtime.
    /// </summary>
    [Browsable( false )]
    [DefaultValue( null )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [RefreshProperties( RefreshProperties.All )]
    public ImageRef? ImageRef
    {
        // Only the string is stored, so each read builds a new ImageRef from it.
        get { return ( ImageRef )this._imageRefString; }
        set { this.ImageRefString = value?._Reference; }
    }

    /// <summary>
    ///     Raised when the <see cref="HeaderLabel.Themed" /> property changes.
    /// </summary>
    public event EventHandler? ThemedChanged;

    /// <summary>
    ///     Raises the <see cref="E:Velberex.Windows.Forms.HeaderLabel.ThemedChanged" /> event.
    /// </summary>
    protected virtual void OnThemedChanged()
    {
        this.ThemedChanged?.Invoke( this, EventArgs.Empty );
    }

    /// <summary>
    ///     Gets or sets a value indicating whether the header label should use the currently-active theme in
    ///     WindowsFramework.Options.MaterialManager.Renderer.Theme if set.
    /// </summary>
    [Browsable( true )]
    [DefaultValue( true )]
    [Category( "Appearance" )]
    [Description( "Whether the control uses the currently-active Velberex theme; if False, the system's theme will be used instead. Default: True" )]
    public bool Themed
    {
        get { return this._Themed; }

        set
        {
            if ( this._Themed == value )
            {
                return;
            }

            this._Themed = value;
            this.OnThemedChanged();
            // Applies the new value to the colours at once through the renderer handler, where
            // _Themed is read.
            if ( this.animation is not null )
            {
                this.MaterialManager_RendererChanged( null, new RendererChangedEventArgs( WindowsFramework.Instance.Options.MaterialManager.Renderer, null ) );
            }

            this.Invalidate();
        }
    }

    /// <inheritdoc />
    protected override void OnParentFontChanged( EventArgs e )
    {
        base.OnParentFontChanged( e );
        // The inherited font becomes the new base, and the current size is applied on top of it.
        this.baseFont  = this.Parent?.Font ?? this.Font;
        this.HeaderSize = this.headerSize;
    }

    /// <inheritdoc />
    protected override void OnFontChanged( EventArgs e )
    {
        base.OnFontChanged( e );

        // Skips fonts assigned by the HeaderSize setter, so they do not become the base font.
        if ( this.weChangedFont )
        {
            return;
        }

        this.baseFont  = this.Font;
        this.HeaderSize = this.headerSize;
    }

    #region Material

    private void MaterialManager_RendererChanged( object? sender, RendererChangedEventArgs? e )
    {
        // Turning Themed off or losing the theme also sends the HeaderSize setter to its fallback
        // fonts.
        this.gotRenderer = this._Themed && e is not null && this.animation is not null && e.IsThemeAvailable;

        // The animation only exists when a renderer was found at construction.
        if ( this.animation is null )
        {
            return;
        }

        // Targets the theme accent and control colours, or the system colours when unthemed. The
        // animation then eases towards them.
        this.animation.UpdateColorSequence( SequenceId.Text, this.gotRenderer ? e!.NewRenderer.Theme.AccentColor : SystemColors.HotTrack );
        this.animation.UpdateColorSequence( SequenceId.Back, this.gotRenderer ? e!.NewRenderer.Theme.ControlColor : SystemColors.Control );
    }
#endregion

    /// <inheritdoc />
    protected override void Dispose( bool disposing )
    {
        if ( disposing && this.components is not null )
        {
            this.components.Dispose();
        }

        if ( disposing && this.animation is not null )
        {
            WindowsFramework.Instance.Options.MaterialManager.RendererChanged -= this.MaterialManager_RendererChanged;
        }

        base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }
}
