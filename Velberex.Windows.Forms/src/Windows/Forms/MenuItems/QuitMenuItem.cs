/*
 * Declares a File-menu entry, bound by default to Ctrl+Q, whose click closes the application's
 * main form.
 */
using System.Windows.Forms;

namespace Velberex.Windows.Forms.MenuItems;

public class QuitMenuItem : MenuItem
{
    public override string Identifier => "quit";

    public override string Name => "&Quit Application";
    public override string Description => "Quits the application, closing it within Windows.";

    public override int SortOrder => 20;

    public override string Menu => "&File";

    public override string GroupName => "bottom";
    public override int GroupNameSortOrder => 20;

    public override Keys DefaultShortcut => Keys.Control | Keys.Q;

    public override void Clicked()
    {
        // Close raises the form's closing events, so handlers attached to them run before the
        // window goes away.
        Framework.Forms.MainForm.Close();
    }
}
