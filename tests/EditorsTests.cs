using Velberex;
using Velberex.Windows.Forms;
using Xunit;

namespace Tests;

public enum Shade { Light, Dark }

/// <summary>A settings object as a program hands it to the object editor.</summary>
public class EditedSettings
{
    public string Name { get; set; } = "first";
    public int Count { get; set; } = 3;
    public bool Enabled { get; set; }
    public Shade Shade { get; set; } = Shade.Light;

    public override string ToString() => Name;
}

/// <summary>
/// The object editor: <see cref="ObjectEditorControl"/> writing edited values back, and
/// <see cref="ObjectCollectionEditorControl"/> adding and removing items through its dialog. Each runs in a program of
/// its own (<see cref="Host"/>).
/// </summary>
public class EditorsTests
{
    private static void Run(string method) => Host.Run(Host.NewHome(), typeof(EditorsTests), method);

    private static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

    private static T Find<T>(Control parent, Func<T, bool>? match = null) => All(parent).OfType<T>().First(c => match?.Invoke(c) ?? true);

    private static Form Show(Control control)
    {
        new WindowsFramework<TestPaths, TestSettings>();
        var form = new Form { ClientSize = new Size(600, 400) };
        control.Dock = DockStyle.Fill;
        form.Controls.Add(control);
        form.Show();
        return form;
    }

    [Fact]
    public void ObjectEditorWritesEditedFieldsBack() => Run(nameof(EditFields));

    public static void EditFields()
    {
        var settings = new EditedSettings();
        var editor = new ObjectEditorControl();
        using Form form = Show(editor);
        // Material colours go to the editor's controls under the Material render style alone.
        MaterialDesignManager.SetScheme(KnownMaterialDesignScheme.Teal);
        int materialized = 0;
        MaterialDesignManager.MaterializeControl = control => materialized++;
        editor.SelectedObject = settings;
        Application.DoEvents();

        Find<TextBox>(editor).Text = "second";
        NumericUpDown count = Find<NumericUpDown>(editor);
        count.Value = 7;
        // The editor takes the number the box shows when the box loses the focus.
        count.GetType().GetMethod("OnLostFocus", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(count, new object[] { EventArgs.Empty });
        Find<CheckBox>(editor).Checked = true;
        Find<ComboBox>(editor).SelectedIndex = 1;
        editor.Save(out string error);

        Assert.Null(error);
        Assert.Equal(("second", 7, true, Shade.Dark), (settings.Name, settings.Count, settings.Enabled, settings.Shade));

        Assert.Equal(0, materialized);
        WindowsFramework.Instance.Options.RenderStyle = RenderStyle.Material;
        editor.SelectedObject = settings;
        Assert.NotEqual(0, materialized);
    }

    [Fact]
    public void CollectionEditorAddsAndRemovesItems() => Run(nameof(AddAndRemove));

    public static void AddAndRemove()
    {
        var items = new List<EditedSettings> { new EditedSettings { Name = "one" } };
        var editor = new ObjectCollectionEditorControl { AskBeforeDeleting = false };
        using Form form = Show(editor);
        editor.SelectedCollection = items;
        ListViewEx list = Find<ListViewEx>(editor);
        string[] Rows() => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

        // A new item is edited in the object editor's dialog and joins the list when the dialog is accepted.
        Host.WhenOpen<FormObjectEditor>(dialog =>
        {
            Find<TextBox>(dialog).Text = "two";
            Find<Button>(dialog, b => b.Name == "ok").PerformClick();
        });
        editor.AddItem();
        Assert.Equal(new[] { "one", "two" }, items.Select(i => i.Name));
        Assert.Equal(new[] { "one", "two" }, Rows());

        list.SelectedItems.Clear();
        list.Items[0].Selected = true;
        editor.DeleteItems();
        Assert.Equal(new[] { "two" }, items.Select(i => i.Name));
        Assert.Equal(new[] { "two" }, Rows());
    }
}
