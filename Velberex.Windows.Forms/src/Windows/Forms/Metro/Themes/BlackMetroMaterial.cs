/*
 * Defines a black theme. The constructor sets the name, known-theme value, GUID and description,
 * then builds the colors. SetColors calls SetAccent first, because SetAccent replaces the accent,
 * window, border, gradient, text and list-view ranges with new instances. The later SetColor calls
 * then adjust single ranges in place, so any of them moved above SetAccent would be lost.
 */
using System.Drawing;
using Velberex.Windows.Forms.Metro.Themes;

namespace Velberex.Windows.Forms.Metro.Themes
{
    /// <summary>
    /// Gets a black theme for Metro UI
    /// </summary>
    public class BlackMetroMaterial : BaseMetroTheme
    {
        public BlackMetroMaterial()
        {
            SetInformation();
            SetColors();
        }

        public void SetInformation()
        {
            Name = "Black";
            KnownTheme = KnownMetroThemes.Black;
            Guid = "26E2C6F8-A768-4C9F-86BA-45C19851708E";

            Information.Description = "A dark theme.";

            Information.Author = "The Velberex Team";
            Information.AuthorWebsite = "http://velberex.example/";
            Information.ThemeWebsite = "http://velberex.example/";
        }

        public void SetColors()
        {
            // Light and dark are swapped here, so each range's Light1–Light9 shades move toward
            // black and Dark1–Dark9 toward white. ControlText becomes white because SetAccent
            // builds it from DarkColor.
            SetAccent(baseColor: Color.Gainsboro, lightColor: Color.Black, darkColor: Color.White);
            Window.SetColor(backColor: Color.Black, lightColor: Color.Black, darkColor: Color.White);
            WindowBorder.SetColor(Color.FromArgb(64, 64, 64), Color.Black, Color.White);

            WindowGlyphs.SetColor(Color.White, Color.Black, Color.White);

            // Only a back color is passed, so this range's shades fall back to white for Light and
            // black for Dark, unlike the other ranges.
            WindowGlyphsHover.SetColor(Color.FromArgb(32, Color.White));

            WindowGradientStart.SetColor(Color.FromArgb(40, 40, 40), Color.Black, Color.White);
            WindowGradientEnd.SetColor(Color.Black, Color.Black, Color.White);

            ListView.SetColor(Color.FromArgb(64, 64, 64), Color.Black, Color.White);

            var deactivatedColor = Color.FromArgb(24, 24, 24);

            DeactivatedAccent.SetColor(Color.FromArgb(128, 128, 128), Color.Black, Color.White);

            DeactivatedWindow.SetColor(deactivatedColor, Color.Black, Color.White);
            DeactivatedWindowGradientStart.SetColor(Color.FromArgb(40, 40, 40), Color.Black, Color.White);
            DeactivatedWindowGradientEnd.SetColor(deactivatedColor, Color.Black, Color.White);
        }
    }
}
