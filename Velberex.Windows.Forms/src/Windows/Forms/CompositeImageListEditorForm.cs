/*
 * Parses a "|"-separated string of name=notation entries into a list view with thumbnails, lets
 * the user add, rename, reorder and delete entries, and joins the list back into one string when
 * OK is clicked. OnLoad passes Result to ListStringToImages. New entries come from the editor's
 * current image (add button) or from a dropped list item, and both paths go through
 * AddItemByNotation and AddImageToList. Result is shared state: the constructor seeds it,
 * editor_ResultChanged overwrites it, and footer_OkClicked records it as a recent entry before
 * replacing it with ImagesToListString. Renames are checked in images_AfterLabelEdit so that a new
 * name is unique and holds no separator.
 */
using System.Collections.Generic;
using System.Media;

using Velberex;

namespace Velberex.Windows.Forms;

/// <summary>
/// Edits a "name=notation|…" list. Result holds the incoming string until OK, when it is rebuilt
/// from the list items.
/// </summary>
public class CompositeImageListEditorForm: MaterialForm
{
    /// <summary>
    /// Target size for every thumbnail resized in AddImageToList. Only the second constructor sets
    /// it.
    /// </summary>
    private Size size;

    public CompositeImageListEditorForm()
      : base()
    {
        this.InitializeComponent();
        // These are static settings, so turning the caches off applies beyond this form.
        IconographyCache.CacheCompositedImages =
          IconographyCache.CachePNGs =
          IconographyCache.CacheSVGs =
          IconographyCache.CacheBase64Images = false;
    }

    /// <summary>
    /// Seeds Result with the list string and makes the stored size and the ImageList's thumbnail
    /// size the same, so each Resize in AddImageToList yields images of the size the list shows.
    /// </summary>
    public CompositeImageListEditorForm(string multiNotation, Size size)
      : this()
    {
        this.Result = multiNotation;
        this.size = size;
        // This runs before OnLoad adds any thumbnail.
        this.imageListImages.ImageSize = size;
    }

    protected override void OnLoad(EventArgs e)
    {
        // In the designer this also skips base.OnLoad and the parsing of Result.
        if (this.DesignMode)
        {
            return;
        }

        base.OnLoad(e);

        this.splitContainer1.Panel1.BackColor =
          Color.FromArgb(249, 249, 249);

        // Builds the starting list from Result, then syncs the toolbar buttons with the loaded
        // items.
        this.ListStringToImages(this.Result!);
        this.UpdateToolbar();
    }

    public string? Result { get; private set; }

    /// <summary>
    /// Adds one list item named key for the image and returns it, so callers can select it or start
    /// a rename.
    /// </summary>
    public ListViewItem AddImageToList(string key, ImageRef image)
    {
        // Thumbnails are keyed by the SHA1 hash of the notation, so equal notations share one
        // image-list entry.
        string imageKey = Cryptography.Hash(image.ToString() ?? "",
          HashAlgorithm.SHA1);

        // Only the first item with a given notation adds a thumbnail. Later items reuse the same
        // key.
        if (!this.imageListImages.Images.ContainsKey(imageKey))
        {
            this.imageListImages.Images.Add(imageKey,
              image.Resize(this.size.Width, this.size.Height).GetImage());
        }

        // imageKey selects the thumbnail from imageListImages, which is the images list's
        // SmallImageList.
        return this.images.AddListViewItem(key, imageKey, image.ToString(),
          Array.Empty<string>());
    }

    /// <summary>
    /// Only the list item is removed. Its thumbnail stays in imageListImages and is reused if the
    /// same notation is added again.
    /// </summary>
    public void RemoveFromImageList(ListViewItem item)
    {
        string temp = Cryptography.Hash(item.Tag as string,
          HashAlgorithm.SHA1);
        item.Remove();
    }

    /// <summary>
    /// Runs after each move, a delete, the load and a selection change, since each of these can
    /// change CanMoveUp, CanMoveDown and HasSelection.
    /// </summary>
    public void UpdateToolbar()
    {
        upButton.Enabled =
          topButton.Enabled = this.images.CanMoveUp;

        downButton.Enabled =
          bottomButton.Enabled = this.images.CanMoveDown;

        deleteButton.Enabled = this.images.HasSelection;
    }

