using Velberex.Windows.Forms;
using NT.Forms.Editors;

namespace NT.Core.Events
{
    partial class PingEventEditor : NT.Forms.Editors.BaseSettingsEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
            // Frees the designer container, which owns the context menu and tooltip components.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PingEventEditor));
			this.txtSourceIp = new System.Windows.Forms.TextBox();
			this.labSourceIp = new System.Windows.Forms.Label();
			this.labSourceIp_Info = new System.Windows.Forms.Label();
			this.cmdIpAddress_Presets = new Velberex.Windows.Forms.ButtonEx();
			this.ctxIpAddress_Presets = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolTipEx = new Velberex.Windows.Forms.ToolTipEx(this.components);
			this.numIgnoreInterval = new System.Windows.Forms.NumericUpDown();
			this.labIgnoreInterval = new System.Windows.Forms.Label();
			this.labIgnoreInterval_Info = new System.Windows.Forms.Label();
			this.chkIgnoreInterval_ResetOnPing = new Velberex.Windows.Forms.CheckBoxEx();
			((System.ComponentModel.ISupportInitialize)(this.numIgnoreInterval)).BeginInit();
			this.SuspendLayout();
			// 
			// txtSourceIp
			// 
			this.txtSourceIp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtSourceIp.Location = new System.Drawing.Point(86, 8);
			this.txtSourceIp.Name = "txtSourceIp";
			this.txtSourceIp.Size = new System.Drawing.Size(531, 25);
			this.txtSourceIp.TabIndex = 1;
			this.toolTipEx.SetToolTip(this.txtSourceIp, "The IP address the ping must have originated from to be considered a match");
			this.toolTipEx.SetTTEXTitle(this.txtSourceIp, "&Source IP");
			this.txtSourceIp.TextChanged += new System.EventHandler(this.txtSourceIp_TextChanged);
			// 
			// labSourceIp
			// 
			this.labSourceIp.Location = new System.Drawing.Point(-16, 11);
			this.labSourceIp.Name = "labSourceIp";
			this.labSourceIp.Size = new System.Drawing.Size(96, 18);
			this.labSourceIp.TabIndex = 0;
			this.labSourceIp.Text = "&Source IP";
			this.labSourceIp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTipEx.SetToolTip(this.labSourceIp, "The IP address the ping must have originated from to be considered a match");
			this.toolTipEx.SetTTEXTitle(this.labSourceIp, "&Source IP");
			// 
			// labSourceIp_Info
			// 
			this.labSourceIp_Info.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labSourceIp_Info.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labSourceIp_Info.Location = new System.Drawing.Point(85, 37);
			this.labSourceIp_Info.Name = "labSourceIp_Info";
			this.labSourceIp_Info.Size = new System.Drawing.Size(569, 42);
			this.labSourceIp_Info.TabIndex = 3;
			this.labSourceIp_Info.Text = "The event will only be matched if the ping is received from this IP address; leave" +
    " blank to match all pings sent to this machine from any source.";
			// 
			// cmdIpAddress_Presets
			// 
			this.cmdIpAddress_Presets.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.cmdIpAddress_Presets.Image = ((System.Drawing.Image)(resources.GetObject("cmdIpAddress_Presets.Image")));
			this.cmdIpAddress_Presets.ImageRefString = "16;Smartphone";
			this.cmdIpAddress_Presets.Location = new System.Drawing.Point(619, 6);
			this.cmdIpAddress_Presets.Name = "cmdIpAddress_Presets";
			this.cmdIpAddress_Presets.Size = new System.Drawing.Size(35, 29);
			this.cmdIpAddress_Presets.TabIndex = 2;
			this.toolTipEx.SetToolTip(this.cmdIpAddress_Presets, "The predefined list of devices that were added in the Device window [Key: F4].\r\n\r" +
        "\nDevices will only show within this list if they have been given an IP address.");
			this.toolTipEx.SetTTEXTitle(this.cmdIpAddress_Presets, "Devices");
			this.cmdIpAddress_Presets.UseVisualStyleBackColor = true;
			this.cmdIpAddress_Presets.Click += new System.EventHandler(this.cmdIpAddress_Presets_Click);
			// 
			// ctxIpAddress_Presets
			// 
			this.ctxIpAddress_Presets.Name = "ctxMacId_Presets";
			this.ctxIpAddress_Presets.Size = new System.Drawing.Size(61, 4);
			// 
			// toolTipEx
			// 
			this.toolTipEx.AutoPopDelay = 32766;
			this.toolTipEx.InitialDelay = 500;
			this.toolTipEx.OwnerDraw = true;
			this.toolTipEx.ReshowDelay = 100;
			this.toolTipEx.SubtitleColor = System.Drawing.SystemColors.HotTrack;
			// 
			// numIgnoreInterval
			// 
			this.numIgnoreInterval.Location = new System.Drawing.Point(86, 106);
			this.numIgnoreInterval.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.numIgnoreInterval.Name = "numIgnoreInterval";
			this.numIgnoreInterval.Size = new System.Drawing.Size(120, 25);
			this.numIgnoreInterval.TabIndex = 5;
			this.numIgnoreInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numIgnoreInterval.ValueChanged += new System.EventHandler(this.numIgnoreInterval_ValueChanged);
			// 
			// labIgnoreInterval
			// 
			this.labIgnoreInterval.Location = new System.Drawing.Point(-16, 108);
			this.labIgnoreInterval.Name = "labIgnoreInterval";
			this.labIgnoreInterval.Size = new System.Drawing.Size(96, 18);
			this.labIgnoreInterval.TabIndex = 4;
			this.labIgnoreInterval.Text = "&Ignore Time";
			this.labIgnoreInterval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labIgnoreInterval_Info
			// 
			this.labIgnoreInterval_Info.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labIgnoreInterval_Info.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labIgnoreInterval_Info.Location = new System.Drawing.Point(85, 134);
			this.labIgnoreInterval_Info.Name = "labIgnoreInterval_Info";
			this.labIgnoreInterval_Info.Size = new System.Drawing.Size(562, 142);
			this.labIgnoreInterval_Info.TabIndex = 6;
			this.labIgnoreInterval_Info.Text = resources.GetString("labIgnoreInterval_Info.Text");
			// 
			// chkIgnoreInterval_ResetOnPing
			// 
			this.chkIgnoreInterval_ResetOnPing.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.chkIgnoreInterval_ResetOnPing.Location = new System.Drawing.Point(107, 288);
			this.chkIgnoreInterval_ResetOnPing.Name = "chkIgnoreInterval_ResetOnPing";
			this.chkIgnoreInterval_ResetOnPing.Size = new System.Drawing.Size(552, 77);
			this.chkIgnoreInterval_ResetOnPing.TabIndex = 7;
			this.chkIgnoreInterval_ResetOnPing.Text = "&Reset Interval on each Ping";
			this.chkIgnoreInterval_ResetOnPing.TextDescription = resources.GetString("chkIgnoreInterval_ResetOnPing.TextDescription");
			this.chkIgnoreInterval_ResetOnPing.UseVisualStyleBackColor = true;
			this.chkIgnoreInterval_ResetOnPing.CheckedChanged += new System.EventHandler(this.chkIgnoreInterval_ResetOnPing_CheckedChanged);
			// 
			// PingEventEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkIgnoreInterval_ResetOnPing);
			this.Controls.Add(this.labIgnoreInterval_Info);
			this.Controls.Add(this.labIgnoreInterval);
			this.Controls.Add(this.numIgnoreInterval);
			this.Controls.Add(this.cmdIpAddress_Presets);
			this.Controls.Add(this.labSourceIp_Info);
			this.Controls.Add(this.labSourceIp);
			this.Controls.Add(this.txtSourceIp);
			this.Name = "PingEventEditor";
			this.Opening += new NT.Forms.Editors.BaseSettingsEditor.OpeningEventHandler(this.pingEventEditor_Opening);
			this.Closing += new NT.Forms.Editors.BaseSettingsEditor.ClosingEventHandler(this.pingEventEditor_Closing);
			((System.ComponentModel.ISupportInitialize)(this.numIgnoreInterval)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtSourceIp;
        private System.Windows.Forms.Label labSourceIp;
        private System.Windows.Forms.Label labSourceIp_Info;
        private Velberex.Windows.Forms.ButtonEx cmdIpAddress_Presets;
        private System.Windows.Forms.ContextMenuStrip ctxIpAddress_Presets;
        private Velberex.Windows.Forms.ToolTipEx toolTipEx;
        private System.Windows.Forms.NumericUpDown numIgnoreInterval;
        private System.Windows.Forms.Label labIgnoreInterval;
        private System.Windows.Forms.Label labIgnoreInterval_Info;
        private Velberex.Windows.Forms.CheckBoxEx chkIgnoreInterval_ResetOnPing;
    }
}
