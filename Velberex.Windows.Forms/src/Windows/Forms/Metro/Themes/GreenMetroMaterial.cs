/*
 * Defines the green theme: it sets the name, known-theme value and GUID, then calls SetAccent with
 * Color.Green and the default light and dark colors.
 */
using Velberex.Windows.Forms.Metro.Themes;

using System.Drawing;

namespace Velberex.Windows.Forms.Metro.Themes
{
    public class GreenMetroMaterial : BaseMetroTheme
    {
        public GreenMetroMaterial()
        {
            Name = "Green";
            KnownTheme = KnownMetroThemes.Green;
            Guid = "8F588EAF-EB43-4274-94FA-98F34FE7322C";
            SetAccent(baseColor: Color.Green);
        }
    }
}
