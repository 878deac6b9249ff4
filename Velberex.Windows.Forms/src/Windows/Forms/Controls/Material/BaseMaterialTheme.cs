using System.ComponentModel;
using System.Diagnostics;

namespace Velberex.Windows.Forms.Controls.Material;

/// <summary>
/// A theme is a set of fonts and colours identified by a name and a guid; the manager looks themes
/// up by the guid, not the name.
/// </summary>
[DebuggerDisplay("Theme: {Name}, AccentColor: {AccentColor}")]
public class BaseMaterialTheme
{
	#region Class Implementation and Member accessor
	#region Class Variable Declarations
	/// <summary>
	/// Records whether the renderer-changed handler is meant to be attached; read and written only
	/// by UseMaterialManagerEvents.
	/// </summary>
	private bool useMaterialManagerEvents;
	#endregion

	#region Constructor
	/// <summary>
	/// Name and guid are stored as given, with no check for null or empty values.
	/// </summary>
	public BaseMaterialTheme(string name, string guid)
	{
		Name = name;
		Guid = guid;
	}

	/// <summary>
	/// The handler is attached and detached by UseMaterialManagerEvents; it has to stay the same
	/// method so the removal matches the earlier addition.
	/// </summary>
	private void MaterialManager_RendererChanged(object sender, RendererChangedEventArgs e)
	{
	}

	#endregion
	#endregion
	#region Class Properties
	/// <summary>
	/// Defines the name of this theme.
	/// </summary>
	public string Name { get; }

	/// <summary>
	/// Represents the identity of this theme.
	/// </summary>
	public string Guid { get; }

	/// <summary>
	/// Determines whether this theme uses a light background.
	/// <para>Default: True</para>
	/// </summary>
	[DefaultValue(true)]
	public bool LightTheme { get; set; } = true;

	/// <summary>
	/// The font for Header1.
	/// </summary>
	[Browsable(true)]
	[DefaultValue("Segoe UI, 12pt")]
	[Category("Fonts")]
	[Description("The font for Header1.")]
	public Font Header1Font { get; set; } = new Font("Segoe UI", 12);

	/// <summary>
	/// The font for Header2.
	/// </summary>
	[Browsable(true)]
	[DefaultValue("Segoe UI, 14pt")]
	[Category("Fonts")]
	[Description("The font for Header2.")]
	public Font Header2Font { get; set; } = new Font("Segoe UI", 14);

	/// <summary>
	/// The font for Header3.
	/// </summary>
	[Browsable(true)]
	[DefaultValue("Segoe UI, 16pt")]
	[Category("Fonts")]
	[Description("The font for Header3.")]
	public Font Header3Font { get; set; } = new Font("Segoe UI", 16);

	/// <summary>
	/// The font for Header4.
	/// </summary>
	[Browsable(true)]
	[DefaultValue("Segoe UI, 18pt")]
	[Category("Fonts")]
	[Description("The font for Header4.")]
	public Font Header4Font { get; set; } = new Font("Segoe UI", 18);

	/// <summary>
	/// The font for Header5.
	/// </summary>
	[Browsable(true)]
	[DefaultValue("Segoe UI, 20pt")]
	[Category("Fonts")]
	[Description("The font for Header5.")]
	public Font Header5Font { get; set; } = new Font("Segoe UI", 20);

	/// <summary>
	/// The font for Header6.
	/// </summary>
	[Browsable(true)]
	[DefaultValue("Segoe UI, 22pt")]
	[Category("Fonts")]
	[Description("The font for Header6.")]
	public Font Header6Font { get; set; } = new Font("Segoe UI", 22);

	/// <summary>
	/// The font for Header7.
	/// </summary>
	[Browsable(true)]
	[DefaultValue("Segoe UI, 24pt")]
	[Category("Fonts")]
	[Description("The font for Header7.")]
	public Font Header7Font { get; set; } = new Font("Segoe UI", 24);

	/// <summary>
	/// The font for Header8.
	/// </summary>
	[Browsable(true)]
	[DefaultValue("Segoe UI, 26pt")]
	[Category("Fonts")]
	[Description("The font for Header8.")]
	public Font Header8Font { get; set; } = new Font("Segoe UI", 26);

	/// <summary>
	/// The font for Header9.
	/// </summary>
	[Browsable(true)]
	[DefaultValue("Segoe UI, 28pt")]
	[Category("Fonts")]
	[Description("The font for Header9.")]
	public Font Header9Font { get; set; } = new Font("Segoe UI", 28);

