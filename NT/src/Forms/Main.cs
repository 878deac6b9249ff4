/*
 * Code-behind for the main window, which edits the configured events and their actions and
 * switches between their settings editors. Main_Load builds the add-event and add-action
 * drop-downs from EventPool and ActionPool and loads the saved events into lvwEvents. It then
 * starts the listeners. Selecting a row runs the SelectedEvent or SelectedAction setter, which
 * swaps the editor shown in panelEventSettings or panelActionSettings. User edits are written into
 * the event or action Config, and Program.App.Settings.IsModified is set. The userFired flag is
 * cleared while the code fills controls itself, so the change handlers ignore those updates.
 */
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Net.NetworkInformation;
using Velberex;
using Velberex.ToolStripRenderers.ColorTables;
using Velberex.Windows.Forms;
using Velberex.Windows.Forms.Controls.Material;
using Velberex.Windows.Forms.Controls.Metro;
using NT.Common;
using NT.Core;
using NT.Core.Actions;
using NT.Core.Events;
using NT.Core.Network;
using NT.Forms.Editors;
using NT.Forms.ListViewItems;
using NT.Settings;

namespace NT.Forms;

public partial class Main : MaterialForm
{
	// CONSTS
	private const string TOTAL_HISTORY_ITEMS = "History is limited to %total% items; change within Settings - Advanced.";

	// VARIABLES
	private BaseEvent selectedEvent;
	/// <summary>
	/// The action whose editor is in panelActionSettings, or null when none is selected;
	/// ctxActions_RunAction and tbrActions_Remove read it.
	/// </summary>
	private BaseAction selectedAction;
	/// <summary>
	/// When false, txtEvent_Name_TextChanged, the ItemChecked handlers and the sound combo handler
	/// skip writing to config, so filling controls from code neither changes settings nor sets
	/// IsModified.
	/// </summary>
	private bool userFired;

	// INIT
	public Main()
	{
		// Creates the controls and wires the designer handlers; the add-event and add-action menu
		// handlers are attached later in PopulateEventPool and PopulateActionPool.
		this.InitializeComponent();
	}

	// PROPERTIES
	public BaseEvent SelectedEvent
	{
		get => this.selectedEvent;
		set
		{
			// oldEvent is the value being assigned; hide is true when the selection is cleared,
			// for example when lvwEvents has no selected row.
			BaseEvent oldEvent = value;
			bool hide = oldEvent == null;
			// Cleared before txtEvent_Name.Text is set so that txtEvent_Name_TextChanged returns
			// early and does not copy the name back into the config.
			this.userFired = false;
			this.txtEvent_Name.Text = hide ? "" : oldEvent.Config.Name;
			this.tbrEvents_Remove.Enabled = !hide;
			// Each BaseSettingsEditor in the panel receives RaiseClosingEvent before the panel is
			// emptied.
			foreach (Control control in this.panelEventSettings.Controls)
			{
				// ReSharper disable once SuspiciousTypeConversion.Global
				if (control is BaseSettingsEditor editor)
				{
					editor.RaiseClosingEvent();					
				}
			}
			// Controls.Clear detaches the editors without disposing them, so an event's
			// SettingsEditor instance can be added again the next time that event is selected.
			this.panelEventSettings.Controls.Clear();
			if (!hide)
			{
				// The order matters: UserFired is false while the editor opens, fills its options
				// and loads settings into its controls, so the editor's own change handlers ignore
				// those values. UserFired is set to true only at the end.
				if (oldEvent.EditorType == SettingsEditorType.Custom && oldEvent.SettingsEditor != null)
				{
					oldEvent.SettingsEditor.Dock = DockStyle.Fill;
					this.panelEventSettings.Controls.Add(oldEvent.SettingsEditor);
					oldEvent.SettingsEditor.UserFired = false;
					oldEvent.SettingsEditor.RaiseOpeningEvent();
					oldEvent.SettingsEditor.PopulateOptions();
					oldEvent.SettingsEditor.SettingsToGui();
					oldEvent.SettingsEditor.UserFired = true;
				}
				else if (oldEvent.EditorType == SettingsEditorType.PropertyGrid)
				{
					// A new PropertyGrid is built on each selection and bound directly to the
					// event's Settings, so edits in the grid change that object.
					var propertyGrid = new PropertyGrid
					{
						Font = this.Font,
						Dock = DockStyle.Fill,
						SelectedObject = oldEvent.Settings,
					};
					this.panelEventSettings.Controls.Add(propertyGrid);
				}
				this.tabEvent_EventSettings.Text = $"{oldEvent.Name} Event";
				this.sepGeneralSettings.TextDescription = $"Enter the basic settings for the {oldEvent.Name} event below. The Event Name textbox is used for purely descriptive purposes so you can identify what the event and its actions do at-a-glance.";
				this.sepEventSettings.ImageRef = IconographyCache.GetCompositedImage((string)oldEvent.Image, 32);
				this.sepEventSettings.Text = $"{oldEvent.Name} Settings";
				// A non-null SettingsDescription from the event replaces the generic description
				// text.
				this.sepEventSettings.TextDescription = oldEvent.SettingsDescription ?? $"Specify the settings for the {oldEvent.Name} event using the options below. Changes immediately take effect.";
				// Load history list items
				this.PopulateEventHistoryItems(oldEvent);
			}
			// Both panels have the same bounds (294,34, 814×677), so they are switched together
			// and only one is visible; nothing changes if the state already matches.
			if (this.panelSelectedEvent.Enabled != !hide)
			{
				this.panelSelectedEvent.Enabled = !hide;
				this.panelSelectedEvent.Visible = !hide;
				this.panelNoSelectedEvent.Visible = hide;
			}
			// The field is stored before PopulateActions because that method reads SelectedEvent
			// and returns early when it is null.
			this.selectedEvent = oldEvent;
			this.userFired = false;
			if (!hide)
			{
				this.PopulateActions();
				// The sound list is filled only the first time an event is shown and is reused for
				// later events.
				if (this.cboEvent_EventSettings_PlayTriggerSound.Items.Count == 0)
				{
					Sounds.Populate(this.cboEvent_EventSettings_PlayTriggerSound);
				}
				// Items are matched by bare file name, so a stored path such as sounds/chime.wav
				// selects the item "chime". userFired is still false here, so the
				// SelectedItemChanged handler only updates the play link.
				this.cboEvent_EventSettings_PlayTriggerSound.SelectItemByText(Path.GetFileNameWithoutExtension(this.selectedEvent.Config.SoundForTriggered));
				this.cboEvent_EventSettings_PlayTriggerSound.Refresh();
			}
			else
			{
				// Clearing the event also clears the action, which shows the no-action banner and
				// disables the Remove Action button.
				this.SelectedAction = null;
			}
			// User-driven change handlers are active again.
			this.userFired = true;
		}
	}

