namespace Velberex.Windows.Forms;

/// <summary>
/// The state of the keyboard's modifier keys and the mouse buttons, as Windows Forms reports them.
/// </summary>
public static class Keyboard
{
    /// <summary>Whether either Ctrl key is held down.</summary>
    public static bool IsAnyControlKeyHeld => (Control.ModifierKeys & Keys.Control) == Keys.Control;

    /// <summary>Whether either Shift key is held down.</summary>
    public static bool IsAnyShiftKeyHeld => (Control.ModifierKeys & Keys.Shift) == Keys.Shift;

    /// <summary>The mouse buttons held down.</summary>
    public static MouseButtons MouseButtonsDown => Control.MouseButtons;
}
