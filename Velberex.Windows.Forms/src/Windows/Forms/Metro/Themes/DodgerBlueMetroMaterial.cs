/*
 * Defines the dodger blue theme. WindowBorder is recolored to the accent's Dark2 shade only after
 * SetAccent, because SetAccent replaces that range with a new instance.
 */
using System.Drawing;
using Velberex.Windows.Forms.Metro.Themes;

namespace Velberex.Windows.Forms.Metro.Themes
{
    public class DodgerBlueMetroMaterial : BaseMetroTheme
    {
        public DodgerBlueMetroMaterial()
        {
            Name = "Dodger Blue";
            KnownTheme = KnownMetroThemes.DodgerBlue;
            Guid = "304F8139-993E-4C26-8AFF-806689F8FBAA";
            SetAccent(baseColor: Color.DodgerBlue);

            WindowBorder.SetColor(Accent.Dark2);
        }
    }
}
