namespace NT.Forms
{
  partial class EventMonitor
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

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.lvwEvents = new Velberex.Windows.Forms.ListViewEx();
      this.lvwEvents_Time = new System.Windows.Forms.ColumnHeader();
      this.lvwEvents_Type = new System.Windows.Forms.ColumnHeader();
      this.lvwEvents_Source = new System.Windows.Forms.ColumnHeader();
      this.lvwEvents_Size = new System.Windows.Forms.ColumnHeader();
      this.lvwEvents_Event = new System.Windows.Forms.ColumnHeader();
      this.ctxEvents = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.ctxEvents_CopyMacToClipboard = new Velberex.Windows.Forms.ToolStripMenuItemEx();
      this.ctxEvents_CopyIpToClipboard = new System.Windows.Forms.ToolStripMenuItem();
      this.imlImages = new System.Windows.Forms.ImageList(this.components);
      this.splitContainer = new System.Windows.Forms.SplitContainer();
      this.gradientPanel1 = new Velberex.Windows.Forms.GradientPanel();
      this.graToolBarShadow = new Velberex.Windows.Forms.GradientPanel();
      this.tbrMain = new System.Windows.Forms.ToolStrip();
      this.tbrMain_SendWakeEvent = new Velberex.Windows.Forms.ToolStripSplitButtonEx();
      this.tbrMain_Clear = new Velberex.Windows.Forms.ToolStripButtonEx();
      this.tbrMain_Separator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tbrMain_SendPingEvent = new Velberex.Windows.Forms.ToolStripSplitButtonEx();
      this.panel1 = new System.Windows.Forms.Panel();
      this.labInformation = new System.Windows.Forms.Label();
      this.ctxEvents.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
      this.splitContainer.Panel1.SuspendLayout();
      this.splitContainer.Panel2.SuspendLayout();
      this.splitContainer.SuspendLayout();
      this.tbrMain.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // lvwEvents
      // 
      this.lvwEvents.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.lvwEvents.ColumnAutoFillIndex = 4;
      this.lvwEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvwEvents_Time,
            this.lvwEvents_Type,
            this.lvwEvents_Source,
            this.lvwEvents_Size,
            this.lvwEvents_Event});
      this.lvwEvents.ContextMenuStrip = this.ctxEvents;
      this.lvwEvents.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvwEvents.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.lvwEvents.FullRowSelect = true;
      this.lvwEvents.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.lvwEvents.Location = new System.Drawing.Point(0, 31);
      this.lvwEvents.MultiSelect = false;
      this.lvwEvents.Name = "lvwEvents";
      this.lvwEvents.Size = new System.Drawing.Size(800, 399);
      this.lvwEvents.SmallImageList = this.imlImages;
      this.lvwEvents.TabIndex = 0;
      this.lvwEvents.UseCompatibleStateImageBehavior = false;
      this.lvwEvents.SelectedIndexChanged += new System.EventHandler(this.lvwEvents_SelectedIndexChanged);
      this.lvwEvents.DoubleClick += new System.EventHandler(this.lvwEvents_DoubleClick);
      // 
      // lvwEvents_Time
      // 
      this.lvwEvents_Time.Text = "Time";
      this.lvwEvents_Time.Width = 100;
      // 
      // lvwEvents_Type
      // 
      this.lvwEvents_Type.Text = "Type";
      this.lvwEvents_Type.Width = 100;
      // 
      // lvwEvents_Source
      // 
      this.lvwEvents_Source.Text = "Source";
      this.lvwEvents_Source.Width = 150;
      // 
      // lvwEvents_Size
      // 
      this.lvwEvents_Size.Text = "Size";
      this.lvwEvents_Size.Width = 65;
      // 
      // lvwEvents_Event
      // 
      this.lvwEvents_Event.Text = "Event";
      this.lvwEvents_Event.Width = 340;
      // 
      // ctxEvents
      // 
      this.ctxEvents.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxEvents_CopyMacToClipboard,
            this.ctxEvents_CopyIpToClipboard});
      this.ctxEvents.Name = "ctxEvents";
      this.ctxEvents.Size = new System.Drawing.Size(216, 48);
      this.ctxEvents.Opening += new System.ComponentModel.CancelEventHandler(this.ctxEvents_Opening);
      // 
      // ctxEvents_CopyMacToClipboard
      // 
      this.ctxEvents_CopyMacToClipboard.Enabled = false;
      this.ctxEvents_CopyMacToClipboard.ImageRefString = "16;Clipboard";
      this.ctxEvents_CopyMacToClipboard.Name = "ctxEvents_CopyMacToClipboard";
      this.ctxEvents_CopyMacToClipboard.Size = new System.Drawing.Size(215, 22);
      this.ctxEvents_CopyMacToClipboard.Text = "Copy &MAC ID to Clipboard";
      this.ctxEvents_CopyMacToClipboard.Click += new System.EventHandler(this.ctxEvents_CopyMacToClipboard_Click);
      // 
      // ctxEvents_CopyIpToClipboard
      // 
      this.ctxEvents_CopyIpToClipboard.Enabled = false;
      this.ctxEvents_CopyIpToClipboard.Name = "ctxEvents_CopyIpToClipboard";
      this.ctxEvents_CopyIpToClipboard.Size = new System.Drawing.Size(215, 22);
      this.ctxEvents_CopyIpToClipboard.Text = "Copy &IP to Clipboard";
      this.ctxEvents_CopyIpToClipboard.Click += new System.EventHandler(this.ctxEvents_CopyIpToClipboard_Click);
      // 
      // imlImages
      // 
      this.imlImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.imlImages.ImageSize = new System.Drawing.Size(16, 16);
      this.imlImages.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // splitContainer
      // 
      this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.splitContainer.Location = new System.Drawing.Point(0, 0);
      this.splitContainer.Name = "splitContainer";
      this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainer.Panel1
      // 
      this.splitContainer.Panel1.Controls.Add(this.lvwEvents);
      this.splitContainer.Panel1.Controls.Add(this.gradientPanel1);
      this.splitContainer.Panel1.Controls.Add(this.graToolBarShadow);
      this.splitContainer.Panel1.Controls.Add(this.tbrMain);
      // 
      // splitContainer.Panel2
      // 
      this.splitContainer.Panel2.Controls.Add(this.panel1);
      this.splitContainer.Size = new System.Drawing.Size(800, 510);
      this.splitContainer.SplitterDistance = 436;
      this.splitContainer.TabIndex = 1;
      // 
      // gradientPanel1
      // 
      this.gradientPanel1.Angle = 90F;
      this.gradientPanel1.BackgroundImagePadding = new System.Drawing.Point(6, 6);
      this.gradientPanel1.BackgroundImageStyle = Velberex.Windows.Forms.ImageStyle.Stretch;
      this.gradientPanel1.BorderStyle = Velberex.Windows.Forms.BorderedPanelBorderStyle.None;
      this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.gradientPanel1.EndColor = System.Drawing.Color.LightGray;
      this.gradientPanel1.Location = new System.Drawing.Point(0, 430);
      this.gradientPanel1.Name = "gradientPanel1";
      this.gradientPanel1.ShowGradient = true;
      this.gradientPanel1.Size = new System.Drawing.Size(800, 6);
      this.gradientPanel1.StartColor = System.Drawing.Color.White;
      this.gradientPanel1.TabIndex = 3;
      // 
      // graToolBarShadow
      // 
      this.graToolBarShadow.Angle = 90F;
      this.graToolBarShadow.BackgroundImagePadding = new System.Drawing.Point(6, 6);
      this.graToolBarShadow.BackgroundImageStyle = Velberex.Windows.Forms.ImageStyle.Stretch;
      this.graToolBarShadow.BorderStyle = Velberex.Windows.Forms.BorderedPanelBorderStyle.None;
      this.graToolBarShadow.Dock = System.Windows.Forms.DockStyle.Top;
      this.graToolBarShadow.EndColor = System.Drawing.Color.White;
      this.graToolBarShadow.Location = new System.Drawing.Point(0, 25);
      this.graToolBarShadow.Name = "graToolBarShadow";
      this.graToolBarShadow.ShowGradient = true;
      this.graToolBarShadow.Size = new System.Drawing.Size(800, 6);
      this.graToolBarShadow.StartColor = System.Drawing.Color.LightGray;
      this.graToolBarShadow.TabIndex = 2;
      // 
      // tbrMain
      // 
      this.tbrMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tbrMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbrMain_SendWakeEvent,
            this.tbrMain_Clear,
            this.tbrMain_Separator1,
            this.tbrMain_SendPingEvent});
      this.tbrMain.Location = new System.Drawing.Point(0, 0);
      this.tbrMain.Name = "tbrMain";
      this.tbrMain.Size = new System.Drawing.Size(800, 25);
      this.tbrMain.TabIndex = 1;
      this.tbrMain.Text = "toolStrip1";
      // 
      // tbrMain_SendWakeEvent
      // 
      this.tbrMain_SendWakeEvent.ImageRefString = "16;Wifi";
      this.tbrMain_SendWakeEvent.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tbrMain_SendWakeEvent.Name = "tbrMain_SendWakeEvent";
      this.tbrMain_SendWakeEvent.Size = new System.Drawing.Size(129, 22);
      this.tbrMain_SendWakeEvent.Text = "Send &Wake Event";
      this.tbrMain_SendWakeEvent.ToolTipText = "Send a wake event to the network to test any enabled Events...";
      this.tbrMain_SendWakeEvent.ButtonClick += new System.EventHandler(this.tbrMain_SendWakeEvent_ButtonClick);
      this.tbrMain_SendWakeEvent.DropDownOpening += new System.EventHandler(this.tbrMain_SendWakeEvent_DropDownOpening);
      // 
      // tbrMain_Clear
      // 
      this.tbrMain_Clear.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tbrMain_Clear.Enabled = false;
      this.tbrMain_Clear.ImageRefString = "16;Broom";
      this.tbrMain_Clear.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tbrMain_Clear.Name = "tbrMain_Clear";
      this.tbrMain_Clear.Size = new System.Drawing.Size(54, 22);
      this.tbrMain_Clear.Text = "&Clear";
      this.tbrMain_Clear.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
      this.tbrMain_Clear.ToolTipText = "Clear all logged events";
      this.tbrMain_Clear.Click += new System.EventHandler(this.tbrMain_Clear_Click);
      // 
      // tbrMain_Separator1
      // 
      this.tbrMain_Separator1.Name = "tbrMain_Separator1";
      this.tbrMain_Separator1.Size = new System.Drawing.Size(6, 25);
      // 
      // tbrMain_SendPingEvent
      // 
      this.tbrMain_SendPingEvent.ImageRefString = "16;WlanAntenna";
      this.tbrMain_SendPingEvent.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tbrMain_SendPingEvent.Name = "tbrMain_SendPingEvent";
      this.tbrMain_SendPingEvent.Size = new System.Drawing.Size(124, 22);
      this.tbrMain_SendPingEvent.Text = "Send &Ping Event";
      this.tbrMain_SendPingEvent.ToolTipText = "Send a ping event to the local machine to test any enabled Events...";
      this.tbrMain_SendPingEvent.ButtonClick += new System.EventHandler(this.tbrMain_SendPingEvent_ButtonClick);
      this.tbrMain_SendPingEvent.DropDownOpening += new System.EventHandler(this.tbrMain_SendPingEvent_DropDownOpening);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.labInformation);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(800, 70);
      this.panel1.TabIndex = 0;
      // 
      // labInformation
      // 
      this.labInformation.Location = new System.Drawing.Point(7, 6);
      this.labInformation.Name = "labInformation";
      this.labInformation.Size = new System.Drawing.Size(787, 58);
      this.labInformation.TabIndex = 0;
      this.labInformation.Text = "No information available.";
      // 
      // EventMonitor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(800, 510);
      this.Controls.Add(this.splitContainer);
      this.EscapeKeyAction = Velberex.Windows.Forms.FormAction.Close;
      this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.MinimumSize = new System.Drawing.Size(251, 139);
      this.Name = "EventMonitor";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Text = "Event Monitor";
      this.ApplyMetrics += new System.EventHandler<Velberex.Windows.Forms.ApplyMetricsEventArgs>(this.EventMonitor_ApplyMetrics);
      this.StoreMetrics += new System.EventHandler<Velberex.Windows.Forms.StoreMetricsEventArgs>(this.EventMonitor_StoreMetrics);
      this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.EventMonitor_HelpButtonClicked);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EventMonitor_FormClosing);
      this.Load += new System.EventHandler(this.EventMonitor_Load);
      this.ctxEvents.ResumeLayout(false);
      this.splitContainer.Panel1.ResumeLayout(false);
      this.splitContainer.Panel1.PerformLayout();
      this.splitContainer.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
      this.splitContainer.ResumeLayout(false);
      this.tbrMain.ResumeLayout(false);
      this.tbrMain.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    private Velberex.Windows.Forms.ListViewEx lvwEvents;
    private System.Windows.Forms.ColumnHeader lvwEvents_Time;
    private System.Windows.Forms.ColumnHeader lvwEvents_Event;
    private System.Windows.Forms.ImageList imlImages;
    private System.Windows.Forms.ContextMenuStrip ctxEvents;
    private Velberex.Windows.Forms.ToolStripMenuItemEx ctxEvents_CopyMacToClipboard;
    private System.Windows.Forms.SplitContainer splitContainer;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label labInformation;
    private Velberex.Windows.Forms.GradientPanel graToolBarShadow;
    private System.Windows.Forms.ToolStrip tbrMain;
    private Velberex.Windows.Forms.GradientPanel gradientPanel1;
    private System.Windows.Forms.ColumnHeader lvwEvents_Type;
    private Velberex.Windows.Forms.ToolStripSplitButtonEx tbrMain_SendWakeEvent;
    private Velberex.Windows.Forms.ToolStripButtonEx tbrMain_Clear;
    private System.Windows.Forms.ToolStripMenuItem ctxEvents_CopyIpToClipboard;
    private System.Windows.Forms.ColumnHeader lvwEvents_Size;
    private System.Windows.Forms.ColumnHeader lvwEvents_Source;
    private Velberex.Windows.Forms.ToolStripSplitButtonEx tbrMain_SendPingEvent;
    private System.Windows.Forms.ToolStripSeparator tbrMain_Separator1;
  }
}
