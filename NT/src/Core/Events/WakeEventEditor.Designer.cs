using Velberex.Network.WakeOnLan;
using Velberex.Windows.Forms;

namespace NT.Core.Events;

/// <summary>PARTIAL CLASS: Provides rudimentary control over the WakeEventEditor class.</summary>
public partial class WakeEventEditor
{
    private System.ComponentModel.IContainer components = null!;
    private System.Windows.Forms.Label labName = null!;
    private System.Windows.Forms.TextBox txtName = null!;
    private System.Windows.Forms.TextBox txtMacId = null!;
    private System.Windows.Forms.Label labMacId = null!;
    private System.Windows.Forms.ContextMenuStrip ctxMacId_Presets = null!;
    private System.Windows.Forms.Label label1 = null!;
    private ButtonEx cmdMacId_Presets = null!;
    private ToolTipEx toolTipEx = null!;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>PARTIAL CLASS: Provides the InitializeComponent() method.</summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NT.Core.Events.WakeEventEditor));
        this.labName = new System.Windows.Forms.Label();
        this.txtName = new System.Windows.Forms.TextBox();
        this.txtMacId = new System.Windows.Forms.TextBox();
        this.labMacId = new System.Windows.Forms.Label();
        this.ctxMacId_Presets = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.label1 = new System.Windows.Forms.Label();
        this.cmdMacId_Presets = new Velberex.Windows.Forms.ButtonEx();
        this.toolTipEx = new Velberex.Windows.Forms.ToolTipEx(this.components);
        this.SuspendLayout();
        // 
        // labName
        // 
        this.labName.Location = new System.Drawing.Point(-12, 11);
        this.labName.Name = "labName";
        this.labName.Size = new System.Drawing.Size(73, 19);
        this.labName.TabIndex = 0;
        this.labName.Text = "&Name";
        this.labName.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.toolTipEx.SetToolTip(this.labName, "The optional name of the device; this is purely used for information purposes an" +
                "d has no impact on functionality.");
        this.toolTipEx.SetTTEXTitle(this.labName, "&Name");
        // 
        // txtName
        // 
        this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.txtName.Location = new System.Drawing.Point(67, 8);
        this.txtName.Name = "txtName";
        this.txtName.PlaceholderText = "optional name of the device...";
        this.txtName.Size = new System.Drawing.Size(584, 25);
        this.txtName.TabIndex = 1;
        this.toolTipEx.SetToolTip(this.txtName, "The optional name of the device; this is purely used for information purposes an" +
                "d has no impact on functionality.");
        this.toolTipEx.SetTTEXTitle(this.txtName, "&Name");
        this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
        // 
        // txtMacId
        // 
        this.txtMacId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.txtMacId.Location = new System.Drawing.Point(67, 41);
        this.txtMacId.Name = "txtMacId";
        this.txtMacId.PlaceholderText = "AA:BB:CC:11:22:33";
        this.txtMacId.Size = new System.Drawing.Size(544, 25);
        this.txtMacId.TabIndex = 3;
        this.txtMacId.TextChanged += new System.EventHandler(this.txtMacId_TextChanged);
        // 
        // labMacId
        // 
        this.labMacId.Location = new System.Drawing.Point(-12, 44);
        this.labMacId.Name = "labMacId";
        this.labMacId.Size = new System.Drawing.Size(73, 19);
        this.labMacId.TabIndex = 2;
        this.labMacId.Text = "&Mac ID";
        this.labMacId.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // ctxMacId_Presets
        // 
        this.ctxMacId_Presets.Name = "ctxMacId_Presets";
        this.ctxMacId_Presets.Size = new System.Drawing.Size(61, 4);
        // 
        // label1
        // 
        this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.label1.Location = new System.Drawing.Point(67, 71);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(324, 22);
        this.label1.TabIndex = 5;
        this.label1.Text = "Use a blank MAC ID to match all wake events.";
        // 
        // cmdMacId_Presets
        // 
        this.cmdMacId_Presets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cmdMacId_Presets.Image = ((System.Drawing.Image)(resources.GetObject("cmdMacId_Presets.Image")));
        this.cmdMacId_Presets.ImageRefString = "16;Smartphone";
        this.cmdMacId_Presets.Location = new System.Drawing.Point(617, 39);
        this.cmdMacId_Presets.Name = "cmdMacId_Presets";
        this.cmdMacId_Presets.Size = new System.Drawing.Size(35, 29);
        this.cmdMacId_Presets.TabIndex = 4;
        this.toolTipEx.SetToolTip(this.cmdMacId_Presets, "The predefined list of devices that were added in the Device window [Key: F4].\r\n" +
                "\r\nDevices will only show within this list if they have been given a MAC ID.");
        this.toolTipEx.SetTTEXTitle(this.cmdMacId_Presets, "Devices");
        this.cmdMacId_Presets.UseVisualStyleBackColor = true;
        this.cmdMacId_Presets.Click += new System.EventHandler(this.cmdMacId_Presets_Click);
        // 
        // toolTipEx
        // 
        this.toolTipEx.AutoPopDelay = 32766;
        this.toolTipEx.InitialDelay = 500;
        this.toolTipEx.OwnerDraw = true;
        this.toolTipEx.ReshowDelay = 100;
        this.toolTipEx.SubtitleColor = System.Drawing.SystemColors.HotTrack;
        // 
        // WakeEventEditor
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.cmdMacId_Presets);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.txtMacId);
        this.Controls.Add(this.labMacId);
        this.Controls.Add(this.txtName);
        this.Controls.Add(this.labName);
        this.Name = "WakeEventEditor";
        this.Size = new System.Drawing.Size(662, 417);
        this.Opening += new NT.Forms.Editors.BaseSettingsEditor.OpeningEventHandler(this.wakeEventEditor_Opening);
        this.Closing += new NT.Forms.Editors.BaseSettingsEditor.ClosingEventHandler(this.wakeEventEditor_Closing);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
