/*
 * Holds the application-wide theme and the list of built-in themes, and spreads a theme change to
 * tool strip drawing and to subscribers. The static constructor fills the built-in list first,
 * then selects the System theme when the framework's render style asks for it. Assigning Theme
 * builds a color table and a professional tool strip renderer from it and installs that renderer
 * globally, or switches to system rendering on null. It then unsets the old theme, sets the new
 * one and raises ThemeChanged. SetTheme and GetTheme look up built-in themes by their known
 * identifier.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Velberex.Windows.Forms.Metro.Renderers;
using Velberex.Windows.Forms.Metro.Themes;

namespace Velberex.Windows.Forms
{
	public static class MetroDesignManager
	{
		#region " Declarations "

		private static BaseMetroTheme _Theme;
		[EditorBrowsable(EditorBrowsableState.Advanced)] internal static Metro.ThemeEditor themeEditor;
		public static List<BaseMetroTheme> Themes { get; set; } = new(16);
		public static List<BaseMetroTheme> CustomThemes { get; set; } = new();

		#endregion

		#region " Constructor"

		static MetroDesignManager()
		{
			// The list must be filled before SetTheme runs, since SetTheme finds its theme by
			// scanning it and would return false on an empty list.
			PopulateThemes();
			if (WindowsFramework.Instance?.Options.RenderStyle == RenderStyle.System)
				SetTheme(KnownMetroThemes.System);
		}

		#endregion

		public static event EventHandler<ThemeChangedEventArgs> ThemeChanged;

		public static void OnThemeChanged(ThemeChangedEventArgs args)
		{
			ThemeChanged?.Invoke(null, args);
		}

		public static BaseMetroTheme Theme {
			get { return _Theme; }
			set {
				var oldTheme = _Theme;
				_Theme = value;

				if (_Theme != null) {
					// The renderer is built from this table; both keep their last values when
					// Theme is set to null.
					ColorTable = new MetroColorTable(Theme);
					ToolRenderer = new ToolStripProfessionalRenderer(ColorTable);
					ToolStripManager.Renderer = ToolRenderer;
				}
				else
					ToolStripManager.RenderMode = ToolStripManagerRenderMode.System;

				// The old theme's unset runs before the new theme's set, and the event then
				// carries both.
				oldTheme?.ThemeUnset();

				_Theme?.ThemeSet();
				OnThemeChanged(new ThemeChangedEventArgs(oldTheme, _Theme));
			}
		}

		public static BaseMetroTheme GetTheme(KnownMetroThemes theme)
		{
			// Scans in list order and returns the first match, so CustomThemes is never searched;
			// null when nothing matches.
			for (var i = 0; i < Themes.Count; i++) {
				var t = Themes[i];

				if (t.KnownTheme == theme)
					return t;
			}

			return null;
		}

		public static bool SetTheme(KnownMetroThemes theme)
		{
			var desTheme = GetTheme(theme);

			// The current theme stays unchanged when no built-in theme has this identifier.
			if (desTheme == null)
				return false;

			Theme = desTheme;

			return true;
		}

		/// <summary>
		/// The theme set, or the system theme while none is (as under the modern render style).
		/// </summary>
		internal static BaseMetroTheme ThemeOrSystem => Theme ?? GetTheme(KnownMetroThemes.System);

		public static MetroColorTable ColorTable { get; private set; }
		public static ToolStripRenderer ToolRenderer { get; private set; }

		public static void ShowThemeEditor(Form parent)
		{
			if (!themeEditor.IsAvailable()) {
				themeEditor = new Metro.ThemeEditor(parent);
				themeEditor.Show();
			}

			else
				themeEditor.BringToFront();
		}

		public static void SetBrightness(float level)
		{
			var accent = Theme.AccentOriginal;

			// The level is applied to the original accent, not the current one; the color table
			// and renderer are not rebuilt here.
			Theme.SetAccent(accent.Value.SetBrightness(level));

			OnThemeChanged(new ThemeChangedEventArgs(null, _Theme));
		}

		private static void PopulateThemes()
		{
			// The System theme goes first, so GetTheme reaches it first.
			Themes.Add(new SystemMetroMaterial());
			Themes.Add(new RedMetroMaterial());
			Themes.Add(new OrangeMetroMaterial());
			Themes.Add(new YellowMetroMaterial());
			Themes.Add(new GreenMetroMaterial());
			Themes.Add(new TealMetroMaterial());
			Themes.Add(new DodgerBlueMetroMaterial());
			Themes.Add(new PurpleMetroMaterial());
			Themes.Add(new DimGreyMetroMaterial());
			Themes.Add(new BlackMetroMaterial());
		}
	}

	[DebuggerDisplay("Old Theme: {OldTheme}, New Theme: {NewTheme}")]
	public class ThemeChangedEventArgs : EventArgs
	{
		public ThemeChangedEventArgs(BaseMetroTheme oldTheme, BaseMetroTheme newTheme)
		{
			OldTheme = oldTheme;
			NewTheme = newTheme;
		}

		public BaseMetroTheme OldTheme { get; }
		public BaseMetroTheme NewTheme { get; }

		/// <summary>
		/// A shared instance whose old and new themes are both null.
		/// </summary>
		public static ThemeChangedEventArgs Empty = new(null, null);
	}
}
