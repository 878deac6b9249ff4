using System;
using System.Threading.Tasks;
using Velberex;
using static Velberex.Win32.Constants;
using static Velberex.Win32.User32;
using NT.Forms.Editors;

namespace NT.Core.Actions;

/// <summary>
/// A <see cref="BaseAction"/>-derived object that can be assigned to any <see cref="BaseAction"/>
/// event, such as a <see cref="INetworkTrigger"/>, and will shut down, restart, or suspend the system.
/// </summary>
public class SystemPowerAction : BaseAction {

    #region Implementation

    // Our settings editor.
    // Must be named "settingsEditor"; BaseAction.SettingsEditor relies on this hardcoded name.
    private SystemPowerActionEditor settingsEditor;


    // Our settings.
    // Must be named "settings"; BaseAction.SettingsEditor relies on this hardcoded name.
    private SystemPowerActionSettings settings;


    /// <summary>
    /// Gets the type of the editor, which will cause the designer to allow creation, deletion, and management
    /// of different kinds of Triggers.
    /// </summary>
    /// <value>The type of the editor.</value>
    /// <remarks>Velberex.IgnoreAttribute prevents this property from being treated as an actual
    /// configuration setting that the system attempts to load or save.</remarks>
    [Ignore]
    public override SettingsEditorType EditorType => SettingsEditorType.Custom;


    /// <summary>
    /// Gets the settings editor, which is this action's "settings panel" in the designer. Must be
    /// a descendant of <see cref="BaseSettingsEditor"/>.
    /// </summary>
    /// <value>The settings editor; must be a descendant of <see cref="BaseSettingsEditor"/>.</value>
    /// <remarks>Velberex.IgnoreAttribute prevents this property from being treated as an actual
    /// configuration setting that the system attempts to load or save.</remarks>
    [Ignore]
    public override BaseSettingsEditor SettingsEditor {
        // Created on first access and then reused. It is bound through the Settings property, so
        // reading the editor also creates the settings object if none exists, and both share that
        // one instance.
        get { return settingsEditor ?? (settingsEditor = new SystemPowerActionEditor((SystemPowerActionSettings)Settings)); }
    }


    /// <summary>
    /// Gets a <see cref="BaseTriggerSettings"/> object made specifically for the derived <see cref="BaseAction"/>.
    /// At a minimum, the settings object must implement "Summary" as the text displayed in the designer
    /// under the action.
    /// </summary>
    /// <value>The settings, an object descendant from <see cref="BaseTriggerSettings"/>.</value>
    public override BaseActionSettings Settings {
        // Created lazily with Parent set to this action. A settings object assigned through the
        // setter keeps whatever Parent it already had.
        get { return settings ?? (settings = new SystemPowerActionSettings { Parent = this }); }

        // Any settings object that is not a SystemPowerActionSettings throws an
        // InvalidCastException here. Assigning null is allowed, and the next get then creates a
        // new default object.
        set { settings = (SystemPowerActionSettings)value; }
    }


    /// <summary>
    /// Invokes one of the <see cref="ExitWindowsFlags"/> commands, shutting down or suspending the system.
    /// </summary>
    public override async Task<(bool, string)> Execute(BaseActionData data) {
        // Checks the field, not the Settings property. An action whose settings were never read or
        // assigned fails here instead of running with freshly created defaults.
        if (settings == null)
            return (false, "Settings object appears to be null.");

        var success = false;

        // The shutdown tool has no sleep switch, so Sleep always goes through the API below.
        if (settings.UseShutdownTool && settings.PowerAction != PowerAction.Sleep) {
            // The shutdown tool path returns immediately and never reaches ExitWindowsEx. Item1 of
            // the result is reported as success and Item3 as the message.
            var args = settings.PowerActionToShutdownTool(default);

            data.BaseEvent?.WriteHistory($"[Action] Shutdown tool parameters: " + args, Events.HistoryItemSeverity.Information);
            var result = ((FileRef)"shutdown.exe").ShellExecute(args, true);

            return (result.Item1, result.Item3);
        }

        var exitFlag = settings.PowerActionToExitWindowsFlag(default);
        // ExitWindowsEx has no flag that keeps the session, so Sleep and Hibernate suspend instead.
        var suspend = settings.PowerAction is PowerAction.Sleep or PowerAction.Hibernate;

        data.BaseEvent?.WriteHistory(suspend ? $"[Action] SetSuspendState: {settings.PowerAction}" : $"[Action] ExitWindowsEx flag: {exitFlag}", Events.HistoryItemSeverity.Information);

        try {
            // Runs the blocking native call on a pool thread so the caller's thread is not held
            // while the system processes the request.
            success = await Task.Run(() => { return suspend ? WindowsForms.Application.SetSuspendState(settings.PowerAction == PowerAction.Sleep ? PowerState.Suspend : PowerState.Hibernate, settings.ForcePowerAction, false) : UnsafeNativeMethods.ExitWindowsEx(exitFlag, ShutdownReasons.MajorApplication); });

            data.BaseEvent?.WriteHistory($"[Action] Executed power action: {success}", Events.HistoryItemSeverity.Information);
        }
        catch (Exception ex) {
            // Any exception is logged to history as an error and returned as a failure, not
            // rethrown.
            var error = $"[Action] Couldn't (PowerAction: {settings.PowerAction}, ExitWindowsFlag: {exitFlag}) the system: {ex.Message}";
            data.BaseEvent?.WriteHistory(error, Events.HistoryItemSeverity.Error);
            return (false, error);
        }

        // A false result from ExitWindowsEx is returned as a failure but is not written to
        // history, unlike the exception path above.
        if (!success) {
            return (false, $"[Action] Couldn't (PowerAction: {settings.PowerAction}, ExitWindowsFlag: {exitFlag}) the system.");
        }

        // On success the message is null.
        return (success, null);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets an arbitrary identification name for this action. This value does not usually need to be adjusted.
    /// </summary>
    /// <value>A unique name for this action.</value>
    [Ignore]
    public override string Name { get; } = "System Power";


    /// <summary>
    /// Gets a unique universal identifier <see cref="System.Guid">GUID</see> for this action.
    /// </summary>
    /// <value>A <see cref="System.Guid">GUID</see> that identifies this instance.</value>
    [Ignore]
    public override string Guid { get; } = "2138E8A9-1D87-4A89-8D3D-F00730A29CCD";


    /// <summary>
    /// Gets the category name by which this trigger is organized in the designer lists. Custom
    /// categories may be created by using an arbitrary string.
    /// </summary>
    /// <value>The category this trigger resides in.</value>
    [Ignore]
    public override string Category { get; } = "System";


    /// <summary>
    /// Gets an <see cref="ImageRef"/> object that defines the 32-bit icon associated with this action.
    /// </summary>
    /// <value>The <see cref="ImageRef"/> that defines the icon.</value>
    [Ignore]
    public override ImageRef Image { get; } = "Standby";


    /// <summary>
    /// Gets the text describing this object. This is shown in tooltips and displayed in the
    /// designer under the action.
    /// </summary>
    /// <value>Text describing this object.</value>
    [Ignore]
    public override string Description { get; } = "Restart, sleep, shutdown, and more.";


    #endregion
}
