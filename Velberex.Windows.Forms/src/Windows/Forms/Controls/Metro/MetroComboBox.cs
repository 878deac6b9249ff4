namespace Velberex.Windows.Forms.Controls.Metro;

using System.Collections.Specialized;
using System.ComponentModel;
using Velberex.Windows.Forms.Metro;

/// <summary>
/// A drop-down list that owner-draws <see cref="ComboBoxBaseItem"/>s (items with a subtitle and an
/// image, and separators, which can never become the selection) and shows a cue banner while
/// nothing is selected.
/// </summary>
[DefaultEvent("SelectedItemChanged")]
public class MetroComboBox : ComboBox
{
    #region Fields

    /// <summary>
    /// Whether the selected item is drawn with its image in the edit area.
    /// </summary>
    internal bool _ShowImageForSelectedItem = true;

    private int lastSelectedIndex = -1;
    private bool itemsRequireIndenting;
    private string _CueBanner;
    private string _CueBannerIfNoItems;
    private bool _ShowSubtitleForSelectedItem = true;

    #endregion Fields

    #region Constructors

    public MetroComboBox()
    {
        // The programs' designers give the box a translucent white background.
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        DropDownStyle = ComboBoxStyle.DropDownList;
        DrawMode = DrawMode.OwnerDrawVariable;
        ItemHeight = TextRenderer.MeasureText("A", Font).Height + 4;

        Items = new ComboBoxExItemCollection();
        Items.CollectionChanged += Items_CollectionChanged;
    }

    #endregion Constructors

    #region Events

    /// <summary>
    /// Raised when the selected item changes, including to no item.
    /// </summary>
    [Category("Behavior")]
    public event EventHandler<SelectedItemChangedEventArgs> SelectedItemChanged;

    protected virtual void OnSelectedItemChanged(SelectedItemChangedEventArgs e)
    {
        SelectedItemChanged?.Invoke(this, e);
    }

    #endregion Events

    #region Properties

    /// <summary>
    /// Set while an <see cref="EditingLock(bool)"/> is open; the <see cref="MetroComboBoxModifier"/>
    /// clears it when disposed.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool _IsEditLocked { get; set; }

    /// <summary>
    /// The items of the combo box.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new ComboBoxExItemCollection Items { get; }

    /// <summary>
    /// The selected item, or null.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new ComboBoxBaseItem SelectedItem
    {
        get => SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : null;
        set => SelectedIndex = value == null ? -1 : Items.IndexOf(value);
    }

    /// <summary>
    /// The text shown while nothing is selected.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(null)]
    [Description("The text shown while no item is selected.")]
    public string CueBanner
    {
        get => _CueBanner;
        set
        {
            _CueBanner = value;
            Invalidate();
        }
    }

    /// <summary>
    /// The text shown instead of <see cref="CueBanner"/> while the list has no items.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(null)]
    [Description("The text shown while the list has no items.")]
    public string CueBannerIfNoItems
    {
        get => _CueBannerIfNoItems;
        set
        {
            _CueBannerIfNoItems = value;
            Invalidate();
        }
    }

    /// <summary>
    /// Whether the selected item's subtitle is drawn in the edit area.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(true)]
    [Description("Whether the subtitle of the selected item is shown. Default: True")]
    public bool ShowSubtitleForSelectedItem
    {
        get => _ShowSubtitleForSelectedItem;
        set
        {
            _ShowSubtitleForSelectedItem = value;
            Invalidate();
        }
    }

    /// <summary>
    /// Whether some items have an image, so those without one are indented to line up.
    /// </summary>
    [Browsable(false)]
    public bool ItemsRequireIndenting => itemsRequireIndenting;

    /// <summary>
    /// The Metro form hosting the combo box, if any; its theme colours the items.
    /// </summary>
    [Browsable(false)]
    public MetroForm MetroForm => FindForm() as MetroForm;

    #endregion Properties

    #region Methods

    /// <summary>
    /// Suspends drawing until the returned <see cref="MetroComboBoxModifier"/> is disposed.
    /// </summary>
    /// <param name="clear">true to remove every item first.</param>
    public MetroComboBoxModifier EditingLock(bool clear = false)
    {
        if (!_IsEditLocked)
        {
            _IsEditLocked = true;
            BeginUpdate();
        }

        if (clear)
        {
            Items.Clear();
        }

        return new MetroComboBoxModifier(this);
    }

    /// <summary>
    /// Selects the first item with the key; a null or unknown key selects nothing.
    /// </summary>
    /// <returns>true if an item was selected.</returns>
    public bool SelectItemByKey(string key)
    {
        return SelectFirst(item => key != null && item.Key == key, -1);
    }

    /// <summary>
    /// Selects the first item whose Data equals <paramref name="data"/>.
    /// </summary>
    /// <param name="defaultIndex">The index selected when no item matches; -1 selects nothing.</param>
    /// <returns>true if an item with the data was selected.</returns>
    public bool SelectItemByData(object data, int defaultIndex = -1)
    {
        return SelectFirst(item => Equals(item.Data, data), defaultIndex);
    }

    /// <summary>
    /// Selects the first item whose text equals <paramref name="text"/>, ignoring case.
    /// </summary>
    /// <returns>true if an item was selected.</returns>
    public bool SelectItemByText(string text)
    {
        return SelectFirst(item => item is ComboBoxExItem exItem && string.Equals(exItem.Text, text, StringComparison.OrdinalIgnoreCase), -1);
    }

