/*
 * Supplies the colors a WinForms professional tool strip and menu renderer reads, taking most of
 * them from a BaseMetroTheme. Each overridden property returns a private field. The fields start
 * with fixed defaults. Assigning Theme, which the constructor also does, runs UpdateColors, and
 * that method overwrites most of those fields from the theme's Accent and Window palettes. Fields
 * that UpdateColors never assigns keep their default for the life of the table. Because Color is a
 * value type, the table holds copies: later changes inside the theme show up only after
 * UpdateColors runs again.
 */
using System.Drawing;
using System.Windows.Forms;
using Velberex.Windows.Forms.Metro.Themes;

namespace Velberex.Windows.Forms.Metro.Renderers
{
    /// <summary>
    /// Every override below only reads a stored field and never consults the theme at call time.
    /// Painting code therefore sees the colors as they stood after the most recent UpdateColors
    /// call.
    /// </summary>
    public class MetroColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// Backing store for Theme. It is written only through the property setter, so every new
        /// theme assignment is immediately followed by a color refresh.
        /// </summary>
        private BaseMetroTheme _theme;

        // Background colors & styles
        private Color _toolStripBorder =
            Color.FromArgb(242, 242, 242);

        /// <summary>
        /// Field initializers run before the constructor body, and the constructor then applies the
        /// theme. For every field that UpdateColors assigns, this default is never observed,
        /// because it is replaced before any getter can be called. The defaults only matter for the
        /// fields UpdateColors leaves alone.
        /// </summary>
        private Color _toolStripDropDownBackground =
            Color.FromArgb(253, 253, 253);

        private Color _toolStripGradientBegin =
            Color.FromArgb(252, 252, 252);

        private Color _toolStripGradientMiddle =
            Color.FromArgb(248, 248, 248);

        private Color _toolStripGradientEnd =
            Color.FromArgb(240, 240, 240);

        private Color _toolStripPanelGradientBegin =
            Color.FromArgb(240, 240, 240);

        private Color _toolStripPanelGradientEnd =
            Color.FromArgb(252, 252, 252);

        /// <summary>
        /// Replaced by Accent.BackColor in UpdateColors, along with the matching end color, so the
        /// content panel renders in a single accent color.
        /// </summary>
        private Color _toolStripContentPanelGradientBegin =
            Color.FromArgb(63, 0, 64);

        private Color _toolStripContentPanelGradientEnd =
            Color.FromArgb(252, 252, 252);

        private Color _statusStripGradientBegin =
            SystemColors.ButtonFace;

        private Color _statusStripGradientEnd =
            Color.FromArgb(252, 252, 252);

        // General Buttons

        private Color _buttonCheckedHighlightBorder =
            Color.Orange;

        /// <summary>
        /// UpdateColors replaces most of these orange defaults with Accent.BackColor.
        /// ButtonPressedHighlight, ButtonPressedHighlightBorder and ButtonSelectedHighlightBorder
        /// are never reassigned, so those three report orange whatever theme is set.
        /// </summary>
        private Color _buttonCheckedHighlight =
            Color.Orange;

        private Color _buttonCheckedGradientBegin =
            Color.Orange;

        private Color _buttonCheckedGradientMiddle =
            Color.Orange;

        private Color _buttonCheckedGradientEnd =
            Color.Orange;

        private Color _buttonPressedHighlight =
            Color.Orange;

        private Color _buttonPressedHighlightBorder =
            Color.Orange;

        private Color _buttonPressedBorder =
            Color.Orange;

        private Color _buttonPressedGradientBegin =
            Color.Orange;

        private Color _buttonPressedGradientMiddle =
            Color.Orange;

        private Color _buttonPressedGradientEnd =
            Color.Orange;

        private Color _buttonSelectedBorder =
            Color.Orange;

        private Color _buttonSelectedHighlight =
            Color.Orange;

        private Color _buttonSelectedHighlightBorder =
            Color.Orange;

        private Color _buttonSelectedGradientBegin =
            Color.Orange;

        private Color _buttonSelectedGradientMiddle =
            Color.Orange;

        private Color _buttonSelectedGradientEnd =
            Color.Orange;

