namespace NSA.Forms
{
	partial class Main
	{
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///  Clean up any resources being used.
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
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
			sepHeader = new Velberex.Windows.Forms.Separator();
			cboSku = new Velberex.Windows.Forms.Controls.Metro.MetroComboBox();
			cboCountry = new Velberex.Windows.Forms.Controls.Metro.MetroComboBox();
			cmdCheck = new System.Windows.Forms.Button();
			tmrCheck = new System.Windows.Forms.Timer(components);
			label1 = new System.Windows.Forms.Label();
			labPrice = new System.Windows.Forms.Label();
			labSku = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			labLocale = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			labAvailability = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			sepStockCheckResult = new Velberex.Windows.Forms.Separator();
			lnkProductPage = new System.Windows.Forms.LinkLabel();
			ctxMenu = new System.Windows.Forms.ContextMenuStrip(components);
			ctxMenu_Settings = new Velberex.Windows.Forms.ToolStripMenuItemEx();
			toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			ctxMenu_CheckForUpdate = new Velberex.Windows.Forms.ToolStripMenuItemEx();
			ctxMenu_About = new Velberex.Windows.Forms.ToolStripMenuItemEx();
			toolTipEx = new Velberex.Windows.Forms.ToolTipEx(components);
			chkGetMyAttention = new Velberex.Windows.Forms.CheckBoxEx();
			lnkGetMyAttention_Test = new System.Windows.Forms.LinkLabel();
			ctxSystemTray = new System.Windows.Forms.ContextMenuStrip(components);
			ctxSystemTray_ToggleWindow = new Velberex.Windows.Forms.ToolStripMenuItemEx();
			toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			ctxSystemTray_Exit = new Velberex.Windows.Forms.ToolStripMenuItemEx();
			graBackground = new Velberex.Windows.Forms.GradientPanel();
			tmrUpdateCheck = new System.Windows.Forms.Timer(components);
			ctxMenu.SuspendLayout();
			ctxSystemTray.SuspendLayout();
			graBackground.SuspendLayout();
			SuspendLayout();
			// 
			// sepHeader
			// 
			sepHeader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			sepHeader.BackColor = System.Drawing.Color.Transparent;
			sepHeader.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			sepHeader.Image = (System.Drawing.Image)resources.GetObject("sepHeader.Image");
			sepHeader.ImagePadding = new System.Windows.Forms.Padding(0, -5, 0, 0);
			sepHeader.ImageRefString = "48;PciCard";
			sepHeader.Location = new System.Drawing.Point(10, 11);
			sepHeader.Name = "sepHeader";
			sepHeader.Size = new System.Drawing.Size(525, 72);
			sepHeader.TabIndex = 14;
			sepHeader.Text = "What is This?";
			sepHeader.TextDescription = "Nvidia Stock Alerter (NSA) is an application that checks Nvidia's stock level for a product you're interested in and alerts you when stock becomes available.";
			sepHeader.TextDescriptionPadding = new System.Windows.Forms.Padding(0, 9, 0, 0);
			sepHeader.TextSubtitle = "Menu";
			sepHeader.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
			sepHeader.TextSubtitleIsLink = true;
			sepHeader.SubtitleLinkClicked += sepHeader_SubtitleLinkClicked;
			// 
			// cboSku
			// 
			cboSku.BackColor = System.Drawing.Color.FromArgb(100, 255, 255, 255);
			cboSku.CueBanner = "select the product to check";
			cboSku.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			cboSku.DropDownHeight = 200;
			cboSku.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			cboSku.FormattingEnabled = true;
			cboSku.IntegralHeight = false;
			cboSku.Location = new System.Drawing.Point(238, 98);
			cboSku.Name = "cboSku";
			cboSku.Size = new System.Drawing.Size(245, 24);
			cboSku.TabIndex = 1;
			toolTipEx.SetToolTip(cboSku, "Select the product that you're specifically interested in.");
			toolTipEx.SetTTEXTitle(cboSku, "Product");
			cboSku.SelectedItemChanged += cboSku_SelectedItemChanged;
			// 
			// cboCountry
			// 
			cboCountry.BackColor = System.Drawing.Color.FromArgb(100, 255, 255, 255);
			cboCountry.CueBanner = "select your country";
			cboCountry.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			cboCountry.DropDownHeight = 200;
			cboCountry.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			cboCountry.FormattingEnabled = true;
			cboCountry.IntegralHeight = false;
			cboCountry.Location = new System.Drawing.Point(95, 98);
			cboCountry.Name = "cboCountry";
			cboCountry.Size = new System.Drawing.Size(137, 24);
			cboCountry.TabIndex = 0;
			toolTipEx.SetToolTip(cboCountry, "Select the country that you reside in to ensure you get the appropriate stock level information.\r\n\r\nSupport for additional regions is an ongoing process.");
			toolTipEx.SetTTEXTitle(cboCountry, "Country");
			cboCountry.SelectedItemChanged += cboCountry_SelectedItemChanged;
			// 
			// cmdCheck
			// 
			cmdCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			cmdCheck.Location = new System.Drawing.Point(350, 328);
			cmdCheck.Name = "cmdCheck";
			cmdCheck.Size = new System.Drawing.Size(180, 33);
			cmdCheck.TabIndex = 13;
			cmdCheck.Text = "&check every 30 seconds";
			toolTipEx.SetToolTip(cmdCheck, "Perform an immediate stock check and then check every interval, as specified on the button's text.");
			toolTipEx.SetTTEXTitle(cmdCheck, "Begin &Checking");
			cmdCheck.UseVisualStyleBackColor = true;
			cmdCheck.Click += cmdCheck_Click;
			// 
			// tmrCheck
			// 
			tmrCheck.Interval = 1000;
			tmrCheck.Tick += tmrCheck_Tick;
			// 
			// label1
			// 
			label1.BackColor = System.Drawing.Color.Transparent;
			label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			label1.Location = new System.Drawing.Point(127, 224);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(76, 22);
			label1.TabIndex = 6;
			label1.Text = "Price";
			label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			toolTipEx.SetToolTip(label1, "Get the price of the product that Nvidia has set; the currency is determined by the Locale..");
			toolTipEx.SetTTEXTitle(label1, "Price");
			// 
			// labPrice
			// 
			labPrice.BackColor = System.Drawing.Color.Transparent;
			labPrice.Location = new System.Drawing.Point(222, 224);
			labPrice.Name = "labPrice";
			labPrice.Size = new System.Drawing.Size(171, 23);
			labPrice.TabIndex = 7;
			labPrice.Text = "-";
			toolTipEx.SetToolTip(labPrice, "Get the price of the product that Nvidia has set; the currency is determined by the Locale..");
			toolTipEx.SetTTEXTitle(labPrice, "Price");
			labPrice.UseMnemonic = false;
			// 
			// labSku
			// 
			labSku.BackColor = System.Drawing.Color.Transparent;
			labSku.Location = new System.Drawing.Point(222, 176);
			labSku.Name = "labSku";
			labSku.Size = new System.Drawing.Size(171, 23);
			labSku.TabIndex = 3;
			labSku.Text = "-";
			toolTipEx.SetToolTip(labSku, "Get the SKU as defined by Nvidia themselves.");
			toolTipEx.SetTTEXTitle(labSku, "Stock Keeping Unit");
			labSku.UseMnemonic = false;
			// 
			// label3
			// 
			label3.BackColor = System.Drawing.Color.Transparent;
			label3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			label3.Location = new System.Drawing.Point(127, 176);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(76, 22);
			label3.TabIndex = 2;
			label3.Text = "SKU";
			label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			toolTipEx.SetToolTip(label3, "Get the SKU as defined by Nvidia themselves.");
			toolTipEx.SetTTEXTitle(label3, "Stock Keeping Unit");
			// 
			// labLocale
			// 
			labLocale.BackColor = System.Drawing.Color.Transparent;
			labLocale.Location = new System.Drawing.Point(222, 200);
			labLocale.Name = "labLocale";
			labLocale.Size = new System.Drawing.Size(171, 23);
			labLocale.TabIndex = 5;
			labLocale.Text = "-";
			toolTipEx.SetToolTip(labLocale, "Get the region that Nvidia determines we're interested in.");
			toolTipEx.SetTTEXTitle(labLocale, "Country");
			labLocale.UseMnemonic = false;
			// 
			// label4
			// 
			label4.BackColor = System.Drawing.Color.Transparent;
			label4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			label4.Location = new System.Drawing.Point(127, 200);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(76, 22);
			label4.TabIndex = 4;
			label4.Text = "Locale";
			label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			toolTipEx.SetToolTip(label4, "Get the region that Nvidia determines we're interested in.");
			toolTipEx.SetTTEXTitle(label4, "Country");
			// 
			// labAvailability
			// 
			labAvailability.BackColor = System.Drawing.Color.Transparent;
			labAvailability.Location = new System.Drawing.Point(222, 260);
			labAvailability.Name = "labAvailability";
			labAvailability.Size = new System.Drawing.Size(261, 53);
			labAvailability.TabIndex = 9;
			labAvailability.Text = "-";
			toolTipEx.SetToolTip(labAvailability, "Whether any stock has been detected.");
			toolTipEx.SetTTEXTitle(labAvailability, "Availability");
			labAvailability.UseMnemonic = false;
			// 
			// label5
			// 
			label5.BackColor = System.Drawing.Color.Transparent;
			label5.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			label5.Location = new System.Drawing.Point(98, 259);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(105, 18);
			label5.TabIndex = 8;
			label5.Text = "Availability";
			label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			toolTipEx.SetToolTip(label5, "Whether any stock has been detected.");
			toolTipEx.SetTTEXTitle(label5, "Availability");
			// 
			// sepStockCheckResult
			// 
			sepStockCheckResult.BackColor = System.Drawing.Color.Transparent;
			sepStockCheckResult.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			sepStockCheckResult.Location = new System.Drawing.Point(95, 145);
			sepStockCheckResult.Name = "sepStockCheckResult";
			sepStockCheckResult.Size = new System.Drawing.Size(388, 18);
			sepStockCheckResult.TabIndex = 12;
			sepStockCheckResult.Text = "Stock Check Result";
			sepStockCheckResult.TextSubtitle = "Checks: 0";
			sepStockCheckResult.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
			toolTipEx.SetTTEXTitle(sepStockCheckResult, "Stock Checks");
			// 
			// lnkProductPage
			// 
			lnkProductPage.BackColor = System.Drawing.Color.Transparent;
			lnkProductPage.Location = new System.Drawing.Point(72, 281);
			lnkProductPage.Name = "lnkProductPage";
			lnkProductPage.Size = new System.Drawing.Size(131, 29);
			lnkProductPage.TabIndex = 10;
			lnkProductPage.TabStop = true;
			lnkProductPage.Text = "Visit Product Page";
			lnkProductPage.TextAlign = System.Drawing.ContentAlignment.TopRight;
			toolTipEx.SetToolTip(lnkProductPage, "View the product's ordering page, if it has one.");
			lnkProductPage.Visible = false;
			lnkProductPage.LinkClicked += lnkProductPage_LinkClicked;
			// 
			// ctxMenu
			// 
			ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { ctxMenu_Settings, toolStripSeparator1, ctxMenu_CheckForUpdate, ctxMenu_About });
			ctxMenu.Name = "ctxMenu";
			ctxMenu.Size = new System.Drawing.Size(166, 76);
			// 
			// ctxMenu_Settings
			// 
			ctxMenu_Settings.ImageRefString = "16;Gearwheels";
			ctxMenu_Settings.Name = "ctxMenu_Settings";
			ctxMenu_Settings.ShortcutKeyDisplayString = "F4";
			ctxMenu_Settings.Size = new System.Drawing.Size(165, 22);
			ctxMenu_Settings.Text = "&Settings...";
			ctxMenu_Settings.Click += ctxMenu_Settings_Click;
			// 
			// toolStripSeparator1
			// 
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new System.Drawing.Size(162, 6);
			// 
			// ctxMenu_CheckForUpdate
			// 
			ctxMenu_CheckForUpdate.ImageRefString = "16;Refresh";
			ctxMenu_CheckForUpdate.Name = "ctxMenu_CheckForUpdate";
			ctxMenu_CheckForUpdate.Size = new System.Drawing.Size(165, 22);
			ctxMenu_CheckForUpdate.Text = "&Check for Update";
			ctxMenu_CheckForUpdate.Click += ctxMenu_CheckForUpdate_Click;
			// 
			// ctxMenu_About
			// 
			ctxMenu_About.ImageRefString = "16;Information";
			ctxMenu_About.Name = "ctxMenu_About";
			ctxMenu_About.Size = new System.Drawing.Size(165, 22);
			ctxMenu_About.Text = "&About...";
			ctxMenu_About.Click += ctxMenu_About_Click;
			// 
			// toolTipEx
			// 
			toolTipEx.AutoPopDelay = 32766;
			toolTipEx.InitialDelay = 500;
			toolTipEx.OwnerDraw = true;
			toolTipEx.ReshowDelay = 100;
			toolTipEx.SubtitleColor = System.Drawing.SystemColors.HotTrack;
			// 
			// chkGetMyAttention
			// 
			chkGetMyAttention.AutoSize = true;
			chkGetMyAttention.BackColor = System.Drawing.Color.Transparent;
			chkGetMyAttention.Location = new System.Drawing.Point(14, 339);
			chkGetMyAttention.Name = "chkGetMyAttention";
			chkGetMyAttention.Size = new System.Drawing.Size(128, 21);
			chkGetMyAttention.TabIndex = 11;
			chkGetMyAttention.Text = "Get my &Attention!";
			toolTipEx.SetToolTip(chkGetMyAttention, "Upon the discovery of available stock, play a series of audible cues and display the main window if it has been minimised to the system tray.");
			chkGetMyAttention.UseVisualStyleBackColor = false;
			chkGetMyAttention.CheckedChanged += chkGetMyAttention_CheckedChanged;
			// 
			// lnkGetMyAttention_Test
			// 
			lnkGetMyAttention_Test.AutoSize = true;
			lnkGetMyAttention_Test.BackColor = System.Drawing.Color.Transparent;
			lnkGetMyAttention_Test.Location = new System.Drawing.Point(139, 340);
			lnkGetMyAttention_Test.Name = "lnkGetMyAttention_Test";
			lnkGetMyAttention_Test.Size = new System.Drawing.Size(29, 17);
			lnkGetMyAttention_Test.TabIndex = 12;
			lnkGetMyAttention_Test.TabStop = true;
			lnkGetMyAttention_Test.Text = "&test";
			toolTipEx.SetToolTip(lnkGetMyAttention_Test, "Simulate the discovery of available stock so you know what to expect when that magical moment arrives.");
			toolTipEx.SetTTEXTitle(lnkGetMyAttention_Test, "Get my &Attention");
			lnkGetMyAttention_Test.LinkClicked += lnkGetMyAttention_Test_LinkClicked;
			// 
			// ctxSystemTray
			// 
			ctxSystemTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { ctxSystemTray_ToggleWindow, toolStripSeparator2, ctxSystemTray_Exit });
			ctxSystemTray.Name = "ctxSystemTray";
			ctxSystemTray.Size = new System.Drawing.Size(157, 54);
			// 
			// ctxSystemTray_ToggleWindow
			// 
			ctxSystemTray_ToggleWindow.ImageRefString = "16;ArrowDownRight";
			ctxSystemTray_ToggleWindow.Name = "ctxSystemTray_ToggleWindow";
			ctxSystemTray_ToggleWindow.Size = new System.Drawing.Size(156, 22);
			ctxSystemTray_ToggleWindow.Text = "Toggle &Window";
			ctxSystemTray_ToggleWindow.ToolTipText = "Toggle the main window to or from the system tray";
			ctxSystemTray_ToggleWindow.Click += ctxSystemTray_ToggleWindow_Click;
			// 
			// toolStripSeparator2
			// 
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new System.Drawing.Size(153, 6);
			// 
			// ctxSystemTray_Exit
			// 
			ctxSystemTray_Exit.ImageRefString = "16;DoorExit";
			ctxSystemTray_Exit.Name = "ctxSystemTray_Exit";
			ctxSystemTray_Exit.Size = new System.Drawing.Size(156, 22);
			ctxSystemTray_Exit.Text = "E&xit";
			ctxSystemTray_Exit.ToolTipText = "Completely exit Nvidia Stock Alerter";
			ctxSystemTray_Exit.Click += ctxSystemTray_Exit_Click;
			// 
			// graBackground
			// 
			graBackground.Angle = 90F;
			graBackground.BackgroundImagePadding = new System.Drawing.Point(0, -50);
			graBackground.BackgroundImageRefString = "256;PciCard:C.0,O.15";
			graBackground.BackgroundImageStyle = Velberex.Windows.Forms.ImageStyle.Bottom;
			graBackground.BorderStyle = Velberex.Windows.Forms.BorderedPanelBorderStyle.None;
			graBackground.Controls.Add(sepHeader);
			graBackground.Controls.Add(cboSku);
			graBackground.Controls.Add(lnkGetMyAttention_Test);
			graBackground.Controls.Add(cboCountry);
			graBackground.Controls.Add(chkGetMyAttention);
			graBackground.Controls.Add(cmdCheck);
			graBackground.Controls.Add(lnkProductPage);
			graBackground.Controls.Add(label1);
			graBackground.Controls.Add(sepStockCheckResult);
			graBackground.Controls.Add(labPrice);
			graBackground.Controls.Add(labAvailability);
			graBackground.Controls.Add(label3);
			graBackground.Controls.Add(label5);
			graBackground.Controls.Add(labSku);
			graBackground.Controls.Add(labLocale);
			graBackground.Controls.Add(label4);
			graBackground.Dock = System.Windows.Forms.DockStyle.Fill;
			graBackground.EndColor = System.Drawing.SystemColors.Control;
			graBackground.Location = new System.Drawing.Point(0, 0);
			graBackground.Name = "graBackground";
			graBackground.ShowGradient = true;
			graBackground.Size = new System.Drawing.Size(543, 375);
			graBackground.StartColor = System.Drawing.Color.White;
			graBackground.TabIndex = 15;
			graBackground.Text = "gradientPanel1";
			// 
			// tmrUpdateCheck
			// 
			tmrUpdateCheck.Interval = 2500;
			tmrUpdateCheck.Tick += tmrUpdateCheck_Tick;
			// 
			// Main
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			ClientSize = new System.Drawing.Size(543, 375);
			Controls.Add(graBackground);
			Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			KeyPreview = true;
			MaximizeBox = false;
			Name = "Main";
			Text = WINDOW_TITLE;
			FormClosing += Main_FormClosing;
			Load += Main_Load;
			ctxMenu.ResumeLayout(false);
			ctxSystemTray.ResumeLayout(false);
			graBackground.ResumeLayout(false);
			graBackground.PerformLayout();
			ResumeLayout(false);
		}

		#endregion

		private Velberex.Windows.Forms.Separator sepHeader;
		private Velberex.Windows.Forms.Controls.Metro.MetroComboBox cboSku;
		private Velberex.Windows.Forms.Controls.Metro.MetroComboBox cboCountry;
		private System.Windows.Forms.Button cmdCheck;
		private System.Windows.Forms.Timer tmrCheck;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labPrice;
		private System.Windows.Forms.Label labSku;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labLocale;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labAvailability;
		private System.Windows.Forms.Label label5;
		private Velberex.Windows.Forms.Separator sepStockCheckResult;
		private System.Windows.Forms.LinkLabel lnkProductPage;
		private System.Windows.Forms.ContextMenuStrip ctxMenu;
		private Velberex.Windows.Forms.ToolStripMenuItemEx ctxMenu_About;
		private Velberex.Windows.Forms.ToolStripMenuItemEx ctxMenu_CheckForUpdate;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private Velberex.Windows.Forms.ToolTipEx toolTipEx;
		private Velberex.Windows.Forms.CheckBoxEx chkGetMyAttention;
		private System.Windows.Forms.LinkLabel lnkGetMyAttention_Test;
		private System.Windows.Forms.ContextMenuStrip ctxSystemTray;
		private Velberex.Windows.Forms.ToolStripMenuItemEx ctxSystemTray_Exit;
		private Velberex.Windows.Forms.ToolStripMenuItemEx ctxSystemTray_ToggleWindow;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private Velberex.Windows.Forms.GradientPanel graBackground;
		private System.Windows.Forms.Timer tmrUpdateCheck;
		private Velberex.Windows.Forms.ToolStripMenuItemEx ctxMenu_Settings;
	}
}
