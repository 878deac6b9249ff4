using System.ComponentModel;
using Velberex.Windows.Forms;
using NT.Settings;

namespace NT.Core.Actions;

partial class PingActionEditor
{
	private IContainer components = null!;

	private OpenFileDialog dlgOpen = null!;
	private ToolTipEx toolTipEx = null!;
	private Label labIpAddress = null!;
	private TextBox txtIpAddress = null!;
	private TextBox txtName = null!;
	private Label labName = null!;
	private Label labSendCount = null!;
	private NumericUpDown numSendCount = null!;
	private ButtonEx cmdTestWake = null!;
	private ButtonEx cmdIpAddress_Presets = null!;
	private ContextMenuStrip ctxIpAddress_Presets = null!;
	private CheckBoxEx chkRelayIpFromPingEvent = null!;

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
		components = new Container();
		var resources = new ComponentResourceManager(typeof(PingActionEditor));
		dlgOpen = new OpenFileDialog();
		toolTipEx = new ToolTipEx(components);
		labIpAddress = new Label();
		txtIpAddress = new TextBox();
		txtName = new TextBox();
		labName = new Label();
		labSendCount = new Label();
		numSendCount = new NumericUpDown();
		cmdTestWake = new ButtonEx();
		cmdIpAddress_Presets = new ButtonEx();
		ctxIpAddress_Presets = new ContextMenuStrip(components);
		chkRelayIpFromPingEvent = new CheckBoxEx();
		((ISupportInitialize)numSendCount).BeginInit();
		SuspendLayout();
		// 
		// dlgOpen
		// 
		dlgOpen.AddExtension = false;
		// 
		// toolTipEx
		// 
		toolTipEx.AutoPopDelay = 32766;
		toolTipEx.EndColor = Color.Gainsboro;
		toolTipEx.InitialDelay = 500;
		toolTipEx.OwnerDraw = true;
		toolTipEx.ReshowDelay = 100;
		toolTipEx.SubtitleColor = SystemColors.HotTrack;
		// 
		// labIpAddress
		// 
		labIpAddress.Location = new Point(0, 45);
		labIpAddress.Name = "labIpAddress";
		labIpAddress.Size = new Size(80, 20);
		labIpAddress.TabIndex = 2;
		labIpAddress.Text = "&IP Address";
		labIpAddress.TextAlign = ContentAlignment.MiddleRight;
		toolTipEx.SetToolTip(labIpAddress, "The IP Address of the device that should be pungered when the Event is triggered.");
		toolTipEx.SetTTEXTitle(labIpAddress, "&IP Address");
		// 
		// txtIpAddress
		// 
		txtIpAddress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		txtIpAddress.Location = new Point(86, 40);
		txtIpAddress.Name = "txtIpAddress";
		txtIpAddress.PlaceholderText = "123.456.789.012, host.example ...";
		txtIpAddress.Size = new Size(353, 25);
		txtIpAddress.TabIndex = 3;
		toolTipEx.SetToolTip(txtIpAddress, "The IP Address of the device that should be pungered when the Event is triggered.");
		toolTipEx.SetTTEXTitle(txtIpAddress, "&Mac ID");
		txtIpAddress.TextChanged += txtIpAddress_TextChanged;
		// 
		// txtName
		// 
		txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		txtName.Location = new Point(86, 8);
		txtName.Name = "txtName";
		txtName.PlaceholderText = "optional name of the device...";
		txtName.Size = new Size(568, 25);
		txtName.TabIndex = 1;
		toolTipEx.SetToolTip(txtName, "The optional name of the device to ping; this is purely used for information purposes and has no impact on functionality.");
		toolTipEx.SetTTEXTitle(txtName, "&Name");
		txtName.TextChanged += txtName_TextChanged;
		// 
		// labName
		// 
		labName.Location = new Point(17, 12);
		labName.Name = "labName";
		labName.Size = new Size(63, 20);
		labName.TabIndex = 0;
		labName.Text = "&Name";
		labName.TextAlign = ContentAlignment.MiddleRight;
		toolTipEx.SetToolTip(labName, "The optional name of the device to ping; this is purely used for information purposes and has no impact on functionality.");
		toolTipEx.SetTTEXTitle(labName, "&Name");
		// 
		// labSendCount
		// 
		labSendCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		labSendCount.Location = new Point(480, 46);
		labSendCount.Name = "labSendCount";
		labSendCount.Size = new Size(89, 20);
		labSendCount.TabIndex = 5;
		labSendCount.Text = "Send &Count";
		labSendCount.TextAlign = ContentAlignment.MiddleRight;
		toolTipEx.SetToolTip(labSendCount, "The total number of times to send the ping packet to the device.");
		toolTipEx.SetTTEXTitle(labSendCount, "Send &Count");
		// 
		// numSendCount
		// 
		numSendCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		numSendCount.Location = new Point(575, 43);
		numSendCount.Maximum = new decimal(new int[] { 1024, 0, 0, 0 });
		numSendCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
		numSendCount.Name = "numSendCount";
		numSendCount.Size = new Size(79, 25);
		numSendCount.TabIndex = 6;
		numSendCount.TextAlign = HorizontalAlignment.Center;
		toolTipEx.SetToolTip(numSendCount, "The total number of times to send the ping packet to the device.");
		toolTipEx.SetTTEXTitle(numSendCount, "Send &Count");
		numSendCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
		numSendCount.ValueChanged += numSendCount_ValueChanged;
		// 
		// cmdTestWake
		// 
		cmdTestWake.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		cmdTestWake.Location = new Point(554, 378);
		cmdTestWake.Name = "cmdTestWake";
		cmdTestWake.Size = new Size(100, 31);
		cmdTestWake.TabIndex = 7;
		cmdTestWake.Text = "Test &Ping";
		toolTipEx.SetToolTip(cmdTestWake, "Send a ping packet to the device above to see whether it works.");
		cmdTestWake.UseVisualStyleBackColor = true;
		cmdTestWake.Click += cmdTestWake_Click;
		// 
		// cmdIpAddress_Presets
		// 
		cmdIpAddress_Presets.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		cmdIpAddress_Presets.Image = (Image)resources.GetObject("cmdIpAddress_Presets.Image");
		cmdIpAddress_Presets.ImageRefString = "16;Smartphone";
		cmdIpAddress_Presets.Location = new Point(442, 38);
		cmdIpAddress_Presets.Name = "cmdIpAddress_Presets";
		cmdIpAddress_Presets.Size = new Size(35, 29);
		cmdIpAddress_Presets.TabIndex = 4;
		toolTipEx.SetToolTip(cmdIpAddress_Presets, "The predefined list of devices that were added in the Device window [Key: F4].\r\n\r\nDevices will only show within this list if they have been given an IP Address.");
		toolTipEx.SetTTEXTitle(cmdIpAddress_Presets, "Devices");
		cmdIpAddress_Presets.UseVisualStyleBackColor = true;
		cmdIpAddress_Presets.Click += cmdIpAddress_Presets_Click;
		// 
		// ctxIpAddress_Presets
		// 
		ctxIpAddress_Presets.Name = "ctxMacId_Presets";
		ctxIpAddress_Presets.Size = new Size(61, 4);
		// 
		// chkRelayIpFromPingEvent
		// 
		chkRelayIpFromPingEvent.Location = new Point(86, 81);
		chkRelayIpFromPingEvent.Name = "chkRelayIpFromPingEvent";
		chkRelayIpFromPingEvent.Size = new Size(391, 62);
		chkRelayIpFromPingEvent.TabIndex = 9;
		chkRelayIpFromPingEvent.Text = "Relay IP from Ping Event";
		chkRelayIpFromPingEvent.TextDescription = "If the parent Event is a Ping Event, use its received IP as the address to send this Ping Action to.";
		chkRelayIpFromPingEvent.UseVisualStyleBackColor = true;
		chkRelayIpFromPingEvent.CheckedChanged += chkRelayIpFromPingEvent_CheckedChanged;
		// 
		// PingActionEditor
		// 
		AutoScaleDimensions = new SizeF(7F, 17F);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(chkRelayIpFromPingEvent);
		Controls.Add(cmdIpAddress_Presets);
		Controls.Add(cmdTestWake);
		Controls.Add(numSendCount);
		Controls.Add(labSendCount);
		Controls.Add(txtName);
		Controls.Add(labName);
		Controls.Add(txtIpAddress);
		Controls.Add(labIpAddress);
		Name = "PingActionEditor";
		Size = new Size(662, 417);
		Opening += wakeActionEditor_Opening;
		Closing += wakeActionEditor_Closing;
		((ISupportInitialize)numSendCount).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