    /// <summary>
    /// Appends rather than replaces, so existing items stay. Because the split is at the first '=',
    /// "Home=a=b" gives the name "Home" and the notation "a=b".
    /// </summary>
    public void ListStringToImages(string imageList)
    {
        string[]? items = imageList.Split('|');

        if (items is null || items.Length == 0)
        {
            return;
        }

        using (this.images.EditingLock(true))
        {
            foreach (string item in items)
            {
                // Empty segments, such as one from a trailing '|', are skipped.
                if (!item.Populated())
                {
                    continue;
                }

                (string key, string value, bool found, _) =
                  item.SplitAtFirst('=');

                // A segment with no '=' is dropped. "Home=x" gives the name "Home" and the
                // notation "x".
                if (found)
                {
                    this.AddImageToList(key, (ImageRef)value);
                }
            }
        }
    }

    /// <summary>
    /// Walks the items in their current order, so reordering in the list changes the order of
    /// entries in the output.
    /// </summary>
    public string ImagesToListString()
    {
        List<string> strings = new();

        foreach (ListViewItem item in this.images.Items)
        {
            string key = item.Text;
            // Each item's notation is read back from its Tag, as in images_DragDrop.
            string notation = (item.Tag as string)!;
            // Names can never contain '=' or '|' (see images_AfterLabelEdit), so each entry splits
            // back at its first '='. For example, "Home" and "Back" give "Home=n1|Back=n2".
            strings.Add($"{key}={notation}");
        }

        return strings.Combine("|");
    }

    /// <summary>
    /// Only footer_OkClicked calls this, so Result matches the list only after OK.
    /// </summary>
    public void UpdateResult()
    {
        this.Result = this.ImagesToListString();
    }

    public void AddItemByNotation(ImageRef notation)
    {
        // A linear scan over all items, repeated for each candidate name.
        bool hasItem(string find)
        {
            foreach (ListViewItem item in this.images.Items)
            {
                if (item.Text.SameAs(find))
                {
                    return true;
                }
            }

            return false;
        }

        if (notation.IsEmpty)
        {
            return;
        }

        // Names are tried in order, compared with SameAs: "Untitled", "Untitled1", "Untitled2"… If
        // the first two exist, the new item gets "Untitled2".
        string find = "Untitled";
        int untitled = 1;

        while (hasItem(find))
        {
            find = $"Untitled{untitled++}";
        }

        ListViewItem item = this.AddImageToList(find, notation);
        item.Select(true);
        // The new item is selected and put straight into rename mode.
        item.BeginEdit();
        // The notation, not the item's name, is recorded in the editor's recent list.
        this.editor.AddRecent((string)notation, 256, true);
    }

