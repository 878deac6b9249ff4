namespace Velberex.Windows.Forms;

partial class CompositeImageControl
{
    private ListViewEx library;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private ListViewEx layers;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.ColumnHeader columnHeader4;
    private System.Windows.Forms.ColumnHeader columnHeader5;
    private System.Windows.Forms.ColumnHeader columnHeader6;
    private System.Windows.Forms.ColumnHeader columnHeader7;
    private VerticalTabControl tabs;
    private VerticalTabPage tabs_Editor;
    private Separator sepLayers;
    private VerticalTabPage tabs_Recent;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox size;
    private TextBoxEx notation;
    private System.Windows.Forms.Label label1;
    private BorderedPanel borderedPanel1;
    private System.Windows.Forms.PictureBox editor;
    private Separator sepEditor;
    private Separator sepGraphicLibrary;
    private Separator separator3;
    private Separator separator6;
    private Separator separator5;
    private ListViewEx recentList;
    private System.Windows.Forms.ColumnHeader columnHeader8;
    private System.Windows.Forms.ImageList libraryImages;
    private System.Windows.Forms.ImageList recentImages;
    private CompositeImagePreviewControl previewRecent;
    private CompositeImagePreviewControl editorPreview;
    private System.Windows.Forms.ToolStrip layerToolbar;
    private System.Windows.Forms.ToolStripButton upButton;
    private System.Windows.Forms.ToolStripButton downButton;
    private System.Windows.Forms.ToolStripButton topButton;
    private System.Windows.Forms.ToolStripButton bottomButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton deleteButton;
    private TextBoxEx findBox;
    private System.Windows.Forms.Label label3;
    private IconographyProvider iconography;
    private System.Windows.Forms.Button editRecent;
    private System.Windows.Forms.Button removeRecent;
    private System.Windows.Forms.TextBox recentNotation;
    private System.Windows.Forms.ToolStripDropDownButton layerOptions;
    private System.Windows.Forms.ToolStripMenuItem topLeft;
    private System.Windows.Forms.ToolStripMenuItem topRight;
    private System.Windows.Forms.ToolStripMenuItem bottomLeft;
    private System.Windows.Forms.ToolStripMenuItem bottomRight50ToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem resetPositionAndScale;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripDropDownButton flipMenu;
    private System.Windows.Forms.ToolStripMenuItem reset;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem flipHorizontal;
    private System.Windows.Forms.ToolStripMenuItem flipVertical;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
    private System.Windows.Forms.ToolStripMenuItem setLayerClippingToolStripMenuItem;
    private System.Windows.Forms.ToolStripButton importGraphic;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem resetLayerClippingToolStripMenuItem;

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

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        libraryImages = new System.Windows.Forms.ImageList(components);
        recentImages = new System.Windows.Forms.ImageList(components);
        tabs = new VerticalTabControl();
        tabs_Editor = new VerticalTabPage();
        findBox = new TextBoxEx();
        label3 = new System.Windows.Forms.Label();
        layerToolbar = new System.Windows.Forms.ToolStrip();
        importGraphic = new System.Windows.Forms.ToolStripButton();
        toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        upButton = new System.Windows.Forms.ToolStripButton();
        topButton = new System.Windows.Forms.ToolStripButton();
        bottomButton = new System.Windows.Forms.ToolStripButton();
        downButton = new System.Windows.Forms.ToolStripButton();
        toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        deleteButton = new System.Windows.Forms.ToolStripButton();
        toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        layerOptions = new System.Windows.Forms.ToolStripDropDownButton();
        resetPositionAndScale = new System.Windows.Forms.ToolStripMenuItem();
        toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
        topLeft = new System.Windows.Forms.ToolStripMenuItem();
        topRight = new System.Windows.Forms.ToolStripMenuItem();
        bottomLeft = new System.Windows.Forms.ToolStripMenuItem();
        bottomRight50ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
        resetLayerClippingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        setLayerClippingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        flipMenu = new System.Windows.Forms.ToolStripDropDownButton();
        reset = new System.Windows.Forms.ToolStripMenuItem();
        toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
        flipHorizontal = new System.Windows.Forms.ToolStripMenuItem();
        flipVertical = new System.Windows.Forms.ToolStripMenuItem();
        editorPreview = new CompositeImagePreviewControl();
        sepGraphicLibrary = new Separator();
        separator3 = new Separator();
        label2 = new System.Windows.Forms.Label();
        size = new System.Windows.Forms.ComboBox();
        notation = new TextBoxEx();
        label1 = new System.Windows.Forms.Label();
        borderedPanel1 = new BorderedPanel();
        editor = new System.Windows.Forms.PictureBox();
        sepEditor = new Separator();
        sepLayers = new Separator();
        library = new ListViewEx();
        columnHeader1 = new System.Windows.Forms.ColumnHeader();
        columnHeader2 = new System.Windows.Forms.ColumnHeader();
        layers = new ListViewEx();
        columnHeader3 = new System.Windows.Forms.ColumnHeader();
        columnHeader4 = new System.Windows.Forms.ColumnHeader();
        columnHeader5 = new System.Windows.Forms.ColumnHeader();
        columnHeader6 = new System.Windows.Forms.ColumnHeader();
        columnHeader7 = new System.Windows.Forms.ColumnHeader();
        tabs_Recent = new VerticalTabPage();
        editRecent = new System.Windows.Forms.Button();
        removeRecent = new System.Windows.Forms.Button();
        recentNotation = new System.Windows.Forms.TextBox();
        previewRecent = new CompositeImagePreviewControl();
        separator6 = new Separator();
        separator5 = new Separator();
        recentList = new ListViewEx();
        columnHeader8 = new System.Windows.Forms.ColumnHeader();
        iconography = new IconographyProvider(components);
        tabs.SuspendLayout();
        tabs_Editor.SuspendLayout();
        layerToolbar.SuspendLayout();
        borderedPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)editor).BeginInit();
        tabs_Recent.SuspendLayout();
        SuspendLayout();
        // 
        // libraryImages
        // 
        libraryImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
        libraryImages.ImageSize = new System.Drawing.Size(16, 16);
        libraryImages.TransparentColor = System.Drawing.Color.Transparent;
        // 
        // recentImages
        // 
        recentImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
        recentImages.ImageSize = new System.Drawing.Size(48, 48);
        recentImages.TransparentColor = System.Drawing.Color.Transparent;
        // 
        // tabs
        // 
        tabs.Controls.Add(tabs_Editor);
        tabs.Controls.Add(tabs_Recent);
        tabs.Dock = System.Windows.Forms.DockStyle.Fill;
        tabs.Enabled = true;
        tabs.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        tabs.Location = new System.Drawing.Point(0, 0);
        tabs.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        tabs.Name = "tabs";
        tabs.Size = new System.Drawing.Size(1252, 695);
        tabs.TabIndex = 0;
        tabs.TabPages.AddRange(new VerticalTabPage[] { tabs_Editor, tabs_Recent });
        tabs.ActiveVerticalTabPageChanged += tabs_ActiveVerticalTabPageChanged;
        // 
        // tabs_Editor
        // 
        tabs_Editor.Controls.Add(findBox);
        tabs_Editor.Controls.Add(label3);
        tabs_Editor.Controls.Add(layerToolbar);
        tabs_Editor.Controls.Add(editorPreview);
        tabs_Editor.Controls.Add(sepGraphicLibrary);
        tabs_Editor.Controls.Add(separator3);
        tabs_Editor.Controls.Add(label2);
        tabs_Editor.Controls.Add(size);
        tabs_Editor.Controls.Add(notation);
        tabs_Editor.Controls.Add(label1);
        tabs_Editor.Controls.Add(borderedPanel1);
        tabs_Editor.Controls.Add(sepEditor);
        tabs_Editor.Controls.Add(sepLayers);
        tabs_Editor.Controls.Add(library);
        tabs_Editor.Controls.Add(layers);
        tabs_Editor.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        tabs_Editor.ImageRefString = null;
        tabs_Editor.Location = new System.Drawing.Point(79, 9);
        tabs_Editor.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        tabs_Editor.Name = "tabs_Editor";
        tabs_Editor.Size = new System.Drawing.Size(1164, 677);
        tabs_Editor.TabIndex = 0;
        tabs_Editor.Text = "Editor";
        tabs_Editor.WatermarkImageRefString = null;
        // 
        // findBox
        // 
        findBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        findBox.BackColor = System.Drawing.SystemColors.Control;
        findBox.Enabled = false;
        findBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic);
        findBox.Location = new System.Drawing.Point(926, 68);
        findBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        findBox.Name = "findBox";
        findBox.Size = new System.Drawing.Size(232, 22);
        findBox.TabIndex = 1;
        findBox.Text = "Populating Library. Please Wait...";
        findBox.Complete += findBox_Complete;
        // 
        // label3
        // 
        label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        label3.AutoSize = true;
        label3.Location = new System.Drawing.Point(885, 72);
        label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(33, 13);
        label3.TabIndex = 0;
        label3.Text = "&Find:";
        // 
        // layerToolbar
        // 
        layerToolbar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        layerToolbar.AutoSize = false;
        layerToolbar.Dock = System.Windows.Forms.DockStyle.None;
        layerToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        layerToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { importGraphic, toolStripSeparator3, upButton, topButton, bottomButton, downButton, toolStripSeparator1, deleteButton, toolStripSeparator2, layerOptions, flipMenu });
        layerToolbar.Location = new System.Drawing.Point(317, 65);
        layerToolbar.Name = "layerToolbar";
        layerToolbar.Size = new System.Drawing.Size(564, 29);
        layerToolbar.TabIndex = 4;
        layerToolbar.Text = "toolStrip1";
        // 
        // importGraphic
        // 
        importGraphic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        importGraphic.ImageTransparentColor = System.Drawing.Color.Magenta;
        iconography.SetIRToolStripButtonImage(importGraphic, "16;Up;PaintingLandscape;Window:X100,Y100,S50");
        importGraphic.Name = "importGraphic";
        importGraphic.Size = new System.Drawing.Size(23, 26);
        importGraphic.Text = "Import Graphic";
        importGraphic.Click += importGraphic_Click;
        // 
        // toolStripSeparator3
        // 
        toolStripSeparator3.Name = "toolStripSeparator3";
        toolStripSeparator3.Size = new System.Drawing.Size(6, 29);
        // 
        // upButton
        // 
        upButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        upButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        iconography.SetIRToolStripButtonImage(upButton, "16;Up");
        upButton.Name = "upButton";
        upButton.Size = new System.Drawing.Size(23, 26);
        upButton.Text = "Up";
        upButton.Click += upButton_Click;
        // 
        // topButton
        // 
        topButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        topButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        iconography.SetIRToolStripButtonImage(topButton, "16;Top");
        topButton.Name = "topButton";
        topButton.Size = new System.Drawing.Size(23, 26);
        topButton.Text = "Top";
        topButton.Click += topButton_Click;
        // 
        // bottomButton
        // 
        bottomButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        bottomButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        iconography.SetIRToolStripButtonImage(bottomButton, "16;Bottom");
        bottomButton.Name = "bottomButton";
        bottomButton.Size = new System.Drawing.Size(23, 26);
        bottomButton.Text = "Bottom";
        bottomButton.Click += bottomButton_Click;
        // 
        // downButton
        // 
        downButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        downButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        iconography.SetIRToolStripButtonImage(downButton, "16;Down");
        downButton.Name = "downButton";
        downButton.Size = new System.Drawing.Size(23, 26);
        downButton.Text = "Down";
        downButton.Click += downButton_Click;
        // 
        // toolStripSeparator1
        // 
        toolStripSeparator1.Name = "toolStripSeparator1";
        toolStripSeparator1.Size = new System.Drawing.Size(6, 29);
        // 
        // deleteButton
        // 
        deleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        deleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        iconography.SetIRToolStripButtonImage(deleteButton, "16;Delete");
        deleteButton.Name = "deleteButton";
        deleteButton.Size = new System.Drawing.Size(23, 26);
        deleteButton.Text = "Delete";
        deleteButton.Click += deleteButton_Click;
        // 
        // toolStripSeparator2
        // 
        toolStripSeparator2.Name = "toolStripSeparator2";
        toolStripSeparator2.Size = new System.Drawing.Size(6, 29);
        // 
        // layerOptions
        // 
        layerOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { resetPositionAndScale, toolStripMenuItem1, topLeft, topRight, bottomLeft, bottomRight50ToolStripMenuItem, toolStripMenuItem3, resetLayerClippingToolStripMenuItem, setLayerClippingToolStripMenuItem });
        layerOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
        iconography.SetIRToolStripDropDownButtonImage(layerOptions, "16;Toolbox");
        layerOptions.Name = "layerOptions";
        layerOptions.Size = new System.Drawing.Size(47, 26);
        layerOptions.Text = "Tools";
        // 
        // resetPositionAndScale
        // 
        iconography.SetIRToolStripMenuItemImage(resetPositionAndScale, "16;Undo");
        resetPositionAndScale.Name = "resetPositionAndScale";
        resetPositionAndScale.Size = new System.Drawing.Size(201, 22);
        resetPositionAndScale.Text = "Reset Position and Scale";
        resetPositionAndScale.Click += resetPositionAndScale_Click;
        // 
        // toolStripMenuItem1
        // 
        toolStripMenuItem1.Name = "toolStripMenuItem1";
        toolStripMenuItem1.Size = new System.Drawing.Size(198, 6);
        // 
        // topLeft
        // 
        iconography.SetIRToolStripMenuItemImage(topLeft, "16;LayoutNorthwest");
        topLeft.Name = "topLeft";
        topLeft.Size = new System.Drawing.Size(201, 22);
        topLeft.Text = "Top Left, 50%";
        topLeft.Click += topLeft_Click;
        // 
        // topRight
        // 
        iconography.SetIRToolStripMenuItemImage(topRight, "16;LayoutNortheast");
        topRight.Name = "topRight";
        topRight.Size = new System.Drawing.Size(201, 22);
        topRight.Text = "Top Right, 50%";
        topRight.Click += topRight_Click;
        // 
        // bottomLeft
        // 
        iconography.SetIRToolStripMenuItemImage(bottomLeft, "16;LayoutSouthwest");
        bottomLeft.Name = "bottomLeft";
        bottomLeft.Size = new System.Drawing.Size(201, 22);
        bottomLeft.Text = "Bottom Left, 50%";
        bottomLeft.Click += bottomLeft_Click;
        // 
        // bottomRight50ToolStripMenuItem
        // 
        iconography.SetIRToolStripMenuItemImage(bottomRight50ToolStripMenuItem, "16;LayoutSoutheast");
        bottomRight50ToolStripMenuItem.Name = "bottomRight50ToolStripMenuItem";
        bottomRight50ToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
        bottomRight50ToolStripMenuItem.Text = "Bottom Right, 50%";
        bottomRight50ToolStripMenuItem.Click += bottomRight50ToolStripMenuItem_Click;
        // 
        // toolStripMenuItem3
        // 
        toolStripMenuItem3.Name = "toolStripMenuItem3";
        toolStripMenuItem3.Size = new System.Drawing.Size(198, 6);
        // 
        // resetLayerClippingToolStripMenuItem
        // 
        iconography.SetIRToolStripMenuItemImage(resetLayerClippingToolStripMenuItem, "16;UtilityKnife;Undo");
        resetLayerClippingToolStripMenuItem.Name = "resetLayerClippingToolStripMenuItem";
        resetLayerClippingToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
        resetLayerClippingToolStripMenuItem.Text = "Reset Layer Clipping";
        resetLayerClippingToolStripMenuItem.Click += resetLayerClippingToolStripMenuItem_Click;
        // 
        // setLayerClippingToolStripMenuItem
        // 
        iconography.SetIRToolStripMenuItemImage(setLayerClippingToolStripMenuItem, "16;Selection:X-1.18,Y-32.81,S153;UtilityKnife:S92");
        setLayerClippingToolStripMenuItem.Name = "setLayerClippingToolStripMenuItem";
        setLayerClippingToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
        setLayerClippingToolStripMenuItem.Text = "Set Layer Clipping...";
        setLayerClippingToolStripMenuItem.Click += setLayerClippingToolStripMenuItem_Click;
        // 
        // flipMenu
        // 
        flipMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        flipMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { reset, toolStripMenuItem2, flipHorizontal, flipVertical });
        flipMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
        iconography.SetIRToolStripDropDownButtonImage(flipMenu, "16;MirrorHorizontally");
        flipMenu.Name = "flipMenu";
        flipMenu.Size = new System.Drawing.Size(13, 26);
        flipMenu.Text = "Flip";
        // 
        // reset
        // 
        iconography.SetIRToolStripMenuItemImage(reset, "16;Undo");
        reset.Name = "reset";
        reset.Size = new System.Drawing.Size(189, 22);
        reset.Text = "Reset";
        reset.Click += reset_Click;
        // 
        // toolStripMenuItem2
        // 
        toolStripMenuItem2.Name = "toolStripMenuItem2";
        toolStripMenuItem2.Size = new System.Drawing.Size(186, 6);
        // 
        // flipHorizontal
        // 
        iconography.SetIRToolStripMenuItemImage(flipHorizontal, "16;MirrorHorizontally");
        flipHorizontal.Name = "flipHorizontal";
        flipHorizontal.Size = new System.Drawing.Size(189, 22);
        flipHorizontal.Text = "Toggle Flip Horizontal";
        flipHorizontal.Click += flipHorizontal_Click;
        // 
        // flipVertical
        // 
        iconography.SetIRToolStripMenuItemImage(flipVertical, "16;MirrorVertically");
        flipVertical.Name = "flipVertical";
        flipVertical.Size = new System.Drawing.Size(189, 22);
        flipVertical.Text = "Toggle Flip Vertical";
        flipVertical.Click += flipVertical_Click;
        // 
        // editorPreview
        // 
        editorPreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        editorPreview.ImageRefString = null;
        editorPreview.Location = new System.Drawing.Point(7, 395);
        editorPreview.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        editorPreview.Name = "editorPreview";
        editorPreview.Size = new System.Drawing.Size(303, 276);
        editorPreview.TabIndex = 8;
        editorPreview.Use256 = false;
        // 
        // sepGraphicLibrary
        // 
        sepGraphicLibrary.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        sepGraphicLibrary.BackColor = System.Drawing.Color.Transparent;
        sepGraphicLibrary.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
        sepGraphicLibrary.ForeColor = System.Drawing.SystemColors.HotTrack;
        sepGraphicLibrary.Location = new System.Drawing.Point(882, 39);
        sepGraphicLibrary.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        sepGraphicLibrary.Name = "sepGraphicLibrary";
        sepGraphicLibrary.Size = new System.Drawing.Size(276, 21);
        sepGraphicLibrary.TabIndex = 15;
        sepGraphicLibrary.Text = "Graphic Library";
        sepGraphicLibrary.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
        // 
        // separator3
        // 
        separator3.BackColor = System.Drawing.Color.Transparent;
        separator3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
        separator3.ForeColor = System.Drawing.SystemColors.HotTrack;
        separator3.Location = new System.Drawing.Point(7, 372);
        separator3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        separator3.Name = "separator3";
        separator3.Size = new System.Drawing.Size(303, 21);
        separator3.TabIndex = 14;
        separator3.Text = "Size Previews";
        separator3.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
        // 
        // label2
        // 
        label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        label2.AutoSize = true;
        label2.Location = new System.Drawing.Point(888, 10);
        label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(30, 13);
        label2.TabIndex = 7;
        label2.Text = "&Size:";
        // 
        // size
        // 
        size.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        size.FormattingEnabled = true;
        size.Items.AddRange(new object[] { "[Custom]", "8 x 8", "16 x 16", "24 x 24", "32 x 32", "48 x 48", "128 x 128", "256 x 256", "512 x 512" });
        size.Location = new System.Drawing.Point(926, 7);
        size.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        size.Name = "size";
        size.Size = new System.Drawing.Size(232, 21);
        size.TabIndex = 8;
        size.SelectedIndexChanged += size_SelectedIndexChanged;
        // 
        // notation
        // 
        notation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        notation.Location = new System.Drawing.Point(58, 7);
        notation.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        notation.MaxLength = 10000000;
        notation.Name = "notation";
        notation.Size = new System.Drawing.Size(821, 22);
        notation.TabIndex = 6;
        notation.Complete += notation_Complete;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(4, 10);
        label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(41, 13);
        label1.TabIndex = 5;
        label1.Text = "&Image:";
        // 
        // borderedPanel1
        // 
        borderedPanel1.Controls.Add(editor);
        borderedPanel1.Location = new System.Drawing.Point(7, 65);
        borderedPanel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        borderedPanel1.Name = "borderedPanel1";
        borderedPanel1.Size = new System.Drawing.Size(303, 300);
        borderedPanel1.TabIndex = 2;
        borderedPanel1.Text = "borderedPanel1";
        // 
        // editor
        // 
        editor.Cursor = System.Windows.Forms.Cursors.SizeAll;
        editor.Location = new System.Drawing.Point(2, 2);
        editor.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        editor.Name = "editor";
        editor.Size = new System.Drawing.Size(299, 295);
        editor.TabIndex = 6;
        editor.TabStop = false;
        editor.MouseDown += editor_MouseDown;
        editor.MouseMove += editor_MouseMove;
        editor.MouseUp += editor_MouseUp;
        // 
        // sepEditor
        // 
        sepEditor.BackColor = System.Drawing.Color.Transparent;
        sepEditor.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
        sepEditor.ForeColor = System.Drawing.SystemColors.HotTrack;
        sepEditor.Location = new System.Drawing.Point(7, 39);
        sepEditor.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        sepEditor.Name = "sepEditor";
        sepEditor.Size = new System.Drawing.Size(303, 21);
        sepEditor.TabIndex = 5;
        sepEditor.Text = "Editor";
        sepEditor.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
        // 
        // sepLayers
        // 
        sepLayers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        sepLayers.BackColor = System.Drawing.Color.Transparent;
        sepLayers.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
        sepLayers.ForeColor = System.Drawing.SystemColors.HotTrack;
        sepLayers.Location = new System.Drawing.Point(317, 39);
        sepLayers.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        sepLayers.Name = "sepLayers";
        sepLayers.Size = new System.Drawing.Size(647, 21);
        sepLayers.TabIndex = 4;
        sepLayers.Text = "Layers";
        sepLayers.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
        // 
        // library
        // 
        library.AllowDrop = true;
        library.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        library.AutoDragDrop = true;
        library.ColumnAutoFillIndex = 0;
        library.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1, columnHeader2 });
        library.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        library.FullRowSelect = true;
        library.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        library.Location = new System.Drawing.Point(882, 93);
        library.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        library.Name = "library";
        library.OwnerDraw = true;
        library.Size = new System.Drawing.Size(276, 578);
        library.SmallImageList = libraryImages;
        library.TabIndex = 2;
        library.UseCompatibleStateImageBehavior = false;
        library.SelectedIndexChanged += library_SelectedIndexChanged;
        library.DoubleClick += library_DoubleClick;
        // 
        // columnHeader1
        // 
        columnHeader1.Text = "Name";
        columnHeader1.Width = 190;
        // 
        // columnHeader2
        // 
        columnHeader2.Text = "Any Res?";
        // 
        // layers
        // 
        layers.AllowDrop = true;
        layers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        layers.AutoDragDropReorder = true;
        layers.ColumnAutoFillIndex = 0;
        layers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader3, columnHeader4, columnHeader5, columnHeader6, columnHeader7 });
        layers.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        layers.FullRowSelect = true;
        layers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        layers.Location = new System.Drawing.Point(317, 93);
        layers.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        layers.Name = "layers";
        layers.OwnerDraw = true;
        layers.Size = new System.Drawing.Size(562, 578);
        layers.SmallImageList = libraryImages;
        layers.TabIndex = 3;
        layers.UseCompatibleStateImageBehavior = false;
        layers.ItemDeleted += layers_ItemDeleted;
        layers.ItemsReordered += layers_ItemsReordered;
        layers.SelectedIndexChanged += layers_SelectedIndexChanged;
        layers.DragDrop += layers_DragDrop;
        layers.DragEnter += layers_DragEnter;
        // 
        // columnHeader3
        // 
        columnHeader3.Text = "Name";
        columnHeader3.Width = 188;
        // 
        // columnHeader4
        // 
        columnHeader4.Text = "X%";
        columnHeader4.Width = 44;
        // 
        // columnHeader5
        // 
        columnHeader5.Text = "Y%";
        columnHeader5.Width = 44;
        // 
        // columnHeader6
        // 
        columnHeader6.Text = "Scale%";
        columnHeader6.Width = 48;
        // 
        // columnHeader7
        // 
        columnHeader7.Text = "Effect";
        columnHeader7.Width = 70;
        // 
        // tabs_Recent
        // 
        tabs_Recent.Controls.Add(editRecent);
        tabs_Recent.Controls.Add(removeRecent);
        tabs_Recent.Controls.Add(recentNotation);
        tabs_Recent.Controls.Add(previewRecent);
        tabs_Recent.Controls.Add(separator6);
        tabs_Recent.Controls.Add(separator5);
        tabs_Recent.Controls.Add(recentList);
        tabs_Recent.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        tabs_Recent.ImageRefString = null;
        tabs_Recent.Location = new System.Drawing.Point(79, 9);
        tabs_Recent.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        tabs_Recent.Name = "tabs_Recent";
        tabs_Recent.Size = new System.Drawing.Size(1164, 677);
        tabs_Recent.TabIndex = 0;
        tabs_Recent.Text = "Recent";
        tabs_Recent.WatermarkImageRefString = null;
        // 
        // editRecent
        // 
        editRecent.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        editRecent.Location = new System.Drawing.Point(443, 538);
        editRecent.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        editRecent.Name = "editRecent";
        editRecent.Size = new System.Drawing.Size(88, 25);
        editRecent.TabIndex = 6;
        editRecent.Text = "Edit";
        editRecent.UseVisualStyleBackColor = true;
        editRecent.Click += editRecent_Click;
        // 
        // removeRecent
        // 
        removeRecent.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        removeRecent.Location = new System.Drawing.Point(537, 538);
        removeRecent.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        removeRecent.Name = "removeRecent";
        removeRecent.Size = new System.Drawing.Size(88, 25);
        removeRecent.TabIndex = 5;
        removeRecent.Text = "Remove";
        removeRecent.UseVisualStyleBackColor = true;
        removeRecent.Click += removeRecent_Click;
        // 
        // recentNotation
        // 
        recentNotation.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        recentNotation.Location = new System.Drawing.Point(7, 538);
        recentNotation.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        recentNotation.Name = "recentNotation";
        recentNotation.ReadOnly = true;
        recentNotation.Size = new System.Drawing.Size(647, 22);
        recentNotation.TabIndex = 4;
        // 
        // previewRecent
        // 
        previewRecent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        previewRecent.ImageRefString = "";
        previewRecent.Location = new System.Drawing.Point(631, 32);
        previewRecent.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        previewRecent.Name = "previewRecent";
        previewRecent.Size = new System.Drawing.Size(317, 531);
        previewRecent.TabIndex = 0;
        // 
        // separator6
        // 
        separator6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        separator6.BackColor = System.Drawing.Color.Transparent;
        separator6.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
        separator6.ForeColor = System.Drawing.SystemColors.HotTrack;
        separator6.Location = new System.Drawing.Point(631, 7);
        separator6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        separator6.Name = "separator6";
        separator6.Size = new System.Drawing.Size(317, 21);
        separator6.TabIndex = 2;
        separator6.Text = "Preview";
        separator6.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
        // 
        // separator5
        // 
        separator5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        separator5.BackColor = System.Drawing.Color.Transparent;
        separator5.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
        separator5.ForeColor = System.Drawing.SystemColors.HotTrack;
        separator5.Location = new System.Drawing.Point(7, 7);
        separator5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        separator5.Name = "separator5";
        separator5.Size = new System.Drawing.Size(647, 21);
        separator5.TabIndex = 1;
        separator5.Text = "Recently Used Image References";
        separator5.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
        // 
        // recentList
        // 
        recentList.AllowDrop = true;
        recentList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        recentList.AutoDragDrop = true;
        recentList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader8 });
        recentList.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        recentList.FullRowSelect = true;
        recentList.LargeImageList = recentImages;
        recentList.Location = new System.Drawing.Point(7, 32);
        recentList.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        recentList.MultiSelect = false;
        recentList.Name = "recentList";
        recentList.OwnerDraw = true;
        recentList.Size = new System.Drawing.Size(647, 498);
        recentList.SmallImageList = recentImages;
        recentList.TabIndex = 3;
        recentList.UseCompatibleStateImageBehavior = false;
        recentList.View = System.Windows.Forms.View.LargeIcon;
        recentList.ItemDeleted += recentList_ItemDeleted;
        recentList.SelectedIndexChanged += recentList_SelectedIndexChanged;
        recentList.DoubleClick += recentList_DoubleClick;
        // 
        // columnHeader8
        // 
        columnHeader8.Text = "Name";
        columnHeader8.Width = 450;
        // 
        // CompositeImageControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(tabs);
        Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        Name = "CompositeImageControl";
        Size = new System.Drawing.Size(1252, 695);
        Load += CompositeImageControl_Load;
        tabs.ResumeLayout(false);
        tabs_Editor.ResumeLayout(false);
        tabs_Editor.PerformLayout();
        layerToolbar.ResumeLayout(false);
        layerToolbar.PerformLayout();
        borderedPanel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)editor).EndInit();
        tabs_Recent.ResumeLayout(false);
        tabs_Recent.PerformLayout();
        ResumeLayout(false);
    }
}
