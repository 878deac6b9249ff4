/*
 * Runs one app-level command chosen in its settings: minimise, hide, show or toggle the main
 * window, or shut the app down. Settings is created lazily with Parent set to this action. The
 * custom editor is built lazily over that same settings object, so what the user picks there is
 * what Execute reads. Execute first hops onto the main window's thread when needed, then switches
 * on the chosen command.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using Velberex;
using Velberex.Windows.Forms;
using NT.Core.Events;
using NT.Forms.Editors;
using NT.Common;

namespace NT.Core.Actions;


public class AppAction : BaseAction
{
    [Ignore] private AppActionEditor? settingsEditor = null;
    private AppActionSettings? settings = null;

    #region Properties

    // Implemented properties.

    [Ignore] public override string Name { get; } = "Application Action";
    [Ignore] public override string Guid { get; } = "EF0CF2F7-E445-4F31-99FF-14252AE1C4B1";
    [Ignore] public override string Category { get; } = "Network Trigger";
    [Ignore] public override ImageRef Image { get; } = "Flash";
    [Ignore] public override string Description { get; } = "Perform an action related to Network Trigger.";

    // Overriden properties.
    [Ignore] public override ActionOptions Options { get => ActionOptions.AllowManualRun; }
    [Ignore] public override SettingsEditorType EditorType { get => SettingsEditorType.Custom; }
    /// <summary>
    /// Hands the editor this action's own settings instance, so the editor writes straight into it.
    /// </summary>
    [Ignore] public override BaseSettingsEditor SettingsEditor { get => settingsEditor ??= new((AppActionSettings)Settings); }

    public override BaseActionSettings Settings
    {
        get => settings ??= new() { Parent = this };
        // The cast means only an AppActionSettings can be assigned; any other settings type throws
        // InvalidCastException.
        set => settings = (AppActionSettings)value;
    }

    #endregion

    public override async Task<(bool, string?)> Execute(BaseActionData data)
    {
        // This checks the backing field, not the lazy Settings property, so an action whose
        // Settings was never read or assigned fails here instead of running the default.
        if (settings == null)
            return (false, "Settings object appears to be null.");

        // Events fire on the listeners' threads; the main window is changed on its own thread.
        if (Common.Forms.MainForm.IsAvailable() && Common.Forms.MainForm.InvokeRequired)
            return await (Task<(bool, string?)>)Common.Forms.MainForm.Invoke(new Func<Task<(bool, string?)>>(() => Execute(data)));

        // NoAction, and any value not listed below, falls through the switch and still reports
        // success.
        switch (settings.ActionToPerform)
        {
            case NetworkTriggerAction.MinimiseMainWindow:
                // Minimising is skipped when the main form is unavailable; the other window cases
                // leave that check to Program.App.Forms.
                if (Common.Forms.MainForm.IsAvailable())
                    Common.Forms.MainForm.WindowState = FormWindowState.Minimized;
                break;
            case NetworkTriggerAction.HideMainWindow:
                Program.App.Forms.HideMainForm();
                break;
            case NetworkTriggerAction.ShowMainWindow:
                Program.App.Forms.ShowMainForm();
                break;
            case NetworkTriggerAction.ToggleMainWindow:
                Program.App.Forms.ToggleMainForm();
                break;
            case NetworkTriggerAction.ExitApplication:
                Program.App.Shutdown();
                break;
        }

        return (true, null);
    }
}
