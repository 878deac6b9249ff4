/*
 * Concrete renderer that adds nothing and hands the given theme straight to the
 * BaseMaterialRenderer constructor.
 */
namespace Velberex.Windows.Forms.Controls.Material;

public class MaterialRenderer : BaseMaterialRenderer
{
	public MaterialRenderer(BaseMaterialTheme colors) : base(colors) { }
}
