/*
 * Startup options, both true by default: minimising to the tray when starting with Windows, and
 * checking for updates.
 */
using System.ComponentModel;

namespace UL.Settings;

public class StartupSettings
{
    [Browsable(true), DefaultValue(true), Category(@"Startup")]
    [Description(@"Whether the application should be minimised to the system tray when starting with Windows. Default: True")]
    public bool StartWithWindowsMinimised { get; set; } = true;

    [DefaultValue(true), Category(@"Startup")]
    public bool CheckForUpdate { get; set; } = true;
}
