/*
 * Recolours menu, status and tool strips from a MaterialDesignScheme, leaving strips in System
 * render mode to the base renderer. Status and menu strips are cleared to MainMenuBar.Back, other
 * strips to MainMenuBar.Light3; grips, the sizing grip and separators are filled with one
 * half-transparent white brush, and strip borders are not drawn. Text colour is chosen by strip
 * type and the item's enabled state.
 */
namespace Velberex.Windows.Forms;

/// <inheritdoc />
public class MaterialToolMenuRenderer : ToolStripProfessionalRenderer
{
    /// <inheritdoc />
    public MaterialToolMenuRenderer(MaterialDesignScheme scheme) {
        base.RoundedEdges = false;
        this.scheme       = scheme;
        // Alpha 128 of 255 makes this white brush about half transparent, so grips and separators
        // lighten whatever colour is beneath them.
        this.gripBrush    = new SolidBrush(Color.FromArgb(128, Color.White));
    }

    private readonly MaterialDesignScheme scheme;
    private readonly SolidBrush           gripBrush;

    /// <inheritdoc />
    protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e) {
        if(e.ToolStrip.RenderMode == ToolStripRenderMode.System) {
            base.OnRenderToolStripBackground(e);

            return;
        }

        if(e.ToolStrip is StatusStrip) {
            e.Graphics.Clear(this.scheme.MainMenuBar.Back);

            return;
        }

        if(e.ToolStrip is MenuStrip) {
            e.Graphics.Clear(this.scheme.MainMenuBar.Back);

            return;
        }

        if(e.ToolStrip is not null) {
            e.Graphics.Clear(this.scheme.MainMenuBar.Light3);
        }
    }

    /// <inheritdoc />
    protected override void OnRenderStatusStripSizingGrip(ToolStripRenderEventArgs e) {
        e.Graphics.FillRectangle(this.gripBrush, e.AffectedBounds);
    }

    /// <inheritdoc />
    protected override void OnRenderGrip(ToolStripGripRenderEventArgs e) {
        Rectangle r = e.GripBounds;
        // Shrinks the grip by 1 pixel on the left and right and 2 on the top and bottom: a 5x20
        // grip is filled as 3x16.
        r.Inflate(-1, -2);
        e.Graphics.FillRectangle(this.gripBrush, r);
    }

    /// <inheritdoc />
    protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e) {
    }

    /// <inheritdoc />
    protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e) {
        // Bounds start at Point.Empty because the graphics passed for a separator is in the item's
        // own coordinates.
        this.RenderSeparatorInternal(e.Graphics, e.Item, new Rectangle(Point.Empty, e.Item.Size), e.Vertical);
    }

    private void RenderSeparatorInternal(Graphics g, ToolStripItem item, Rectangle bounds, bool vertical) {
        // Inside a drop-down menu the separator is a filled band inset by 2 on every side;
        // elsewhere it becomes a 1-pixel vertical line inset 4 top and bottom, so a 6x25 item gets
        // a line at x 2, y 4 with height 17.
        if(item.GetCurrentParent() is ToolStripDropDownMenu) {
            bounds.Inflate(-2, -2);
            g.FillRectangle(this.gripBrush, bounds);
        }
        else {
            bounds.Inflate(-2, -4);
            bounds.Width = 1;
            g.FillRectangle(this.gripBrush, bounds);
        }
    }

    /// <inheritdoc />
    protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e) {
        Graphics g              = e.Graphics;
        Color    textColor      = e.TextColor;
        Font     textFont = e.TextFont;
        string   text           = e.Text;
        Rectangle textRectangle = e.TextRectangle;
        TextFormatFlags  textFormat     = e.TextFormat;

        if(e.ToolStrip.RenderMode == ToolStripRenderMode.System) {
            base.OnRenderItemText(e);

            return;
        }

        // Menu and status strips share the MainMenuBar colours, and other strips use ToolBar; the
        // text itself is drawn with the event's own font, rectangle and format flags.
        if(e.ToolStrip is MenuStrip) {
            textColor = e.Item.Enabled ? this.scheme.MainMenuBar.Text : this.scheme.MainMenuBar.Disabled;
        }
        else if(e.ToolStrip is StatusStrip) {
            textColor = e.Item.Enabled ? this.scheme.MainMenuBar.Text : this.scheme.MainMenuBar.Disabled;
        }
        else if(e.ToolStrip is not null) {
            textColor = e.Item.Enabled ? this.scheme.ToolBar.Text : this.scheme.ToolBar.Disabled;
        }

        TextRenderer.DrawText(g, text, textFont, textRectangle, textColor, textFormat);
    }
}
