namespace Velberex.Windows.Forms.Metro.Themes
{
    /// <summary>
    /// The built-in Metro themes.
    /// </summary>
    public enum KnownMetroThemes { System, Red, Orange, Yellow, Green, Teal, DodgerBlue, Purple, DimGrey, Black }

    /// <summary>
    /// A colour of the current Metro theme, as resolved by <see cref="BaseMetroTheme.GetColor"/>.
    /// </summary>
    public enum MetroColor
    {
        Default,
        Dark,
        Light,
        White,
        Accent,
        AccentLight1,
        AccentLight2,
        AccentLight3,
        AccentLight4,
        AccentLight5,
        AccentLight6,
        AccentLight7,
        AccentLight8,
        AccentLight9,
        AccentDark1,
        AccentDark2,
        AccentDark3,
        AccentDark4,
        AccentDark5,
        AccentDark6,
        AccentDark7,
        AccentDark8,
        AccentDark9,
        AccentSubtitle,
        ListView,
        ListViewItem,
        ControlText,
        Window,
        WindowGradientStart,
        WindowGradientEnd,
        WindowBorder,
        WindowGlyph,
        WindowGlyphHover,
        DeactivatedAccent,
        DeactivatedControlText,
        DeactivatedListView,
        DeactivatedSubtitle,
        DeactivatedWindow,
        ForeColor,
        BackColor
    }
}
