namespace Velberex.Windows.Forms.Framework.Update
{
    partial class UpdateAvailable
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
            this.labelEx1 = new LabelEx();
            this.labelEx2 = new LabelEx();
            this.labNewVersion = new LabelEx();
            this.labCurrentVersion = new LabelEx();
            this.labUpdateNotice = new LabelEx();
            this.panelUpdateAvailable = new GradientPanel();
            this.labPreviewMode = new LabelEx();
            this.prgDownload = new ProgressBarEx();
            this.cmdDownloadInstall = new ButtonEx();
            this.ctxDownloadInstall = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxDownloadInstall_Default = new ToolStripMenuItemEx();
            this.ctxDownloadInstall_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ctxDownloadInstall_DownloadToFile = new ToolStripMenuItemEx();
            this.lnkViewChangelog = new LinkLabelEx();
            this.labelEx5 = new LabelEx();
            this.panelChangelog = new System.Windows.Forms.Panel();
            this.panelVersions = new System.Windows.Forms.Panel();
            this.lnkBack = new LinkLabelEx();
            this.lvwVersions = new ListViewEx();
            this.lvwVersions_Version = new System.Windows.Forms.ColumnHeader();
            this.imlImages = new System.Windows.Forms.ImageList(this.components);
            this.rtbChangelog = new RichTextBoxEx();
            this.graDownloadingChangelog = new GradientPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.panelUpdateAvailable.SuspendLayout();
            this.ctxDownloadInstall.SuspendLayout();
            this.panelChangelog.SuspendLayout();
            this.panelVersions.SuspendLayout();
            this.rtbChangelog.SuspendLayout();
            this.graDownloadingChangelog.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelEx1
            // 
            this.labelEx1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Image = null;
            this.labelEx1.Location = new System.Drawing.Point(378, 147);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(84, 17);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "Your Version:";
            // 
            // labelEx2
            // 
            this.labelEx2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelEx2.Image = null;
            this.labelEx2.Location = new System.Drawing.Point(349, 179);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(113, 20);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "Update Version:";
            // 
            // labNewVersion
            // 
            this.labNewVersion.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labNewVersion.BackColor = System.Drawing.Color.Transparent;
            this.labNewVersion.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labNewVersion.Image = null;
            this.labNewVersion.Location = new System.Drawing.Point(473, 179);
            this.labNewVersion.Name = "labNewVersion";
            this.labNewVersion.Size = new System.Drawing.Size(167, 26);
            this.labNewVersion.TabIndex = 3;
            this.labNewVersion.Text = "1.01";
            // 
            // labCurrentVersion
            // 
            this.labCurrentVersion.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labCurrentVersion.BackColor = System.Drawing.Color.Transparent;
            this.labCurrentVersion.ImageRefString = "16;Blank";
            this.labCurrentVersion.Location = new System.Drawing.Point(473, 147);
            this.labCurrentVersion.Name = "labCurrentVersion";
            this.labCurrentVersion.Size = new System.Drawing.Size(156, 24);
            this.labCurrentVersion.TabIndex = 2;
            this.labCurrentVersion.Text = "---";
            // 
            // labUpdateNotice
            // 
            this.labUpdateNotice.BackColor = System.Drawing.Color.Transparent;
            this.labUpdateNotice.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labUpdateNotice.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.labUpdateNotice.Image = null;
            this.labUpdateNotice.Location = new System.Drawing.Point(59, 58);
            this.labUpdateNotice.Name = "labUpdateNotice";
            this.labUpdateNotice.Size = new System.Drawing.Size(689, 51);
            this.labUpdateNotice.TabIndex = 4;
            this.labUpdateNotice.Text = "There is a new update available for {app}.\r\nBelow is the currently installed version, and the version of the update.";
            // 
            // panelUpdateAvailable
            // 
            this.panelUpdateAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelUpdateAvailable.Angle = 90F;
            this.panelUpdateAvailable.BackgroundImagePadding = new System.Drawing.Point(-75, -65);
            this.panelUpdateAvailable.BackgroundImageRefString = "400;NavUp:C0,O.1";
            this.panelUpdateAvailable.BackgroundImageStyle = ImageStyle.PositionBottomRight;
            this.panelUpdateAvailable.BorderStyle = BorderedPanelBorderStyle.None;
            this.panelUpdateAvailable.Controls.Add(this.labPreviewMode);
            this.panelUpdateAvailable.Controls.Add(this.prgDownload);
            this.panelUpdateAvailable.Controls.Add(this.cmdDownloadInstall);
            this.panelUpdateAvailable.Controls.Add(this.lnkViewChangelog);
            this.panelUpdateAvailable.Controls.Add(this.labelEx5);
            this.panelUpdateAvailable.Controls.Add(this.labUpdateNotice);
            this.panelUpdateAvailable.Controls.Add(this.labNewVersion);
            this.panelUpdateAvailable.Controls.Add(this.labelEx1);
            this.panelUpdateAvailable.Controls.Add(this.labCurrentVersion);
            this.panelUpdateAvailable.Controls.Add(this.labelEx2);
            this.panelUpdateAvailable.EndColor = System.Drawing.SystemColors.Control;
            this.panelUpdateAvailable.Location = new System.Drawing.Point(0, 0);
            this.panelUpdateAvailable.Name = "panelUpdateAvailable";
            this.panelUpdateAvailable.ShowGradient = true;
            this.panelUpdateAvailable.Size = new System.Drawing.Size(910, 499);
            this.panelUpdateAvailable.StartColor = System.Drawing.Color.White;
            this.panelUpdateAvailable.TabIndex = 5;
            this.panelUpdateAvailable.Tag = "400;NavUp:C0,O.1";
            // 
            // labPreviewMode
            // 
            this.labPreviewMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labPreviewMode.BackColor = System.Drawing.Color.Transparent;
            this.labPreviewMode.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labPreviewMode.ForeColor = System.Drawing.SystemColors.Highlight;
            this.labPreviewMode.Image = null;
            this.labPreviewMode.Location = new System.Drawing.Point(0, 230);
            this.labPreviewMode.Name = "labPreviewMode";
            this.labPreviewMode.Size = new System.Drawing.Size(910, 38);
            this.labPreviewMode.TabIndex = 11;
            this.labPreviewMode.Text = "You are currently in Preview mode, so the the version information above isn't being compared.";
            this.labPreviewMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labPreviewMode.Visible = false;
            // 
            // prgDownload
            // 
            this.prgDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.prgDownload.BackColor = System.Drawing.Color.LightGray;
            this.prgDownload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.prgDownload.Location = new System.Drawing.Point(19, 457);
            this.prgDownload.Name = "prgDownload";
            this.prgDownload.Size = new System.Drawing.Size(245, 25);
            this.prgDownload.TabIndex = 10;
            this.prgDownload.Value = 50;
            this.prgDownload.Visible = false;
            this.prgDownload.Click += new System.EventHandler(this.prgDownload_Click);
            // 
            // cmdDownloadInstall
            // 
            this.cmdDownloadInstall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDownloadInstall.ContextMenuStrip = this.ctxDownloadInstall;
            this.cmdDownloadInstall.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cmdDownloadInstall.Location = new System.Drawing.Point(705, 424);
            this.cmdDownloadInstall.Name = "cmdDownloadInstall";
            this.cmdDownloadInstall.Size = new System.Drawing.Size(190, 60);
            this.cmdDownloadInstall.SplitSide = SplitSide.Right;
            this.cmdDownloadInstall.TabIndex = 9;
            this.cmdDownloadInstall.Text = "&Download && Install";
            this.cmdDownloadInstall.UseVisualStyleBackColor = true;
            this.cmdDownloadInstall.Click += new System.EventHandler(this.cmdDownloadInstall_Click);
            // 
            // ctxDownloadInstall
            // 
            this.ctxDownloadInstall.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxDownloadInstall_Default,
            this.ctxDownloadInstall_Separator1,
            this.ctxDownloadInstall_DownloadToFile});
            this.ctxDownloadInstall.Name = "ctxDownloadInstall";
            this.ctxDownloadInstall.Size = new System.Drawing.Size(180, 54);
            // 
            // ctxDownloadInstall_Default
            // 
            this.ctxDownloadInstall_Default.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.ctxDownloadInstall_Default.ImageRefString = "16;Install";
            this.ctxDownloadInstall_Default.Name = "ctxDownloadInstall_Default";
            this.ctxDownloadInstall_Default.Size = new System.Drawing.Size(179, 22);
            this.ctxDownloadInstall_Default.Text = "Download && &Install";
            this.ctxDownloadInstall_Default.Click += new System.EventHandler(this.ctxDownloadInstall_Default_Click);
            // 
            // ctxDownloadInstall_Separator1
            // 
            this.ctxDownloadInstall_Separator1.Name = "ctxDownloadInstall_Separator1";
            this.ctxDownloadInstall_Separator1.Size = new System.Drawing.Size(176, 6);
            // 
            // ctxDownloadInstall_DownloadToFile
            // 
            this.ctxDownloadInstall_DownloadToFile.ImageRefString = "16;FolderInto";
            this.ctxDownloadInstall_DownloadToFile.Name = "ctxDownloadInstall_DownloadToFile";
            this.ctxDownloadInstall_DownloadToFile.Size = new System.Drawing.Size(179, 22);
            this.ctxDownloadInstall_DownloadToFile.Text = "Download to &File...";
            this.ctxDownloadInstall_DownloadToFile.Click += new System.EventHandler(this.ctxDownloadInstall_DownloadToFile_Click);
            // 
            // lnkViewChangelog
            // 
            this.lnkViewChangelog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkViewChangelog.AutoSize = true;
            this.lnkViewChangelog.BackColor = System.Drawing.Color.Transparent;
            this.lnkViewChangelog.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lnkViewChangelog.Image = null;
            this.lnkViewChangelog.Location = new System.Drawing.Point(752, 396);
            this.lnkViewChangelog.Name = "lnkViewChangelog";
            this.lnkViewChangelog.Size = new System.Drawing.Size(101, 20);
            this.lnkViewChangelog.TabIndex = 6;
            this.lnkViewChangelog.TabStop = true;
            this.lnkViewChangelog.Text = "&View Changes";
            this.lnkViewChangelog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkViewChangelog_LinkClicked);
            // 
            // labelEx5
            // 
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labelEx5.ForeColor = System.Drawing.Color.DodgerBlue;
            this.labelEx5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelEx5.ImageRefString = "32;Information";
            this.labelEx5.Location = new System.Drawing.Point(21, 20);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(277, 34);
            this.labelEx5.TabIndex = 5;
            this.labelEx5.Text = "New Update Available";
            this.labelEx5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelChangelog
            // 
            this.panelChangelog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelChangelog.Controls.Add(this.panelVersions);
            this.panelChangelog.Controls.Add(this.rtbChangelog);
            this.panelChangelog.Location = new System.Drawing.Point(0, 0);
            this.panelChangelog.Name = "panelChangelog";
            this.panelChangelog.Size = new System.Drawing.Size(910, 499);
            this.panelChangelog.TabIndex = 6;
            // 
            // panelVersions
            // 
            this.panelVersions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelVersions.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.panelVersions.Controls.Add(this.lnkBack);
            this.panelVersions.Controls.Add(this.lvwVersions);
            this.panelVersions.Location = new System.Drawing.Point(0, 0);
            this.panelVersions.Name = "panelVersions";
            this.panelVersions.Size = new System.Drawing.Size(188, 499);
            this.panelVersions.TabIndex = 8;
            // 
            // lnkBack
            // 
            this.lnkBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkBack.BackColor = System.Drawing.Color.Transparent;
            this.lnkBack.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lnkBack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkBack.ImageRefString = "16;TextAlignLeft";
            this.lnkBack.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkBack.LinkColor = System.Drawing.Color.Black;
            this.lnkBack.Location = new System.Drawing.Point(8, 473);
            this.lnkBack.Name = "lnkBack";
            this.lnkBack.Size = new System.Drawing.Size(81, 21);
            this.lnkBack.TabIndex = 7;
            this.lnkBack.TabStop = true;
            this.lnkBack.Text = "&Back";
            this.lnkBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBack_LinkClicked);
            // 
            // lvwVersions
            // 
            this.lvwVersions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lvwVersions.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.lvwVersions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwVersions.ColumnAutoFillIndex = 0;
            this.lvwVersions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvwVersions_Version});
            this.lvwVersions.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lvwVersions.FullRowSelect = true;
            this.lvwVersions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwVersions.Location = new System.Drawing.Point(6, 6);
            this.lvwVersions.MultiSelect = false;
            this.lvwVersions.Name = "lvwVersions";
            this.lvwVersions.ShowItemToolTips = true;
            this.lvwVersions.Size = new System.Drawing.Size(175, 457);
            this.lvwVersions.SmallImageList = this.imlImages;
            this.lvwVersions.TabIndex = 1;
            this.lvwVersions.UseCompatibleStateImageBehavior = false;
            this.lvwVersions.SelectedIndexChanged += new System.EventHandler(this.lvwVersions_SelectedIndexChanged);
            // 
            // lvwVersions_Version
            // 
            this.lvwVersions_Version.Text = "Versions";
            this.lvwVersions_Version.Width = 145;
            // 
            // imlImages
            // 
            this.imlImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imlImages.ImageSize = new System.Drawing.Size(16, 16);
            this.imlImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // rtbChangelog
            // 
            this.rtbChangelog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbChangelog.BackColor = System.Drawing.Color.White;
            this.rtbChangelog.Controls.Add(this.graDownloadingChangelog);
            this.rtbChangelog.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.rtbChangelog.Location = new System.Drawing.Point(193, 6);
            this.rtbChangelog.Name = "rtbChangelog";
            this.rtbChangelog.Rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\nouicompat\\deflang2057{\\fonttbl{\\f0\\fnil\\fcharset0 Segoe UI;}}\r\n{\\*\\generator Riched20 10.0.22621}\\viewkind4\\uc1 \r\n\\pard\\f0\\fs23\\par\r\n}\r\n";
            this.rtbChangelog.ShowTimestamps = false;
            this.rtbChangelog.Size = new System.Drawing.Size(710, 487);
            this.rtbChangelog.TabIndex = 0;
            this.rtbChangelog.TimestampsColor = System.Drawing.SystemColors.GrayText;
            this.rtbChangelog.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbChangelog_LinkClicked);
            // 
            // graDownloadingChangelog
            // 
            this.graDownloadingChangelog.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.graDownloadingChangelog.Angle = 90F;
            this.graDownloadingChangelog.BackgroundImagePadding = new System.Drawing.Point(6, 6);
            this.graDownloadingChangelog.BackgroundImageStyle = ImageStyle.PositionMiddleCenter;
            this.graDownloadingChangelog.Controls.Add(this.label1);
            this.graDownloadingChangelog.EndColor = System.Drawing.SystemColors.Control;
            this.graDownloadingChangelog.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.graDownloadingChangelog.Location = new System.Drawing.Point(185, 192);
            this.graDownloadingChangelog.Name = "graDownloadingChangelog";
            this.graDownloadingChangelog.PixelBorderColor = System.Drawing.SystemColors.ScrollBar;
            this.graDownloadingChangelog.ShowGradient = true;
            this.graDownloadingChangelog.Size = new System.Drawing.Size(322, 102);
            this.graDownloadingChangelog.StartColor = System.Drawing.Color.White;
            this.graDownloadingChangelog.TabIndex = 3;
            this.graDownloadingChangelog.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(316, 96);
            this.label1.TabIndex = 0;
            this.label1.Text = "... downloading changelog ...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dlgSave
            // 
            this.dlgSave.Filter = "All Files (*.*)|*.*";
            this.dlgSave.Title = "Save update to...";
            // 
            // UpdateAvailable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(910, 499);
            this.Controls.Add(this.panelUpdateAvailable);
            this.Controls.Add(this.panelChangelog);
            this.EscapeKeyAction = FormAction.Close;
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(598, 249);
            this.Name = "UpdateAvailable";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Available";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpdateAvailable_FormClosing);
            this.Load += new System.EventHandler(this.UpdateAvailable_Load);
            this.panelUpdateAvailable.ResumeLayout(false);
            this.panelUpdateAvailable.PerformLayout();
            this.ctxDownloadInstall.ResumeLayout(false);
            this.panelChangelog.ResumeLayout(false);
            this.panelVersions.ResumeLayout(false);
            this.rtbChangelog.ResumeLayout(false);
            this.graDownloadingChangelog.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private LabelEx labelEx1;
        private LabelEx labelEx2;
        private LabelEx labNewVersion;
        private LabelEx labCurrentVersion;
        private LabelEx labUpdateNotice;
        private GradientPanel panelUpdateAvailable;
        private System.Windows.Forms.Panel panelChangelog;
        private RichTextBoxEx rtbChangelog;
        private LabelEx labelEx5;
        private LinkLabelEx lnkViewChangelog;
        private ListViewEx lvwVersions;
        private System.Windows.Forms.ColumnHeader lvwVersions_Version;
        private System.Windows.Forms.ImageList imlImages;
        private System.Windows.Forms.ContextMenuStrip ctxDownloadInstall;
        private ToolStripMenuItemEx ctxDownloadInstall_Default;
        private System.Windows.Forms.ToolStripSeparator ctxDownloadInstall_Separator1;
        private ToolStripMenuItemEx ctxDownloadInstall_DownloadToFile;
        private ButtonEx cmdDownloadInstall;
        private ProgressBarEx prgDownload;
        private LinkLabelEx lnkBack;
        private System.Windows.Forms.SaveFileDialog dlgSave;
        private GradientPanel graDownloadingChangelog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelVersions;
        private LabelEx labPreviewMode;
    }
}
