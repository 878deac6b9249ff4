using System.ComponentModel;
using System.Data;
using System.Net.NetworkInformation;
using Velberex.Windows.Forms;
using Velberex.Windows.Forms.Controls.Metro;
using NT.Common;
using NT.Core.Actions;
using NT.Core.Events;
using NT.Core.Network;
using NT.Forms.Editors;
using NT.Forms.ListViewItems;
using NT.Settings;

namespace NT.Forms;

partial class Main
{
	/// <summary>
	///  Required designer variable.
	/// </summary>
	private IContainer components = null;
	private MenuStrip menuStrip;
	private ToolStripMenuItemEx mnuFile;
	private ToolStripMenuItemEx mnuFile_Exit;
	private ToolStripMenuItemEx mnuHelp;
	private ToolStripMenuItemEx mnuHelp_About;
	private ToolStripMenuItemEx mnuTools;
	private ListViewEx lvwEvents;
	private ColumnHeader lvwEvents_Name;
	private ImageList imlImages;
	private ToolStrip tbrActions;
	private ToolStripButtonEx tbrActions_Remove;
	private Panel panelSelectedEvent;
	private LabelEx labEvent_Name;
	private TextBoxEx txtEvent_Name;
	internal ToolStripMenuItemEx mnuTools_EventMonitor;
	private Panel panelActionSettings;
	private ToolStripDropDownButtonEx tbrActions_Add;
	private Panel panelNoSelectedEvent;
	private LabelEx labNoEvent_Body1;
	private HeaderLabel labNoEvent_Title;
	private ColumnHeader lvwEvents_Actions;
	private ToolTipEx toolTipEx;
	private ContextMenuStrip ctxSystray;
	private ToolStripMenuItemEx ctxSystray_ToggleWindow;
	private ToolStripSeparator ctxSystray_Separator1;
	private ToolStripMenuItemEx ctxSystray_Exit;
	private ContextMenuStrip ctxListenMode;
	internal ToolStripMenuItemEx ctxListenMode_WakeEvents;
	internal ToolStripStatusLabelEx tssEnableEvents;
	internal ToolStripStatusLabelEx tssGeneral;
	private ToolStripMenuItemEx mnuHelp_Debugging;
	private ToolStripMenuItemEx mnuHelp_Debugging_Diagnostics;
	private ToolStripSeparator mnuHelp_Separator2;
	private ToolStripMenuItem mnuHelp_ViewDocumentation;
	private ContextMenuStrip ctxActions;
	private ToolStripMenuItem ctxActions_RunAction;
	private ToolStrip tbrEvents;
	private ToolStripDropDownButtonEx tbrEvents_Add;
	private ToolStripButtonEx tbrEvents_Remove;
	private ListViewEx lvwActions;
	private ColumnHeader lvwActions_Name;
	private ColumnHeader lvwActions_Settings;
	private GradientPanel graActionSettings_NoAction;
	private HeaderLabel labActionSettings_NoAction_Header;
	private Label labActionSettings_NoAction_Body;
	private VerticalTabControl tabEvent;
	private VerticalTabPage tabEvent_EventSettings;
	private VerticalTabPage tabEvent_Actions;
	private Panel panelEventSettings;
	private Separator sepGeneralSettings;
	private VerticalTabPage tabEvent_History;
	private ListViewEx lvwEvent_History_List;
	private ColumnHeader lvwEvent_History_List_Time;
	private ColumnHeader lvwEvent_History_List_Severity;
	private ColumnHeader lvwEvent_History_List_Text;
	private LinkLabelEx lnkEvent_EventSettings_PlayTriggerSound_Play;
	private LabelEx labEvent_EventSettings_PlayTriggerSound;
	private MetroComboBox cboEvent_EventSettings_PlayTriggerSound;
	internal ToolStripMenuItemEx mnuTools_Settings;
	internal ToolStripMenuItemEx mnuTools_Devices;
	private ButtonEx cmdEvent_History_Clear;
	internal ToolStripMenuItem ctxSystray_EnabledEvents;
	private ToolStripSeparator toolStripSeparator1;
	internal ToolStripMenuItemEx ctxListenMode_PingEvents;
	internal ToolStripMenuItemEx ctxListenMode_OtherEvents;
	private ImageList imlHistory;
	private ToolStripSeparator ctxSystray_EnabledEvents_Separator1;
	internal ToolStripMenuItemEx ctxSystray_EnabledEvents_Wake;
	internal ToolStripMenuItemEx ctxSystray_EnabledEvents_Ping;
	internal ToolStripMenuItemEx ctxSystray_EnabledEvents_Other;
	private Label labEvent_History_TotalItems;
	private Separator sepEventSettings;
	internal ToolStripSeparator mnuTools_Separator1;
	internal Separator sepEdition;
	private ToolStripMenuItemEx mnuHelp_CheckForUpdate;
	private Button cmdCrashTest;
	private System.Windows.Forms.Timer tmrShowWelcomeScreen;
	private ContextMenuStrip ctxSplit;
	private ToolStripMenuItem testItemToolStripMenuItem;
	private ToolStripMenuItem anoterTestItemToolStripMenuItem;
	private ToolStripSeparator toolStripSeparator2;
	private ToolStripMenuItem lastItemToolStripMenuItem;
	private ToolStripSeparator toolStripSeparator3;
	private ToolStripMenuItemEx mnuTools_Log;
	internal StatusStrip statusStrip;
	private System.Windows.Forms.Timer tmrUpdateCheck;
	internal ToolStripMenuItemEx mnuHelp_Editions;
	internal ToolStripSeparator mnuHelp_Separator1;
	private ToolStripMenuItemEx mnuFile_MinimiseToSystray;
	private ToolStripSeparator mnuFile_Separator1;
	private ToolStripMenuItemEx mnuHelp_OnTheWeb;
	private ToolStripMenuItemEx mnuHelp_OnTheWeb_IssueTracker;
	private ToolStripSeparator toolStripSeparator4;
	private ToolStripMenuItemEx mnuHelp_OnTheWeb_Website;

