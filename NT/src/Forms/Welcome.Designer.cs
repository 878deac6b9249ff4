namespace NT.Forms
{
    partial class Welcome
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Welcome));
            this.chkCheckForUpdates = new Velberex.Windows.Forms.CheckBoxEx();
            this.cmdClose = new Velberex.Windows.Forms.ButtonEx();
            this.chkShowWelcomeAgain = new Velberex.Windows.Forms.CheckBoxEx();
            this.labelEx1 = new Velberex.Windows.Forms.LabelEx();
            this.headerLabel1 = new Velberex.Windows.Forms.HeaderLabel();
            this.labFirewallNotice = new Velberex.Windows.Forms.LabelEx();
            this.SuspendLayout();
            // 
            // chkCheckForUpdates
            // 
            this.chkCheckForUpdates.BackColor = System.Drawing.Color.Transparent;
            this.chkCheckForUpdates.Location = new System.Drawing.Point(54, 356);
            this.chkCheckForUpdates.Name = "chkCheckForUpdates";
            this.chkCheckForUpdates.Size = new System.Drawing.Size(534, 96);
            this.chkCheckForUpdates.TabIndex = 0;
            this.chkCheckForUpdates.Text = "Check For &Updates Every {updatecheckfrequencyindays} Days";
            this.chkCheckForUpdates.TextDescription = "If you\'d like to ensure that Network Trigger is kept up-to-date, enable this optio" +
    "n to check upon application startup; you\'ll be notified when an update is availa" +
    "ble.";
            this.chkCheckForUpdates.UseVisualStyleBackColor = false;
            // 
            // cmdClose
            // 
            this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdClose.Location = new System.Drawing.Point(688, 469);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(100, 29);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // chkShowWelcomeAgain
            // 
            this.chkShowWelcomeAgain.AutoSize = true;
            this.chkShowWelcomeAgain.BackColor = System.Drawing.Color.Transparent;
            this.chkShowWelcomeAgain.Location = new System.Drawing.Point(14, 477);
            this.chkShowWelcomeAgain.Name = "chkShowWelcomeAgain";
            this.chkShowWelcomeAgain.Size = new System.Drawing.Size(287, 21);
            this.chkShowWelcomeAgain.TabIndex = 1;
            this.chkShowWelcomeAgain.Text = "&Show Welcome Screen again on next Startup";
            this.chkShowWelcomeAgain.UseVisualStyleBackColor = false;
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelEx1.Image = null;
            this.labelEx1.Location = new System.Drawing.Point(54, 64);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(724, 137);
            this.labelEx1.TabIndex = 4;
            this.labelEx1.Text = resources.GetString("labelEx1.Text");
            // 
            // headerLabel1
            // 
            this.headerLabel1.AutoSize = true;
            this.headerLabel1.BackColor = System.Drawing.Color.Transparent;
            this.headerLabel1.Font = new System.Drawing.Font("Segoe UI", 34F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.headerLabel1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.headerLabel1.HeaderSize = Velberex.Windows.Forms.HeaderSize.H_1;
            this.headerLabel1.Image = null;
            this.headerLabel1.Location = new System.Drawing.Point(14, 9);
            this.headerLabel1.Name = "headerLabel1";
            this.headerLabel1.Size = new System.Drawing.Size(215, 62);
            this.headerLabel1.TabIndex = 5;
            this.headerLabel1.Text = "Welcome";
            // 
            // labFirewallNotice
            // 
            this.labFirewallNotice.BackColor = System.Drawing.Color.Transparent;
            this.labFirewallNotice.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labFirewallNotice.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labFirewallNotice.Image = null;
            this.labFirewallNotice.Location = new System.Drawing.Point(54, 239);
            this.labFirewallNotice.Name = "labFirewallNotice";
            this.labFirewallNotice.Size = new System.Drawing.Size(711, 57);
            this.labFirewallNotice.TabIndex = 6;
            this.labFirewallNotice.Text = "To perform this functionality, Network Trigger will require network access; pleas" +
    "e ensure that you allow it through any installed firewall applications on this " +
    "system.";
            // 
            // Welcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 510);
            this.Controls.Add(this.labFirewallNotice);
            this.Controls.Add(this.headerLabel1);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.chkShowWelcomeAgain);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.chkCheckForUpdates);
            this.EscapeKeyAction = Velberex.Windows.Forms.FormAction.Close;
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MetricsEnabled = false;
            this.MinimizeBox = false;
            this.Name = "Welcome";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Network Trigger";
            this.WatermarkImage = ((System.Drawing.Image)(resources.GetObject("$this.WatermarkImage")));
            this.WatermarkImagePadding = new System.Windows.Forms.Padding(150, 0, 0, 0);
            this.WatermarkImageRefString = "512;Flash:C.0,O.4";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Welcome_FormClosing);
            this.Load += new System.EventHandler(this.Welcome_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Velberex.Windows.Forms.CheckBoxEx chkCheckForUpdates;
        private Velberex.Windows.Forms.ButtonEx cmdClose;
        private Velberex.Windows.Forms.CheckBoxEx chkShowWelcomeAgain;
        private Velberex.Windows.Forms.LabelEx labelEx1;
        private Velberex.Windows.Forms.HeaderLabel headerLabel1;
        private Velberex.Windows.Forms.LabelEx labFirewallNotice;
    }
}
