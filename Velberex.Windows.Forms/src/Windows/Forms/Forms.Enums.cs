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
    public enum KnownMaterialDesignScheme { None, Indigo, Teal, BlueGrey }

    public static class KnownMaterialDesignSchemeExtensions
    {
        /// <summary>
        /// Gets the scheme of a known name (Material Design's primary, dark primary and accent colours); null for None.
        /// </summary>
        public static MaterialDesignScheme? GetScheme(this KnownMaterialDesignScheme scheme) => scheme switch
        {
            KnownMaterialDesignScheme.Indigo => new(scheme, "Indigo", "#3F51B5", "#303F9F", "#FF4081"),
            KnownMaterialDesignScheme.Teal => new(scheme, "Teal", "#009688", "#00796B", "#FFC107"),
            KnownMaterialDesignScheme.BlueGrey => new(scheme, "Blue Grey", "#607D8B", "#455A64", "#FF5722"),
            _ => null
        };
    }

    /// <summary>
    /// Options of the iconography editor (<see cref="CompositeImageEditorForm"/>).
    /// </summary>
    [Flags]
    public enum CompositeEditorOptions { None = 0, HideRecent = 1 << 0 }
}
