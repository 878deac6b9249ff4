using System.IO;
using Velberex.Exceptions;
using Velberex.Exceptions.Services;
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
    private sealed class StandIn : IDisposable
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

    /// <summary>Starts NSA with its settings pointing at <paramref name="url"/>, and runs <paramref name="check"/> once its window is up.</summary>
    private static void RunNsa(string url, Action<NSA.Forms.Main> check)
    {
        // The framework names the data folder after the entry assembly, which here is this test program.
        string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Assembly.GetEntryAssembly()!.GetCustomAttribute<AssemblyProductAttribute>()!.Product);
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "Settings.json"),
            $"{{\"Advanced\":{{\"StockCheckUrl\":\"{url}partner/v1/feinventory\",\"FormAnimationDuration\":50,\"GetMyAttentionWithAudio\":false}}}}");
        Host.WhenOpen(check);
        NSA.Program.Main();
    }

    public static void CheckStock(string url) => RunNsa(url, main =>
    {
        MetroComboBox sku = Field<MetroComboBox>(main, "cboSku");
        Label availability = Field<Label>(main, "labAvailability"), price = Field<Label>(main, "labPrice");
        Button check = Field<Button>(main, "cmdCheck");

        Field<MetroComboBox>(main, "cboCountry").SelectItemByKey("en-gb");
        sku.SelectItemByKey("NVGFT480");
        check.PerformClick();
        Until(() => main.Text == "NSA [30]");
        Console.WriteLine($"{availability.Text}|{price.Text}|{Field<Label>(main, "labSku").Text}|{main.Text}");
        check.PerformClick();
        Console.WriteLine($"{main.Text}|{check.Text}");

        Field<CheckBox>(main, "chkGetMyAttention").Checked = true;
        main.Location = new Point(0, 0);
        sku.SelectItemByKey("NVGFT490");
        check.PerformClick();
        // Stock found stops the checking, and the alert moves the window to the centre.
        Until(() => main.Text == "Nvidia Stock Alerter");
        Host.Pump(500);
        Console.WriteLine($"{availability.Text}|{price.Text}|{Field<LinkLabel>(main, "lnkProductPage").Visible}|{check.Text}|{main.Location != Point.Empty}");
        Console.WriteLine($"{NSA.Program.App.Settings.Session.LastSelectedSkuCode}|{NSA.Program.App.Settings.Advanced.GetMyAttention}");
    });

    [Fact]
    public void CheckShowsStockWithPriceOrNoStockAndStops()
    {
        using StandIn server = new();
        Assert.Equal(new[]
            {
                "no stock available|£1,269|NVGFT480_UK|NSA [30]",
                "Nvidia Stock Alerter|&check every 30 seconds",
                "STOCK AVAILABLE|£1,579|True|&check every 30 seconds|True",
                "NVGFT490|True"
            },
            Host.Run(Host.NewHome(), typeof(NsaTests), nameof(CheckStock), server.Url, "noupdatecheck").Trim().Split('\n').Select(l => l.Trim()));
    }
}
