using Velberex;
using Velberex.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>
/// The Windows Forms framework as a program joins it: WindowsFramework, Initialize, Run and Shutdown, each in a program of
/// its own (<see cref="Host"/>).
/// </summary>
public class FrameworkTests
{
    private static WindowsFramework<TestPaths, TestSettings> Start(SafeModeState safeMode = SafeModeState.Inactive)
    {
        var app = new WindowsFramework<TestPaths, TestSettings>();
        app.Information.Logo = "Flash";
        app.Options.SafeMode.State = safeMode;
        app.Initialize();
        return app;
    }

    /// <summary>Runs <paramref name="action"/> once the window is up, then closes it.</summary>
    private static void RunWindow(WindowsFramework<TestPaths, TestSettings> app, Action<MaterialForm> action, Action<MaterialForm>? setup = null)
    {
        var form = new MaterialForm { Name = "Probe", Text = "Probe", StartPosition = FormStartPosition.Manual };
        setup?.Invoke(form);
        form.Shown += (s, e) => form.BeginInvoke((Action)(() => { action(form); form.Close(); }));
        app.Run(form);
    }

    public static void MoveWindow(string x)
    {
        var app = Start();
        RunWindow(app, form =>
        {
            Console.WriteLine($"{form.Location.X},{form.Size.Width}");
            form.Location = new Point(int.Parse(x), 40);
            form.Size = new Size(420, 310);
        }, form =>
        {
            form.ApplyMetrics += (s, e) => Console.WriteLine("Custom: " + e.GetCustomValue("Opened", 0));
            form.StoreMetrics += (s, e) => e.Custom["Opened"] = 7;
        });
        Console.WriteLine(app.Paths.MetricsFile.ReadAllText().Contains("Form-Probe"));
    }

    [Fact]
    public void WindowMetricsAreSavedAndRestoredOnTheNextStart()
    {
        string home = Host.NewHome();
        string[] first = Host.Run(home, typeof(FrameworkTests), nameof(MoveWindow), "123").Trim().Split('\n');
        Assert.Equal("True", first.Last().Trim());
        string[] second = Host.Run(home, typeof(FrameworkTests), nameof(MoveWindow), "150").Trim().Split('\n');
        Assert.Equal("Custom: 7", second[0].Trim());
        Assert.Equal("123,420", second[1].Trim());
    }

    public static void ShowAbout()
    {
        var app = Start();
        app.Information.Edition = Edition.Enterprise;
        RunWindow(app, form =>
        {
            Host.WhenOpen<AboutForm>(about => Console.WriteLine(about.Controls.Find("labEdition", true).Single().Text));
            app.Forms.ShowAbout(form);
        });
    }

    [Fact]
    public void AboutBoxShowsTheEdition()
        => Assert.Contains("Enterprise Edition", Host.Run(Host.NewHome(), typeof(FrameworkTests), nameof(ShowAbout)));

    public static void MessageFromASecondCopy()
    {
        var app = new WindowsFramework<TestPaths, TestSettings>();
        app.Channels.Enabled = true;
        app.Initialize();
        RunWindow(app, form =>
        {
            app.Commands.AddCommand("Test.Ping", () =>
            {
                Console.WriteLine("Ping on the window's thread: " + !form.InvokeRequired);
                return Commands.CommandResult.Successful;
            });
            // What a second copy of the program does when it finds this one running.
            Console.WriteLine(new Channels { Framework = app }.WriteFrameworkMessage("Test.Ping"));
            Host.Pump(1000);
        });
    }

    [Fact]
    public void MessageFromASecondCopyRunsItsCommandOnTheWindowsThread()
        => Assert.Equal(new[] { "True", "Ping on the window's thread: True" },
            Host.Run(Host.NewHome(), typeof(FrameworkTests), nameof(MessageFromASecondCopy)).Trim().Split('\n').Select(l => l.Trim()));

    public static void SecondCopy()
    {
        var app = new WindowsFramework<TestPaths, TestSettings>();
        app.Channels.Enabled = true;
        app.Initialize();
        RunWindow(app, form =>
        {
            // Another program of the same product and HOME, started while this one runs.
            using Process second = Process.Start(new ProcessStartInfo("mono", $"\"{typeof(Host).Assembly.Location}\" {typeof(FrameworkTests).FullName} {nameof(ShowAbout)}") { UseShellExecute = false })!;
            second.WaitForExit();
            Host.Pump(500);
            Console.WriteLine(second.ExitCode);
            Console.WriteLine(app.Log.Items.Any(i => i.Text == "Executing the 'Application.AlreadyRunning' command."));
        });
    }

    [Fact]
    public void ASecondCopyTellsTheRunningOneAndExitsWithAlreadyRunning()
        => Assert.Equal(new[] { "3", "True" },
            Host.Run(Host.NewHome(), typeof(FrameworkTests), nameof(SecondCopy)).Trim().Split('\n').Select(l => l.Trim()));

    public static void SafeModeAtLaunch()
    {
        // Xvfb lets keys go when its last client leaves: this program is one while xdotool holds Ctrl+Shift.
        using Form client = new();
        _ = client.Handle;
        Process.Start("xdotool", "keydown ctrl+shift")!.WaitForExit();
        try
        {
            Host.WhenOpen<SafeModeForm>(form => Console.WriteLine("SafeModeForm: " + form.Text));
            var app = Start();
            Console.WriteLine(app.Options.SafeMode.SafeModeAction);
        }
        finally
        {
            Process.Start("xdotool", "keyup ctrl+shift")!.WaitForExit();
        }
    }

    [Fact]
    public void CtrlShiftHeldAtLaunchBringsUpTheSafeModeForm()
        => Assert.Contains("SafeModeForm: Velberex Tests", Host.Run(Host.NewHome(), typeof(FrameworkTests), nameof(SafeModeAtLaunch)));
}
