/*
 * Defines a yellow Metro theme whose constructor sets its name, known-theme value and identifier,
 * then uses goldenrod as the accent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Metro.Themes;

public class YellowMetroMaterial : BaseMetroTheme
{
    public YellowMetroMaterial()
    {
        Name = "Yellow";
        KnownTheme = KnownMetroThemes.Yellow;
        Guid = "1EBD57D0-D025-47C7-9B4B-08101377A4DC";

        SetAccent(Color.Goldenrod);
    }
}