        /// <summary>
        /// All three check backgrounds are theme-driven after construction. The plain one becomes
        /// Accent.Light4, and the pressed and selected ones become Accent.BackColor.
        /// </summary>
        private Color _checkBackground =
            Color.FromArgb(196, 225, 255);

        private Color _checkPressedBackground =
            Color.FromArgb(153, 204, 255);

        private Color _checkSelectedBackground =
            Color.FromArgb(153, 204, 255);

        /// <summary>
        /// Neither grip color is touched by UpdateColors. The grip keeps the system window color
        /// and this fixed grey regardless of theme.
        /// </summary>
        private Color _gripLight =
            SystemColors.Window;

        private Color _gripDark =
            Color.FromArgb(184, 184, 184);

        private Color _imageMarginGradientBegin =
            Color.FromArgb(252, 252, 252);

        private Color _imageMarginGradientMiddle =
            Color.FromArgb(248, 248, 248);

        /// <summary>
        /// Like the other image margin colors, this SystemColors default is replaced by
        /// Accent.Light8 as soon as a theme is applied.
        /// </summary>
        private Color _imageMarginGradientEnd =
            SystemColors.Control;

        private Color _imageMarginRevealedGradientBegin =
            Color.FromArgb(249, 249, 249);

        private Color _imageMarginRevealedGradientMiddle =
            Color.WhiteSmoke;

        private Color _imageMarginRevealedGradientEnd =
            Color.FromArgb(242, 242, 242);

        private Color _menuBorder =
            Color.Gray;

        private Color _menuItemBorder =
            SystemColors.Highlight;

        private Color _menuItemPressedGradientBegin =
            Color.FromArgb(252, 252, 252);

        private Color _menuItemPressedGradientMiddle =
            Color.WhiteSmoke;

        private Color _menuItemPressedGradientEnd =
            Color.FromArgb(248, 248, 248);

        /// <summary>
        /// Becomes Accent.Light8 after a theme is applied. The two selected-gradient fields that
        /// follow are not updated and keep their fixed values.
        /// </summary>
        private Color _menuItemSelected =
            Color.FromArgb(196, 225, 255);

        private Color _menuItemSelectedGradientBegin =
            Color.FromArgb(194, 224, 255);

        private Color _menuItemSelectedGradientEnd =
            Color.FromArgb(194, 224, 255);

        /// <summary>
        /// The menu strip gradient pair is outside UpdateColors, so it stays a
        /// SystemColors.ButtonFace to near-white gradient for every theme.
        /// </summary>
        private Color _menuStripGradientBegin =
            SystemColors.ButtonFace;

        private Color _menuStripGradientEnd =
            Color.FromArgb(252, 252, 252);

        /// <summary>
        /// Never reassigned, so overflow button gradients always report Color.Transparent.
        /// </summary>
        private Color _overflowButtonGradientBegin =
            Color.Transparent;

        private Color _overflowButtonGradientMiddle =
            Color.Transparent;

        private Color _overflowButtonGradientEnd =
            Color.Transparent;

        /// <summary>
        /// The rafting container colors are not theme-driven and keep these values.
        /// </summary>
        private Color _raftingContainerGradientBegin =
            SystemColors.ButtonFace;

        private Color _raftingContainerGradientEnd =
            Color.FromArgb(252, 252, 252);

        /// <summary>
        /// Both separator defaults are overwritten. The light separator becomes Accent.BackColor
        /// and the dark one Accent.Light8.
        /// </summary>
        private Color _separatorLight =
            Color.FromArgb(189, 189, 189);

        private Color _separatorDark =
            SystemColors.ButtonHighlight;

        /// <summary>
        /// Assigning through the property rather than the field makes construction run
        /// UpdateColors. A new table is therefore themed before any color is read. This requires a
        /// theme whose Accent and Window members can be read at this point.
        /// </summary>
        public MetroColorTable(BaseMetroTheme theme)
        {
            Theme = theme;
        }

        /// <summary>
        /// Reassigning the same instance still reruns UpdateColors. Doing so is how colors are
        /// refreshed after the theme's palettes change.
        /// </summary>
        public BaseMetroTheme Theme
        {
            get
            {
                return _theme;
            }
            set
            {
                // The field must be stored before UpdateColors runs, because that method reads
                // _theme rather than receiving the value as an argument.
                _theme = value;
                UpdateColors();
            }
        }

