namespace Velberex.Windows.Forms;

partial class DirectoryListView
{
    private global::System.ComponentModel.IContainer? components;
    private global::System.Windows.Forms.Panel panelTransportControls;
    private global::System.Windows.Forms.Label labTransport_Path;
    private global::System.Windows.Forms.ComboBox cboTransport_Path;
    private ButtonEx cmdTransport_DirectoryUp;
    private ListViewEx lvwItems;
    private global::System.Windows.Forms.ColumnHeader lvwItems_Name;
    private global::System.Windows.Forms.ColumnHeader lvwItems_Size;
    private global::System.Windows.Forms.ImageList imlImages;
    private ToolTipEx toolTipEx;
    private global::System.Windows.Forms.SplitContainer splitContainer;
    private TreeViewEx tvwFolders;
    private global::System.Windows.Forms.ContextMenuStrip ctxItems;
    private ToolStripMenuItemEx ctxItems_CreateFolder;

    /// <inheritdoc />
    protected override void Dispose( bool disposing )
    {
        if ( disposing && ( components != null ) )
        {
            components.Dispose();
        }

        base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
        components = new global::System.ComponentModel.Container();
        panelTransportControls = new global::System.Windows.Forms.Panel();
        cmdTransport_DirectoryUp = new ButtonEx();
        cboTransport_Path = new global::System.Windows.Forms.ComboBox();
        labTransport_Path = new global::System.Windows.Forms.Label();
        lvwItems           = new ListViewEx();
        lvwItems_Name     = new global::System.Windows.Forms.ColumnHeader();
        lvwItems_Size     = new global::System.Windows.Forms.ColumnHeader();
        ctxItems           = new global::System.Windows.Forms.ContextMenuStrip( components );
        ctxItems_CreateFolder = new ToolStripMenuItemEx();
        imlImages          = new global::System.Windows.Forms.ImageList( components );
        toolTipEx          = new ToolTipEx( components );
        splitContainer    = new global::System.Windows.Forms.SplitContainer();
        tvwFolders        = new TreeViewEx();
        panelTransportControls.SuspendLayout();
        ctxItems.SuspendLayout();
        ( (System.ComponentModel.ISupportInitialize)( splitContainer ) ).BeginInit();
        splitContainer.Panel1.SuspendLayout();
        splitContainer.Panel2.SuspendLayout();
        splitContainer.SuspendLayout();
        SuspendLayout();

        panelTransportControls.Controls.Add( cmdTransport_DirectoryUp );
        panelTransportControls.Controls.Add( cboTransport_Path );
        panelTransportControls.Controls.Add( labTransport_Path );
        panelTransportControls.Dock = global::System.Windows.Forms.DockStyle.Top;
        panelTransportControls.Location = new global::System.Drawing.Point( 0, 0 );
        panelTransportControls.Name = "panelTransportControls";
        panelTransportControls.Size = new global::System.Drawing.Size( 805, 41 );
        panelTransportControls.TabIndex = 1;


        cmdTransport_DirectoryUp.Anchor = ( global::System.Windows.Forms.AnchorStyles.Right | global::System.Windows.Forms.AnchorStyles.Top );
        cmdTransport_DirectoryUp.ImageRefString = "16;FolderOut";
        cmdTransport_DirectoryUp.Location = new global::System.Drawing.Point( 760, 7 );
        cmdTransport_DirectoryUp.Name = "cmdTransport_DirectoryUp";
        cmdTransport_DirectoryUp.Size = new global::System.Drawing.Size( 38, 27 );
        cmdTransport_DirectoryUp.TabIndex = 2;
        cmdTransport_DirectoryUp.Themed = false;
        toolTipEx.SetToolTip( cmdTransport_DirectoryUp, "Go up a single directory level." );
        toolTipEx.SetTTEXSubTitle( cmdTransport_DirectoryUp, "Backspace" );
        toolTipEx.SetTTEXTitle( cmdTransport_DirectoryUp, "Go Up" );
        cmdTransport_DirectoryUp.UseVisualStyleBackColor = true;
        cmdTransport_DirectoryUp.Click += cmdTransport_DirectoryUp_Click;


        cboTransport_Path.Anchor = ( global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right | global::System.Windows.Forms.AnchorStyles.Top );
        cboTransport_Path.FormattingEnabled = true;
        cboTransport_Path.Location = new global::System.Drawing.Point( 70, 8 );
        cboTransport_Path.Name = "cboTransport_Path";
        cboTransport_Path.Size = new global::System.Drawing.Size( 687, 25 );
        cboTransport_Path.TabIndex = 1;
        cboTransport_Path.TextChanged += cboTransport_Path_TextChanged;
        cboTransport_Path.KeyUp += cboTransport_Path_KeyUp;


        labTransport_Path.AutoSize = true;
        labTransport_Path.Location = new global::System.Drawing.Point( 7, 11 );
        labTransport_Path.Name = "labTransport_Path";
        labTransport_Path.Size = new global::System.Drawing.Size( 57, 17 );
        labTransport_Path.TabIndex = 0;
        labTransport_Path.Text = "&Location";

        lvwItems.ColumnAutoFillIndex = 0;
        lvwItems.Columns.AddRange( new global::System.Windows.Forms.ColumnHeader[] {
                                       lvwItems_Name,
                                       lvwItems_Size
                                   } );
        lvwItems.ContextMenuStrip = ctxItems;
        lvwItems.Dock = global::System.Windows.Forms.DockStyle.Fill;
        lvwItems.Font = new global::System.Drawing.Font( "Segoe UI", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point );
        lvwItems.FullRowSelect = true;
        lvwItems.HideSelection = false;
        lvwItems.LabelEdit = true;
        lvwItems.Location = new global::System.Drawing.Point( 0, 0 );
        lvwItems.MultiSelect = false;
        lvwItems.Name = "lvwItems";
        lvwItems.Size = new global::System.Drawing.Size( 555, 572 );
        lvwItems.SmallImageList = imlImages;
        lvwItems.TabIndex = 2;
        lvwItems.UseCompatibleStateImageBehavior = false;
        lvwItems.ItemDoubleClicked += lvwItems_ItemDoubleClicked;
        lvwItems.AfterLabelEdit += lvwItems_AfterLabelEdit;
        lvwItems.BeforeLabelEdit += lvwItems_BeforeLabelEdit;
        lvwItems.ItemActivate += lvwItems_ItemActivate;
        lvwItems.KeyUp += lvwItems_KeyUp;
        lvwItems.MouseUp += lvwItems_MouseUp;
        lvwItems_Name.Text = "Name";
        lvwItems_Name.Width = 400;
        lvwItems_Size.Text = "Size";
        lvwItems_Size.Width = 100;
        ctxItems.Items.AddRange( new global::System.Windows.Forms.ToolStripItem[] { ctxItems_CreateFolder } );
        ctxItems.Name = "ctxItems";
        ctxItems.Size = new global::System.Drawing.Size( 154, 26 );
        ctxItems_CreateFolder.ImageRefString = "16;Folder";
        ctxItems_CreateFolder.Name = "ctxItems_CreateFolder";
        ctxItems_CreateFolder.Size = new global::System.Drawing.Size( 153, 22 );
        ctxItems_CreateFolder.Text = "&Create Folder...";
        ctxItems_CreateFolder.Click += ctxItems_CreateFolder_Click;

        imlImages.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth32Bit;
        imlImages.ImageSize = new global::System.Drawing.Size( 16, 16 );
        imlImages.TransparentColor = global::System.Drawing.Color.Transparent;

        toolTipEx.AutoPopDelay = 32766;
        toolTipEx.BorderColor = global::System.Drawing.Color.DarkGray;
        toolTipEx.EndColor = global::System.Drawing.Color.Gainsboro;
        toolTipEx.InitialDelay = 500;
        toolTipEx.OwnerDraw = true;
        toolTipEx.ReshowDelay = 100;
        toolTipEx.StartColor = global::System.Drawing.Color.White;
        toolTipEx.SubtitleColor = global::System.Drawing.SystemColors.HotTrack;

        splitContainer.Cursor = global::System.Windows.Forms.Cursors.VSplit;
        splitContainer.Dock = global::System.Windows.Forms.DockStyle.Fill;
        splitContainer.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel1;
        splitContainer.Location = new global::System.Drawing.Point( 0, 41 );
        splitContainer.Name = "splitContainer";
        splitContainer.Panel1.Controls.Add( tvwFolders );
        splitContainer.Panel1.Cursor = global::System.Windows.Forms.Cursors.Default;
        splitContainer.Panel2.Controls.Add( lvwItems );
        splitContainer.Panel2.Cursor = global::System.Windows.Forms.Cursors.Default;
        splitContainer.Size = new global::System.Drawing.Size( 805, 572 );
        splitContainer.SplitterDistance = 246;
        splitContainer.TabIndex = 3;

        tvwFolders.AllowDrop = true;
        tvwFolders.Dock = global::System.Windows.Forms.DockStyle.Fill;
        tvwFolders.FullRowSelect = true;
        tvwFolders.HideSelection = false;
        tvwFolders.HotTracking = true;
        tvwFolders.ImageIndex = 0;
        tvwFolders.ImageList = imlImages;
        tvwFolders.Location = new global::System.Drawing.Point( 0, 0 );
        tvwFolders.Name = "tvwFolders";
        tvwFolders.SelectedImageIndex = 0;
        tvwFolders.ShowLines = false;
        tvwFolders.Size = new global::System.Drawing.Size( 246, 572 );
        tvwFolders.TabIndex = 0;
        tvwFolders.AfterSelect += tvwFolders_AfterSelect;
        AutoScaleDimensions = new global::System.Drawing.SizeF( 7F, 17F );
        AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add( splitContainer );
        Controls.Add( panelTransportControls );
        Font = new global::System.Drawing.Font( "Segoe UI", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point );
        Name = "DirectoryListView";
        Size = new global::System.Drawing.Size( 805, 613 );
        Load += DirectoryListView_Load;
        panelTransportControls.ResumeLayout( false );
        panelTransportControls.PerformLayout();
        ctxItems.ResumeLayout( false );
        splitContainer.Panel1.ResumeLayout( false );
        splitContainer.Panel2.ResumeLayout( false );
        ( (System.ComponentModel.ISupportInitialize)( splitContainer ) ).EndInit();
        splitContainer.ResumeLayout( false );
        ResumeLayout( false );
    }
}
