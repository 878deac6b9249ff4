using Velberex.Windows.Forms.Controls.Material;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

/// <summary>
/// Captures some key metrics regarding a <see cref="MetroForm"/> control
/// </summary>
/// <seealso cref="Velberex.Windows.Metric" />
public class BlendedFormMetrics : Metric
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BlendedFormMetrics"/> class.
    /// </summary>
    public BlendedFormMetrics()
    {
    }

    /// <summary>
    /// Gets or sets the location where the window was relative to its parent at last run.
    /// </summary>
    /// <value>
    /// The location.
    /// </value>
    public System.Drawing.Point Location { get; set; }

    /// <summary>
    /// Gets or sets the <see cref="System.Windows.Forms.Control.Size" /> at last run.
    /// </summary>
    /// <value>
    /// The size.
    /// </value>
    public System.Drawing.Size Size { get; set; }

    /// <summary>
    /// Gets or sets the <see cref="System.Windows.Forms.FormWindowState" /> of the window at last run.
    /// </summary>
    /// <value>
    /// The state.
    /// </value>
    [DefaultValue(FormWindowState.Normal)]
    public FormWindowState State { get; set; }
}
