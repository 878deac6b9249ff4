/*
 * Holds appearance settings: whether to override the interface accent colour, which is off by
 * default, and the colour to use, which is Salmon by default.
 */
using System.ComponentModel;

namespace UL.Settings;

public class InterfaceSettings
{
    [Browsable(true), DefaultValue(false), Category(@"Appearance")]
    [Description(@"Dwhether the accent colour for the interface should be overridden. Default: False")]
    public bool OverrideAccentColor { get; set; } = false;

    [Browsable(true), DefaultValue(typeof(Color), @"250,128,114,255"), Category(@"Appearance")]
    [Description(@"The accent override Color to use for the interface. Default: Salmon")]
    public Color AccentColor { get; set; } = Color.Salmon;
}
