using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace Velberex.Windows.Forms;

/// <summary>
/// A page of a <see cref="VerticalTabControl"/>. Its <see cref="Control.Text"/> and image label its
/// tab; a <see cref="Hidden"/> page has no tab.
/// </summary>
[Designer(typeof(VerticalTabPageDesigner))]
[DefaultProperty("Text")]
[ToolboxItem(false)]
public class VerticalTabPage : Panel
{
	private bool _hidden;
	private string _imageRefString;
	private Image _image;
	private string _watermarkImageRefString;
	private Image _watermarkImage;

	public VerticalTabPage()
	{
		SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
	}

	/// <summary>
	/// The text of the page's tab.
	/// </summary>
	[Browsable(true)]
	[EditorBrowsable(EditorBrowsableState.Always)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Category("Appearance")]
	[Description("The text of the page's tab.")]
	public override string Text
	{
		get => base.Text;
		set
		{
			base.Text = value;
			OwnerTabControl?.MeasureTabs();
		}
	}

	/// <summary>
	/// Whether the page's tab is left out of the tab strip.
	/// </summary>
	[Category("Behavior")]
	[DefaultValue(false)]
	[Description("Whether the page's tab is left out of the tab strip. Default: False")]
	public bool Hidden
	{
		get => _hidden;
		set
		{
			_hidden = value;
			OwnerTabControl?.MeasureTabs();
		}
	}

	/// <summary>
	/// The ImageRef of the image shown on the page's tab.
	/// </summary>
	[Category("Appearance")]
	[DisplayName("ImageRef")]
	[DefaultValue(null)]
	[Description("The ImageRef for an internal Iconography CompositeImage shown on the page's tab.")]
	[RefreshProperties(RefreshProperties.All)]
	[Editor(typeof(ImageRefUITypeEditor), typeof(UITypeEditor))]
	public string ImageRefString
	{
		get => _imageRefString;
		set
		{
			_imageRefString = value;
			_image = string.IsNullOrEmpty(value) ? null : IconographyCache.GetCompositedImage(value);
			OwnerTabControl?.MeasureTabs();
		}
	}

	[Browsable(false)]
	[DefaultValue(null)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public ImageRef? ImageRef
	{
		get => (ImageRef)_imageRefString;
		set => ImageRefString = value.HasValue ? value.Value.Reference : null;
	}

	/// <summary>
	/// The image of the page's tab, from <see cref="ImageRefString"/>.
	/// </summary>
	[Browsable(false)]
	public Image Image => _image;

	/// <summary>
	/// The ImageRef of an image drawn at the bottom right of the page, behind its controls.
	/// </summary>
	[Category("Appearance")]
	[DefaultValue(null)]
	[Description("The ImageRef for an internal Iconography CompositeImage drawn at the bottom right of the page.")]
	[Editor(typeof(ImageRefUITypeEditor), typeof(UITypeEditor))]
	public string WatermarkImageRefString
	{
		get => _watermarkImageRefString;
		set
		{
			_watermarkImageRefString = value;
			_watermarkImage = string.IsNullOrEmpty(value) ? null : IconographyCache.GetCompositedImage(value);
			Invalidate();
		}
	}

	private VerticalTabControl OwnerTabControl => Parent as VerticalTabControl;

	/// <summary>
	/// Places the page over the content area of its <see cref="VerticalTabControl"/>, inside the
	/// border.
	/// </summary>
	public void RepositionInParent()
	{
		VerticalTabControl owner = OwnerTabControl;
		if (owner == null)
		{
			return;
		}

		Rectangle area = owner.innerPanel.Bounds;
		area.Inflate(-1, -1);
		Bounds = area;
	}

	/// <summary>
	/// Gives the focus to the first control on the page that takes it.
	/// </summary>
	public void SelectFirstControl()
	{
		SelectNextControl(null, true, true, true, false);
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);
		if (_watermarkImage != null)
		{
			e.Graphics.DrawImage(_watermarkImage, ClientSize.Width - _watermarkImage.Width, ClientSize.Height - _watermarkImage.Height, _watermarkImage.Width, _watermarkImage.Height);
		}
	}
}
