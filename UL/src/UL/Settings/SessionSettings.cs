/*
 * Records session state: whether the welcome screen was shown, and the last update check, null
 * until set.
 */
using System.ComponentModel;

namespace UL.Settings;

public class SessionSettings
{
    [DefaultValue(false)]
    public bool WelcomeScreenShown { get; set; } = false;

    [DefaultValue(null)]
    public DateTime? LastCheckForUpdateDateTime { get; set; }
}
