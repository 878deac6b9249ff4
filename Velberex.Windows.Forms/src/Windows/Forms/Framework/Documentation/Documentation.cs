/*
 * Keeps one documentation viewer window: each help request either creates and shows a new viewer,
 * or brings the existing one to the front.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Velberex.Windows.Forms.Components.ControlHelp;

namespace Velberex.Windows.Forms.Framework.Documentation;

public class Documentation : FrameworkSubObject
{
    private DocumentationViewer helpViewerForm;

    [Browsable(true)]
    [DefaultValue(typeof(UrlRef), null)]
    [Category(nameof(Documentation))]
    [Description("The Url of the online version of the documentation, if available.")]
    public UrlRef? OnlineUrl { get; set; }

    public void ShowHelp(Form parent = null, Control control = null)
    {
        // A parent passed in is used as is; with none, the main form is used if there is one,
        // otherwise the parent stays null.
        if (parent == null && WindowsFramework.Instance.Forms.MainForm != null)
        {
            parent = WindowsFramework.Instance.Forms.MainForm;
        }

        if (!helpViewerForm.IsAvailable())
        {
            helpViewerForm = new DocumentationViewer(parent);
            helpViewerForm.Show(parent);
        }
        else
        {
            helpViewerForm.BringToFront();
        }
    }
}
