using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Velberex.Windows.Forms.Controls.Material;

#region Class MaterialManager
/// <summary>   Manager for material. </summary>
public class MaterialManager
{
	#region Private Member variables
	/// <summary>
	/// Stays null until a renderer is assigned; Apply and SetThemeByGuid depend on it being set.
	/// </summary>
	private BaseMaterialRenderer? _Renderer;

	private readonly List<BaseMaterialRenderer> renderers = new();

	private readonly List<BaseMaterialTheme> themes = new();
	#endregion

	#region Constructor
	/// <summary>   Initializes a new instance of the &lt;see
	/// 			cref="MaterialManager"&gt;MaterialManager&lt;/see&gt; class. </summary>
	public MaterialManager()
	{
		// Themes are filled before renderers; every built-in theme uses a white, light background.
		PopulateThemes();
		PopulateRenderers();
	}
	#endregion

	#region Properties
	/// <summary>   Gets the renderers. </summary>
	/// <value> The renderers. </value>
	public ReadOnlyCollection<BaseMaterialRenderer> Renderers => new(renderers);

	#region Events
	/// <summary>   Event queue for all listeners interested in IRendererChangedEvent events. </summary>
	public event EventHandler<RendererChangedEventArgs>? RendererChanged;

	/// <summary>   Executes the 'renderer changed' action. </summary>
	/// <param name="e">    Renderer changed event information. </param>
	protected virtual void OnRendererChanged(RendererChangedEventArgs e)
	{
		RendererChanged?.Invoke(this, e);
	}
	#endregion

	/// <summary>   Gets or sets the renderer. </summary>
	/// <value> The renderer. </value>
	[Browsable(true)]
	[DefaultValue(null)]
	[Category("Appearance")]
	[Description("The rendering implementation to use for drawing visual elements.")]
	public BaseMaterialRenderer? Renderer
	{
		get => _Renderer;
		set
		{
			// Assigning the same instance raises no event; only a real change notifies listeners.
			if(ReferenceEquals(_Renderer, value))
				return;

			BaseMaterialRenderer? old = _Renderer;
			_Renderer = value;
			
			// Choosing a renderer switches the framework to the material render style; setting it
			// to null leaves the render style as it was.
			if(_Renderer != null && WindowsFramework.Instance != null)
				WindowsFramework.Instance.Options.RenderStyle = RenderStyle.Material;


			OnRendererChanged(new RendererChangedEventArgs(_Renderer, old));
		}
	}

	/// <summary>   Gets the themes. </summary>
	/// <value> The themes. </value>
	public ReadOnlyCollection<BaseMaterialTheme> Themes => new(themes);
	#endregion

	/// <summary>   Applies this form. </summary>
	/// <param name="form"> The form. </param>
	public void Apply(Form form)
	{
		ThrowIf.Control.IsNullOrDisposed(form);

		if(Renderer == null)	return;
		if(Renderer.Theme == null)	return;
		// Forms that are not available are skipped quietly instead of throwing; only null or
		// disposed forms throw above.
		if(!form.IsAvailable())	return;

		form.BackColor = Renderer.Theme.WindowColor;
	}

	/// <summary>   Sets the theme by its guid. </summary>
	/// <param name="guid">The guid of the theme. </param>
	/// <param name="defaultTheme"> The theme to set when no theme has the guid. </param>
	/// <returns>True if a theme with the guid was set; otherwise false.</returns>
	public bool SetThemeByGuid(string guid, BaseMaterialTheme? defaultTheme = null)
	{
		// A renderer must be set before any theme can be assigned; this throws instead of quietly
		// doing nothing.
		ThrowIf.Object.IsNull(Renderer, nameof(renderers), "A renderer must have been previously set.");

		foreach(BaseMaterialTheme theme in themes)
		{
			// Guids are compared ignoring case, so upper- and lower-case forms of the same guid
			// find the same theme; the first match in list order wins.
			if(theme.Guid.Equals(guid, StringComparison.OrdinalIgnoreCase))
			{
				Renderer.Theme = theme;
				return true;
			}
		}

		// With no match, the default theme, if given, is applied, yet the method still returns
		// false so callers can tell that the guid was not found.
		if(defaultTheme != null)
			Renderer.Theme = defaultTheme;
		return false;
	}

