/*
 * Extends the standard link label so its link colour animates toward the active Material theme's
 * link colour, with the system hot-track colour as the fallback when no theme exists. It also adds
 * an image that can be set directly or from an ImageRef string. The constructor builds the colour
 * sequence, subscribes to renderer changes and runs the handler once, so the active and visited
 * link colours come from the theme straight away. rendererSubscribed records the subscription so
 * Dispose detaches only what the constructor attached. There is no Themed switch: the control
 * follows the renderer whenever a theme exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Velberex.Windows.Forms.Controls.Material;

namespace Velberex.Windows.Forms;

[ToolboxBitmap(typeof(LinkLabelEx), "ToolboxBitmaps.LinkLabelEx.png")]
public class LinkLabelEx
	:
	  LinkLabel
{
	public LinkLabelEx()
	{
		InitializeComponent();

		// Each step eases between the sequence's start and end colours and writes the result to
		// LinkColor; the active and visited colours are not animated.
		animationAction = seq =>
		{
			seq.Sequences[SequenceId.Text].CurrentColor =
				EasingUtility.EaseColor(seq.Sequences[SequenceId.Text].StartColor,
					seq.Sequences[SequenceId.Text].EndColor, seq.TargetColorsInterval);

			LinkColor = seq.Sequences[SequenceId.Text].CurrentColor;
		};

		animation = ControlSequencer.CreateAnimationSequence(this, animationAction);

		if (!DesignMode && WindowsFramework.IsMaterialThemeAvailable)
		{
			WindowsFramework.Instance.Options.MaterialManager.RendererChanged += MaterialManager_RendererChanged;
			rendererSubscribed = true;

			var theme = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme;

			// Start and end are the same theme colour, so the sequence begins already settled at
			// the link colour.
			animation.AddColorSequence(SequenceId.Text, theme.LinkLabelColor, null, theme.LinkLabelColor, false);

			// Calling the handler directly sets the active and visited colours at construction,
			// instead of waiting for the first renderer change.
			MaterialManager_RendererChanged(null,
				new RendererChangedEventArgs(WindowsFramework.Instance.Options.MaterialManager.Renderer));
		}
		else
		{
			animation.AddColorSequence(SequenceId.Text, SystemColors.HotTrack, null, SystemColors.HotTrack, false);
		}
	}

	private readonly AnimationSequence animation;
	private readonly Action<AnimationSequence> animationAction;
	private IContainer components;
	private bool rendererSubscribed;

	/// <summary>Raises the image changed event.</summary>
	public event EventHandler ImageChanged;

	/// <summary>Raises the image changed event.</summary>
	protected virtual void OnImageChanged()
	{
		ImageChanged?.Invoke(this, EventArgs.Empty);
	}

	private Image _image;

	[Browsable(true)]
	[Category("Appearance")]
	[Description("The image to display on the control.")]
	public Image Image
	{
		get => _image;
		set
		{
			if (ReferenceEquals(_image, value))
			{
				return;
			}

			_image = value;
			base.Image = value;
			OnImageChanged();
		}
	}

	/// <summary>
	/// Clearing goes through the Image setter, so ImageChanged is raised only if an image was set.
	/// </summary>
	public void ResetImage()
	{
		Image = null;
	}

	/// <summary>
	/// The image is serialized only while no ImageRef string is set, because otherwise it is
	/// rebuilt from the reference.
	/// </summary>
	private bool ShouldSerializeImage()
	{
		return string.IsNullOrEmpty(_imageRefString);
	}

	private string _imageRefString = "";

	[Category("Appearance")]
	[DisplayName("ImageRef")]
	[Description("The ImageRef for an internal Iconography CompositeImage to be used within the control.")]
	[DefaultValue("")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[RefreshProperties(RefreshProperties.All)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Editor(
		typeof(ImageRefUITypeEditor),
		typeof(UITypeEditor))]
	public string ImageRefString
	{
		get => _imageRefString;
		set
		{
			if (_imageRefString != value)
			{
				_imageRefString = value;
				// Assigning through Image makes ImageChanged fire before ImageRefChanged.
				Image = IconographyCache.GetCompositedImage(_imageRefString);

				base.Image = Image;
				OnImageRefChanged();
			}
		}
	}


	[Description("Raised when the ImageRef property changes.")]
	[Category("Appearance")]
	public event EventHandler ImageRefChanged;

	protected virtual void OnImageRefChanged()
	{
		ImageRefChanged?.Invoke(this, EventArgs.Empty);
	}

	private bool ShouldSerializeImageRef => false;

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
	/// The link colour is retargeted in both cases, but the active and visited colours change only
	/// when a theme is available; otherwise they keep their previous values.
	/// </summary>
	private void MaterialManager_RendererChanged(object sender, RendererChangedEventArgs e)
	{
		animation.UpdateColorSequence(SequenceId.Text,
			e.IsThemeAvailable ? e.NewRenderer.Theme.LinkLabelColor : SystemColors.HotTrack, null);

		if (e.IsThemeAvailable)
		{
			ActiveLinkColor = e.NewRenderer.Theme.LinkLabelActiveColor;
			VisitedLinkColor = e.NewRenderer.Theme.LinkLabelVisitedColor;
		}

		animation.AnimateColorSequences();
	}

	#region Component Designer generated code

	/// <summary>Required method for Designer support - do not modify
	/// the contents of this method with the code editor.</summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
	}

	/// <summary>Clean up any resources being used.</summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// Unsubscribes only if the constructor subscribed, then clears the flag so a second
			// Dispose does not detach again.
			if (rendererSubscribed)
			{
				WindowsFramework.Instance.Options.MaterialManager.RendererChanged -= MaterialManager_RendererChanged;
				rendererSubscribed = false;
			}

			components?.Dispose();
		}

		base.Dispose(disposing);
	}

	#endregion
}
