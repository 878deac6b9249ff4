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

        /// <summary>
        /// Paints a status strip with the status strip colours of the table, as .NET does; Mono's renderer paints it
        /// with the menu strip colours.
        /// </summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip is not StatusStrip)
            {
                base.OnRenderToolStripBackground(e);
                return;
            }

            using var brush = new System.Drawing.Drawing2D.LinearGradientBrush(e.AffectedBounds, ColorTable.StatusStripGradientBegin, ColorTable.StatusStripGradientEnd, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(brush, e.AffectedBounds);
        }
    }
}
