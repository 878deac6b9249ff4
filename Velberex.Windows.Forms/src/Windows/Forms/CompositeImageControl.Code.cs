/*
 * A Windows Forms user control that edits a layered image notation. The notation text is parsed
 * into a CompositeImage and shown as rows in the layers list, in the editor picture box and in a
 * preview. Every edit to the rows, whether from the toolbar, the effect menus, drag and drop or
 * mouse drags on the editor, is turned back into notation by LayerListToNotation and pushed
 * through UpdateFromNotationString. That method sets the text box, the size combo box, the images
 * and _Result, and it can raise ResultChanged. After Load, Windows Forms timers fill the graphic
 * library and the recent list in batches. Recent notations are kept newest first in a list with a
 * case-insensitive set beside it, and are saved to a file under the application data folder.
 */
using System.ComponentModel;
namespace Velberex.Windows.Forms;

[DefaultEvent("ResultChanged")]
[DefaultProperty("Result")]
public partial class CompositeImageControl : UserControl
{
    public CompositeImageControl()
    {
        // Only the designer controls are built here. The effect drop-downs are not created until
        // the Load handler runs, and the library and recent list are not filled until then either.
        InitializeComponent();
    }

    /// <summary>
    /// The setter stores the flag and copies it onto the Recent tab page. When that page ends up
    /// hidden, the setter makes the first tab page active so the user is not left on a page that
    /// cannot be seen.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(false)]
    [Category("Appearance")]
    [Description("Determines whether the Recent tab should be hidden, thus preventing the access of previously-edited images. Default: False")]
    public bool HideRecentTab
    {
        get => hideRecentTab;
        set
        {
            hideRecentTab = value;
            // Hidden is only assigned when it differs from the new value.
            if (hideRecentTab != tabs_Recent.Hidden) { tabs_Recent.Hidden = hideRecentTab; }
            // This tests the page's Hidden state rather than the value that was just set. Any set
            // that leaves the tab hidden therefore switches back to the first page, even if
            // nothing changed.
            if (tabs_Recent.Hidden) { tabs.ActiveVerticalTabPage = tabs.TabPages[0]; }
        }
    }

    public event EventHandler? ResultChanged;
    /// <summary>
    /// ResultChanged is raised only from UpdateFromNotationString, and only when its fireEvent
    /// argument is true.
    /// </summary>
    protected virtual void OnResultChanged() => ResultChanged?.Invoke(this, EventArgs.Empty);

    /// <summary>
    /// The getter returns the last notation stored by UpdateFromNotationString. The setter does
    /// nothing when the value equals _Result. Otherwise it runs a full update with fireEvent true,
    /// which rewrites the text box, the editor, the preview and the layer rows, and then raises
    /// ResultChanged.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(typeof(ImageRef), null)]
    [Description("The result of the changes to the control.")]
    public ImageRef? Result
    {
        get => _Result;
        set
        {
            if (_Result != value)
            {
                UpdateFromNotationString(value, true);
            }
        }
    }

    /// <summary>
    /// This backing field is written only inside UpdateFromNotationString.
    /// </summary>
    private ImageRef? _Result;
    /// <summary>
    /// This flag is true while ExtrapolateSizeToComboBox changes the combo selection. It makes
    /// size_SelectedIndexChanged ignore that change, so the code does not resize the notation in
    /// response to its own update.
    /// </summary>
    private bool programmaticSizeSet;

    /// <summary>
    /// The current notation text is parsed, and one row is added per layer. Each row uses the layer
    /// key as its text, image key and tag. If the text does not parse, no rows are added. The
    /// toolbar is updated after the editing lock is released.
    /// </summary>
    public void RefreshLayersList()
    {
        using (layers.EditingLock(true))
        {
            var whole = (CompositeImage)(notation.Text);
            if (whole != null)
            {
                foreach (var layer in whole.layers)
                {
                    // The sub-item order is X, Y, Scale, effects.
                    // FillCompositeImageLayerToListViewItem and
                    // LayerListViewItemToCompositeImageLayer read and write the columns by these
                    // same indices, so the three places must stay in step.
                    ControlHelper.AddListViewItem(layers, layer.Key, layer.Key, layer.Key,
                    [
                        layer.X.ToString("#.##").IfNotPopulated("0"),
                        layer.Y.ToString("#.##").IfNotPopulated("0"),
                        layer.Scale.ToString("#.##").IfNotPopulated("0"),
                        layer.GetEffectsString(false, false, false)
                    ]);
                }
            }
        }
        UpdateLayersToolbar();
    }

    /// <summary>
    /// This writes a layer's values into a row that already exists. It indexes sub-items 1 to 4, so
    /// the row must have been created with four extra columns, as every add in this class does.
    /// </summary>
    private void FillCompositeImageLayerToListViewItem(CompositeImageLayer layer, ListViewItem item)
    {
        item.Text = layer.Key;
        item.ImageKey = layer.Key;
        item.Tag = layer.Key;
        item.SubItems[1].Text = layer.X.ToString("#.##").IfNotPopulated("0");
        item.SubItems[2].Text = layer.Y.ToString("#.##").IfNotPopulated("0");
        item.SubItems[3].Text = layer.Scale.ToString("#.##").IfNotPopulated("0");
        item.SubItems[4].Text = layer.GetEffectsString(false, false, false);
    }

    /// <summary>
    /// The size is kept from the current notation when both of its dimensions are positive;
    /// otherwise it is 16 by 16. Rows are read from top to bottom and added in that order, so the
    /// row order is the layer order. Rows that fail to parse are left out.
    /// </summary>
    public string LayerListToNotation()
    {
        var existing = (CompositeImage)(notation.Text);
        var size = new Size(16, 16);
        if (existing != null)
        {
            if (existing.Size.Width > 0 && existing.Size.Height > 0) { size = existing.Size; }
        }
        var result = new CompositeImage { Size = size };
        foreach (ListViewItem item in layers.Items)
        {
            var layer = LayerListViewItemToCompositeImageLayer(item);
            if (layer != null) { result.AddLayer(layer); }
        }
        return result.ToString();
    }

