namespace Velberex.Windows.Forms.Controls.Metro;

/// <summary>
/// The mouse state of a <see cref="WindowButtonBase"/>.
/// </summary>
public enum ButtonStates { Normal, Hover, Pressed }

/// <summary>
/// The point of a <see cref="WindowButtonBase"/> that <see cref="WindowButtonBase.GetButtonPoint(ButtonLocation, int, int, int, int)"/> returns.
/// </summary>
public enum ButtonLocation { TopLeft, TopRight, MiddleCentre, BottomLeft, BottomRight }

/// <summary>
/// The glyph a <see cref="SettingsWindowButton"/> draws.
/// </summary>
public enum SettingsStyle { Android, Dropdown, Ellipse, Windows10, WindowsPhone }

/// <summary>
/// The state of an up or down thumb of a <see cref="MetroNumericUpDown"/>; hot and pressed can
/// hold together.
/// </summary>
[Flags]
public enum ThumbState { None = 0, Hot = 1 << 0, Pressed = 1 << 1 }