	/// <summary>
	/// The font for Header10.
	/// </summary>
	[Browsable(true)]
	[DefaultValue("Segoe UI, 30pt")]
	[Category("Fonts")]
	[Description("The font for Header10.")]
	public Font Header10Font { get; set; } = new Font("Segoe UI", 30);

	/// <summary>
	/// Determines whether to respond to changes in the MaterialManager Renderer property.
	/// <para>Default: False</para>
	/// </summary>
	[DefaultValue(false)]
	public bool UseMaterialManagerEvents
	{
		get => useMaterialManagerEvents;
		set
		{
			// Setting the same value returns at once, so the handler is never added twice or
			// removed when it was never added.
			if(useMaterialManagerEvents == value)
				return;

			// When no framework instance or renderer exists yet, only the flag is stored and no
			// handler is attached, so turning the flag on before a renderer is set never
			// subscribes later on its own.
			if(WindowsFramework.Instance == null || WindowsFramework.Instance.Options.MaterialManager.Renderer == null)
			{
				useMaterialManagerEvents = value;
				return;
			}

			// The branch tests the old flag: if it was on, the handler is removed, otherwise it is
			// added; the early return above guarantees the new value differs from the old.
			if(useMaterialManagerEvents)
				WindowsFramework.Instance.Options.MaterialManager.RendererChanged -= MaterialManager_RendererChanged;
			else
				WindowsFramework.Instance.Options.MaterialManager.RendererChanged += MaterialManager_RendererChanged;
			// The flag is stored only after the subscription has changed, so the next change reads
			// the old state at the branch above.
			useMaterialManagerEvents = value;
		}
	}
	#endregion
	#region Adapted Colors
	/// <summary>
	/// Gets or sets the accent Colors.
	/// </summary>
	public Color AccentColor { get; set; }

	/// <summary>
	/// The color representing the background Colors of modal form controls.
	/// Specifies the default background Colors of child forms.
	/// </summary>
	public Color ControlColor { get; set; }

	/// <summary>
	/// The color representing the text on a background.
	/// Specifies the default background Colors of child forms.
	/// </summary>
	public Color ControlText { get; set; }

	/// <summary>
	/// The color representing the text on a description background.
	/// Specifies the default text Colors of Description Component of child forms.
	/// </summary>
	public Color DescriptionTextColor { get; set; }

	/// <summary>
	/// The color representing the text on a description background.
	/// Specifies the default text Colors of Description Component of child forms with disable state.
	/// </summary>
	public Color DescriptionTextDisabledColor { get; set; }

	/// <summary>
	/// The color representing the background of disabled modal form controls.
	/// Specifies the Colors of disabled child form controls.
	/// </summary>
	public Color ControlBorderColor { get; set; }

	/// <summary>
	/// The color representing the background of modal form controls.
	/// Specifies the default background Colors of child forms.
	/// </summary>
	public Color WindowColor { get; set; }

	/// <summary>
	/// The color representing the background of modal form controls.
	/// Specifies the default background Colors of child forms.
	/// </summary>
	public Color HeaderColor { get; set; }

	/// <summary>
	/// The color making a rectangle around the item focused with a keyboard.
	/// </summary>
	public Color FocusBorderColor { get; set; }

	/// <summary>
	/// The normal background Colors used when drawing a <see cref="Button"/> tool that is not pressed or hot tracked.
	/// </summary>
	public Color ButtonNormalBackColor { get; set; }

	/// <summary>
	/// The normal shadow Colors used when drawing a <see cref="Button"/> tool that is not pressed or
	/// hot tracked.
	/// </summary>
	public Color ButtonNormalBorderColor { get; set; }

	/// <summary>
	/// The normal font text Colors used when drawing a <see cref="Button"/> tool that is not pressed or
	/// hot tracked.
	/// </summary>
	public Color ButtonNormalTextColor { get; set; }

	/// <summary>
	/// The background Colors used for hot-tracked <see cref="Button"/> tools.
	/// </summary>
	public Color ButtonHoverBackColor { get; set; }

	/// <summary>
	/// The shadow Colors used for hot-tracked <see cref="Button"/> tools.
	/// </summary>
	public Color ButtonHoverBorderColor { get; set; }

	/// <summary>
	/// The font text Colors used for hot-tracked <see cref="Button"/> tools.
	/// </summary>
	public Color ButtonHoverTextColor { get; set; }

	/// <summary>
	/// The pressed background Colors used when drawing a <see cref="Button"/> tool in its
	/// pressed state or \checked state.
	/// </summary>
	public Color ButtonPressBackColor { get; set; }

