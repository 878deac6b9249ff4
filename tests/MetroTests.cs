using Velberex;
using Velberex.Windows.Forms;
using Velberex.Windows.Forms.Metro.Themes;
using Xunit;

namespace Tests;

/// <summary>
/// The older Metro generation, as far as a program reaches it: Network Trigger draws with the system render style,
/// so the first touch of <see cref="MetroDesignManager"/> (its welcome screen) sets the system theme.
/// </summary>
public class MetroTests
{
    [Fact]
    public void MetroThemeCanBeReadUnderTheSystemRenderStyle() => Host.Run(Host.NewHome(), typeof(MetroTests), nameof(ReadTheme));

    public static void ReadTheme()
    {
        var app = new WindowsFramework<TestPaths, TestSettings>();
        app.Options.RenderStyle = RenderStyle.System;

        // The static constructor reads the accent through the DWM stand-in and opens the listener window; neither
        // may throw (a TypeInitializationException here would break every later touch).
        BaseMetroTheme theme = MetroDesignManager.Theme;
        Assert.NotNull(theme);
        Assert.Equal(KnownMetroThemes.System, theme.KnownTheme);
        Assert.NotEqual(Color.Empty, theme.Accent.BackColor);

        // Leaving the system theme lets go of its listener window.
        Assert.True(MetroDesignManager.SetTheme(KnownMetroThemes.Teal));
        Assert.Equal(KnownMetroThemes.Teal, MetroDesignManager.Theme.KnownTheme);
    }

    [Fact]
    public void BrightnessSliderScalesTheAccent() => Host.Run(Host.NewHome(), typeof(MetroTests), nameof(ScaleBrightness));

    public static void ScaleBrightness()
    {
        MetroDesignManager.SetTheme(KnownMetroThemes.Teal);
        Color accent = MetroDesignManager.Theme.Accent.BackColor;

        // As the theme editor's slider hands it on: its middle (100) is 1.0, which keeps the accent.
        MetroDesignManager.SetBrightness(1.0f);
        Assert.Equal(accent.ToArgb(), MetroDesignManager.Theme.Accent.BackColor.ToArgb());

        // Half darkens it to half the lightness, in the same hue.
        MetroDesignManager.SetBrightness(0.5f);
        Color darker = MetroDesignManager.Theme.Accent.BackColor;
        Assert.Equal(accent.GetBrightness() / 2, darker.GetBrightness(), 2);
        Assert.Equal(accent.GetHue(), darker.GetHue(), 0);
    }
}