	internal BaseAction SelectedAction
	{
		get => this.selectedAction;
		set
		{
			BaseAction oldAction = value;
			bool hide = oldAction == null;
			this.userFired = false;
			// Each action change starts with userFired false so the editor swap below cannot write
			// back through the guarded handlers.
			this.UpdateDeviceMacIds();
			this.panelActionSettings.Controls.Clear();
			if (!hide)
			{
				if (oldAction.EditorType == SettingsEditorType.Custom && oldAction.SettingsEditor != null)
				{
					oldAction.SettingsEditor.Dock = DockStyle.Fill;
					this.panelActionSettings.Controls.Add(oldAction.SettingsEditor);
					oldAction.SettingsEditor.UserFired = false;
					oldAction.SettingsEditor.RaiseOpeningEvent();
					oldAction.SettingsEditor.PopulateOptions();
					oldAction.SettingsEditor.SettingsToGui();
					oldAction.SettingsEditor.UserFired = true;
				}
				else if (oldAction.EditorType == SettingsEditorType.PropertyGrid)
				{
					var propertyGrid = new PropertyGrid
					{
						Dock = DockStyle.Fill,
						SelectedObject = oldAction.Settings,
					};
					this.panelActionSettings.Controls.Add(propertyGrid);
				}
			}
			// The banner is visible only when no action is selected; its Anchor of None keeps it
			// in a fixed position within the tab.
			this.graActionSettings_NoAction.Visible = hide;
			this.tbrActions_Remove.Enabled = !hide;
			this.selectedAction = oldAction;
			this.userFired = true;
		}
	}
	// EVENT HANDLERS

	#region Main_Load()
	/// <summary>
	///		Perform relevant actions when form is loaded.
	/// </summary>
	private void Main_Load(object sender, EventArgs e)
	{
		// Configure renderers.
		ToolStripManager.Renderer = Gui.FlatRenderer;
		// Renderers are set first because the link colours below are derived from the flat
		// renderer's colour table.
		this.statusStrip.Renderer = Gui.FlatRenderer;
		this.tbrActions.Renderer = Gui.FlatRenderer;
		// The link colours are computed from the status strip's gradient colour so they stay
		// readable against it; tssGeneral reuses the resulting link colour.
		this.tssEnableEvents.LinkColor = Gui.FlatRenderer.ColorTable.StatusStripGradientBegin.ContrastBrightness(SystemColors.HotTrack, Color.White, 0.7);
		this.tssEnableEvents.ActiveLinkColor = Gui.FlatRenderer.ColorTable.StatusStripGradientBegin.Lerp(Color.White, 0.65f);
		this.tssGeneral.ForeColor = this.tssEnableEvents.LinkColor;
		this.ctxListenMode.Renderer = Gui.FlatRenderer;
		this.ctxSystray.Renderer = Gui.FlatRenderer;
		// The tray icon shows this form's menu; Main_FormClosing sets it back to null.
		Program.App.SystemTray.ContextMenu = this.ctxSystray;
		// Populate History ImageList
		this.imlHistory.Images.Add("blank", IconographyCache.GetBlankImage(16, 16));
		// The keys "Information", "Warning" and "Error" must equal the HistoryItemSeverity names,
		// because PopulateEventHistoryItem uses Severity.ToString() as the ImageKey.
		this.imlHistory.Images.Add("Information", IconographyCache.GetImage("Hint", 16, 16, true));
		this.imlHistory.Images.Add("Warning", IconographyCache.GetImage("SignWarning", 16, 16, true));
		this.imlHistory.Images.Add("Error", IconographyCache.GetImage("Delete", 16, 16, true));

		// Update UI features and configs based on the selected edition.
		Edition.UpdateUi();

		// The drop-down menus are filled before the saved events; PopulateEvent selects each row
		// it adds, so the last saved event ends up selected.
		this.UpdateHistoryTotalLabel();
		this.PopulateEventPool();
		this.PopulateActionPool();
		this.PopulateEvents();
		// With no saved events, the no-event panel is shown and brought in front of the
		// overlapping event panel.
		if (this.lvwEvents.Items.Count == 0)
		{
			this.panelNoSelectedEvent.Visible = true;
			this.panelNoSelectedEvent.BringToFront();
		}
		// Set only after loading, so ItemChecked and TextChanged raised while the lists are filled
		// leave the settings untouched.
		this.userFired = true;
		// Ok, full initialisation has occurred.
		if (!Program.App.Settings.Session.WelcomeScreenShown)
		{
			// The 150 ms timer defers the welcome screen until Load has finished. The startup
			// update check runs only once the welcome screen has been shown before and the command
			// line lacks "noupdatecheck".
			this.tmrShowWelcomeScreen.Start();
		}
		else
		{
			if (!Program.App.CommandLine.Contains("noupdatecheck"))
			{
				this.StartupUpdateCheck();
			}
		}
		
		// Start monitoring.
		EventPool.Enabled = true;
		// Listening is enabled first; WaitForEvents then starts monitoring, and Main_FormClosing
		// stops it with StopWaitingForEvents.
		WakeListener.Enabled = true;
		PingListener.Enabled = true;
		EventPool.WaitForEvents();
	}
	#endregion

