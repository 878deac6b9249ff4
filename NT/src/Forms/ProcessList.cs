/*
 * Shows running processes in a dialog so the user can pick one, which callers read from Process
 * once the dialog closes. Loading the form, toggling the checkbox or clicking Refresh all call
 * PopulateProcesses, which awaits the process fetch, filters the results and adds list items whose
 * Tag holds the Process. Selection, OK and Cancel then set Process and DialogResult from those
 * tags.
 */
using Velberex;
using Velberex.Windows.Forms;
using Velberex.Windows.Forms.Utility;
using System.Diagnostics;

namespace NT.Forms;

public partial class ProcessList : MaterialForm
{
    private string preselectedProcessName;

    public ProcessList(ProcessOptions options = ProcessOptions.None, string preselectedProcessName = null)
    {
        InitializeComponent();

        Options = options;
        this.preselectedProcessName = preselectedProcessName;
    }

    #region Properties

    /// <summary>
    /// Flags from the constructor, read once in ProcessList_Load.
    /// </summary>
    private ProcessOptions Options { get; set; }

    internal Process Process { get; set; }

    #endregion Properties

    #region Event Handlers

    private async void ProcessList_Load(object sender, EventArgs e)
    {
        // WindowTitlesOnly forces the filter on and hides the checkbox so the user cannot turn it
        // off. The designer already checks the box, so setting Checked here raises no
        // CheckedChanged and only the await below populates the list.
        if (Options.HasFlag(ProcessOptions.WindowTitlesOnly))
        {
            chkShowOnlyWithWindowTitle.Checked = true;
            chkShowOnlyWithWindowTitle.Visible = false;
        }

        await PopulateProcesses(chkShowOnlyWithWindowTitle.Checked);
    }

    private void lvwProcesses_SelectedIndexChanged(object sender, EventArgs e) =>
        Process = lvwProcesses.SelectedItems.Count > 0 ? (Process)lvwProcesses.SelectedItems[0].Tag : null;

    /// <summary>
    /// Process is not set here. It relies on SelectedIndexChanged having already stored the
    /// double-clicked item's tag.
    /// </summary>
    private void lvwProcesses_ItemDoubleClicked(object sender, ItemDoubleClickedEventArgs e) =>
        DialogResult = e.Item != null ? DialogResult.OK : DialogResult.Cancel;

    private void footer_OkClicked(object sender, EventArgs e)
    {
        Process = lvwProcesses.SelectedItems.Count > 0 ? (Process)lvwProcesses.SelectedItems[0].Tag : null;
        DialogResult = DialogResult.OK;
    }

    private void footer_CancelClicked(object sender, EventArgs e)
    {
        // Cleared so a caller reading Process after Cancel sees no selection.
        Process = null;
        DialogResult = DialogResult.Cancel;
    }

    private async void chkShowOnlyWithWindowTitle_CheckedChanged(object sender, EventArgs e) =>
        await PopulateProcesses(chkShowOnlyWithWindowTitle.Checked);

    private async void lnkRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) =>
        await PopulateProcesses(chkShowOnlyWithWindowTitle.Checked);

    #endregion Event Handlers

    #region Methods

    /// <summary>
    /// Disables the footer buttons, checkbox and Refresh link and shows the overlay panel for the
    /// whole await, then re-enables them inside the lock's scope.
    /// </summary>
    private async Task PopulateProcesses(bool showOnlyWithWindowTitle = false)
    {
        // disable controls while refreshing the list
        footer.OKButton.Enabled = footer.CancelButton.Enabled = chkShowOnlyWithWindowTitle.Enabled = lnkRefresh.Enabled = false;
        panelRefreshingList.Visible = true;
        Cursor = Cursors.AppStarting;

        using (lvwProcesses.EditingLock(true))
        {
            // true maps to WithWindowTitle, false to None.
            var processes = await Processes.GetProcesses(showOnlyWithWindowTitle ? ProcessFlags.WithWindowTitle : ProcessFlags.None);
            foreach (var process in processes)
            {
                // exclude some known, to-be-ignored window titles
                if (!process.MainWindowTitle.Populated() ||
                    !process.MainWindowTitle.Equals("Microsoft Text Input Application", StringComparison.CurrentCultureIgnoreCase))
                {
                    // exclude some known, to-be-ignored processes
                    if (!process.ProcessName.Equals("SystemSettings", StringComparison.CurrentCultureIgnoreCase) &&  // Windows 10 Control Panel
                        !process.ProcessName.Equals("ApplicationFrameHost", StringComparison.CurrentCultureIgnoreCase)) // Windows OPs
                    {
                        // Tag carries the Process that the selection and OK handlers cast back.
                        var item = new ListViewItem(process.ProcessName) { Tag = process };
                        // The window title is stored with six leading spaces, so it always differs
                        // from the raw title.
                        item.SubItems.Add("      " + process.MainWindowTitle);
                        // Matching is by name and case-insensitive. If several processes share the
                        // preselected name, each of their items gets Select(true).
                        lvwProcesses.Items.Add(item); // added at back (so we don't need to keep track of the insertion point)

                        // pre-select an item?
                        if ((process != null) &&        // avoid NRE
                            preselectedProcessName.Populated() && process.ProcessName.Populated() &&
                            process.ProcessName.Equals(preselectedProcessName, StringComparison.CurrentCultureIgnoreCase))
                            item.Select(true);
                    }
                }
            }

            // enable controls after refreshing the list
            footer.OKButton.Enabled = footer.CancelButton.Enabled = chkShowOnlyWithWindowTitle.Enabled = lnkRefresh.Enabled = true;
            panelRefreshingList.Visible = false;
            Cursor = Cursors.Default;
        }
    }

    #endregion Methods
}