    /// <summary>
    /// This method is the single path that syncs every view to a notation. Callers that built the
    /// notation from the rows pass refreshLayers false, so the rows they just edited are not
    /// rebuilt. Mouse drags also pass all false, which skips the preview until the mouse button is
    /// released.
    /// </summary>
    internal void UpdateFromNotationString(string notation, bool fireEvent, bool refreshLayers = true, bool all = true)
    {
        // The text is set first because ExtrapolateSizeToComboBox and RefreshLayersList read
        // notation.Text, not the parameter.
        this.notation.Text = notation;
        ExtrapolateSizeToComboBox();
        var image = (ImageRef)notation;
        if (!image.IsEmpty)
        {
            // The editor always shows a copy resized to 256. The preview gets that same resized
            // reference only when all is true.
            image = image.Resize(256);
            editor.Image = image;
            if (all) { editorPreview.ImageRef = image; }
        }
        else
        {
            // An empty notation clears the editor but leaves the preview as it was.
            editor.Image = null;
        }
        // _Result is stored before the event is raised, so handlers that read Result see the new
        // value.
        _Result = notation;
        if (refreshLayers) { RefreshLayersList(); }
        if (fireEvent) { OnResultChanged(); }
        // This runs even when refreshLayers is false, so the button states follow a selection or
        // order that changed without a rebuild.
        UpdateLayersToolbar();
    }

    /// <summary>
    /// Names still waiting to be loaded into the library. TimerSlowPopulateList_Tick removes each
    /// batch from the front and sets the list to null when it finishes.
    /// </summary>
    private List<string>? pngs;
    /// <summary>
    /// Each tick adds up to 60 names. For example, 1000 names fill in 17 ticks that add items,
    /// followed by one empty tick that stops the timer.
    /// </summary>
    private const int LoadPerTick = 60;
    private System.Windows.Forms.Timer? timerSlowPopulateList;
    /// <summary>
    /// Names in this set get "Yes" in the library's second column.
    /// </summary>
    private readonly HashSet<string> svgNames = new(IconographyCache.GetSvgNames());
    private bool hideRecentTab;
    /// <summary>
    /// Any earlier timer is disposed and the library is cleared. A fresh snapshot of the PNG names
    /// is then queued and a new timer is started.
    /// </summary>
    private void ReloadListSlowly()
    {
        timerSlowPopulateList?.Dispose();
        library.Items.Clear();
        pngs = IconographyCache.GetPngNames();
        // A Windows Forms timer raises Tick on the UI thread, so the handler can touch controls
        // directly.
        timerSlowPopulateList = new System.Windows.Forms.Timer { Interval = 6 };
        timerSlowPopulateList.Tick += TimerSlowPopulateList_Tick;
        timerSlowPopulateList.Enabled = true;
    }

    /// <summary>
    /// Maps a square edge length to its index in the size combo box. Index 0 is the "[Custom]"
    /// entry.
    /// </summary>
    private readonly Dictionary<int, int> sizeToIndex = new()
    {
        { 8, 1 },
        { 16, 2 },
        { 24, 3 },
        { 32, 4 },
        { 48, 5 },
        { 128, 6 },
        { 256, 7 },
        { 512, 8 }
    };

    /// <summary>
    /// Maps a combo index back to an edge length. No selection (-1) and "[Custom]" (0) both map to
    /// 0, which size_SelectedIndexChanged treats as "do not resize".
    /// </summary>
    private readonly Dictionary<int, int> indexToSize = new()
    {
        { -1, 0 },
        { 0, 0 },
        { 1, 8 },
        { 2, 16 },
        { 3, 24 },
        { 4, 32 },
        { 5, 48 },
        { 6, 128 },
        { 7, 256 },
        { 8, 512 }
    };

    /// <summary>
    /// A listed entry is chosen only when the notation's size is positive, square and in
    /// sizeToIndex. For example, 32 by 32 selects index 4, while 32 by 16 or 20 by 20 selects
    /// "[Custom]". The finally block clears the guard flag on every exit path.
    /// </summary>
    public void ExtrapolateSizeToComboBox()
    {
        programmaticSizeSet = true;
        try
        {
            var existing = (CompositeImage)(notation.Text);
            if (existing != null)
            {
                if (existing.Size.Width > 0 && existing.Size.Height > 0)
                {
                    if (existing.Size.Width == existing.Size.Height)
                    {
                        if (sizeToIndex.ContainsKey(existing.Size.Width))
                        {
                            size.SelectedIndex = sizeToIndex[existing.Size.Width];
                            // This early return still runs the finally block, so the flag is
                            // reset.
                            return;
                        }
                    }
                }
            }
            size.SelectedIndex = 0;
        }
        finally
        {
            programmaticSizeSet = false;
        }
    }

    public void UpdateLayersToolbar()
    {
        var hasSelection = layers.HasSelection;
        // Up and Top share one enabled state, and Down and Bottom share another. The list's
        // CanMoveUp and CanMoveDown decide them.
        upButton.Enabled = topButton.Enabled = layers.CanMoveUp;
        downButton.Enabled = bottomButton.Enabled = layers.CanMoveDown;
        deleteButton.Enabled = hasSelection;
        layerOptions.Enabled = hasSelection;
        flipMenu.Enabled = hasSelection;
        // The four effect buttons exist only after SetupEffectsMenus has run in Load. They are
        // created together, so checking one of them covers all four.
        if (opacityMenuButton != null)
        {
            opacityMenuButton.Enabled = hasSelection;
            brightnessMenuButton.Enabled = hasSelection;
            saturationMenuButton.Enabled = hasSelection;
            rotationMenuButton.Enabled = hasSelection;
        }
    }

    /// <summary>
    /// This set gives case-insensitive membership checks for the recent list, which is kept newest
    /// first.
    /// </summary>
    private readonly HashSet<string> recentHash = new(StringComparer.OrdinalIgnoreCase);
    private readonly List<string> recent = [];
    /// <summary>
    /// The file is RecentIcons.dat, inside a Velberex.Iconography folder under the roaming
    /// application data folder.
    /// </summary>
    private FileRef recentFile = (DirectoryRef)Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + (DirectoryRef)"Velberex.Iconography" + "RecentIcons.dat";

