using System;

using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

/// <summary>
/// A user control designed to preview and display composite images at various resolutions, with options for size and preview resolution.
/// It combines multiple ImageCard components to show different resolutions of an image (16, 24, 32, 48, 64, 128, and 256 pixels).
/// </summary>
/// <seealso cref="UserControl" />
public partial class CompositeImagePreviewControl : UserControl
{
	/// <summary>
	/// Backing field for the selected image reference.
	/// </summary>
	private string _ImageRefString;

	/// <summary>
	/// Gets or sets the <see cref="ImageRef"/> for an internal Iconography <see cref="CompositeImage"/> to be used within the control.<br />
	/// Using the format: {size}<c>;</c>{[x,y,scale,layerColor],key}<c>;</c>{[x,y,scale,layerColor],key}.<br />
	/// While a <see cref="ImageRef"/> can hold any value, including animations and any other locators, only composite images are supported.
	/// </summary>
	/// <value>
	/// The reference string representing the image resource.
	/// </value>
	[Category("Appearance")]
	[DisplayName("ImageRef")]
	[Description("The ImageRef for an internal Iconography CompositeImage to be used within the control. Using the format: <size>;[[<x>,<y>,<scale>],<key>];[[<x>,<y>,<scale>],<key>].")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Editor(typeof(ImageRefUITypeEditor), typeof(UITypeEditor))]
	public string ImageRefString
	{
		get => _ImageRefString;
		set
		{
			// Skip assignission and operations if not changed
			if (_ImageRefString != value)
			{
				// The field is stored before RefreshImage because RefreshImage and the ImageRef
				// getter both read it. The event fires last, so handlers see the cards already
				// updated.
				_ImageRefString = value;
				RefreshImage();
				OnImageRefChanged(); // Raise the event
			}
		}
	}

	/// <summary>
	/// Occurs when the value of the <see cref="ImageRef"/> property changes.
	/// </summary>
	public event EventHandler? ImageRefChanged;

	/// <summary>
	/// Raises the <see cref="ImageRefChanged"/> event.
	/// Override this method in derived classes to provide custom handling when the <see cref="ImageRef"/> changes.
	/// </summary>
	protected virtual void OnImageRefChanged() =>
		ImageRefChanged?.Invoke(this, EventArgs.Empty);

	/// <summary>
	/// Determines whether the <see cref="ImageRefString"/> property should be serialized by the designer.
	/// </summary>
	/// <value>
	/// Always <see langword="false"/> to prevent designer serialization.
	/// </value>
	private bool ShouldSerializeImageRef { get => false; } // Workaround to prevent it from being serialized

	/// <summary>
	/// Gets or sets the <see cref="ImageRef"/> for an internal Iconography <see cref="CompositeImage"/> to be used within the control.
	/// </summary>
	/// <value>
	/// The image reference as an <see cref="ImageRef"/> instance.
	/// </value>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[RefreshProperties(RefreshProperties.All)]
	public ImageRef ImageRef
	{
		// The ImageRef is built from the stored string by the implicit conversion on every read,
		// so the string field is the only stored state.
		get => _ImageRefString;
		// Going through the string setter keeps the change check, the card refresh and
		// ImageRefChanged in one place for both properties.
		set => ImageRefString = value._Reference; // Calling the string-based setter 
	}

	/// <summary>
	/// Occurs when the value of the "use 256x image" state changes.
	/// </summary>
	public event EventHandler? Use256Changed;

	/// <summary>
	/// Raises the <see cref="Use256Changed"/> event.
	/// Override this method in derived classes to handle changes to the "use 256x image" state.
	/// </summary>
	protected virtual void OnUse256Changed() =>
		Use256Changed?.Invoke(this, EventArgs.Empty);

	/// <summary>
	/// Backing field for whether the 256x image is displayed.
	/// </summary>
	private bool _Use256 = true;

	/// <summary>
	/// Whether 256x large image is displayed.
	/// </summary>
	/// <value>
	///   <c>true</c> if the 256x image is displayed; otherwise, <c>false</c>.
	/// </value>
	[Category("Appearance")]
	[DefaultValue(true)]
	[Description("Whether 256 large image is displayed")]
	public bool Use256
	{
		get => _Use256;
		set
		{
			if (_Use256 != value)
			{
				_Use256 = value;
				// Hiding this panel also hides i256. panel2 is docked Fill, so the smaller cards
				// take the freed space.
				this.largePreviewPanel.Visible = value;
				OnUse256Changed(); // Raise the event
			}
		}

	}


	/// <summary>
	/// Initializes a new instance of the <see cref="CompositeImagePreviewControl"/> class.
	/// </summary>
	public CompositeImagePreviewControl() => InitializeComponent();

	/// <summary>
	/// Refreshes the images of all preview cards from the <see cref="ImageRefString" />, or clears them when it is not populated.
	/// </summary>
	public void RefreshImage()
	{
		// Any value that is not populated clears all seven cards, i256 included, whatever Use256
		// is.
		if (_ImageRefString.Populated())
		{
			// When the large view is off, i256 does not get the new reference and keeps whatever
			// it showed before, but its panel is hidden.
			if (_Use256)
				this.i256.ImageRef = ImageRef;

			this.i128.ImageRef = ImageRef;
			this.i64.ImageRef = ImageRef;
			this.i48.ImageRef = ImageRef;
			this.i32.ImageRef = ImageRef;
			this.i24.ImageRef = ImageRef;
			this.i16.ImageRef = ImageRef;
		}
		else
		{
			// Cards are cleared with an empty string rather than null.
			this.i256.ImageRefString = "";
			this.i128.ImageRefString = "";
			this.i64.ImageRefString = "";
			this.i48.ImageRefString = "";
			this.i32.ImageRefString = "";
			this.i24.ImageRefString = "";
			this.i16.ImageRefString = "";
		}
	}
}
