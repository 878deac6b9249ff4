using System.Windows.Forms;

using Velberex.Exceptions;

namespace Velberex.Windows.Forms.Framework.Exceptions;

/// <summary>
/// Shows an unhandled exception to the user, who can add a comment and send the report through the framework's
/// exception service, or not send it.
/// </summary>
public class ExceptionViewer : Form
{
    private readonly WindowsExceptionContainer container;
    private readonly TextBox txtDetails = new() { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = System.Windows.Forms.ScrollBars.Both, WordWrap = false };
    private readonly TextBox txtComments = new() { Dock = DockStyle.Bottom, Multiline = true, Height = 70 };
    private readonly Button cmdSend = new() { Text = "&Send Report", AutoSize = true };
    /// <summary>
    /// Clicking this button or pressing Escape closes the dialog with Cancel, and the report isn't
    /// sent.
    /// </summary>
    private readonly Button cmdClose = new() { Text = "&Don't Send", AutoSize = true, DialogResult = DialogResult.Cancel };

    public ExceptionViewer(WindowsExceptionContainer container)
    {
        this.container = container;

        Text = "An Error has Occurred";
        Size = new Size(640, 480);
        StartPosition = FormStartPosition.CenterScreen;
        CancelButton = cmdClose;

        FlowLayoutPanel buttons = new() { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
        // With right-to-left flow, the first button added sits at the far right.
        buttons.Controls.AddRange(new Control[] { cmdClose, cmdSend });
        // Docking starts with the last control added. The buttons take the bottom edge, then the
        // comment box, then its label, and the details fill the rest. Keep this order when adding
        // controls.
        Controls.Add(txtDetails);
        Controls.Add(new Label { Dock = DockStyle.Bottom, Text = "What were you doing when the error occurred? (optional)", AutoSize = true });
        Controls.Add(txtComments);
        Controls.Add(buttons);

        // Each exception shows its message and then its stack trace, with a blank line between
        // exceptions.
        txtDetails.Text = string.Join(System.Environment.NewLine + System.Environment.NewLine,
            container.Exceptions.Select(e => $"{e.Message}{System.Environment.NewLine}{e.StackTrace}"));
        cmdSend.Click += cmdSend_Click;
    }

    /// <summary>
    /// The result of sending the report, as the exception service returned it; not successful when it wasn't sent.
    /// </summary>
    public (bool Success, string? ReportId, string? Message, string? Url) SubmissionResult { get; private set; } = (false, null, "The report wasn't sent.", null);

    private void cmdSend_Click(object? sender, EventArgs e)
    {
        // The comments go on the container before PrepareReport runs, so they are part of the
        // report.
        container.UserComments = txtComments.Text;

        IExceptionService service = WindowsFramework.Instance.Exceptions.Service;
        var prepared = service.PrepareReport(container);
        // A failed or empty preparation is never submitted. It becomes a failed result that
        // carries the preparation error.
        SubmissionResult = prepared.Success && prepared.Body.Populated()
            ? service.SubmitReport(prepared.Body!)
            : (false, null, "Report preparation failed: " + prepared.ErrorMessage, null);

        // The response dialog shows the report URL if there is one, otherwise the message,
        // otherwise nothing.
        using (ServerResponse response = new(SubmissionResult.Url ?? SubmissionResult.Message ?? ""))
            response.ShowDialog(this);

        // Setting DialogResult closes this modal dialog.
        DialogResult = SubmissionResult.Success ? DialogResult.OK : DialogResult.Cancel;
    }
}