    /// <summary>
    /// Null or unpopulated input is ignored. A notation that is already known is moved to the
    /// front, and no new list row is made. A new notation can also get a row and a 48 pixel image.
    /// It is then put at the front, and the list is trimmed to capAt. For example, with capAt 256
    /// and 257 entries, recent[256] is dropped from both the list and the set.
    /// </summary>
    public void AddRecent(string? notation, int capAt = 256, bool createListItem = false)
    {
        if (!notation.Populated()) { return; }
        if (recentHash.Contains(notation))
        {
            var index = recent.IndexOf(notation);
            if (index > -1)
            {
                recent.RemoveAt(index);
                recent.Insert(0, notation);
            }
            return;
        }
        if (createListItem)
        {
            // The MD5 hash of the notation is the image key. The row added next uses the same
            // hash, which is how the row finds its image in recentImages.
            recentImages.Images.Add(Cryptography.Hash(notation, HashAlgorithm.MD5), ((ImageRef)notation).Resize(48).GetImage());
            ControlHelper.InsertListViewItem(recentList, 0, notation.Shorten(40), Cryptography.Hash(notation, HashAlgorithm.MD5), notation);
            var item = recentList.Items[0];
            recentList.Items.RemoveAt(0);
            recentList.Items.Insert(0, item);
        }
        recentHash.Add(notation);
        recent.Insert(0, notation);
        // When the loader passes int.MaxValue, this loop never trims.
        while (recent.Count > capAt)
        {
            var last = recent[capAt];
            recentHash.Remove(last);
            recent.RemoveAt(capAt);
        }
    }

    /// <summary>
    /// The folder is created if needed, and the list is written one notation per line, newest
    /// first. Any exception is swallowed, so a failed save leaves only the copy in memory.
    /// </summary>
    public void SaveRecent()
    {
        try
        {
            recentFile.Directory.Create();
            recentFile.WriteAllLines(recent);
        }
        catch { }
    }

    /// <summary>
    /// Edit and Remove stay disabled until a recent item is selected. A failed read is swallowed.
    /// If any lines were read, a timer moves them into the list one per tick, and BeginUpdate here
    /// is paired with the EndUpdate call in the tick handler.
    /// </summary>
    public void BeginLoadRecent()
    {
        editRecent.Enabled =
            removeRecent.Enabled = false;
        if (recentFile.Exists)
        {
            try { incomingRecent = recentFile.ReadAllLines().ToList(); } catch { }
        }
        if (incomingRecent != null && incomingRecent.Count > 0)
        {
            timerSlowPopulateListRecent?.Dispose();
            recentList.Items.Clear();
            pngs = IconographyCache.GetPngNames();
            recentList.BeginUpdate();
            timerSlowPopulateListRecent = new System.Windows.Forms.Timer { Interval = 6, Enabled = true };
            timerSlowPopulateListRecent.Tick += TimerSlowPopulateListRecent_Tick;
        }
    }

    private List<string> incomingRecent = [];
    private System.Windows.Forms.Timer? timerSlowPopulateListRecent;
    private void TimerSlowPopulateListRecent_Tick(object? sender, EventArgs e)
    {
        var fail = false;
        // The timer stops once the queue is empty, or as soon as the control is disposed or in
        // design mode.
        if (IsDisposed || DesignMode || incomingRecent == null || incomingRecent.Count == 0) { fail = true; }
        else
        {
            var item = incomingRecent[0];
            incomingRecent.RemoveAt(0);
            if (item.Populated())
            {
                // Blank lines are skipped. int.MaxValue disables trimming while the file loads.
                AddRecent(item, capAt: int.MaxValue, createListItem: true);
            }
        }
        if (fail)
        {
            timerSlowPopulateListRecent!.Tick -= TimerSlowPopulateListRecent_Tick;
            timerSlowPopulateListRecent.Dispose();
            timerSlowPopulateListRecent = null;
            // EndUpdate runs only if the list is still available. Alignment is set to Default and
            // then back to Top before updates resume.
            if (recentList.IsAvailable())
            {
                recentList.Alignment = ListViewAlignment.Default;
                recentList.Alignment = ListViewAlignment.Top;
                recentList.EndUpdate();
            }
        }
    }

    /// <summary>
    /// The selected recent notation goes through the Result setter, so it reaches the editor and
    /// raises ResultChanged when it differs. Then the first tab is shown. Empty references are
    /// ignored.
    /// </summary>
    public void EditSelectedRecent()
    {
        if (recentList.HasSelection)
        {
            var value = (ImageRef)recentList.FirstSelectedItem.GetTag<string>();
            if (value != ImageRef.Empty)
            {
                Result = value;
                tabs.TabPageIndex = 0;
            }
        }
    }
    /// <summary>
    /// X, Y and scale are written into the first selected row, and then the notation is rebuilt
    /// from all rows. For example, Top Right writes 100, 0 and 50. The invariant format keeps "."
    /// as the decimal separator for the parser.
    /// </summary>
    private void SetSelectedLayerValues(int x, int y, float percent)
    {
        if (!layers.HasSelection) { return; }
        layers.FirstSelectedItem.SubItems[1].Text = x.ToString();
        layers.FirstSelectedItem.SubItems[2].Text = y.ToString();
        layers.FirstSelectedItem.SubItems[3].Text = percent.ToStringInvariant();
        UpdateFromNotationString(LayerListToNotation(), true, false, true);
    }

    /// <summary>
    /// A layer notation is rebuilt from the row and parsed. X and Y fall back to 0 and scale falls
    /// back to 100 when a cell does not parse. For example, the cells "Star", "10", "20", "50" and
    /// "" give "Star:X10,Y20,S50". A populated effects cell is appended after a comma.
    /// </summary>
    private CompositeImageLayer? LayerListViewItemToCompositeImageLayer(ListViewItem? item)
    {
        if (item == null) { return null; }
        var key = item.Text;
        var x = item.SubItems[1].Text.To<float>(0);
        var y = item.SubItems[2].Text.To<float>(0);
        var scale = item.SubItems[3].Text.To<float>(100);
        var effects = item.SubItems[4].Text;
        return CompositeImageLayer.Parse($"{key}:X{x},Y{y},S{scale}{(effects.Populated() ? "," + effects : "")}");
    }