        /// <summary>
        /// From here to SeparatorDark, each override returns its field unchanged.
        /// </summary>
        public override Color ToolStripBorder
        {
            get
            {
                return _toolStripBorder;
            }
        }

        public override Color ToolStripDropDownBackground
        {
            get
            {
                return _toolStripDropDownBackground;
            }
        }

        public override Color ToolStripGradientBegin
        {
            get
            {
                return _toolStripGradientBegin;
            }
        }

        public override Color ToolStripGradientEnd
        {
            get
            {
                return _toolStripGradientEnd;
            }
        }

        public override Color ToolStripGradientMiddle
        {
            get
            {
                return _toolStripGradientMiddle;
            }
        }

        public override Color ToolStripPanelGradientBegin
        {
            get
            {
                return _toolStripPanelGradientBegin;
            }
        }

        public override Color ToolStripPanelGradientEnd
        {
            get
            {
                return _toolStripPanelGradientEnd;
            }
        }

        public override Color ToolStripContentPanelGradientBegin
        {
            get
            {
                return _toolStripContentPanelGradientBegin;
            }
        }

        public override Color ToolStripContentPanelGradientEnd
        {
            get
            {
                return _toolStripContentPanelGradientEnd;
            }
        }

        public override Color StatusStripGradientBegin
        {
            get
            {
                return _statusStripGradientBegin;
            }
        }

        public override Color StatusStripGradientEnd
        {
            get
            {
                return _statusStripGradientEnd;
            }
        }

        public override Color ButtonCheckedHighlightBorder
        {
            get
            {
                return _buttonCheckedHighlightBorder;
            }
        }

        public override Color ButtonCheckedHighlight
        {
            get
            {
                return _buttonCheckedHighlight;
            }
        }

        /// <summary>
        /// One of the three button colors that stays at its orange default, since UpdateColors does
        /// not assign it.
        /// </summary>
        public override Color ButtonPressedHighlightBorder
        {
            get
            {
                return _buttonPressedHighlightBorder;
            }
        }

        public override Color ButtonPressedHighlight
        {
            get
            {
                return _buttonPressedHighlight;
            }
        }

        public override Color ButtonSelectedHighlightBorder
        {
            get
            {
                return _buttonSelectedHighlightBorder;
            }
        }

        public override Color ButtonSelectedHighlight
        {
            get
            {
                return _buttonSelectedHighlight;
            }
        }

        public override Color ButtonCheckedGradientBegin
        {
            get
            {
                return _buttonCheckedGradientBegin;
            }
        }

        public override Color ButtonCheckedGradientMiddle
        {
            get
            {
                return _buttonCheckedGradientMiddle;
            }
        }

        public override Color ButtonCheckedGradientEnd
        {
            get
            {
                return _buttonCheckedGradientEnd;
            }
        }

        public override Color ButtonPressedBorder
        {
            get
            {
                return _buttonPressedBorder;
            }
        }

        public override Color ButtonPressedGradientBegin
        {
            get
            {
                return _buttonPressedGradientBegin;
            }
        }

        public override Color ButtonPressedGradientMiddle
        {
            get
            {
                return _buttonPressedGradientMiddle;
            }
        }

        public override Color ButtonPressedGradientEnd
        {
            get
            {
                return _buttonPressedGradientEnd;
            }
        }

        public override Color ButtonSelectedBorder
        {
            get
            {
                return _buttonSelectedBorder;
            }
        }

        public override Color ButtonSelectedGradientBegin
        {
            get
            {
                return _buttonSelectedGradientBegin;
            }
        }

        public override Color ButtonSelectedGradientMiddle
        {
            get
            {
                return _buttonSelectedGradientMiddle;
            }
        }

        public override Color ButtonSelectedGradientEnd
        {
            get
            {
                return _buttonSelectedGradientEnd;
            }
        }

        public override Color CheckBackground
        {
            get
            {
                return _checkBackground;
            }
        }

