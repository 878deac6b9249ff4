namespace Velberex.Windows.Forms;

/// <summary>
/// A control whose layout (size, position, state) is saved to and restored from the <see cref="MetricsFile"/>.
/// </summary>
public interface IMetrics
{
    /// <summary>The unique name the metrics are stored under.</summary>
    string MetricsName { get; }

    /// <summary>Restores the control's layout from the file.</summary>
    void GetMetrics(MetricsFile file);

    /// <summary>Stores the control's layout in the file.</summary>
    void SetMetrics(MetricsFile file);
}
