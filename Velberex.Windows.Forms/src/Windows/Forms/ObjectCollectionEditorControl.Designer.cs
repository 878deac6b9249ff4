namespace Velberex.Windows.Forms
{
    partial class ObjectCollectionEditorControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ObjectCollectionEditorControl));
            this.toolbar = new System.Windows.Forms.ToolStrip();
            this.addButton = new System.Windows.Forms.ToolStripButton();
            this.deleteButton = new System.Windows.Forms.ToolStripButton();
            this.editButton = new System.Windows.Forms.ToolStripButton();
            this.separatorUpDown = new System.Windows.Forms.ToolStripSeparator();
            this.moveUp = new System.Windows.Forms.ToolStripButton();
            this.moveDown = new System.Windows.Forms.ToolStripButton();
            this.separator = new System.Windows.Forms.ToolStripSeparator();
            this.customButton1 = new System.Windows.Forms.ToolStripButton();
            this.customButton2 = new System.Windows.Forms.ToolStripButton();
            this.customButton3 = new System.Windows.Forms.ToolStripButton();
            this.customButton4 = new System.Windows.Forms.ToolStripButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.objectList = new Velberex.Windows.Forms.ListViewEx();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dupeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.customButton1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customButton2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customButton3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customButton4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitter = new System.Windows.Forms.SplitContainer();
            this.noObjectPanel = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.objectEditor = new Velberex.Windows.Forms.ObjectEditorControl();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.titleText = new System.Windows.Forms.Label();
            this.iconography = new Velberex.Windows.Forms.IconographyProvider(this.components);
            this.toolbar.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitter)).BeginInit();
            this.splitter.Panel1.SuspendLayout();
            this.splitter.Panel2.SuspendLayout();
            this.splitter.SuspendLayout();
            this.noObjectPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolbar
            // 
            this.toolbar.Enabled = false;
            this.toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addButton,
            this.deleteButton,
            this.editButton,
            this.separatorUpDown,
            this.moveUp,
            this.moveDown,
            this.separator,
            this.customButton1,
            this.customButton2,
            this.customButton3,
            this.customButton4});
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.Size = new System.Drawing.Size(498, 25);
            this.toolbar.TabIndex = 1;
            // 
            // addButton
            // 
            this.addButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconography.SetIRToolStripButtonImage(this.addButton, "16;Plus");
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(33, 22);
            this.addButton.Text = "Add";
            this.addButton.ToolTipText = "Add item";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Enabled = false;
            this.deleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconography.SetIRToolStripButtonImage(this.deleteButton, "16;Delete");
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(44, 22);
            this.deleteButton.Text = "Delete";
            this.deleteButton.ToolTipText = "Delete selected items";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // editButton
            // 
            this.editButton.Enabled = false;
            this.editButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconography.SetIRToolStripButtonImage(this.editButton, "16;Pencil");
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(31, 22);
            this.editButton.Text = "Edit";
            this.editButton.ToolTipText = "Edit first selected item";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // separatorUpDown
            // 
            this.separatorUpDown.Name = "separatorUpDown";
            this.separatorUpDown.Size = new System.Drawing.Size(6, 25);
            // 
            // moveUp
            // 
            this.moveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconography.SetIRToolStripButtonImage(this.moveUp, "16;Up");
            this.moveUp.Name = "moveUp";
            this.moveUp.Size = new System.Drawing.Size(23, 22);
            this.moveUp.ToolTipText = "Move item(s) up";
            this.moveUp.Click += new System.EventHandler(this.moveUp_Click);
            // 
            // moveDown
            // 
            this.moveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconography.SetIRToolStripButtonImage(this.moveDown, "16;Down");
            this.moveDown.Name = "moveDown";
            this.moveDown.Size = new System.Drawing.Size(23, 22);
            this.moveDown.ToolTipText = "Move item(s) down";
            this.moveDown.Click += new System.EventHandler(this.moveDown_Click);
            // 
            // separator
            // 
            this.separator.Name = "separator";
            this.separator.Size = new System.Drawing.Size(6, 25);
            // 
            // customButton1
            // 
            this.customButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.customButton1.Name = "customButton1";
            this.customButton1.Size = new System.Drawing.Size(23, 22);
            this.customButton1.Visible = false;
            this.customButton1.Click += new System.EventHandler(this.customButton1_Click);
            // 
            // customButton2
            // 
            this.customButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.customButton2.Name = "customButton2";
            this.customButton2.Size = new System.Drawing.Size(23, 22);
            this.customButton2.Visible = false;
            this.customButton2.Click += new System.EventHandler(this.customButton2_Click);
            // 
            // customButton3
            // 
            this.customButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.customButton3.Name = "customButton3";
            this.customButton3.Size = new System.Drawing.Size(23, 22);
            this.customButton3.Visible = false;
            this.customButton3.Click += new System.EventHandler(this.customButton3_Click);
            // 
            // customButton4
            // 
            this.customButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.customButton4.Name = "customButton4";
            this.customButton4.Size = new System.Drawing.Size(23, 22);
            this.customButton4.Visible = false;
            this.customButton4.Click += new System.EventHandler(this.customButton4_Click);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // objectList
            // 
            this.objectList.AllowColumnReorder = true;
            this.objectList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.objectList.ContextMenuStrip = this.contextMenuStrip;
            this.objectList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objectList.Enabled = false;
            this.objectList.FullRowSelect = true;
            this.objectList.HideSelection = false;
            this.objectList.Location = new System.Drawing.Point(0, 25);
            this.objectList.Name = "objectList";
            this.objectList.Size = new System.Drawing.Size(498, 365);
            this.objectList.SmallImageList = this.imageList;
            this.objectList.TabIndex = 0;
            this.objectList.UseCompatibleStateImageBehavior = false;
            this.objectList.View = System.Windows.Forms.View.Details;
            this.objectList.ColumnOptionChanged += new System.EventHandler(this.objectList_ColumnOptionChanged);
            this.objectList.ItemDeleted += new System.EventHandler(this.objectList_ItemDeleted);
            this.objectList.ItemsReordered += new System.EventHandler(this.objectList_ItemsReordered);
            this.objectList.SelectedIndexChanged += new System.EventHandler(this.objectList_SelectedIndexChanged);
            this.objectList.DoubleClick += new System.EventHandler(this.objectList_DoubleClick);
            this.objectList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.objectList_KeyDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.dupeMenuItem,
            this.editToolStripMenuItem,
            this.topSeparator,
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem,
            this.menuSeparator,
            this.customButton1ToolStripMenuItem,
            this.customButton2ToolStripMenuItem,
            this.customButton3ToolStripMenuItem,
            this.customButton4ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(165, 236);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.addToolStripMenuItem.Text = "Add";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // dupeMenuItem
            // 
            this.dupeMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dupeMenuItem.Image")));
            this.dupeMenuItem.Name = "dupeMenuItem";
            this.dupeMenuItem.Size = new System.Drawing.Size(164, 22);
            this.dupeMenuItem.Text = "Duplicate";
            this.dupeMenuItem.Click += new System.EventHandler(this.dupeMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // topSeparator
            // 
            this.topSeparator.Name = "topSeparator";
            this.topSeparator.Size = new System.Drawing.Size(161, 6);
            // 
            // moveUpToolStripMenuItem
            // 
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.moveUpToolStripMenuItem.Text = "Move Up";
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.moveDownToolStripMenuItem.Text = "Move Down";
            this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // menuSeparator
            // 
            this.menuSeparator.Name = "menuSeparator";
            this.menuSeparator.Size = new System.Drawing.Size(161, 6);
            // 
            // customButton1ToolStripMenuItem
            // 
            this.customButton1ToolStripMenuItem.Name = "customButton1ToolStripMenuItem";
            this.customButton1ToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.customButton1ToolStripMenuItem.Text = "Custom Button 1";
            this.customButton1ToolStripMenuItem.Click += new System.EventHandler(this.customButton1ToolStripMenuItem_Click);
            // 
            // customButton2ToolStripMenuItem
            // 
            this.customButton2ToolStripMenuItem.Name = "customButton2ToolStripMenuItem";
            this.customButton2ToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.customButton2ToolStripMenuItem.Text = "Custom Button 2";
            this.customButton2ToolStripMenuItem.Click += new System.EventHandler(this.customButton2ToolStripMenuItem_Click);
            // 
            // customButton3ToolStripMenuItem
            // 
            this.customButton3ToolStripMenuItem.Name = "customButton3ToolStripMenuItem";
            this.customButton3ToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.customButton3ToolStripMenuItem.Text = "Custom Button 3";
            this.customButton3ToolStripMenuItem.Click += new System.EventHandler(this.customButton3ToolStripMenuItem_Click);
            // 
            // customButton4ToolStripMenuItem
            // 
            this.customButton4ToolStripMenuItem.Name = "customButton4ToolStripMenuItem";
            this.customButton4ToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.customButton4ToolStripMenuItem.Text = "Custom Button 4";
            this.customButton4ToolStripMenuItem.Click += new System.EventHandler(this.customButton4ToolStripMenuItem_Click);
            // 
            // splitter
            // 
            this.splitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitter.Location = new System.Drawing.Point(0, 0);
            this.splitter.Name = "splitter";
            // 
            // splitter.Panel1
            // 
            this.splitter.Panel1.Controls.Add(this.objectList);
            this.splitter.Panel1.Controls.Add(this.toolbar);
            this.splitter.Panel1.Tag = "//Material.ToolBar";
            // 
            // splitter.Panel2
            // 
            this.splitter.Panel2.Controls.Add(this.noObjectPanel);
            this.splitter.Panel2.Controls.Add(this.objectEditor);
            this.splitter.Panel2.Controls.Add(this.panelTitle);
            this.splitter.Size = new System.Drawing.Size(756, 390);
            this.splitter.SplitterDistance = 498;
            this.splitter.TabIndex = 3;
            // 
            // noObjectPanel
            // 
            this.noObjectPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.noObjectPanel.Controls.Add(this.pictureBox2);
            this.noObjectPanel.Controls.Add(this.label1);
            this.noObjectPanel.Location = new System.Drawing.Point(0, 31);
            this.noObjectPanel.Name = "noObjectPanel";
            this.noObjectPanel.Size = new System.Drawing.Size(254, 359);
            this.noObjectPanel.TabIndex = 2;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.iconography.SetIRPictureBoxImage(this.pictureBox2, "16;HandPointLeft2");
            this.pictureBox2.Location = new System.Drawing.Point(60, 171);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(82, 173);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Select an object to edit";
            // 
            // objectEditor
            // 
            this.objectEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.objectEditor.AutoScroll = true;
            this.objectEditor.HonorFocus = false;
            this.objectEditor.Location = new System.Drawing.Point(0, 31);
            this.objectEditor.Name = "objectEditor";
            this.objectEditor.Size = new System.Drawing.Size(254, 359);
            this.objectEditor.TabIndex = 0;
            this.objectEditor.FieldChanged += new Velberex.Windows.Forms.ObjectEditorControl.FieldChangedEventHandler(this.objectEditor_FieldChanged);
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.GhostWhite;
            this.panelTitle.Controls.Add(this.pictureBox1);
            this.panelTitle.Controls.Add(this.titleText);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(254, 25);
            this.panelTitle.TabIndex = 1;
            this.panelTitle.Tag = "//Material.ToolBar";
            // 
            // pictureBox1
            // 
            this.iconography.SetIRPictureBoxImage(this.pictureBox1, "16;Pencil");
            this.pictureBox1.Location = new System.Drawing.Point(4, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // titleText
            // 
            this.titleText.AutoSize = true;
            this.titleText.Location = new System.Drawing.Point(26, 6);
            this.titleText.Name = "titleText";
            this.titleText.Size = new System.Drawing.Size(59, 13);
            this.titleText.TabIndex = 0;
            this.titleText.Text = "Edit Object";
            // 
            // ObjectCollectionEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitter);
            this.Name = "ObjectCollectionEditorControl";
            this.Size = new System.Drawing.Size(756, 390);
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.splitter.Panel1.ResumeLayout(false);
            this.splitter.Panel1.PerformLayout();
            this.splitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitter)).EndInit();
            this.splitter.ResumeLayout(false);
            this.noObjectPanel.ResumeLayout(false);
            this.noObjectPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolbar;
        private ListViewEx objectList;
        private System.Windows.Forms.ToolStripButton addButton;
        private System.Windows.Forms.ToolStripButton deleteButton;
        private System.Windows.Forms.ToolStripButton editButton;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripSeparator separator;
        private System.Windows.Forms.ToolStripButton customButton1;
        private System.Windows.Forms.ToolStripButton customButton2;
        private System.Windows.Forms.ToolStripButton customButton3;
        private System.Windows.Forms.ToolStripButton customButton4;
        private System.Windows.Forms.ToolStripSeparator separatorUpDown;
        private System.Windows.Forms.ToolStripButton moveUp;
        private System.Windows.Forms.ToolStripButton moveDown;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator topSeparator;
        private System.Windows.Forms.ToolStripMenuItem moveUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator;
        private System.Windows.Forms.ToolStripMenuItem customButton1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customButton2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customButton3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customButton4ToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitter;
        private Windows.Forms.ObjectEditorControl objectEditor;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label titleText;
        private System.Windows.Forms.Panel noObjectPanel;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem dupeMenuItem;
    }
}
