/*
 * Scans the uninstall registry entries into the shared Entries.List at load, lists them in a list
 * view and mirrors the list view's selection into a property grid. Typing in the filter box beats
 * pulseFilter, and its Pulsed event (interval 250) calls displayEntries, as does toggling the
 * hide-empty checkbox. The context menu copies registry paths or deletes keys; deleted entries
 * leave both Entries.List and the view. The userFired flag is shared state: displayEntries clears
 * it while adding items, so the ItemChecked and CheckedChanged handlers ignore changes the code
 * makes itself.
 */
using System.ComponentModel;
using System.Text;
using Velberex;
using Velberex.Windows.Forms;
using Velberex.Windows.Forms.Components.Pulse;
using UninstallList;
using UninstallList.Core;

namespace UL.Forms
{
    /// <summary>
    /// The main User Interface.
    /// </summary>
    public class Main : Form
    {
        /// <summary>
        /// Backing field for SelectedEntries; it is null until the list view's selection first
        /// changes.
        /// </summary>
        private List<Entry>? _selectedEntries;
        /// <summary>
        /// Setting this also hands the entries to prpEntry as an array, so the grid shows the
        /// properties of all selected entries; assigning null gives the grid null.
        /// </summary>
        internal List<Entry>? SelectedEntries
        {
            get => _selectedEntries;
            set
            {
                _selectedEntries = value;
                prpEntry.SelectedObjects = _selectedEntries?.ToArray();
            }
        }

        /// <summary>
        /// A flag indicating if the action was fired by the user or (programmatically.)
        /// </summary>
        private bool userFired = false;

        /// <summary>
        /// Initializes the <see cref="Main"/> form.
        /// </summary>
        public Main() => InitializeComponent();

        /// <summary>
        /// Fires when the main form is loading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_Load(object sender, EventArgs e)
        {
            // Scan registry entries
            Entries.Scan(Hive.CurrentUser);
            Entries.Scan(Hive.LocalMachine);
            // Each hive is scanned twice, the second time with the extra argument true; what that
            // flag selects is decided inside Entries.Scan.
            Entries.Scan(Hive.CurrentUser, true);
            Entries.Scan(Hive.LocalMachine, true);
            
            // Sort list by the 'Entry' column
            lvwEntries.SortByColumn(0);

            // Display registry entries
            displayEntries(txtEntry_Filter.Text, chkEntry_HideEmptyNames.Checked);
        }

        /// <summary>
        /// Fires when the filter timing pulse completes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pulseFilter_Pulsed(object sender, PulsedEventArgs e) =>
            displayEntries(txtEntry_Filter.Text, chkEntry_HideEmptyNames.Checked);

        /// <summary>
        /// Fires when the selection within the list box changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwEntries_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list is rebuilt from scratch on each selection change, and an empty selection
            // yields an empty list rather than null. The cast relies on displayEntry storing each
            // item's Entry in Tag.
            List<Entry> entries = new List<Entry>();

            foreach (ListViewItem item in lvwEntries.SelectedItems)
                entries.Add((Entry)item.Tag);

            SelectedEntries = entries;
        }

        /// <summary>
        /// Fires when an item within the list is checked or unchecked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwEntries_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Skips changes made by code: displayEntry creates items with Checked = true while
            // displayEntries has userFired cleared.
            if (!userFired)
                return;

            if (e.Item == null || e.Item.Tag == null)
                return;

            Velberex.Alerts.Information("Disabling isn't available yet, soz!\r\n\r\nInstead, right-click on the program and select Delete to permanently remove it.");

