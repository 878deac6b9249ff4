
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.ToolStripRenderers.ColorTables
{
    /// <summary>
    /// Flat scheme that overrides only a few members. Menus, toolbars and panels are white. The
    /// content panel and status strip use AccentColor for both gradient ends, so they show a solid
    /// fill. Every member not overridden keeps the ProfessionalColorTable value.
    /// </summary>
    public class FlatColorTable : ProfessionalColorTable
    {
        [Browsable(true)]
        [DefaultValue(typeof(Color),"255,30,144,255")]
        public Color AccentColor { get; set; } = Color.DodgerBlue;

        /// <summary>
        /// This is private with no setter, so the border can only be chosen through the
        /// constructor.
        /// </summary>
        private Color _toolstripBorder = Color.WhiteSmoke;

        public FlatColorTable(Color accentColor, Color? toolstripBorder = null)
        {
            AccentColor = accentColor;
            // A null argument keeps WhiteSmoke.
            if (toolstripBorder != null)
            {
                _toolstripBorder = toolstripBorder.Value;
            }
        }
        public FlatColorTable()
        {

        }

        //
        // Summary:
        //     Gets the starting color of the gradient used in the ToolStripContentPanel.
        public override Color ToolStripContentPanelGradientBegin
        {
            get
            {
                return AccentColor;
            }
        }
        //
        // Summary:
        //     Gets the end color of the gradient used in the ToolStripContentPanel.
        public override Color ToolStripContentPanelGradientEnd
        {
            get
            {
                return AccentColor;
            }
        }

        //
        // Summary:
        //     Gets the starting color of the gradient used in the MenuStrip background.
        public override Color MenuStripGradientBegin
        {
            get
            {
                return Color.White;
            }
        }
        //
        // Summary:
        //     Gets the end color of the gradient used in the MenuStrip background.
        public override Color MenuStripGradientEnd
        {
            get
            {
                return Color.White;
            }
        }

        //
        // Summary:
        //     Gets the starting color of the gradient used in the ToolStrip background.
        public override Color ToolStripGradientBegin
        {
            get
            {
                return Color.White;
            }
        }
        //
        // Summary:
        //     Gets the middle color of the gradient used in the ToolStrip background.
        public override Color ToolStripGradientMiddle
        {
            get
            {
                return Color.White;
            }
        }
        //
        // Summary:
        //     Gets the end color of the gradient used in the ToolStripPanel background.
        public override Color ToolStripPanelGradientEnd
        {
            get
            {
                return Color.White;
            }
        }
        //
        // Summary:
        //     Gets the starting color of the gradient used in the ToolStripPanel background.
        public override Color ToolStripPanelGradientBegin
        {
            get
            {
                return Color.White;
            }
        }
        //
        // Summary:
        //     Gets the end color of the gradient used in the ToolStrip background.
        public override Color ToolStripGradientEnd
        {
            get
            {
                return Color.White;
            }
        }
        //
        // Summary:
        //     Gets the border color to use with the ToolStripContentPanel.
        public override Color ToolStripBorder
        {
            get
            {
                return _toolstripBorder;
            }
        }
        //
        // Summary:
        //     Gets the starting color of the gradient used in the ToolStripStatusLabel.
        public override Color StatusStripGradientBegin
        {
            get
            {
                return AccentColor;
            }
        }
        //
        // Summary:
        //     Gets the end color of the gradient used in the ToolStripStatusLabel.
        public override Color StatusStripGradientEnd
        {
            get
            {
                return AccentColor;
            }
        }
        //
        // Summary:
        //     Gets the light color of the sizing grip on a status strip.
        public override Color GripLight
        {
            get
            {
                // Computed on every read, so a change to AccentColor shows in the grip colours at
                // the next paint. The 0.4f factor toward white matches CustomColorTable.
                return AccentColor.Lerp(Color.White, 0.4f);
            }
        }
        //
        // Summary:
        //     Gets the darkest color of the sizing grip on a status strip.
        public override Color GripDark
        {
            get
            {
                // This is also derived from the current AccentColor on each read.
                return AccentColor.LerpToContrastBrightness();
            }
        }
    }
}
