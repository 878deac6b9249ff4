/*
 * Event data holding the theme before and after a change; either constructor or an initializer can
 * set them.
 */
using Velberex.ThrowIf;

namespace Velberex.Windows.Forms.Controls.Material;

public class ThemeChangedArgs : EventArgs
{
	/// <summary>
	/// A shared instance built by the parameterless constructor, so both theme properties stay
	/// unset.
	/// </summary>
	public static readonly new ThemeChangedArgs Empty = new();

	#region Constructor
	public ThemeChangedArgs(BaseMaterialTheme oldTheme, BaseMaterialTheme newTheme)
	{
		OldTheme = oldTheme;
		NewTheme = newTheme;
	}

	public ThemeChangedArgs()
	{ }
	#endregion

	#region Properties
	public BaseMaterialTheme OldTheme { get; init; }
	public BaseMaterialTheme NewTheme { get; init; }
	#endregion
}
