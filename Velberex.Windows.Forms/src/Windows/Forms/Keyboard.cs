namespace Velberex.Windows.Forms;

/// <summary>
/// The state of the keyboard's modifier keys, as user32 reports it (also at launch, before any window has had a key
/// event), and of the mouse buttons, as Windows Forms reports them.
/// </summary>
public static class Keyboard
{
    /// <summary>Whether either Ctrl key is held down.</summary>
    public static bool IsAnyControlKeyHeld => IsHeld(Keys.ControlKey);

    /// <summary>Whether either Shift key is held down.</summary>
    public static bool IsAnyShiftKeyHeld => IsHeld(Keys.ShiftKey);

    private static bool IsHeld(Keys key) => (Win32.User32.SafeNativeMethods.GetAsyncKeyState((int)key) & 0x8000) != 0;

    /// <summary>The mouse buttons held down.</summary>
    public static MouseButtons MouseButtonsDown => Control.MouseButtons;
}
