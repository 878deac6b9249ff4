namespace NT.Forms
{
    partial class Devices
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Devices));
            this.tbrDevices = new System.Windows.Forms.ToolStrip();
            this.tbrDevices_Add = new Velberex.Windows.Forms.ToolStripButtonEx();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbrDevices_Remove = new Velberex.Windows.Forms.ToolStripButtonEx();
            this.lvwDevices = new Velberex.Windows.Forms.ListViewEx();
            this.lvwDevices_Name = new System.Windows.Forms.ColumnHeader();
            this.panelNoSelectedAction = new System.Windows.Forms.Panel();
            this.labelEx1 = new Velberex.Windows.Forms.LabelEx();
            this.headerLabel1 = new Velberex.Windows.Forms.HeaderLabel();
            this.panelDevice = new System.Windows.Forms.Panel();
            this.labProperties_Notes = new System.Windows.Forms.Label();
            this.txtProperties_Notes = new System.Windows.Forms.TextBox();
            this.labProperties_Ip = new System.Windows.Forms.Label();
            this.txtProperties_Ip = new System.Windows.Forms.TextBox();
            this.txtProperties_MacId_Codes = new Velberex.Windows.Forms.ButtonEx();
            this.ctxProperties_MacId_Codes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxProperties_MacId_Codes_MatchAll = new Velberex.Windows.Forms.ToolStripMenuItemEx();
            this.ctxProperties_MacId_Codes_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ctxProperties_MacId_Codes_Delimiter = new Velberex.Windows.Forms.ToolStripMenuItemEx();
            this.labProperties_MacId = new System.Windows.Forms.Label();
            this.txtProperties_Name = new System.Windows.Forms.TextBox();
            this.labProperties_Name = new System.Windows.Forms.Label();
            this.txtProperties_MacId = new System.Windows.Forms.TextBox();
            this.footer = new Velberex.Windows.Forms.Footer();
            this.sepDevices = new Velberex.Windows.Forms.Separator();
            this.toolTipEx = new Velberex.Windows.Forms.ToolTipEx(this.components);
            this.tbrDevices.SuspendLayout();
            this.panelNoSelectedAction.SuspendLayout();
            this.panelDevice.SuspendLayout();
            this.ctxProperties_MacId_Codes.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbrDevices
            // 
            this.tbrDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbrDevices.AutoSize = false;
            this.tbrDevices.Dock = System.Windows.Forms.DockStyle.None;
            this.tbrDevices.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tbrDevices.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tbrDevices.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbrDevices_Add,
            this.toolStripSeparator1,
            this.tbrDevices_Remove});
            this.tbrDevices.Location = new System.Drawing.Point(12, 96);
            this.tbrDevices.Name = "tbrDevices";
            this.tbrDevices.Size = new System.Drawing.Size(280, 35);
            this.tbrDevices.TabIndex = 0;
            this.tbrDevices.Text = "toolStrip1";
            // 
            // tbrDevices_Add
            // 
            this.tbrDevices_Add.ImageRefString = "24;Plus";
            this.tbrDevices_Add.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbrDevices_Add.Name = "tbrDevices_Add";
            this.tbrDevices_Add.Size = new System.Drawing.Size(95, 32);
            this.tbrDevices_Add.Text = "&Add Device";
            this.tbrDevices_Add.ToolTipText = "Add a new device to the list";
            this.tbrDevices_Add.Click += new System.EventHandler(this.tbrDevices_Add_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            // 
            // tbrDevices_Remove
            // 
            this.tbrDevices_Remove.Enabled = false;
            this.tbrDevices_Remove.ImageRefString = "24;Minus";
            this.tbrDevices_Remove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbrDevices_Remove.Name = "tbrDevices_Remove";
            this.tbrDevices_Remove.Size = new System.Drawing.Size(125, 32);
            this.tbrDevices_Remove.Text = "&Remove Selected";
            this.tbrDevices_Remove.ToolTipText = "Remove the selected device from the list";
            this.tbrDevices_Remove.Click += new System.EventHandler(this.tbrDevices_Remove_Click);
            // 
            // lvwDevices
            // 
            this.lvwDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwDevices.CheckBoxes = true;
            this.lvwDevices.ColumnAutoFillIndex = 0;
            this.lvwDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvwDevices_Name});
            this.lvwDevices.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lvwDevices.FullRowSelect = true;
            this.lvwDevices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwDevices.Location = new System.Drawing.Point(12, 133);
            this.lvwDevices.MultiSelect = false;
            this.lvwDevices.Name = "lvwDevices";
            this.lvwDevices.Size = new System.Drawing.Size(280, 294);
            this.lvwDevices.TabIndex = 1;
            this.lvwDevices.UseCompatibleStateImageBehavior = false;
            this.lvwDevices.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwDevices_ItemChecked);
            this.lvwDevices.SelectedIndexChanged += new System.EventHandler(this.lvwDevices_SelectedIndexChanged);
            // 
            // lvwDevices_Name
            // 
            this.lvwDevices_Name.Text = "Devices";
            this.lvwDevices_Name.Width = 240;
            // 
            // panelNoSelectedAction
            // 
            this.panelNoSelectedAction.Controls.Add(this.labelEx1);
            this.panelNoSelectedAction.Controls.Add(this.headerLabel1);
            this.panelNoSelectedAction.Location = new System.Drawing.Point(298, 133);
            this.panelNoSelectedAction.Name = "panelNoSelectedAction";
            this.panelNoSelectedAction.Size = new System.Drawing.Size(380, 295);
            this.panelNoSelectedAction.TabIndex = 9;
            this.panelNoSelectedAction.Visible = false;
            // 
            // labelEx1
            // 
            this.labelEx1.Image = null;
            this.labelEx1.Location = new System.Drawing.Point(18, 41);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(585, 100);
            this.labelEx1.TabIndex = 1;
            this.labelEx1.Text = "Please add or select a Device on the left.";
            // 
            // headerLabel1
            // 
            this.headerLabel1.AutoSize = true;
            this.headerLabel1.BackColor = System.Drawing.SystemColors.Control;
            this.headerLabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.headerLabel1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.headerLabel1.Image = null;
            this.headerLabel1.Location = new System.Drawing.Point(5, 3);
            this.headerLabel1.Name = "headerLabel1";
            this.headerLabel1.Size = new System.Drawing.Size(2260, 329);
            this.headerLabel1.TabIndex = 0;
            this.headerLabel1.Text = "No Device Selected";
            // 
            // panelDevice
            // 
            this.panelDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDevice.Controls.Add(this.labProperties_Notes);
            this.panelDevice.Controls.Add(this.txtProperties_Notes);
            this.panelDevice.Controls.Add(this.labProperties_Ip);
            this.panelDevice.Controls.Add(this.txtProperties_Ip);
            this.panelDevice.Controls.Add(this.txtProperties_MacId_Codes);
            this.panelDevice.Controls.Add(this.labProperties_MacId);
            this.panelDevice.Controls.Add(this.txtProperties_Name);
            this.panelDevice.Controls.Add(this.labProperties_Name);
            this.panelDevice.Controls.Add(this.txtProperties_MacId);
            this.panelDevice.Location = new System.Drawing.Point(298, 133);
            this.panelDevice.Name = "panelDevice";
            this.panelDevice.Size = new System.Drawing.Size(374, 295);
            this.panelDevice.TabIndex = 10;
            this.panelDevice.Visible = false;
            // 
            // labProperties_Notes
            // 
            this.labProperties_Notes.Location = new System.Drawing.Point(7, 108);
            this.labProperties_Notes.Name = "labProperties_Notes";
            this.labProperties_Notes.Size = new System.Drawing.Size(63, 21);
            this.labProperties_Notes.TabIndex = 7;
            this.labProperties_Notes.Text = "N&otes";
            this.labProperties_Notes.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTipEx.SetToolTip(this.labProperties_Notes, "Any optional notes for the device.");
            this.toolTipEx.SetTTEXTitle(this.labProperties_Notes, "Notes");
            // 
            // txtProperties_Notes
            // 
            this.txtProperties_Notes.Location = new System.Drawing.Point(77, 105);
            this.txtProperties_Notes.Multiline = true;
            this.txtProperties_Notes.Name = "txtProperties_Notes";
            this.txtProperties_Notes.PlaceholderText = "optional notes...";
            this.txtProperties_Notes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtProperties_Notes.Size = new System.Drawing.Size(268, 166);
            this.txtProperties_Notes.TabIndex = 8;
            this.toolTipEx.SetToolTip(this.txtProperties_Notes, "Any optional notes for the device.");
            this.toolTipEx.SetTTEXTitle(this.txtProperties_Notes, "Notes");
            this.txtProperties_Notes.TextChanged += new System.EventHandler(this.txtProperties_Notes_TextChanged);
            // 
            // labProperties_Ip
            // 
            this.labProperties_Ip.Location = new System.Drawing.Point(7, 77);
            this.labProperties_Ip.Name = "labProperties_Ip";
            this.labProperties_Ip.Size = new System.Drawing.Size(63, 21);
            this.labProperties_Ip.TabIndex = 5;
            this.labProperties_Ip.Text = "&IP";
            this.labProperties_Ip.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTipEx.SetToolTip(this.labProperties_Ip, resources.GetString("labProperties_Ip.ToolTip"));
            this.toolTipEx.SetTTEXSubTitle(this.labProperties_Ip, "optional");
            this.toolTipEx.SetTTEXTitle(this.labProperties_Ip, "Device IP Address");
            // 
            // txtProperties_Ip
            // 
            this.txtProperties_Ip.Location = new System.Drawing.Point(77, 74);
            this.txtProperties_Ip.Name = "txtProperties_Ip";
            this.txtProperties_Ip.PlaceholderText = "enter the device's optional ip address...";
            this.txtProperties_Ip.Size = new System.Drawing.Size(268, 25);
            this.txtProperties_Ip.TabIndex = 6;
            this.toolTipEx.SetToolTip(this.txtProperties_Ip, "The IP Address of the device.\r\n\r\nThis is entirely optional; if it is entered, then any area of Network Trigger that can have an IP Address specified will allow you to easily specify this Device's IP.");
            this.toolTipEx.SetTTEXSubTitle(this.txtProperties_Ip, "optional");
            this.toolTipEx.SetTTEXTitle(this.txtProperties_Ip, "Device IP Address");
            this.txtProperties_Ip.TextChanged += new System.EventHandler(this.txtProperties_Ip_TextChanged);
            // 
            // txtProperties_MacId_Codes
            // 
            this.txtProperties_MacId_Codes.ContextMenuStrip = this.ctxProperties_MacId_Codes;
            this.txtProperties_MacId_Codes.Image = ((System.Drawing.Image)(resources.GetObject("txtProperties_MacId_Codes.Image")));
            this.txtProperties_MacId_Codes.ImageRefString = "16;SymbolPercent";
            this.txtProperties_MacId_Codes.Location = new System.Drawing.Point(309, 42);
            this.txtProperties_MacId_Codes.Name = "txtProperties_MacId_Codes";
            this.txtProperties_MacId_Codes.Size = new System.Drawing.Size(37, 27);
            this.txtProperties_MacId_Codes.TabIndex = 4;
            this.toolTipEx.SetToolTip(this.txtProperties_MacId_Codes, "Common regular expression codes that can be inserted at the text caret's current position.");
            this.toolTipEx.SetTTEXTitle(this.txtProperties_MacId_Codes, "Regular Expression Codes");
            this.txtProperties_MacId_Codes.UseVisualStyleBackColor = true;
            this.txtProperties_MacId_Codes.Visible = false;
            // 
            // ctxProperties_MacId_Codes
            // 
            this.ctxProperties_MacId_Codes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxProperties_MacId_Codes_MatchAll,
            this.ctxProperties_MacId_Codes_Separator1,
            this.ctxProperties_MacId_Codes_Delimiter});
            this.ctxProperties_MacId_Codes.Name = "ctxProperties_MacId_Codes";
            this.ctxProperties_MacId_Codes.Size = new System.Drawing.Size(126, 54);
            // 
            // ctxProperties_MacId_Codes_MatchAll
            // 
            this.ctxProperties_MacId_Codes_MatchAll.Image = null;
            this.ctxProperties_MacId_Codes_MatchAll.Name = "ctxProperties_MacId_Codes_MatchAll";
            this.ctxProperties_MacId_Codes_MatchAll.Size = new System.Drawing.Size(125, 22);
            this.ctxProperties_MacId_Codes_MatchAll.Tag = ".*";
            this.ctxProperties_MacId_Codes_MatchAll.Text = "Match &All";
            this.ctxProperties_MacId_Codes_MatchAll.Click += new System.EventHandler(this.ctxProperties_MacId_Codes_Code_Click);
            // 
            // ctxProperties_MacId_Codes_Separator1
            // 
            this.ctxProperties_MacId_Codes_Separator1.Name = "ctxProperties_MacId_Codes_Separator1";
            this.ctxProperties_MacId_Codes_Separator1.Size = new System.Drawing.Size(122, 6);
            // 
            // ctxProperties_MacId_Codes_Delimiter
            // 
            this.ctxProperties_MacId_Codes_Delimiter.Image = null;
            this.ctxProperties_MacId_Codes_Delimiter.Name = "ctxProperties_MacId_Codes_Delimiter";
            this.ctxProperties_MacId_Codes_Delimiter.Size = new System.Drawing.Size(125, 22);
            this.ctxProperties_MacId_Codes_Delimiter.Tag = ":";
            this.ctxProperties_MacId_Codes_Delimiter.Text = "&Delimiter";
            this.ctxProperties_MacId_Codes_Delimiter.Click += new System.EventHandler(this.ctxProperties_MacId_Codes_Code_Click);
            // 
            // labProperties_MacId
            // 
            this.labProperties_MacId.Location = new System.Drawing.Point(7, 46);
            this.labProperties_MacId.Name = "labProperties_MacId";
            this.labProperties_MacId.Size = new System.Drawing.Size(63, 21);
            this.labProperties_MacId.TabIndex = 2;
            this.labProperties_MacId.Text = "&Mac ID";
            this.labProperties_MacId.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTipEx.SetToolTip(this.labProperties_MacId, "The MAC ID (also known as MAC Address) for the device to match, using a semi-colon : character as a delimiter between each pair of characters.");
            this.toolTipEx.SetTTEXTitle(this.labProperties_MacId, "Device MAC ID");
            // 
            // txtProperties_Name
            // 
            this.txtProperties_Name.Location = new System.Drawing.Point(77, 12);
            this.txtProperties_Name.Name = "txtProperties_Name";
            this.txtProperties_Name.PlaceholderText = "enter an optional name for your reference...";
            this.txtProperties_Name.Size = new System.Drawing.Size(268, 25);
            this.txtProperties_Name.TabIndex = 1;
            this.toolTipEx.SetToolTip(this.txtProperties_Name, "The name for the Device.\r\n\r\nThis is used purely as your reference; it provides no functionality changes.");
            this.toolTipEx.SetTTEXSubTitle(this.txtProperties_Name, "optional");
            this.toolTipEx.SetTTEXTitle(this.txtProperties_Name, "Device Name");
            this.txtProperties_Name.TextChanged += new System.EventHandler(this.txtProperties_Name_TextChanged);
            // 
            // labProperties_Name
            // 
            this.labProperties_Name.Location = new System.Drawing.Point(7, 15);
            this.labProperties_Name.Name = "labProperties_Name";
            this.labProperties_Name.Size = new System.Drawing.Size(63, 21);
            this.labProperties_Name.TabIndex = 0;
            this.labProperties_Name.Text = "&Name";
            this.labProperties_Name.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTipEx.SetToolTip(this.labProperties_Name, "The name for the Device.\r\n\r\nThis is used purely as your reference; it provides no functionality changes.");
            this.toolTipEx.SetTTEXSubTitle(this.labProperties_Name, "optional");
            this.toolTipEx.SetTTEXTitle(this.labProperties_Name, "Device Name");
            // 
            // txtProperties_MacId
            // 
            this.txtProperties_MacId.Location = new System.Drawing.Point(77, 43);
            this.txtProperties_MacId.Name = "txtProperties_MacId";
            this.txtProperties_MacId.PlaceholderText = "aa:bb:cc:dd:ee:ff";
            this.txtProperties_MacId.Size = new System.Drawing.Size(268, 25);
            this.txtProperties_MacId.TabIndex = 3;
            this.toolTipEx.SetToolTip(this.txtProperties_MacId, "The MAC ID (also known as MAC Address) for the device to match, using a semi-colon : character as a delimiter between each pair of characters.");
            this.toolTipEx.SetTTEXTitle(this.txtProperties_MacId, "Device MAC ID");
            this.txtProperties_MacId.TextChanged += new System.EventHandler(this.txtProperties_MacId_TextChanged);
            // 
            // footer
            // 
            this.footer.Angle = -90F;
            this.footer.BackgroundImagePadding = new System.Drawing.Point(6, 6);
            this.footer.BackgroundImageStyle = Velberex.Windows.Forms.ImageStyle.CenterLeft;
            this.footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footer.EndColor = System.Drawing.SystemColors.Control;
            this.footer.Location = new System.Drawing.Point(0, 439);
            this.footer.Name = "footer";
            this.footer.OkButtonText = "&Close";
            this.footer.PixelBorderColor = System.Drawing.SystemColors.Control;
            this.footer.ShowCancelButton = false;
            this.footer.ShowGradient = true;
            this.footer.ShowShadow = true;
            this.footer.Size = new System.Drawing.Size(673, 50);
            this.footer.StartColor = System.Drawing.SystemColors.ControlLight;
            this.footer.TabIndex = 2;
            this.footer.OkClicked += new System.EventHandler(this.footer_OkClicked);
            // 
            // sepDevices
            // 
            this.sepDevices.BackColor = System.Drawing.Color.Transparent;
            this.sepDevices.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.sepDevices.Image = ((System.Drawing.Image)(resources.GetObject("sepDevices.Image")));
            this.sepDevices.ImageRefString = "40;Smartphone";
            this.sepDevices.Location = new System.Drawing.Point(12, 12);
            this.sepDevices.Name = "sepDevices";
            this.sepDevices.Size = new System.Drawing.Size(644, 71);
            this.sepDevices.TabIndex = 17;
            this.sepDevices.Text = "Devices";
            this.sepDevices.TextDescription = resources.GetString("sepDevices.TextDescription");
            this.sepDevices.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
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
            // Devices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(673, 489);
            this.Controls.Add(this.sepDevices);
            this.Controls.Add(this.footer);
            this.Controls.Add(this.tbrDevices);
            this.Controls.Add(this.lvwDevices);
            this.Controls.Add(this.panelDevice);
            this.Controls.Add(this.panelNoSelectedAction);
            this.EscapeKeyAction = Velberex.Windows.Forms.FormAction.Close;
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(689, 999999);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(689, 528);
            this.Name = "Devices";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Devices";
            this.ApplyMetrics += new System.EventHandler<Velberex.Windows.Forms.ApplyMetricsEventArgs>(this.Devices_ApplyMetrics);
            this.StoreMetrics += new System.EventHandler<Velberex.Windows.Forms.StoreMetricsEventArgs>(this.Devices_StoreMetrics);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.Devices_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Devices_FormClosing);
            this.Load += new System.EventHandler(this.Devices_Load);
            this.tbrDevices.ResumeLayout(false);
            this.tbrDevices.PerformLayout();
            this.panelNoSelectedAction.ResumeLayout(false);
            this.panelNoSelectedAction.PerformLayout();
            this.panelDevice.ResumeLayout(false);
            this.panelDevice.PerformLayout();
            this.ctxProperties_MacId_Codes.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip tbrDevices;
        private Velberex.Windows.Forms.ToolStripButtonEx tbrDevices_Remove;
        private Velberex.Windows.Forms.ListViewEx lvwDevices;
        private System.Windows.Forms.ColumnHeader lvwDevices_Name;
        private System.Windows.Forms.Panel panelNoSelectedAction;
        private Velberex.Windows.Forms.LabelEx labelEx1;
        private Velberex.Windows.Forms.HeaderLabel headerLabel1;
        private System.Windows.Forms.Panel panelDevice;
        private System.Windows.Forms.TextBox txtProperties_MacId;
        private System.Windows.Forms.Label labProperties_MacId;
        private System.Windows.Forms.TextBox txtProperties_Name;
        private System.Windows.Forms.Label labProperties_Name;
        private Velberex.Windows.Forms.Footer footer;
        private Velberex.Windows.Forms.ToolStripButtonEx tbrDevices_Add;
        private Velberex.Windows.Forms.Separator sepDevices;
        private Velberex.Windows.Forms.ToolTipEx toolTipEx;
        private Velberex.Windows.Forms.ButtonEx txtProperties_MacId_Codes;
        private System.Windows.Forms.ContextMenuStrip ctxProperties_MacId_Codes;
        private Velberex.Windows.Forms.ToolStripMenuItemEx ctxProperties_MacId_Codes_MatchAll;
        private System.Windows.Forms.ToolStripSeparator ctxProperties_MacId_Codes_Separator1;
        private Velberex.Windows.Forms.ToolStripMenuItemEx ctxProperties_MacId_Codes_Delimiter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Label labProperties_Ip;
        private System.Windows.Forms.TextBox txtProperties_Ip;
        private System.Windows.Forms.Label labProperties_Notes;
        private System.Windows.Forms.TextBox txtProperties_Notes;
    }
}