	/// <summary>
	/// The shadow Colors used for <see cref="Button"/> tools in their pressed or checked
	/// state.
	/// </summary>
	public Color ButtonPressBorderColor { get; set; }

	/// <summary>
	/// The font text Colors used when drawing a <see cref="Button"/> tool in its pressed or
	/// checked state.
	/// </summary>
	public Color ButtonPressTextColor { get; set; }

	/// <summary>
	/// The background Colors used when drawing a <see cref="Button"/> tool that is disabled.
	/// </summary>
	public Color ButtonDisabledBackColor { get; set; }

	/// <summary>
	/// The shadow Colors used when drawing a <see cref="Button"/> tool that is disabled.
	/// </summary>
	public Color ButtonDisabledBorderColor { get; set; }

	/// <summary>
	/// The font text Colors used when drawing a <see cref="Button"/> tool that is disabled.
	/// </summary>
	public Color ButtonDisabledTextColor { get; set; }

	/// <summary>
	/// The color making a rectangle around the item focused with a keyboard also when 'DrawMode' property Included 'Focused' value.
	/// </summary>
	public Color ButtonFocusRectangleColor { get; set; }

	/// <summary>
	/// The color of LinkLabel.
	/// </summary>
	public Color LinkLabelColor { get; set; }

	/// <summary>
	/// The color making a LinkLabel before goto of the hyperlink.
	/// </summary>
	public Color LinkLabelActiveColor { get; set; }

	/// <summary>
	/// The color making a LinkLabel after goto of the hyperlink.
	/// </summary>
	public Color LinkLabelVisitedColor { get; set; }

	/// <summary>
	/// The normal background Colors used when drawing a <see cref="RadioButton"/> tool that is not pressed or hot tracked.
	/// </summary>
	public Color RadioButtonNormalBackColor { get; set; }

	/// <summary>
	/// The normal shadow Colors used when drawing a <see cref="RadioButton"/> tool that is not pressed or
	/// hot tracked.
	/// </summary>
	public Color RadioButtonNormalBorderColor { get; set; }

	/// <summary>
	/// The normal font text Colors used when drawing a <see cref="RadioButton"/> tool that is not pressed or
	/// hot tracked.
	/// </summary>
	public Color RadioButtonNormalTextColor { get; set; }

	/// <summary>
	/// The background Colors used for hot-tracked <see cref="RadioButton"/> tools.
	/// </summary>
	public Color RadioButtonHoverBackColor { get; set; }

	/// <summary>
	/// The shadow Colors used for hot-tracked <see cref="RadioButton"/> tools.
	/// </summary>
	public Color RadioButtonHoverBorderColor { get; set; }

	/// <summary>
	/// The font text Colors used for hot-tracked <see cref="RadioButton"/> tools.
	/// </summary>
	public Color RadioButtonHoverTextColor { get; set; }

	/// <summary>
	/// The Colors used for hot-tracked <see cref="RadioButton"/> tools in an unchecked state.
	/// </summary>
	public Color RadioButtonHoverUncheckedBackColor { get; set; }

	/// <summary>
	/// The pressed background Colors used when drawing a <see cref="RadioButton"/> tool in its
	/// pressed state or checked state.
	/// </summary>
	public Color RadioButtonPressBackColor { get; set; }

	/// <summary>
	/// The shadow Colors used for <see cref="RadioButton"/> tools in their pressed or checked
	/// state.
	/// </summary>
	public Color RadioButtonPressBorderColor { get; set; }

	/// <summary>
	/// The font text Colors used when drawing a <see cref="RadioButton"/> tool in its pressed or
	/// checked state.
	/// </summary>
	public Color RadioButtonPressTextColor { get; set; }

	/// <summary>
	/// The background Colors used when drawing a <see cref="RadioButton"/> tool that is disabled.
	/// </summary>
	public Color RadioButtonDisabledBackColor { get; set; }

	/// <summary>
	/// The shadow Colors used when drawing a <see cref="RadioButton"/> tool that is disabled.
	/// </summary>
	public Color RadioButtonDisabledBorderColor { get; set; }

	/// <summary>
	/// The font text Colors used when drawing a <see cref="RadioButton"/> tool that is disabled.
	/// </summary>
	public Color RadioButtonDisabledTextColor { get; set; }


