namespace Velberex.Windows.Forms;

/// <summary>
///     Defines a custom metric for <see cref="MaterialForm" />.
/// </summary>
public class MaterialFormMetrics : Metric
{
    /// <summary>
    ///     Gets or sets the size the window should be resized to.
    /// </summary>
    public Size Size { get; set; }

    /// <summary>
    ///     Gets or sets the location the window should be moved to.
    /// </summary>
    public Point Location { get; set; }

    /// <summary>
    ///     Gets or sets the <see cref="Metric.Custom" /> dictionary that can be used for storing commonly-used keys.
    ///     <para>This is a wrapper to the standard metric <see cref="Metric.Custom" />/</para>
    /// </summary>
    public Dictionary<string, object> Custom { get; set; } = new();
}
