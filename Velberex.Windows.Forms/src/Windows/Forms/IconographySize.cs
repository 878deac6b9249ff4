namespace Velberex.Windows.Forms;

/// <summary>
/// Common icon sizes, in pixels, for <see cref="IconographySizeHintAttribute"/>.
/// </summary>
public static class IconographySize
{
    public const int Large = 48;
}
