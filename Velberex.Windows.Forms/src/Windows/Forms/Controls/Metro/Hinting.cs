namespace Velberex.Windows.Forms.Controls.Metro;

/// <summary>
/// The mouse change that prompts a Metro control to update its colours.
/// </summary>
public enum Hinting { None, MouseEnter, MouseLeave, MouseDown }
