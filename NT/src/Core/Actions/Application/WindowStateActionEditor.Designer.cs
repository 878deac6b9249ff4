namespace NT.Core.Actions.Application
{
	partial class WindowStateActionEditor
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowStateActionEditor));
            this.labAction = new System.Windows.Forms.Label();
            this.cboAction = new Velberex.Windows.Forms.Controls.Metro.MetroComboBox();
            this.panelNoOptions = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelPosition = new System.Windows.Forms.Panel();
            this.cmdPosition_Get = new Velberex.Windows.Forms.ButtonEx();
            this.cmdPosition_Set = new Velberex.Windows.Forms.ButtonEx();
            this.numPosition_Height = new System.Windows.Forms.NumericUpDown();
            this.labPosition_Height = new System.Windows.Forms.Label();
            this.numPosition_Width = new System.Windows.Forms.NumericUpDown();
            this.numPosition_Top = new System.Windows.Forms.NumericUpDown();
            this.labPosition_Top = new System.Windows.Forms.Label();
            this.numPosition_Left = new System.Windows.Forms.NumericUpDown();
            this.labPosition_Width = new System.Windows.Forms.Label();
            this.labPosition_Left = new System.Windows.Forms.Label();
            this.labWindow = new System.Windows.Forms.Label();
            this.txtWindow = new System.Windows.Forms.TextBox();
            this.cmdWindow = new Velberex.Windows.Forms.ButtonEx();
            this.separator1 = new Velberex.Windows.Forms.Separator();
            this.toolTipEx = new Velberex.Windows.Forms.ToolTipEx(this.components);
            this.panelNoOptions.SuspendLayout();
            this.panelPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPosition_Height)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPosition_Width)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPosition_Top)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPosition_Left)).BeginInit();
            this.SuspendLayout();
            // 
            // labAction
            // 
            this.labAction.Location = new System.Drawing.Point(17, 12);
            this.labAction.Name = "labAction";
            this.labAction.Size = new System.Drawing.Size(63, 20);
            this.labAction.TabIndex = 0;
            this.labAction.Text = "&Action";
            this.labAction.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTipEx.SetToolTip(this.labAction, "The Action to perform when the event has been triggered.");
            this.toolTipEx.SetTTEXTitle(this.labAction, "&Action");
            // 
            // cboAction
            // 
            this.cboAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboAction.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.cboAction.CueBanner = "no action selected";
            this.cboAction.CueBannerIfNoItems = "no actions available";
            this.cboAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboAction.DropDownHeight = 200;
            this.cboAction.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.cboAction.FormattingEnabled = true;
            this.cboAction.IntegralHeight = false;
            this.cboAction.Location = new System.Drawing.Point(86, 9);
            this.cboAction.Name = "cboAction";
            this.cboAction.Size = new System.Drawing.Size(568, 23);
            this.cboAction.TabIndex = 1;
            this.toolTipEx.SetToolTip(this.cboAction, "The Action to perform when the event has been triggered.");
            this.toolTipEx.SetTTEXTitle(this.cboAction, "&Action");
            this.cboAction.SelectedItemChanged += new System.EventHandler<Velberex.Windows.Forms.Controls.Metro.SelectedItemChangedEventArgs>(this.cboAction_SelectedItemChanged);
            // 
            // panelNoOptions
            // 
            this.panelNoOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelNoOptions.Controls.Add(this.label1);
            this.panelNoOptions.Location = new System.Drawing.Point(3, 75);
            this.panelNoOptions.Name = "panelNoOptions";
            this.panelNoOptions.Size = new System.Drawing.Size(656, 290);
            this.panelNoOptions.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label1.Location = new System.Drawing.Point(184, 134);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(288, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "No settings are available for the selected Action";
            // 
            // panelPosition
            // 
            this.panelPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPosition.Controls.Add(this.cmdPosition_Get);
            this.panelPosition.Controls.Add(this.cmdPosition_Set);
            this.panelPosition.Controls.Add(this.numPosition_Height);
            this.panelPosition.Controls.Add(this.labPosition_Height);
            this.panelPosition.Controls.Add(this.numPosition_Width);
            this.panelPosition.Controls.Add(this.numPosition_Top);
            this.panelPosition.Controls.Add(this.labPosition_Top);
            this.panelPosition.Controls.Add(this.numPosition_Left);
            this.panelPosition.Controls.Add(this.labPosition_Width);
            this.panelPosition.Controls.Add(this.labPosition_Left);
            this.panelPosition.Location = new System.Drawing.Point(3, 75);
            this.panelPosition.Name = "panelPosition";
            this.panelPosition.Size = new System.Drawing.Size(656, 290);
            this.panelPosition.TabIndex = 2;
            // 
            // cmdPosition_Get
            // 
            this.cmdPosition_Get.Location = new System.Drawing.Point(485, 10);
            this.cmdPosition_Get.Name = "cmdPosition_Get";
            this.cmdPosition_Get.Size = new System.Drawing.Size(64, 56);
            this.cmdPosition_Get.TabIndex = 9;
            this.cmdPosition_Get.Text = "&Get";
            this.toolTipEx.SetToolTip(this.cmdPosition_Get, "Gets the specified Window\'s location and dimensions and inserts them into the num" +
        "erical boxes.");
            this.cmdPosition_Get.UseVisualStyleBackColor = true;
            this.cmdPosition_Get.Click += new System.EventHandler(this.cmdPosition_Get_Click);
            // 
            // cmdPosition_Set
            // 
            this.cmdPosition_Set.Location = new System.Drawing.Point(554, 10);
            this.cmdPosition_Set.Name = "cmdPosition_Set";
            this.cmdPosition_Set.Size = new System.Drawing.Size(64, 56);
            this.cmdPosition_Set.TabIndex = 8;
            this.cmdPosition_Set.Text = "&Set";
            this.toolTipEx.SetToolTip(this.cmdPosition_Set, "Sets the specified Window\'s location and dimensions to the values entered within " +
        "the numerical boxes.\r\n\r\nWidth, nor Height can be (0) zero; they must both be pos" +
        "itive values.");
            this.cmdPosition_Set.UseVisualStyleBackColor = true;
            this.cmdPosition_Set.Click += new System.EventHandler(this.cmdPosition_Set_Click);
            // 
            // numPosition_Height
            // 
            this.numPosition_Height.Location = new System.Drawing.Point(328, 41);
            this.numPosition_Height.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.numPosition_Height.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPosition_Height.Name = "numPosition_Height";
            this.numPosition_Height.Size = new System.Drawing.Size(151, 25);
            this.numPosition_Height.TabIndex = 7;
            this.numPosition_Height.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTipEx.SetToolTip(this.numPosition_Height, "The height of the window, in pixels.");
            this.toolTipEx.SetTTEXTitle(this.numPosition_Height, "&Height");
            this.numPosition_Height.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numPosition_Height.ValueChanged += new System.EventHandler(this.numPosition_Height_ValueChanged);
            // 
            // labPosition_Height
            // 
            this.labPosition_Height.Location = new System.Drawing.Point(265, 43);
            this.labPosition_Height.Name = "labPosition_Height";
            this.labPosition_Height.Size = new System.Drawing.Size(57, 20);
            this.labPosition_Height.TabIndex = 6;
            this.labPosition_Height.Text = "&Height";
            this.labPosition_Height.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTipEx.SetToolTip(this.labPosition_Height, "The height of the window, in pixels.");
            this.toolTipEx.SetTTEXTitle(this.labPosition_Height, "&Height");
            // 
            // numPosition_Width
            // 
            this.numPosition_Width.Location = new System.Drawing.Point(83, 41);
            this.numPosition_Width.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.numPosition_Width.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPosition_Width.Name = "numPosition_Width";
            this.numPosition_Width.Size = new System.Drawing.Size(151, 25);
            this.numPosition_Width.TabIndex = 5;
            this.numPosition_Width.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTipEx.SetToolTip(this.numPosition_Width, "The width of the window, in pixels.");
            this.toolTipEx.SetTTEXTitle(this.numPosition_Width, "&Width");
            this.numPosition_Width.Value = new decimal(new int[] {
            700,
            0,
            0,
            0});
            this.numPosition_Width.ValueChanged += new System.EventHandler(this.numPosition_Width_ValueChanged);
            // 
            // numPosition_Top
            // 
            this.numPosition_Top.Location = new System.Drawing.Point(328, 10);
            this.numPosition_Top.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.numPosition_Top.Minimum = new decimal(new int[] {
            20000,
            0,
            0,
            -2147483648});
            this.numPosition_Top.Name = "numPosition_Top";
            this.numPosition_Top.Size = new System.Drawing.Size(151, 25);
            this.numPosition_Top.TabIndex = 3;
            this.numPosition_Top.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTipEx.SetToolTip(this.numPosition_Top, "The Top, or Y, position of the window, in pixels.");
            this.toolTipEx.SetTTEXTitle(this.numPosition_Top, "&Top Coordinate");
            this.numPosition_Top.ValueChanged += new System.EventHandler(this.numPosition_Top_ValueChanged);
            // 
            // labPosition_Top
            // 
            this.labPosition_Top.Location = new System.Drawing.Point(265, 12);
            this.labPosition_Top.Name = "labPosition_Top";
            this.labPosition_Top.Size = new System.Drawing.Size(57, 20);
            this.labPosition_Top.TabIndex = 2;
            this.labPosition_Top.Text = "&Top";
            this.labPosition_Top.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTipEx.SetToolTip(this.labPosition_Top, "The Top, or Y, position of the window, in pixels.");
            this.toolTipEx.SetTTEXTitle(this.labPosition_Top, "&Top Coordinate");
            // 
            // numPosition_Left
            // 
            this.numPosition_Left.Location = new System.Drawing.Point(83, 10);
            this.numPosition_Left.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.numPosition_Left.Minimum = new decimal(new int[] {
            20000,
            0,
            0,
            -2147483648});
            this.numPosition_Left.Name = "numPosition_Left";
            this.numPosition_Left.Size = new System.Drawing.Size(151, 25);
            this.numPosition_Left.TabIndex = 1;
            this.numPosition_Left.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTipEx.SetToolTip(this.numPosition_Left, "The Left, or X, position of the window, in pixels.");
            this.toolTipEx.SetTTEXTitle(this.numPosition_Left, "&Left Coordinate");
            this.numPosition_Left.ValueChanged += new System.EventHandler(this.numPosition_Left_ValueChanged);
            // 
            // labPosition_Width
            // 
            this.labPosition_Width.Location = new System.Drawing.Point(4, 43);
            this.labPosition_Width.Name = "labPosition_Width";
            this.labPosition_Width.Size = new System.Drawing.Size(73, 20);
            this.labPosition_Width.TabIndex = 4;
            this.labPosition_Width.Text = "&Width";
            this.labPosition_Width.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTipEx.SetToolTip(this.labPosition_Width, "The width of the window, in pixels.");
            this.toolTipEx.SetTTEXTitle(this.labPosition_Width, "&Width");
            // 
            // labPosition_Left
            // 
            this.labPosition_Left.Location = new System.Drawing.Point(4, 12);
            this.labPosition_Left.Name = "labPosition_Left";
            this.labPosition_Left.Size = new System.Drawing.Size(73, 20);
            this.labPosition_Left.TabIndex = 0;
            this.labPosition_Left.Text = "&Left";
            this.labPosition_Left.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTipEx.SetToolTip(this.labPosition_Left, "The Left, or X, position of the window, in pixels.");
            this.toolTipEx.SetTTEXTitle(this.labPosition_Left, "&Left Coordinate");
            // 
            // labWindow
            // 
            this.labWindow.Location = new System.Drawing.Point(17, 42);
            this.labWindow.Name = "labWindow";
            this.labWindow.Size = new System.Drawing.Size(63, 20);
            this.labWindow.TabIndex = 5;
            this.labWindow.Text = "&Window";
            this.labWindow.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTipEx.SetToolTip(this.labWindow, "The name of the window to find.\r\n\r\nThe window needs to be open when the event is" +
        " triggered so it can be found.\r\n\r\nCase insensitive.");
            this.toolTipEx.SetTTEXTitle(this.labWindow, "&Window");
            // 
            // txtWindow
            // 
            this.txtWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWindow.Location = new System.Drawing.Point(86, 39);
            this.txtWindow.Name = "txtWindow";
            this.txtWindow.Size = new System.Drawing.Size(534, 25);
            this.txtWindow.TabIndex = 6;
            this.toolTipEx.SetToolTip(this.txtWindow, "The name of the window to find.\r\n\r\nThe window needs to be open when the event is" +
        " triggered so it can be found.\r\n\r\nCase insensitive.");
            this.toolTipEx.SetTTEXTitle(this.txtWindow, "&Window");
            this.txtWindow.TextChanged += new System.EventHandler(this.txtWindow_TextChanged);
            // 
            // cmdWindow
            // 
            this.cmdWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdWindow.Image = ((System.Drawing.Image)(resources.GetObject("cmdWindow.Image")));
            this.cmdWindow.ImageRefString = "16;Window";
            this.cmdWindow.Location = new System.Drawing.Point(627, 39);
            this.cmdWindow.Name = "cmdWindow";
            this.cmdWindow.Size = new System.Drawing.Size(27, 25);
            this.cmdWindow.TabIndex = 7;
            this.toolTipEx.SetToolTip(this.cmdWindow, "View and select a window via a list of currently open application windows.");
            this.toolTipEx.SetTTEXTitle(this.cmdWindow, "Process List");
            this.cmdWindow.UseVisualStyleBackColor = true;
            this.cmdWindow.Click += new System.EventHandler(this.cmdWindow_Click);
            // 
            // separator1
            // 
            this.separator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separator1.BackColor = System.Drawing.Color.Transparent;
            this.separator1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.separator1.Location = new System.Drawing.Point(86, 74);
            this.separator1.Name = "separator1";
            this.separator1.Size = new System.Drawing.Size(568, 4);
            this.separator1.TabIndex = 8;
            this.separator1.Text = "";
            this.separator1.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
            // 
            // toolTipEx
            // 
            this.toolTipEx.AutoPopDelay = 32766;
            this.toolTipEx.InitialDelay = 500;
            this.toolTipEx.OwnerDraw = true;
            this.toolTipEx.ReshowDelay = 100;
            this.toolTipEx.SubtitleColor = System.Drawing.SystemColors.HotTrack;
            // 
            // WindowStateActionEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdWindow);
            this.Controls.Add(this.txtWindow);
            this.Controls.Add(this.labWindow);
            this.Controls.Add(this.labAction);
            this.Controls.Add(this.cboAction);
            this.Controls.Add(this.separator1);
            this.Controls.Add(this.panelPosition);
            this.Controls.Add(this.panelNoOptions);
            this.Name = "WindowStateActionEditor";
            this.Opening += new NT.Forms.Editors.BaseSettingsEditor.OpeningEventHandler(this.windowStateActionEditor_Opening);
            this.Closing += new NT.Forms.Editors.BaseSettingsEditor.ClosingEventHandler(this.windowStateActionEditor_Closing);
            this.panelNoOptions.ResumeLayout(false);
            this.panelNoOptions.PerformLayout();
            this.panelPosition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPosition_Height)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPosition_Width)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPosition_Top)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPosition_Left)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.Label labAction;
		private Velberex.Windows.Forms.Controls.Metro.MetroComboBox cboAction;
		private System.Windows.Forms.Panel panelNoOptions;
		private System.Windows.Forms.Panel panelPosition;
		private System.Windows.Forms.NumericUpDown numPosition_Height;
		private System.Windows.Forms.Label labPosition_Height;
		private System.Windows.Forms.NumericUpDown numPosition_Width;
		private System.Windows.Forms.NumericUpDown numPosition_Top;
		private System.Windows.Forms.Label labPosition_Top;
		private System.Windows.Forms.NumericUpDown numPosition_Left;
		private System.Windows.Forms.Label labPosition_Width;
		private System.Windows.Forms.Label labPosition_Left;
		private System.Windows.Forms.Label labWindow;
		private System.Windows.Forms.TextBox txtWindow;
		private Velberex.Windows.Forms.ButtonEx cmdWindow;
		private Velberex.Windows.Forms.ButtonEx cmdPosition_Get;
		private Velberex.Windows.Forms.ButtonEx cmdPosition_Set;
		private Velberex.Windows.Forms.Separator separator1;
        private System.Windows.Forms.Label label1;
        private Velberex.Windows.Forms.ToolTipEx toolTipEx;
    }
}