	/// <summary>
	/// Derives a material theme from an accent color.
	/// </summary>
	/// <param name="name">
	/// The name of the theme.
	/// </param>
	/// <param name="guid">
	/// The identity of the theme.
	/// </param>
	/// <param name="accentColor">
	/// Color representing foreground and images.
	/// </param>
	/// <param name="backColor">
	/// The color representing the background.
	/// </param>
	/// <param name="backColorIsLight">
	/// Whether the background color is a light color.
	/// </param>
	/// <returns>The derived theme.</returns>
	public static BaseMaterialTheme DeriveFromColor(string name, string guid, Color accentColor, Color backColor, bool backColorIsLight = true)
	{
		// Every colour is derived from the accent and whether the background is light; light
		// themes darken the accent toward black and dark themes lighten it toward white, so hover
		// and press states stand out from the background either way.
		return new BaseMaterialTheme(name, guid)
		{
			LightTheme = backColorIsLight,
			// control
			AccentColor = accentColor,

			// backcolor

			ControlColor = backColor,

			// forecolor
			ControlText = backColorIsLight ? Color.Black : Color.White,

			// description component
			DescriptionTextColor = ColorExtensions.Lerp(accentColor, backColorIsLight ? Color.Black : Color.White, 0.3f),
			DescriptionTextDisabledColor = backColorIsLight ? Color.DimGray : Color.Gainsboro,

			// other
			ControlBorderColor = backColorIsLight ? Color.DimGray : Color.Gainsboro,
			HeaderColor = accentColor,
			WindowColor = backColor,
			FocusBorderColor = backColorIsLight ? ColorExtensions.Lerp(accentColor, Color.Black, 0.4f) : ColorExtensions.Lerp(accentColor, Color.White, 0.4f),

			// button
			ButtonNormalBackColor = accentColor,
			ButtonNormalBorderColor = accentColor,
			ButtonNormalTextColor = accentColor.ContrastBrightness(Color.Black, Color.White, 0.7),

			ButtonHoverBackColor = accentColor.Lerp(backColorIsLight ? Color.Black : Color.White, 0.3f),
			ButtonHoverBorderColor = accentColor,
			ButtonHoverTextColor = backColorIsLight ? Color.White : Color.Black,

			ButtonPressBackColor = accentColor.Lerp(backColorIsLight ? Color.Black : Color.White, 0.5f),
			ButtonPressBorderColor = accentColor.Lerp(backColorIsLight ? Color.Black : Color.White, 0.3f),
			ButtonPressTextColor = backColorIsLight ? Color.White : Color.Black,

			ButtonDisabledBackColor = backColorIsLight ? Color.Gainsboro : Color.DimGray,
			ButtonDisabledBorderColor = backColorIsLight ? Color.LightGray : Color.DimGray,
			ButtonDisabledTextColor = Color.FromArgb(130, 130, 130),

			ButtonFocusRectangleColor = accentColor.ContrastBrightness(Color.Black, Color.White, 0.7),

			//linklabel
			LinkLabelColor = accentColor,
			LinkLabelActiveColor = ColorExtensions.Lerp(accentColor, backColorIsLight ? Color.White : Color.Black, 0.3f),
			LinkLabelVisitedColor = ColorExtensions.Lerp(accentColor, backColorIsLight ? Color.White : Color.Black, 0.35f),

			// RadioButton
			RadioButtonNormalBackColor = accentColor,
			RadioButtonNormalBorderColor = backColorIsLight ? Color.DarkGray : Color.Gainsboro,
			RadioButtonNormalTextColor = backColorIsLight ? Color.Black : Color.White,

			RadioButtonHoverBackColor = accentColor.Lerp(backColorIsLight ? Color.Black : Color.White, 0.5f),
			RadioButtonHoverBorderColor = backColorIsLight ? Color.Gray : Color.LightGray,
			RadioButtonHoverTextColor = backColorIsLight ? Color.Black : Color.White,
			RadioButtonHoverUncheckedBackColor = backColorIsLight ? ColorExtensions.Lerp(accentColor, Color.White, 0.5f) : ColorExtensions.Lerp(accentColor, Color.Black, 0.5f),

			RadioButtonPressBackColor = accentColor.Lerp(backColorIsLight ? Color.Black : Color.White, 0.5f),
			RadioButtonPressBorderColor = backColorIsLight ? Color.DimGray : Color.Silver,
			RadioButtonPressTextColor = backColorIsLight ? Color.Black : Color.White,

			RadioButtonDisabledBackColor = backColorIsLight ? Color.Gainsboro : Color.DimGray,
			RadioButtonDisabledBorderColor = backColorIsLight ? Color.LightGray : Color.DimGray,
			RadioButtonDisabledTextColor = backColorIsLight ? Color.FromArgb(130, 130, 130) : Color.FromArgb(130, 130, 130)
		};
	}
	#endregion
}
