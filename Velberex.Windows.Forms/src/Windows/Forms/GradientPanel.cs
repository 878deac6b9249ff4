namespace Velberex.Windows.Forms;

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
///     A panel that has a gradient as a background.
///     Compatible with the Iconography package to display CompositeImages as a background image.
/// </summary>
[Designer( "System.Windows.Forms.Design.UserControlDocumentDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof( IRootDesigner ) )]
public class GradientPanel : BorderedPanel
{
    /// <summary>
    /// Backing field for ShowGradient. Only the setter checks it; with it false, OnPaintInner skips
    /// the gradient fill.
    /// </summary>
    private          bool                    _ShowGradient            = true;
    private          Color                   _startColor              = Color.White;
    private          Color                   _endColor                = SystemColors.Control;
    private          float                   _angle;
    private          ImageStyle              _backgroundImageStyle    = ImageStyle.PositionMiddleCenter;
    private          Point                   backgroundImagePadding   = new( 6, 6 );
    private          Image?                  backgroundImage;
    /// <summary>
    /// Holds whichever image was set last, either BackgroundImage or the one resolved from
    /// BackgroundImageRefString. Painting only ever reads this field.
    /// </summary>
    private          Image?                  activeBackgroundImage;
    private          string?                 _backgroundImageRefString;
    private          DrawEtchedLocation      _drawEtchedBorder;
    private          System.ComponentModel.IContainer components;

    /// <summary>
    ///     Initializes a new instance of the <see cref="T:Velberex.Windows.Forms.GradientPanel" /> class.
    /// </summary>
    public GradientPanel()
    {
        this.InitializeComponent();
        // Double buffering plus painting only in WM_PAINT stops the background erase and the
        // gradient from flickering on resize or repaint.
        this.SetStyle( ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true );
    }

    /// <summary>
    ///     Raised when the <see cref="P:Velberex.Windows.Forms.GradientPanel.ShowGradient" /> property changes.
    /// </summary>
    public event EventHandler? ShowGradientChanged;

    /// <summary>
    ///     Raises the <see cref="E:Velberex.Windows.Forms.GradientPanel.ShowGradientChanged" /> event.
    /// </summary>
    protected virtual void OnShowGradientChanged()
    {
        this.ShowGradientChanged?.Invoke( this, EventArgs.Empty );
    }

    /// <summary>
    ///     Gets or sets a value indicating whether a gradient should be shown, or whether a solid color should be shown using
    ///     StartColor.
    /// </summary>
    [Browsable( true )]
    [DefaultValue( null )]
    [Category( "Behavior" )]
    [Description( "Whether a gradient should be shown using StartColor and EndColor, or a simple solid colour. Default: True" )]
    public bool ShowGradient
    {
        get { return this._ShowGradient; }

        set
        {
            if ( this._ShowGradient == value )
            {
                return;
            }

            this._ShowGradient = value;
            this.Invalidate();
            this.OnShowGradientChanged();
        }
    }

    /// <summary>
    ///     Gets or sets the starting color of the gradient.
    /// </summary>
    [Category( "Appearance" )]
    [Description( "The start color of the gradient in the control." )]
    public virtual Color StartColor
    {
        get { return this._startColor; }

        set
        {
            this._startColor = value;
            // Refresh repaints at once and there is no equality check, so every assignment
            // redraws, even with the same colour.
            this.Refresh();
        }
    }

    /// <summary>
    ///     Gets or sets the ending color of the gradient.
    /// </summary>
    [Category( "Appearance" )]
    [Description( "The end color of the gradient in the control." )]
    public virtual Color EndColor
    {
        get { return this._endColor; }

        set
        {
            this._endColor = value;
            this.Refresh();
        }
    }

    /// <summary>
    ///     Gets or sets the angle of the gradient. Will default to 0 degrees.
    /// </summary>
    [Category( "Appearance" )]
    [DefaultValue( 0f )]
    [Description( "The angle to render the gradient, in degrees. Default: 0" )]
    public virtual float Angle
    {
        get { return this._angle; }

        set
        {
            this._angle = value;
            this.Refresh();
        }
    }

    /// <summary>
    ///     Gets or sets an image to draw on the panel. Should ideally be transparent in some way, so the gradient is visible.
    ///     This is not mutually exclusive with BackgroundImageRefString; but only BackgroundImage will be used for drawing.
    /// </summary>
    [Browsable( true )]
    [DefaultValue( null )]
    [Category( "Appearance" )]
    [Description( "Gets or sets the image to draw over the gradient. Should ideally have an alpha channel as to not disrupt the look of the gradient." )]
    public override Image? BackgroundImage
    {
        get { return this.backgroundImage; }

        set
        {
            this.backgroundImage       = value;
            // A direct image always replaces any image resolved from BackgroundImageRefString,
            // although that string is kept.
            this.activeBackgroundImage = this.backgroundImage;
            this.Refresh();
        }
    }

    /// <summary>
    ///     Gets or sets a string representing the internal reference to an iconography package's CompositeImage to be included
    ///     when painting.
    /// </summary>
    [Category( "Appearance" )]
    [DisplayName( "BackgroundImageRef" )]
    [Description( "The ImageRef for an internal Iconography CompositeImage to be used within the control. Use BackgroundImagePadding to precisely control its location." )]
    [DefaultValue( null )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    [Editor( typeof( ImageRefUITypeEditor ), typeof( UITypeEditor ) )]
    public string? BackgroundImageRefString
    {
        get { return this._backgroundImageRefString; }

        set
        {
            if ( this._backgroundImageRefString == value )
            {
                return;
            }

            this._backgroundImageRefString = value;
            // Replaces the active image with the one from the reference, so an earlier
            // BackgroundImage stops being drawn. A reference that resolves to nothing leaves no
            // image at all.
            this.activeBackgroundImage     = this.BackgroundImageRef?.GetImage();
            this.Invalidate();
            this.OnBackgroundImageRefChanged();
        }
    }

    /// <summary>
    ///     Raised when the <see cref="GradientPanel.BackgroundImageRef" /> property changes.
    /// </summary>
    [Description( "Raised when the BackgroundImageRef property changes." )]
    [Category( "Appearance" )]
    public event EventHandler? BackgroundImageRefChanged;

    /// <summary>
    ///     Raises the <see cref="E:Velberex.Windows.Forms.GradientPanel.BackgroundImageRefChanged" /> event.
    /// </summary>
    protected virtual void OnBackgroundImageRefChanged()
    {
        this.BackgroundImageRefChanged?.Invoke( this, EventArgs.Empty );
    }

    private bool ShouldSerializeImageRef => false;

    /// <summary>
    ///     Gets or sets an <see cref="ImageRef" /> corresponding to a <see cref="CompositeIcon.CompositeImage" /> at runtime.
    /// </summary>
    [Browsable( false )]
    [DefaultValue( null )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [RefreshProperties( RefreshProperties.All )]
    public ImageRef? BackgroundImageRef
    {
        // Only the string is stored, so each read builds a new ImageRef from it.
        get { return ( ImageRef )this._backgroundImageRefString; }
        // Setting null clears the string, which also clears the active image through
        // BackgroundImageRefString.
        set { this.BackgroundImageRefString = value?._Reference; }
    }

    /// <summary>
    ///     Gets or sets the background image layout as defined in the <see cref="ImageLayout" /> enumeration. Please use
    ///     BackgroundImageStyle instead as to prevent unnecessary confusion.
    /// </summary>
    [Obsolete( "Deprecated. Use BackgroundImageStyle instead." )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [Browsable( false )]
    public new ImageLayout BackgroundImageLayout => ImageLayout.None;

    /// <summary>
    ///     Gets or sets a value indicating how an image is positioned within a control.
    /// </summary>
    [Category( "Appearance" )]
    [Description( "Gets or sets the way in which to draw BackgroundImage." )]
    [Browsable( true )]
    [DefaultValue( null )]
    public ImageStyle BackgroundImageStyle
    {
        get { return this._backgroundImageStyle; }

        set
        {
            this._backgroundImageStyle = value;
            this.Refresh();
        }
    }

    /// <summary>
    ///     Gets or sets the padding (in pixels) to apply when locating the BackgroundImage of the container near its edges.
    /// </summary>
    [Browsable( true )]
    [DefaultValue( typeof( Point ), "6,6" )]
    [Category( "Appearance" )]
    [Description(
        "Gets or sets the amount of padding, in pixels, to apply when drawing the BackgroundImage near the container's edge. Default: 6,6" )]
    public Point BackgroundImagePadding
    {
        get { return this.backgroundImagePadding; }

        set
        {
            this.backgroundImagePadding = value;

            // Padding only moves the image, so repainting is skipped when no image is drawn.
            if ( this.activeBackgroundImage is not null )
            {
                this.Invalidate();
            }
        }
    }

    /// <summary>
    ///     Raised when the <see cref="P:Velberex.Windows.Forms.GradientPanel.DrawEtchedBorder" /> property changes.
    /// </summary>
    public event EventHandler? DrawEtchedBorderChanged;

    /// <summary>
    ///     Raises the <see cref="E:Velberex.Windows.Forms.GradientPanel.DrawEtchedBorderChanged" /> event.
    /// </summary>
    protected virtual void OnDrawEtchedBorderChanged()
    {
        this.DrawEtchedBorderChanged?.Invoke( this, EventArgs.Empty );
    }

    /// <summary>
    ///     Gets or sets the location of an etched border.
    /// </summary>
    [Browsable( true )]
    [DefaultValue( typeof( DrawEtchedLocation ), "None" )]
    [Category( "Appearance" )]
    [Description( "Whether to draw an etched border along the panel. Default: None. NOTE: THIS IS A BODGE UNTIL BORDERS ARE PROPERLY IMPLEMENTED." )]
    public DrawEtchedLocation DrawEtchedBorder
    {
        get { return this._drawEtchedBorder; }

        set
        {
            if ( this._drawEtchedBorder == value )
            {
                return;
            }

            this._drawEtchedBorder = value;
            this.Invalidate();
            this.OnDrawEtchedBorderChanged();
        }
    }

    /// <inheritdoc />
    protected override void OnPaintInner( PaintEventArgs e, Rectangle rect )
    {
        // An empty area is skipped because LinearGradientBrush throws when its rectangle has zero
        // width or height.
        if ( rect.Width == 0 || rect.Height == 0 )
        {
            return;
        }

        // Grows the area by one pixel on every side, e.g. (10,10,100,50) becomes (9,9,102,52). The
        // gradient brush uses these wider bounds while only rect is filled. This keeps the brush's
        // wrap-around edge line outside the visible area.
        var rectTemp = rect;
        rectTemp.X--;
        rectTemp.Y--;
        rectTemp.Width  += 2;
        rectTemp.Height += 2;
        // Intersecting keeps the clip the paint came with, so the image and etched lines below are
        // limited to this enlarged area and to the area being painted.
        e.Graphics.SetClip( rectTemp, CombineMode.Intersect );

        if ( this.ShowGradient )
        {
            // The angle is in degrees. False means the angle is not scaled by the Graphics
            // transform.
            using ( LinearGradientBrush lgb = new( rectTemp, this._startColor, this._endColor, this._angle, false ) )
            {
                e.Graphics.FillRectangle( lgb, rect );
            }
        }

        if ( this.activeBackgroundImage is not null )
        {
            switch ( this._backgroundImageStyle )
            {
                case ImageStyle.None: break;

                case ImageStyle.Stretch:
                    // Stretches from the padding to the full control size, so padding only trims
                    // the left and top. E.g. width 200 and padding 6 give x 6 and width 194.
                    e.Graphics.DrawImage( this.activeBackgroundImage, this.BackgroundImagePadding.X, this.BackgroundImagePadding.Y, this.Width - this.BackgroundImagePadding.X, this.Height - this.BackgroundImagePadding.Y );

                    break;

                // All positions below use the control's full Width and Height, not rect. Centred
                // axes ignore the padding on that axis.
                case ImageStyle.PositionTopLeft:
                    e.Graphics.DrawImageUnscaled( this.activeBackgroundImage, this.BackgroundImagePadding.X, this.BackgroundImagePadding.Y );

                    break;

                case ImageStyle.PositionTopCenter:
                    // Integer division centres the image. E.g. width 201 and image 50 give 100 -
                    // 25 = 75.
                    e.Graphics.DrawImageUnscaled( this.activeBackgroundImage, ( this.Width / 2 ) - ( this.activeBackgroundImage.Width / 2 ), this.BackgroundImagePadding.Y );

                    break;

                case ImageStyle.PositionTopRight:
                    // Right edge less image width less padding. E.g. 200 - 32 - 6 = 162.
                    e.Graphics.DrawImageUnscaled( this.activeBackgroundImage, this.Width - this.activeBackgroundImage.Width - this.BackgroundImagePadding.X, this.BackgroundImagePadding.Y );

                    break;

                case ImageStyle.PositionMiddleLeft:
                    e.Graphics.DrawImageUnscaled( this.activeBackgroundImage, this.BackgroundImagePadding.X, ( this.Height / 2 ) - ( this.activeBackgroundImage.Height / 2 ) );

                    break;

                case ImageStyle.PositionMiddleCenter:
                    e.Graphics.DrawImageUnscaled( this.activeBackgroundImage, ( this.Width / 2 ) - ( this.activeBackgroundImage.Width / 2 ), ( this.Height / 2 ) - ( this.activeBackgroundImage.Height / 2 ) );

                    break;

                case ImageStyle.PositionMiddleRight:
                    e.Graphics.DrawImageUnscaled( this.activeBackgroundImage, this.Width - this.activeBackgroundImage.Width - this.BackgroundImagePadding.X, ( this.Height / 2 ) - ( this.activeBackgroundImage.Height / 2 ) );

                    break;

                case ImageStyle.PositionBottomLeft:
                    // Bottom edge less image height less padding. E.g. height 100, image 32 and
                    // padding 6 give y 62.
                    e.Graphics.DrawImageUnscaled( this.activeBackgroundImage, this.BackgroundImagePadding.X, this.Height - this.activeBackgroundImage.Height - this.BackgroundImagePadding.Y );

                    break;

                case ImageStyle.PositionBottomCenter:
                    e.Graphics.DrawImageUnscaled( this.activeBackgroundImage, ( this.Width / 2 ) - ( this.activeBackgroundImage.Width / 2 ), this.Height - this.activeBackgroundImage.Height - this.BackgroundImagePadding.Y );

                    break;

                case ImageStyle.PositionBottomRight:
                    e.Graphics.DrawImageUnscaled( this.activeBackgroundImage, this.Width - this.activeBackgroundImage.Width - this.BackgroundImagePadding.X, this.Height - this.activeBackgroundImage.Height - this.BackgroundImagePadding.Y );

                    break;

                // Any ImageStyle value not listed above draws a centred message in the clip area
                // instead of an image.
                default:
                    StringFormat stringFormat = new()
                    {
                        Alignment     = StringAlignment.Center,
                        LineAlignment = StringAlignment.Center,
                    };

                    e.Graphics.DrawString( $"An unsupported BackgroundImageStyle has been selected: {this._backgroundImageStyle}", this.Font, new SolidBrush( SystemColors.MenuHighlight ), e.ClipRectangle, stringFormat );

                    break;
            }
        }

        // The etched line is a white row on the edge with a light grey row one pixel inside. It
        // spans ClientRectangle, not rect.
        if ( _drawEtchedBorder == DrawEtchedLocation.Top )
        {
            e.Graphics.DrawLine( Pens.White,                                 0, 0, ClientRectangle.Width, 0 );
            e.Graphics.DrawLine( new Pen( Color.FromArgb( 227, 227, 227 ) ), 0, 1, ClientRectangle.Width, 1 );
        }
        else if ( _drawEtchedBorder == DrawEtchedLocation.Bottom )
        {
            // For Bottom the white row is the last pixel row and the grey row sits just above it.
            e.Graphics.DrawLine( Pens.White,                                 0, ClientRectangle.Height - 1, ClientRectangle.Width, ClientRectangle.Height - 1 );
            e.Graphics.DrawLine( new Pen( Color.FromArgb( 227, 227, 227 ) ), 0, ClientRectangle.Height - 2, ClientRectangle.Width, ClientRectangle.Height - 2 );
        }
    }

    /// <inheritdoc />
    protected override void OnPaintInnerBackground( PaintEventArgs e, Rectangle rect )
    {
        // do not draw the background we are using.
    }

    /// <inheritdoc />
    protected override void Dispose( bool disposing )
    {
        // Only the designer container is disposed here. Images passed in through the properties
        // are not disposed.
        if ( disposing && this.components is not null )
        {
            this.components.Dispose();
        }

        base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }
}
