/*
 * Flag options for the process list dialog, with None as the zero default.
 */
namespace NT.Forms;

[Flags]
public enum ProcessOptions
{
    None = 0,
    WindowTitlesOnly = 1
}
