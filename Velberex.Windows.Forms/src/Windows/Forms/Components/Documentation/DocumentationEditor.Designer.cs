namespace Velberex.Windows.Forms.Components.Documentation
{
    partial class DocumentationEditor
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip tbrMain;
        private System.Windows.Forms.ToolStripButton tbrMain_Bold;
        private IconographyProvider iconographyProvider;
        private System.Windows.Forms.ToolStripButton tbrMain_Italic;
        private System.Windows.Forms.ToolStripButton tbrMain_Normal;
        private System.Windows.Forms.ToolStripButton tbrMain_Underline;
        private System.Windows.Forms.ToolStripSeparator tbrMain_Separator2;
        private System.Windows.Forms.ToolStripButton tbrMain_ForegroundColor;
        private System.Windows.Forms.ToolStripButton tbrMain_BackgroundColor;
        private GradientPanel gradientPanel1;
        private System.Windows.Forms.RichTextBox rtbBody;
        private System.Windows.Forms.ToolStripSeparator tbrMain_Separator1;
        private System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.ToolStripButton tbrMain_Save;
        private System.Windows.Forms.RichTextBox rtbTitle;
        private GradientPanel gradientPanel2;
        private System.Windows.Forms.ToolStripSeparator tbrMain_Separator3;
        private System.Windows.Forms.ToolStripButton tbrMain_Bullet;
        private System.Windows.Forms.ToolStripButton tbrMain_Unindent;
        private System.Windows.Forms.ToolStripButton tbrMain_Indent;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tbrMain_Strikeout;
        private System.Windows.Forms.ToolStripButton tbrMain_AlignLeft;
        private System.Windows.Forms.ToolStripButton tbrMain_AlignCentre;
        private System.Windows.Forms.ToolStripButton tbrMain_AlignRight;
        private System.Windows.Forms.ToolStripSeparator tbrMain_Separator4;
        private System.Windows.Forms.ToolStripComboBox tbrMain_Font;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentationEditor));
            this.tbrMain = new System.Windows.Forms.ToolStrip();
            this.tbrMain_Normal = new System.Windows.Forms.ToolStripButton();
            this.tbrMain_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbrMain_Bold = new System.Windows.Forms.ToolStripButton();
            this.tbrMain_Italic = new System.Windows.Forms.ToolStripButton();
            this.tbrMain_Underline = new System.Windows.Forms.ToolStripButton();
            this.tbrMain_Strikeout = new System.Windows.Forms.ToolStripButton();
            this.tbrMain_Separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbrMain_ForegroundColor = new System.Windows.Forms.ToolStripButton();
            this.tbrMain_BackgroundColor = new System.Windows.Forms.ToolStripButton();
            this.tbrMain_Save = new System.Windows.Forms.ToolStripButton();
            this.tbrMain_Separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbrMain_AlignLeft = new System.Windows.Forms.ToolStripButton();
            this.tbrMain_AlignCentre = new System.Windows.Forms.ToolStripButton();
            this.tbrMain_AlignRight = new System.Windows.Forms.ToolStripButton();
            this.tbrMain_Separator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tbrMain_Bullet = new System.Windows.Forms.ToolStripButton();
            this.tbrMain_Unindent = new System.Windows.Forms.ToolStripButton();
            this.tbrMain_Indent = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbrMain_Font = new System.Windows.Forms.ToolStripComboBox();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.rtbBody = new System.Windows.Forms.RichTextBox();
            this.rtbTitle = new System.Windows.Forms.RichTextBox();
            this.gradientPanel2 = new GradientPanel();
            this.gradientPanel1 = new GradientPanel();
            this.iconographyProvider = new IconographyProvider(this.components);
            this.tbrMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbrMain
            // 
            this.tbrMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tbrMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbrMain_Normal,
            this.tbrMain_Separator1,
            this.tbrMain_Bold,
            this.tbrMain_Italic,
            this.tbrMain_Underline,
            this.tbrMain_Strikeout,
            this.tbrMain_Separator2,
            this.tbrMain_ForegroundColor,
            this.tbrMain_BackgroundColor,
            this.tbrMain_Save,
            this.tbrMain_Separator3,
            this.tbrMain_AlignLeft,
            this.tbrMain_AlignCentre,
            this.tbrMain_AlignRight,
            this.tbrMain_Separator4,
            this.tbrMain_Bullet,
            this.tbrMain_Unindent,
            this.tbrMain_Indent,
            this.toolStripSeparator2,
            this.tbrMain_Font});
            this.tbrMain.Location = new System.Drawing.Point(0, 0);
            this.tbrMain.Name = "tbrMain";
            this.tbrMain.Size = new System.Drawing.Size(639, 25);
            this.tbrMain.TabIndex = 2;
            this.tbrMain.Text = "toolStrip1";
            // 
            // tbrMain_Normal
            // 
            this.tbrMain_Normal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrMain_Normal.Image = ((System.Drawing.Image)(resources.GetObject("tbrMain_Normal.Image")));
            this.tbrMain_Normal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconographyProvider.SetIRToolStripButtonImage(this.tbrMain_Normal, "16;FontStyleNormal");
            this.tbrMain_Normal.Margin = new System.Windows.Forms.Padding(1, 1, 0, 2);
            this.tbrMain_Normal.Name = "tbrMain_Normal";
            this.tbrMain_Normal.Size = new System.Drawing.Size(23, 22);
            this.tbrMain_Normal.Text = "Normal";
            this.tbrMain_Normal.Click += new System.EventHandler(this.tbrMain_Normal_Click);
            // 
            // tbrMain_Separator1
            // 
            this.tbrMain_Separator1.Name = "tbrMain_Separator1";
            this.tbrMain_Separator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbrMain_Bold
            // 
            this.tbrMain_Bold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrMain_Bold.Image = ((System.Drawing.Image)(resources.GetObject("tbrMain_Bold.Image")));
            this.tbrMain_Bold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconographyProvider.SetIRToolStripButtonImage(this.tbrMain_Bold, "16;FontStyleBold");
            this.tbrMain_Bold.Margin = new System.Windows.Forms.Padding(1, 1, 0, 2);
            this.tbrMain_Bold.Name = "tbrMain_Bold";
            this.tbrMain_Bold.Size = new System.Drawing.Size(23, 22);
            this.tbrMain_Bold.Text = "Bold";
            this.tbrMain_Bold.Click += new System.EventHandler(this.tbrMain_Bold_Click);
            // 
            // tbrMain_Italic
            // 
            this.tbrMain_Italic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrMain_Italic.Image = ((System.Drawing.Image)(resources.GetObject("tbrMain_Italic.Image")));
            this.tbrMain_Italic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconographyProvider.SetIRToolStripButtonImage(this.tbrMain_Italic, "16;FontStyleItalics");
            this.tbrMain_Italic.Name = "tbrMain_Italic";
            this.tbrMain_Italic.Size = new System.Drawing.Size(23, 22);
            this.tbrMain_Italic.Text = "Italic";
            this.tbrMain_Italic.Click += new System.EventHandler(this.tbrMain_Italic_Click);
            // 
            // tbrMain_Underline
            // 
            this.tbrMain_Underline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrMain_Underline.Image = ((System.Drawing.Image)(resources.GetObject("tbrMain_Underline.Image")));
            this.tbrMain_Underline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconographyProvider.SetIRToolStripButtonImage(this.tbrMain_Underline, "16;FontStyleUnderline");
            this.tbrMain_Underline.Name = "tbrMain_Underline";
            this.tbrMain_Underline.Size = new System.Drawing.Size(23, 22);
            this.tbrMain_Underline.Text = "Underline";
            this.tbrMain_Underline.Click += new System.EventHandler(this.tbrMain_Underline_Click);
            // 
            // tbrMain_Strikeout
            // 
            this.tbrMain_Strikeout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrMain_Strikeout.Image = ((System.Drawing.Image)(resources.GetObject("tbrMain_Strikeout.Image")));
            this.tbrMain_Strikeout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconographyProvider.SetIRToolStripButtonImage(this.tbrMain_Strikeout, "16;FontStyleStrikethrough");
            this.tbrMain_Strikeout.Name = "tbrMain_Strikeout";
            this.tbrMain_Strikeout.Size = new System.Drawing.Size(23, 22);
            this.tbrMain_Strikeout.Text = "Strike-Out";
            this.tbrMain_Strikeout.Click += new System.EventHandler(this.tbrMain_Strikeout_Click);
            // 
            // tbrMain_Separator2
            // 
            this.tbrMain_Separator2.Name = "tbrMain_Separator2";
            this.tbrMain_Separator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tbrMain_ForegroundColor
            // 
            this.tbrMain_ForegroundColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrMain_ForegroundColor.Image = ((System.Drawing.Image)(resources.GetObject("tbrMain_ForegroundColor.Image")));
            this.tbrMain_ForegroundColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconographyProvider.SetIRToolStripButtonImage(this.tbrMain_ForegroundColor, "16;PaintersPalette;FontStyleNormal:X100,Y100,S50,B1.1");
            this.tbrMain_ForegroundColor.Name = "tbrMain_ForegroundColor";
            this.tbrMain_ForegroundColor.Size = new System.Drawing.Size(23, 22);
            this.tbrMain_ForegroundColor.Text = "Foreground Colour";
            this.tbrMain_ForegroundColor.Click += new System.EventHandler(this.tbrMain_ForegroundColor_Click);
            // 
            // tbrMain_BackgroundColor
            // 
            this.tbrMain_BackgroundColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrMain_BackgroundColor.Image = ((System.Drawing.Image)(resources.GetObject("tbrMain_BackgroundColor.Image")));
            this.tbrMain_BackgroundColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconographyProvider.SetIRToolStripButtonImage(this.tbrMain_BackgroundColor, "16;PaintersPalette2");
            this.tbrMain_BackgroundColor.Name = "tbrMain_BackgroundColor";
            this.tbrMain_BackgroundColor.Size = new System.Drawing.Size(23, 22);
            this.tbrMain_BackgroundColor.Text = "Background Colour";
            this.tbrMain_BackgroundColor.Click += new System.EventHandler(this.tbrMain_BackgroundColor_Click);
            // 
            // tbrMain_Save
            // 
            this.tbrMain_Save.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbrMain_Save.Image = ((System.Drawing.Image)(resources.GetObject("tbrMain_Save.Image")));
            this.tbrMain_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconographyProvider.SetIRToolStripButtonImage(this.tbrMain_Save, "16;FloppyDisk");
            this.tbrMain_Save.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.tbrMain_Save.Name = "tbrMain_Save";
            this.tbrMain_Save.Size = new System.Drawing.Size(51, 22);
            this.tbrMain_Save.Text = "Save";
            this.tbrMain_Save.ToolTipText = "Save any changes made";
            this.tbrMain_Save.Click += new System.EventHandler(this.tbrMain_Save_Click);
            // 
            // tbrMain_Separator3
            // 
            this.tbrMain_Separator3.Name = "tbrMain_Separator3";
            this.tbrMain_Separator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tbrMain_AlignLeft
            // 
            this.tbrMain_AlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrMain_AlignLeft.Image = ((System.Drawing.Image)(resources.GetObject("tbrMain_AlignLeft.Image")));
            this.tbrMain_AlignLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconographyProvider.SetIRToolStripButtonImage(this.tbrMain_AlignLeft, "16;TextAlignLeft");
            this.tbrMain_AlignLeft.Name = "tbrMain_AlignLeft";
            this.tbrMain_AlignLeft.Size = new System.Drawing.Size(23, 22);
            this.tbrMain_AlignLeft.Text = "Align Left";
            this.tbrMain_AlignLeft.Click += new System.EventHandler(this.tbrMain_AlignLeft_Click);
            // 
            // tbrMain_AlignCentre
            // 
            this.tbrMain_AlignCentre.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrMain_AlignCentre.Image = ((System.Drawing.Image)(resources.GetObject("tbrMain_AlignCentre.Image")));
            this.tbrMain_AlignCentre.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconographyProvider.SetIRToolStripButtonImage(this.tbrMain_AlignCentre, "16;TextAlignCenter");
            this.tbrMain_AlignCentre.Name = "tbrMain_AlignCentre";
            this.tbrMain_AlignCentre.Size = new System.Drawing.Size(23, 22);
            this.tbrMain_AlignCentre.Text = "Align Centre";
            this.tbrMain_AlignCentre.Click += new System.EventHandler(this.tbrMain_AlignCentre_Click);
            // 
            // tbrMain_AlignRight
            // 
            this.tbrMain_AlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrMain_AlignRight.Image = ((System.Drawing.Image)(resources.GetObject("tbrMain_AlignRight.Image")));
            this.tbrMain_AlignRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconographyProvider.SetIRToolStripButtonImage(this.tbrMain_AlignRight, "16;TextAlignRight");
            this.tbrMain_AlignRight.Name = "tbrMain_AlignRight";
            this.tbrMain_AlignRight.Size = new System.Drawing.Size(23, 22);
            this.tbrMain_AlignRight.Text = "Align Right";
            this.tbrMain_AlignRight.Click += new System.EventHandler(this.tbrMain_AlignRight_Click);
            // 
            // tbrMain_Separator4
            // 
            this.tbrMain_Separator4.Name = "tbrMain_Separator4";
            this.tbrMain_Separator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tbrMain_Bullet
            // 
            this.tbrMain_Bullet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrMain_Bullet.Image = ((System.Drawing.Image)(resources.GetObject("tbrMain_Bullet.Image")));
            this.tbrMain_Bullet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconographyProvider.SetIRToolStripButtonImage(this.tbrMain_Bullet, "16;ListStyleBullets");
            this.tbrMain_Bullet.Name = "tbrMain_Bullet";
            this.tbrMain_Bullet.Size = new System.Drawing.Size(23, 22);
            this.tbrMain_Bullet.Text = "toolStripButton1";
            this.tbrMain_Bullet.Click += new System.EventHandler(this.tbrMain_Bullet_Click);
            // 
            // tbrMain_Unindent
            // 
            this.tbrMain_Unindent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrMain_Unindent.Image = ((System.Drawing.Image)(resources.GetObject("tbrMain_Unindent.Image")));
            this.tbrMain_Unindent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconographyProvider.SetIRToolStripButtonImage(this.tbrMain_Unindent, "16;IndentDecrease");
            this.tbrMain_Unindent.Name = "tbrMain_Unindent";
            this.tbrMain_Unindent.Size = new System.Drawing.Size(23, 22);
            this.tbrMain_Unindent.Text = "Unindent";
            this.tbrMain_Unindent.Click += new System.EventHandler(this.tbrMain_Unindent_Click);
            // 
            // tbrMain_Indent
            // 
            this.tbrMain_Indent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrMain_Indent.Image = ((System.Drawing.Image)(resources.GetObject("tbrMain_Indent.Image")));
            this.tbrMain_Indent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.iconographyProvider.SetIRToolStripButtonImage(this.tbrMain_Indent, "16;IndentIncrease");
            this.tbrMain_Indent.Name = "tbrMain_Indent";
            this.tbrMain_Indent.Size = new System.Drawing.Size(23, 22);
            this.tbrMain_Indent.Text = "Indent";
            this.tbrMain_Indent.Click += new System.EventHandler(this.tbrMain_Indent_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tbrMain_Font
            // 
            this.tbrMain_Font.Name = "tbrMain_Font";
            this.tbrMain_Font.Size = new System.Drawing.Size(170, 25);
            // 
            // dlgColor
            // 
            this.dlgColor.FullOpen = true;
            this.dlgColor.SolidColorOnly = true;
            // 
            // rtbBody
            // 
            this.rtbBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbBody.BackColor = System.Drawing.SystemColors.Window;
            this.rtbBody.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbBody.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbBody.Location = new System.Drawing.Point(8, 71);
            this.rtbBody.Name = "rtbBody";
            this.rtbBody.Size = new System.Drawing.Size(623, 477);
            this.rtbBody.TabIndex = 2;
            this.rtbBody.Text = "No help is available for this item.";
            this.rtbBody.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbBody_LinkClicked);
            this.rtbBody.TextChanged += new System.EventHandler(this.rtbBody_TextChanged);
            // 
            // rtbTitle
            // 
            this.rtbTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.rtbTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbTitle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbTitle.Location = new System.Drawing.Point(9, 36);
            this.rtbTitle.Multiline = false;
            this.rtbTitle.Name = "rtbTitle";
            this.rtbTitle.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbTitle.Size = new System.Drawing.Size(620, 18);
            this.rtbTitle.TabIndex = 0;
            this.rtbTitle.Text = "";
            this.rtbTitle.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbTitle_LinkClicked);
            this.rtbTitle.TextChanged += new System.EventHandler(this.rtbTitle_TextChanged);
            // 
            // gradientPanel2
            // 
            this.gradientPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gradientPanel2.Angle = 90F;
            this.gradientPanel2.BackgroundImagePadding = new System.Drawing.Point(6, 6);
            this.gradientPanel2.BackgroundImageStyle = ImageStyle.PositionMiddleCenter;
            this.gradientPanel2.BorderStyle = BorderedPanelBorderStyle.None;
            this.gradientPanel2.EndColor = System.Drawing.SystemColors.Control;
            this.gradientPanel2.Location = new System.Drawing.Point(-3, 61);
            this.gradientPanel2.Name = "gradientPanel2";
            this.gradientPanel2.Size = new System.Drawing.Size(646, 1);
            this.gradientPanel2.StartColor = System.Drawing.SystemColors.Control;
            this.gradientPanel2.TabIndex = 1;
            this.gradientPanel2.Text = "gradientPanel2";
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gradientPanel1.Angle = 90F;
            this.gradientPanel1.BackgroundImagePadding = new System.Drawing.Point(6, 6);
            this.gradientPanel1.BackgroundImageStyle = ImageStyle.PositionMiddleCenter;
            this.gradientPanel1.BorderStyle = BorderedPanelBorderStyle.None;
            this.gradientPanel1.EndColor = System.Drawing.SystemColors.Window;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 25);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(639, 6);
            this.gradientPanel1.StartColor = System.Drawing.SystemColors.AppWorkspace;
            this.gradientPanel1.TabIndex = 1;
            this.gradientPanel1.Text = "gradientPanel1";
            // 
            // DocumentationEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(639, 556);
            this.Controls.Add(this.gradientPanel2);
            this.Controls.Add(this.rtbBody);
            this.Controls.Add(this.rtbTitle);
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.tbrMain);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocumentationEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Documentation Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DocumentationEditor_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DocumentationEditor_FormClosed);
            this.Load += new System.EventHandler(this.DocumentationEditor_Load);
            this.tbrMain.ResumeLayout(false);
            this.tbrMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
