using System.Windows.Forms;
using Velberex.Windows.Forms.Controls.Metro;
using Velberex.Windows.Forms.Metro;

namespace Velberex.Windows.Forms.Metro;

partial class ThemeEditor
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThemeEditor));
        this.tabMain = new Velberex.Windows.Forms.Controls.Metro.MetroTabControl();
        this.tabMain_Schemes = new System.Windows.Forms.TabPage();
        this.lnkThemes_InteractivePreview = new Velberex.Windows.Forms.Controls.Metro.MetroLinkLabel();
        this.trkThemes_Brightness = new System.Windows.Forms.TrackBar();
        this.separator2 = new Velberex.Windows.Forms.Separator();
        this.cmdThemes_Menu = new Velberex.Windows.Forms.Controls.Metro.MetroButton();
        this.ctxThemes_Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.ctxThemes_Menu_Import = new System.Windows.Forms.ToolStripMenuItem();
        this.ctxThemes_Menu_Export = new System.Windows.Forms.ToolStripMenuItem();
        this.cmdThemes_RemoveTheme = new Velberex.Windows.Forms.Controls.Metro.MetroButton();
        this.cmdThemes_MakeEditable = new Velberex.Windows.Forms.Controls.Metro.MetroButton();
        this.lvwThemes_List = new Velberex.Windows.Forms.ListViewEx();
        this.imlThemeThumbnails = new System.Windows.Forms.ImageList(this.components);
        this.tabMain_EditScheme = new System.Windows.Forms.TabPage();
        this.panelCreateTheme_Information_Theme = new System.Windows.Forms.Panel();
        this.separator1 = new Velberex.Windows.Forms.Separator();
        this.txtEditTheme_Information_Version = new System.Windows.Forms.TextBox();
        this.labEditTheme_Information_Version = new Velberex.Windows.Forms.Controls.Metro.MetroLabel();
        this.txtEditTheme_Information_Name = new System.Windows.Forms.TextBox();
        this.labEditTheme_Information_Name = new Velberex.Windows.Forms.Controls.Metro.MetroLabel();
        this.lvwCreateTheme_List = new Velberex.Windows.Forms.ListViewEx();
        this.lvwCreateTheme_List_Section = new System.Windows.Forms.ColumnHeader();
        this.imlCreateTheme = new System.Windows.Forms.ImageList(this.components);
        this.panel1 = new System.Windows.Forms.Panel();
        this.metroFooter = new Velberex.Windows.Forms.Controls.Metro.MetroFooter();
        this.iconographyProvider = new Velberex.Windows.Forms.IconographyProvider(this.components);
        this.toolTipEx = new Velberex.Windows.Forms.ToolTipEx(this.components);
        this.tabMain.SuspendLayout();
        this.tabMain_Schemes.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.trkThemes_Brightness)).BeginInit();
        this.ctxThemes_Menu.SuspendLayout();
        this.tabMain_EditScheme.SuspendLayout();
        this.panelCreateTheme_Information_Theme.SuspendLayout();
        this.SuspendLayout();
        // 
        // tabMain
        // 
        this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
        this.tabMain.Controls.Add(this.tabMain_Schemes);
        this.tabMain.Controls.Add(this.tabMain_EditScheme);
        this.tabMain.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tabMain.ItemSize = new System.Drawing.Size(120, 41);
        this.tabMain.Location = new System.Drawing.Point(1, 1);
        this.tabMain.Name = "tabMain";
        this.tabMain.SelectedIndex = 0;
        this.tabMain.Size = new System.Drawing.Size(854, 495);
        this.tabMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
        this.tabMain.TabIndex = 13;
        this.toolTipEx.SetTTEXImage(this.tabMain, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.tabMain, null);
        // 
        // tabMain_Schemes
        // 
        this.tabMain_Schemes.Controls.Add(this.lnkThemes_InteractivePreview);
        this.tabMain_Schemes.Controls.Add(this.trkThemes_Brightness);
        this.tabMain_Schemes.Controls.Add(this.separator2);
        this.tabMain_Schemes.Controls.Add(this.cmdThemes_Menu);
        this.tabMain_Schemes.Controls.Add(this.cmdThemes_RemoveTheme);
        this.tabMain_Schemes.Controls.Add(this.cmdThemes_MakeEditable);
        this.tabMain_Schemes.Controls.Add(this.lvwThemes_List);
        this.tabMain_Schemes.Location = new System.Drawing.Point(4, 45);
        this.tabMain_Schemes.Name = "tabMain_Schemes";
        this.tabMain_Schemes.Padding = new System.Windows.Forms.Padding(3);
        this.tabMain_Schemes.Size = new System.Drawing.Size(846, 446);
        this.tabMain_Schemes.TabIndex = 0;
        this.tabMain_Schemes.Text = "Themes";
        this.toolTipEx.SetTTEXImage(this.tabMain_Schemes, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.tabMain_Schemes, null);
        this.tabMain_Schemes.UseVisualStyleBackColor = true;
        // 
        // lnkThemes_InteractivePreview
        // 
        this.lnkThemes_InteractivePreview.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(161)))), ((int)(((byte)(105)))));
        this.lnkThemes_InteractivePreview.AutoSize = true;
        this.lnkThemes_InteractivePreview.BackColor = System.Drawing.Color.Transparent;
        this.lnkThemes_InteractivePreview.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(161)))), ((int)(((byte)(105)))));
        this.lnkThemes_InteractivePreview.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lnkThemes_InteractivePreview.ImageRefString = null;
        this.lnkThemes_InteractivePreview.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(99)))), ((int)(((byte)(5)))));
        this.lnkThemes_InteractivePreview.Location = new System.Drawing.Point(645, 18);
        this.lnkThemes_InteractivePreview.Name = "lnkThemes_InteractivePreview";
        this.lnkThemes_InteractivePreview.Size = new System.Drawing.Size(103, 13);
        this.lnkThemes_InteractivePreview.TabIndex = 7;
        this.lnkThemes_InteractivePreview.TabStop = true;
        this.lnkThemes_InteractivePreview.Text = "&interactive preview";
        this.toolTipEx.SetTTEXImage(this.lnkThemes_InteractivePreview, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.lnkThemes_InteractivePreview, null);
        this.lnkThemes_InteractivePreview.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(130)))), ((int)(((byte)(55)))));
        this.lnkThemes_InteractivePreview.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkThemes_InteractivePreview_LinkClicked);
        // 
        // trkThemes_Brightness
        // 
        this.trkThemes_Brightness.AutoSize = false;
        this.trkThemes_Brightness.BackColor = System.Drawing.Color.White;
        this.trkThemes_Brightness.Enabled = false;
        this.trkThemes_Brightness.Location = new System.Drawing.Point(228, 15);
        this.trkThemes_Brightness.Maximum = 200;
        this.trkThemes_Brightness.Name = "trkThemes_Brightness";
        this.trkThemes_Brightness.Size = new System.Drawing.Size(288, 22);
        this.trkThemes_Brightness.TabIndex = 6;
        this.toolTipEx.SetTTEXImage(this.trkThemes_Brightness, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.trkThemes_Brightness, null);
        this.trkThemes_Brightness.Value = 100;
        this.trkThemes_Brightness.ValueChanged += new System.EventHandler(this.trkThemes_Brightness_ValueChanged);
        // 
        // separator2
        // 
        this.separator2.BackColor = System.Drawing.Color.Transparent;
        this.separator2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.separator2.ImageRefString = null;
        this.separator2.Location = new System.Drawing.Point(221, 18);
        this.separator2.Name = "separator2";
        this.separator2.Orientation = Velberex.Windows.Forms.SeparatorOrientation.Vertical;
        this.separator2.SeparatorColor = System.Drawing.SystemColors.ActiveCaption;
        this.separator2.Size = new System.Drawing.Size(4, 17);
        this.separator2.Style = Velberex.Windows.Forms.SeparatorStyle.Flat;
        this.separator2.TabIndex = 5;
        this.separator2.Text = null;
        this.separator2.TextDescription = null;
        this.separator2.TextDescriptionForeColor = System.Drawing.SystemColors.ControlText;
        this.separator2.TextSubtitle = null;
        this.separator2.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
        this.toolTipEx.SetTTEXImage(this.separator2, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.separator2, null);
        // 
        // cmdThemes_Menu
        // 
        this.cmdThemes_Menu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.cmdThemes_Menu.ContextMenuStrip = this.ctxThemes_Menu;
        this.cmdThemes_Menu.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cmdThemes_Menu.ImageRefString = null;
        this.cmdThemes_Menu.Location = new System.Drawing.Point(754, 15);
        this.cmdThemes_Menu.Name = "cmdThemes_Menu";
        this.cmdThemes_Menu.Size = new System.Drawing.Size(78, 23);
        this.cmdThemes_Menu.SplitSide = Velberex.Windows.Forms.SplitSide.Right;
        this.cmdThemes_Menu.TabIndex = 3;
        this.cmdThemes_Menu.Text = "&menu";
        this.toolTipEx.SetTTEXImage(this.cmdThemes_Menu, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.cmdThemes_Menu, null);
        this.cmdThemes_Menu.UseVisualStyleBackColor = false;
        // 
        // ctxThemes_Menu
        // 
        this.ctxThemes_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxThemes_Menu_Import,
            this.ctxThemes_Menu_Export});
        this.ctxThemes_Menu.Name = "ctxThemes_Menu";
        this.ctxThemes_Menu.Size = new System.Drawing.Size(159, 48);
        this.toolTipEx.SetTTEXImage(this.ctxThemes_Menu, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.ctxThemes_Menu, null);
        // 
        // ctxThemes_Menu_Import
        // 
        this.ctxThemes_Menu_Import.Name = "ctxThemes_Menu_Import";
        this.ctxThemes_Menu_Import.Size = new System.Drawing.Size(158, 22);
        this.ctxThemes_Menu_Import.Text = "&Import Theme...";
        // 
        // ctxThemes_Menu_Export
        // 
        this.ctxThemes_Menu_Export.Name = "ctxThemes_Menu_Export";
        this.ctxThemes_Menu_Export.Size = new System.Drawing.Size(158, 22);
        this.ctxThemes_Menu_Export.Text = "&Export Theme...";
        // 
        // cmdThemes_RemoveTheme
        // 
        this.cmdThemes_RemoveTheme.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.cmdThemes_RemoveTheme.Enabled = false;
        this.cmdThemes_RemoveTheme.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cmdThemes_RemoveTheme.ImageRefString = null;
        this.cmdThemes_RemoveTheme.Location = new System.Drawing.Point(115, 15);
        this.cmdThemes_RemoveTheme.Name = "cmdThemes_RemoveTheme";
        this.cmdThemes_RemoveTheme.Size = new System.Drawing.Size(94, 23);
        this.cmdThemes_RemoveTheme.TabIndex = 2;
        this.cmdThemes_RemoveTheme.Text = "&remove theme";
        this.toolTipEx.SetTTEXImage(this.cmdThemes_RemoveTheme, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.cmdThemes_RemoveTheme, null);
        this.cmdThemes_RemoveTheme.UseVisualStyleBackColor = false;
        this.cmdThemes_RemoveTheme.Click += new System.EventHandler(this.cmdThemes_RemoveTheme_Click);
        // 
        // cmdThemes_MakeEditable
        // 
        this.cmdThemes_MakeEditable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.cmdThemes_MakeEditable.Enabled = false;
        this.cmdThemes_MakeEditable.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cmdThemes_MakeEditable.ImageRefString = null;
        this.cmdThemes_MakeEditable.Location = new System.Drawing.Point(15, 15);
        this.cmdThemes_MakeEditable.Name = "cmdThemes_MakeEditable";
        this.cmdThemes_MakeEditable.Size = new System.Drawing.Size(94, 23);
        this.cmdThemes_MakeEditable.TabIndex = 1;
        this.cmdThemes_MakeEditable.Text = "&edit theme";
        this.toolTipEx.SetToolTip(this.cmdThemes_MakeEditable, "Make a copy of the selected Theme so it can be modified using the Edit Theme secti" + "on.\r\n\r\nThe built-in Themes cannot be modified, so a copy needs to be made by click" + "ing Make Editable.");
        this.toolTipEx.SetTTEXImage(this.cmdThemes_MakeEditable, null);
        this.toolTipEx.SetTTEXSubTitle(this.cmdThemes_MakeEditable, "Alt+E");
        this.toolTipEx.SetTTEXTitle(this.cmdThemes_MakeEditable, "Make &Editable");
        this.toolTipEx.SetTTEXWatermarkImage(this.cmdThemes_MakeEditable, null);
        this.cmdThemes_MakeEditable.UseVisualStyleBackColor = false;
        this.cmdThemes_MakeEditable.Click += new System.EventHandler(this.cmdThemes_MakeEditable_Click);
        // 
        // lvwThemes_List
        // 
        this.lvwThemes_List.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.lvwThemes_List.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.lvwThemes_List.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lvwThemes_List.HideSelection = false;
        this.lvwThemes_List.LargeImageList = this.imlThemeThumbnails;
        this.lvwThemes_List.Location = new System.Drawing.Point(7, 66);
        this.lvwThemes_List.MultiSelect = false;
        this.lvwThemes_List.Name = "lvwThemes_List";
        this.lvwThemes_List.OwnerDraw = true;
        this.lvwThemes_List.Size = new System.Drawing.Size(833, 378);
        this.lvwThemes_List.TabIndex = 0;
        this.toolTipEx.SetTTEXImage(this.lvwThemes_List, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.lvwThemes_List, null);
        this.lvwThemes_List.UseCompatibleStateImageBehavior = false;
        this.lvwThemes_List.View = System.Windows.Forms.View.LargeIcon;
        this.lvwThemes_List.ItemDoubleClicked += new Velberex.Windows.Forms.ListViewEx.ItemDoubleClickedEventHandler(this.lvwThemes_List_ItemDoubleClicked);
        this.lvwThemes_List.SelectedIndexChanged += new System.EventHandler(this.lvwThemes_List_SelectedIndexChanged);
        // 
        // imlThemeThumbnails
        // 
        this.imlThemeThumbnails.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
        this.imlThemeThumbnails.ImageSize = new System.Drawing.Size(160, 90);
        this.imlThemeThumbnails.TransparentColor = System.Drawing.Color.Transparent;
        // 
        // tabMain_EditScheme
        // 
        this.tabMain_EditScheme.Controls.Add(this.panelCreateTheme_Information_Theme);
        this.tabMain_EditScheme.Controls.Add(this.lvwCreateTheme_List);
        this.tabMain_EditScheme.Controls.Add(this.panel1);
        this.tabMain_EditScheme.Location = new System.Drawing.Point(4, 45);
        this.tabMain_EditScheme.Name = "tabMain_EditScheme";
        this.tabMain_EditScheme.Padding = new System.Windows.Forms.Padding(3);
        this.tabMain_EditScheme.Size = new System.Drawing.Size(846, 446);
        this.tabMain_EditScheme.TabIndex = 1;
        this.tabMain_EditScheme.Text = "Edit Theme";
        this.toolTipEx.SetTTEXImage(this.tabMain_EditScheme, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.tabMain_EditScheme, null);
        this.tabMain_EditScheme.UseVisualStyleBackColor = true;
        // 
        // panelCreateTheme_Information_Theme
        // 
        this.panelCreateTheme_Information_Theme.Controls.Add(this.separator1);
        this.panelCreateTheme_Information_Theme.Controls.Add(this.txtEditTheme_Information_Version);
        this.panelCreateTheme_Information_Theme.Controls.Add(this.labEditTheme_Information_Version);
        this.panelCreateTheme_Information_Theme.Controls.Add(this.txtEditTheme_Information_Name);
        this.panelCreateTheme_Information_Theme.Controls.Add(this.labEditTheme_Information_Name);
        this.panelCreateTheme_Information_Theme.Location = new System.Drawing.Point(185, 11);
        this.panelCreateTheme_Information_Theme.Name = "panelCreateTheme_Information_Theme";
        this.panelCreateTheme_Information_Theme.Size = new System.Drawing.Size(654, 427);
        this.panelCreateTheme_Information_Theme.TabIndex = 1;
        this.toolTipEx.SetTTEXImage(this.panelCreateTheme_Information_Theme, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.panelCreateTheme_Information_Theme, null);
        // 
        // separator1
        // 
        this.separator1.BackColor = System.Drawing.Color.Transparent;
        this.separator1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.separator1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(31)))), ((int)(((byte)(162)))));
        this.separator1.ImageRefString = null;
        this.separator1.Location = new System.Drawing.Point(22, 144);
        this.separator1.Name = "separator1";
        this.separator1.SeparatorColor = System.Drawing.SystemColors.ActiveCaption;
        this.separator1.Size = new System.Drawing.Size(595, 74);
        this.separator1.TabIndex = 4;
        this.separator1.Text = "Contact Information";
        this.separator1.TextDescription = "These details are visible to the end-user and can be used for them to contact you" + ".";
        this.separator1.TextDescriptionForeColor = System.Drawing.SystemColors.ControlText;
        this.separator1.TextSubtitle = null;
        this.separator1.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
        this.toolTipEx.SetTTEXImage(this.separator1, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.separator1, null);
        // 
        // txtEditTheme_Information_Version
        // 
        this.txtEditTheme_Information_Version.Location = new System.Drawing.Point(515, 17);
        this.txtEditTheme_Information_Version.Name = "txtEditTheme_Information_Version";
        this.txtEditTheme_Information_Version.Size = new System.Drawing.Size(122, 22);
        this.txtEditTheme_Information_Version.TabIndex = 3;
        this.toolTipEx.SetTTEXImage(this.txtEditTheme_Information_Version, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.txtEditTheme_Information_Version, null);
        // 
        // labEditTheme_Information_Version
        // 
        this.labEditTheme_Information_Version.BackColor = System.Drawing.Color.Transparent;
        this.labEditTheme_Information_Version.BorderColor = System.Drawing.SystemColors.ControlDark;
        this.labEditTheme_Information_Version.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labEditTheme_Information_Version.ImageRefString = null;
        this.labEditTheme_Information_Version.Location = new System.Drawing.Point(438, 20);
        this.labEditTheme_Information_Version.Name = "labEditTheme_Information_Version";
        this.labEditTheme_Information_Version.Size = new System.Drawing.Size(71, 14);
        this.labEditTheme_Information_Version.TabIndex = 2;
        this.labEditTheme_Information_Version.Text = "&Version";
        this.labEditTheme_Information_Version.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.toolTipEx.SetTTEXImage(this.labEditTheme_Information_Version, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.labEditTheme_Information_Version, null);
        // 
        // txtEditTheme_Information_Name
        // 
        this.txtEditTheme_Information_Name.Location = new System.Drawing.Point(133, 17);
        this.txtEditTheme_Information_Name.Name = "txtEditTheme_Information_Name";
        this.txtEditTheme_Information_Name.Size = new System.Drawing.Size(288, 22);
        this.txtEditTheme_Information_Name.TabIndex = 1;
        this.toolTipEx.SetTTEXImage(this.txtEditTheme_Information_Name, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.txtEditTheme_Information_Name, null);
        this.txtEditTheme_Information_Name.TextChanged += new System.EventHandler(this.txtEditTheme_Information_Name_TextChanged);
        // 
        // labEditTheme_Information_Name
        // 
        this.labEditTheme_Information_Name.BackColor = System.Drawing.Color.Transparent;
        this.labEditTheme_Information_Name.BorderColor = System.Drawing.SystemColors.ControlDark;
        this.labEditTheme_Information_Name.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labEditTheme_Information_Name.ImageRefString = null;
        this.labEditTheme_Information_Name.Location = new System.Drawing.Point(9, 20);
        this.labEditTheme_Information_Name.Name = "labEditTheme_Information_Name";
        this.labEditTheme_Information_Name.Size = new System.Drawing.Size(118, 14);
        this.labEditTheme_Information_Name.TabIndex = 0;
        this.labEditTheme_Information_Name.Text = "Theme &Name";
        this.labEditTheme_Information_Name.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.toolTipEx.SetTTEXImage(this.labEditTheme_Information_Name, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.labEditTheme_Information_Name, null);
        // 
        // lvwCreateTheme_List
        // 
        this.lvwCreateTheme_List.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvwCreateTheme_List_Section});
        this.lvwCreateTheme_List.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lvwCreateTheme_List.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.lvwCreateTheme_List.HideSelection = false;
        this.lvwCreateTheme_List.Location = new System.Drawing.Point(7, 11);
        this.lvwCreateTheme_List.Name = "lvwCreateTheme_List";
        this.lvwCreateTheme_List.OwnerDraw = true;
        this.lvwCreateTheme_List.Size = new System.Drawing.Size(172, 427);
        this.lvwCreateTheme_List.SmallImageList = this.imlCreateTheme;
        this.lvwCreateTheme_List.TabIndex = 0;
        this.toolTipEx.SetTTEXImage(this.lvwCreateTheme_List, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.lvwCreateTheme_List, null);
        this.lvwCreateTheme_List.UseCompatibleStateImageBehavior = false;
        // 
        // lvwCreateTheme_List_Section
        // 
        this.lvwCreateTheme_List_Section.Text = "Sections";
        this.lvwCreateTheme_List_Section.Width = 150;
        // 
        // imlCreateTheme
        // 
        this.imlCreateTheme.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlCreateTheme.ImageStream")));
        this.imlCreateTheme.TransparentColor = System.Drawing.Color.Transparent;
        this.imlCreateTheme.Images.SetKeyName(0, "blank");
        // 
        // panel1
        // 
        this.panel1.Location = new System.Drawing.Point(185, 11);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(654, 427);
        this.panel1.TabIndex = 2;
        this.toolTipEx.SetTTEXImage(this.panel1, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.panel1, null);
        // 
        // metroFooter
        // 
        this.metroFooter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
        this.metroFooter.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.metroFooter.Location = new System.Drawing.Point(1, 495);
        this.metroFooter.Name = "metroFooter";
        this.metroFooter.Size = new System.Drawing.Size(854, 40);
        this.metroFooter.TabIndex = 14;
        this.toolTipEx.SetTTEXImage(this.metroFooter, null);
        this.toolTipEx.SetTTEXWatermarkImage(this.metroFooter, null);
        this.metroFooter.OkayClicked += new System.EventHandler(this.metroFooter_OkayClicked);
        this.metroFooter.CancelClicked += new System.EventHandler(this.metroFooter_CancelClicked);
        // 
        // toolTipEx
        // 
        this.toolTipEx.AutoPopDelay = 32766;
        this.toolTipEx.BorderColor = System.Drawing.Color.DarkGray;
        this.toolTipEx.EndColor = System.Drawing.Color.Gainsboro;
        this.toolTipEx.InitialDelay = 500;
        this.toolTipEx.OwnerDraw = true;
        this.toolTipEx.ReshowDelay = 100;
        this.toolTipEx.StartColor = System.Drawing.Color.White;
        this.toolTipEx.SubtitleColor = System.Drawing.SystemColors.HotTrack;
        // 
        // ThemeEditor
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(856, 536);
        this.Controls.Add(this.metroFooter);
        this.Controls.Add(this.tabMain);
        this.FormStyle = Velberex.Windows.Forms.Metro.MetroFormStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ThemeEditor";
        this.ShowCaptionGradient = false;
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Text = "theme editor";
        this.WindowButtonsVisible = true;
        this.ActivationStateChanged += new System.EventHandler<Velberex.Windows.Forms.Metro.ActivationStateEventArgs>(this.ThemeEditor_ActivationStateChanged);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MetroMaterialSelector_FormClosing);
        this.Load += new System.EventHandler(this.MetroMaterialSelector_Load);
        this.Controls.SetChildIndex(this.tabMain, 0);
        this.Controls.SetChildIndex(this.metroFooter, 0);
        this.tabMain.ResumeLayout(false);
        this.tabMain_Schemes.ResumeLayout(false);
        this.tabMain_Schemes.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.trkThemes_Brightness)).EndInit();
        this.ctxThemes_Menu.ResumeLayout(false);
        this.tabMain_EditScheme.ResumeLayout(false);
        this.panelCreateTheme_Information_Theme.ResumeLayout(false);
        this.panelCreateTheme_Information_Theme.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private MetroTabControl tabMain;
    private System.Windows.Forms.TabPage tabMain_Schemes;
    private System.Windows.Forms.TabPage tabMain_EditScheme;
    private Velberex.Windows.Forms.Controls.Metro.MetroFooter metroFooter;
    private ListViewEx lvwThemes_List;
    private ImageList imlThemeThumbnails;
    private ListViewEx lvwCreateTheme_List;
    private ColumnHeader lvwCreateTheme_List_Section;
    private Velberex.Windows.Forms.IconographyProvider iconographyProvider;
    private ImageList imlCreateTheme;
    private Panel panelCreateTheme_Information_Theme;
    private TextBox txtEditTheme_Information_Name;
    private Velberex.Windows.Forms.Controls.Metro.MetroLabel labEditTheme_Information_Name;
    private Panel panel1;
    private TextBox txtEditTheme_Information_Version;
    private Velberex.Windows.Forms.Controls.Metro.MetroLabel labEditTheme_Information_Version;
    private Separator separator1;
    private MetroButton cmdThemes_RemoveTheme;
    private MetroButton cmdThemes_MakeEditable;
    private ToolTipEx toolTipEx;
    private MetroButton cmdThemes_Menu;
    private ContextMenuStrip ctxThemes_Menu;
    private ToolStripMenuItem ctxThemes_Menu_Import;
    private ToolStripMenuItem ctxThemes_Menu_Export;
    private Velberex.Windows.Forms.Separator separator2;
    private System.Windows.Forms.TrackBar trkThemes_Brightness;
    private Velberex.Windows.Forms.Controls.Metro.MetroLinkLabel lnkThemes_InteractivePreview;
}
