/*
 * Edits one AppActionSettings through a single combo box. PopulateOptions fills the list and tags
 * each entry with a NetworkTriggerAction as its data. SettingsToGui selects the entry whose data
 * matches the stored action. A user selection writes that data back, raises SettingsChanged and
 * sets IsModified.
 */
using System.ComponentModel;
using NT.Common;
using NT.Forms.Editors;
using Velberex;
using Velberex.Windows.Forms.Controls.Metro;

namespace NT.Core.Actions;


/// <summary>Provides event handling for AppActionEditor().</summary>
[ToolboxItem(false)]
public partial class AppActionEditor : BaseSettingsEditor
{
    /// <summary>
    /// The instance passed in by AppAction.SettingsEditor, so edits reach the action without
    /// copying.
    /// </summary>
    private readonly AppActionSettings settings;

    #region Constructor(s)

    public AppActionEditor(AppActionSettings settings) : base()
    {
        // Must be called to create the designer controls!
        InitializeComponent();

        this.settings = settings;
    }

    #endregion

    #region Control Event Handlers

    private void appActionEditor_Opening()
    {
    }

    private void appActionEditor_Closing()
    {
    }

    #endregion

    private void cboAction_SelectedItemChanged(object? sender, Velberex.Windows.Forms.Controls.Metro.SelectedItemChangedEventArgs e)
    {
        // UserFired skips changes made in code, such as the selection SettingsToGui makes.
        // Separator rows or empty selections arrive with a null NewItem.
        if (!UserFired || e.NewItem == null) return;

        // Relies on every selectable item carrying a NetworkTriggerAction as its Data.
        settings.ActionToPerform = (NetworkTriggerAction)e.NewItem.Data!;
        settings.SettingsChanged();

        IsModified = true;
    }

    public override void PopulateOptions()
    {
        using (cboAction.EditingLock(true))
        {
            var blank16x16 = IconographyCache.GetBlankImage(16, 16);

            // Maps "None" to NoAction, which Execute leaves unhandled and reports as success.
            cboAction.Items.Add("None", null, null, NetworkTriggerAction.NoAction, blank16x16, true, 2);

            cboAction.Items.Add("Exit the application", null, null, NetworkTriggerAction.ExitApplication, IconographyCache.GetImage("DoorExit", 16, 16), true, 2);
            cboAction.Items.Add(new ComboBoxExItemSeparator("Main Window"));
            cboAction.Items.Add("Minimise to the system tray", null, null, NetworkTriggerAction.HideMainWindow, blank16x16, true, 2);
            cboAction.Items.Add("Minimise to task bar", null, null, NetworkTriggerAction.MinimiseMainWindow, blank16x16, true, 2);
            cboAction.Items.Add("Show the main window", null, null, NetworkTriggerAction.ShowMainWindow, blank16x16, true, 2);
            cboAction.Items.Add("Toggle the main window", null, null, NetworkTriggerAction.ToggleMainWindow, blank16x16, true, 2);
        }
    }

    public override void SettingsToGui()
    {
        cboAction.SelectItemByData(settings.ActionToPerform);
    }
}
