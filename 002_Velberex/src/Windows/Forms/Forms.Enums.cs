namespace Velberex.Windows.Forms
{
    /// <summary>
    /// What registering a form with <see cref="Forms.Register"/> hooks up.
    /// </summary>
    [Flags]
    public enum RegisterOptions { None = 0, Metrics = 1 << 0, Material = 1 << 1 }

    /// <summary>
    /// What a form does when a key such as F1 or Escape is pressed.
    /// </summary>
    public enum FormAction { None, Auto, Close, HelpButtonClick }

    /// <summary>
    /// Where a form's background gradient is drawn.
    /// </summary>
    public enum GradientPosition { Hidden, Top, Bottom, Left, Right }

    /// <summary>
    /// The High DPI mode of the application (set through the application's manifest on .NET Framework).
    /// </summary>
    public enum HighDpiMode { DpiUnaware, SystemAware, PerMonitor, PerMonitorV2, DpiUnawareGdiScaled }

    /// <summary>
    /// The Material Design schemes the framework knows by name.
    /// </summary>
    public enum KnownMaterialDesignScheme { None }
}
