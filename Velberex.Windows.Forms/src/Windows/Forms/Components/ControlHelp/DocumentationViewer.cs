using System.Windows.Forms;

namespace Velberex.Windows.Forms.Components.ControlHelp;

/// <summary>
/// A tool window showing the documentation of the control that help was requested for.
/// </summary>
public class DocumentationViewer : Form
{
    private readonly RichTextBox rtbTitle = new() { Dock = DockStyle.Top, Height = 48, ReadOnly = true, BorderStyle = BorderStyle.None };
    private readonly RichTextBox rtbBody = new() { Dock = DockStyle.Fill, ReadOnly = true, BorderStyle = BorderStyle.None };

    public DocumentationViewer(Form? owner)
    {
        Owner = owner;
        Text = "Help";
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        StartPosition = FormStartPosition.CenterParent;
        Size = new Size(400, 300);
        Controls.Add(rtbBody);
        Controls.Add(rtbTitle);
    }

    /// <summary>Shows the documentation; the control's name stands in for a missing title.</summary>
    public void SetDocumentation(DocumentationProperties? documentation, Control? control)
    {
        if (documentation?.Title.Populated() == true) rtbTitle.Rtf = documentation.Title;
        else rtbTitle.Text = control?.Name ?? "";

        if (documentation?.Body.Populated() == true) rtbBody.Rtf = documentation.Body;
        else rtbBody.Text = "";
    }
}
