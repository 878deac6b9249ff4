using System.ComponentModel;
using System.Text;
using Velberex;
using static Velberex.Win32.Constants;

namespace NT.Core.Actions
{
    /// <summary>
    /// Options for the power action; the flag and argument helpers below read these values.
    /// </summary>
    public class SystemPowerActionSettings : BaseActionSettings
    {
        /// <summary>
        /// whether to use the shutdown tool (eg. shutdown.exe) or P/Invoking the functions directly
        /// </summary>
        [Browsable(true), DefaultValue(true), Category("System Power"), Description("Whether the Windows Shutdown.exe tool should be used instead of invoking the Windows API directly. Default: True")]
        public bool UseShutdownTool { get; set; } = true;

        /// <summary>
        /// whether the options should be applied in a forceful manner
        /// </summary>
        [Browsable(true), DefaultValue(false), Category("System Power"), Description("whether the PowerAction should be forcefully performed; that is, applications will be made to shutdown without forewarning users. May result in the loss of data. Default: False")]
        public bool ForcePowerAction { get; set; } = false;

        /// <summary>
        /// whether to perform the shutdown/restart/etc action immediately if using with ShutdownTool
        /// </summary>
        [Browsable(true), DefaultValue(false), Category("System Power"), Description("Whether to perform the shutdown/restart/etc action immediately if UseShutdownTool is True. Default: False")]
        public bool ShutdownToolImmediate { get; set; } = false;

        /// <summary>
        /// what type of power action to perform
        /// </summary>
        [Browsable(true), DefaultValue(typeof(PowerAction), nameof(PowerAction.Shutdown)), Category("System Power"), Description("The power-related action to perform upon execution. Default: Shutdown")]
        public PowerAction PowerAction { get; set; } = PowerAction.Shutdown;

        #region Functions

        /// <summary>
        /// Get the ExitWindowsFlags for the specified PowerAction.
        /// </summary>
        public ExitWindowsFlags PowerActionToExitWindowsFlag(PowerAction? action = null)
        {
            // A null argument falls back to the configured action, so the later null check never
            // sees null here.
            action = action ?? PowerAction;
            if (action != null)
            {
                switch (action.Value)
                {
                    case PowerAction.LogOff: return ExitWindowsFlags.LOGOFF;
                    case PowerAction.Restart: return ExitWindowsFlags.REBOOT;
                    case PowerAction.RestartApps: return ExitWindowsFlags.RESTARTAPPS;
                    // Hibernate and Sleep map to the same flags, a hybrid shutdown; the action itself
                    // suspends through SetSuspendState for them instead.
                    case PowerAction.Hibernate: return ExitWindowsFlags.SHUTDOWN | ExitWindowsFlags.HYBRID_SHUTDOWN;
                    case PowerAction.Sleep: return ExitWindowsFlags.SHUTDOWN | ExitWindowsFlags.HYBRID_SHUTDOWN;
                    case PowerAction.Shutdown: return ExitWindowsFlags.POWEROFF;
                }
            }
            // Any value not matched above falls back to LOGOFF.
            return ExitWindowsFlags.LOGOFF;
        }

        public string PowerActionToShutdownTool(PowerAction? action = null)
        {
            // Builds only the shutdown tool arguments, e.g. Restart with immediate and force gives
            // "/r /t 0 /f".
            StringBuilder sb = new StringBuilder(256);
            action = action ?? PowerAction;
            if (action != null)
            {
                switch (action.Value)
                {
                    case PowerAction.LogOff: sb.Append("/l"); break;
                    case PowerAction.Restart: sb.Append("/r"); break;
                    case PowerAction.RestartApps: sb.Append("/sg"); break;
                    case PowerAction.Hibernate: sb.Append("/h"); break;
                    // The tool has no sleep switch, so Sleep adds none and the action does not use the
                    // tool for it; the result may hold only " /t 0" or " /f", or be empty.
                    case PowerAction.Sleep: sb.Append(""); break;
                    case PowerAction.Shutdown: sb.Append("/s"); break;
                    default: sb.Append("/l"); break;
                }
            }
            else
            {
                sb.Append("/l");
            }

            // skip the 30s notice and act at once when requested
            if (ShutdownToolImmediate)
            {
                // Sets the tool's delay to zero in place of its default notice period.
                sb.Append(" /t 0");
            }

            // force the action via the command tool option
            if (ForcePowerAction)
            {
                // Appended last, after any delay option.
                sb.Append(" /f");
            }

            return sb.ToString();
        }
        #endregion
        #region Overrides

        [Ignore]
        public override string Summary
        {
            get
            {
                StringBuilder ret = new StringBuilder();
                if (ForcePowerAction) ret.Append("Forced ");
                ret.Append(PowerAction.ToString());

                // PowerAction always adds text, so the length check never yields null here;
                // TrimEnd strips trailing commas and spaces.
                return ret.Length > 0 ? ret.ToString().TrimEnd(", ") : null;
            }
        }

        #endregion
    }
}
