/*
 * Defines the dim gray theme: it sets its identity, then calls SetAccent with only a base color,
 * leaving light and dark at their White and Black defaults.
 */
using System.Drawing;
using Velberex.Windows.Forms.Metro.Themes;

namespace Velberex.Windows.Forms.Metro.Themes
{
    public class DimGreyMetroMaterial : BaseMetroTheme
    {
        public DimGreyMetroMaterial()
        {
            Name = "Dim Gray";
            KnownTheme = KnownMetroThemes.DimGrey;
            Guid = "04D771E5-1B1A-4D0B-A7F9-94ABCA5AC03C";

            SetAccent(baseColor: Color.DimGray);
        }
    }

}
