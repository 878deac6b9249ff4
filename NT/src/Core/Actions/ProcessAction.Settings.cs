using System.ComponentModel;
using System.Text;
using Velberex;
using NT.Common;
using Path = System.IO.Path;

namespace NT.Core.Actions;

/// <summary>
/// The settings object for the <see cref="ProcessAction"/> class; responsible for saving
/// and summarizing the user's choices.
/// </summary>
public class ProcessActionSettings : BaseActionSettings {

    #region Properties

    /// <summary>
    /// Gets or sets the name of the process to terminate/exit, if running.
    /// </summary>
    /// <value>The name of the process.</value>
    [Browsable(true), DefaultValue(null), Category("Restart Process"), Description("The name of the process to exit, if running.")]
    public string ProcessName { get; set; }


    /// <summary>
    /// Gets or sets whether ProcessName should be terminated if it is running. Default: False
    /// </summary>
    /// <value><c>true</c> if [terminate if already running]; otherwise, <c>false</c>.</value>
    [Browsable(true), DefaultValue(false), Category("Restart Process"), Description("whether ProcessName should be terminated if it is already running. Default: False")]
    public bool TerminateIfAlreadyRunning { get; set; }


    /// <summary>
    /// Whether to wait for the ProcessName to exit before launching Executable. Default: True
    /// </summary>
    /// <value><c>true</c> if [wait for termination]; otherwise, <c>false</c>.</value>
    [Browsable(true), DefaultValue(true), Category("Restart Process"), Description("Whether to wait for the ProcessName to exit before launching Executable. Default: True")]
    public bool WaitForTermination { get; set; } = true;


    /// <summary>
    /// Whether the ProcessName should be forcibly terminated instead of just having its
    /// main window closed. Default: False
    /// </summary>
    /// <value><c>true</c> if [force termination]; otherwise, <c>false</c>.</value>
    [Browsable(true), DefaultValue(false), Category("Restart Process"), Description("Whether the ProcessName should be forcibly terminated instead of just having its main window closed. Default: False")]
    public bool ForceTerminate { get; set; }


    /// <summary>
    /// Whether the entire ProcessName's process tree should be terminated along with it if ForceTerminate is
    /// enabled. Default: True
    /// </summary>
    /// <value><c>true</c> if [terminate entire tree]; otherwise, <c>false</c>.</value>
    [Browsable(true), DefaultValue(true), Category("Restart Process"), Description("Whether the entire ProcessName's process tree should be terminated if ForceTerminate is enabled. Default: True")]
    public bool ForceTerminateProcessTree { get; set; } = true;


    /// <summary>
    /// Gets or sets the executable file name to run.
    /// </summary>
    /// <value>The exe.</value>
    [Browsable(true), DefaultValue(null), Category("Restart Process"), Description("The full path and file name of the application to execute.")]
    public string Executable { get; set; }


    /// <summary>
    /// Gets or sets the arguments to pass to the executable. These can be any file or URL formats
    /// as required/accepted by the target process.
    /// </summary>
    /// <value>The arguments.</value>
    [Browsable(true), DefaultValue(null), Category("Restart Process"), Description("The arguments to pass to the Executable.")]
    public string Arguments { get; set; }


    /// <summary>
    /// Gets the "summary" (short description) for this settings object. In this case, we create a formatted
    /// string that would describe the values of the settings.
    /// </summary>
    /// <value>The description.</value>
    /// <remarks>Velberex.IgnoreAttribute prevents this property from being treated as an actual
    /// configuration setting that the system attempts to load or save.</remarks>
    [Ignore]
    public override string Summary {
        get {
            var str = new StringBuilder();

            // Only the file name is shown, so C:\Tools\app.exe is summarized as app.exe.
            if (ProcessName.Populated()) 
                str.Append($"Process: {Path.GetFileName(ProcessName)}, ");

            // The executable name is quoted so that names containing spaces stay readable next to
            // the arguments.
            if (Executable.Populated()) {
                str.Append("Exe: ");
                str.Append('"');
                str.Append(Path.GetFileName(Executable));
                str.Append('"');

                // Arguments are appended verbatim and are never shortened, so long argument
                // strings make the summary long.
                if (Arguments.Populated())
                    str.Append($" {Arguments}, ");
                else
                    str.Append(", ");
            }

            // Drops the trailing separator left by the last part. For example, "Process: app.exe,
            // Exe: "run.exe" -x, " becomes "Process: app.exe, Exe: "run.exe" -x". Null is returned
            // when neither ProcessName nor Executable is populated.
            return str.Length > 0 ? str.ToString().TrimEnd(", ") : null;
        }
    }
    #endregion
}