	/// <summary>   Theme changed. </summary>
	/// <param name="e">    Theme changed event information. </param>
	public void ThemeChanged(ThemeChangedEventArgs e)
	{
		// The event is raised with the same renderer as old and new, so listeners treat a theme
		// change as a renderer refresh.
		OnRendererChanged(new RendererChangedEventArgs(_Renderer, _Renderer));
	}

	/// <summary>   Populate renderers. </summary>
	private void PopulateRenderers()
	{
	}

	/// <summary>   Populates the themes. </summary>
	private void PopulateThemes()
	{
		themes.Add(BaseMaterialTheme.DeriveFromColor("Dodger Blue", "C0663071-66C3-4E72-B4C0-D80D17FE21EB", Color.DodgerBlue, Color.White));
		themes.Add(BaseMaterialTheme.DeriveFromColor("Dark Orange", "B83156EE-E512-4C2E-964F-C5DA39F1C188", Color.FromArgb(202, 81, 0), Color.White));
		themes.Add(BaseMaterialTheme.DeriveFromColor("Salmon", "D640F6A7-BE0B-43E3-9861-57A133D09A91", Color.Salmon, Color.White));
		themes.Add(BaseMaterialTheme.DeriveFromColor("Purple", "6C3CAC53-0BA1-4D36-BF93-3E36A52A84E3", Color.FromArgb(180, 100, 255), Color.White));
		themes.Add(BaseMaterialTheme.DeriveFromColor("Teal", "E5ABB31E-BAC1-4FA5-81CC-1F6A8F5E232F", Color.FromArgb(0, 170, 170), Color.White));
		themes.Add(BaseMaterialTheme.DeriveFromColor("Green", "3BFD801A-8D0F-46F8-98D9-8724B938AEC6", Color.Green, Color.White));
		themes.Add(BaseMaterialTheme.DeriveFromColor("Dark Goldenrod", "4342D931-0F74-4391-BD3E-0132FBC818E7", Color.DarkGoldenrod, Color.White));
		themes.Add(BaseMaterialTheme.DeriveFromColor("Dark Grey", "9517C4B7-6E36-41DB-A259-4C95CD51DBA2", Color.DarkGray, Color.White));
	}
}
#endregion Class MaterialManager

/// <summary>   Event information for renderer changed. </summary>
public class RendererChangedEventArgs : EventArgs
{
	#region Constructor
	/// <summary>   Initializes a new instance of the &lt;see
	/// 			cref="RendererChangedEventArgs"&gt;RendererChangedEventArgs&lt;/see&gt; class. </summary>
	/// <param name="newRenderer">  The renderer. </param>
	/// <param name="oldRenderer">  The renderer. </param>
	public RendererChangedEventArgs(BaseMaterialRenderer? newRenderer = null, BaseMaterialRenderer? oldRenderer = null)
	{
		NewRenderer = newRenderer;
		OldRenderer = oldRenderer;
	}
	#endregion
	#region Properties
	/// <summary>Empty Parameter</summary>
	public static readonly new RendererChangedEventArgs Empty = new(null, null);

	/// <summary>   Gets the old renderer. </summary>
	/// <value> The old renderer. </value>
	public BaseMaterialRenderer? OldRenderer { get; init; }

	/// <summary>   Gets the new renderer. </summary>
	/// <value> The new renderer. </value>
	public BaseMaterialRenderer? NewRenderer { get; init; }

	/// <summary>   Determines if the theme is available for use. </summary>
	[MemberNotNullWhen(true, nameof(NewRenderer))]
	public bool IsThemeAvailable => NewRenderer != null && NewRenderer.Theme != null;
	#endregion
}