        public override Color CheckPressedBackground
        {
            get
            {
                return _checkPressedBackground;
            }
        }

        public override Color CheckSelectedBackground
        {
            get
            {
                return _checkSelectedBackground;
            }
        }

        /// <summary>
        /// Returns the constructor-time SystemColors.Window value; no theme change affects it.
        /// </summary>
        public override Color GripLight
        {
            get
            {
                return _gripLight;
            }
        }

        public override Color GripDark
        {
            get
            {
                return _gripDark;
            }
        }

        public override Color ImageMarginGradientBegin
        {
            get
            {
                return _imageMarginGradientBegin;
            }
        }

        public override Color ImageMarginGradientMiddle
        {
            get
            {
                return _imageMarginGradientMiddle;
            }
        }

        public override Color ImageMarginGradientEnd
        {
            get
            {
                return _imageMarginGradientEnd;
            }
        }

        public override Color ImageMarginRevealedGradientBegin
        {
            get
            {
                return _imageMarginRevealedGradientBegin;
            }
        }

        public override Color ImageMarginRevealedGradientMiddle
        {
            get
            {
                return _imageMarginRevealedGradientMiddle;
            }
        }

        public override Color ImageMarginRevealedGradientEnd
        {
            get
            {
                return _imageMarginRevealedGradientEnd;
            }
        }

        public override Color MenuBorder
        {
            get
            {
                return _menuBorder;
            }
        }

        public override Color MenuItemBorder
        {
            get
            {
                return _menuItemBorder;
            }
        }

        public override Color MenuItemPressedGradientBegin
        {
            get
            {
                return _menuItemPressedGradientBegin;
            }
        }

        public override Color MenuItemPressedGradientMiddle
        {
            get
            {
                return _menuItemPressedGradientMiddle;
            }
        }

        public override Color MenuItemPressedGradientEnd
        {
            get
            {
                return _menuItemPressedGradientEnd;
            }
        }

        public override Color MenuItemSelected
        {
            get
            {
                return _menuItemSelected;
            }
        }

        /// <summary>
        /// Not refreshed by UpdateColors, unlike MenuItemSelected, so the selected gradient and the
        /// flat selected color can differ under a theme.
        /// </summary>
        public override Color MenuItemSelectedGradientBegin
        {
            get
            {
                return _menuItemSelectedGradientBegin;
            }
        }

        public override Color MenuItemSelectedGradientEnd
        {
            get
            {
                return _menuItemSelectedGradientEnd;
            }
        }

        public override Color MenuStripGradientBegin
        {
            get
            {
                return _menuStripGradientBegin;
            }
        }

        public override Color MenuStripGradientEnd
        {
            get
            {
                return _menuStripGradientEnd;
            }
        }

        /// <summary>
        /// Stays transparent under every theme.
        /// </summary>
        public override Color OverflowButtonGradientBegin
        {
            get
            {
                return _overflowButtonGradientBegin;
            }
        }

        public override Color OverflowButtonGradientMiddle
        {
            get
            {
                return _overflowButtonGradientMiddle;
            }
        }

        public override Color OverflowButtonGradientEnd
        {
            get
            {
                return _overflowButtonGradientEnd;
            }
        }

        public override Color RaftingContainerGradientBegin
        {
            get
            {
                return _raftingContainerGradientBegin;
            }
        }

        public override Color RaftingContainerGradientEnd
        {
            get
            {
                return _raftingContainerGradientEnd;
            }
        }

        /// <summary>
        /// Holds Accent.BackColor once a theme is applied.
        /// </summary>
        public override Color SeparatorLight
        {
            get
            {
                return _separatorLight;
            }
        }

        public override Color SeparatorDark
        {
            get
            {
                return _separatorDark;
            }
        }

