/*
 * Shows a window that lists directories and files from the public properties of
 * WindowsFramework.Instance.Paths that carry SafeModeAttribute and exist on disk, and lets the
 * user delete the checked ones. On load, reflection collects SafeModeItem objects, and
 * populateItems turns each existing one into a grouped row tagged with its item. A banner appears
 * when no rows remain. The delete button runs performCleanup, which walks the checked rows and
 * evicts those whose path is gone or was deleted. The shared IsCleaning flag gates the button,
 * closing and the exit link while deletion runs.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Velberex.Win32.User32;

namespace Velberex.Windows.Forms;

public class SafeModeForm
    : Form
{
    /// <summary>
    /// Backing field for IsCleaning; assign through the property so the delete button's state is
    /// recomputed.
    /// </summary>
    private bool isCleaning;
    private ListViewGroup lvDirectoryGroup = null!;
    private ListViewGroup lvFileGroup = null!;
    private IContainer? components;
    private GradientPanel graBackground = null!;
    private Separator sepHeader = null!;
    private ListViewEx lvwItems = null!;
    private ColumnHeader lvwItems_Name = null!;
    private ColumnHeader lvwItems_Description = null!;
    private Button cmdDeleteCheckmarkedItems = null!;
    private ContextMenuStrip ctxItems = null!;
    private ToolStripMenuItemEx ctxItems_OpenIPath = null!;
    private ToolStripSeparator ctxItems_Separator1 = null!;
    private ToolStripMenuItemEx ctxItems_OpenContainingFolder = null!;
    private GradientPanel graNoItems = null!;
    private Label label1 = null!;
    private ColumnHeader lvwItems_Size = null!;

    /// <summary>
    /// Filled once during load; rows can be fewer because populateItem skips paths that do not
    /// exist, and entries stay here after their rows are deleted.
    /// </summary>
    private List<SafeModeItem> safeModeItems { get; } = new();

    public SafeModeForm()
    {
        InitializeComponent();
    }

    #region Properties

    private bool IsCleaning
    {
        get => isCleaning;
        set
        {
            isCleaning = value;
            // The button is disabled for the whole cleanup and re-enabled only if checked rows
            // survive it; for example, after all three checked rows are deleted the count is 0, so
            // it stays disabled.
            cmdDeleteCheckmarkedItems.Enabled = !isCleaning && (lvwItems.CheckedItems.Count > 0);
        }
    }

    #endregion

    #region Handling

    /// <summary>
    /// Escape asks to close, but safeModeForm_FormClosing cancels that while cleaning, so the key
    /// does nothing then.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (keyData == Keys.Escape)
        {
            Close();
            return true;
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    #endregion

    #region Form Event Handlers

    private void safeMode_Load(object sender, EventArgs e)
    {
        // Configure icon from the iconography cache.
        Icon = IconographyCache.GetImage("Shield", 32, 32, true).ToIcon();

        // Configure title from application information.
        Text = WindowsFramework.Instance.Information.Name;
        // Both header texts carry a {app.title} token; the subtitle receives the name lowercased.
        sepHeader.TextDescription = sepHeader.TextDescription.Replace("{app.title}", WindowsFramework.Instance.Information.Name, StringComparison.OrdinalIgnoreCase);
        sepHeader.TextSubtitle = sepHeader.TextSubtitle.Replace("{app.title}", WindowsFramework.Instance.Information.Name.ToLower(CultureInfo.CurrentCulture), StringComparison.OrdinalIgnoreCase);

        // Initialize list view.
        // .NET Framework's ListViewGroup can't be collapsed (CollapsedState is .NET 5+), so both groups start expanded.
        lvDirectoryGroup = lvwItems.GetOrCreateGroup("Directories");
        // The groups must exist before populateItems runs, because populateItem assigns rows to
        // them.
        lvFileGroup = lvwItems.GetOrCreateGroup("Files");

        // Populate Safe Mode items.
        populateSafeModeAttributes(WindowsFramework.Instance.Paths.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy | BindingFlags.GetProperty));
        // Order matters: items are gathered, then rendered, then the banner reflects the rendered
        // row count.
        populateItems();
        updateBannerVisibility();

        // Set focus to the application and bring it to the foreground.
        SafeNativeMethods.SetForegroundWindow(Handle);
    }

    private void safeModeForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Blocks every close path while deletion is in progress.
        e.Cancel = IsCleaning;
    }

    #region lvwItems Event Handlers

    private void lvwItems_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    private void lvwItems_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
        // Same enablement rule as the IsCleaning setter, reapplied on each check change.
        cmdDeleteCheckmarkedItems.Enabled = !IsCleaning && (lvwItems.CheckedItems.Count > 0);
    }

    #endregion

    #region Context Menu Event Handlers

    private void ctxItems_Opening(object sender, CancelEventArgs e)
    {
        // MultiSelect is off, so at most one row is selected.
        ListViewItem? lvItem = lvwItems.SelectedItems.Count > 0 ? lvwItems.SelectedItems[0] : null;
        SafeModeItem? safeModeItem = lvItem?.Tag as SafeModeItem;

        ctxItems_OpenIPath.Text = safeModeItem != null
            ? (safeModeItem.IPath is DirectoryRef ? "Open &Directory" : "Open &File")
            : "Open &Item";
        // With no selected row the menu still opens, but the open item is disabled.
        ctxItems_OpenIPath.Enabled = (safeModeItem != null);

        ctxItems_OpenContainingFolder.Enabled = false;
    }

    private void ctxItems_OpenIPath_Click(object sender, EventArgs e)
    {
        ListViewItem? lvItem = lvwItems.SelectedItems.Count > 0 ? lvwItems.SelectedItems[0] : null;
        SafeModeItem? safeModeItem = lvItem?.Tag as SafeModeItem;
        if (safeModeItem == null)
            return;

        if (safeModeItem.IPath is DirectoryRef directory)
            directory.Explore(true);
        else if (safeModeItem.IPath is FileRef file)
            file.ShellExecute(null, true);
    }

    private void ctxItems_OpenContainingFolder_Click(object sender, EventArgs e)
    {
    }

    #endregion

    #region Header/Banner Event Handlers

    private void sepHeader_SubtitleLinkClicked(object? sender, MouseEventArgs e)
    {
        // On a modally shown form, setting DialogResult closes it with Abort; the click is ignored
        // during cleanup.
        if (!IsCleaning)
            DialogResult = DialogResult.Abort;
    }

    #endregion

    private async void cmdDeleteCheckmarkedItems_Click(object sender, EventArgs e)
    {
        IsCleaning = true;
        // IsCleaning returns to false only after every checked row has been processed.
        await performCleanup();
        IsCleaning = false;

        // Deleted rows were removed, so the empty banner may now need to show.
        updateBannerVisibility();
    }

    #endregion

    #region Private Methods

    private void updateBannerVisibility()
    {
        graNoItems.Visible = (lvwItems.Items.Count == 0);
    }

    private async Task performCleanup()
    {
        if (lvwItems.CheckedItems.Count == 0)
            return;

        // Iterates backwards because Remove shifts later indices; with three rows, removing index
        // 2 and then index 0 never invalidates a pending index.
        for (int i = lvwItems.Items.Count - 1; i >= 0; i--)
        {
            ListViewItem lvItem = lvwItems.Items[i];
            if (!lvItem.Checked)
                continue;

            // Extract SafeModeItem.
            SafeModeItem? safeModeItem = lvItem.Tag as SafeModeItem;
            if (safeModeItem == null)
                continue;

            // Perform cleanup.
            bool cleaned = false;
            if (safeModeItem.IPath is DirectoryRef directory)
                cleaned = await performCleanup(directory);
            else if (safeModeItem.IPath is FileRef file)
                cleaned = await performCleanup(file);

            // Evict item.
            if (cleaned)
                lvItem.Remove();
        }
    }

    private async Task<bool> performCleanup(DirectoryRef directory)
    {
        // A path that is already missing counts as cleaned, so its row is evicted.
        if (!directory.Exists)
            return true;

        // The awaited result decides whether the row is removed; false keeps it listed and
        // checked.
        return await directory.DeleteAsync(true);
    }

    private async Task<bool> performCleanup(FileRef file)
    {
        if (!file.Exists)
            return true;

        return await file.DeleteAsync();
    }

    private void populateSafeModeAttributes(PropertyInfo?[]? collection)
    {
        if (collection == null)
            return;

        foreach (PropertyInfo? info in collection)
        {
            // Exact type comparison, so properties typed as subclasses of DirectoryRef or FileRef
            // are skipped.
            if ((info.PropertyType != typeof(DirectoryRef)) && (info.PropertyType != typeof(FileRef)))
                continue;

            var attribute = info.GetCustomAttribute<SafeModeAttribute>();
            if (attribute == null)
                continue;

            // Values are read from the same Paths instance whose type supplied the properties.
            object? value = info.GetValue(WindowsFramework.Instance.Paths);
            if (value == null)
                continue;

            safeModeItems.Add(new SafeModeItem(attribute, (value as IPath)!));
        }
    }

    private void populateItems()
    {
        // Disable rendering of items, for speed.
        using (lvwItems.EditingLock(true))
        {
            foreach (SafeModeItem item in safeModeItems)
                populateItem(item);
        }
    }

    /// <summary>
    /// Returns null and adds nothing when the path is missing or is neither type; populateItems
    /// ignores the result.
    /// </summary>
    private ListViewItem? populateItem(SafeModeItem item)
    {
        var lvItem = new ListViewItem(item.Label)
        {
            ToolTipText = item.IPath.Location,
            Tag = item,
        };

        // Configure item, depending on IPath type.
        if (item.IPath is DirectoryRef directory && directory.Exists)
        {
            // The placeholder fills the Size column so the description lands in the third column.
            lvItem.SubItems.Add("-");
            lvItem.Group = lvDirectoryGroup;
        }
        else if (item.IPath is FileRef file && file.Exists)
        {
            lvItem.SubItems.Add(file.FriendlyFileSize);
            lvItem.Group = lvFileGroup;
        }
        else
        {
            return null;
        }

        // Add description, and add item to ListView.
        lvItem.SubItems.Add(item.Description ?? "-");
        // Rows with a null Description show "-" instead.
        lvwItems.Items.Add(lvItem);

        return lvItem;
    }

    #endregion

    #region Designer

    /// <summary>
    /// The components container owns ctxItems, so disposing it releases the context menu.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// The banner panel starts hidden, the delete button starts disabled, and the list uses
    /// checkboxes with single selection and auto-fills its third column. The header's description
    /// comes from the form's resources, and its subtitle contains the {app.title} token replaced on
    /// load.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        var resources = new ComponentResourceManager(typeof(SafeModeForm));
        graBackground = new GradientPanel();
        graNoItems = new GradientPanel();
        ctxItems = new ContextMenuStrip(components);
        ctxItems_OpenIPath = new ToolStripMenuItemEx();
        ctxItems_Separator1 = new ToolStripSeparator();
        ctxItems_OpenContainingFolder = new ToolStripMenuItemEx();
        label1 = new Label();
        cmdDeleteCheckmarkedItems = new Button();
        lvwItems = new ListViewEx();
        lvwItems_Name = new ColumnHeader();
        lvwItems_Size = new ColumnHeader();
        lvwItems_Description = new ColumnHeader();
        sepHeader = new Separator();
        graBackground.SuspendLayout();
        graNoItems.SuspendLayout();
        ctxItems.SuspendLayout();
        SuspendLayout();
        //
        // graBackground
        //
        graBackground.BackgroundImagePadding = new Point(6, 6);
        graBackground.BackgroundImageRefString = "128;Shield:O.4,C.0";
        graBackground.BackgroundImageStyle = ImageStyle.PositionTopRight;
        graBackground.BorderStyle = BorderedPanelBorderStyle.None;
        graBackground.Controls.Add(graNoItems);
        graBackground.Controls.Add(cmdDeleteCheckmarkedItems);
        graBackground.Controls.Add(lvwItems);
        graBackground.Controls.Add(sepHeader);
        graBackground.Dock = DockStyle.Fill;
        graBackground.EndColor = SystemColors.Control;
        graBackground.Location = new Point(0, 0);
        graBackground.Name = "graBackground";
        graBackground.ShowGradient = true;
        graBackground.Size = new Size(800, 499);
        graBackground.StartColor = Color.White;
        graBackground.TabIndex = 1;
        //
        // graNoItems
        //
        graNoItems.Anchor = AnchorStyles.None;
        graNoItems.Angle = 90f;
        graNoItems.BackgroundImagePadding = new Point(6, 6);
        graNoItems.BackgroundImageStyle = ImageStyle.PositionMiddleCenter;
        graNoItems.ContextMenuStrip = ctxItems;
        graNoItems.Controls.Add(label1);
        graNoItems.EndColor = SystemColors.Window;
        graNoItems.Location = new Point(222, 255);
        graNoItems.Name = "graNoItems";
        graNoItems.PixelBorderColor = SystemColors.ScrollBar;
        graNoItems.ShowGradient = true;
        graNoItems.Size = new Size(356, 74);
        graNoItems.StartColor = SystemColors.Control;
        graNoItems.TabIndex = 5;
        graNoItems.Visible = false;
        //
        // ctxItems
        //
        ctxItems.Items.AddRange(new ToolStripItem[] { ctxItems_OpenIPath, ctxItems_Separator1, ctxItems_OpenContainingFolder });
        ctxItems.Name = "ctxItems";
        ctxItems.Size = new Size(201, 54);
        ctxItems.Opening += ctxItems_Opening;
        //
        // ctxItems_OpenIPath
        //
        ctxItems_OpenIPath.Image = null;
        ctxItems_OpenIPath.Name = "ctxItems_OpenIPath";
        ctxItems_OpenIPath.Size = new Size(200, 22);
        ctxItems_OpenIPath.Text = "Open &Item";
        ctxItems_OpenIPath.Click += ctxItems_OpenIPath_Click;
        //
        // ctxItems_Separator1
        //
        ctxItems_Separator1.Name = "ctxItems_Separator1";
        ctxItems_Separator1.Size = new Size(197, 6);
        //
        // ctxItems_OpenContainingFolder
        //
        ctxItems_OpenContainingFolder.ImageRefString = "16;FolderOpen";
        ctxItems_OpenContainingFolder.Name = "ctxItems_OpenContainingFolder";
        ctxItems_OpenContainingFolder.Size = new Size(200, 22);
        ctxItems_OpenContainingFolder.Text = "Open &Containing Folder";
        ctxItems_OpenContainingFolder.Click += ctxItems_OpenContainingFolder_Click;
        //
        // label1
        //
        label1.AutoSize = true;
        label1.BackColor = Color.Transparent;
        label1.ForeColor = SystemColors.Highlight;
        label1.Location = new Point(86, 29);
        label1.Name = "label1";
        label1.Size = new Size(185, 17);
        label1.TabIndex = 0;
        label1.Text = "no items available for deletion";
        //
        // cmdDeleteCheckmarkedItems
        //
        cmdDeleteCheckmarkedItems.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cmdDeleteCheckmarkedItems.Enabled = false;
        cmdDeleteCheckmarkedItems.FlatStyle = FlatStyle.System;
        cmdDeleteCheckmarkedItems.Location = new Point(583, 457);
        cmdDeleteCheckmarkedItems.Name = "cmdDeleteCheckmarkedItems";
        cmdDeleteCheckmarkedItems.Size = new Size(206, 31);
        cmdDeleteCheckmarkedItems.TabIndex = 4;
        cmdDeleteCheckmarkedItems.Text = "&Delete Checkmarked Items";
        cmdDeleteCheckmarkedItems.UseVisualStyleBackColor = true;
        cmdDeleteCheckmarkedItems.Click += cmdDeleteCheckmarkedItems_Click;
        //
        // lvwItems
        //
        lvwItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        lvwItems.CheckBoxes = true;
        lvwItems.ColumnAutoFillIndex = 2;
        lvwItems.Columns.AddRange(new ColumnHeader[] { lvwItems_Name, lvwItems_Size, lvwItems_Description });
        lvwItems.ContextMenuStrip = ctxItems;
        lvwItems.Font = new Font("Segoe UI", 9.25f, FontStyle.Regular, GraphicsUnit.Point);
        lvwItems.FullRowSelect = true;
        lvwItems.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        lvwItems.Location = new Point(12, 114);
        lvwItems.MultiSelect = false;
        lvwItems.Name = "lvwItems";
        lvwItems.ShowItemToolTips = true;
        lvwItems.Size = new Size(776, 337);
        lvwItems.TabIndex = 2;
        lvwItems.UseCompatibleStateImageBehavior = false;
        lvwItems.ItemChecked += lvwItems_ItemChecked;
        lvwItems.SelectedIndexChanged += lvwItems_SelectedIndexChanged;
        //
        // lvwItems_Name
        //
        lvwItems_Name.Text = "Name";
        lvwItems_Name.Width = 200;
        //
        // lvwItems_Size
        //
        lvwItems_Size.Text = "Size";
        lvwItems_Size.Width = 100;
        //
        // lvwItems_Description
        //
        lvwItems_Description.Text = "Description";
        lvwItems_Description.Width = 450;
        //
        // sepHeader
        //
        sepHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        sepHeader.BackColor = Color.Transparent;
        sepHeader.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point);
        sepHeader.Image = (Image)resources.GetObject("sepHeader.Image");
        sepHeader.ImageRefString = "48;Shield";
        sepHeader.Location = new Point(12, 12);
        sepHeader.Name = "sepHeader";
        sepHeader.Size = new Size(776, 83);
        sepHeader.TabIndex = 1;
        sepHeader.Text = "Safe Mode";
        sepHeader.TextDescription = resources.GetString("sepHeader.TextDescription");
        sepHeader.TextDescriptionPadding = new Padding(0, 12, 0, 0);
        sepHeader.TextSubtitle = "click here to exit {app.title}";
        sepHeader.TextSubtitleForeColor = SystemColors.MenuHighlight;
        sepHeader.TextSubtitleIsLink = true;
        sepHeader.TextSubtitleLink = "";
        sepHeader.SubtitleLinkClicked += sepHeader_SubtitleLinkClicked;
        //
        // SafeModeForm
        //
        AutoScaleDimensions = new SizeF(7f, 17f);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        ClientSize = new Size(800, 499);
        Controls.Add(graBackground);
        Font = new Font("Segoe UI Variable Text", 9.75f, FontStyle.Regular, GraphicsUnit.Point);
        KeyPreview = true;
        MaximizeBox = false;
        MinimumSize = new Size(541, 325);
        Name = "SafeModeForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Safe Mode";
        FormClosing += safeModeForm_FormClosing;
        Load += safeMode_Load;
        graBackground.ResumeLayout(false);
        graNoItems.ResumeLayout(false);
        graNoItems.PerformLayout();
        ctxItems.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion
}
