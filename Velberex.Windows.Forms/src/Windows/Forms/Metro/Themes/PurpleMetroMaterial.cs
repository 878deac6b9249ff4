/*
 * Defines a purple Metro theme. The constructor first records its name, known-theme value,
 * identifier and descriptive information, then applies purple as the accent colour through the
 * base class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Metro.Themes;

public class PurpleMetroMaterial : BaseMetroTheme
{
    public PurpleMetroMaterial()
    {
        SetInformation();
        SetColors();
    }

    public void SetInformation()
    {
        Name = "Purple";
        KnownTheme = KnownMetroThemes.Purple;
        // This string is what theme comparisons match on, as in the System theme's Guid check.
        Guid = "8BA7196A-3088-40E2-A957-B64D790C4D44";

        Information.Description = "A purple theme.";
        Information.Author = "The Velberex Team";
        Information.AuthorWebsite = "http://velberex.example/";
        Information.ThemeWebsite = "http://velberex.example/";
    }

    public void SetColors()
    {
        SetAccent(Color.Purple);
    }
}