	#region Misc Events
	private void Main_ApplyMetrics(object sender, ApplyMetricsEventArgs e)
	{
		// The auxiliary windows are reopened only on a normal launch; the startwithwindows,
		// minimised and minimized switches leave them closed. The flags come from
		// Main_StoreMetrics.
		if (!Program.App.CommandLine.Contains(new[] { "startwithwindows", "minimised", "minimized" }))
		{
			if (e.GetCustomValue("EventMonitorForm.Open", false))
			{
				Common.Forms.ShowEventMonitor();
			}
			if (e.GetCustomValue("DevicesForm.Open", false))
			{
				Common.Forms.ShowDevices();
			}
			if (e.GetCustomValue("SettingsForm.Open", false))
			{
				Common.Forms.ShowSettings();
			}	
		}
	}

	private void Main_StoreMetrics(object sender, StoreMetricsEventArgs e)
	{
		// A key is written only when the form reference is non-null; when reading, a missing key
		// defaults to false in Main_ApplyMetrics.
		if (Common.Forms.EventMonitorForm != null)
		{
			e.Custom.Add("EventMonitorForm.Open", true);
		}
		if (Common.Forms.DevicesForm != null)
		{
			e.Custom.Add("DevicesForm.Open", true);
		}
		if (Common.Forms.SettingsForm != null)
		{
			e.Custom.Add("SettingsForm.Open", true);
		}
	}

	#region Main_MaterialRendererChanged()
	private void Main_MaterialRendererChanged(object sender, RendererChangedEventArgs e)
	{
		// Without a renderer or theme there is no accent colour to copy, so the handler exits.
		if (e.NewRenderer == null || e.NewRenderer.Theme == null)
		{
			// No renderer or theme; nothing to apply.
			return;
		}
		// Ensure our renderers have the accent color set.
		((FlatColorTable)Gui.FlatRenderer.ColorTable).AccentColor = e.NewRenderer.Theme.AccentColor;
		// Invalidate these controls to update for new renderer properties.
		this.statusStrip.Invalidate();
	}
	#endregion