	/// <summary>
	///  Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	/// <summary>
	///  Required method for Designer support - do not modify
	///  the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
		this.menuStrip = new System.Windows.Forms.MenuStrip();
		this.mnuFile = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.mnuFile_MinimiseToSystray = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.mnuFile_Separator1 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuFile_Exit = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.mnuTools = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.mnuTools_EventMonitor = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.mnuTools_Separator1 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuTools_Devices = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.mnuTools_Settings = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuTools_Log = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.mnuHelp = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.mnuHelp_Editions = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.mnuHelp_Separator1 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuHelp_Debugging = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.mnuHelp_Debugging_Diagnostics = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.mnuHelp_Separator2 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuHelp_OnTheWeb = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.mnuHelp_OnTheWeb_Website = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.mnuHelp_OnTheWeb_IssueTracker = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuHelp_CheckForUpdate = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.mnuHelp_About = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.mnuHelp_ViewDocumentation = new System.Windows.Forms.ToolStripMenuItem();
		this.statusStrip = new System.Windows.Forms.StatusStrip();
		this.tssGeneral = new Velberex.Windows.Forms.ToolStripStatusLabelEx();
		this.tssEnableEvents = new Velberex.Windows.Forms.ToolStripStatusLabelEx();
		this.lvwEvents = new Velberex.Windows.Forms.ListViewEx();
		this.lvwEvents_Name = new System.Windows.Forms.ColumnHeader();
		this.lvwEvents_Actions = new System.Windows.Forms.ColumnHeader();
		this.ctxActions = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.ctxActions_RunAction = new System.Windows.Forms.ToolStripMenuItem();
		this.imlImages = new System.Windows.Forms.ImageList(this.components);
		this.tbrActions = new System.Windows.Forms.ToolStrip();
		this.tbrActions_Add = new Velberex.Windows.Forms.ToolStripDropDownButtonEx();
		this.tbrActions_Remove = new Velberex.Windows.Forms.ToolStripButtonEx();
		this.panelSelectedEvent = new System.Windows.Forms.Panel();
		this.tabEvent = new Velberex.Windows.Forms.VerticalTabControl();
		this.tabEvent_Actions = new Velberex.Windows.Forms.VerticalTabPage();
		this.graActionSettings_NoAction = new Velberex.Windows.Forms.GradientPanel();
		this.labActionSettings_NoAction_Body = new System.Windows.Forms.Label();
		this.labActionSettings_NoAction_Header = new Velberex.Windows.Forms.HeaderLabel();
		this.lvwActions = new Velberex.Windows.Forms.ListViewEx();
		this.lvwActions_Name = new System.Windows.Forms.ColumnHeader();
		this.lvwActions_Settings = new System.Windows.Forms.ColumnHeader();
		this.panelActionSettings = new System.Windows.Forms.Panel();
		this.tabEvent_EventSettings = new Velberex.Windows.Forms.VerticalTabPage();
		this.labEvent_Name = new Velberex.Windows.Forms.LabelEx();
		this.txtEvent_Name = new Velberex.Windows.Forms.TextBoxEx();
		this.sepEventSettings = new Velberex.Windows.Forms.Separator();
		this.lnkEvent_EventSettings_PlayTriggerSound_Play = new Velberex.Windows.Forms.LinkLabelEx();
		this.labEvent_EventSettings_PlayTriggerSound = new Velberex.Windows.Forms.LabelEx();
		this.cboEvent_EventSettings_PlayTriggerSound = new Velberex.Windows.Forms.Controls.Metro.MetroComboBox();
		this.sepGeneralSettings = new Velberex.Windows.Forms.Separator();
		this.panelEventSettings = new System.Windows.Forms.Panel();
		this.tabEvent_History = new Velberex.Windows.Forms.VerticalTabPage();
		this.labEvent_History_TotalItems = new System.Windows.Forms.Label();
		this.cmdEvent_History_Clear = new Velberex.Windows.Forms.ButtonEx();
		this.lvwEvent_History_List = new Velberex.Windows.Forms.ListViewEx();
		this.lvwEvent_History_List_Time = new System.Windows.Forms.ColumnHeader();
		this.lvwEvent_History_List_Severity = new System.Windows.Forms.ColumnHeader();
		this.lvwEvent_History_List_Text = new System.Windows.Forms.ColumnHeader();
		this.imlHistory = new System.Windows.Forms.ImageList(this.components);
		this.panelNoSelectedEvent = new System.Windows.Forms.Panel();
		this.sepEdition = new Velberex.Windows.Forms.Separator();
		this.labNoEvent_Body1 = new Velberex.Windows.Forms.LabelEx();
		this.labNoEvent_Title = new Velberex.Windows.Forms.HeaderLabel();
		this.toolTipEx = new Velberex.Windows.Forms.ToolTipEx(this.components);
		this.ctxSystray = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.ctxSystray_EnabledEvents = new System.Windows.Forms.ToolStripMenuItem();
		this.ctxSystray_EnabledEvents_Wake = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.ctxSystray_EnabledEvents_Ping = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.ctxSystray_EnabledEvents_Separator1 = new System.Windows.Forms.ToolStripSeparator();
		this.ctxSystray_EnabledEvents_Other = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.ctxSystray_Separator1 = new System.Windows.Forms.ToolStripSeparator();
		this.ctxSystray_ToggleWindow = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.ctxSystray_Exit = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.ctxListenMode = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.ctxListenMode_WakeEvents = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.ctxListenMode_PingEvents = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.ctxListenMode_OtherEvents = new Velberex.Windows.Forms.ToolStripMenuItemEx();
		this.tbrEvents = new System.Windows.Forms.ToolStrip();
		this.tbrEvents_Add = new Velberex.Windows.Forms.ToolStripDropDownButtonEx();
		this.tbrEvents_Remove = new Velberex.Windows.Forms.ToolStripButtonEx();
		this.cmdCrashTest = new System.Windows.Forms.Button();
		this.tmrShowWelcomeScreen = new System.Windows.Forms.Timer(this.components);
		this.ctxSplit = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.testItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.anoterTestItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.lastItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.tmrUpdateCheck = new System.Windows.Forms.Timer(this.components);
		this.menuStrip.SuspendLayout();
		this.statusStrip.SuspendLayout();
		this.ctxActions.SuspendLayout();
		this.tbrActions.SuspendLayout();
		this.panelSelectedEvent.SuspendLayout();
		this.tabEvent.SuspendLayout();
		this.tabEvent_Actions.SuspendLayout();
		this.graActionSettings_NoAction.SuspendLayout();
		this.tabEvent_EventSettings.SuspendLayout();
		this.tabEvent_History.SuspendLayout();
		this.panelNoSelectedEvent.SuspendLayout();
		this.ctxSystray.SuspendLayout();
		this.ctxListenMode.SuspendLayout();
		this.tbrEvents.SuspendLayout();
		this.ctxSplit.SuspendLayout();
		this.SuspendLayout();
		// 
		// menuStrip
		// 
		this.menuStrip.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuTools,
            this.mnuHelp,
            this.mnuHelp_ViewDocumentation});
		this.menuStrip.Location = new System.Drawing.Point(0, 0);
		this.menuStrip.Name = "menuStrip";
		this.menuStrip.Size = new System.Drawing.Size(1115, 25);
		this.menuStrip.TabIndex = 1;
		// 
		// mnuFile
		// 
		this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile_MinimiseToSystray,
            this.mnuFile_Separator1,
            this.mnuFile_Exit});
		this.mnuFile.Image = null;
		this.mnuFile.Name = "mnuFile";
		this.mnuFile.Size = new System.Drawing.Size(39, 21);
		this.mnuFile.Text = "&File";
		this.mnuFile.DropDownOpening += new System.EventHandler(this.mnuFile_DropDownOpening);
		// 
		// mnuFile_MinimiseToSystray
		// 
		this.mnuFile_MinimiseToSystray.ImageRefString = "16;Minimize:F1";
		this.mnuFile_MinimiseToSystray.Name = "mnuFile_MinimiseToSystray";
		this.mnuFile_MinimiseToSystray.Size = new System.Drawing.Size(189, 22);
		this.mnuFile_MinimiseToSystray.Text = "&Minimise to Systray";
		this.mnuFile_MinimiseToSystray.ToolTipText = "Minimise the application to the system tray; double-click the icon to restore it";
		this.mnuFile_MinimiseToSystray.Click += new System.EventHandler(this.mnuFile_MinimiseToSystray_Click);
		// 
		// mnuFile_Separator1
		// 
		this.mnuFile_Separator1.Name = "mnuFile_Separator1";
		this.mnuFile_Separator1.Size = new System.Drawing.Size(186, 6);
		// 
		// mnuFile_Exit
		// 
		this.mnuFile_Exit.ImageRefString = "16;DoorExit";
		this.mnuFile_Exit.Name = "mnuFile_Exit";
		this.mnuFile_Exit.Size = new System.Drawing.Size(189, 22);
		this.mnuFile_Exit.Text = "E&xit";
		this.mnuFile_Exit.ToolTipText = "Completely exit Network Trigger";
		this.mnuFile_Exit.Click += new System.EventHandler(this.mnuFile_Exit_Click);
		// 
		// mnuTools
		// 
		this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTools_EventMonitor,
            this.mnuTools_Separator1,
            this.mnuTools_Devices,
            this.mnuTools_Settings,
            this.toolStripSeparator3,
            this.mnuTools_Log});
		this.mnuTools.Image = null;
		this.mnuTools.Name = "mnuTools";
		this.mnuTools.Size = new System.Drawing.Size(51, 21);
		this.mnuTools.Text = "&Tools";
		// 
		// mnuTools_EventMonitor
		// 
		this.mnuTools_EventMonitor.ImageRefString = "16;Eye";
		this.mnuTools_EventMonitor.Name = "mnuTools_EventMonitor";
		this.mnuTools_EventMonitor.ShortcutKeys = System.Windows.Forms.Keys.F2;
		this.mnuTools_EventMonitor.Size = new System.Drawing.Size(179, 22);
		this.mnuTools_EventMonitor.Text = "&Event Monitor";
		this.mnuTools_EventMonitor.ToolTipText = "Display network events that Network Trigger is detecting...";
		this.mnuTools_EventMonitor.Click += new System.EventHandler(this.mnuTools_EventMonitor_Click);
		// 
		// mnuTools_Separator1
		// 
		this.mnuTools_Separator1.Name = "mnuTools_Separator1";
		this.mnuTools_Separator1.Size = new System.Drawing.Size(176, 6);
		// 
		// mnuTools_Devices
		// 
		this.mnuTools_Devices.ImageRefString = "16;Smartphone";
		this.mnuTools_Devices.Name = "mnuTools_Devices";
		this.mnuTools_Devices.ShortcutKeys = System.Windows.Forms.Keys.F4;
		this.mnuTools_Devices.Size = new System.Drawing.Size(179, 22);
		this.mnuTools_Devices.Text = "&Devices...";
		this.mnuTools_Devices.ToolTipText = "An address book of devices so you don\'t need to memorise MAC IDs or IP addresses.." +
    ".";
		this.mnuTools_Devices.Click += new System.EventHandler(this.mnuTools_Devices_Click);
		// 
		// mnuTools_Settings
		// 
		this.mnuTools_Settings.ImageRefString = "16;WindowGear";
		this.mnuTools_Settings.Name = "mnuTools_Settings";
		this.mnuTools_Settings.ShortcutKeys = System.Windows.Forms.Keys.F6;
		this.mnuTools_Settings.Size = new System.Drawing.Size(179, 22);
		this.mnuTools_Settings.Text = "&Settings...";
		this.mnuTools_Settings.ToolTipText = "Tailor Network Trigger to your needs...";
		this.mnuTools_Settings.Click += new System.EventHandler(this.mnuTools_Settings_Click);
		// 
		// toolStripSeparator3
		// 
		this.toolStripSeparator3.Name = "toolStripSeparator3";
		this.toolStripSeparator3.Size = new System.Drawing.Size(176, 6);
		this.toolStripSeparator3.Visible = false;
		// 
		// mnuTools_Log
		// 
		this.mnuTools_Log.ImageRefString = "16;History";
		this.mnuTools_Log.Name = "mnuTools_Log";
		this.mnuTools_Log.ShortcutKeys = System.Windows.Forms.Keys.F11;
		this.mnuTools_Log.Size = new System.Drawing.Size(179, 22);
		this.mnuTools_Log.Text = "&Log...";
		this.mnuTools_Log.ToolTipText = "Display the application log...";
		this.mnuTools_Log.Visible = false;
		this.mnuTools_Log.Click += new System.EventHandler(this.mnuTools_Log_Click);
		// 
		// mnuHelp
		// 
		this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelp_Editions,
            this.mnuHelp_Separator1,
            this.mnuHelp_Debugging,
            this.mnuHelp_Separator2,
            this.mnuHelp_OnTheWeb,
            this.toolStripSeparator4,
            this.mnuHelp_CheckForUpdate,
            this.mnuHelp_About});
		this.mnuHelp.Image = null;
		this.mnuHelp.Name = "mnuHelp";
		this.mnuHelp.Size = new System.Drawing.Size(47, 21);
		this.mnuHelp.Text = "&Help";
		// 
		// mnuHelp_Editions
		// 
		this.mnuHelp_Editions.ImageRefString = "16;ChartColumn";
		this.mnuHelp_Editions.Name = "mnuHelp_Editions";
		this.mnuHelp_Editions.Size = new System.Drawing.Size(187, 22);
		this.mnuHelp_Editions.Text = "&Editions...";
		this.mnuHelp_Editions.ToolTipText = "See the available editions of Network Trigger...";
		this.mnuHelp_Editions.Click += new System.EventHandler(this.mnuHelp_Editions_Click);
		// 
		// mnuHelp_Separator1
		// 
		this.mnuHelp_Separator1.Name = "mnuHelp_Separator1";
		this.mnuHelp_Separator1.Size = new System.Drawing.Size(184, 6);
		// 
		// mnuHelp_Debugging
		// 
		this.mnuHelp_Debugging.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelp_Debugging_Diagnostics});
		this.mnuHelp_Debugging.Image = null;
		this.mnuHelp_Debugging.Name = "mnuHelp_Debugging";
		this.mnuHelp_Debugging.Size = new System.Drawing.Size(187, 22);
		this.mnuHelp_Debugging.Text = "&Debugging";
		this.mnuHelp_Debugging.ToolTipText = "Debugging features; not really intended for end-users but may prove interesting...";
		// 
		// mnuHelp_Debugging_Diagnostics
		// 
		this.mnuHelp_Debugging_Diagnostics.ImageRefString = "16;Bug2";
		this.mnuHelp_Debugging_Diagnostics.Name = "mnuHelp_Debugging_Diagnostics";
		this.mnuHelp_Debugging_Diagnostics.Size = new System.Drawing.Size(143, 22);
		this.mnuHelp_Debugging_Diagnostics.Text = "&Diagnostics";
		this.mnuHelp_Debugging_Diagnostics.Click += new System.EventHandler(this.mnuHelp_Debugging_Diagnostics_Click);
		// 
		// mnuHelp_Separator2
		// 
		this.mnuHelp_Separator2.Name = "mnuHelp_Separator2";
		this.mnuHelp_Separator2.Size = new System.Drawing.Size(184, 6);
		// 
		// mnuHelp_OnTheWeb
		// 
		this.mnuHelp_OnTheWeb.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelp_OnTheWeb_Website,
            this.mnuHelp_OnTheWeb_IssueTracker});
		this.mnuHelp_OnTheWeb.ImageRefString = "16;Environment";
		this.mnuHelp_OnTheWeb.Name = "mnuHelp_OnTheWeb";
		this.mnuHelp_OnTheWeb.Size = new System.Drawing.Size(187, 22);
		this.mnuHelp_OnTheWeb.Text = "On the &Web";
		// 
		// mnuHelp_OnTheWeb_Website
		// 
		this.mnuHelp_OnTheWeb_Website.Image = null;
		this.mnuHelp_OnTheWeb_Website.Name = "mnuHelp_OnTheWeb_Website";
		this.mnuHelp_OnTheWeb_Website.Size = new System.Drawing.Size(204, 22);
		this.mnuHelp_OnTheWeb_Website.Text = "&Website...";
		this.mnuHelp_OnTheWeb_Website.ToolTipText = "&Visit the Network Trigger website...";
		this.mnuHelp_OnTheWeb_Website.Click += new System.EventHandler(this.mnuHelp_OnTheWeb_Website_Click);
		// 
		// mnuHelp_OnTheWeb_IssueTracker
		// 
		this.mnuHelp_OnTheWeb_IssueTracker.ImageRefString = "16;Bug";
		this.mnuHelp_OnTheWeb_IssueTracker.Name = "mnuHelp_OnTheWeb_IssueTracker";
		this.mnuHelp_OnTheWeb_IssueTracker.Size = new System.Drawing.Size(204, 22);
		this.mnuHelp_OnTheWeb_IssueTracker.Text = "&GitHub Issue Tracker...";
		this.mnuHelp_OnTheWeb_IssueTracker.ToolTipText = "View issues and suggestions on Network Trigger...";
		this.mnuHelp_OnTheWeb_IssueTracker.Click += new System.EventHandler(this.mnuHelp_OnTheWeb_IssueTracker_Click);
		// 
		// toolStripSeparator4
		// 
		this.toolStripSeparator4.Name = "toolStripSeparator4";
		this.toolStripSeparator4.Size = new System.Drawing.Size(184, 6);
		// 
		// mnuHelp_CheckForUpdate
		// 
		this.mnuHelp_CheckForUpdate.Image = null;
		this.mnuHelp_CheckForUpdate.Name = "mnuHelp_CheckForUpdate";
		this.mnuHelp_CheckForUpdate.Size = new System.Drawing.Size(187, 22);
		this.mnuHelp_CheckForUpdate.Text = "&Check for Update...";
		this.mnuHelp_CheckForUpdate.ToolTipText = "Check for any updates to Network Trigger (check status bar for progress)...";
		this.mnuHelp_CheckForUpdate.Click += new System.EventHandler(this.mnuHelp_CheckForUpdate_Click);
		// 
		// mnuHelp_About
		// 
		this.mnuHelp_About.ImageRefString = "16;Information";
		this.mnuHelp_About.Name = "mnuHelp_About";
		this.mnuHelp_About.Size = new System.Drawing.Size(187, 22);
		this.mnuHelp_About.Text = "&About...";
		this.mnuHelp_About.ToolTipText = "Display the Network Trigger application information...";
		this.mnuHelp_About.Click += new System.EventHandler(this.mnuHelp_About_Click);
		// 
		// mnuHelp_ViewDocumentation
		// 
		this.mnuHelp_ViewDocumentation.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
		this.mnuHelp_ViewDocumentation.Image = global::NT.Properties.Resources.lifebelt;
		this.mnuHelp_ViewDocumentation.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
		this.mnuHelp_ViewDocumentation.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
		this.mnuHelp_ViewDocumentation.Name = "mnuHelp_ViewDocumentation";
		this.mnuHelp_ViewDocumentation.ShortcutKeys = System.Windows.Forms.Keys.F1;
		this.mnuHelp_ViewDocumentation.Size = new System.Drawing.Size(96, 21);
		this.mnuHelp_ViewDocumentation.Text = "&View Docs";
		this.mnuHelp_ViewDocumentation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		this.mnuHelp_ViewDocumentation.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
		this.mnuHelp_ViewDocumentation.ToolTipText = "View the online documentation [Key: F1] ...";
		this.mnuHelp_ViewDocumentation.Click += new System.EventHandler(this.mnuHelp_ViewDocumentation_Click);
		// 
		// statusStrip
		// 
		this.statusStrip.AutoSize = false;
		this.statusStrip.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssGeneral,
            this.tssEnableEvents});
		this.statusStrip.Location = new System.Drawing.Point(0, 720);
		this.statusStrip.Name = "statusStrip";
		this.statusStrip.Size = new System.Drawing.Size(1115, 25);
		this.statusStrip.TabIndex = 2;
		// 
		// tssGeneral
		// 
		this.tssGeneral.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.tssGeneral.ImageRefString = "16;Information";
		this.tssGeneral.Name = "tssGeneral";
		this.tssGeneral.Size = new System.Drawing.Size(990, 20);
		this.tssGeneral.Spring = true;
		this.tssGeneral.Text = "Welcome to Network Trigger...";
		this.tssGeneral.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// tssEnableEvents
		// 
		this.tssEnableEvents.ImageRefString = "16;NetworkNode2";
		this.tssEnableEvents.IsLink = true;
		this.tssEnableEvents.Name = "tssEnableEvents";
		this.tssEnableEvents.Size = new System.Drawing.Size(110, 20);
		this.tssEnableEvents.Text = "Event Listening";
		this.tssEnableEvents.ToolTipText = "The events Network Trigger is actively listening for";
		this.tssEnableEvents.Click += new System.EventHandler(this.tssListenMode_Click);
		// 
		// lvwEvents
		// 
		this.lvwEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
		this.lvwEvents.CheckBoxes = true;
		this.lvwEvents.ColumnAutoFillIndex = 0;
		this.lvwEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvwEvents_Name,
            this.lvwEvents_Actions});
		this.lvwEvents.ContextMenuStrip = this.ctxActions;
		this.lvwEvents.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.lvwEvents.FullRowSelect = true;
		this.lvwEvents.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.lvwEvents.Location = new System.Drawing.Point(8, 66);
		this.lvwEvents.MultiSelect = false;
		this.lvwEvents.Name = "lvwEvents";
		this.lvwEvents.Size = new System.Drawing.Size(280, 645);
		this.lvwEvents.SmallImageList = this.imlImages;
		this.lvwEvents.TabIndex = 0;
		this.lvwEvents.UseCompatibleStateImageBehavior = false;
		this.lvwEvents.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwEvents_ItemChecked);
		this.lvwEvents.SelectedIndexChanged += new System.EventHandler(this.lvwEvents_SelectedIndexChanged);
		// 
		// lvwEvents_Name
		// 
		this.lvwEvents_Name.Text = "Events";
		this.lvwEvents_Name.Width = 180;
		// 
		// lvwEvents_Actions
		// 
		this.lvwEvents_Actions.Text = "Actions";
		this.lvwEvents_Actions.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		this.lvwEvents_Actions.Width = 70;
		// 
		// ctxActions
		// 
		this.ctxActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxActions_RunAction});
		this.ctxActions.Name = "ctxActions";
		this.ctxActions.Size = new System.Drawing.Size(156, 26);
		this.ctxActions.Opening += new System.ComponentModel.CancelEventHandler(this.ctxActions_Opening);
		// 
		// ctxActions_RunAction
		// 
		this.ctxActions_RunAction.Image = global::NT.Properties.Resources.navigate_right2;
		this.ctxActions_RunAction.Name = "ctxActions_RunAction";
		this.ctxActions_RunAction.Size = new System.Drawing.Size(155, 22);
		this.ctxActions_RunAction.Text = "&Run Action(s)...";
		this.ctxActions_RunAction.ToolTipText = "Run all of the enabled Actions for the selected Event...";
		this.ctxActions_RunAction.Click += new System.EventHandler(this.ctxActions_RunAction_Click);
		// 
		// imlImages
		// 
		this.imlImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
		this.imlImages.ImageSize = new System.Drawing.Size(16, 16);
		this.imlImages.TransparentColor = System.Drawing.Color.Transparent;
		// 
		// tbrActions
		// 
		this.tbrActions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.tbrActions.AutoSize = false;
		this.tbrActions.Dock = System.Windows.Forms.DockStyle.None;
		this.tbrActions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.tbrActions.ImageScalingSize = new System.Drawing.Size(24, 24);
		this.tbrActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbrActions_Add,
            this.tbrActions_Remove});
		this.tbrActions.Location = new System.Drawing.Point(5, 6);
		this.tbrActions.Name = "tbrActions";
		this.tbrActions.Size = new System.Drawing.Size(667, 31);
		this.tbrActions.TabIndex = 0;
		this.tbrActions.Text = "toolStrip1";
		// 
		// tbrActions_Add
		// 
		this.tbrActions_Add.AutoToolTip = false;
		this.tbrActions_Add.ImageRefString = "24;Plus";
		this.tbrActions_Add.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.tbrActions_Add.Name = "tbrActions_Add";
		this.tbrActions_Add.Size = new System.Drawing.Size(104, 28);
		this.tbrActions_Add.Text = "Add &Action";
		this.tbrActions_Add.ToolTipText = "Add a new Action to perform when the Event has been triggered";
		// 
		// tbrActions_Remove
		// 
		this.tbrActions_Remove.AutoToolTip = false;
		this.tbrActions_Remove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.tbrActions_Remove.Enabled = false;
		this.tbrActions_Remove.ImageRefString = "24;Minus";
		this.tbrActions_Remove.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.tbrActions_Remove.Name = "tbrActions_Remove";
		this.tbrActions_Remove.Size = new System.Drawing.Size(28, 28);
		this.tbrActions_Remove.Text = "Remove Action";
		this.tbrActions_Remove.ToolTipText = "Remove the selected Action from the list";
		this.tbrActions_Remove.Click += new System.EventHandler(this.tbrActions_Remove_Click);
		// 
		// panelSelectedEvent
		// 
		this.panelSelectedEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.panelSelectedEvent.Controls.Add(this.tabEvent);
		this.panelSelectedEvent.Enabled = false;
		this.panelSelectedEvent.Location = new System.Drawing.Point(294, 34);
		this.panelSelectedEvent.Name = "panelSelectedEvent";
		this.panelSelectedEvent.Size = new System.Drawing.Size(814, 677);
		this.panelSelectedEvent.TabIndex = 5;
		// 
		// tabEvent
		// 
		this.tabEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.tabEvent.Controls.Add(this.tabEvent_Actions);
		this.tabEvent.Controls.Add(this.tabEvent_EventSettings);
		this.tabEvent.Controls.Add(this.tabEvent_History);
		this.tabEvent.Enabled = true;
		this.tabEvent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.tabEvent.Location = new System.Drawing.Point(3, 24);
		this.tabEvent.MinimumTabWidth = 115;
		this.tabEvent.Name = "tabEvent";
		this.tabEvent.Size = new System.Drawing.Size(808, 650);
		this.tabEvent.TabIndex = 0;
		this.tabEvent.TabPageIndex = 1;
		this.tabEvent.TabPages.AddRange(new VerticalTabPage[] {
												   this.tabEvent_EventSettings,
  this.tabEvent_Actions,
  this.tabEvent_History});
		// 
		// tabEvent_Actions
		// 
		this.tabEvent_Actions.Controls.Add(this.graActionSettings_NoAction);
		this.tabEvent_Actions.Controls.Add(this.lvwActions);
		this.tabEvent_Actions.Controls.Add(this.tbrActions);
		this.tabEvent_Actions.Controls.Add(this.panelActionSettings);
		this.tabEvent_Actions.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.tabEvent_Actions.ImageRefString = null;
		this.tabEvent_Actions.Location = new System.Drawing.Point(123, 9);
		this.tabEvent_Actions.Name = "tabEvent_Actions";
		this.tabEvent_Actions.Size = new System.Drawing.Size(676, 632);
		this.tabEvent_Actions.TabIndex = 0;
		this.tabEvent_Actions.Text = "Actions";
		this.tabEvent_Actions.WatermarkImageRefString = null;
		// 
		// graActionSettings_NoAction
		// 
		this.graActionSettings_NoAction.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.graActionSettings_NoAction.Angle = 90F;
		this.graActionSettings_NoAction.BackgroundImagePadding = new System.Drawing.Point(6, 6);
		this.graActionSettings_NoAction.BackgroundImageStyle = Velberex.Windows.Forms.ImageStyle.Stretch;
		this.graActionSettings_NoAction.Controls.Add(this.labActionSettings_NoAction_Body);
		this.graActionSettings_NoAction.Controls.Add(this.labActionSettings_NoAction_Header);
		this.graActionSettings_NoAction.EndColor = System.Drawing.SystemColors.Control;
		this.graActionSettings_NoAction.Location = new System.Drawing.Point(92, 395);
		this.graActionSettings_NoAction.Name = "graActionSettings_NoAction";
		this.graActionSettings_NoAction.ShowGradient = true;
		this.graActionSettings_NoAction.Size = new System.Drawing.Size(493, 118);
		this.graActionSettings_NoAction.StartColor = System.Drawing.Color.White;
		this.graActionSettings_NoAction.TabIndex = 0;
		this.graActionSettings_NoAction.Text = "gradientPanel1";
		// 
		// labActionSettings_NoAction_Body
		// 
		this.labActionSettings_NoAction_Body.BackColor = System.Drawing.Color.Transparent;
		this.labActionSettings_NoAction_Body.Location = new System.Drawing.Point(24, 37);
		this.labActionSettings_NoAction_Body.Name = "labActionSettings_NoAction_Body";
		this.labActionSettings_NoAction_Body.Size = new System.Drawing.Size(463, 65);
		this.labActionSettings_NoAction_Body.TabIndex = 1;
		this.labActionSettings_NoAction_Body.Text = resources.GetString("labActionSettings_NoAction_Body.Text");
		// 
		// labActionSettings_NoAction_Header
		// 
		this.labActionSettings_NoAction_Header.AutoSize = true;
		this.labActionSettings_NoAction_Header.BackColor = System.Drawing.Color.Transparent;
		this.labActionSettings_NoAction_Header.Font = new System.Drawing.Font("Segoe UI", 44F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.labActionSettings_NoAction_Header.ForeColor = System.Drawing.SystemColors.HotTrack;
		this.labActionSettings_NoAction_Header.HeaderSize = HeaderSize.Large;
		this.labActionSettings_NoAction_Header.Image = null;
		this.labActionSettings_NoAction_Header.Location = new System.Drawing.Point(13, 10);
		this.labActionSettings_NoAction_Header.Name = "labActionSettings_NoAction_Header";
		this.labActionSettings_NoAction_Header.Size = new System.Drawing.Size(522, 78);
		this.labActionSettings_NoAction_Header.TabIndex = 0;
		this.labActionSettings_NoAction_Header.Text = "no action specified";
		// 
		// lvwActions
		// 
		this.lvwActions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.lvwActions.AutoSortDefaultColumnIndex = 1;
		this.lvwActions.CheckBoxes = true;
		this.lvwActions.ColumnAutoFillIndex = 1;
		this.lvwActions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvwActions_Name,
            this.lvwActions_Settings});
		this.lvwActions.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.lvwActions.FullRowSelect = true;
		this.lvwActions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.lvwActions.Location = new System.Drawing.Point(5, 39);
		this.lvwActions.Name = "lvwActions";
		this.lvwActions.Size = new System.Drawing.Size(667, 230);
		this.lvwActions.TabIndex = 1;
		this.lvwActions.UseCompatibleStateImageBehavior = false;
		this.lvwActions.ItemDeleted += new System.EventHandler(this.lvwActions_ItemDeleted);
		this.lvwActions.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwActions_ItemChecked);
		this.lvwActions.SelectedIndexChanged += new System.EventHandler(this.lvwActions_SelectedIndexChanged);
		// 
		// lvwActions_Name
		// 
		this.lvwActions_Name.Text = "Action Name";
		this.lvwActions_Name.Width = 200;
		// 
		// lvwActions_Settings
		// 
		this.lvwActions_Settings.Text = "Settings";
		this.lvwActions_Settings.Width = 300;
		// 
		// panelActionSettings
		// 
		this.panelActionSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.panelActionSettings.Location = new System.Drawing.Point(4, 273);
		this.panelActionSettings.Name = "panelActionSettings";
		this.panelActionSettings.Size = new System.Drawing.Size(668, 356);
		this.panelActionSettings.TabIndex = 2;
		// 
		// tabEvent_EventSettings
		// 
		this.tabEvent_EventSettings.Controls.Add(this.labEvent_Name);
		this.tabEvent_EventSettings.Controls.Add(this.txtEvent_Name);
		this.tabEvent_EventSettings.Controls.Add(this.sepEventSettings);
		this.tabEvent_EventSettings.Controls.Add(this.lnkEvent_EventSettings_PlayTriggerSound_Play);
		this.tabEvent_EventSettings.Controls.Add(this.labEvent_EventSettings_PlayTriggerSound);
		this.tabEvent_EventSettings.Controls.Add(this.cboEvent_EventSettings_PlayTriggerSound);
		this.tabEvent_EventSettings.Controls.Add(this.sepGeneralSettings);
		this.tabEvent_EventSettings.Controls.Add(this.panelEventSettings);
		this.tabEvent_EventSettings.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.tabEvent_EventSettings.ImageRefString = null;
		this.tabEvent_EventSettings.Location = new System.Drawing.Point(123, 9);
		this.tabEvent_EventSettings.Name = "tabEvent_EventSettings";
		this.tabEvent_EventSettings.Size = new System.Drawing.Size(676, 632);
		this.tabEvent_EventSettings.TabIndex = 3;
		this.tabEvent_EventSettings.Text = "General";
		this.tabEvent_EventSettings.WatermarkImageRefString = null;
		// 
		// labEvent_Name
		// 
		this.labEvent_Name.Image = null;
		this.labEvent_Name.Location = new System.Drawing.Point(119, 82);
		this.labEvent_Name.Name = "labEvent_Name";
		this.labEvent_Name.Size = new System.Drawing.Size(91, 20);
		this.labEvent_Name.TabIndex = 0;
		this.labEvent_Name.Text = "Event &Name";
		this.labEvent_Name.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.toolTipEx.SetToolTip(this.labEvent_Name, "The name for the Event; this is purely for your reference and has no impact on fun" +
        "ctionality.");
		this.toolTipEx.SetTTEXTitle(this.labEvent_Name, "Event &Name");
		// 
		// txtEvent_Name
		// 
		this.txtEvent_Name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.txtEvent_Name.Location = new System.Drawing.Point(216, 79);
		this.txtEvent_Name.Name = "txtEvent_Name";
		this.txtEvent_Name.PlaceholderText = "enter an optional name for this event...";
		this.txtEvent_Name.Size = new System.Drawing.Size(366, 23);
		this.txtEvent_Name.TabIndex = 1;
		this.toolTipEx.SetToolTip(this.txtEvent_Name, "The name for the Event; this is purely for your reference and has no impact on fun" +
        "ctionality.");
		this.toolTipEx.SetTTEXTitle(this.txtEvent_Name, "Event &Name");
		this.txtEvent_Name.TextChanged += new System.EventHandler(this.txtEvent_Name_TextChanged);
		// 
		// sepEventSettings
		// 
		this.sepEventSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.sepEventSettings.BackColor = System.Drawing.Color.Transparent;
		this.sepEventSettings.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
		this.sepEventSettings.Image = ((System.Drawing.Image)(resources.GetObject("sepEventSettings.Image")));
		this.sepEventSettings.ImageRefString = "32;Wifi";
		this.sepEventSettings.Location = new System.Drawing.Point(5, 175);
		this.sepEventSettings.Name = "sepEventSettings";
		this.sepEventSettings.Size = new System.Drawing.Size(665, 71);
		this.sepEventSettings.TabIndex = 12;
		this.sepEventSettings.Text = "Wake Settings";
		this.sepEventSettings.TextDescription = "Specify the settings for the event.";
		this.sepEventSettings.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
		// 
		// lnkEvent_EventSettings_PlayTriggerSound_Play
		// 
		this.lnkEvent_EventSettings_PlayTriggerSound_Play.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.lnkEvent_EventSettings_PlayTriggerSound_Play.AutoSize = true;
		this.lnkEvent_EventSettings_PlayTriggerSound_Play.Enabled = false;
		this.lnkEvent_EventSettings_PlayTriggerSound_Play.Image = null;
		this.lnkEvent_EventSettings_PlayTriggerSound_Play.Location = new System.Drawing.Point(586, 114);
		this.lnkEvent_EventSettings_PlayTriggerSound_Play.Name = "lnkEvent_EventSettings_PlayTriggerSound_Play";
		this.lnkEvent_EventSettings_PlayTriggerSound_Play.Size = new System.Drawing.Size(65, 15);
		this.lnkEvent_EventSettings_PlayTriggerSound_Play.TabIndex = 4;
		this.lnkEvent_EventSettings_PlayTriggerSound_Play.TabStop = true;
		this.lnkEvent_EventSettings_PlayTriggerSound_Play.Text = "pla&y sound";
		this.toolTipEx.SetToolTip(this.lnkEvent_EventSettings_PlayTriggerSound_Play, "Play the currently selected sound to hear what it sounds like.");
		this.toolTipEx.SetTTEXTitle(this.lnkEvent_EventSettings_PlayTriggerSound_Play, "Pla&y Sound");
		this.lnkEvent_EventSettings_PlayTriggerSound_Play.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEvent_EventSettings_PlayTriggerSound_Play_LinkClicked);
		// 
		// labEvent_EventSettings_PlayTriggerSound
		// 
		this.labEvent_EventSettings_PlayTriggerSound.AutoSize = true;
		this.labEvent_EventSettings_PlayTriggerSound.Image = null;
		this.labEvent_EventSettings_PlayTriggerSound.Location = new System.Drawing.Point(58, 114);
		this.labEvent_EventSettings_PlayTriggerSound.Name = "labEvent_EventSettings_PlayTriggerSound";
		this.labEvent_EventSettings_PlayTriggerSound.Size = new System.Drawing.Size(154, 15);
		this.labEvent_EventSettings_PlayTriggerSound.TabIndex = 2;
		this.labEvent_EventSettings_PlayTriggerSound.Text = "&Play Sound Upon Triggering";
		this.toolTipEx.SetToolTip(this.labEvent_EventSettings_PlayTriggerSound, resources.GetString("labEvent_EventSettings_PlayTriggerSound.ToolTip"));
		this.toolTipEx.SetTTEXTitle(this.labEvent_EventSettings_PlayTriggerSound, "&Play Sound Upon Triggering");
		// 
		// cboEvent_EventSettings_PlayTriggerSound
		// 
		this.cboEvent_EventSettings_PlayTriggerSound.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.cboEvent_EventSettings_PlayTriggerSound.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
		this.cboEvent_EventSettings_PlayTriggerSound.CueBanner = "<no sound>";
		this.cboEvent_EventSettings_PlayTriggerSound.CueBannerIfNoItems = "no sounds available";
		this.cboEvent_EventSettings_PlayTriggerSound.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
		this.cboEvent_EventSettings_PlayTriggerSound.DropDownHeight = 200;
		this.cboEvent_EventSettings_PlayTriggerSound.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.cboEvent_EventSettings_PlayTriggerSound.FormattingEnabled = true;
		this.cboEvent_EventSettings_PlayTriggerSound.IntegralHeight = false;
		this.cboEvent_EventSettings_PlayTriggerSound.Location = new System.Drawing.Point(217, 111);
		this.cboEvent_EventSettings_PlayTriggerSound.Name = "cboEvent_EventSettings_PlayTriggerSound";
		this.cboEvent_EventSettings_PlayTriggerSound.Size = new System.Drawing.Size(365, 23);
		this.cboEvent_EventSettings_PlayTriggerSound.TabIndex = 3;
		this.toolTipEx.SetToolTip(this.cboEvent_EventSettings_PlayTriggerSound, resources.GetString("cboEvent_EventSettings_PlayTriggerSound.ToolTip"));
		this.toolTipEx.SetTTEXTitle(this.cboEvent_EventSettings_PlayTriggerSound, "&Play Sound Upon Triggering");
		this.cboEvent_EventSettings_PlayTriggerSound.SelectedItemChanged += new System.EventHandler<Velberex.Windows.Forms.Controls.Metro.SelectedItemChangedEventArgs>(this.cboEvent_EventSettings_PlayTriggerSound_SelectedItemChanged);
		// 
		// sepGeneralSettings
		// 
		this.sepGeneralSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.sepGeneralSettings.BackColor = System.Drawing.Color.Transparent;
		this.sepGeneralSettings.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
		this.sepGeneralSettings.Image = ((System.Drawing.Image)(resources.GetObject("sepGeneralSettings.Image")));
		this.sepGeneralSettings.ImagePadding = new System.Windows.Forms.Padding(0, -2, 0, 0);
		this.sepGeneralSettings.ImageRefString = "32;RadioButtonGroup";
		this.sepGeneralSettings.Location = new System.Drawing.Point(9, 9);
		this.sepGeneralSettings.Name = "sepGeneralSettings";
		this.sepGeneralSettings.Size = new System.Drawing.Size(665, 68);
		this.sepGeneralSettings.TabIndex = 8;
		this.sepGeneralSettings.Text = "General Settings";
		this.sepGeneralSettings.TextDescription = "Edit the general settings for the event below.";
		this.sepGeneralSettings.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
		// 
		// panelEventSettings
		// 
		this.panelEventSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.panelEventSettings.Location = new System.Drawing.Point(4, 256);
		this.panelEventSettings.Name = "panelEventSettings";
		this.panelEventSettings.Size = new System.Drawing.Size(668, 372);
		this.panelEventSettings.TabIndex = 5;
		// 
		// tabEvent_History
		// 
		this.tabEvent_History.Controls.Add(this.labEvent_History_TotalItems);
		this.tabEvent_History.Controls.Add(this.cmdEvent_History_Clear);
		this.tabEvent_History.Controls.Add(this.lvwEvent_History_List);
		this.tabEvent_History.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.tabEvent_History.ImageRefString = null;
		this.tabEvent_History.Location = new System.Drawing.Point(123, 9);
		this.tabEvent_History.Name = "tabEvent_History";
		this.tabEvent_History.Size = new System.Drawing.Size(676, 632);
		this.tabEvent_History.TabIndex = 0;
		this.tabEvent_History.Text = "History";
		this.tabEvent_History.WatermarkImageRefString = null;
		// 
		// labEvent_History_TotalItems
		// 
		this.labEvent_History_TotalItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.labEvent_History_TotalItems.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
		this.labEvent_History_TotalItems.Location = new System.Drawing.Point(10, 603);
		this.labEvent_History_TotalItems.Name = "labEvent_History_TotalItems";
		this.labEvent_History_TotalItems.Size = new System.Drawing.Size(392, 19);
		this.labEvent_History_TotalItems.TabIndex = 2;
		this.labEvent_History_TotalItems.Text = TOTAL_HISTORY_ITEMS;
		this.toolTipEx.SetToolTip(this.labEvent_History_TotalItems, "The total number of History items to keep; older entries will be removed first.\r" +
        "\n\r\nThis value can be changed within the Settings editor, on the Advanced tab.");
		this.toolTipEx.SetTTEXTitle(this.labEvent_History_TotalItems, "Total History Items");
		// 
		// cmdEvent_History_Clear
		// 
		this.cmdEvent_History_Clear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.cmdEvent_History_Clear.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.cmdEvent_History_Clear.Location = new System.Drawing.Point(570, 597);
		this.cmdEvent_History_Clear.Name = "cmdEvent_History_Clear";
		this.cmdEvent_History_Clear.Size = new System.Drawing.Size(100, 29);
		this.cmdEvent_History_Clear.TabIndex = 1;
		this.cmdEvent_History_Clear.Text = "&Clear";
		this.toolTipEx.SetToolTip(this.cmdEvent_History_Clear, "Clear all entries from the History list.");
		this.cmdEvent_History_Clear.UseVisualStyleBackColor = true;
		this.cmdEvent_History_Clear.Click += new System.EventHandler(this.cmdEvent_History_Clear_Click);
		// 
		// lvwEvent_History_List
		// 
		this.lvwEvent_History_List.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.lvwEvent_History_List.AutoSortDefaultColumnIndex = 2;
		this.lvwEvent_History_List.ColumnAutoFillIndex = 2;
		this.lvwEvent_History_List.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvwEvent_History_List_Time,
            this.lvwEvent_History_List_Severity,
            this.lvwEvent_History_List_Text});
		this.lvwEvent_History_List.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.lvwEvent_History_List.FullRowSelect = true;
		this.lvwEvent_History_List.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.lvwEvent_History_List.Location = new System.Drawing.Point(6, 6);
		this.lvwEvent_History_List.MultiSelect = false;
		this.lvwEvent_History_List.Name = "lvwEvent_History_List";
		this.lvwEvent_History_List.Size = new System.Drawing.Size(664, 585);
		this.lvwEvent_History_List.SmallImageList = this.imlHistory;
		this.lvwEvent_History_List.TabIndex = 0;
		this.lvwEvent_History_List.UseCompatibleStateImageBehavior = false;
		this.lvwEvent_History_List.DoubleClick += new System.EventHandler(this.lvwEvent_History_List_DoubleClick);
		// 
		// lvwEvent_History_List_Time
		// 
		this.lvwEvent_History_List_Time.Text = "Time";
		this.lvwEvent_History_List_Time.Width = 140;
		// 
		// lvwEvent_History_List_Severity
		// 
		this.lvwEvent_History_List_Severity.Text = "Severity";
		this.lvwEvent_History_List_Severity.Width = 100;
		// 
		// lvwEvent_History_List_Text
		// 
		this.lvwEvent_History_List_Text.Text = "Text";
		this.lvwEvent_History_List_Text.Width = 320;
		// 
		// imlHistory
		// 
		this.imlHistory.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
		this.imlHistory.ImageSize = new System.Drawing.Size(16, 16);
		this.imlHistory.TransparentColor = System.Drawing.Color.Transparent;
		// 
		// panelNoSelectedEvent
		// 
		this.panelNoSelectedEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.panelNoSelectedEvent.Controls.Add(this.sepEdition);
		this.panelNoSelectedEvent.Controls.Add(this.labNoEvent_Body1);
		this.panelNoSelectedEvent.Controls.Add(this.labNoEvent_Title);
		this.panelNoSelectedEvent.Location = new System.Drawing.Point(294, 34);
		this.panelNoSelectedEvent.Name = "panelNoSelectedEvent";
		this.panelNoSelectedEvent.Size = new System.Drawing.Size(814, 677);
		this.panelNoSelectedEvent.TabIndex = 6;
		this.panelNoSelectedEvent.Visible = false;
		// 
		// sepEdition
		// 
		this.sepEdition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.sepEdition.BackColor = System.Drawing.Color.Transparent;
		this.sepEdition.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
		this.sepEdition.Image = ((System.Drawing.Image)(resources.GetObject("sepEdition.Image")));
		this.sepEdition.ImageRefString = "48;Information";
		this.sepEdition.Location = new System.Drawing.Point(18, 587);
		this.sepEdition.Name = "sepEdition";
		this.sepEdition.Size = new System.Drawing.Size(771, 82);
		this.sepEdition.TabIndex = 2;
		this.sepEdition.Text = "Freeware Edition";
		this.sepEdition.TextDescription = "This edition only supports one Event which can contain up to two Actions.\r\nClick " +
    "on the link to the right for more information on the available Editions.";
		this.sepEdition.TextSubtitle = "Click here for more information";
		this.sepEdition.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
		this.sepEdition.TextSubtitleIsLink = true;
		this.sepEdition.TextSubtitleLink = "https://vendor.example/network-trigger/purchase";
		// 
		// labNoEvent_Body1
		// 
		this.labNoEvent_Body1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.labNoEvent_Body1.Image = null;
		this.labNoEvent_Body1.Location = new System.Drawing.Point(18, 36);
		this.labNoEvent_Body1.Name = "labNoEvent_Body1";
		this.labNoEvent_Body1.Size = new System.Drawing.Size(778, 169);
		this.labNoEvent_Body1.TabIndex = 1;
		this.labNoEvent_Body1.Text = resources.GetString("labNoEvent_Body1.Text");
		// 
		// labNoEvent_Title
		// 
		this.labNoEvent_Title.AutoSize = true;
		this.labNoEvent_Title.BackColor = System.Drawing.Color.White;
		this.labNoEvent_Title.Font = new System.Drawing.Font("Segoe UI", 41.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.labNoEvent_Title.ForeColor = System.Drawing.SystemColors.HotTrack;
		this.labNoEvent_Title.Image = null;
		this.labNoEvent_Title.Location = new System.Drawing.Point(5, 3);
		this.labNoEvent_Title.Name = "labNoEvent_Title";
		this.labNoEvent_Title.Size = new System.Drawing.Size(481, 74);
		this.labNoEvent_Title.TabIndex = 0;
		this.labNoEvent_Title.Text = "No Event Selected";
		// 
		// toolTipEx
		// 
		this.toolTipEx.AutoPopDelay = 32766;
		this.toolTipEx.EndColor = System.Drawing.Color.Gainsboro;
		this.toolTipEx.InitialDelay = 500;
		this.toolTipEx.OwnerDraw = true;
		this.toolTipEx.ReshowDelay = 100;
		this.toolTipEx.SubtitleColor = System.Drawing.SystemColors.HotTrack;
		// 
		// ctxSystray
		// 
		this.ctxSystray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxSystray_EnabledEvents,
            this.ctxSystray_Separator1,
            this.ctxSystray_ToggleWindow,
            this.ctxSystray_Exit});
		this.ctxSystray.Name = "ctxSystray";
		this.ctxSystray.Size = new System.Drawing.Size(157, 76);
		// 
		// ctxSystray_EnabledEvents
		// 
		this.ctxSystray_EnabledEvents.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxSystray_EnabledEvents_Wake,
            this.ctxSystray_EnabledEvents_Ping,
            this.ctxSystray_EnabledEvents_Separator1,
            this.ctxSystray_EnabledEvents_Other});
		this.ctxSystray_EnabledEvents.Name = "ctxSystray_EnabledEvents";
		this.ctxSystray_EnabledEvents.Size = new System.Drawing.Size(156, 22);
		this.ctxSystray_EnabledEvents.Text = "&Enabled Events";
		this.ctxSystray_EnabledEvents.ToolTipText = "Enable or disable events";
		// 
		// ctxSystray_EnabledEvents_Wake
		// 
		this.ctxSystray_EnabledEvents_Wake.Image = null;
		this.ctxSystray_EnabledEvents_Wake.Name = "ctxSystray_EnabledEvents_Wake";
		this.ctxSystray_EnabledEvents_Wake.Size = new System.Drawing.Size(141, 22);
		this.ctxSystray_EnabledEvents_Wake.Text = "&Wake Events";
		this.ctxSystray_EnabledEvents_Wake.Click += new System.EventHandler(this.ctxSystray_EnabledEvents_Wake_Click);
		// 
		// ctxSystray_EnabledEvents_Ping
		// 
		this.ctxSystray_EnabledEvents_Ping.Image = null;
		this.ctxSystray_EnabledEvents_Ping.Name = "ctxSystray_EnabledEvents_Ping";
		this.ctxSystray_EnabledEvents_Ping.Size = new System.Drawing.Size(141, 22);
		this.ctxSystray_EnabledEvents_Ping.Text = "&Ping Events";
		this.ctxSystray_EnabledEvents_Ping.Click += new System.EventHandler(this.ctxSystray_EnabledEvents_Ping_Click);
		// 
		// ctxSystray_EnabledEvents_Separator1
		// 
		this.ctxSystray_EnabledEvents_Separator1.Name = "ctxSystray_EnabledEvents_Separator1";
		this.ctxSystray_EnabledEvents_Separator1.Size = new System.Drawing.Size(138, 6);
		// 
		// ctxSystray_EnabledEvents_Other
		// 
		this.ctxSystray_EnabledEvents_Other.ImageRefString = "16;Flash";
		this.ctxSystray_EnabledEvents_Other.Name = "ctxSystray_EnabledEvents_Other";
		this.ctxSystray_EnabledEvents_Other.Size = new System.Drawing.Size(141, 22);
		this.ctxSystray_EnabledEvents_Other.Text = "&Other Events";
		this.ctxSystray_EnabledEvents_Other.Click += new System.EventHandler(this.ctxSystray_EnabledEvents_Other_Click);
		// 
		// ctxSystray_Separator1
		// 
		this.ctxSystray_Separator1.Name = "ctxSystray_Separator1";
		this.ctxSystray_Separator1.Size = new System.Drawing.Size(153, 6);
		// 
		// ctxSystray_ToggleWindow
		// 
		this.ctxSystray_ToggleWindow.Image = null;
		this.ctxSystray_ToggleWindow.Name = "ctxSystray_ToggleWindow";
		this.ctxSystray_ToggleWindow.Size = new System.Drawing.Size(156, 22);
		this.ctxSystray_ToggleWindow.Text = "&Toggle Window";
		this.ctxSystray_ToggleWindow.ToolTipText = "Toggle the visibility of the main window";
		this.ctxSystray_ToggleWindow.Click += new System.EventHandler(this.ctxSystray_ToggleWindow_Click);
		// 
		// ctxSystray_Exit
		// 
		this.ctxSystray_Exit.ImageRefString = "16;DoorExit";
		this.ctxSystray_Exit.Name = "ctxSystray_Exit";
		this.ctxSystray_Exit.Size = new System.Drawing.Size(156, 22);
		this.ctxSystray_Exit.Text = "E&xit";
		this.ctxSystray_Exit.ToolTipText = "Exit Network Trigger";
		this.ctxSystray_Exit.Click += new System.EventHandler(this.ctxSystray_Exit_Click);
		// 
		// ctxListenMode
		// 
		this.ctxListenMode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxListenMode_WakeEvents,
            this.ctxListenMode_PingEvents,
            this.toolStripSeparator1,
            this.ctxListenMode_OtherEvents});
		this.ctxListenMode.Name = "ctxListenMode";
		this.ctxListenMode.Size = new System.Drawing.Size(194, 76);
		// 
		// ctxListenMode_WakeEvents
		// 
		this.ctxListenMode_WakeEvents.ImageRefString = "16;Wifi";
		this.ctxListenMode_WakeEvents.Name = "ctxListenMode_WakeEvents";
		this.ctxListenMode_WakeEvents.Size = new System.Drawing.Size(193, 22);
		this.ctxListenMode_WakeEvents.Text = "Listen for &Wake Events";
		this.ctxListenMode_WakeEvents.ToolTipText = "Listen for network-wide wake on lan broadcast packets";
		this.ctxListenMode_WakeEvents.Click += new System.EventHandler(this.ctxListenMode_WakeEvents_Click);
		// 
		// ctxListenMode_PingEvents
		// 
		this.ctxListenMode_PingEvents.Image = null;
		this.ctxListenMode_PingEvents.Name = "ctxListenMode_PingEvents";
		this.ctxListenMode_PingEvents.Size = new System.Drawing.Size(193, 22);
		this.ctxListenMode_PingEvents.Text = "Listen for &Ping Events";
		this.ctxListenMode_PingEvents.ToolTipText = "Listen for ping events sent directly to this computer";
		this.ctxListenMode_PingEvents.Click += new System.EventHandler(this.ctxListenMode_PingEvents_Click);
		// 
		// toolStripSeparator1
		// 
		this.toolStripSeparator1.Name = "toolStripSeparator1";
		this.toolStripSeparator1.Size = new System.Drawing.Size(190, 6);
		// 
		// ctxListenMode_OtherEvents
		// 
		this.ctxListenMode_OtherEvents.ImageRefString = "16;Flash";
		this.ctxListenMode_OtherEvents.Name = "ctxListenMode_OtherEvents";
		this.ctxListenMode_OtherEvents.Size = new System.Drawing.Size(193, 22);
		this.ctxListenMode_OtherEvents.Text = "Listen for &Other Events";
		this.ctxListenMode_OtherEvents.ToolTipText = "Listen for other non-Wake and non-Ping events";
		this.ctxListenMode_OtherEvents.Click += new System.EventHandler(this.ctxListenMode_OtherEvents_Click);
		// 
		// tbrEvents
		// 
		this.tbrEvents.AutoSize = false;
		this.tbrEvents.Dock = System.Windows.Forms.DockStyle.None;
		this.tbrEvents.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.tbrEvents.ImageScalingSize = new System.Drawing.Size(24, 24);
		this.tbrEvents.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbrEvents_Add,
            this.tbrEvents_Remove});
		this.tbrEvents.Location = new System.Drawing.Point(8, 34);
		this.tbrEvents.Name = "tbrEvents";
		this.tbrEvents.Size = new System.Drawing.Size(280, 31);
		this.tbrEvents.TabIndex = 0;
		this.tbrEvents.Text = "toolStrip1";
		// 
		// tbrEvents_Add
		// 
		this.tbrEvents_Add.ImageRefString = "24;Plus";
		this.tbrEvents_Add.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.tbrEvents_Add.Name = "tbrEvents_Add";
		this.tbrEvents_Add.Size = new System.Drawing.Size(132, 28);
		this.tbrEvents_Add.Text = "Add Listen &Event";
		this.tbrEvents_Add.ToolTipText = "Add a new Event to listen for and react to";
		// 
		// tbrEvents_Remove
		// 
		this.tbrEvents_Remove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.tbrEvents_Remove.Enabled = false;
		this.tbrEvents_Remove.ImageRefString = "24;Minus";
		this.tbrEvents_Remove.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.tbrEvents_Remove.Name = "tbrEvents_Remove";
		this.tbrEvents_Remove.Size = new System.Drawing.Size(28, 28);
		this.tbrEvents_Remove.Text = "Remove Event";
		this.tbrEvents_Remove.ToolTipText = "Remove the selected Event";
		this.tbrEvents_Remove.Click += new System.EventHandler(this.tbrEvents_Remove_Click);
		// 
		// cmdCrashTest
		// 
		this.cmdCrashTest.Location = new System.Drawing.Point(92, 646);
		this.cmdCrashTest.Name = "cmdCrashTest";
		this.cmdCrashTest.Size = new System.Drawing.Size(99, 28);
		this.cmdCrashTest.TabIndex = 8;
		this.cmdCrashTest.Text = "&Crash!";
		this.cmdCrashTest.UseVisualStyleBackColor = true;
		this.cmdCrashTest.Visible = false;
		// 
		// tmrShowWelcomeScreen
		// 
		this.tmrShowWelcomeScreen.Interval = 150;
		this.tmrShowWelcomeScreen.Tick += new System.EventHandler(this.tmrShowWelcomeScreen_Tick);
		// 
		// ctxSplit
		// 
		this.ctxSplit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.testItemToolStripMenuItem,
            this.anoterTestItemToolStripMenuItem,
            this.toolStripSeparator2,
            this.lastItemToolStripMenuItem});
		this.ctxSplit.Name = "ctxSplit";
		this.ctxSplit.Size = new System.Drawing.Size(161, 76);
		// 
		// testItemToolStripMenuItem
		// 
		this.testItemToolStripMenuItem.Name = "testItemToolStripMenuItem";
		this.testItemToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
		this.testItemToolStripMenuItem.Text = "Test Item";
		// 
		// anoterTestItemToolStripMenuItem
		// 
		this.anoterTestItemToolStripMenuItem.Name = "anoterTestItemToolStripMenuItem";
		this.anoterTestItemToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
		this.anoterTestItemToolStripMenuItem.Text = "Anoter Test Item";
		// 
		// toolStripSeparator2
		// 
		this.toolStripSeparator2.Name = "toolStripSeparator2";
		this.toolStripSeparator2.Size = new System.Drawing.Size(157, 6);
		// 
		// lastItemToolStripMenuItem
		// 
		this.lastItemToolStripMenuItem.Name = "lastItemToolStripMenuItem";
		this.lastItemToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
		this.lastItemToolStripMenuItem.Text = "Last Item";
		// 
		// tmrUpdateCheck
		// 
		this.tmrUpdateCheck.Interval = 2500;
		this.tmrUpdateCheck.Tick += new System.EventHandler(this.tmrUpdateCheck_Tick);
		// 
		// Main
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.White;
		this.ClientSize = new System.Drawing.Size(1115, 745);
		this.Controls.Add(this.cmdCrashTest);
		this.Controls.Add(this.tbrEvents);
		this.Controls.Add(this.lvwEvents);
		this.Controls.Add(this.statusStrip);
		this.Controls.Add(this.menuStrip);
		this.Controls.Add(this.panelSelectedEvent);
		this.Controls.Add(this.panelNoSelectedEvent);
		this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		this.MainMenuStrip = this.menuStrip;
		this.MinimumSize = new System.Drawing.Size(974, 553);
		this.Name = "Main";
		this.Text = "Network Trigger";
		this.ApplyMetrics += new System.EventHandler<Velberex.Windows.Forms.ApplyMetricsEventArgs>(this.Main_ApplyMetrics);
		this.StoreMetrics += new System.EventHandler<Velberex.Windows.Forms.StoreMetricsEventArgs>(this.Main_StoreMetrics);
		this.MaterialRendererChanged += new System.EventHandler<Velberex.Windows.Forms.Controls.Material.RendererChangedEventArgs>(this.Main_MaterialRendererChanged);
		this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.Main_HelpButtonClicked);
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
		this.Load += new System.EventHandler(this.Main_Load);
		this.menuStrip.ResumeLayout(false);
		this.menuStrip.PerformLayout();
		this.statusStrip.ResumeLayout(false);
		this.statusStrip.PerformLayout();
		this.ctxActions.ResumeLayout(false);
		this.tbrActions.ResumeLayout(false);
		this.tbrActions.PerformLayout();
		this.panelSelectedEvent.ResumeLayout(false);
		this.tabEvent.ResumeLayout(false);
		this.tabEvent_Actions.ResumeLayout(false);
		this.graActionSettings_NoAction.ResumeLayout(false);
		this.graActionSettings_NoAction.PerformLayout();
		this.tabEvent_EventSettings.ResumeLayout(false);
		this.tabEvent_EventSettings.PerformLayout();
		this.tabEvent_History.ResumeLayout(false);
		this.panelNoSelectedEvent.ResumeLayout(false);
		this.panelNoSelectedEvent.PerformLayout();
		this.ctxSystray.ResumeLayout(false);
		this.ctxListenMode.ResumeLayout(false);
		this.tbrEvents.ResumeLayout(false);
		this.tbrEvents.PerformLayout();
		this.ctxSplit.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	#endregion
}