            // Re-checking the item raises ItemChecked again; with userFired cleared, that nested
            // call returns at the first guard. The flag is then restored, so every item stays
            // checked.
            userFired = false;
            e.Item.Checked = true;
            userFired = true;
        }

        /// <summary>
        /// Fires when the delete key is specified.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwEntries_KeyDeleteActionChanged(object sender, EventArgs e)
        {
            // With nothing selected the Delete key does nothing.
            if (lvwEntries.SelectedItems.Count == 0)
                return;

            // The menu item's handler is called directly: PerformClick would do nothing while
            // ctxEntries_Delete is disabled, and only ctxEntries_Opened enables it.
            ctxEntries_Delete_Click(sender, e);
        }

        /// <summary>
        /// Fires when the menu Help => Website is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctxMenu_Help_Website_Click(object sender, EventArgs e) =>
            Program.App.Paths.ApplicationUrl.Value.OpenInBrowser();

        /// <summary>
        /// Fires when the menu Help => Author's Website is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctxMenu_Help_AuthorWebsite_Click(object sender, EventArgs e) =>
            Program.App.Paths.CompanyUrl.OpenInBrowser();

        /// <summary>
        /// Fires when the menu Help => About is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctxMenu_Help_About_Click(object sender, EventArgs e) =>
            Program.App.Forms.ShowAbout(this);

        /// <summary>
        /// Fires when the context menu is opened.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctxEntries_Opened(object sender, EventArgs e)
        {
            // When SelectedEntries is null, the lifted comparison null > 0 is false, so a form
            // that has never had a selection counts as having none.
            bool hasSelected = SelectedEntries?.Count > 0;

            ctxEntries_CopyLocation.Enabled =
                hasSelected;
            // Open Location is always disabled here, whatever the selection.
            ctxEntries_OpenLocation.Enabled =
                false;
            ctxEntries_Delete.Enabled =
                hasSelected;

            // Shows the count beside Delete: 1 selected gives "1 item", 3 give "3 items", none
            // gives an empty string.
            ctxEntries_Delete.ShortcutKeyDisplayString = !hasSelected ? "" :
                $"{SelectedEntries?.Count} item{(SelectedEntries?.Count != 1 ? "s" : "")}";
        }

        /// <summary>
        /// Fires when the context menu item to Copy the Location is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctxEntries_CopyLocation_Click(object sender, EventArgs e)
        {
            if (!SelectedEntries.Populated())
                return;

            StringBuilder locations = new StringBuilder();

            // Only entries with a populated RegistryPath contribute, each on its own line via
            // AppendLine, so two such entries give two newline-terminated lines.
            foreach (Entry entry in SelectedEntries)
                if (entry.RegistryPath.Populated())
                    locations.AppendLine(entry.RegistryPath);

            // If no selected entry had a path, the clipboard is left untouched.
            if ($"{locations}".Length > 0)
                $"{locations}".ToClipboard();
        }

        /// <summary>
        /// Fires when the context menu item of Open Locaiton is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctxEntries_OpenLocation_Click(object sender, EventArgs e) =>
            Velberex.Alerts.Information(@"Not available yet, sorry.");

        /// <summary>
        /// Fires when the context menu item of Delete is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctxEntries_Delete_Click(object sender, EventArgs e)
        {
            if (!SelectedEntries.Populated())
                return;

            // Keys are removed one at a time; only entries whose removal reports success are
            // collected, so failed ones stay in Entries.List and in the view.
            List<Entry> removedEntries = new List<Entry>();

            foreach (Entry entry in SelectedEntries)
                if (entry.RemoveFromRegistry().success)
                    removedEntries.Add(entry);

            foreach (Entry entry in removedEntries)
                Entries.List.Remove(entry);

            // When every selected entry was removed, the selected rows are removed together.
            // Otherwise each removed entry's own ListViewItem, stored by displayEntry, is removed;
            // an entry that was never displayed has none and is skipped by the null-conditional.
            using (lvwEntries.EditingLock(false))
                if (removedEntries.Count == SelectedEntries.Count)
                    lvwEntries.RemoveSelectedItemsSelectNext();
                else
                    foreach (Entry entry in removedEntries)
                        entry.ListViewItem?.Remove();
        }

        /// <summary>
        /// Opens the main menu 16 pixels to the right of the cursor.
        /// </summary>
        private void sepInformation_SubtitleLinkClicked(object sender, MouseEventArgs e) =>
            ctxMenu.Show(Cursor.Position.X + 16, Cursor.Position.Y);

        /// <summary>
        /// Each keystroke only beats the pulse; the list is rebuilt in pulseFilter_Pulsed, not
        /// here.
        /// </summary>
        private void txtEntry_Filter_TextChanged(object sender, EventArgs e) => pulseFilter.Beat();

        private void chkEntry_HideEmptyNames_CheckedChanged(object sender, EventArgs e)
        {
            // Changes are ignored while userFired is false, i.e. before the first displayEntries
            // call at load and while a display is running.
            if (!userFired)
                return;

            displayEntries(txtEntry_Filter.Text, chkEntry_HideEmptyNames.Checked);
        }

        /// <summary>
        /// Display the registry entries based on the optional filter and additional options.
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="hideEmpty"></param>
        private void displayEntries(string? filter = null, bool hideEmpty = true)
        {
            // Every displayed entry is placed in the enabled group.
            ListViewGroup enabledGroup =
                lvwEntries.GetOrCreateGroup("Enabled", "_enabled");
            ListViewGroup disabledGroup =
                lvwEntries.GetOrCreateGroup("Disabled", "_disabled");

            // Cleared so that ItemChecked events raised by the new checked items are ignored; set
            // back once all entries have been passed to displayEntry.
            userFired = false;

            using (lvwEntries.EditingLock(true))
            foreach (Entry entry in Entries.List)
                displayEntry(entry, enabledGroup, filter, hideEmpty);

            userFired = true;
        }

        /// <summary>
        /// Displays an individual registry <paramref name="entry"/> in the provided <paramref name="group"/>
        /// should it match the specified <paramref name="filter"/> and additional options.
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="group"></param>
        /// <param name="filter"></param>
        /// <param name="hideEmpty"></param>
        /// <returns></returns>
        private ListViewItem? displayEntry(Entry entry, ListViewGroup group, string? filter = null, bool hideEmpty = true)
        {
            // With hideEmpty set, an entry without a populated DisplayName is dropped before the
            // filter is tested.
            if (hideEmpty && !entry.DisplayName.Populated())
                return null;

            // The nested ifs reject an entry only when none of the fifteen fields contains the
            // filter, compared case-insensitively; the first field that matches stops the chain.
            // For example, filter "adobe" keeps an entry whose Publisher is "Adobe Inc." even if
            // its DisplayName lacks the word. A null or whitespace-only filter keeps every entry
            // that passed the hideEmpty check.
            if (!string.IsNullOrWhiteSpace(filter))
                if (!entry.Comments.Populated() || !entry.Comments.Contains(filter!, StringComparison.OrdinalIgnoreCase))
                if (!entry.DisplayName.Populated() || !entry.DisplayName.Contains(filter!, StringComparison.OrdinalIgnoreCase))
                if (!entry.DisplayVersion.Populated() || !entry.DisplayVersion.Contains(filter!, StringComparison.OrdinalIgnoreCase))
                if (!entry.KeyName.Populated() || !entry.KeyName.Contains(filter!, StringComparison.OrdinalIgnoreCase))
                if (!entry.HelpLink.Populated() || !entry.HelpLink.Contains(filter!, StringComparison.OrdinalIgnoreCase))
                if (!entry.InstallDate.Populated() || !entry.InstallDate.Contains(filter!, StringComparison.OrdinalIgnoreCase))
                if (!entry.InstallLocation.Populated() || !entry.InstallLocation.Contains(filter!, StringComparison.OrdinalIgnoreCase))
                if (!entry.InstallSource.Populated() || !entry.InstallSource.Contains(filter!, StringComparison.OrdinalIgnoreCase))
                if (!entry.ModifyPath.Populated() || !entry.ModifyPath.Contains(filter!, StringComparison.OrdinalIgnoreCase))
                if (!entry.QuietUninstallString.Populated() || !entry.QuietUninstallString.Contains(filter!, StringComparison.OrdinalIgnoreCase))
                if (!entry.UninstallString.Populated() || !entry.UninstallString.Contains(filter!, StringComparison.OrdinalIgnoreCase))
                if (!entry.BasePath.Populated() || !entry.BasePath.Contains(filter!, StringComparison.OrdinalIgnoreCase))
                if (!entry.RegistryPath.Populated() || !entry.RegistryPath.Contains(filter!, StringComparison.OrdinalIgnoreCase))
                if (!entry.Publisher.Populated() || !entry.Publisher.Contains(filter!, StringComparison.OrdinalIgnoreCase))
                if (!entry.InnoSetupAppPath.Populated() || !entry.InnoSetupAppPath.Contains(filter!, StringComparison.OrdinalIgnoreCase))
                    return null;

            // The item is stored on the entry so Delete can remove it later, and Tag links back to
            // the entry for the selection handler; items always start checked.
            entry.ListViewItem = new ListViewItem()
            {
                Text = entry.DisplayName,
                Group = group,
                Checked = true,
                ToolTipText = entry.RegistryPath,
                Tag = entry
            };

            lvwEntries.Items.Add(entry.ListViewItem);
            return entry.ListViewItem;
        }

        #region Dispose

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer? components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns ctxEntries, ctxMenu, pulseFilter and toolTipEx, which were
            // constructed with it; controls added to Controls are disposed by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Main));
            lvwEntries = new ListViewEx();
            lvwEntries_Entry = new ColumnHeader();
            ctxEntries = new ContextMenuStrip(components);
            ctxEntries_CopyLocation = new ToolStripMenuItemEx();
            ctxEntries_OpenLocation = new ToolStripMenuItemEx();
            ctxEntries_Separator1 = new ToolStripSeparator();
            ctxEntries_Delete = new ToolStripMenuItemEx();
            panelEntry = new Panel();
            prpEntry = new PropertyGrid();
            sepInformation = new Separator();
            txtEntry_Filter = new TextBox();
            pulseFilter = new Pulse(components);
            chkEntry_HideEmptyNames = new CheckBoxEx();
            ctxMenu = new ContextMenuStrip(components);
            ctxMenu_Help = new ToolStripMenuItemEx();
            ctxMenu_Help_Website = new ToolStripMenuItemEx();
            ctxMenu_Help_AuthorWebsite = new ToolStripMenuItemEx();
            ctxMenu_Help_Separator1 = new ToolStripSeparator();
            ctxMenu_Help_About = new ToolStripMenuItemEx();
            toolTipEx = new ToolTipEx(components);
            ctxEntries.SuspendLayout();
            panelEntry.SuspendLayout();
            ctxMenu.SuspendLayout();
            SuspendLayout();
            // 
            // lvwEntries
            // 
            lvwEntries.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lvwEntries.ColumnAutoFillIndex = 0;
            lvwEntries.Columns.AddRange(new ColumnHeader[] { lvwEntries_Entry });
            lvwEntries.ContextMenuStrip = ctxEntries;
            lvwEntries.Font = new Font("Segoe UI", 9.25F, FontStyle.Regular, GraphicsUnit.Point);
            lvwEntries.FullRowSelect = true;
            lvwEntries.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvwEntries.Location = new Point(12, 139);
            lvwEntries.Name = "lvwEntries";
            lvwEntries.ShowItemToolTips = true;
            lvwEntries.Size = new Size(321, 378);
            lvwEntries.TabIndex = 2;
            lvwEntries.UseCompatibleStateImageBehavior = false;
            lvwEntries.KeyDeleteActionChanged += lvwEntries_KeyDeleteActionChanged;
            lvwEntries.ItemChecked += lvwEntries_ItemChecked;
            lvwEntries.SelectedIndexChanged += lvwEntries_SelectedIndexChanged;
            // 
            // lvwEntries_Entry
            // 
            lvwEntries_Entry.Text = "Programs";
            lvwEntries_Entry.Width = 230;
            // 
            // ctxEntries
            // 
            ctxEntries.Items.AddRange(new ToolStripItem[] { ctxEntries_CopyLocation, ctxEntries_OpenLocation, ctxEntries_Separator1, ctxEntries_Delete });
            ctxEntries.Name = "ctxEntries";
            ctxEntries.Size = new Size(162, 76);
            ctxEntries.Opened += ctxEntries_Opened;
            // 
            // ctxEntries_CopyLocation
            // 
            ctxEntries_CopyLocation.Enabled = false;
            ctxEntries_CopyLocation.ImageRefString = "16;Clipboard";
            ctxEntries_CopyLocation.Name = "ctxEntries_CopyLocation";
            ctxEntries_CopyLocation.Size = new Size(161, 22);
            ctxEntries_CopyLocation.Text = "&Copy Location";
            ctxEntries_CopyLocation.Click += ctxEntries_CopyLocation_Click;
            // 
            // ctxEntries_OpenLocation
            // 
            ctxEntries_OpenLocation.Enabled = false;
            ctxEntries_OpenLocation.ImageRefString = "16;Registry";
            ctxEntries_OpenLocation.Name = "ctxEntries_OpenLocation";
            ctxEntries_OpenLocation.Size = new Size(161, 22);
            ctxEntries_OpenLocation.Text = "&Open Location...";
            ctxEntries_OpenLocation.Click += ctxEntries_OpenLocation_Click;
            // 
            // ctxEntries_Separator1
            // 
            ctxEntries_Separator1.Name = "ctxEntries_Separator1";
            ctxEntries_Separator1.Size = new Size(158, 6);
            // 
            // ctxEntries_Delete
            // 
            ctxEntries_Delete.Enabled = false;
            ctxEntries_Delete.Font = new Font("Segoe UI Variable Display", 9F, FontStyle.Bold, GraphicsUnit.Point);
            ctxEntries_Delete.ForeColor = Color.Red;
            ctxEntries_Delete.ImageRefString = "16;SignWarning";
            ctxEntries_Delete.Name = "ctxEntries_Delete";
            ctxEntries_Delete.Size = new Size(161, 22);
            ctxEntries_Delete.Text = "&Delete";
            ctxEntries_Delete.ToolTipText = "This will IMMEDIATELY remove the selected registry key(s)!";
            ctxEntries_Delete.Click += ctxEntries_Delete_Click;
            // 
            // panelEntry
            // 
            panelEntry.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelEntry.Controls.Add(prpEntry);
            panelEntry.Location = new Point(339, 109);
            panelEntry.Name = "panelEntry";
            panelEntry.Size = new Size(710, 411);
            panelEntry.TabIndex = 1;
            // 
            // prpEntry
            // 
            prpEntry.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            prpEntry.Location = new Point(3, 3);
            prpEntry.Name = "prpEntry";
            prpEntry.Size = new Size(704, 405);
            prpEntry.TabIndex = 0;
            prpEntry.ToolbarVisible = false;
            // 
            // sepInformation
            // 
            sepInformation.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            sepInformation.BackColor = Color.Transparent;
            sepInformation.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            sepInformation.Image = (Image)resources.GetObject("sepInformation.Image");
            sepInformation.ImageRefString = "48;BoxSoftware";
            sepInformation.Location = new Point(12, 11);
            sepInformation.Name = "sepInformation";
            sepInformation.Size = new Size(1030, 89);
            sepInformation.TabIndex = 3;
            sepInformation.Text = "Uninstall Thing";
            sepInformation.TextDescription = resources.GetString("sepInformation.TextDescription");
            sepInformation.TextSubtitle = "&menu";
            sepInformation.TextSubtitleForeColor = SystemColors.MenuHighlight;
            sepInformation.TextSubtitleIsLink = true;
            sepInformation.SubtitleLinkClicked += sepInformation_SubtitleLinkClicked;
            // 
            // txtEntry_Filter
            // 
            txtEntry_Filter.Location = new Point(12, 112);
            txtEntry_Filter.Name = "txtEntry_Filter";
            txtEntry_Filter.PlaceholderText = "filter list...";
            txtEntry_Filter.Size = new Size(228, 23);
            txtEntry_Filter.TabIndex = 0;
            toolTipEx.SetToolTip(txtEntry_Filter, "Filter items within the list based on the value of their properties.");
            toolTipEx.SetTTEXTitle(txtEntry_Filter, "Filter Entries");
            txtEntry_Filter.TextChanged += txtEntry_Filter_TextChanged;
            // 
            // pulseFilter
            // 
            pulseFilter.Interval = 250;
            pulseFilter.Pulsed += pulseFilter_Pulsed;
            // 
            // chkEntry_HideEmptyNames
            // 
            chkEntry_HideEmptyNames.AutoSize = true;
            chkEntry_HideEmptyNames.Checked = true;
            chkEntry_HideEmptyNames.CheckState = CheckState.Checked;
            chkEntry_HideEmptyNames.Location = new Point(250, 114);
            chkEntry_HideEmptyNames.Name = "chkEntry_HideEmptyNames";
            chkEntry_HideEmptyNames.Size = new Size(86, 19);
            chkEntry_HideEmptyNames.TabIndex = 1;
            chkEntry_HideEmptyNames.Text = "&hide empty";
            toolTipEx.SetToolTip(chkEntry_HideEmptyNames, "Hide items that have a blank DisplayName value.");
            toolTipEx.SetTTEXTitle(chkEntry_HideEmptyNames, "&Hide Empty");
            chkEntry_HideEmptyNames.UseVisualStyleBackColor = true;
            chkEntry_HideEmptyNames.CheckedChanged += chkEntry_HideEmptyNames_CheckedChanged;
            // 
            // ctxMenu
            // 
            ctxMenu.Items.AddRange(new ToolStripItem[] { ctxMenu_Help });
            ctxMenu.Name = "ctxMenu";
            ctxMenu.Size = new Size(100, 26);
            // 
            // ctxMenu_Help
            // 
            ctxMenu_Help.DropDownItems.AddRange(new ToolStripItem[] { ctxMenu_Help_Website, ctxMenu_Help_AuthorWebsite, ctxMenu_Help_Separator1, ctxMenu_Help_About });
            ctxMenu_Help.ImageRefString = "16;Lifebelt";
            ctxMenu_Help.Name = "ctxMenu_Help";
            ctxMenu_Help.Size = new Size(99, 22);
            ctxMenu_Help.Text = "&Help";
            // 
            // ctxMenu_Help_Website
            // 
            ctxMenu_Help_Website.Image = null;
            ctxMenu_Help_Website.Name = "ctxMenu_Help_Website";
            ctxMenu_Help_Website.Size = new Size(180, 22);
            ctxMenu_Help_Website.Text = "&Website...";
            ctxMenu_Help_Website.Click += ctxMenu_Help_Website_Click;
            // 
            // ctxMenu_Help_AuthorWebsite
            // 
            ctxMenu_Help_AuthorWebsite.Image = null;
            ctxMenu_Help_AuthorWebsite.Name = "ctxMenu_Help_AuthorWebsite";
            ctxMenu_Help_AuthorWebsite.Size = new Size(180, 22);
            ctxMenu_Help_AuthorWebsite.Text = "A&uthor's Website...";
            ctxMenu_Help_AuthorWebsite.Click += ctxMenu_Help_AuthorWebsite_Click;
            // 
            // ctxMenu_Help_Separator1
            // 
            ctxMenu_Help_Separator1.Name = "ctxMenu_Help_Separator1";
            ctxMenu_Help_Separator1.Size = new Size(177, 6);
            // 
            // ctxMenu_Help_About
            // 
            ctxMenu_Help_About.ImageRefString = "16;Information";
            ctxMenu_Help_About.Name = "ctxMenu_Help_About";
            ctxMenu_Help_About.Size = new Size(180, 22);
            ctxMenu_Help_About.Text = "&About...";
            ctxMenu_Help_About.Click += ctxMenu_Help_About_Click;
            // 
            // toolTipEx
            // 
            toolTipEx.AutoPopDelay = 32766;
            toolTipEx.InitialDelay = 500;
            toolTipEx.OwnerDraw = true;
            toolTipEx.ReshowDelay = 100;
            toolTipEx.SubtitleColor = SystemColors.HotTrack;
            // 
            // Main
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(1058, 529);
            Controls.Add(chkEntry_HideEmptyNames);
            Controls.Add(txtEntry_Filter);
            Controls.Add(sepInformation);
            Controls.Add(panelEntry);
            Controls.Add(lvwEntries);
            MinimumSize = new Size(634, 299);
            Name = "Main";
            Text = "Uninstall List";
            Load += Main_Load;
            ctxEntries.ResumeLayout(false);
            panelEntry.ResumeLayout(false);
            ctxMenu.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        /// <summary>
        /// Holds one item per displayed entry, with one column; each item's Tag is its Entry.
        /// </summary>
        private Velberex.Windows.Forms.ListViewEx lvwEntries;
        private ColumnHeader lvwEntries_Entry;
        private Panel panelEntry;
        private Separator sepInformation;
        /// <summary>
        /// Shows whatever SelectedEntries last assigned to it.
        /// </summary>
        private PropertyGrid prpEntry;
        private ContextMenuStrip ctxEntries;
        private ToolStripMenuItemEx ctxEntries_CopyLocation;
        private ToolStripMenuItemEx ctxEntries_OpenLocation;
        private ToolStripSeparator ctxEntries_Separator1;
        private ToolStripMenuItemEx ctxEntries_Delete;
        private TextBox txtEntry_Filter;
        /// <summary>
        /// Fires Pulsed after Beat calls from the filter box; its interval is 250.
        /// </summary>
        private Pulse pulseFilter;
        private CheckBoxEx chkEntry_HideEmptyNames;
        private ContextMenuStrip ctxMenu;
        private ToolStripMenuItemEx ctxMenu_Help;
        private ToolStripMenuItemEx ctxMenu_Help_Website;
        private ToolStripMenuItemEx ctxMenu_Help_AuthorWebsite;
        private ToolStripSeparator ctxMenu_Help_Separator1;
        private ToolStripMenuItemEx ctxMenu_Help_About;
        private ToolTipEx toolTipEx;
    }
}