    /// <summary>
    /// A new layer is parsed from the row each time. Changes to it reach the row only through
    /// FillCompositeImageLayerToListViewItem.
    /// </summary>
    private CompositeImageLayer? GetActiveCompositeImageLayer()
    {
        if (layers.HasSelection)
        {
            return LayerListViewItemToCompositeImageLayer(layers.FirstSelectedItem);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// The order of the menu items matters. Each DropDownOpening handler hands out preview values
    /// by counting menu items and skipping separators. Each click handler reads its value back out
    /// of the item text.
    /// </summary>
    private void SetupEffectsMenus()
    {
        rotationMenuButton = new ToolStripDropDownButton("Rotation", (Image)(ImageRef)"16;RotateRight") { DisplayStyle = ToolStripItemDisplayStyle.Image };
        rotationMenuButton.DropDownOpening += RotationMenuButton_DropDownOpening;
        rotationMenuButton.DropDownItems.Add(new ToolStripMenuItem("Rotate 0 Degrees (Default)", null, rotation_Handler));
        rotationMenuButton.DropDownItems.Add(new ToolStripSeparator());
        // This adds 45 to 315 in steps of 45: seven items. With the default item there are eight,
        // matching rotations 0 to 315 in the opening handler.
        for (int index = 45; index < 350; index += 45) { rotationMenuButton.DropDownItems.Add(new ToolStripMenuItem($"Rotate {index} Degrees", null, rotation_Handler)); }
        layerToolbar.Items.Add(rotationMenuButton);

        opacityMenuButton = new ToolStripDropDownButton("Opacity", (Image)(ImageRef)"16;LightbulbOn") { DisplayStyle = ToolStripItemDisplayStyle.Image };
        opacityMenuButton.DropDownOpening += OpacityMenuButton_DropDownOpening;
        opacityMenuButton.DropDownItems.Add(new ToolStripMenuItem("Opacity 100% (Default)", null, opacity_Handler));
        opacityMenuButton.DropDownItems.Add(new ToolStripSeparator());
        // This adds nine items, from 90% down to 10%.
        for (int index = 90; index > 9; index -= 10) { opacityMenuButton.DropDownItems.Add(new ToolStripMenuItem($"Opacity {index}%", null, opacity_Handler)); }
        layerToolbar.Items.Add(opacityMenuButton);

        brightnessMenuButton = new ToolStripDropDownButton("Brightness", (Image)(ImageRef)"16;Sun") { DisplayStyle = ToolStripItemDisplayStyle.Image };
        brightnessMenuButton.DropDownOpening += BrightnessMenuButton_DropDownOpening;
        brightnessMenuButton.DropDownItems.Add(new ToolStripMenuItem("Brightness 100% (Default)", null, brightness_Handler));
        brightnessMenuButton.DropDownItems.Add(new ToolStripSeparator());
        // This adds ten items from 200% down to 110%. A second "Default" item follows, then ten
        // items from 90% down to 0%: 22 menu items in all.
        for (int index = 200; index > 101; index -= 10) { brightnessMenuButton.DropDownItems.Add(new ToolStripMenuItem($"Brightness {index}%{(index == 200 ? " (Solid White)" : "")}", null, brightness_Handler)); }
        brightnessMenuButton.DropDownItems.Add(new ToolStripSeparator());
        brightnessMenuButton.DropDownItems.Add(new ToolStripMenuItem("Brightness 100% (Default)", null, brightness_Handler));
        brightnessMenuButton.DropDownItems.Add(new ToolStripSeparator());
        for (int index = 90; index >= 0; index -= 10) { brightnessMenuButton.DropDownItems.Add(new ToolStripMenuItem($"Brightness {index}%{(index == 0 ? " (Solid Black)" : "")}", null, brightness_Handler)); }
        layerToolbar.Items.Add(brightnessMenuButton);

        saturationMenuButton = new ToolStripDropDownButton("Saturation", (Image)(ImageRef)"16;SunDimmed") { DisplayStyle = ToolStripItemDisplayStyle.Image };
        saturationMenuButton.DropDownOpening += SaturationMenuButton_DropDownOpening;
        saturationMenuButton.DropDownItems.Add(new ToolStripMenuItem("Saturation 100% (Default)", null, saturation_Handler));
        saturationMenuButton.DropDownItems.Add(new ToolStripSeparator());
        // The same layout as brightness, with 22 menu items.
        for (int index = 200; index > 101; index -= 10) { saturationMenuButton.DropDownItems.Add(new ToolStripMenuItem($"Saturation {index}%{(index == 200 ? " (Washed Out)" : "")}", null, saturation_Handler)); }
        saturationMenuButton.DropDownItems.Add(new ToolStripSeparator());
        saturationMenuButton.DropDownItems.Add(new ToolStripMenuItem("Saturation 100% (Default)", null, saturation_Handler));
        saturationMenuButton.DropDownItems.Add(new ToolStripSeparator());
        for (int index = 90; index >= 0; index -= 10) { saturationMenuButton.DropDownItems.Add(new ToolStripMenuItem($"Saturation {index}%{(index == 0 ? " (Greyscale)" : "")}", null, saturation_Handler)); }
        layerToolbar.Items.Add(saturationMenuButton);
    }

    private ToolStripDropDownButton? opacityMenuButton;
    private ToolStripDropDownButton? brightnessMenuButton;
    private ToolStripDropDownButton? saturationMenuButton;
    private ToolStripDropDownButton? rotationMenuButton;

    /// <summary>
    /// A one-layer 16 pixel image of the selected key is built once. Each menu item, in order, gets
    /// it with a rotation 45 degrees higher than the item before: 0, 45, and so on up to 315, which
    /// matches the labels.
    /// </summary>
    private void RotationMenuButton_DropDownOpening(object? sender, EventArgs e)
    {
        if (layers.HasSelection)
        {
            var selectedKey = layers.FirstSelectedItem.Text;
            var cache = new CompositeImage("16;" + selectedKey);
            var rotation = 0f;
            foreach (var item in rotationMenuButton.DropDownItems)
            {
                if (item is ToolStripMenuItem menuItem)
                {
                    cache.layers[0].Rotation = rotation;
                    menuItem.Image = cache;
                    rotation += 45f;
                }
            }
        }
    }

    private void rotation_Handler(object? sender, EventArgs e)
    {
        var layer = GetActiveCompositeImageLayer();
        if (layer != null)
        {
            var str = (sender as ToolStripMenuItem).Text;
            // The trims reduce the label to its number. For example, "Rotate 0 Degrees (Default)"
            // becomes "0" and "Rotate 45 Degrees" becomes "45". Text that does not parse gives 0.
            str = str.TrimEnd(" ").TrimEnd(" (Default)").TrimEnd(" ").TrimEnd("Degrees").TrimEnd(" ").TrimEnd("%").TrimStart("Rotate").TrimStart(" ");
            layer.Rotation = str.To<float>(0);
            // The changed layer is written back into its row before the rows are turned into
            // notation. Otherwise the rebuild would read the old values.
            FillCompositeImageLayerToListViewItem(layer, layers.FirstSelectedItem);
            UpdateFromNotationString(LayerListToNotation(), true, false, true);
        }
    }

    private void OpacityMenuButton_DropDownOpening(object? sender, EventArgs e)
    {
        if (layers.HasSelection)
        {
            var selectedKey = layers.FirstSelectedItem.Text;
            var cache = new CompositeImage("16;" + selectedKey);
            // The opacity starts at 1.0 for the default item and drops by 0.1 per item, down to
            // 0.1 for "Opacity 10%".
            var opacity = 1f;
            foreach (var item in opacityMenuButton.DropDownItems)
            {
                if (item is ToolStripMenuItem menuItem)
                {
                    cache.layers[0].Opacity = opacity;
                    menuItem.Image = cache;
                    opacity -= .1f;
                }
            }
        }
    }

    private void opacity_Handler(object? sender, EventArgs e)
    {
        var layer = GetActiveCompositeImageLayer();
        if (layer != null)
        {
            var str = (sender as ToolStripMenuItem).Text;
            str = str.TrimEnd(" (Default)").TrimEnd("%").TrimStart("Opacity").TrimStart(" ");
            // For example, "Opacity 70%" is trimmed to "70" and stored as 0.7.
            layer.Opacity = str.To(1f) / 100f;
            FillCompositeImageLayerToListViewItem(layer, layers.FirstSelectedItem);
            UpdateFromNotationString(LayerListToNotation(), true, false, true);
        }
    }

    private void BrightnessMenuButton_DropDownOpening(object? sender, EventArgs e)
    {
        if (layers.HasSelection)
        {
            var selectedKey = layers.FirstSelectedItem.Text;
            var cache = new CompositeImage("16;" + selectedKey);
            // The first item is given 1.0. The rest start at 2.0 and drop by 0.1 per item: 2.0 to
            // 1.1 for the ten upper items, 1.0 for the second default, then 0.9 to 0.0. This
            // matches the labels set up in SetupEffectsMenus.
            var brightness = 2f;
            var first = true;
            foreach (var item in brightnessMenuButton.DropDownItems)
            {
                if (item is ToolStripMenuItem menuItem)
                {
                    if (first)
                    {
                        cache.layers[0].Brightness = 1;
                        menuItem.Image = cache;
                        first = false;
                        continue;
                    }
                    cache.layers[0].Brightness = brightness;
                    menuItem.Image = cache;
                    brightness -= .1f;
                }
            }
        }
    }

    private void brightness_Handler(object? sender, EventArgs e)
    {
        var layer = GetActiveCompositeImageLayer();
        if (layer != null)
        {
            var str = (sender as ToolStripMenuItem).Text;
            str = str.TrimEnd(" (Default)").TrimEnd(" (Solid White)").TrimEnd(" (Solid Black)").TrimEnd("%").TrimStart("Brightness").TrimStart(" ");
            // For example, "Brightness 200% (Solid White)" becomes 2.0 and "Brightness 0% (Solid
            // Black)" becomes 0.
            layer.Brightness = str.To(1f) / 100f;
            FillCompositeImageLayerToListViewItem(layer, layers.FirstSelectedItem);
            UpdateFromNotationString(LayerListToNotation(), true, false, true);
        }
    }

    private void SaturationMenuButton_DropDownOpening(object? sender, EventArgs e)
    {
        if (layers.HasSelection)
        {
            var selectedKey = layers.FirstSelectedItem.Text;
            var cache = new CompositeImage("16;" + selectedKey);
            // The same counting as brightness: 1.0 for the first item, then 2.0 falling by 0.1 per
            // item.
            var saturation = 2f;
            var first = true;
            foreach (var item in saturationMenuButton.DropDownItems)
            {
                if (item is ToolStripMenuItem menuItem)
                {
                    if (first)
                    {
                        cache.layers[0].Saturation = 1;
                        menuItem.Image = cache;
                        first = false;
                        continue;
                    }
                    cache.layers[0].Saturation = saturation;
                    menuItem.Image = cache;
                    saturation -= .1f;
                }
            }
        }
    }

    private void saturation_Handler(object? sender, EventArgs e)
    {
        var layer = GetActiveCompositeImageLayer();
        if (layer != null)
        {
            var str = (sender as ToolStripMenuItem).Text;
            str = str.TrimEnd(" (Default)").TrimEnd(" (Washed Out)").TrimEnd(" (Greyscale)").TrimEnd("%").TrimStart("Saturation").TrimStart(" ");
            // For example, "Saturation 0% (Greyscale)" becomes 0 and "Saturation 150%" becomes
            // 1.5.
            layer.Saturation = str.To(1f) / 100f;
            FillCompositeImageLayerToListViewItem(layer, layers.FirstSelectedItem);
            UpdateFromNotationString(LayerListToNotation(), true, false, true);
        }
    }

    /// <summary>
    /// On the editor tab this returns the notation text. On any other tab it returns the selected
    /// recent item, or Empty when nothing is selected.
    /// </summary>
    public ImageRef GetCurrentContextualImageRef()
    {
        if (tabs.TabPageIndex == 0) { return (ImageRef)notation.Text; }
        else if (recentList.HasSelection)
        {
            return (ImageRef)recentList.FirstSelectedItem.GetTag<string>();
        }
        return ImageRef.Empty;
    }

    private void CompositeImageControl_Load(object? sender, EventArgs e)
    {
        // Nothing is loaded at design time. The effect menus are built before the last toolbar
        // update so that their four buttons pick up the current selection state.
        if (DesignMode) { return; }
        ExtrapolateSizeToComboBox();
        SetupEffectsMenus();
        ReloadListSlowly();
        BeginLoadRecent();
        UpdateLayersToolbar();
    }

    /// <summary>
    /// The four corner presets set scale to 50%. Reset Position and Scale returns the layer to 0, 0
    /// at 100%.
    /// </summary>
    private void topLeft_Click(object? sender, EventArgs e) { SetSelectedLayerValues(0, 0, 50); }
    private void topRight_Click(object? sender, EventArgs e) { SetSelectedLayerValues(100, 0, 50); }
    private void bottomLeft_Click(object? sender, EventArgs e) { SetSelectedLayerValues(0, 100, 50); }
    private void bottomRight50ToolStripMenuItem_Click(object? sender, EventArgs e) { SetSelectedLayerValues(100, 100, 50); }
    private void resetPositionAndScale_Click(object? sender, EventArgs e) { SetSelectedLayerValues(0, 0, 100); }

    /// <summary>
    /// Each tick takes up to LoadPerTick names from the front of the queue. For each name it adds a
    /// 16 pixel image keyed by that name, plus a row. The queue is empty when a tick takes nothing;
    /// the timer is then unhooked and disposed, and the find box is restyled.
    /// </summary>
    private void TimerSlowPopulateList_Tick(object? sender, EventArgs e)
    {
        var fail = false;
        if (IsDisposed || DesignMode) { fail = true; }
        else
        {
            using (library.EditingLock(false))
            {
                var next = pngs!.Take(LoadPerTick);
                foreach (var png in next)
                {
                    var image = IconographyCache.GetPng16(png);
                    libraryImages.Images.Add(png, image);
                    ControlHelper.AddListViewItem(library, png, png, png, [svgNames.Contains(png) ? "Yes" : ""]);
                }
                // Take is deferred, so Count enumerates the same unchanged list before RemoveRange
                // runs. It therefore gives the number of items just added.
                var count = next.Count();
                if (count == 0)
                {
                    fail = true;
                }
                else
                {
                    pngs.RemoveRange(0, count);
                }
            }
        }
        if (fail)
        {
            pngs = null;
            timerSlowPopulateList!.Tick -= TimerSlowPopulateList_Tick;
            timerSlowPopulateList.Dispose();
            timerSlowPopulateList = null;
            // The designer starts the find box in an italic font on the Control background. This
            // replaces its text, font and background.
            findBox.Text = "Search not available.";
            findBox.Font = DrawingCache.Fonts.SegoeUI8;
            findBox.BackColor = SystemColors.Window;
        }
    }


    private void notation_Complete(object? sender, EventArgs e)
    {
        // A finished edit in the text box triggers a full update: the rows are rebuilt and
        // ResultChanged is raised.
        UpdateFromNotationString(notation.Text, true, true, true);
    }

    private void library_SelectedIndexChanged(object? sender, EventArgs e)
    {

    }

    /// <summary>
    /// Each selected library name becomes a new row at X 0, Y 0, 100% scale, with no effects. The
    /// layers list shares libraryImages, so the name also works as its image key. The last row
    /// added becomes the only selection.
    /// </summary>
    private void library_DoubleClick(object? sender, EventArgs e)
    {
        if (library.HasSelection)
        {
            ListViewItem? selected = null;
            using (layers.EditingLock(false))
            {
                foreach (ListViewItem item in library.SelectedItems)
                {
                    var png = item.Text;
                    selected = ControlHelper.AddListViewItem(layers, png, png, png, ["0", "0", "100", ""]);
                }
            }
            if (selected != null)
            {
                layers.SelectedIndices.Clear();
                selected.Select(true);
                layers.Focus();
            }
            UpdateFromNotationString(LayerListToNotation(), true, false, true);
            UpdateLayersToolbar();
        }
    }

    private void layers_ItemDeleted(object? sender, EventArgs? e)
    {
        // This is also called from deleteButton_Click with null arguments.
        layers.RemoveSelectedItemsSelectNext();
        UpdateFromNotationString(LayerListToNotation(), true, false, true);
    }

    private void size_SelectedIndexChanged(object? sender, EventArgs e)
    {
        if (programmaticSizeSet) { return; }
        // For example, picking "48 x 48" (index 5) resizes to 48. "[Custom]" maps to 0 and
        // returns.
        var size = indexToSize[this.size.SelectedIndex];
        if (size == 0) { return; }
        notation.Text = ((ImageRef)notation.Text).Resize(size);
        // The Result setter runs UpdateFromNotationString, which calls ExtrapolateSizeToComboBox
        // with the guard flag set, so this handler does not run again.
        Result = notation.Text;
    }

    /// <summary>
    /// Row order is layer order, so every move is followed by a rebuild of the notation.
    /// </summary>
    private void upButton_Click(object? sender, EventArgs e)
    {
        if (layers.HasSelection)
        {
            layers.MoveSelectedItemsUp();
            UpdateFromNotationString(LayerListToNotation(), true, false, true);
        }
    }

    private void downButton_Click(object? sender, EventArgs e)
    {
        if (layers.HasSelection)
        {
            layers.MoveSelectedItemsDown();
            UpdateFromNotationString(LayerListToNotation(), true, false, true);
        }
    }

    /// <summary>
    /// Top and Bottom move only the first selected row, while Up and Down move the whole selection.
    /// </summary>
    private void topButton_Click(object? sender, EventArgs e)
    {
        if (layers.HasSelection)
        {
            layers.MoveItemToTop(layers.FirstSelectedItem);
            UpdateFromNotationString(LayerListToNotation(), true, false, true);
        }
    }

    private void bottomButton_Click(object? sender, EventArgs e)
    {
        if (layers.HasSelection)
        {
            layers.MoveItemToBottom(layers.FirstSelectedItem);
            UpdateFromNotationString(LayerListToNotation(), true, false, true);
        }
    }

    private void deleteButton_Click(object? sender, EventArgs e)
    {
        layers_ItemDeleted(null, null);
    }

    private void layers_SelectedIndexChanged(object? sender, EventArgs e)
    {
        UpdateLayersToolbar();
        if (layers.HasSelection)
        {
            // Library rows are tagged with their name, so this finds and selects the library entry
            // for the layer's key, if there is one.
            var find = library.FindItemsWithTag(layers.FirstSelectedItem.Text).FirstOrDefault();
            if (find == null) { return; }
            find.Select(true);
        }
    }

    private void recentList_SelectedIndexChanged(object? sender, EventArgs e)
    {
        if (recentList.HasSelection)
        {
            var tag = recentList.FirstSelectedItem.GetTag<string>();
            previewRecent.ImageRef = tag;
            // The read-only box shows the preview's reference as text.
            recentNotation.Text = previewRecent.ImageRef;
            editRecent.Enabled =
                removeRecent.Enabled = true;
        }
        else
        {
            previewRecent.ImageRef = ImageRef.Empty;
            recentNotation.Text = "";
            editRecent.Enabled =
                removeRecent.Enabled = false;
        }
    }

    /// <summary>
    /// Each selected notation is removed from the list, the set and the rows, and then the file is
    /// saved again. The designer sets MultiSelect to false, so at most one item is selected.
    /// </summary>
    private void recentList_ItemDeleted(object? sender, EventArgs? e)
    {
        if (recentList.HasSelection)
        {
            using (recentList.EditingLock(false))
            {
                foreach (ListViewItem selected in recentList.SelectedItems)
                {
                    var text = selected.Tag as string;
                    recent.RemoveAll(s => s.SameAs(text));
                    recentHash.Remove(text);
                    selected.Remove();
                }
            }
            SaveRecent();
        }
    }

    private void recentList_DoubleClick(object? sender, EventArgs e) => EditSelectedRecent();

    private void editRecent_Click(object? sender, EventArgs e) => EditSelectedRecent();

    private void removeRecent_Click(object? sender, EventArgs e) => recentList_ItemDeleted(null, null);

    private void tabs_ActiveVerticalTabPageChanged(object? sender, EventArgs e)
    {

    }

    private void findBox_Complete(object? sender, EventArgs e)
    {
        // Searching is skipped while the library is still loading in batches.
        if (timerSlowPopulateList.Populated() && timerSlowPopulateList.Enabled) { return; }

        // Empty text lists every PNG name; any other text lists the search database's matches.
        if (findBox.Text.Length == 0)
        {
            var p = IconographyCache.GetPngNames();
            using (library.EditingLock(true))
            {
                foreach (var file in p)
                {
                    ControlHelper.AddListViewItem(library, file, file, file, [svgNames.Contains(file) ? "Yes" : ""]);
                }
            }
        }
        else
        {
            var pp = IconographySearchDatabase.Search(findBox.Text);
            using (library.EditingLock(true))
            {
                foreach (var file in pp)
                {
                    ControlHelper.AddListViewItem(library, file, file, file, [svgNames.Contains(file) ? "Yes" : ""]);
                }
            }
        }
    }

    private void layers_ItemsReordered(object? sender, EventArgs e)
    {
        // The layers list has AutoDragDropReorder set, so a drag reorder lands here and the
        // notation is rebuilt in the new row order.
        UpdateFromNotationString(LayerListToNotation(), true, false, true);
    }

    private void layers_DragDrop(object? sender, DragEventArgs e)
    {
        // Library rows dragged in (the library has AutoDragDrop set) arrive as ListViewItem data.
        // A new row is made from the item's text with default values.
        if (e.Data.GetDataPresent(typeof(ListViewItem)))
        {
            if (e.Data.GetData(typeof(ListViewItem)) is ListViewItem picked)
            {
                var png = picked.Text;
                layers.SelectedIndices.Clear();
                var item = ControlHelper.AddListViewItem(layers, png, png, png, ["0", "0", "100", ""]);
                item.Select(true);
                layers.Focus();
                UpdateFromNotationString(LayerListToNotation(), true, false, true);
            }
        }
    }

    private void layers_DragEnter(object? sender, DragEventArgs e)
    {
        // Other kinds of data leave Effect at None, so they are not accepted.
        if (e.Data.GetDataPresent(typeof(ListViewItem)))
        {
            e.Effect = DragDropEffects.Copy;
        }
    }

    private void reset_Click(object? sender, EventArgs e)
    {
        var layer = GetActiveCompositeImageLayer();
        if (layer != null)
        {
            // Reset clears both flips. The two other items toggle one axis each.
            layer.FlipX = false;
            layer.FlipY = false;
            FillCompositeImageLayerToListViewItem(layer, layers.FirstSelectedItem);
            UpdateFromNotationString(LayerListToNotation(), true, false, true);
        }
    }

    private void flipVertical_Click(object? sender, EventArgs e)
    {
        var layer = GetActiveCompositeImageLayer();
        if (layer != null)
        {
            layer.FlipY = !layer.FlipY;
            FillCompositeImageLayerToListViewItem(layer, layers.FirstSelectedItem);
            UpdateFromNotationString(LayerListToNotation(), true, false, true);
        }
    }

    private void flipHorizontal_Click(object? sender, EventArgs e)
    {
        var layer = GetActiveCompositeImageLayer();
        if (layer != null)
        {
            layer.FlipX = !layer.FlipX;
            FillCompositeImageLayerToListViewItem(layer, layers.FirstSelectedItem);
            UpdateFromNotationString(LayerListToNotation(), true, false, true);
        }
    }

    private void setLayerClippingToolStripMenuItem_Click(object? sender, EventArgs e)
    {
        // The null-forgiving operator relies on layerOptions, which holds this item, being
        // disabled when no row is selected.
        var layer = GetActiveCompositeImageLayer()!;
        // The dialog edits a copy. Only OK copies its result back into the layer, so Cancel leaves
        // the row unchanged.
        using (var setClipping = new CompositeImageClippingForm(layer.Copy()))
        {
            if (setClipping.ShowDialog() == DialogResult.OK)
            {
                setClipping.Result.CopyTo(layer);
                FillCompositeImageLayerToListViewItem(layer, layers.FirstSelectedItem);
                UpdateFromNotationString(LayerListToNotation(), true, false, true);
            }
        }
    }

    private void importGraphic_Click(object? sender, EventArgs e)
    {
        // If the text does not parse, imported files go into a new 16 by 16 image.
        var parent = (CompositeImage)notation.Text ?? new CompositeImage { Size = new Size(16, 16) };
        var imported = 0;
        foreach (var x in ImageRequest.RequestDotNetSupportedGraphicsFiles(true))
        {
            parent.AddLayer(new CompositeImageLayer() { Base64Image = x });
            imported++;
        }
        // The views are updated only when at least one file was imported. The layers are refreshed
        // because the new layers exist only in the notation, not in the rows.
        if (imported > 0)
        {
            var txt = parent.ToString();
            notation.Text = txt;
            UpdateFromNotationString(txt, true, true, true);
        }
    }

    private void resetLayerClippingToolStripMenuItem_Click(object? sender, EventArgs e)
    {
        var layer = GetActiveCompositeImageLayer();
        if (layer != null)
        {
            // All four clip edges are set to 0.
            layer.ClipBottom = 0;
            layer.ClipTop = 0;
            layer.ClipRight = 0;
            layer.ClipLeft = 0;
            FillCompositeImageLayerToListViewItem(layer, layers.FirstSelectedItem);
            UpdateFromNotationString(LayerListToNotation(), true, false, true);
        }
    }

    /// <summary>
    /// These fields capture the row's values when the button is pressed. Each move is then measured
    /// from the press point, not from the previous move.
    /// </summary>
    private bool mouseDown;
    private Point mouseDownAt;
    private float layerXAtDown;
    private float layerYAtDown;
    private float layerScaleAtDown;

    private void editor_MouseDown(object? sender, MouseEventArgs e)
    {
        // With no selection, the last row is selected so a drag has a layer to work on.
        if (!layers.HasSelection)
        {
            if (layers.HasItems)
            {
                layers.SelectLastItem();
            }
        }

        if (layers.HasItems && layers.HasSelection)
        {
            var item = layers.FirstSelectedItem;
            // Cells that do not parse read as 0.
            layerScaleAtDown = item.SubItems[3].Text.To(0f);
            layerXAtDown = item.SubItems[1].Text.To(0f);
            layerYAtDown = item.SubItems[2].Text.To(0f);
            mouseDown = true;
            mouseDownAt = e.Location;
        }
    }

    private void editor_MouseMove(object? sender, MouseEventArgs e)
    {
        if (!layers.HasItems || !layers.HasSelection) { return; }
        if (!mouseDown) { return; }
        if (layers.HasSelection)
        {
            if (e.Button.HasFlag(MouseButtons.Left))
            {
                // The pointer offset since the press goes through Percentage(255), is divided by
                // the scale fraction and is added to the starting position. Example: start X 10,
                // converted offset 5, scale 50 gives 10 + 5 / 0.5 = 20.
                var moveX = (float)(e.Location.X - mouseDownAt.X).Percentage(255);
                var moveY = (float)(e.Location.Y - mouseDownAt.Y).Percentage(255);
                // A scale of 0 or less falls back to 1, which avoids dividing by zero.
                var scaleFraction = layerScaleAtDown > 0 ? layerScaleAtDown / 100f : 1f;
                var absoluteX = layerXAtDown + moveX / scaleFraction;
                var absoluteY = layerYAtDown + moveY / scaleFraction;
                var item = layers.FirstSelectedItem;
                item.SubItems[1].Text = absoluteX.ToStringInvariant("#.##").IfNotPopulated("0");
                item.SubItems[2].Text = absoluteY.ToStringInvariant("#.##").IfNotPopulated("0");
                var cache = LayerListToNotation();
                notation.Text = cache;
                // Rows and preview are skipped while dragging. The update on mouse up brings the
                // preview into line.
                UpdateFromNotationString(cache, true, false, false);
            }
            else if (e.Button.HasFlag(MouseButtons.Right))
            {
                var mouseMoveX = e.Location.X;
                var mouseDownAtX = (float)(mouseDownAt.X);
                // Every 5 pixels of horizontal movement change the scale by one percent. For
                // example, starting at 100 and moving 50 pixels right gives 110. The clamp keeps
                // the value between 1 and 500.
                var difference = mouseMoveX - mouseDownAtX; var unit = difference / 5;
                var cached = unit + layerScaleAtDown;
                var value = cached.Clamp(1, 500);
                layers.FirstSelectedItem.SubItems[3].Text = value.ToStringInvariant("#.##").IfNotPopulated("0");
                var cache = LayerListToNotation();
                notation.Text = cache;
                UpdateFromNotationString(cache, true, false, false);
            }
        }
    }

    /// <summary>
    /// Only the drag flag is cleared here. The full update with all set to true refreshes the
    /// preview, which is skipped while dragging.
    /// </summary>
    private void editor_MouseUp(object? sender, MouseEventArgs e)
    {
        if (!layers.HasItems || !layers.HasSelection) { return; }
        mouseDown = false;
        UpdateFromNotationString(notation.Text, true, false, true);
    }
}
