/*
 * Defines a teal Metro theme whose constructor sets its name, known-theme value and identifier,
 * then a teal accent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Metro.Themes;

public class TealMetroMaterial : BaseMetroTheme
{
    public TealMetroMaterial()
    {
        Name = "Teal";
        KnownTheme = KnownMetroThemes.Teal;
        Guid = "4AAF5D5B-0636-43EF-A498-B6F593DB38AA";

        SetAccent(Color.Teal);
    }
}
