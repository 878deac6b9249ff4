using System.IO;
using Velberex.Notifications;
using Velberex.Windows.Forms;
using Velberex.Windows.Forms.Controls.Metro;
using Velberex.Windows.Forms.Metro.Themes;
using Xunit;

namespace Tests;

/// <summary>
/// The controls the programs' windows are built from, each doing its job as a program uses it. Each runs on a form of
/// its own, in a program of its own (<see cref="Host"/>), so Windows Forms keeps to one thread.
/// </summary>
public class ControlsTests
{
    private static void Run(string method) => Host.Run(Host.NewHome(), typeof(ControlsTests), method);

    /// <summary>Shows the controls on a form and lets it paint.</summary>
    private static Form Show(params Control[] controls)
    {
        var form = new Form { ClientSize = new Size(500, 400) };
        form.Controls.AddRange(controls);
        form.Show();
        Application.DoEvents();
        return form;
    }

    /// <summary>Calls one of the control's protected On… methods, as its window would on user input.</summary>
    private static void Raise(Control control, string method, EventArgs e)
    {
        control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(control, new object[] { e });
        Application.DoEvents();
    }

    private static string[] Texts(ListViewEx list) => list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();

    private static ListViewEx NewList(params string[] texts)
    {
        var list = new ListViewEx { Size = new Size(300, 200), FullRowSelect = true };
        list.Columns.Add("Name", 100);
        list.Columns.Add("Size", 100);
        for (int i = 0; i < texts.Length; i++)
            list.Items.Add(new ListViewItem(new[] { texts[i], (texts.Length - i).ToString() }));
        return list;
    }

    [Fact]
    public void ListViewExSortsByColumn() => Run(nameof(ListViewSorts));

    public static void ListViewSorts()
    {
        ListViewEx list = NewList("beta", "alpha", "gamma");
        using Form form = Show(list);

        list.SortByColumn(0);
        Assert.Equal(new[] { "alpha", "beta", "gamma" }, Texts(list));
        // The same column again reverses the order.
        list.SortByColumn(0);
        Assert.Equal(new[] { "gamma", "beta", "alpha" }, Texts(list));

        // Switching AutoSort on sorts by the default column in the default order.
        list.AutoSortDefaultColumnIndex = 1;
        list.AutoSortDefaultSortOrder = Velberex.SortOrder.Ascending;
        list.AutoSort = true;
        Assert.Equal(new[] { "gamma", "alpha", "beta" }, Texts(list));
    }

    [Fact]
    public void ListViewExRefillsUnderEditingLock() => Run(nameof(ListViewRefills));

    public static void ListViewRefills()
    {
        ListViewEx list = NewList("old 1", "old 2");
        list.ColumnAutoFillIndex = 1;
        using Form form = Show(list);
        ListViewGroup group = list.GetOrCreateGroup("Programs", "_programs");

        using (list.EditingLock(true))
        {
            Assert.Empty(list.Items);
            list.Items.Add(new ListViewItem("new 1") { Group = group });
            list.Items.Add(new ListViewItem("new 2") { Group = group });
        }
        Application.DoEvents();

        Assert.Equal(new[] { "new 1", "new 2" }, Texts(list));
        Assert.False(list._IsEditLocked);
        // The groups stay, and the fill column takes the width the other column leaves.
        Assert.Same(group, list.GetOrCreateGroup("Programs", "_programs"));
        Assert.Equal(list.ClientSize.Width - list.Columns[0].Width, list.Columns[1].Width);
    }

    [Fact]
    public void ListViewExDeleteKeyRemovesAndSelectsNext() => Run(nameof(ListViewDeletes));

