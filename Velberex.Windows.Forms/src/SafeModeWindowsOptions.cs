/*
 * Derives from SafeModeOptions and adds no members beyond a parameterless constructor.
 */
namespace Velberex;

/// <summary>
/// SafeModeOptions
/// </summary>
public class SafeModeWindowsOptions : SafeModeOptions
{
	#region *** Constructors ***

	public SafeModeWindowsOptions()
	{
	}

	#endregion
}