        /// <summary>
        /// Copies colors from the current theme into the backing fields, one plain assignment each.
        /// The result does not depend on the order of the statements. It reads only
        /// Accent.BackColor, Accent.Light3, Accent.Light4, Accent.Light8 and Window.BackColor.
        /// Every field assigned here is overwritten on every call, so earlier values never carry
        /// over. Fields not listed keep whatever they held before.
        /// </summary>
        public void UpdateColors()
        {
            // For hovered (selected) buttons, the border, highlight and all three gradient stops
            // receive the same accent color. The gradient therefore draws as a flat fill.
            _buttonSelectedBorder = _theme.Accent.BackColor;
            _buttonSelectedHighlight = _theme.Accent.BackColor;

            _buttonSelectedGradientBegin = _theme.Accent.BackColor;
            _buttonSelectedGradientMiddle = _theme.Accent.BackColor;
            _buttonSelectedGradientEnd = _theme.Accent.BackColor;

            // Only the pressed gradient stops are set here; the pressed border is assigned further
            // down with the checked colors.
            _buttonPressedGradientBegin = _theme.Accent.BackColor;
            _buttonPressedGradientMiddle = _theme.Accent.BackColor;
            _buttonPressedGradientEnd = _theme.Accent.BackColor;

            // Menus take three different accent shades by name. The border and pressed gradient
            // use Light3, the item border uses Light4, and the flat selected color uses Light8.
            _menuBorder = _theme.Accent.Light3;
            _menuItemBorder = _theme.Accent.Light4;
            _menuItemPressedGradientBegin = _theme.Accent.Light3;
            _menuItemPressedGradientMiddle = _theme.Accent.Light3;
            _menuItemPressedGradientEnd = _theme.Accent.Light3;
            _menuItemSelected = _theme.Accent.Light8;

            // A checked item's background differs from its hovered or pressed background: Light4
            // versus BackColor.
            _checkBackground = _theme.Accent.Light4;
            _checkSelectedBackground = _theme.Accent.BackColor;
            _checkPressedBackground = _theme.Accent.BackColor;

            // Only the gradient's begin stop comes from the window palette. For example, with a
            // white window and a blue accent, Begin is white while Middle and End are blue, so the
            // bar blends from white into blue. The drop-down background also uses the window
            // color, so drop-downs do not take the accent.
            _toolStripGradientBegin = _theme.Window.BackColor;
            _toolStripGradientMiddle = _theme.Accent.BackColor;
            _toolStripGradientEnd = _theme.Accent.BackColor;
            _toolStripBorder = _theme.Accent.BackColor;
            _toolStripDropDownBackground = _theme.Window.BackColor;
            _toolStripContentPanelGradientBegin = _theme.Accent.BackColor;
            _toolStripContentPanelGradientEnd = _theme.Accent.BackColor;
            _toolStripPanelGradientBegin = _theme.Accent.BackColor;
            _toolStripPanelGradientEnd = _theme.Accent.BackColor;

            // With all checked stops, the checked highlight and border, and the pressed border
            // equal to Accent.BackColor, checked and pressed buttons look the same as hovered
            // ones.
            _buttonCheckedGradientBegin = _theme.Accent.BackColor;
            _buttonCheckedGradientMiddle = _theme.Accent.BackColor;
            _buttonCheckedGradientEnd = _theme.Accent.BackColor;
            _buttonCheckedHighlight = _theme.Accent.BackColor;
            _buttonCheckedHighlightBorder = _theme.Accent.BackColor;
            _buttonPressedBorder = _theme.Accent.BackColor;

            // All three stops share Light8, so the image margin draws as a solid color. The
            // revealed margin below does the same with BackColor.
            _imageMarginGradientBegin = _theme.Accent.Light8;
            _imageMarginGradientMiddle = _theme.Accent.Light8;
            _imageMarginGradientEnd = _theme.Accent.Light8;

            _imageMarginRevealedGradientBegin = _theme.Accent.BackColor;
            _imageMarginRevealedGradientMiddle = _theme.Accent.BackColor;
            _imageMarginRevealedGradientEnd = _theme.Accent.BackColor;

            // The light separator gets the full accent and the dark one gets Light8, so the names
            // no longer say which of the two is lighter.
            _separatorLight = _theme.Accent.BackColor;
            _separatorDark = _theme.Accent.Light8;

            // Both stops are the accent color, replacing the ButtonFace to near-white default with
            // a single flat color.
            _statusStripGradientBegin = _theme.Accent.BackColor;
            _statusStripGradientEnd = _theme.Accent.BackColor;
        }
    }
}
