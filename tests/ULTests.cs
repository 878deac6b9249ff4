/*
 * Tests the Uninstall List program from end to end. Each fact passes a fresh home and the name of
 * a static scenario method to Host.Run, then compares the trimmed lines of the returned text with
 * the lines that scenario prints. Scenarios seed uninstall entries into the current-user and
 * local-machine hives through SeedAll. They then either scan the hives directly through Entries,
 * or start UL.Program.Main through RunUL and drive its main window.
 */
using Microsoft.Win32;
using UninstallList;
using UninstallList.Core;
using Xunit;

namespace Tests;

/// <summary>
/// Uninstall List from its start (<c>UL.Program.Main</c>), with uninstall entries seeded into the registry of a HOME of
/// its own; Mono keeps that registry in files under HOME (<see cref="Host"/>).
/// </summary>
public class ULTests
{
    private const string UninstallPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

    private static void Seed(RegistryKey hive, string key, string? name, string publisher)
    {
        using RegistryKey entry = hive.CreateSubKey(UninstallPath + @"\" + key);
        if (name != null) entry.SetValue("DisplayName", name);
        entry.SetValue("Publisher", publisher);
        entry.SetValue("UninstallString", $@"C:\{key}\uninstall.exe");
    }

    /// <summary>
    /// "nameless" has no DisplayName, so the main window hides it until the hide-empty-names box is
    /// cleared.
    /// </summary>
    private static void SeedAll()
    {
        Seed(Registry.CurrentUser, "exampleapp", "Example App", "Example Ltd");
        Seed(Registry.CurrentUser, "nameless", null, "Nameless Inc");
        Seed(Registry.LocalMachine, "anothertool", "Another Tool", "Tools Co");
    }

    /// <summary>Starts UL and runs <paramref name="check"/> on its main window once it is up.</summary>
    private static void RunUL(Action<UL.Forms.Main, ListView> check)
    {
        SeedAll();
        // The callback is registered before Main starts, so it runs on the window that Main opens.
        // Single throws unless exactly one control of that name exists.
        Host.WhenOpen<UL.Forms.Main>(main => check(main, (ListView)main.Controls.Find("lvwEntries", true).Single()));
        UL.Program.Main();
    }

    /// <summary>
    /// A row with an empty name adds an empty part, which is why one expected line starts with "|".
    /// </summary>
    private static string Rows(ListView list) => string.Join("|", list.Items.Cast<ListViewItem>().Select(i => i.Text));

    /// <summary>
    /// GetField returns null for an unknown name, so a misspelt field fails here with a
    /// NullReferenceException.
    /// </summary>
    private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(owner)!;

    public static void ScanHives()
    {
        SeedAll();
        // A value of another type than the entry reads (a size written as text) leaves the entry listed.
        using (RegistryKey odd = Registry.LocalMachine.CreateSubKey(UninstallPath + @"\anothertool")) odd.SetValue("EstimatedSize", "2048");
        Entries.Scan(Hive.CurrentUser);
        Entries.Scan(Hive.LocalMachine);
        // Ordering by key name fixes the output as anothertool, exampleapp, nameless, whatever
        // order the scan found them in.
        foreach (Entry entry in Entries.List.OrderBy(e => e.KeyName))
            Console.WriteLine($"{entry.Hive};{entry.DisplayName};{entry.Publisher};{entry.UninstallString}");
    }

    [Fact]
    public void ScanFindsTheSeededEntriesOfEachHive()
        => Assert.Equal(new[] { @"LocalMachine;Another Tool;Tools Co;C:\anothertool\uninstall.exe", @"CurrentUser;Example App;Example Ltd;C:\exampleapp\uninstall.exe", @"CurrentUser;;Nameless Inc;C:\nameless\uninstall.exe" },
            Host.Run(Host.NewHome(), typeof(ULTests), nameof(ScanHives)).Trim().Split('\n').Select(l => l.Trim()));

    public static void ListAndFilter() => RunUL((main, list) =>
    {
        Console.WriteLine(Rows(list));
        // Only "Another Tool" stays, although "Tools Co" and "Another Tool" both have a capital T,
        // so the filter ignores case.
        main.Controls.Find("txtEntry_Filter", true).Single().Text = "tools";
        // Pump lets the window handle the text change before the rows are read.
        Host.Pump(600);
        Console.WriteLine(Rows(list));
        // Clearing the filter and unchecking the box brings back the nameless entry as an empty
        // first row.
        main.Controls.Find("txtEntry_Filter", true).Single().Text = "";
        ((CheckBox)main.Controls.Find("chkEntry_HideEmptyNames", true).Single()).Checked = false;
        Host.Pump(600);
        Console.WriteLine(Rows(list));
    });

    [Fact]
    public void MainWindowListsFiltersAndShowsEmptyNames()
        => Assert.Equal(new[] { "Another Tool|Example App", "Another Tool", "|Another Tool|Example App" },
            Host.Run(Host.NewHome(), typeof(ULTests), nameof(ListAndFilter)).Trim().Split('\n').Select(l => l.Trim()));

    public static void CopyAndDelete() => RunUL((main, list) =>
    {
        list.Items.Cast<ListViewItem>().Single(i => i.Text == "Example App").Selected = true;
        // DoEvents lets the selection change reach the window before the key press.
        Application.DoEvents();
        // The Delete key on the list, as the user presses it, before the context menu has ever opened.
        list.GetType().GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(list, new object[] { new KeyEventArgs(Keys.Delete) });
        // Only "Another Tool" is left, since the nameless entry is still hidden.
        Console.WriteLine(Rows(list));
        using RegistryKey? key = Registry.CurrentUser.OpenSubKey(UninstallPath + @"\exampleapp");
        Console.WriteLine(key == null ? "deleted" : "still there");

        list.Items.Cast<ListViewItem>().Single(i => i.Text == "Another Tool").Selected = true;
        Application.DoEvents();
        ContextMenuStrip menu = Field<ContextMenuStrip>(main, "ctxEntries");
        // The menu is opened before its item is clicked, as a user would open it.
        menu.Show(list, new Point(5, 5));
        Application.DoEvents();
        Field<ToolStripMenuItem>(main, "ctxEntries_CopyLocation").PerformClick();
        Console.WriteLine(Clipboard.GetText().Trim());
        menu.Close();
    });

    public static void DeleteAfterFilter() => RunUL((main, list) =>
    {
        list.Items.Cast<ListViewItem>().Single(i => i.Text == "Example App").Selected = true;
        Application.DoEvents();
        // The filter removes the selected "Example App" row from the list.
        main.Controls.Find("txtEntry_Filter", true).Single().Text = "tools";
        Host.Pump(600);
        ContextMenuStrip menu = Field<ContextMenuStrip>(main, "ctxEntries");
        menu.Show(list, new Point(5, 5));
        Application.DoEvents();
        ToolStripMenuItem delete = Field<ToolStripMenuItem>(main, "ctxEntries_Delete");
        // The expected "False" shows the Delete item is disabled once its entry is filtered out.
        // The expected "still there" on the following line shows the click removes nothing.
        Console.WriteLine(delete.Enabled);
        delete.PerformClick();
        using RegistryKey? key = Registry.CurrentUser.OpenSubKey(UninstallPath + @"\exampleapp");
        Console.WriteLine(key == null ? "deleted" : "still there");
    });

    [Fact]
    public void AnEntryFilteredOutOfTheListIsNoLongerSelectedForDelete()
        => Assert.Equal(new[] { "False", "still there" }, Host.Run(Host.NewHome(), typeof(ULTests), nameof(DeleteAfterFilter)).Trim().Split('\n').Select(l => l.Trim()));

    [Fact]
    public void CopyLocationGivesTheRegistryPathAndDeleteRemovesTheKeyAndRow()
        => Assert.Equal(new[] { "Another Tool", "deleted", @"HKEY_LOCAL_MACHINE\" + UninstallPath + @"\anothertool" },
            Host.Run(Host.NewHome(), typeof(ULTests), nameof(CopyAndDelete)).Trim().Split('\n').Select(l => l.Trim()),
            StringComparer.OrdinalIgnoreCase); // Mono's registry keeps key names in lower case

}
