using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

/// <summary>
/// Provides a quick dialog form to get text input from a user.
/// </summary>
[ToolboxBitmap(typeof(FormRequestInput), "ToolboxBitmaps.FormRequestInput.png")]
public partial class FormRequestInput : Form
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FormRequestInput"/> class.
    /// </summary>
    public FormRequestInput()
    {
        // Builds the value text box and its label; the dialog opens centred on its parent.
        InitializeComponent();
    }
}
