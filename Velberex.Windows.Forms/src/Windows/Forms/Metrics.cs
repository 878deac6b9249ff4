/*
 * Loads and saves the metrics file, and hands it to every control implementing IMetrics in a
 * control tree. LoadMetrics replaces MetricsFile with the file read from the metrics path, or with
 * an empty one. SaveMetrics writes it back unless metrics are disabled. GetMetrics and SetMetrics
 * walk the tree from Forms.GetAllControls, call the same-named IMetrics method on each matching
 * control, and log how many matched.
 */
using System;

namespace Velberex.Windows.Forms;

public class Metrics : WindowsFrameworkSubObject
{
    /// <summary>
    /// Gets the metrics file.
    /// </summary>
    /// <value>The metrics file</value>
    public MetricsFile MetricsFile { get; protected set; } = new MetricsFile();

    /// <summary>
    /// Any exception while loading is logged as a warning instead of thrown, and MetricsFile
    /// becomes a new empty file; a null result from Load is treated the same way.
    /// </summary>
    public void LoadMetrics()
    {
        WindowsFramework.Instance.Log.Write($"Loading metrics from: {WindowsFramework.Instance.Paths.MetricsFile}");
        MetricsFile? metrics = null;
        try
        {
            metrics = MetricsFile.Load(WindowsFramework.Instance.Paths.MetricsFile);
        }
        catch (Exception ex)
        {
            WindowsFramework.Instance.Log.Write($"Unable to read MetricsFile: '{WindowsFramework.Instance.Paths.MetricsFile}'. Error: {ex.Message}. Metrics have been reset.", LogSeverity.Warning);
        }
        this.MetricsFile = metrics ?? new MetricsFile();
    }

    /// <summary>
    /// Does nothing when the DisableMetrics initialisation option is set. Save errors are logged as
    /// warnings and not rethrown, so shutdown can continue.
    /// </summary>
    public void SaveMetrics()
    {
        if (WindowsFramework.Instance.InitializationOptions.HasFlag(InitializationOptions.DisableMetrics))
        {
            return;
        }

        WindowsFramework.Instance.Log.Write($"Saving metrics to: {WindowsFramework.Instance.Paths.MetricsFile}");
        try
        {
            this.MetricsFile.Save(WindowsFramework.Instance.Paths.MetricsFile);
        }
        catch (Exception ex)
        {
            Framework.Log.Write($"Unable to save MetricsFile: '{WindowsFramework.Instance.Paths.MetricsFile}'. Error: {ex.Message}. Session metrics have been reset.", LogSeverity.Warning);
        }
    }

    /// <summary>
    /// The count includes the start control itself when it implements IMetrics, since
    /// GetAllControls returns it first.
    /// </summary>
    public void SetMetrics(System.Windows.Forms.Control control)
    {
        int count = 0;

        foreach (System.Windows.Forms.Control c in WindowsFramework.Instance.Forms.GetAllControls(control))
        {
            if (c is IMetrics metrics)
            {
                metrics.SetMetrics(this.MetricsFile);
                count++;
            }
        }

        WindowsFramework.Instance.Log.Write($"SetMetrics has been applied to {count} child controls of '{control.Name ?? "<no_name>"}'.");
    }

    public void GetMetrics(System.Windows.Forms.Control control)
    {
        int count = 0;

        foreach (System.Windows.Forms.Control c in WindowsFramework.Instance.Forms.GetAllControls(control))
        {
            if (c is IMetrics metrics)
            {
                metrics.GetMetrics(this.MetricsFile);
                count++;
            }
        }

        WindowsFramework.Instance.Log.Write($"GetMetrics has been applied to {count} child controls of '{control.Name ?? "<no_name>"}'.");
    }
}
