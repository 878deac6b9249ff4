/*
 * Extends the standard label with an animated text colour that follows the active Material
 * renderer. It also adds an image that can be set directly or resolved from an ImageRef string,
 * and change events for the image, the ImageRef and theming. The constructor builds one colour
 * sequence for the text and subscribes to renderer changes. Both the Themed setter and renderer
 * changes go through MaterialManager_RendererChanged, which retargets that sequence and starts the
 * animation. Setting ImageRefString goes through the Image setter, so ImageChanged fires before
 * ImageRefChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Velberex.Windows.Forms.Controls.Material;

namespace Velberex.Windows.Forms;

public class LabelEx
	:
	  Label
{


	public LabelEx()
	{
		InitializeComponent();

		// Each animation step eases from the sequence's start colour to its end colour by the
		// sequencer's current interval, stores the result as the current colour and copies it into
		// ForeColor, so the visible text colour changes through this callback.
		animationAction = seq =>
		{
			seq.Sequences[SequenceId.Text].CurrentColor =
				EasingUtility.EaseColor(seq.Sequences[SequenceId.Text].StartColor,
					seq.Sequences[SequenceId.Text].EndColor, seq.TargetColorsInterval);

			ForeColor = seq.Sequences[SequenceId.Text].CurrentColor;
		};

		animation = ControlSequencer.CreateAnimationSequence(this, animationAction);

		// With a theme available the text starts at the theme's description colour and is aimed at
		// its control-text colour; otherwise start and end are both the system control-text
		// colour, so there is no visible change to animate.
		if (!DesignMode && WindowsFramework.IsMaterialThemeAvailable)
		{
			WindowsFramework.Instance.Options.MaterialManager.RendererChanged += MaterialManager_RendererChanged;

			var theme = WindowsFramework.Instance.Options.MaterialManager.Renderer.Theme;

			animation.AddColorSequence(SequenceId.Text, theme.DescriptionTextColor, null, theme.ControlText, true);
		}
		else
		{
			animation.AddColorSequence(SequenceId.Text, SystemColors.ControlText, null, SystemColors.ControlText, true);
		}
	}

	private readonly AnimationSequence animation;
	private readonly Action<AnimationSequence> animationAction;
	private IContainer components;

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
			// Reassigning the same instance is ignored, so ImageChanged is raised only for a
			// different reference; going from an image to null still counts as a change and raises
			// it.
			if (ReferenceEquals(_image, value))
			{
				return;
			}

			_image = value;
			base.Image = value;
			OnImageChanged();
		}
	}

	private void ResetImage()
	{
		Image = null;
	}

	/// <summary>
	/// The designer serializes Image only while no ImageRef string is set, because otherwise the
	/// image is rebuilt from the reference when the ImageRef string is loaded.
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
				// Assigning through the Image property raises ImageChanged (when the cache returns
				// a different instance) before ImageRefChanged is raised below.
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
	public ImageRef? ImageRef
	{
		get => (ImageRef)_imageRefString;
		// A null ImageRef stores a null string, which ShouldSerializeImage treats the same as an
		// empty one.
		set => ImageRefString = value.HasValue ? value.Value._Reference : null;
	}

	/// <summary>Raises the themed changed event.</summary>
	public event EventHandler ThemedChanged;

	/// <summary>Raises the themed changed event.</summary>
	protected virtual void OnThemedChanged()
	{
		ThemedChanged?.Invoke(this, EventArgs.Empty);
	}

	private bool _Themed = false;

	[Browsable(true)]
	[DefaultValue(false)]
	[Category("Appearance")]
	[Description(
		"Whether the control uses the currently-active Velberex theme; if False, the system's theme will be used instead. Default: False")]
	public bool Themed
	{
		get => _Themed;
		set
		{
			// There is no equality check, so every assignment raises ThemedChanged, retargets the
			// text colour and invalidates, even when the value is unchanged.
			_Themed = value;
			OnThemedChanged();

			if (_Themed && WindowsFramework.IsMaterialRendererAvailable)
			{
				MaterialManager_RendererChanged(null,
					new RendererChangedEventArgs(WindowsFramework.Instance.Options.MaterialManager.Renderer));
			}
			else
			{
				// Null arguments force the handler into its fallback branch, which retargets the
				// text to the system control-text colour.
				MaterialManager_RendererChanged(null, null);
			}

			Invalidate();
		}
	}


	private void MaterialManager_RendererChanged(object sender, RendererChangedEventArgs e)
	{
		// The theme colour is used only when the label is themed, an event argument is supplied
		// and it reports a theme; in every other case, including renderer changes on an unthemed
		// label, the text falls back to the system colour.
		if (_Themed && e != null && e.IsThemeAvailable)
		{
			animation.UpdateColorSequence(SequenceId.Text, e.NewRenderer.Theme.ControlText, null);
		}
		else
		{
			animation.UpdateColorSequence(SequenceId.Text, SystemColors.ControlText, null);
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
			if (WindowsFramework.IsMaterialThemeAvailable)
			{
				WindowsFramework.Instance.Options.MaterialManager.RendererChanged -= MaterialManager_RendererChanged;
			}

			components?.Dispose();
		}

		base.Dispose(disposing);
	}

	#endregion
}
