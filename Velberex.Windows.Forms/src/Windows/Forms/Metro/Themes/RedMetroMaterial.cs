/*
 * Defines a red Metro theme. The constructor first records its name, known-theme value, identifier
 * and descriptive information, then applies red as the accent colour through the base class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Metro.Themes;

public class RedMetroMaterial : BaseMetroTheme
{
    public RedMetroMaterial()
    {
        SetInformation();
        SetColors();
    }

    public void SetInformation()
    {
        Name = "Red";
        KnownTheme = KnownMetroThemes.Red;
        // This string is what theme comparisons match on, as in the System theme's Guid check.
        Guid = "611EEB83-7FC6-4ADE-9768-94AA5AFE0BFA";

        Information.Description = "A red theme.";
        Information.Author = "The Velberex Team";
        Information.AuthorWebsite = "http://velberex.example/";
        Information.ThemeWebsite = "http://velberex.example/";
    }

    public void SetColors()
    {
        SetAccent(Color.Red);
    }
}
