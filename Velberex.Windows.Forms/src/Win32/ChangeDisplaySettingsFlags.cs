/*
 * An empty class with no members beyond a constructor that does nothing.
 */
using System.ComponentModel.Design;

namespace Velberex.Win32;

public class ChangeDisplaySettingsFlags
{
	public ChangeDisplaySettingsFlags()
	{
	}
}
