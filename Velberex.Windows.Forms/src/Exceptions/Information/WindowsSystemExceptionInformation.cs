/*
 * Snapshots boot mode, debug and secure OS flags, high contrast, show sounds, UI effects and
 * battery charge status from the Windows Forms SystemInformation class when constructed; the
 * init-only properties keep the captured values.
 */
namespace Velberex.Exceptions.Information;

public class WindowsSystemExceptionInformation : SystemExceptionInformation
{
    /// <summary>
    /// The initializer runs before the constructor body, so Unknown is what remains if the power
    /// status read throws.
    /// </summary>
    public BatteryChargeStatus BatteryChargeStatus { get; init; } = BatteryChargeStatus.Unknown;

    public WindowsSystemExceptionInformation()
    {
        this.BootMode = System.Windows.Forms.SystemInformation.BootMode;
        this.DebugOS = System.Windows.Forms.SystemInformation.DebugOS;
        this.Secure = System.Windows.Forms.SystemInformation.Secure;
        this.HighContrast = System.Windows.Forms.SystemInformation.HighContrast;
        this.ShowSounds = System.Windows.Forms.SystemInformation.ShowSounds;
        this.UiEffectsEnabled = System.Windows.Forms.SystemInformation.UIEffectsEnabled;
        // Mono has no power status (NotImplementedException): there the charge status stays Unknown.
        try { this.BatteryChargeStatus = System.Windows.Forms.SystemInformation.PowerStatus.BatteryChargeStatus; }
        catch (NotImplementedException) { }
    }

    public BootMode BootMode { get; init; }
    public bool DebugOS { get; init; }
    public bool Secure { get; init; }
    public bool HighContrast { get; init; }
    public bool ShowSounds { get; init; }
    public bool UiEffectsEnabled { get; init; }
}
