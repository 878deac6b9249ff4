using Velberex.ToolStripRenderers.ColorTables;

namespace Velberex.ToolStripRenderers
{
    /// <summary>
    /// Renders tool strips, menus and status strips flat, with the colours of a <see cref="FlatColorTable"/> built from an
    /// accent colour.
    /// </summary>
    public class FlatToolStripRenderer : ToolStripProfessionalRenderer
    {
        public FlatToolStripRenderer(Color accentColor, bool roundedEdges = true) : base(new FlatColorTable(accentColor))
        {
            RoundedEdges = roundedEdges;
        }
    }
}
