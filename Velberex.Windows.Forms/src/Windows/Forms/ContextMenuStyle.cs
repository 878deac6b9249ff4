namespace Velberex.Windows.Forms;

/// <summary>
/// The context menu a <see cref="RichTextBoxEx"/> shows.
/// </summary>
public enum ContextMenuStyle { None, Enhanced }