	private void Main_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// The title-bar help button reuses the View Docs handler, so both open the same
		// documentation.
		this.mnuHelp_ViewDocumentation.PerformClick();
	}

	private void Main_FormClosing(object sender, FormClosingEventArgs e)
	{
		// The timers are stopped so a later tick cannot show the welcome screen or check for
		// updates after closing, and the tray menu is detached from this form.
		this.tmrShowWelcomeScreen.Stop();
		this.tmrUpdateCheck.Stop();
		EventPool.StopWaitingForEvents();
		Program.App.SystemTray.ContextMenu = null;
	}
	#endregion
	
	#region File Menu Events
	private void mnuFile_DropDownOpening(object sender, EventArgs e)
	{
		// Re-evaluated each time the File menu opens; the item is enabled only while the tray icon
		// is both enabled and visible.
		this.mnuFile_MinimiseToSystray.Enabled = Program.App.SystemTray.Enabled && Program.App.SystemTray.Visible;
	}
	private void mnuFile_MinimiseToSystray_Click(object sender, EventArgs e)
	{
		Program.App.Forms.ToggleMainForm();
	}
	private void mnuFile_Exit_Click(object sender, EventArgs e)
	{
		this.Close();
	}
	#endregion
	
	#region Tools Menu Events
	private void mnuTools_EventMonitor_Click(object sender, EventArgs e)
	{
		// F2 toggles the monitor: it closes the form if available, and otherwise shows it.
		if (Common.Forms.EventMonitorForm.IsAvailable())
		{
			Common.Forms.EventMonitorForm.Close();
			return;
		}
		Common.Forms.ShowEventMonitor();
	}

	private void mnuTools_Devices_Click(object sender, EventArgs e)
	{
		Common.Forms.ShowDevices();
	}

	private void mnuTools_Settings_Click(object sender, EventArgs e)
	{
		Common.Forms.ShowSettings();
	}

	private void mnuTools_Log_Click(object sender, EventArgs e)
	{
		Program.App.Forms.ShowLog(this);
	}
	#endregion
	
	#region Help Menu Events
	private void mnuHelp_Editions_Click(object sender, EventArgs e)
	{
		Program.App.Paths.WebsiteEditionComparison.OpenInBrowser();
	}
	private void mnuHelp_Debugging_Diagnostics_Click(object sender, EventArgs e)
	{
		Program.App.Forms.ShowDiagnostics(null);
	}
	private async void mnuHelp_CheckForUpdate_Click(object sender, EventArgs e)
	{
		// Only the update flag is used; the message box appears only when no update is found. The
		// recorded time is what StartupUpdateCheck measures from.
		Gui.Status("Please wait, checking for update...", StatusSeverity.Information);
		(bool updateAvailable, _) = await Program.App.Update.CheckForUpdate();
		// Ok, we're done.
		Gui.Status("Please wait, checking for update... done.", StatusSeverity.Information);
		if (!updateAvailable)
		{
			Alerts.Information("No update is available; you are using the latest version.");
		}
		Program.App.Settings.Session.LastCheckForUpdateDateTime = DateTime.Now;
	}
	private void mnuHelp_ViewDocumentation_Click(object sender, EventArgs e)
	{
		Program.App.Paths.Documentation.OpenInBrowser();
	}
	private void mnuHelp_OnTheWeb_IssueTracker_Click(object sender, EventArgs e)
	{
		Program.App.Paths.SupportUrl.OpenInBrowser();
	}
	private void mnuHelp_OnTheWeb_Website_Click(object sender, EventArgs e)
	{
		Program.App.Paths.WebsiteUrl.OpenInBrowser();
	}
	private void mnuHelp_About_Click(object sender, EventArgs e)
	{
		Program.App.Forms.ShowAbout(this);
	}
	#endregion
	
	#region Event Events
	private void tbrEvents_Add_Event(object sender, EventArgs e)
	{
		// Check if user has exceeded the allowed event count.
		if (Program.App.Settings.Events.List.Count >= Edition.TotalEvents)
		{
			// Limit check: with Edition.TotalEvents of 1 and one saved event, 1 >= 1, so the
			// edition limit is reported and no event is added.
			Edition.TotalEventsLimitReached();
			return;
		}
		// Get the event details.
		var sEvent = (BaseEvent)((ToolStripMenuItem)sender).Tag;
		// Create an instance of the event.
		Type eventType = sEvent.GetType();
		// The clicked item's Tag holds the EventPool template (see PopulateEventPool). A new
		// instance of its type is created so each added event has its own config and history.
		if (eventType == null)
		{
			Alerts.Error("It seems the selected event doesn't have a type!");
			return;
		}
		if (Activator.CreateInstance(eventType) is not BaseEvent baseEvent)
		{
			Alerts.Error($"There was an error creating an instance of the {sEvent.Name} Event; it doesn't seem to be of base type BaseEvent.");
			return;
		}
		// Instance created; configure
		baseEvent.Config = new BaseEventConfig(baseEvent);
		baseEvent.WriteHistory("Event created.", HistoryItemSeverity.Information);
		// PopulateEvent selects the new row, which runs the SelectedEvent setter through
		// lvwEvents_SelectedIndexChanged; the tab switch and name focus then let the user type a
		// name at once.
		ListViewItem item = this.PopulateEvent(baseEvent);
		item.Select();
		// Switch to the event pane
		this.tabEvent.ActiveVerticalTabPage = this.tabEvent_EventSettings;
		// Name the Event.
		this.txtEvent_Name.Focus();
		this.txtEvent_Name.SelectAll();
		// The event is saved to settings first and registered with EventPool last, so monitoring
		// covers it.
		Program.App.Settings.Events.List.Add(baseEvent);
		Program.App.Settings.IsModified = true;
		// Configure event monitoring
		EventPool.WaitForEvent(baseEvent);
	}
	private void tbrEvents_Remove_Click(object sender, EventArgs e)
	{
		if (this.SelectedEvent == null)
		{
			return;
		}
		// Confirm the event deletion.
		if (this.SelectedEvent.Config.Actions.Count > 0 && Program.App.Settings.Advanced.ConfirmEventDeletion)
		{
			// Confirmation is asked only when the event has actions and ConfirmEventDeletion is
			// on; an event without actions is removed straight away.
			if (!Alerts.Question("Confirm Event Deletion", $"The '{this.SelectedEvent.Name}' event contains {this.SelectedEvent.Config.Actions.Count} action(s).\r\n\r\nDelete the event anyway?"))
			{
				return;
			}
		}
		// Ok, remove item and event.
		EventPool.StopWaitingForEvent(this.SelectedEvent);
		// Monitoring is stopped before the event leaves settings. RemoveSelectedItemsSelectNext
		// then moves the selection, which updates SelectedEvent through SelectedIndexChanged.
		Program.App.Settings.Events.List.Remove(this.SelectedEvent);
		Program.App.Settings.IsModified = true;
		this.lvwEvents.RemoveSelectedItemsSelectNext();
	}
	private void lvwEvents_SelectedIndexChanged(object sender, EventArgs e)
	{
		// MultiSelect is off, so the first selected row is the only one; no selection yields null
		// and hides the event panel.
		this.SelectedEvent = this.lvwEvents.SelectedItems.Count > 0 ? ((EventListViewItem)this.lvwEvents.SelectedItems[0]).BaseEvent : null;
	}
	private void lvwEvents_ItemChecked(object sender, ItemCheckedEventArgs e)
	{
		// Ensure item is populated.
		if (!this.userFired || e.Item == null)
		{
			return;
		}
		// Every row comes from PopulateEvent, so the cast to EventListViewItem holds.
		var item = (EventListViewItem)e.Item;
		item.BaseEvent.Config.Enabled = e.Item.Checked;
		Program.App.Settings.IsModified = true;
	}
	#endregion
	
	#region Main Context Menu (Systray)
	private void tssListenMode_Click(object sender, EventArgs e)
	{
		// Opens the menu just below tssEnableEvents. With the strip at screen (100, 820), 1115
		// wide and 25 high, and the label 110 wide, the menu opens at (1105, 845).
		Point location = this.PointToScreen(this.statusStrip.Location);
		this.ctxListenMode.Show(new Point(
			location.X + this.statusStrip.Width - this.tssEnableEvents.Size.Width,
			location.Y + this.statusStrip.Size.Height
		));
	}
	private void ctxListenMode_WakeEvents_Click(object sender, EventArgs e)
	{
		// Each listen-mode item flips the static Enabled flag of its listener and marks settings
		// modified; "Other" maps to EventPool.
		WakeListener.Enabled = !WakeListener.Enabled;
		Program.App.Settings.IsModified = true;
	}
	private void ctxListenMode_PingEvents_Click(object sender, EventArgs e)
	{
		PingListener.Enabled = !PingListener.Enabled;
		Program.App.Settings.IsModified = true;
	}
	private void ctxListenMode_OtherEvents_Click(object sender, EventArgs e)
	{
		EventPool.Enabled = !EventPool.Enabled;
		Program.App.Settings.IsModified = true;
	}
	#endregion

	#region Action Context Menu
	private void ctxActions_Opening(object sender, CancelEventArgs e)
	{
		// Run is enabled only when an action is selected and its options include AllowManualRun.
		this.ctxActions_RunAction.Enabled = this.selectedAction != null && this.selectedAction.Options.HasFlag(ActionOptions.AllowManualRun);
	}
	private async void ctxActions_RunAction_Click(object sender, EventArgs e)
	{
		if (this.selectedAction == null)
		{
			return;
		}
		(bool success, string result) = await this.selectedAction.Execute(new BaseActionData(this.selectedAction));
		// The action runs with data built from itself; on failure, the returned reason appears in
		// the status bar.
		if (success)
		{
			Gui.Status($"The {this.selectedAction.Name} action was executed successfully.", StatusSeverity.Information);
		}
		else
		{
			Gui.Status($"The {this.selectedAction.Name} action failed executing because: {result}", StatusSeverity.Information);
		}
	}
	#endregion
	
	#region Systray Events
	private void ctxSystray_ToggleWindow_Click(object sender, EventArgs e)
	{
		Program.App.Forms.ToggleMainForm();
	}
	private void ctxSystray_EnabledEvents_Wake_Click(object sender, EventArgs e)
	{
		// The tray items reuse the listen-mode handlers through PerformClick, so both menus behave
		// the same.
		this.ctxListenMode_WakeEvents.PerformClick();
	}
	private void ctxSystray_EnabledEvents_Ping_Click(object sender, EventArgs e)
	{
		this.ctxListenMode_PingEvents.PerformClick();
	}
	private void ctxSystray_EnabledEvents_Other_Click(object sender, EventArgs e)
	{
		this.ctxListenMode_OtherEvents.PerformClick();
	}
	private void ctxSystray_Exit_Click(object sender, EventArgs e)
	{
		this.Close();
	}
	#endregion

	#region Configuration Control Events
	private void txtEvent_Name_TextChanged(object sender, EventArgs e)
	{
		// The name is copied only for user edits on a selected event.
		if (!this.userFired || this.selectedEvent == null)
		{
			return;
		}
		this.selectedEvent.Config.Name = this.txtEvent_Name.Text;
		Program.App.Settings.IsModified = true;
	}
	private void cboEvent_EventSettings_PlayTriggerSound_SelectedItemChanged(object? sender, SelectedItemChangedEventArgs e)
	{
		// When the selection is set from code, only the play link is refreshed, from the stored
		// path, and nothing is written.
		if (!this.userFired)
		{
			if (this.selectedEvent != null)
			{
				this.lnkEvent_EventSettings_PlayTriggerSound_Play.Enabled = this.selectedEvent.Config.SoundForTriggered.Populated();	
			}
			return;
		}
		if (this.selectedEvent == null)
		{
			return;
		}
		if (e.NewItem == null)
		{
			return;
		}
		// Item data of null clears the sound: SoundForTriggered becomes null and the play link is
		// disabled.
		FileRef? soundPath = e.NewItem?.Data == null ? null : ((Sound)e.NewItem.Data).Path;
		this.selectedEvent.Config.SoundForTriggered = soundPath.HasValue ? (string)soundPath.Value : null;
		this.lnkEvent_EventSettings_PlayTriggerSound_Play.Enabled = this.selectedEvent.Config.SoundForTriggered.Populated();
		Program.App.Settings.IsModified = true;
	}
	private async void lnkEvent_EventSettings_PlayTriggerSound_Play_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Ensure we have the selected profile.
		if (this.selectedEvent == null)
		{
			return;
		}
		string path = this.selectedEvent.Config.SoundForTriggered;
		// An empty or missing path plays nothing.
		if (!path.Populated())
		{
			return;
		}
		// Play the sound.
		await Sounds.Play(path);
	}
	#endregion
	
	#region Action Events
	private void tbrActions_Add_Action(object sender, EventArgs e)
	{
		if (this.SelectedEvent == null)
		{
			return;
		}
		// The per-event limit: with Edition.TotalActions of 2 and two actions, a third is refused.
		if (this.SelectedEvent.Config.Actions.Count >= Edition.TotalActions)
		{
			Edition.TotalActionsLimitReached();
			return;
		}
		// Get the action details.
		var uAction = (BaseAction)((ToolStripMenuItem)sender).Tag;
		// The Tag holds the ActionPool template; a new instance of its type becomes the event's
		// action.
		if (Activator.CreateInstance(uAction.GetType()) is not BaseAction action)
		{
			Alerts.Error($"There was an error creating an instance of the {uAction.Name} Action.");
			return;
		}
		// Parent and Config are set before the action joins the list; ActionsListChanged notifies
		// the event afterwards.
		action.Parent = this.selectedEvent;
		action.Config = new BaseActionConfig(action);
		this.SelectedEvent.Config.Actions.Add(action);
		Program.App.Settings.IsModified = true;
		// Populate its settings and view it.
		var item = this.PopulateAction(action);
		item.Select();
		this.txtEvent_Name.Focus();
		this.txtEvent_Name.SelectAll();
		this.SelectedEvent.ActionsListChanged(System.Collections.Specialized.NotifyCollectionChangedAction.Add, new List<BaseAction> { action });
	}
	private void tbrActions_Remove_Click(object sender, EventArgs e)
	{
		if (this.SelectedEvent == null)
		{
			return;
		}
		if (this.SelectedAction == null)
		{
			return;
		}
		// Confirm the action deletion.
		if (Program.App.Settings.Advanced.ConfirmActionDeletion)
		{
			if (!Alerts.Question("Confirm Action Deletion", "Are you sure you want to delete the selected Actions?"))
			{
				return;
			}
		}
		// Iterate and delete any selected actions.
		var actions = new List<BaseAction>();
		using (this.lvwActions.EditingLock(false))
		{
			// The loop walks the rows from last to first and gathers every selected action. Each
			// one is unsubscribed from OnSettingsChanged, to balance PopulateAction, and removed
			// from the event's list.
			for (int i = this.lvwActions.Items.Count - 1; i > -1; i--)
			{
				if (this.lvwActions.Items[i] is not ActionListViewItem item)
				{
					continue;
				}
				if (!item.Selected)
				{
					continue;
				}
				// Remove event handler on the settings changed event handler; if user clicks "cancel" this will not be updated
				if (item.Action.Settings != null)
				{
					item.Action.Settings.OnSettingsChanged -= this.Action_OnSettingsChanged;	
				}
				actions.Add(item.Action);
				this.SelectedEvent.Config.Actions.Remove(item.Action);
			}
			// One Remove notification carries all removed actions, and the rows are deleted after
			// the model is updated.
			this.SelectedEvent.ActionsListChanged(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, actions);
			this.lvwActions.RemoveSelectedItemsSelectNext();
			Program.App.Settings.IsModified = true;	
		}
	}
	private void lvwActions_SelectedIndexChanged(object? sender, EventArgs e)
	{
		// With no selected row, the action editor is cleared and the banner shown.
		this.SelectedAction = this.lvwActions.SelectedItems.Count > 0 ? ((ActionListViewItem)this.lvwActions.SelectedItems[0]).Action : null;
	}
	private void lvwActions_ItemChecked(object sender, ItemCheckedEventArgs e)
	{
		// Ensure item is populated.
		if (!this.userFired || e.Item == null)
		{
			return;
		}
		var item = (ActionListViewItem)e.Item;
		item.Action.Config.Enabled = e.Item.Checked;
		Program.App.Settings.IsModified = true;
	}
	private void lvwActions_ItemDeleted(object? sender, EventArgs e)
	{
		// Deleting an item in lvwActions goes through the toolbar Remove path, with the same
		// confirmation and cleanup.
		this.tbrActions_Remove.PerformClick();
	}
	#endregion
	
	#region History Events
	private void lvwEvent_History_List_DoubleClick(object sender, EventArgs e)
	{
		if (this.lvwEvent_History_List.SelectedItems.Count == 0)
		{
			return;
		}
		// The Tag is the HistoryItem set in PopulateEventHistoryItem.
		var item = (HistoryItem)this.lvwEvent_History_List.SelectedItems[0].Tag;
		Alerts.Information($"[{item.Time}] {item.Severity}\r\n\r\n    {item.Text}");
	}
	private void cmdEvent_History_Clear_Click(object sender, EventArgs e)
	{
		if (this.SelectedEvent == null)
		{
			return;
		}
		// The model history and the displayed rows are cleared together.
		this.SelectedEvent.History.Clear();
		this.lvwEvent_History_List.Items.Clear();
		Program.App.Settings.IsModified = true;
	}
	#endregion

	#region Timer Events
	private void tmrShowWelcomeScreen_Tick(object sender, EventArgs e)
	{
		// One-shot timer: stopped on its first tick.
		this.tmrShowWelcomeScreen.Stop();
		Common.Forms.ShowWelcomeScreen();
	}
	private async void tmrUpdateCheck_Tick(object sender, EventArgs e)
	{
		// One-shot timer that checks with FetcherOptions.NonBlocking. An available update is
		// reported only in the status bar, and the check time is always recorded.
		this.tmrUpdateCheck.Stop();
		(bool updateAvailable, string? remoteContent) = await Program.App.Update.CheckForUpdate(FetcherOptions.NonBlocking);
		Program.App.Settings.Session.LastCheckForUpdateDateTime = DateTime.Now;
		// Update? Notify user of an update.
		if (updateAvailable)
		{
			Gui.Status("An update is available for Network Trigger; please use the Check for Update item in the Help menu to update...", StatusSeverity.Information);
		}
		else if (!remoteContent.Populated())
		{
			// No remote content; don't display any messages but we'll still update the "LastCheckedForUpdate" session detail.
			Program.App.Settings.Session.LastCheckForUpdateDateTime = DateTime.Now;
		}
	}
	#endregion

	#region Methods
	private void PopulateEventPool()
	{
		// Each pool event becomes a drop-down item whose Tag is the template; clicking one runs
		// tbrEvents_Add_Event.
		foreach (KeyValuePair<string, BaseEvent> kvp in EventPool.List)
		{
			var tsEvent = new ToolStripMenuItemEx
			{
				Text = kvp.Value.Name,
				ToolTipText = kvp.Value.Description,
				Image = IconographyCache.GetImage((string)kvp.Value.Image, 24, 24, true),
				Tag = kvp.Value
			};
			tsEvent.Click += this.tbrEvents_Add_Event;
			this.tbrEvents_Add.DropDownItems.Add(tsEvent);
		}
	}
	private void PopulateEvents()
	{
		using (this.lvwEvents.EditingLock())
		{
			foreach (BaseEvent baseEvent in Program.App.Settings.Events.List)
			{
				this.PopulateEvent(baseEvent);
			}
		}
	}
	private ListViewItem PopulateEvent(BaseEvent baseEvent)
	{
		// The row is stored on the event. The second column is the action count formatted with N0,
		// for example 1200 shown as "1,200" under en-US.
		baseEvent.ListViewItem = new EventListViewItem(baseEvent);
		baseEvent.ListViewItem.SubItems.Add(baseEvent.Config.Actions.Count.ToString("N0"));
		this.lvwEvents.Items.Add(baseEvent.ListViewItem);
		baseEvent.ListViewItem.Select();
		return baseEvent.ListViewItem;
	}
	internal void PopulateActionPool()
	{
		// The first action in a category creates its submenu. The "Network Trigger" group goes to
		// the top with a separator after it; other groups follow in pool order, and uncategorised
		// actions are added directly. A pool yielding "Windows" then "Network Trigger" gives
		// [Network Trigger, separator, Windows].
		var groups = new Dictionary<string, ToolStripMenuItemEx>(ActionPool.List.Count);
		foreach (KeyValuePair<string, BaseAction> kvp in ActionPool.List)
		{
			var tsAction = new ToolStripMenuItemEx
			{
				Text = kvp.Value.Name,
				ToolTipText = kvp.Value.Description,
				Image = IconographyCache.GetImage((string)kvp.Value.Image, 24, 24, true),
				Tag = kvp.Value
			};
			tsAction.Click += this.tbrActions_Add_Action;
			if (kvp.Value.Category.Populated())
			{
				if (groups.TryGetValue(kvp.Value.Category, out ToolStripMenuItemEx? group))
				{
					group.DropDownItems.Add(tsAction);
				}
				else
				{
					group = new ToolStripMenuItemEx
					{
						Text = kvp.Value.Category
					};
					group.DropDownItems.Add(tsAction);
					groups.Add(kvp.Value.Category, group);
					// Check if it's the network trigger group; if it is, we add it in positon zero.
					if (kvp.Value.Category != "Network Trigger")
					{
						this.tbrActions_Add.DropDownItems.Add(group);	
					}
					else
					{
						// Add it to the start
						this.tbrActions_Add.DropDownItems.Insert(0, group);
						this.tbrActions_Add.DropDownItems.Insert(1, new ToolStripSeparator());
					}
				}
			}
			else
			{
				this.tbrActions_Add.DropDownItems.Add(tsAction);
			}
		}
	}
	private void PopulateActions()
	{
		if (this.SelectedEvent == null)
		{
			return;
		}
		using (this.lvwActions.EditingLock(true))
		{
			// Add each base action to the ListView.
			foreach (BaseAction baseAction in this.SelectedEvent.Config.Actions)
			{
				this.PopulateAction(baseAction);
			}
			// Ensure we deselect action if we have no items (no idea why we need this).
			if (this.lvwActions.Items.Count == 0 && this.selectedAction != null)
			{
				// An event with no actions leaves nothing selected, so the editor is cleared and
				// the banner shown.
				this.SelectedAction = null;
			}
		}
	}
	private ListViewItem PopulateAction(BaseAction action)
	{
		action.ListViewItem = new ActionListViewItem(action);
		// The Settings column shows the summary, or "-" when there are no settings or no summary.
		var secondColumn = action.Settings?.Summary ?? "-";
		action.ListViewItem.SubItems.Add(secondColumn);
		this.lvwActions.Items.Add(action.ListViewItem);
		action.ListViewItem.Select();
		// Attach to any changes to the settings (if any) so we can listen for settings description events and update the item.
		if (action.Settings != null)
		{
			// Summary changes from the settings object update this row through
			// Action_OnSettingsChanged; tbrActions_Remove_Click removes the handler.
			action.Settings.OnSettingsChanged += this.Action_OnSettingsChanged;	
		}
		return action.ListViewItem;
	}
	private void PopulateEventHistoryItems(BaseEvent baseEvent)
	{
		using (this.lvwEvent_History_List.EditingLock(true))
		{
			foreach (HistoryItem item in baseEvent.History)
			{
				this.PopulateEventHistoryItem(item);
			}
		}
	}

	/// <summary>
	/// When owningBaseEvent is null, the item is always added, as PopulateEventHistoryItems does
	/// for the shown event. Callers that pass an owner add nothing unless it is the selected event.
	/// </summary>
	internal void PopulateEventHistoryItem(HistoryItem item, BaseEvent? owningBaseEvent = null)
	{
		// Are we displaying this baseEvent?
		if (owningBaseEvent != null && !ReferenceEquals(owningBaseEvent, this.selectedEvent))
		{
			return;
		}
		// The ImageKey is the severity name, so it picks the matching imlHistory icon.
		var lvItem = new ListViewItem(item.Time.ToString())
		{
			ImageKey = item.Severity.ToString(),
			Tag = item,
		};
		lvItem.SubItems.Add(item.Severity.ToString());
		lvItem.SubItems.Add(item.Text);

		// Calls from another thread are marshalled to the UI thread with BeginInvoke before the
		// row is added.
		if (this.lvwEvent_History_List.InvokeRequired)
		{
			this.BeginInvoke(() =>
			{
				this.lvwEvent_History_List.Items.Add(lvItem);
			});
		}
		else
		{
			this.lvwEvent_History_List.Items.Add(lvItem);
		}
	}
	#endregion

	#region Action Events
	private void Action_OnSettingsChanged(object sender, SettingsChangedEventArgs e)
	{
		if (e.BaseAction == null || e.BaseAction.Settings == null)
		{
			return;
		}
		// Only the selected action's row is updated; column 1 holds the summary, shown as "-" when
		// null.
		if (!ReferenceEquals(e.BaseAction, this.SelectedAction))
		{
			return;
		}
		// It's the current action; update its settings summary in the ListView.
		string? description = e.BaseAction.Settings.Summary;
		if (e.BaseAction.ListViewItem.IsAvailable())
		{
			e.BaseAction.ListViewItem.SubItems[1].Text = description ?? "-";
		}
	}
	#endregion

	#region Misc Methods
	internal void UpdateDeviceMacIds()
	{
	}
	internal void UpdateHistoryTotalLabel()
	{
		// A total of 50 gives "History is limited to 50 items; …"; 0 or less gives the no-items
		// text.
		this.labEvent_History_TotalItems.Text = Program.App.Settings.Advanced.EventHistoryTotal > 0 ? TOTAL_HISTORY_ITEMS.Replace("%total%", Program.App.Settings.Advanced.EventHistoryTotal.ToString()) : $"History is set to retain no items; change within Settings - Advanced.";
	}
	private void SetNoActionSelectedBanner(bool isVisible)
	{
	}
	#endregion
	#region General
	/// <summary>
	///		Configures and performs the startup update check if it's required.
	/// </summary>
	internal void StartupUpdateCheck()
	{
		// The startup check is skipped when disabled or when the frequency is 0 or less; with no
		// recorded check time, it always runs.
		if (!Program.App.Settings.Startup.CheckForUpdate)
		{
			// Disabled from config.
			return;
		}
		if (Program.App.Settings.Advanced.UpdateCheckFrequencyInDays <= 0)
		{
			// Disabled from config.
			return;
		}
		// Determine when the last check was performed
		if (Program.App.Settings.Session.LastCheckForUpdateDateTime == null)
		{
			// No last date of check; first run.
			this.tmrUpdateCheck.Start();
			return;
		}
		// The check runs once the whole days elapsed reach the frequency. With a frequency of 7, a
		// gap of 6 days 23 hours gives 6, so no check; 10 days gives 10, so a check. Math.Abs also
		// counts a stored time in the future.
		TimeSpan? daysSinceLastCheck = DateTime.Now - Program.App.Settings.Session.LastCheckForUpdateDateTime;
		if (daysSinceLastCheck == null || daysSinceLastCheck == null)
		{
			// For whatever reason we don't know the last time the user did check for update, quit.
			return;
		}
		// Is a check for update required?
		if (Math.Abs(daysSinceLastCheck.Value.Days) >= Program.App.Settings.Advanced.UpdateCheckFrequencyInDays)
		{
			// The timer fires after 2500 ms, and the check itself runs in tmrUpdateCheck_Tick.
			this.tmrUpdateCheck.Start();
		}
	}
	#endregion
}
