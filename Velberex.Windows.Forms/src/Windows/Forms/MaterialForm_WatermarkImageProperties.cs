using System.ComponentModel;

namespace Velberex.Windows.Forms;

public partial class MaterialForm
{
#pragma warning disable CS0208 // disable "cannot take address of managed variable" warnings
    /// <summary>
    /// Empty when no ImageRef is set; in that case WatermarkImage is assigned directly.
    /// </summary>
    private string _watermarkImageRefString = "";
    private Image? _watermarkImage;
    /// <summary>
    /// Right and Bottom padding shift the anchored image away from the bottom-right corner.
    /// </summary>
    private Padding _watermarkImagePadding = new(0, 0, 26, 13);
#pragma warning restore CS0208

    /// <summary>
    ///     Gets or sets the background image.
    /// </summary>
    [Browsable(true)]
    [Category("Appearance")]
    [Description("The image to display in the background of the form.")]
    public Image? WatermarkImage {
        get => this._watermarkImage;
        set {
            // ReSharper disable once PossibleUnintendedReferenceComparison
            if(this._watermarkImage == value) { return; }

            this._watermarkImage = value;
            // The position is recalculated before Invalidate, so the repaint uses the new image's
            // size.
            this.recalculateWatermarkPosition();
            this.Invalidate();

            this.OnImageChanged();
        }
    }

    private void ResetImage() { this.WatermarkImage = null; }

    private bool ShouldSerializeImage() { return string.IsNullOrEmpty(this._watermarkImageRefString); }

    /// <summary>
    ///     The ImageRef for an internal Iconography <see cref="CompositeImage" /> to be used within the control.
    /// </summary>
    /// <remarks>
    ///     This property uses an adjustment to the standard <see cref="Image" /> property mechanism to allow usage in the designer.
    /// </remarks>
    [Category("Appearance")]
    [DisplayName("WatermarkImageRef")]
    [Description("The ImageRef for an internal Iconography CompositeImage to be used within the control.")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [RefreshProperties(RefreshProperties.All)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Editor(typeof(ImageRefUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string WatermarkImageRefString {
        get => this._watermarkImageRefString;
        set {
            // The comparison is ordinal. Any new string, including the empty string, replaces
            // WatermarkImage with whatever the cache returns for it.
            if(this._watermarkImageRefString == value) { return; }

            this._watermarkImageRefString = value;
            // The image is set first, so ImageRefChanged handlers already see the new image.
            this.WatermarkImage           = IconographyCache.GetCompositedImage(value);
            this.OnImageRefChanged();
        }
    }

    /// <summary>
    ///     Raised when the ImageRef property changes.
    /// </summary>
    [Description("Raised when the ImageRef property changes.")]
    [Category("Appearance")]
    public event EventHandler? ImageRefChanged;

    /// <summary>
    ///     Raises the <see cref="ImageRefChanged" /> event.
    /// </summary>
    protected virtual void OnImageRefChanged() { this.ImageRefChanged?.Invoke(this, EventArgs.Empty); }

    private bool ShouldSerializeImageRef => false;

    /// <summary>
    ///     The reference to an internal Iconography <see cref="CompositeImage" /> to be used within the control.
    ///     <para>This is a wrapper to <see cref="WatermarkImageRefString" /> and returns a strongly-typed <see cref="ImageRef" /> object.</para>
    /// </summary>
    /// <remarks>
    ///     This property uses an adjustment to the standard <see cref="Image" /> property mechanism to allow usage in the designer.
    /// </remarks>
    [Browsable(false)]
    [DefaultValue(null)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [RefreshProperties(RefreshProperties.All)]
    public ImageRef ImageRef {
        // Both properties share the one string field, so setting either keeps them in step.
        get => (ImageRef)this._watermarkImageRefString;
        set => this.WatermarkImageRefString = value._Reference;
    }

    /// <summary>
    ///     Gets or sets padding for the <see cref="ImageRef" /> / <see cref="WatermarkImage" />.
    ///     <para>Default: <c>0,0,26,13</c>.</para>
    /// </summary>
    /// <remarks>
    ///     The padding enables consumers to move the image to the left if there are buttons on the <see cref="Form" /> taking up space down in the bottom right corner when they are visible.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue(typeof(Padding), "0,0,26,13")]
    [Category("Appearance")]
    [Description("The padding for the Image and ImageRef within the form. Default: 0,0,26,13")]
    public Padding WatermarkImagePadding {
        get => this._watermarkImagePadding;
        set {
            // There is no equality check, so every assignment raises the event, recalculates the
            // position and repaints.
            this._watermarkImagePadding = value;
            this.OnImagePaddingChanged();

            this.recalculateWatermarkPosition();
            this.Invalidate();
        }
    }
}