    private bool SelectFirst(Func<ComboBoxBaseItem, bool> match, int defaultIndex)
    {
        for (int i = 0; i < Items.Count; i++)
        {
            if (Items[i] is not ComboBoxExItemSeparator && match(Items[i]))
            {
                SelectedIndex = i;
                return true;
            }
        }

        SelectedIndex = defaultIndex >= 0 && defaultIndex < Items.Count ? defaultIndex : -1;
        return false;
    }

    /// <summary>
    /// Repaints the combo box with the current theme's colours.
    /// </summary>
    /// <param name="hint">The mouse change that prompted the update.</param>
    /// <param name="updateParentIfRequired">true to repaint the parent behind a translucent background too.</param>
    public void UpdateColors(Hinting hint = Hinting.None, bool updateParentIfRequired = false)
    {
        if (updateParentIfRequired && BackColor.A < 255)
        {
            Parent?.Invalidate(Bounds);
        }

        Invalidate();
    }

    /// <summary>
    /// Keeps the native list in step with <see cref="Items"/>: items added at the end are appended,
    /// any other change rebuilds the list and keeps the selected item if it is still there.
    /// </summary>
    private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        itemsRequireIndenting = Items.Any(item => item is ComboBoxExItem { Image: not null, AutoIndent: true });

        var baseItems = base.Items;
        if (e.Action == NotifyCollectionChangedAction.Add && IsAppend(baseItems.Count, e.NewItems))
        {
            foreach (object item in e.NewItems)
            {
                baseItems.Add(item);
            }

            return;
        }

        ComboBoxBaseItem selected = SelectedItem;
        baseItems.Clear();
        foreach (ComboBoxBaseItem item in Items)
        {
            baseItems.Add(item);
        }

        if (selected != null && Items.Contains(selected))
        {
            SelectedIndex = Items.IndexOf(selected);
        }
    }

    /// <summary>
    /// Whether the added items sit at the end of <see cref="Items"/>, after the first
    /// <paramref name="count"/> items the native list already holds.
    /// </summary>
    private bool IsAppend(int count, System.Collections.IList added)
    {
        if (count + added.Count != Items.Count)
        {
            return false;
        }

        for (int i = 0; i < added.Count; i++)
        {
            if (!ReferenceEquals(Items[count + i], added[i]))
            {
                return false;
            }
        }

        return true;
    }

    #endregion Methods

    #region Overrides

    /// <summary>
    /// A separator that becomes selected (by the keyboard or the list) passes the selection on to
    /// the next item in the direction of travel, or back to the previous selection.
    /// </summary>
    protected override void OnSelectedIndexChanged(EventArgs e)
    {
        int index = SelectedIndex;
        if (index >= 0 && index < Items.Count && Items[index] is ComboBoxExItemSeparator)
        {
            int step = index >= lastSelectedIndex ? 1 : -1;
            int next = index + step;
            while (next >= 0 && next < Items.Count && Items[next] is ComboBoxExItemSeparator)
            {
                next += step;
            }

            SelectedIndex = next >= 0 && next < Items.Count ? next : lastSelectedIndex;
            return;
        }

        base.OnSelectedIndexChanged(e);

        if (index != lastSelectedIndex)
        {
            lastSelectedIndex = index;
            OnSelectedItemChanged(new SelectedItemChangedEventArgs(SelectedItem));
        }
    }

    /// <summary>
    /// Keeps <see cref="ComboBox.ItemHeight"/> at the height of a text item, which is what some
    /// implementations size the drop-down list by.
    /// </summary>
    protected override void OnFontChanged(EventArgs e)
    {
        base.OnFontChanged(e);
        ItemHeight = TextRenderer.MeasureText("A", Font).Height + 4;
    }

    protected override void OnMeasureItem(MeasureItemEventArgs e)
    {
        base.OnMeasureItem(e);
        if (e.Index >= 0 && e.Index < Items.Count)
        {
            e.ItemHeight = Items[e.Index].Measure(e, this);
        }
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        bool editArea = (e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit;
        if (editArea)
        {
            using (var back = new SolidBrush(BackColor.A == 255 ? BackColor : SystemColors.Window))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }
        }

        if (e.Index >= 0 && e.Index < Items.Count)
        {
            if (editArea)
            {
                Items[e.Index].DrawSelectedItem(new PaintEventArgs(e.Graphics, e.Bounds), this);
            }
            else
            {
                Items[e.Index].Draw(e, this);
            }
        }
        else if (editArea)
        {
            // Nothing selected: the cue banner, or its no-items variant while the list is empty.
            string cue = Items.Count == 0 && !string.IsNullOrEmpty(_CueBannerIfNoItems) ? _CueBannerIfNoItems : _CueBanner;
            if (!string.IsNullOrEmpty(cue))
            {
                TextRenderer.DrawText(e.Graphics, cue, Font, e.Bounds, SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
        }

        base.OnDrawItem(e);
    }

    #endregion Overrides
}

/// <summary>
/// Carries the newly selected item of <see cref="MetroComboBox.SelectedItemChanged"/>.
/// </summary>
public class SelectedItemChangedEventArgs : EventArgs
{
    public SelectedItemChangedEventArgs(ComboBoxBaseItem newItem)
    {
        NewItem = newItem;
    }

    /// <summary>
    /// The selected item; null when nothing is selected.
    /// </summary>
    public ComboBoxBaseItem NewItem { get; }
}
