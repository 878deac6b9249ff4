/*
 * A class with no state or behaviour; unlike MaterialRenderer, it derives from no renderer type.
 */
using Velberex.Windows.Forms.Controls.Material;

namespace Velberex.Windows.Forms.Controls.Material.Renderers;

public class FlatMaterialRenderer
{
	#region Constructor
	public FlatMaterialRenderer()
	{
	}
	#endregion
}
