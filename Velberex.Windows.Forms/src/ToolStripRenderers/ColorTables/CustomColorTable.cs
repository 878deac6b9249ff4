#nullable disable


using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.ToolStripRenderers.ColorTables
{
    /// <summary>
    /// Colour table whose every override returns a public field named after it with a Color suffix,
    /// so a scheme is built by assigning fields rather than by subclassing again. No override falls
    /// back to the ProfessionalColorTable value, so any field left unassigned is returned as
    /// Color.Empty.
    /// </summary>
    public class CustomColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// The DefaultValue string is the ARGB of Color.DodgerBlue, matching the initialiser. The
        /// designer compares against this string to decide whether the value was changed, so keep
        /// the two in step.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color),"255,30,144,255")]
        public Color AccentColor { get; set; } = Color.DodgerBlue;
        public Color TextColor { get; set; } = SystemColors.ControlText;
        /// <summary>
        /// This is a field, not a property, so the designer and PropertyGrid do not list it. It is
        /// the only colour field with a non-empty initialiser, and WhiteSmoke stays in effect
        /// unless the constructor argument or a caller replaces it.
        /// </summary>
        public Color ToolSripBorderColor = Color.WhiteSmoke;


        /// <summary>
        /// These fields start as default(Color), which is Color.Empty, and nothing derives them
        /// from AccentColor. Each must be assigned for its surface to get a real colour.
        /// </summary>
        public Color ToolStripContentPanelGradientBeginColor;
        public Color ToolStripContentPanelGradientEndColor;
        public Color ToolStripGradientBeginColor;
        public Color ToolStripGradientMiddleColor;
        public Color ToolStripPanelGradientBeginColor;
        public Color ToolStripPanelGradientEndColor;
        public Color ToolStripGradientEndColor;
        public Color ToolStripDropDownBackgroundColor;
        public Color SeparatorLightColor;
        public Color SeparatorDarkColor;
        public Color MenuStripGradientBeginColor;
        public Color MenuStripGradientEndColor;
        public Color MenuItemSelectedColor;
        public Color MenuItemSelectedGradientBeginColor;
        public Color MenuItemSelectedGradientEndColor;
        public Color MenuItemPressedGradientBeginColor;
        public Color MenuItemPressedGradientMiddleColor;
        public Color MenuItemPressedGradientEndColor;
        public Color MenuItemBorderColor;
        public Color MenuBorderColor;

        public Color ButtonSelectedGradientBeginColor;
        public Color ButtonSelectedGradientMiddleColor;
        public Color ButtonSelectedGradientEndColor;
        public Color ButtonSelectedHighlightColor;
        public Color ButtonSelectedHighlightBorderColor;
        public Color ButtonSelectedBorderColor;
        public Color ButtonPressedBorderColor;
        public Color ButtonPressedGradientBeginColor;
        public Color ButtonPressedGradientMiddleColor;
        public Color ButtonPressedGradientEndColor;
        public Color ButtonPressedHighlightColor;
        public Color ButtonPressedHighlightBorderColor;
        public Color CheckBackgroundColor;
        public Color CheckPressedBackgroundColor;
        public Color CheckSelectedBackgroundColor;

        public Color ImageMarginGradientBeginColor;
        public Color ImageMarginGradientMiddleColor;
        public Color ImageMarginGradientEndColor;
        public Color ImageMarginRevealedGradientEndColor;

        /// <summary>
        /// The status strip gradient is independent of AccentColor here. FlatColorTable, by
        /// contrast, paints the status strip with the accent.
        /// </summary>
        public Color StatusStripGradientBeginColor;
        public Color StatusStripGradientEndColor;

        /// <summary>
        /// The grip fields are the only ones the accent constructor fills in. After the
        /// parameterless constructor they are Color.Empty like the rest.
        /// </summary>
        public Color GripLightColor;
        public Color GripDarkColor;

        /// <summary>
        /// AccentColor is stored first because both grip colours are computed from it below. They
        /// are computed once: assigning AccentColor later leaves GripLightColor and GripDarkColor
        /// unchanged, unlike FlatColorTable, which derives them on every read.
        /// </summary>
        public CustomColorTable(Color accentColor, Color? toolstripBorder = null)
        {
            AccentColor = accentColor;
            // A null argument keeps the WhiteSmoke initialiser. Any supplied value, Color.Empty
            // included, replaces it.
            if (toolstripBorder != null)
            {
                ToolSripBorderColor = toolstripBorder.Value;
            }
            // This uses the same Lerp toward white with factor 0.4f as FlatColorTable.GripLight,
            // so both tables give the same light grip for the same accent.
            GripLightColor = AccentColor.Lerp(Color.White, 0.4f);
            GripDarkColor = AccentColor.LerpToContrastBrightness();
        }
        /// <summary>
        /// Leaves AccentColor as DodgerBlue and the border as WhiteSmoke. Every other colour, the
        /// grips included, stays Color.Empty until assigned.
        /// </summary>
        public CustomColorTable()
        {

        }


        //
        // Summary:
        //     Gets the starting color of the gradient used in the ToolStripContentPanel.
        public override Color ToolStripContentPanelGradientBegin
        {
            // Each getter reads its field on every call, so reassigning a field changes what later
            // reads return.
            get
            {
                return ToolStripContentPanelGradientBeginColor;
            }
        }
        //
        // Summary:
        //     Gets the end color of the gradient used in the ToolStripContentPanel.
        public override Color ToolStripContentPanelGradientEnd
        {
            get
            {
                return ToolStripContentPanelGradientEndColor;
            }
        }

        //
        // Summary:
        //     Gets the starting color of the gradient used in the ToolStrip background.
        public override Color ToolStripGradientBegin
        {
            get
            {
                return ToolStripGradientBeginColor;
            }
        }
        //
        // Summary:
        //     Gets the middle color of the gradient used in the ToolStrip background.
        public override Color ToolStripGradientMiddle
        {
            get
            {
                return ToolStripGradientMiddleColor;
            }
        }
        //
        // Summary:
        //     Gets the starting color of the gradient used in the ToolStripPanel background.
        public override Color ToolStripPanelGradientBegin
        {
            get
            {
                return ToolStripPanelGradientBeginColor;
            }
        }
        //
        // Summary:
        //     Gets the end color of the gradient used in the ToolStripPanel background.
        public override Color ToolStripPanelGradientEnd
        {
            get
            {
                return ToolStripPanelGradientEndColor;
            }
        }

        //
        // Summary:
        //     Gets the end color of the gradient used in the ToolStrip background.
        public override Color ToolStripGradientEnd
        {
            get
            {
                return ToolStripGradientEndColor;
            }
        }

        //
        // Summary:
        //     Gets the border color to use with the ToolStripContentPanel.
        public override Color ToolStripBorder
        {
            get
            {
                // Reads ToolSripBorderColor, which is set from the constructor argument or left as
                // WhiteSmoke.
                return ToolSripBorderColor;
            }
        }

        //
        // Summary:
        //     Gets the solid background color of the ToolStripDropDown.
        public override Color ToolStripDropDownBackground
        {
            get
            {
                return ToolStripDropDownBackgroundColor;
            }
        }

        //
        // Summary:
        //     Gets the light color to use when rendering ToolStripSeparators.
        public override Color SeparatorLight
        {
            get
            {
                return SeparatorLightColor;
            }
        }
        //
        // Summary:
        //     Gets the dark color to use when rendering ToolStripSeparators.
        public override Color SeparatorDark
        {
            get
            {
                return SeparatorDarkColor;
            }
        }

        //
        // Summary:
        //     Gets the starting color of the gradient used in the MenuStrip background.
        public override Color MenuStripGradientBegin
        {
            get
            {
                return MenuStripGradientBeginColor;
            }
        }
        //
        // Summary:
        //     Gets the end color of the gradient used in the MenuStrip background.
        public override Color MenuStripGradientEnd
        {
            get
            {
                return MenuStripGradientEndColor;
            }
        }

        //
        // Summary:
        //     Gets the solid color used when a top level ToolStripMenuItem is selected.
        public override Color MenuItemSelected
        {
            get
            {
                return MenuItemSelectedColor;
            }
        }
        //
        // Summary:
        //     Gets the starting color of the gradient used when the ToolStripMenuItem is
        //     selected.
        public override Color MenuItemSelectedGradientBegin
        {
            get
            {
                return MenuItemSelectedGradientBeginColor;
            }
        }
        //
        // Summary:
        //     Gets the end color of the gradient used when the ToolStripMenuItem is selected.
        public override Color MenuItemSelectedGradientEnd
        {
            get
            {
                return MenuItemSelectedGradientEndColor;
            }
        }
        //
        // Summary:
        //     Gets the starting color of the gradient used when the ToolStripMenuItem is
        //     pressed.
        public override Color MenuItemPressedGradientBegin
        {
            get
            {
                return MenuItemPressedGradientBeginColor;
            }
        }
        //
        // Summary:
        //     Gets the middle color of the gradient used when the ToolStripMenuItem is pressed.
        public override Color MenuItemPressedGradientMiddle
        {
            get
            {
                return MenuItemPressedGradientMiddleColor;
            }
        }
        //
        // Summary:
        //     Gets the end color of the gradient used when the ToolStripMenuItem is selected.
        public override Color MenuItemPressedGradientEnd
        {
            get
            {
                return MenuItemPressedGradientEndColor;
            }
        }
        //
        // Summary:
        //     Gets the border color to use with MenuItemSelectedGradientBegin and MenuItemSelectedGradientEnds.
        public override Color MenuItemBorder
        {
            get
            {
                return MenuItemBorderColor;
            }
        }
        //
        // Summary:
        //     Gets the border color to use with the MenuStrip.
        public override Color MenuBorder
        {
            get
            {
                return MenuBorderColor;
            }
        }

        //
        // Summary:
        //     Gets the starting color of the gradient used when the ToolStripButton is selected.
        public override Color ButtonSelectedGradientBegin
        {
            get
            {
                return ButtonSelectedGradientBeginColor;
            }
        }
        //
        // Summary:
        //     Gets the middle color of the gradient used when the ToolStripButton is selected.
        public override Color ButtonSelectedGradientMiddle
        {
            get
            {
                return ButtonSelectedGradientMiddleColor;
            }
        }
        //
        // Summary:
        //     Gets the end color of the gradient used when the ToolStripButton is selected.
        public override Color ButtonSelectedGradientEnd
        {
            get
            {
                return ButtonSelectedGradientEndColor;
            }
        }
        //
        // Summary:
        //     Gets the solid color used when the ToolStripButton is selected.
        public override Color ButtonSelectedHighlight
        {
            get
            {
                return ButtonSelectedHighlightColor;
            }
        }
        //
        // Summary:
        //     Gets the highlighted border color to use with the ToolStripButton when it is
        //     pressed.
        public override Color ButtonSelectedHighlightBorder
        {
            get
            {
                return ButtonSelectedHighlightBorderColor;
            }
        }
        //
        // Summary:
        //     Gets the border color to use with an ToolStripButton when it is selected.
        public override Color ButtonSelectedBorder
        {
            get
            {
                return ButtonSelectedBorderColor;
            }
        }
        //
        // Summary:
        //     Gets the border color to use with an ToolStripButton when it is pressed.
        public override Color ButtonPressedBorder
        {
            get
            {
                return ButtonPressedBorderColor;
            }
        }
        //
        // Summary:
        //     Gets the starting color of the gradient used when the ToolStripButton is pressed.
        public override Color ButtonPressedGradientBegin
        {
            get
            {
                return ButtonPressedGradientBeginColor;
            }
        }
        //
        // Summary:
        //     Gets the middle color of the gradient used when the ToolStripButton is pressed.
        public override Color ButtonPressedGradientMiddle
        {
            get
            {
                return ButtonPressedGradientMiddleColor;
            }
        }
        //
        // Summary:
        //     Gets the end color of the gradient used when the ToolStripButton is pressed.
        public override Color ButtonPressedGradientEnd
        {
            get
            {
                return ButtonPressedGradientEndColor;
            }
        }
        //
        // Summary:
        //     Gets the solid color used when the ToolStripButton is pressed.
        public override Color ButtonPressedHighlight
        {
            get
            {
                return ButtonPressedHighlightColor;
            }
        }
        //
        // Summary:
        //     Gets the highlighted border color to use with the ToolStripButton when it is
        //     pressed.
        public override Color ButtonPressedHighlightBorder
        {
            get
            {
                return ButtonPressedHighlightBorderColor;
            }
        }

        //
        // Summary:
        //     Gets the solid background color of the ToolStripButton when it is checked.
        public override Color CheckBackground
        {
            get
            {
                return CheckBackgroundColor;
            }
        }
        //
        // Summary:
        //     Gets the solid background color of the ToolStripButton when it is checked and
        //     selected.
        public override Color CheckPressedBackground
        {
            get
            {
                return CheckPressedBackgroundColor;
            }
        }
        //
        // Summary:
        //     Gets the solid background color of the ToolStripButton when it is checked and
        //     pressed.
        public override Color CheckSelectedBackground
        {
            get
            {
                return CheckSelectedBackgroundColor;
            }
        }

        //
        // Summary:
        //     Gets the starting color of the gradient used in the image margin of a ToolStripDropDownMenu.
        public override Color ImageMarginGradientBegin
        {
            get
            {
                return ImageMarginGradientBeginColor;
            }
        }
        //
        // Summary:
        //     Gets the middle color of the gradient used in the image margin of a ToolStripDropDownMenu.
        public override Color ImageMarginGradientMiddle
        {
            get
            {
                return ImageMarginGradientMiddleColor;
            }
        }
        //
        // Summary:
        //     Gets the end color of the gradient used in the image margin of a ToolStripDropDownMenu.
        public override Color ImageMarginGradientEnd
        {
            get
            {
                return ImageMarginGradientEndColor;
            }
        }
        //
        // Summary:
        //     Gets the end color of the gradient used in the image margin of a ToolStripDropDownMenu.
        public override Color ImageMarginRevealedGradientEnd
        {
            get
            {
                return ImageMarginRevealedGradientEndColor;
            }
        }


        //
        // Summary:
        //     Gets the starting color of the gradient used in the ToolStripStatusLabel.
        public override Color StatusStripGradientBegin
        {
            get
            {
                return StatusStripGradientBeginColor;
            }
        }
        //
        // Summary:
        //     Gets the end color of the gradient used in the ToolStripStatusLabel.
        public override Color StatusStripGradientEnd
        {
            get
            {
                return StatusStripGradientEndColor;
            }
        }

        //
        // Summary:
        //     Gets the light color of the sizing grip on a status strip.
        public override Color GripLight
        {
            get
            {
                // Returns the value fixed by the accent constructor, not a live blend of
                // AccentColor.
                return GripLightColor;
            }
        }
        //
        // Summary:
        //     Gets the darkest color of the sizing grip on a status strip.
        public override Color GripDark
        {
            get
            {
                // Like GripLight, this is fixed at construction and is Color.Empty after the
                // parameterless constructor unless assigned.
                return GripDarkColor;
            }
        }
    }
}
