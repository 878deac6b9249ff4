/*
 * Defines an orange Metro theme. The constructor first fills in its name, known-theme value,
 * identifier and descriptive information, then sets dark orange as the accent colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Metro.Themes;

public class OrangeMetroMaterial : BaseMetroTheme
{
    public OrangeMetroMaterial()
    {
        SetInformation();
        SetColors();
    }

    public void SetInformation()
    {
        Name = "Orange";
        KnownTheme = KnownMetroThemes.Orange;
        // This string is what theme comparisons match on, as in the System theme's Guid check.
        Guid = "731FDEFA-7202-4B0F-AFA3-5753517FBC83";

        Information.Description = "An orange theme.";
        Information.Author = "The Velberex Team";
        Information.AuthorWebsite = "http://velberex.example/";
        Information.ThemeWebsite = "http://velberex.example/";
    }

    public void SetColors()
    {
        SetAccent(Color.DarkOrange);
    }
}