    private void footer_OkClicked(object sender, EventArgs e)
    {
        // This is recorded before UpdateResult, so the recent entry is what Result held
        // beforehand: the editor's last result or the incoming string.
        this.editor.AddRecent(this.Result!, 256, false);
        this.editor.SaveRecent();
        // Result is rebuilt before Close, so a caller that sees DialogResult.OK reads the joined
        // list string.
        this.UpdateResult();
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    private void footer_CancelClicked(object sender, EventArgs e)
    {
        // Result is left as it is. This can be the editor's last result rather than the incoming
        // string, because editor_ResultChanged overwrites it.
        this.DialogResult = DialogResult.Cancel;
        this.Close();
    }

    private void editor_ResultChanged(object sender, EventArgs e)
    {
        // Replaces Result outright. The list items are not touched.
        this.Result = (string)this.editor.Result!;
    }

    /// <summary>
    /// The CanMoveUp check guards the move even if the button state is stale. UpdateToolbar then
    /// refreshes it, so moving to the first row disables Up and Top.
    /// </summary>
    private void upButton_Click(object sender, EventArgs e)
    {
        if (this.images.CanMoveUp)
        {
            this.images.MoveSelectedItemsUp();
        }

        this.UpdateToolbar();
    }

    private void topButton_Click(object sender, EventArgs e)
    {
        if (this.images.CanMoveUp)
        {
            // Top and bottom move only the first selected item, while up and down move every
            // selected item.
            this.images.MoveItemToTop(this.images.FirstSelectedItem!);
        }

        // After a move to the top, CanMoveUp turns false, so Up and Top become disabled here.
        this.UpdateToolbar();
    }

    private void bottomButton_Click(object sender, EventArgs e)
    {
        if (this.images.CanMoveDown)
        {
            this.images.MoveItemToBottom(this.images.FirstSelectedItem!);
        }

        this.UpdateToolbar();
    }

    private void downButton_Click(object sender, EventArgs e)
    {
        if (this.images.CanMoveDown)
        {
            this.images.MoveSelectedItemsDown();
        }

        this.UpdateToolbar();
    }

    /// <summary>
    /// The parameters are nullable so that images_ItemDeleted can call this directly.
    /// </summary>
    private void deleteButton_Click(object? sender, EventArgs? e)
    {
        if (!this.images.HasSelection)
        {
            return;
        }

        using (this.images.EditingLock(false))
        {
            // The selection is copied first, because removing items changes SelectedItems while it
            // is being enumerated.
            ListViewItem[] itemsToDelete = this.images.SelectedItems
              .OfType<ListViewItem>()
              .ToArray();

            foreach (ListViewItem item in itemsToDelete)
            {
                // Each removal leaves the matching thumbnail in imageListImages.
                this.RemoveFromImageList(item);
            }
        }

        this.UpdateToolbar();
    }

    /// <summary>
    /// Adds whatever image the editor reports at click time. An empty reference adds nothing.
    /// </summary>
    private void addButton_Click(object sender, EventArgs e)
    {
        ImageRef context = this.editor.GetCurrentContextualImageRef();

        if (!context.IsEmpty)
        {
            this.AddItemByNotation(context);
        }
    }

    private void images_BeforeLabelEdit(object sender, LabelEditEventArgs e)
    {
    }

    private void images_AfterLabelEdit(object sender,
      LabelEditEventArgs e)
    {
        // A missing or empty label keeps the old name, because CancelEdit restores the previous
        // text.
        if (!e.Label.Populated())
        {
            e.CancelEdit = true;
            return;
        }

        // '=' and '|' separate entries in Result. A name containing either would not parse back.
        if (e.Label!.Contains('=') ||
          e.Label.Contains('|'))
        {
            // The warning sound plays only on Windows NT platforms. The rejection happens on every
            // platform.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SystemSounds.Exclamation.Play();
            }

            e.CancelEdit = true;
            return;
        }

        // e.Item is the index of the item being renamed.
        ListViewItem item = this.images.Items[e.Item];

        // Keeping the same name needs no duplicate scan.
        if (e.Label.SameAs(item.Text))
        {
            return;
        }

        // Names must be unique under SameAs, the same test AddItemByNotation uses when picking a
        // free name.
        foreach (ListViewItem other in this.images.Items)
        {
            // The reference check skips the item being renamed. If no other item matches, the edit
            // goes through and the new label is applied.
            if ((other != item) && other.Text.SameAs(e.Label))
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    SystemSounds.Exclamation.Play();
                }

                e.CancelEdit = true;
                return;
            }
        }
    }

    private void images_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.UpdateToolbar();
    }

    private void images_ItemDeleted(object sender, EventArgs e)
    {
        // Both arguments may be null because deleteButton_Click never reads them.
        this.deleteButton_Click(null, null);
    }

    /// <summary>
    /// Double-clicking starts a rename of the first selected item, which is then checked in
    /// images_AfterLabelEdit.
    /// </summary>
    private void images_DoubleClick(object sender, EventArgs e)
    {
        if (this.images.HasSelection)
        {
            this.images.FirstSelectedItem!.BeginEdit();
        }
    }

    /// <summary>
    /// DragOver and DragEnter share this check, so the copy cursor shows only for ListViewItem
    /// data.
    /// </summary>
    private void images_DragOver(object sender, DragEventArgs e)
    {
        // Only ListViewItem data is accepted.
        if (e.Data!.GetDataPresent(typeof(ListViewItem)))
        {
            e.Effect = DragDropEffects.Copy;
        }
    }

    private void images_DragEnter(object sender, DragEventArgs e)
    {
        if (e.Data!.GetDataPresent(typeof(ListViewItem)))
        {
            e.Effect = DragDropEffects.Copy;
        }
    }

    /// <summary>
    /// The dragged item itself is neither moved nor removed. Only its notation is used.
    /// </summary>
    private void images_DragDrop(object sender, DragEventArgs e)
    {
        if (e.Data!.GetDataPresent(typeof(ListViewItem)))
        {
            ListViewItem? dragged =
              e.Data.GetData(typeof(ListViewItem)) as ListViewItem;

            if (dragged is not null)
            {
                // A drop adds a copy of the dragged item's notation under a fresh "Untitled" name.
                this.AddItemByNotation((ImageRef)(dragged.Tag as string)!);
            }
        }
    }

    #region Miscellaneous for Windows.Forms project type

    private System.ComponentModel.IContainer? components;
    private CompositeImageControl editor;
    private Footer footer;
    private IconographyProvider iconography;
    private SplitContainer splitContainer1;
    private Button addButton;
    private Panel panelLeft;
    private ToolStrip layerToolbar;
    private ToolStripButton upButton;
    private ToolStripButton topButton;
    private ToolStripButton bottomButton;
    private ToolStripButton downButton;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton deleteButton;
    /// <summary>
    /// The list of named entries whose Text and Tag form each name=notation pair in Result.
    /// </summary>
    private ListViewEx images;
    private ColumnHeader columnHeader3;
    /// <summary>
    /// Thumbnails keyed by the notation hash. Entries are only ever added, in AddImageToList.
    /// </summary>
    private ImageList imageListImages;
    private Separator separatorImageListImages;

    /// <summary>
    /// imageListImages was created with components, so it is disposed together with the container.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Wires each control event to its handler and sets imageListImages as the images list's
    /// SmallImageList. The 16x16 ImageSize set here is replaced by the second constructor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();

        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompositeImageListEditorForm));
        editor = new CompositeImageControl();
        footer = new Footer();
        iconography = new IconographyProvider(components);
        addButton = new Button();
        upButton = new ToolStripButton();
        topButton = new ToolStripButton();
        bottomButton = new ToolStripButton();
        downButton = new ToolStripButton();
        deleteButton = new ToolStripButton();
        splitContainer1 = new SplitContainer();
        panelLeft = new Panel();
        layerToolbar = new ToolStrip();
        toolStripSeparator1 = new ToolStripSeparator();
        images = new ListViewEx();
        columnHeader3 = new ColumnHeader();
        imageListImages = new ImageList(components);
        separatorImageListImages = new Separator();
        ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
        splitContainer1.Panel1.SuspendLayout();
        splitContainer1.Panel2.SuspendLayout();
        splitContainer1.SuspendLayout();
        panelLeft.SuspendLayout();
        layerToolbar.SuspendLayout();
        SuspendLayout();
        // 
        // editor
        // 
        editor.Dock = DockStyle.Fill;
        editor.Location = new Point(0, 0);
        editor.Name = "editor";
        editor.Size = new Size(1071, 618);
        editor.TabIndex = 0;
        editor.ResultChanged += editor_ResultChanged;
        // 
        // footer
        // 
        footer.Angle = -90F;
        footer.BackgroundImagePadding = new Point(6, 6);
        footer.BackgroundImageStyle = ImageStyle.PositionMiddleCenter;
        footer.BorderStyle = BorderedPanelBorderStyle.None;
        footer.Dock = DockStyle.Bottom;
        footer.EndColor = Color.FromArgb(207, 214, 229);
        footer.Location = new Point(0, 618);
        footer.Name = "footer";
        footer.PixelBorderColor = SystemColors.Control;
        footer.SetDefaults = false;
        footer.Size = new Size(1327, 43);
        footer.StartColor = Color.FromArgb(207, 214, 229);
        footer.TabIndex = 1;
        footer.Text = "footer1";
        footer.OkClicked += footer_OkClicked;
        footer.CancelClicked += footer_CancelClicked;
        // 
        // addButton
        // 
        addButton.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
        addButton.BackColor = Color.FromArgb(253, 244, 191);
        addButton.FlatAppearance.BorderColor = Color.FromArgb(253, 244, 191);
        addButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(202, 195, 152);
        addButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(253, 246, 203);
        addButton.FlatStyle = FlatStyle.Flat;
        addButton.ForeColor = Color.Black;
        iconography.SetIRButtonImage(addButton, "32;NavigateLeft2");
        addButton.Location = new Point(207, 29);
        addButton.Name = "addButton";
        addButton.Size = new Size(40, 581);
        addButton.TabIndex = 0;
        addButton.UseVisualStyleBackColor = false;
        addButton.Click += addButton_Click;
        // 
        // upButton
        // 
        upButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        upButton.Image = (Image)resources.GetObject("upButton.Image");
        upButton.ImageTransparentColor = Color.Magenta;
        iconography.SetIRToolStripButtonImage(upButton, "16;Up");
        upButton.Name = "upButton";
        upButton.Size = new Size(23, 22);
        upButton.Text = "Up";
        upButton.Click += upButton_Click;
        // 
        // topButton
        // 
        topButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        topButton.Image = (Image)resources.GetObject("topButton.Image");
        topButton.ImageTransparentColor = Color.Magenta;
        iconography.SetIRToolStripButtonImage(topButton, "16;Top");
        topButton.Name = "topButton";
        topButton.Size = new Size(23, 22);
        topButton.Text = "Top";
        topButton.Click += topButton_Click;
        // 
        // bottomButton
        // 
        bottomButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        bottomButton.Image = (Image)resources.GetObject("bottomButton.Image");
        bottomButton.ImageTransparentColor = Color.Magenta;
        iconography.SetIRToolStripButtonImage(bottomButton, "16;Bottom");
        bottomButton.Name = "bottomButton";
        bottomButton.Size = new Size(23, 22);
        bottomButton.Text = "Bottom";
        bottomButton.Click += bottomButton_Click;
        // 
        // downButton
        // 
        downButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        downButton.Image = (Image)resources.GetObject("downButton.Image");
        downButton.ImageTransparentColor = Color.Magenta;
        iconography.SetIRToolStripButtonImage(downButton, "16;Down");
        downButton.Name = "downButton";
        downButton.Size = new Size(23, 22);
        downButton.Text = "Down";
        downButton.Click += downButton_Click;
        // 
        // deleteButton
        // 
        deleteButton.Image = (Image)resources.GetObject("deleteButton.Image");
        deleteButton.ImageTransparentColor = Color.Magenta;
        iconography.SetIRToolStripButtonImage(deleteButton, "16;Delete");
        deleteButton.Name = "deleteButton";
        deleteButton.Size = new Size(60, 22);
        deleteButton.Text = "Delete";
        deleteButton.Click += deleteButton_Click;
        // 
        // splitContainer1
        // 
        splitContainer1.BackColor = Color.FromArgb(90, 111, 148);
        splitContainer1.Dock = DockStyle.Fill;
        splitContainer1.Location = new Point(0, 0);
        splitContainer1.Name = "splitContainer1";
        // 
        // splitContainer1.Panel1
        // 
        splitContainer1.Panel1.BackColor = SystemColors.Control;
        splitContainer1.Panel1.Controls.Add(separatorImageListImages);
        splitContainer1.Panel1.Controls.Add(panelLeft);
        splitContainer1.Panel1.Controls.Add(addButton);
        // 
        // splitContainer1.Panel2
        // 
        splitContainer1.Panel2.BackColor = SystemColors.Control;
        splitContainer1.Panel2.Controls.Add(editor);
        splitContainer1.Size = new Size(1327, 618);
        splitContainer1.SplitterDistance = 252;
        splitContainer1.TabIndex = 2;
        // 
        // panelLeft
        // 
        panelLeft.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
        panelLeft.Controls.Add(layerToolbar);
        panelLeft.Controls.Add(images);
        panelLeft.Location = new Point(8, 29);
        panelLeft.Name = "panelLeft";
        panelLeft.Size = new Size(195, 581);
        panelLeft.TabIndex = 1;
        // 
        // layerToolbar
        // 
        layerToolbar.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
        layerToolbar.AutoSize = false;
        layerToolbar.Dock = DockStyle.None;
        layerToolbar.GripStyle = ToolStripGripStyle.Hidden;
        layerToolbar.Items.AddRange(new ToolStripItem[] { upButton, topButton, bottomButton, downButton, toolStripSeparator1, deleteButton });
        layerToolbar.Location = new Point(0, 0);
        layerToolbar.Name = "layerToolbar";
        layerToolbar.Size = new Size(195, 25);
        layerToolbar.TabIndex = 4;
        layerToolbar.Text = "toolStrip1";
        // 
        // toolStripSeparator1
        // 
        toolStripSeparator1.Name = "toolStripSeparator1";
        toolStripSeparator1.Size = new Size(6, 25);
        // 
        // images
        // 
        images.AllowDrop = true;
        images.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
        images.AutoDragDropReorder = true;
        images.BackColor = SystemColors.Window;
        images.Columns.AddRange(new ColumnHeader[] { columnHeader3 });
        images.ForeColor = Color.Black;
        images.FullRowSelect = true;
        images.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        images.HideSelection = false;
        images.LabelEdit = true;
        images.Location = new Point(0, 25);
        images.Name = "images";
        images.OwnerDraw = true;
        images.Size = new Size(195, 556);
        images.SmallImageList = imageListImages;
        images.TabIndex = 5;
        images.UseCompatibleStateImageBehavior = false;
        images.View = View.Details;
        images.ItemDeleted += images_ItemDeleted;
        images.AfterLabelEdit += images_AfterLabelEdit;
        images.BeforeLabelEdit += images_BeforeLabelEdit;
        images.SelectedIndexChanged += images_SelectedIndexChanged;
        images.DragDrop += images_DragDrop;
        images.DragEnter += images_DragEnter;
        images.DragOver += images_DragOver;
        images.DoubleClick += images_DoubleClick;
        // 
        // columnHeader3
        // 
        columnHeader3.Text = "Name";
        columnHeader3.Width = 162;
        // 
        // imageListImages
        // 
        imageListImages.ColorDepth = ColorDepth.Depth32Bit;
        imageListImages.ImageSize = new Size(16, 16);
        imageListImages.TransparentColor = Color.Transparent;
        // 
        // separatorImageListImages
        // 
        separatorImageListImages.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
        separatorImageListImages.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
        separatorImageListImages.ForeColor = SystemColors.HotTrack;
        separatorImageListImages.Location = new Point(8, 7);
        separatorImageListImages.Name = "separatorImageListImages";
        separatorImageListImages.SeparatorColor = SystemColors.ActiveCaption;
        separatorImageListImages.Size = new Size(237, 18);
        separatorImageListImages.TabIndex = 2;
        separatorImageListImages.Text = "Image List Images";
        separatorImageListImages.TextDescription = null;
        separatorImageListImages.TextDescriptionForeColor = SystemColors.ControlText;
        separatorImageListImages.TextSubtitle = null;
        separatorImageListImages.TextSubtitleForeColor = SystemColors.MenuHighlight;
        // 
        // CompositeImageListEditorForm
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(1327, 661);
        Controls.Add(splitContainer1);
        Controls.Add(footer);
        iconography.SetIRFormIcon(this, "16;Monitor:0,-12,144;ShapeSquare:40,50,40;ShapeSquare:147,50,40;ShapeSquare:40,160,40");
        Name = "CompositeImageListEditorForm";
        Text = "Composite Image List Editor";
        splitContainer1.Panel1.ResumeLayout(false);
        splitContainer1.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
        splitContainer1.ResumeLayout(false);
        panelLeft.ResumeLayout(false);
        layerToolbar.ResumeLayout(false);
        layerToolbar.PerformLayout();
        ResumeLayout(false);
    }

    #endregion
}
