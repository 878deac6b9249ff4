namespace NT.Forms
{
    partial class Settings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
            this.footer = new Velberex.Windows.Forms.Footer();
            this.lnkOpenAppData = new Velberex.Windows.Forms.LinkLabelEx();
            this.tabMain = new Velberex.Windows.Forms.VerticalTabControl();
            this.tabMain_Startup = new Velberex.Windows.Forms.VerticalTabPage();
            this.chkStartup_CheckForUpdate = new Velberex.Windows.Forms.CheckBoxEx();
            this.chkStartup_StartWithWindows_Minimised = new Velberex.Windows.Forms.CheckBoxEx();
            this.chkStartup_StartWithWindows = new Velberex.Windows.Forms.CheckBoxEx();
            this.tabMain_Advanced = new Velberex.Windows.Forms.VerticalTabPage();
            this.prpAdvanced_Settings = new System.Windows.Forms.PropertyGrid();
            this.tabMain_Events = new Velberex.Windows.Forms.VerticalTabPage();
            this.chkEvents_IgnoreOwnWakeActions = new Velberex.Windows.Forms.CheckBoxEx();
            this.tabMain_Interface = new Velberex.Windows.Forms.VerticalTabPage();
            this.cmdInterface_AccentColour_Presets = new Velberex.Windows.Forms.ButtonEx();
            this.labInterface_AccentColour = new System.Windows.Forms.Label();
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected = new Velberex.Windows.Forms.LinkLabelEx();
            this.labInterface_PlaySoundUponNetworkEvent_Sound_PingDetected = new Velberex.Windows.Forms.LabelEx();
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected = new Velberex.Windows.Forms.Controls.Metro.MetroComboBox();
            this.sepInterface_Sounds = new Velberex.Windows.Forms.Separator();
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected = new Velberex.Windows.Forms.LinkLabelEx();
            this.labInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected = new Velberex.Windows.Forms.LabelEx();
            this.chkInterface_AccentColour = new Velberex.Windows.Forms.CheckBoxEx();
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected = new Velberex.Windows.Forms.Controls.Metro.MetroComboBox();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.ctxInterface_AccentColour_Presets = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTipEx = new Velberex.Windows.Forms.ToolTipEx(this.components);
            this.chkEvents_IgnoreOwnPingActions = new Velberex.Windows.Forms.CheckBoxEx();
            this.footer.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabMain_Startup.SuspendLayout();
            this.tabMain_Advanced.SuspendLayout();
            this.tabMain_Events.SuspendLayout();
            this.tabMain_Interface.SuspendLayout();
            this.SuspendLayout();
            // 
            // footer
            // 
            this.footer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.footer.Angle = -90F;
            this.footer.BackgroundImagePadding = new System.Drawing.Point(6, 6);
            this.footer.BackgroundImageStyle = Velberex.Windows.Forms.ImageStyle.BottomRight;
            this.footer.Controls.Add(this.lnkOpenAppData);
            this.footer.EndColor = System.Drawing.SystemColors.Control;
            this.footer.Location = new System.Drawing.Point(0, 460);
            this.footer.Name = "footer";
            this.footer.PixelBorderColor = System.Drawing.SystemColors.Control;
            this.footer.ShowCancelButton = false;
            this.footer.ShowGradient = true;
            this.footer.ShowShadow = true;
            this.footer.Size = new System.Drawing.Size(800, 50);
            this.footer.StartColor = System.Drawing.SystemColors.ControlLight;
            this.footer.TabIndex = 1;
            this.footer.OkClicked += new System.EventHandler(this.footer_OkClicked);
            // 
            // lnkOpenAppData
            // 
            this.lnkOpenAppData.BackColor = System.Drawing.Color.Transparent;
            this.lnkOpenAppData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkOpenAppData.ImageRefString = "16;Folder";
            this.lnkOpenAppData.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkOpenAppData.Location = new System.Drawing.Point(13, 17);
            this.lnkOpenAppData.Name = "lnkOpenAppData";
            this.lnkOpenAppData.Size = new System.Drawing.Size(190, 21);
            this.lnkOpenAppData.TabIndex = 0;
            this.lnkOpenAppData.TabStop = true;
            this.lnkOpenAppData.Text = "Open the Settings directory";
            this.lnkOpenAppData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTipEx.SetToolTip(this.lnkOpenAppData, "Open the directory that Network Trigger keeps it configuration data.\r\n\r\nYou can manually back-up the config data by copying it to another location, and copying it back at a later date to restore it.");
            this.lnkOpenAppData.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOpenAppData_LinkClicked);
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.BackColor = System.Drawing.Color.White;
            this.tabMain.Controls.Add(this.tabMain_Events);
            this.tabMain.Controls.Add(this.tabMain_Startup);
            this.tabMain.Controls.Add(this.tabMain_Advanced);
            this.tabMain.Controls.Add(this.tabMain_Interface);
            this.tabMain.Enabled = true;
            this.tabMain.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tabMain.Location = new System.Drawing.Point(1, 2);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedTabBackColor = System.Drawing.Color.White;
            this.tabMain.Size = new System.Drawing.Size(797, 457);
            this.tabMain.TabIndex = 0;
            this.tabMain.TabPageIndex = 2;
            this.tabMain.TabPages.AddRange(new Velberex.Windows.Forms.VerticalTabPage[] {
            this.tabMain_Startup,
            this.tabMain_Interface,
            this.tabMain_Events,
            this.tabMain_Advanced});
            this.tabMain.TabStripBackColor = System.Drawing.Color.White;
            // 
            // tabMain_Startup
            // 
            this.tabMain_Startup.Controls.Add(this.chkStartup_CheckForUpdate);
            this.tabMain_Startup.Controls.Add(this.chkStartup_StartWithWindows_Minimised);
            this.tabMain_Startup.Controls.Add(this.chkStartup_StartWithWindows);
            this.tabMain_Startup.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tabMain_Startup.ImageRefString = "16;MediaPlay";
            this.tabMain_Startup.Location = new System.Drawing.Point(112, 9);
            this.tabMain_Startup.Name = "tabMain_Startup";
            this.tabMain_Startup.Size = new System.Drawing.Size(676, 439);
            this.tabMain_Startup.TabIndex = 3;
            this.tabMain_Startup.Text = "Startup";
            this.tabMain_Startup.WatermarkImageRefString = null;
            // 
            // chkStartup_CheckForUpdate
            // 
            this.chkStartup_CheckForUpdate.Location = new System.Drawing.Point(14, 73);
            this.chkStartup_CheckForUpdate.Name = "chkStartup_CheckForUpdate";
            this.chkStartup_CheckForUpdate.Size = new System.Drawing.Size(498, 67);
            this.chkStartup_CheckForUpdate.TabIndex = 2;
            this.chkStartup_CheckForUpdate.Text = "&Check for Update";
            this.chkStartup_CheckForUpdate.TextDescription = "When starting Network Trigger and {days} days have passed, check for an update.\r\nThe number of days can be changed in Advanced - Startup.";
            this.toolTipEx.SetToolTip(this.chkStartup_CheckForUpdate, "Check for an update a few seconds after Network Trigger has started, depending on the day frequency.");
            this.chkStartup_CheckForUpdate.UseVisualStyleBackColor = true;
            this.chkStartup_CheckForUpdate.CheckedChanged += new System.EventHandler(this.chkStartup_CheckForUpdate_CheckedChanged);
            // 
            // chkStartup_StartWithWindows_Minimised
            // 
            this.chkStartup_StartWithWindows_Minimised.Location = new System.Drawing.Point(157, 13);
            this.chkStartup_StartWithWindows_Minimised.Name = "chkStartup_StartWithWindows_Minimised";
            this.chkStartup_StartWithWindows_Minimised.Size = new System.Drawing.Size(408, 39);
            this.chkStartup_StartWithWindows_Minimised.TabIndex = 1;
            this.chkStartup_StartWithWindows_Minimised.Text = "Start &Minimised";
            this.chkStartup_StartWithWindows_Minimised.TextDescription = "When starting with Windows, start minimised to the system tray.";
            this.toolTipEx.SetToolTip(this.chkStartup_StartWithWindows_Minimised, "Start Network Trigger minimised to the system tray when Windows starts so it's not in the way.");
            this.chkStartup_StartWithWindows_Minimised.UseVisualStyleBackColor = true;
            this.chkStartup_StartWithWindows_Minimised.CheckedChanged += new System.EventHandler(this.chkStartup_StartWithWindows_Minimised_CheckedChanged);
            // 
            // chkStartup_StartWithWindows
            // 
            this.chkStartup_StartWithWindows.Location = new System.Drawing.Point(14, 13);
            this.chkStartup_StartWithWindows.Name = "chkStartup_StartWithWindows";
            this.chkStartup_StartWithWindows.Size = new System.Drawing.Size(138, 20);
            this.chkStartup_StartWithWindows.TabIndex = 0;
            this.chkStartup_StartWithWindows.Text = "&Start with Windows";
            this.toolTipEx.SetToolTip(this.chkStartup_StartWithWindows, "Start Network Trigger with Windows so it's immediately ready to listen for events.");
            this.chkStartup_StartWithWindows.UseVisualStyleBackColor = true;
            this.chkStartup_StartWithWindows.CheckedChanged += new System.EventHandler(this.chkStartup_StartWithWindows_CheckedChanged);
            // 
            // tabMain_Advanced
            // 
            this.tabMain_Advanced.Controls.Add(this.prpAdvanced_Settings);
            this.tabMain_Advanced.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tabMain_Advanced.ImageRefString = "16;ControlPanel";
            this.tabMain_Advanced.Location = new System.Drawing.Point(112, 9);
            this.tabMain_Advanced.Name = "tabMain_Advanced";
            this.tabMain_Advanced.Size = new System.Drawing.Size(676, 439);
            this.tabMain_Advanced.TabIndex = 4;
            this.tabMain_Advanced.Text = "Advanced";
            this.tabMain_Advanced.WatermarkImageRefString = null;
            // 
            // prpAdvanced_Settings
            // 
            this.prpAdvanced_Settings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prpAdvanced_Settings.Location = new System.Drawing.Point(3, 3);
            this.prpAdvanced_Settings.Name = "prpAdvanced_Settings";
            this.prpAdvanced_Settings.Size = new System.Drawing.Size(670, 433);
            this.prpAdvanced_Settings.TabIndex = 0;
            this.prpAdvanced_Settings.ToolbarVisible = false;
            this.prpAdvanced_Settings.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.prpAdvanced_Settings_PropertyValueChanged);
            // 
            // tabMain_Events
            // 
            this.tabMain_Events.Controls.Add(this.chkEvents_IgnoreOwnPingActions);
            this.tabMain_Events.Controls.Add(this.chkEvents_IgnoreOwnWakeActions);
            this.tabMain_Events.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tabMain_Events.ImageRefString = "16;Flash";
            this.tabMain_Events.Location = new System.Drawing.Point(112, 9);
            this.tabMain_Events.Name = "tabMain_Events";
            this.tabMain_Events.Size = new System.Drawing.Size(676, 439);
            this.tabMain_Events.TabIndex = 6;
            this.tabMain_Events.Text = "Events";
            this.tabMain_Events.WatermarkImageRefString = null;
            // 
            // chkEvents_IgnoreOwnWakeActions
            // 
            this.chkEvents_IgnoreOwnWakeActions.Location = new System.Drawing.Point(14, 13);
            this.chkEvents_IgnoreOwnWakeActions.Name = "chkEvents_IgnoreOwnWakeActions";
            this.chkEvents_IgnoreOwnWakeActions.Size = new System.Drawing.Size(438, 54);
            this.chkEvents_IgnoreOwnWakeActions.TabIndex = 0;
            this.chkEvents_IgnoreOwnWakeActions.Text = "Ignore &detection of any wake events sent by your own Wake actions.";
            this.chkEvents_IgnoreOwnWakeActions.TextDescription = "Prevents any inifinite loops if MAC ID settings aren't carefully considered;\r\ndoes not include any events sent from the Event Monitor.";
            this.chkEvents_IgnoreOwnWakeActions.UseVisualStyleBackColor = true;
            this.chkEvents_IgnoreOwnWakeActions.CheckedChanged += new System.EventHandler(this.chkEvents_IgnoreOwnWakeActions_CheckedChanged);
            // 
            // tabMain_Interface
            // 
            this.tabMain_Interface.Controls.Add(this.cmdInterface_AccentColour_Presets);
            this.tabMain_Interface.Controls.Add(this.labInterface_AccentColour);
            this.tabMain_Interface.Controls.Add(this.lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected);
            this.tabMain_Interface.Controls.Add(this.labInterface_PlaySoundUponNetworkEvent_Sound_PingDetected);
            this.tabMain_Interface.Controls.Add(this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected);
            this.tabMain_Interface.Controls.Add(this.sepInterface_Sounds);
            this.tabMain_Interface.Controls.Add(this.lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected);
            this.tabMain_Interface.Controls.Add(this.labInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected);
            this.tabMain_Interface.Controls.Add(this.chkInterface_AccentColour);
            this.tabMain_Interface.Controls.Add(this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected);
            this.tabMain_Interface.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tabMain_Interface.ImageRefString = "16;ToolTip";
            this.tabMain_Interface.Location = new System.Drawing.Point(112, 9);
            this.tabMain_Interface.Name = "tabMain_Interface";
            this.tabMain_Interface.Size = new System.Drawing.Size(676, 439);
            this.tabMain_Interface.TabIndex = 5;
            this.tabMain_Interface.Text = "Interface";
            this.tabMain_Interface.WatermarkImageRefString = null;
            // 
            // cmdInterface_AccentColour_Presets
            // 
            this.cmdInterface_AccentColour_Presets.Image = ((System.Drawing.Image)(resources.GetObject("cmdInterface_AccentColour_Presets.Image")));
            this.cmdInterface_AccentColour_Presets.ImageRefString = "16;PaintersPalette";
            this.cmdInterface_AccentColour_Presets.Location = new System.Drawing.Point(270, 8);
            this.cmdInterface_AccentColour_Presets.Name = "cmdInterface_AccentColour_Presets";
            this.cmdInterface_AccentColour_Presets.Size = new System.Drawing.Size(29, 28);
            this.cmdInterface_AccentColour_Presets.TabIndex = 2;
            this.toolTipEx.SetToolTip(this.cmdInterface_AccentColour_Presets, "A list of override colour presets that you can choose from.");
            this.toolTipEx.SetTTEXTitle(this.cmdInterface_AccentColour_Presets, "Preset Override Colours");
            this.cmdInterface_AccentColour_Presets.UseVisualStyleBackColor = true;
            this.cmdInterface_AccentColour_Presets.Click += new System.EventHandler(this.cmdInterface_AccentColour_Presets_Click);
            // 
            // labInterface_AccentColour
            // 
            this.labInterface_AccentColour.BackColor = System.Drawing.Color.DodgerBlue;
            this.labInterface_AccentColour.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labInterface_AccentColour.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labInterface_AccentColour.Location = new System.Drawing.Point(215, 9);
            this.labInterface_AccentColour.Name = "labInterface_AccentColour";
            this.labInterface_AccentColour.Size = new System.Drawing.Size(53, 26);
            this.labInterface_AccentColour.TabIndex = 1;
            this.toolTipEx.SetToolTip(this.labInterface_AccentColour, "The colour to use as the accent colour for Network Trigger's various interface elements.");
            this.toolTipEx.SetTTEXTitle(this.labInterface_AccentColour, "Override Colour");
            this.labInterface_AccentColour.Click += new System.EventHandler(this.labInterface_AccentColour_Click);
            // 
            // lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected
            // 
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.AutoSize = true;
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Enabled = false;
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Image = null;
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Location = new System.Drawing.Point(519, 398);
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Name = "lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected";
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Size = new System.Drawing.Size(65, 15);
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.TabIndex = 8;
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.TabStop = true;
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Text = "pla&y sound";
            this.toolTipEx.SetToolTip(this.lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected, "Play the selected sound to hear what it sounds like.");
            this.toolTipEx.SetTTEXTitle(this.lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected, "Pla&y Sound");
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkInterface_PlaySoundUponNetworkEvent_Sound_Play_LinkClicked);
            // 
            // labInterface_PlaySoundUponNetworkEvent_Sound_PingDetected
            // 
            this.labInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.AutoSize = true;
            this.labInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Image = null;
            this.labInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Location = new System.Drawing.Point(144, 398);
            this.labInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Name = "labInterface_PlaySoundUponNetworkEvent_Sound_PingDetected";
            this.labInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Size = new System.Drawing.Size(81, 15);
            this.labInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.TabIndex = 6;
            this.labInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Text = "&Ping Detected";
            this.toolTipEx.SetToolTip(this.labInterface_PlaySoundUponNetworkEvent_Sound_PingDetected, "The sound to play when a ping packet has been received from the network.\r\n\r\nThe sound will play for each detection; they do not need to be reacted to by Network Trigger.");
            // 
            // cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected
            // 
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.BackColor = System.Drawing.Color.FromArgb(100, 255, 255, 255);
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.CueBanner = "<no sound>";
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.CueBannerIfNoItems = "no sounds available";
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.DropDownHeight = 200;
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.FormattingEnabled = true;
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.IntegralHeight = false;
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Location = new System.Drawing.Point(267, 395);
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Name = "cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected";
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.Size = new System.Drawing.Size(245, 23);
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.TabIndex = 7;
            this.toolTipEx.SetToolTip(this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected, "The sound to play when a ping packet has been received from the network.\r\n\r\nThe sound will play for each detection; they do not need to be reacted to by Network Trigger.");
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected.SelectedItemChanged += new System.EventHandler<Velberex.Windows.Forms.Controls.Metro.SelectedItemChangedEventArgs>(this.cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected_SelectedItemChanged);
            // 
            // sepInterface_Sounds
            // 
            this.sepInterface_Sounds.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sepInterface_Sounds.BackColor = System.Drawing.Color.Transparent;
            this.sepInterface_Sounds.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.sepInterface_Sounds.Image = ((System.Drawing.Image)(resources.GetObject("sepInterface_Sounds.Image")));
            this.sepInterface_Sounds.ImageRefString = "32;LoudspeakerBox";
            this.sepInterface_Sounds.Location = new System.Drawing.Point(19, 297);
            this.sepInterface_Sounds.Name = "sepInterface_Sounds";
            this.sepInterface_Sounds.Size = new System.Drawing.Size(633, 61);
            this.sepInterface_Sounds.TabIndex = 8;
            this.sepInterface_Sounds.Text = "Sound Effects";
            this.sepInterface_Sounds.TextDescription = "Network Trigger can play a sound when something occurs on the network; this lets you know an event has happened without having to use the Event Monitor window.";
            this.sepInterface_Sounds.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
            // 
            // lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected
            // 
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.AutoSize = true;
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Enabled = false;
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Image = null;
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Location = new System.Drawing.Point(519, 369);
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Name = "lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected";
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Size = new System.Drawing.Size(65, 15);
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.TabIndex = 5;
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.TabStop = true;
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Text = "play so&und";
            this.toolTipEx.SetToolTip(this.lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected, "Play the selected sound to hear what it sounds like.");
            this.toolTipEx.SetTTEXTitle(this.lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected, "Play So&und");
            this.lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkInterface_PlaySoundUponNetworkEvent_Sound_Play_LinkClicked);
            // 
            // labInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected
            // 
            this.labInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.AutoSize = true;
            this.labInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Image = null;
            this.labInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Location = new System.Drawing.Point(144, 369);
            this.labInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Name = "labInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected";
            this.labInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Size = new System.Drawing.Size(86, 15);
            this.labInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.TabIndex = 3;
            this.labInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Text = "&Wake Detected";
            this.toolTipEx.SetToolTip(this.labInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected, "The sound to play when a wake packet has been detected on the network.\r\n\r\nThe sound will play for each detection; they do not need to be reacted to by Network Trigger.");
            this.toolTipEx.SetTTEXTitle(this.labInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected, "Wake Detected Sound");
            // 
            // chkInterface_AccentColour
            // 
            this.chkInterface_AccentColour.Location = new System.Drawing.Point(14, 13);
            this.chkInterface_AccentColour.Name = "chkInterface_AccentColour";
            this.chkInterface_AccentColour.Size = new System.Drawing.Size(214, 40);
            this.chkInterface_AccentColour.TabIndex = 0;
            this.chkInterface_AccentColour.Text = "Override Interface &accent colour";
            this.chkInterface_AccentColour.TextDescription = "May require a restart";
            this.toolTipEx.SetToolTip(this.chkInterface_AccentColour, "Override the default accent colour used in Network Trigger's interface to another colour of your choice.");
            this.chkInterface_AccentColour.UseVisualStyleBackColor = true;
            this.chkInterface_AccentColour.CheckedChanged += new System.EventHandler(this.chkInterface_AccentColour_CheckedChanged);
            // 
            // cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected
            // 
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.BackColor = System.Drawing.Color.FromArgb(100, 255, 255, 255);
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.CueBanner = "<no sound>";
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.CueBannerIfNoItems = "no sounds available";
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.DropDownHeight = 200;
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.FormattingEnabled = true;
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.IntegralHeight = false;
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Location = new System.Drawing.Point(267, 366);
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Name = "cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected";
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.Size = new System.Drawing.Size(245, 23);
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.TabIndex = 4;
            this.toolTipEx.SetToolTip(this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected, "The sound to play when a wake packet has been detected on the network.\r\n\r\nThe sound will play for each detection; they do not need to be reacted to by Network Trigger.");
            this.toolTipEx.SetTTEXTitle(this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected, "Wake Detected Sound");
            this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected.SelectedItemChanged += new System.EventHandler<Velberex.Windows.Forms.Controls.Metro.SelectedItemChangedEventArgs>(this.cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected_SelectedItemChanged);
            // 
            // dlgColor
            // 
            this.dlgColor.FullOpen = true;
            this.dlgColor.SolidColorOnly = true;
            // 
            // ctxInterface_AccentColour_Presets
            // 
            this.ctxInterface_AccentColour_Presets.Name = "ctxInterface_AccentColour_Presets";
            this.ctxInterface_AccentColour_Presets.Size = new System.Drawing.Size(61, 4);
            // 
            // toolTipEx
            // 
            this.toolTipEx.AutoPopDelay = 32766;
            this.toolTipEx.InitialDelay = 500;
            this.toolTipEx.OwnerDraw = true;
            this.toolTipEx.ReshowDelay = 100;
            this.toolTipEx.SubtitleColor = System.Drawing.SystemColors.HotTrack;
            // 
            // chkEvents_IgnoreOwnPingActions
            // 
            this.chkEvents_IgnoreOwnPingActions.Location = new System.Drawing.Point(14, 73);
            this.chkEvents_IgnoreOwnPingActions.Name = "chkEvents_IgnoreOwnPingActions";
            this.chkEvents_IgnoreOwnPingActions.Size = new System.Drawing.Size(438, 54);
            this.chkEvents_IgnoreOwnPingActions.TabIndex = 1;
            this.chkEvents_IgnoreOwnPingActions.Text = "Ignore &detection of any ping events sent by your own Ping actions.";
            this.chkEvents_IgnoreOwnPingActions.TextDescription = "Prevents any inifinite loops if IP settings aren't carefully considered;\r\ndoes not include any events sent from the Event Monitor.";
            this.chkEvents_IgnoreOwnPingActions.UseVisualStyleBackColor = true;
            this.chkEvents_IgnoreOwnPingActions.CheckedChanged += new System.EventHandler(this.chkEvents_IgnoreOwnPingActions_CheckedChanged);
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 510);
            this.Controls.Add(this.footer);
            this.Controls.Add(this.tabMain);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(738, 413);
            this.Name = "Settings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.ApplyMetrics += new System.EventHandler<Velberex.Windows.Forms.ApplyMetricsEventArgs>(this.Settings_ApplyMetrics);
            this.StoreMetrics += new System.EventHandler<Velberex.Windows.Forms.StoreMetricsEventArgs>(this.Settings_StoreMetrics);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.Settings_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Settings_FormClosing);
            this.Load += new System.EventHandler(this.Settings_Load);
            this.footer.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabMain_Startup.ResumeLayout(false);
            this.tabMain_Advanced.ResumeLayout(false);
            this.tabMain_Events.ResumeLayout(false);
            this.tabMain_Interface.ResumeLayout(false);
            this.tabMain_Interface.PerformLayout();
            this.ResumeLayout(false);
        }

        private Velberex.Windows.Forms.Footer footer;
        private Velberex.Windows.Forms.VerticalTabControl tabMain;
        private Velberex.Windows.Forms.VerticalTabPage tabMain_Advanced;
        private System.Windows.Forms.PropertyGrid prpAdvanced_Settings;
        private Velberex.Windows.Forms.VerticalTabPage tabMain_Startup;
        private Velberex.Windows.Forms.CheckBoxEx chkStartup_StartWithWindows;
        private Velberex.Windows.Forms.CheckBoxEx chkStartup_StartWithWindows_Minimised;
        private Velberex.Windows.Forms.LinkLabelEx lnkOpenAppData;
        private Velberex.Windows.Forms.VerticalTabPage tabMain_Interface;
        private Velberex.Windows.Forms.CheckBoxEx chkInterface_AccentColour;
        private Velberex.Windows.Forms.LabelEx labInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected;
        private Velberex.Windows.Forms.Controls.Metro.MetroComboBox cboInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected;
        private Velberex.Windows.Forms.LinkLabelEx lnkInterface_PlaySoundUponNetworkEvent_Sound_WakeDetected;
        private Velberex.Windows.Forms.Separator sepInterface_Sounds;
        private Velberex.Windows.Forms.LinkLabelEx lnkInterface_PlaySoundUponNetworkEvent_Sound_PingDetected;
        private Velberex.Windows.Forms.LabelEx labInterface_PlaySoundUponNetworkEvent_Sound_PingDetected;
        private Velberex.Windows.Forms.Controls.Metro.MetroComboBox cboInterface_PlaySoundUponNetworkEvent_Sound_PingDetected;
        private Velberex.Windows.Forms.VerticalTabPage tabMain_Events;
        private Velberex.Windows.Forms.CheckBoxEx chkEvents_IgnoreOwnWakeActions;
        private System.Windows.Forms.Label labInterface_AccentColour;
        private System.Windows.Forms.ColorDialog dlgColor;
        private Velberex.Windows.Forms.ButtonEx cmdInterface_AccentColour_Presets;
        private System.Windows.Forms.ContextMenuStrip ctxInterface_AccentColour_Presets;
        private Velberex.Windows.Forms.ToolTipEx toolTipEx;
        private Velberex.Windows.Forms.CheckBoxEx chkStartup_CheckForUpdate;
        private Velberex.Windows.Forms.CheckBoxEx chkEvents_IgnoreOwnPingActions;
    }
}
