using Velberex;

namespace NT.Core.Actions;

/// <summary>Provides settings for BaseAction objects.</summary>
[JsonDerivedType(typeof(AppActionSettings), nameof(AppActionSettings)), JsonDerivedType(typeof(Application.WindowStateActionSettings), nameof(Application.WindowStateActionSettings))]
[JsonDerivedType(typeof(ProcessActionSettings), nameof(ProcessActionSettings)), JsonDerivedType(typeof(WakeActionSettings), nameof(WakeActionSettings))]
[JsonDerivedType(typeof(PingActionSettings), nameof(PingActionSettings)), JsonDerivedType(typeof(SystemPowerActionSettings), nameof(SystemPowerActionSettings))]
public class BaseActionSettings
{
    #region Constructor(s)

    /// <summary>Provides default settings for BaseAction objects.</summary>
    /// <param name="baseAction">The parent BaseAction to bind to.</param>
    public BaseActionSettings(BaseAction? baseAction = null)
    {
        // Null is allowed; the parent may be set later, as AppAction does.
        Parent = baseAction;
    }

    /// <summary>Provides default settings for BaseAction objects.</summary>
    /// <remarks>This constructor is required for inheritors, but assigning the Parent parameter within the required FromFile method is preferred.</remarks>
    public BaseActionSettings() { }

    #endregion

    #region Properties

    [Ignore] public BaseAction? Parent { get; set; }
    [Ignore] public virtual string Summary { get; } = null!;

    #endregion

    #region Event Definitions

    public delegate void SettingsChangedEventHandler(object sender, SettingsChangedEventArgs e);
    public event SettingsChangedEventHandler? OnSettingsChanged;

    /// <summary>
    /// Carries Parent so a handler can find the owning action; it may be null if no parent has been
    /// set.
    /// </summary>
    public void SettingsChanged()
    {
        var args = new SettingsChangedEventArgs(Parent);
        OnSettingsChanged?.Invoke(this, args);
    }

    #endregion
}
