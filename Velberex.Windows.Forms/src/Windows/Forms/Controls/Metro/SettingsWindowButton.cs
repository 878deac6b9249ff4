/*
 * Draws a settings or menu glyph in one of five styles selected by ButtonStyle. It uses the
 * theme's glyph brush, or its deactivated variant when the form is deactivated or the button is
 * disabled. Every constructor sets Key to SETTINGS, and a ButtonStyle change raises
 * ButtonStyleChanged and invalidates the parent strip so the new glyph is painted. Releasing the
 * left mouse button on a responsive button marked IsMenuButton calls RaiseOnMenuButtonClickedEvent
 * on the parent MetroForm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Velberex.Windows.Forms.Metro;

namespace Velberex.Windows.Forms.Controls.Metro
{
    /// <summary>
    /// Provides a settings button that draws a menu glyph.
    /// </summary>
    public class SettingsWindowButton : WindowButtonBase
    {
        #region "Fields"

        private bool _IsMenuButton;

        public const int GLYPH_SIZE = 2;

        private SettingsStyle _ButtonStyle = SettingsStyle.Ellipse;
        #endregion

        public SettingsWindowButton(SettingsStyle style, string toolTip)
        {
            Key = "SETTINGS";
            ButtonStyle = style;
            ToolTip = toolTip;
        }

        /// <summary>
        /// ToolTip is left at the base default empty string.
        /// </summary>
        public SettingsWindowButton(SettingsStyle style)
        {
            Key = "SETTINGS";
            ButtonStyle = style;
        }


        /// <summary>
        /// ButtonStyle is not set here, so it stays at the field default Ellipse; the bool
        /// constructor behaves the same way.
        /// </summary>
        public SettingsWindowButton(string toolTip)
        {
            Key = "SETTINGS";
            ToolTip = toolTip;
        }

        public SettingsWindowButton(bool isMenuButton)
        {
            Key = "SETTINGS";
            IsMenuButton = isMenuButton;
            ToolTip = "Settings";
        }

        public SettingsWindowButton()
        {
            Key = "SETTINGS";
            // The parameterless constructor picks Android, matching the DefaultValue attribute,
            // while the field default says Ellipse.
            ButtonStyle = SettingsStyle.Android;
            ToolTip = "Settings";
        }

        #region "Style"

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public event EventHandler? ButtonStyleChanged;

        protected virtual void OnButtonStyleChanged()
        {
            ButtonStyleChanged?.Invoke(this, EventArgs.Empty);
        }

        [DefaultValue(SettingsStyle.Android)]
        public SettingsStyle ButtonStyle
        {
            get { return _ButtonStyle; }
            set
            {
                if (_ButtonStyle != value)
                {
                    _ButtonStyle = value;
                    OnButtonStyleChanged();

                    // Parent is null until the button is attached to a strip, and while detached
                    // only the event fires.
                    if (Parent is not null)
                    {
                        Parent.Invalidate();
                    }
                }
            }
        }
        #endregion

        #region "Key"

        public event EventHandler? IsMenuButtonChanged;

        protected virtual void OnIsMenuButtonChanged()
        {
            IsMenuButtonChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool IsMenuButton
        {
            get { return _IsMenuButton; }
            set
            {
                if (_IsMenuButton != value)
                {
                    _IsMenuButton = value;
                    // Changing this flag raises its event but does not invalidate the parent.
                    OnIsMenuButtonChanged();
                }
            }
        }

        #endregion

        /// <summary>
        /// Draws the item using the specified <see cref="Graphics"/> context.
        /// </summary>
        public override void Draw(Graphics gfx)
        {
            base.Draw(gfx);

            int glyphX = ButtonRectangle.Left + 8;
            // glyphY ignores ButtonRectangle.Top and is measured from y 0. For height 32 it is 16
            // - 8 - 1 = 7, and with Left 100 glyphX is 108.
            int glyphY = (ButtonRectangle.Height / 2) - 8 - 1;

            // A missing MetroForm counts as active, so in that case only a disabled button gets
            // the deactivated brush.
            Brush? glyphsBackBrush = (MetroForm?.UseDeactivatedStyle ?? false) || !Enabled
                ? MetroDesignManager.Theme.DeactivatedWindowGlyphs.BackBrush
                : MetroDesignManager.Theme.WindowGlyphs.BackBrush;

            // Each case shifts the origin by its own offset; with glyphX 108 and glyphY 7 the
            // Android glyph starts at (115, 10) and the ellipse glyph at (109, 20). A style with
            // no case draws no glyph.
            switch (_ButtonStyle)
            {
                case SettingsStyle.Android:
                    MetroRenderer.Glyphs.DrawAndroidMenu(gfx, glyphsBackBrush, glyphX + 7, glyphY + 3);
                    break;
                case SettingsStyle.Ellipse:
                    MetroRenderer.Glyphs.DrawEllipseMenu(gfx, glyphsBackBrush, glyphX + 1, glyphY + 13);
                    break;
                case SettingsStyle.Dropdown:
                    // Drawn relative to glyphX and glyphY, like the other glyphs.
                    gfx.DrawDownArrow(glyphsBackBrush, glyphX + 4, glyphY + 6, 7, 4);
                    break;
                case SettingsStyle.Windows10:
                    MetroRenderer.Glyphs.DrawWindows10Menu(gfx, glyphsBackBrush, glyphX + 3, glyphY + 4, true);
                    break;
                case SettingsStyle.WindowsPhone:
                    MetroRenderer.Glyphs.DrawWindowsPhoneMenu(gfx, glyphsBackBrush, glyphX + 3, glyphY + 4, false);
                    break;
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // The base MouseUp event is raised before any of the checks below, so subscribers see
            // every release.
            base.OnMouseUp(e);

            if (!Responsive) return;
            if (e.Button != MouseButtons.Left) return;
            if (!ParentForm.IsAvailable()) return;
            if (!IsMenuButton) return;
            // A menu click is reported only to a MetroForm parent, and other forms receive nothing
            // beyond MouseUp.
            if (ParentForm is not MetroForm metroForm) return;

            metroForm.RaiseOnMenuButtonClickedEvent(this, EventArgs.Empty);
        }
    }
}
