using System;
using System.Drawing;
using System.Windows.Forms;
using Velberex.Windows.Forms.Metro;

namespace Velberex.Windows.Forms.Controls.Metro
{
    /// <summary>
    /// Represents the system "help" button, which raises the HelpButtonClicked event of a parent
    /// <see cref="MetroForm"/>.
    /// </summary>
    public class HelpWindowButton : WindowButtonBase
    {
        public HelpWindowButton() => ToolTip = "Help";

        public override void Draw(Graphics gfx)
        {
            base.Draw(gfx);

            // Without a theme the glyph uses the system text colour. A deactivated or disabled
            // button uses the deactivated glyph colour.
            Color color = MetroDesignManager.Theme == null
                ? SystemColors.ControlText
                : UseDeactivatedStyle || !Enabled
                    ? MetroDesignManager.Theme.DeactivatedWindowGlyphs.BackColor
                    : MetroDesignManager.Theme.WindowGlyphs.BackColor;

            TextRenderer.DrawText(gfx,
                "?",
                ParentForm?.Font ?? Control.DefaultFont,
                ButtonRectangle,
                color,
                TextFormatFlags.SingleLine | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
        }

        public override void OnClick(EventArgs e)
        {
            // The base handler runs before the checks, so it runs even when the button isn't
            // responsive.
            base.OnClick(e);

            if (!Responsive) return;
            // Only a MetroForm can raise HelpButtonClicked, so under any other parent the click
            // does nothing.
            if (ParentForm is not MetroForm metroForm || !metroForm.IsAvailable()) return;

            metroForm.PerformHelpButtonClick();
        }
    }
}
