namespace NT.Forms;

partial class ProcessList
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
        this.footer = new Velberex.Windows.Forms.Footer();
        this.lnkRefresh = new Velberex.Windows.Forms.LinkLabelEx();
        this.chkShowOnlyWithWindowTitle = new Velberex.Windows.Forms.CheckBoxEx();
        this.lvwProcesses = new Velberex.Windows.Forms.ListViewEx();
        this.lvwProcesses_Name = new System.Windows.Forms.ColumnHeader();
        this.lvwProcesses_WindowTitle = new System.Windows.Forms.ColumnHeader();
        this.imlImages = new System.Windows.Forms.ImageList(this.components);
        this.panelRefreshingList = new Velberex.Windows.Forms.GradientPanel();
        this.labRefreshingList = new System.Windows.Forms.Label();
        this.toolTipEx = new Velberex.Windows.Forms.ToolTipEx(this.components);
        this.footer.SuspendLayout();
        this.panelRefreshingList.SuspendLayout();
        this.SuspendLayout();
        // 
        // footer
        // 
        this.footer.Angle = -90F;
        this.footer.BackgroundImagePadding = new System.Drawing.Point(6, 6);
        this.footer.BackgroundImageStyle = Velberex.Windows.Forms.ImageStyle.BottomRight;
        this.footer.Controls.Add(this.lnkRefresh);
        this.footer.Controls.Add(this.chkShowOnlyWithWindowTitle);
        this.footer.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.footer.EndColor = System.Drawing.SystemColors.Control;
        this.footer.Location = new System.Drawing.Point(0, 399);
        this.footer.Name = "footer";
        this.footer.PixelBorderColor = System.Drawing.SystemColors.Control;
        this.footer.ShowGradient = true;
        this.footer.ShowShadow = true;
        this.footer.Size = new System.Drawing.Size(826, 50);
        this.footer.StartColor = System.Drawing.SystemColors.ControlLight;
        this.footer.TabIndex = 1;
        this.footer.Text = "footer1";
        this.footer.OkClicked += new System.EventHandler(this.footer_OkClicked);
        this.footer.CancelClicked += new System.EventHandler(this.footer_CancelClicked);
        // 
        // lnkRefresh
        // 
        this.lnkRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.lnkRefresh.AutoSize = true;
        this.lnkRefresh.BackColor = System.Drawing.Color.Transparent;
        this.lnkRefresh.Image = null;
        this.lnkRefresh.Location = new System.Drawing.Point(582, 17);
        this.lnkRefresh.Name = "lnkRefresh";
        this.lnkRefresh.Size = new System.Drawing.Size(52, 17);
        this.lnkRefresh.TabIndex = 1;
        this.lnkRefresh.TabStop = true;
        this.lnkRefresh.Text = "&Refresh";
        this.toolTipEx.SetToolTip(this.lnkRefresh, "Refresh the list of processes; this is not done automatically.");
        this.lnkRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRefresh_LinkClicked);
        // 
        // chkShowOnlyWithWindowTitle
        // 
        this.chkShowOnlyWithWindowTitle.AutoSize = true;
        this.chkShowOnlyWithWindowTitle.BackColor = System.Drawing.Color.Transparent;
        this.chkShowOnlyWithWindowTitle.Checked = true;
        this.chkShowOnlyWithWindowTitle.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkShowOnlyWithWindowTitle.Location = new System.Drawing.Point(12, 17);
        this.chkShowOnlyWithWindowTitle.Name = "chkShowOnlyWithWindowTitle";
        this.chkShowOnlyWithWindowTitle.Size = new System.Drawing.Size(260, 21);
        this.chkShowOnlyWithWindowTitle.TabIndex = 0;
        this.chkShowOnlyWithWindowTitle.Text = "Show only processes with a window &title";
        this.toolTipEx.SetToolTip(this.chkShowOnlyWithWindowTitle, "Typically, user-interactive applications have a window title.");
        this.chkShowOnlyWithWindowTitle.UseVisualStyleBackColor = false;
        this.chkShowOnlyWithWindowTitle.CheckedChanged += new System.EventHandler(this.chkShowOnlyWithWindowTitle_CheckedChanged);
        // 
        // lvwProcesses
        // 
        this.lvwProcesses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.lvwProcesses.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.lvwProcesses.ColumnAutoFillIndex = 1;
        this.lvwProcesses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.lvwProcesses_Name,
        this.lvwProcesses_WindowTitle});
        this.lvwProcesses.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.lvwProcesses.FullRowSelect = true;
        this.lvwProcesses.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.lvwProcesses.Location = new System.Drawing.Point(3, 3);
        this.lvwProcesses.Name = "lvwProcesses";
        this.lvwProcesses.Size = new System.Drawing.Size(820, 390);
        this.lvwProcesses.SmallImageList = this.imlImages;
        this.lvwProcesses.TabIndex = 0;
        this.lvwProcesses.UseCompatibleStateImageBehavior = false;
        this.lvwProcesses.ItemDoubleClicked += new Velberex.Windows.Forms.ListViewEx.ItemDoubleClickedEventHandler(this.lvwProcesses_ItemDoubleClicked);
        this.lvwProcesses.SelectedIndexChanged += new System.EventHandler(this.lvwProcesses_SelectedIndexChanged);
        // 
        // lvwProcesses_Name
        // 
        this.lvwProcesses_Name.Text = "Process";
        this.lvwProcesses_Name.Width = 300;
        // 
        // lvwProcesses_WindowTitle
        // 
        this.lvwProcesses_WindowTitle.Text = "Window Title";
        this.lvwProcesses_WindowTitle.Width = 300;
        // 
        // imlImages
        // 
        this.imlImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
        this.imlImages.ImageSize = new System.Drawing.Size(16, 16);
        this.imlImages.TransparentColor = System.Drawing.Color.Transparent;
        // 
        // panelRefreshingList
        // 
        this.panelRefreshingList.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.panelRefreshingList.BackColor = System.Drawing.Color.WhiteSmoke;
        this.panelRefreshingList.BackgroundImagePadding = new System.Drawing.Point(6, 6);
        this.panelRefreshingList.BackgroundImageStyle = Velberex.Windows.Forms.ImageStyle.BottomRight;
        this.panelRefreshingList.Controls.Add(this.labRefreshingList);
        this.panelRefreshingList.EndColor = System.Drawing.SystemColors.Control;
        this.panelRefreshingList.Location = new System.Drawing.Point(277, 166);
        this.panelRefreshingList.Name = "panelRefreshingList";
        this.panelRefreshingList.ShowGradient = false;
        this.panelRefreshingList.Size = new System.Drawing.Size(272, 61);
        this.panelRefreshingList.StartColor = System.Drawing.Color.White;
        this.panelRefreshingList.TabIndex = 2;
        this.panelRefreshingList.Visible = false;
        // 
        // labRefreshingList
        // 
        this.labRefreshingList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.labRefreshingList.BackColor = System.Drawing.Color.Transparent;
        this.labRefreshingList.Location = new System.Drawing.Point(3, 21);
        this.labRefreshingList.Name = "labRefreshingList";
        this.labRefreshingList.Size = new System.Drawing.Size(266, 21);
        this.labRefreshingList.TabIndex = 0;
        this.labRefreshingList.Text = "... refreshing list ...";
        this.labRefreshingList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // toolTipEx
        // 
        this.toolTipEx.AutoPopDelay = 32766;
        this.toolTipEx.InitialDelay = 500;
        this.toolTipEx.OwnerDraw = true;
        this.toolTipEx.ReshowDelay = 100;
        this.toolTipEx.SubtitleColor = System.Drawing.SystemColors.HotTrack;
        // 
        // ProcessList
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(826, 449);
        this.Controls.Add(this.panelRefreshingList);
        this.Controls.Add(this.lvwProcesses);
        this.Controls.Add(this.footer);
        this.EscapeKeyAction = Velberex.Windows.Forms.FormAction.Close;
        this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(481, 139);
        this.Name = "ProcessList";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Processes";
        this.Load += new System.EventHandler(this.ProcessList_Load);
        this.footer.ResumeLayout(false);
        this.footer.PerformLayout();
        this.panelRefreshingList.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion

    private Velberex.Windows.Forms.Footer footer;
    private Velberex.Windows.Forms.ListViewEx lvwProcesses;
    private System.Windows.Forms.ColumnHeader lvwProcesses_Name;
    private System.Windows.Forms.ColumnHeader lvwProcesses_WindowTitle;
    private Velberex.Windows.Forms.CheckBoxEx chkShowOnlyWithWindowTitle;
    private System.Windows.Forms.ImageList imlImages;
    private Velberex.Windows.Forms.LinkLabelEx lnkRefresh;
    private Velberex.Windows.Forms.GradientPanel panelRefreshingList;
    private System.Windows.Forms.Label labRefreshingList;
    private Velberex.Windows.Forms.ToolTipEx toolTipEx;
}
