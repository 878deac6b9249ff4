using System.Windows.Forms;

namespace Velberex.Windows.Forms.Framework.Log;

/// <summary>
/// Shows the entries of the framework's log; F5 refreshes them.
/// </summary>
public class LogViewer : Form
{
    private readonly ListView lvwLog = new() { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };

    public LogViewer()
    {
        Text = "Log";
        Size = new Size(800, 450);
        StartPosition = FormStartPosition.CenterParent;
        // KeyPreview lets the form's KeyDown see F5 even while the list has focus.
        KeyPreview = true;
        lvwLog.Columns.Add("Time", 140);
        lvwLog.Columns.Add("Severity", 70);
        lvwLog.Columns.Add("Subsystem", 100);
        lvwLog.Columns.Add("Text", 460);
        Controls.Add(lvwLog);
        Load += (s, e) => RefreshLog();
        KeyDown += (s, e) => { if (e.KeyCode == Keys.F5) RefreshLog(); };
    }

    private void RefreshLog()
    {
        // BeginUpdate stops the list from redrawing once per added item.
        lvwLog.BeginUpdate();
        lvwLog.Items.Clear();
        // The loop runs over a copied list, not over the log itself. A null subsystem shows as an
        // empty cell.
        foreach (LogEntry entry in WindowsFramework.Instance.Log.Items.ToList())
            lvwLog.Items.Add(new ListViewItem(new[] { entry.Time.ToString("G"), entry.Severity.ToString(), entry.Subsystem ?? "", entry.Text }));
        lvwLog.EndUpdate();
    }
}