    public static void ListViewDeletes()
    {
        ListViewEx list = NewList("a", "b", "c");
        using Form form = Show(list);
        int deleted = 0;
        list.ItemDeleted += (sender, e) =>
        {
            deleted++;
            list.RemoveSelectedItemsSelectNext();
        };

        list.Items[1].Selected = true;
        list.Focus();
        Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Delete));

        Assert.Equal(1, deleted);
        Assert.Equal(new[] { "a", "c" }, Texts(list));
        Assert.Equal("c", list.FirstSelectedItem?.Text);
        Assert.Single(list.SelectedItems.Cast<ListViewItem>());
    }

    [Fact]
    public void MetroComboBoxSelectsByKey() => Run(nameof(ComboBoxSelects));

    public static void ComboBoxSelects()
    {
        // As NSA's designer sets it.
        var combo = new MetroComboBox { BackColor = Color.FromArgb(100, 255, 255, 255), CueBanner = "select your country", Width = 200 };
        using Form form = Show(combo);
        var selected = new List<object?>();
        combo.SelectedItemChanged += (sender, e) => selected.Add(e.NewItem?.Data);

        using (combo.EditingLock(true))
        {
            combo.Items.Add("Germany", "de", data: "DE");
            combo.Items.AddSeparator();
            combo.Items.Add("France", "fr", data: "FR");
        }
        form.Refresh();

        combo.SelectItemByKey("fr");
        Assert.Equal("fr", combo.SelectedItem?.Key);
        Assert.Equal(new object?[] { "FR" }, selected);

        // A separator is never the selection: moving down onto it moves past it.
        combo.SelectedIndex = 0;
        combo.SelectedIndex = 1;
        Assert.Equal(2, combo.SelectedIndex);

        combo.SelectItemByKey(null!);
        Assert.Null(combo.SelectedItem);
        Assert.Equal(-1, combo.SelectedIndex);
        Assert.Null(selected.Last());
        form.Refresh();
    }

    [Fact]
    public void SeparatorSubtitleLinkRaisesClick() => Run(nameof(SeparatorLinkClicks));

    public static void SeparatorLinkClicks()
    {
        var separator = new Separator
        {
            Size = new Size(400, 70),
            Text = "What is This?",
            TextDescription = "A description below the title.",
            TextSubtitle = "Menu",
            TextSubtitleIsLink = true
        };
        using Form form = Show(separator);
        int clicks = 0;
        separator.SubtitleLinkClicked += (sender, e) => clicks++;

        // Below the title line, away from the subtitle: nothing.
        Raise(separator, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 20, 50, 0));
        Assert.Equal(0, clicks);
        // On the subtitle at the right end of the title line.
        Raise(separator, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, separator.Width - 4, 6, 0));
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void VerticalTabControlShowsClickedPage() => Run(nameof(VerticalTabsSwitch));

    public static void VerticalTabsSwitch()
    {
        var tabs = new VerticalTabControl { Size = new Size(480, 360) };
        var general = new VerticalTabPage { Text = "General" };
        var history = new VerticalTabPage { Text = "History" };
        // As the designers do: the pages join Controls first, then TabPages.
        tabs.Controls.Add(general);
        tabs.Controls.Add(history);
        tabs.TabPages.AddRange(new[] { general, history });
        using Form form = Show(tabs);

        Assert.Same(general, tabs.ActiveVerticalTabPage);
        Assert.True(general.Visible);
        Assert.False(history.Visible);

        // Click the second tab of the strip.
        Raise(tabs.tabs, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, tabs.TabHeight + tabs.TabHeight / 2, 0));

        Assert.Same(history, tabs.ActiveVerticalTabPage);
        Assert.True(history.Visible);
        Assert.False(general.Visible);
        // The page fills the area beside the strip.
        Assert.True(history.Left >= tabs.tabs.Right - 1 && history.Right <= tabs.ClientSize.Width);
    }

    [Fact]
    public void ToolTipExReturnsTheTipOfAControl() => Run(nameof(ToolTipReturnsTip));

    public static void ToolTipReturnsTip()
    {
        var button = new Button { Text = "Check" };
        using Form form = Show(button);
        using var tip = new ToolTipEx { OwnerDraw = true };

        tip.SetToolTip(button, "Checks the stock now.", "Check", "Alt+C");

        Assert.Equal("Checks the stock now.", tip.GetToolTip(button));
        Assert.Equal("Check", tip.GetTTEXTitle(button));
        Assert.Equal("Alt+C", tip.GetTTEXSubTitle(button));
        // Shown owner-drawn without throwing.
        tip.Show(tip.GetToolTip(button), button);
        Application.DoEvents();
        tip.Hide(button);
    }

    [Fact]
    public void MetroNumericUpDownKeepsATypedNumber() => Run(nameof(NumericUpDownKeepsTyping));

    public static void NumericUpDownKeepsTyping()
    {
        MetroDesignManager.SetTheme(KnownMetroThemes.Teal);
        var box = new MetroNumericUpDown { Maximum = 100 };
        using Form form = Show(box);
        TextBox typing = box.Controls.OfType<TextBox>().Single();
        decimal Type(string text)
        {
            typing.Text = text;
            // Leaving the box takes the number.
            Raise(typing, "OnLostFocus", EventArgs.Empty);
            return box.Value;
        }

        Assert.Equal(42, Type("42"));
        // The box rewrote "42" unchanged: the next keystroke is typing all the same.
        Assert.Equal(7, Type("7"));
        Assert.Equal(100, Type("500"));

        // Set as a designer sets it, between BeginInit and EndInit, the value shows in its format.
        var initialised = new MetroNumericUpDown();
        initialised.BeginInit();
        initialised.DecimalPlaces = 2;
        initialised.Value = 5;
        initialised.EndInit();
        Assert.Equal(5m.ToString("F2"), initialised.Controls.OfType<TextBox>().Single().Text);
    }

    [Fact]
    public void ColorRampLoopsForwardsUpToItsPlayLimit()
    {
        using var ramp = new ColorRamp(Color.Black, Color.White, 3) { PlayLimit = 2 };
        // Read as a property grid reads it, before any brush was made.
        Assert.Null(ramp.RampBrushes);
        ramp.StartAnimation();
        var indexes = new List<int>();
        while (ramp.IsAnimating)
        {
            ramp.AnimationTickForwards();
            indexes.Add(ramp.RampIndex);
        }
        Assert.Equal(new[] { 0, 1, 2, 0, 1, 2 }, indexes);
    }

    [Fact]
    public void ToastClosedWhileSlidingInLeavesTheQueueGoing() => Run(nameof(ToastClosedEarly));

    public static void ToastClosedEarly()
    {
        // No theme is set (as under the modern render style): the toast takes the system one.
        Toasts.Queue("first", 300);
        Toasts.Queue("second", 5000);
        Host.Pump(200);

        // A click closes the first toast while it still slides in (1 s); the second takes its place.
        ToastForm first = Application.OpenForms.OfType<ToastForm>().Single();
        Raise(first, "OnClick", EventArgs.Empty);
        Assert.Equal("second", Application.OpenForms.OfType<ToastForm>().Single().Toast.Text);

        // Past the end of the first's slide-in and its display time: the second still shows.
        Host.Pump(3000);
        Assert.Equal("second", Application.OpenForms.OfType<ToastForm>().Single().Toast.Text);
    }

    [Fact]
    public void MaterialSchemeColoursAMaterialForm() => Run(nameof(SchemeColoursForm));

    public static void SchemeColoursForm()
    {
        new WindowsFramework<TestPaths, TestSettings>();
        var grid = new PropertyGrid();
        var button = new Button();
        var status = new StatusStrip();
        using var form = new MaterialForm();
        // The grid first: Mono's lacks the colours Materialize gives it, and the controls after it are still coloured.
        form.Controls.AddRange(new Control[] { grid, button, status });
        form.Show();
        Application.DoEvents();

        // As FormMaterialSelector applies the scheme picked in it.
        MaterialDesignManager.SetScheme(KnownMaterialDesignScheme.Teal);
        MaterialDesignScheme scheme = MaterialDesignManager.Scheme!;
        Assert.Equal((FlatStyle.Flat, scheme.ButtonFace.Back), (button.FlatStyle, button.BackColor));
        Assert.Equal(scheme.StatusBar.Back, status.BackColor);
    }

    [Fact]
    public void DirectoryListViewCreatesAndRenamesOnDisk() => Run(nameof(DirectoryListViewEdits));

    public static void DirectoryListViewEdits()
    {
        string dir = Host.NewHome();
        File.WriteAllBytes(Path.Combine(dir, "notes.txt"), new byte[2500]);
        File.WriteAllBytes(Path.Combine(dir, "taken.txt"), new byte[1]);
        var view = new DirectoryListView { Size = new Size(480, 360), FileOptions = FileObjectOptions.AllowFolderCreation };
        using Form form = Show(view);
        view.Path = dir;
        var list = (ListViewEx)view.Controls.Find("lvwItems", true).Single();
        ListViewItem Item(string name) => list.Items.Cast<ListViewItem>().Single(item => item.Text == name);
        // As the list hands on a name typed into its label edit box.
        void Rename(ListViewItem item, string name) => Raise(list, "OnAfterLabelEdit", new LabelEditEventArgs(item.Index, name));

        Assert.Equal("2.44 KB", Item("notes.txt").SubItems[1].Text);

        // Create Folder… makes the folder and starts the edit of its name.
        list.ContextMenuStrip!.Items[0].PerformClick();
        Assert.True(Directory.Exists(Path.Combine(dir, "New Folder")));
        Rename(Item("New Folder"), "Photos");
        Assert.True(Directory.Exists(Path.Combine(dir, "Photos")));
        Assert.False(Directory.Exists(Path.Combine(dir, "New Folder")));

        // A file renamed onto a name that is taken keeps its name, on disk and in the list.
        Item("notes.txt").BeginEdit();
        Rename(Item("notes.txt"), "taken.txt");
        Assert.Equal(2500, new FileInfo(Path.Combine(dir, "notes.txt")).Length);
        Item("notes.txt").BeginEdit();
        Rename(Item("notes.txt"), "letter.txt");
        Assert.Equal(2500, new FileInfo(Path.Combine(dir, "letter.txt")).Length);
        Assert.Equal("2.44 KB", Item("letter.txt").SubItems[1].Text);
    }
}
