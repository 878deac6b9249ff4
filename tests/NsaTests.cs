using System.IO;
using Velberex.Windows.Forms.Controls.Metro;
using Velberex.Windows.Forms.Framework.Update;
using Xunit;

namespace Tests;

/// <summary>
/// Nvidia Stock Alerter from its start (<c>NSA.Program.Main</c>), against the stand-in server of stubs/server, which the
/// test starts on a free port of 127.0.0.1; the program's Settings.json in its own HOME points it there.
/// </summary>
public class NsaTests
{
    /// <summary>stubs/server/server.py on a free port, for the length of one test.</summary>
    internal sealed class StandIn : IDisposable
    {
        private readonly Process process;

        public StandIn(params string[] arguments)
        {
            string root = Path.GetDirectoryName(typeof(NsaTests).Assembly.Location)!;
            while (!File.Exists(Path.Combine(root, "stubs", "server", "server.py"))) root = Path.GetDirectoryName(root)!;
            process = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(root, "stubs", "server", "server.py")}\" 0 {string.Join(" ", arguments)}")
            { UseShellExecute = false, RedirectStandardOutput = true })!;
            Url = process.StandardOutput.ReadLine()!;
        }

        /// <summary>The server's address, e.g. http://127.0.0.1:40123/</summary>
        public string Url { get; }

        public void Dispose()
        {
            process.Kill();
            process.Dispose();
        }
    }

    private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(owner)!;

    private static void Until(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++) Host.Pump(20);
    }

    /// <summary>Presses <paramref name="key"/> in <paramref name="form"/>, as the keyboard reaches its command keys.</summary>
    private static void Key(Form form, Keys key)
        => form.GetType().GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(form, new object[] { new Message(), key });

    /// <summary>Opens <paramref name="box"/>'s list, which draws its items, and clicks the item with <paramref name="key"/>, as the mouse picks it (Mono's list is the box's listbox_ctrl).</summary>
    private static void Pick(MetroComboBox box, string key)
    {
        box.DroppedDown = true;
        Host.Pump(300);
        object list = typeof(ComboBox).GetField("listbox_ctrl", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(box)!;
        var item = (Rectangle)list.GetType().GetMethod("GetItemDisplayRectangle", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(list, new object[] { box.Items.IndexOf(box.Items.First(i => i.Key == key)), list.GetType().GetMethod("FirstVisibleItem")!.Invoke(list, null)! })!;
        list.GetType().GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, item.X + 5, item.Y + 2, 0) });
    }

    /// <summary>Whether the screen shows dark (text) pixels in <paramref name="box"/>'s edit area, left of its button.</summary>
    private static bool Drawn(Control box)
    {
        using var shot = new Bitmap(box.Width - 24, box.Height - 6);
        using (var graphics = Graphics.FromImage(shot)) graphics.CopyFromScreen(box.PointToScreen(new Point(3, 3)), Point.Empty, shot.Size);
        return Enumerable.Range(0, shot.Width * shot.Height).Any(i => shot.GetPixel(i % shot.Width, i / shot.Width).GetBrightness() < 0.3f);
    }

    /// <summary>Prints the title and text of the next message box (Mono keeps the text in msgbox_text) and closes it; then calls <paramref name="seen"/>.</summary>
    private static void WhenMessageBox(Action seen)
    {
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            if (Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm") is not Form box) return;
            timer.Stop();
            Console.WriteLine($"{box.Text}: {Field<string>(box, "msgbox_text")}");
            box.Close();
            seen();
        };
        timer.Start();
    }

    /// <summary>The program's data folder, which the framework names after the entry assembly: here this test program.</summary>
    private static string Data()
        => Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            Assembly.GetEntryAssembly()!.GetCustomAttribute<AssemblyProductAttribute>()!.Product)).FullName;

    /// <summary>Starts NSA with its settings pointing at <paramref name="url"/>, and runs <paramref name="check"/> once its window is up.</summary>
    private static void RunNsa(string url, Action<NSA.Forms.Main> check)
    {
        File.WriteAllText(Path.Combine(Data(), "Settings.json"),
            $"{{\"Advanced\":{{\"StockCheckUrl\":\"{url}partner/v1/feinventory\",\"FormAnimationDuration\":50,\"CheckStockTimerInSeconds\":2,\"GetMyAttentionWithAudio\":false}}}}");
        Host.WhenOpen(check);
        NSA.Program.Main();
    }

    public static void CheckStock(string url) => RunNsa(url, main =>
    {
        // Under a culture with a decimal comma, the store's prices still read as written.
        System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        MetroComboBox sku = Field<MetroComboBox>(main, "cboSku");
        Label availability = Field<Label>(main, "labAvailability"), price = Field<Label>(main, "labPrice");
        Button check = Field<Button>(main, "cmdCheck");

        // Both lists open under the program's render style, and the mouse picks from them; the item picked again keeps its text drawn.
        Pick(Field<MetroComboBox>(main, "cboCountry"), "en-gb");
        Pick(sku, "NVGFT480");
        Pick(sku, "NVGFT480");
        Host.Pump(300);
        bool drawn = Drawn(sku);
        check.PerformClick();
        // The button can't stop checking while a check awaits its answer.
        bool lockedWhileChecking = !check.Enabled;
        Until(() => main.Text == "NSA [2]");
        Console.WriteLine($"{availability.Text}|{price.Text}|{Field<Label>(main, "labSku").Text}|{main.Text}|{drawn}|{lockedWhileChecking}");
        // The timer checks again once the interval has passed.
        Velberex.Windows.Forms.Separator result = Field<Velberex.Windows.Forms.Separator>(main, "sepStockCheckResult");
        Until(() => result.TextSubtitle == "Checks: 2");
        check.PerformClick();
        Console.WriteLine($"{result.TextSubtitle}|{main.Text}|{check.Text}");

        Field<CheckBox>(main, "chkGetMyAttention").Checked = true;
        main.Location = new Point(0, 0);
        sku.SelectItemByKey("NVGFT490");
        check.PerformClick();
        // Stock found stops the checking, and the alert moves the window to the centre.
        Until(() => main.Text == "Nvidia Stock Alerter");
        Host.Pump(500);
        Console.WriteLine($"{availability.Text}|{price.Text}|{Field<LinkLabel>(main, "lnkProductPage").Visible}|{check.Text}|{main.Location != Point.Empty}");
        // With no browser here, the product link's alert tells why it couldn't open.
        bool alerted = false;
        WhenMessageBox(() => alerted = true);
        main.GetType().GetMethod("lnkProductPage_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(main, new object?[] { null, null });
        Until(() => alerted);
        Console.WriteLine($"{NSA.Program.App.Settings.Session.LastSelectedSkuCode}|{NSA.Program.App.Settings.Advanced.GetMyAttention}");
    });

    [Fact]
    public void CheckShowsStockWithPriceOrNoStockAndStops()
    {
        using StandIn server = new();
        Assert.Equal(new[]
            {
                "no stock available|£1.269|NVGFT480_UK|NSA [2]|True|True",
                "Checks: 2|Nvidia Stock Alerter|&check every 2 seconds",
                "STOCK AVAILABLE|£1.579|True|&check every 2 seconds|True",
                "An Error has Occurred: Couldn't open the link because: Cannot find the specified file", "", $"Link: {server.Url}product/NVGFT490?locale=en-gb",
                "NVGFT490|True"
            },
            Host.Run(Host.NewHome(), typeof(NsaTests), nameof(CheckStock), server.Url, "noupdatecheck").Trim().Split('\n').Select(l => l.Trim()));
    }

    public static void OwnLists(string url)
    {
        File.WriteAllText(Path.Combine(Data(), "Locales.json"), "[{\"Name\":\"Germany\",\"Code\":\"de-de\",\"Currency\":\"€\"}]");
        File.WriteAllText(Path.Combine(Data(), "Skus.json"), "[{\"Name\":\"GeForce RTX 4080\",\"Code\":\"NVGFT480\",\"Category\":\"Standard\"}]");
        RunNsa(url, main => Console.WriteLine($"{Field<ComboBox>(main, "cboCountry").Items.Count},{Field<ComboBox>(main, "cboSku").Items.Count}"));
    }

    [Fact]
    public void CountryAndProductListsFromTheDataFolderFillTheDropDowns()
    {
        using StandIn server = new();
        Assert.Equal("1,2", Host.Run(Host.NewHome(), typeof(NsaTests), nameof(OwnLists), server.Url, "noupdatecheck").Trim());
    }

    public static void StockAnswers(string url)
    {
        var advanced = NSA.Program.App.Settings.Advanced;
        var uk = new NSA.Core.Locale("UK", "en-gb", "£");
        foreach (var (path, code) in new[] { ("partner/v1/feinventory", "nvgft490"), ("partner/v1/feinventory", "NVGFT999"), ("partner/v1/other", "NVGFT490") })
        {
            advanced.StockCheckUrl = url + path;
            var result = NSA.Core.StockLevels.CheckForStock(new NSA.Core.Sku("Card", code, "Standard"), uk).Result;
            Console.WriteLine($"{result.Success}|{result.IsActive}|{result.FeSku}|{result.ErrorMessage}");
        }
    }

    [Fact]
    public void StockCheckUpperCasesTheCodeAndReportsUnknownProductsAndErrorStatuses()
    {
        using StandIn server = new();
        Assert.Equal(new[] { "True|True|NVGFT490_UK|", "False|False||Returned data said the operation failed.", "False|False||The remote server returned an error: (404) Not Found." },
            Host.Run(Host.NewHome(), typeof(NsaTests), nameof(StockAnswers), server.Url).Trim().Split('\n').Select(l => l.Trim()));
    }

    public static void ChangeSettings(string url) => RunNsa(url, main =>
    {
        Host.WhenOpen<NSA.Forms.Settings>(settings =>
        {
            var advanced = (NSA.Settings.AdvancedSettings)Field<PropertyGrid>(settings, "prpSettings").SelectedObject;
            advanced.CheckStockTimerInSeconds = 5;
            advanced.EscapeKeyAction = NSA.Settings.Action.ToggleStockChecking;
        });
        Key(main, Keys.F4);
        Console.WriteLine(Field<Button>(main, "cmdCheck").Text);
        Key(main, Keys.Escape);
        Console.WriteLine(Field<Label>(main, "labAvailability").Text);
    });

    [Fact]
    public void SettingsWindowChangesTheIntervalAndTheEscapeKey()
    {
        using StandIn server = new();
        Assert.Equal(new[] { "&check every 5 seconds", "Please select a Country from above." },
            Host.Run(Host.NewHome(), typeof(NsaTests), nameof(ChangeSettings), server.Url, "noupdatecheck").Trim().Split('\n').Select(l => l.Trim()));
    }

    /// <summary>The start-up check finds a newer version: the update window shows both versions and the changelog, the current one in bold.</summary>
    public static void StartupUpdate(string url) => RunNsa(url, main =>
    {
        Host.WhenOpen<UpdateAvailable>(update =>
        {
            Console.WriteLine($"{Field<Control>(update, "labCurrentVersion").Text} -> {Field<Control>(update, "labNewVersion").Text}");
            var versions = Field<ListView>(update, "lvwVersions");
            update.GetType().GetMethod("lnkViewChangelog_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)!
                .Invoke(update, new object?[] { null, null });
            Until(() => versions.Items.Count > 0);
            Console.WriteLine(string.Join(",", versions.Items.Cast<ListViewItem>().Select(i => i.Text + (i.Font.Bold ? " (current, bold)" : ""))));
            // Each release's header starts its own line of the changelog.
            Console.WriteLine(string.Join(",", Field<Velberex.Windows.Forms.RichTextBoxEx>(update, "rtbChangelog").RichTextBox.Text.Split('\n').Where(l => l.Contains("Release v"))));
        });
        Label availability = Field<Label>(main, "labAvailability");
        Until(() => availability.Text.StartsWith("An update"));
        Console.WriteLine(availability.Text);
    });

    /// <summary>Menu, Check for Update, against a catalog whose newest version is the running one.</summary>
    public static void MenuUpdate(string url) => RunNsa(url, main =>
    {
        bool seen = false;
        WhenMessageBox(() => seen = true);
        Field<ToolStripMenuItem>(main, "ctxMenu_CheckForUpdate").PerformClick();
        Until(() => seen);
    });

    [Fact]
    public void UpdateCheckShowsTheNewerVersionOrSaysItIsTheLatest()
    {
        const string catalog = "updateurl={0}products/nvidia-stock-alerter/update/update.cat.huu";
        using (StandIn server = new())
            Assert.Equal(new[] { "1.0.0.0 -> 1.1.0.0", "1.1,1.0 (current, bold)", "Release v1.1,Release v1.0", "An update is available; use Menu -> Check for Update above." },
                Host.Run(Host.NewHome(), typeof(NsaTests), nameof(StartupUpdate), server.Url, string.Format(catalog, server.Url)).Trim().Split('\n').Select(l => l.Trim()));

        string home = Host.NewHome(), updates = Path.Combine(home, "data", "updates");
        Directory.CreateDirectory(updates);
        File.WriteAllText(Path.Combine(updates, "nvidia-stock-alerter.json"),
            "{\"Name\":\"NSA\",\"Releases\":[{\"Version\":\"1.0.0\",\"ReleaseDate\":\"2024-01-15\",\"Items\":[{\"Text\":\"First.\"}]}]}");
        using (StandIn server = new("--data", Path.Combine(home, "data")))
            Assert.Equal("Information: You are already using the latest version; no update available.",
                Host.Run(home, typeof(NsaTests), nameof(MenuUpdate), server.Url, "noupdatecheck", string.Format(catalog, server.Url)).Trim());
    }
}
