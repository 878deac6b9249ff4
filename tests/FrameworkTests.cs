using System.IO;
using System.Text.Json;
using Velberex;
using Velberex.Exceptions;
using Velberex.Exceptions.Services;
using Velberex.Windows.Forms;
using Velberex.Windows.Forms.Framework.Exceptions;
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
        // Queued from Shown so the action runs from the message loop once the window is fully up;
        // closing the form is what lets app.Run return.
        form.Shown += (s, e) => form.BeginInvoke((Action)(() => { action(form); form.Close(); }));
        app.Run(form);
    }

    public static void MoveWindow(string x)
    {
        var app = Start();
        RunWindow(app, form =>
        {
            // The first run prints the starting position. The second run prints the 123 and 420
            // that the first run saved, and its own move to 150 is not checked.
            Console.WriteLine($"{form.Location.X},{form.Size.Width}");
            form.Location = new Point(int.Parse(x), 40);
            form.Size = new Size(420, 310);
        }, form =>
        {
            // Both handlers are attached before Run, because ApplyMetrics fires before Shown:
            // "Custom: 7" comes first in the second run's output.
            form.ApplyMetrics += (s, e) => Console.WriteLine("Custom: " + e.GetCustomValue("Opened", 0));
            form.StoreMetrics += (s, e) => e.Custom["Opened"] = 7;
        });
        // The metrics file keys the window by its Name, "Probe", so the two runs must keep the
        // same Name.
        Console.WriteLine(app.Paths.MetricsFile.ReadAllText().Contains("Form-Probe"));
    }

    [Fact]
    public void WindowMetricsAreSavedAndRestoredOnTheNextStart()
    {
        string home = Host.NewHome();
        // Both runs share one HOME, so the second one reads the metrics file that the first one
        // wrote.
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
            // The handler has to be in place before ShowAbout opens the box.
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
            // Keeps pumping so the command can arrive and run on the window's thread before the
            // form closes.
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
            // Gives the running copy time to handle the AlreadyRunning command before its log is
            // read.
            Host.Pump(500);
            Console.WriteLine(second.ExitCode);
            Console.WriteLine(app.Log.Items.Any(i => i.Text == "Executing the 'Application.AlreadyRunning' command."));
        });
    }

    [Fact]
    public void ASecondCopyTellsTheRunningOneAndExitsWithAlreadyRunning()
        => Assert.Equal(new[] { "3", "True" },
            Host.Run(Host.NewHome(), typeof(FrameworkTests), nameof(SecondCopy)).Trim().Split('\n').Select(l => l.Trim()));

    public static void Expired()
    {
        var app = new WindowsFramework<TestPaths, TestSettings>();
        app.Options.ExpiryDate = DateTime.Now.AddDays(-1);
        // Registered before Initialize, which raises the alert and ends the process, so "Still
        // running" never prints.
        Host.WhenOpen<Form>(alert => Console.WriteLine("Alert"));
        app.Initialize();
        Console.WriteLine("Still running");
    }

    /// <summary>
    /// Expired ends its own process, so it runs as a child to read the exit code (2).
    /// </summary>
    public static void StartExpired()
    {
        using Process expired = Process.Start(new ProcessStartInfo("mono", $"\"{typeof(Host).Assembly.Location}\" {typeof(FrameworkTests).FullName} {nameof(Expired)}") { UseShellExecute = false })!;
        expired.WaitForExit();
        Console.WriteLine(expired.ExitCode);
    }

    [Fact]
    public void AnExpiredCopyAlertsAndExitsWithExpired()
        => Assert.Equal(new[] { "Alert", "2" },
            Host.Run(Host.NewHome(), typeof(FrameworkTests), nameof(StartExpired)).Trim().Split('\n').Select(l => l.Trim()));

    public static void SafeModeAtLaunch()
    {
        // Xvfb lets keys go when its last client leaves: this program is one while xdotool holds Ctrl+Shift.
        using Form client = new();
        // Creating the handle makes this process an X client before the keys go down.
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
            // The keys are released even if Start throws; otherwise Ctrl+Shift stays held on the
            // display.
            Process.Start("xdotool", "keyup ctrl+shift")!.WaitForExit();
        }
    }

    [Fact]
    public void CtrlShiftHeldAtLaunchBringsUpTheSafeModeForm()
        => Assert.Contains("SafeModeForm: Velberex Tests", Host.Run(Host.NewHome(), typeof(FrameworkTests), nameof(SafeModeAtLaunch)));

    public static void UnhandledException(string url)
    {
        var app = new WindowsFramework<TestPaths, TestSettings>();
        app.Exceptions.CaptureMode = CaptureMode.ShowUiAlert;
        app.Exceptions.Service = new GitHubProxyWindowsExceptionService("IxveMex", "Uninstall-List", "<exception-service-secret>", "user-1") { ScriptUrl = url + "api/github" };
        app.Initialize();
        var form = new Form();
        // Thrown from a paint, out of the window's message handling: an unhandled exception of the UI thread.
        bool thrown = false;
        // Only the first paint throws. Later repaints draw normally instead of opening another
        // viewer.
        form.Paint += (s, e) => { if (!thrown) { thrown = true; throw new InvalidOperationException("Boom"); } };
        Host.WhenOpen<ExceptionViewer>(viewer =>
        {
            // Registered before the click, since sending the report opens a ServerResponse window.
            Host.WhenOpen<ServerResponse>(_ => { });
            viewer.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "&Send Report").PerformClick();
            Console.WriteLine($"{viewer.SubmissionResult.Success}|{viewer.SubmissionResult.Url}");
            // Queued so the viewer handler returns first; closing the form ends app.Run.
            form.BeginInvoke((Action)form.Close);
        });
        app.Run(form);
    }

    [Fact]
    public void AnUnhandledExceptionOpensTheViewerWhichSendsTheReportToTheProxy()
    {
        string home = Host.NewHome();
        using NsaTests.StandIn server = new("--reports", Path.Combine(home, "reports"));
        // Split at the first '|' only, so any '|' inside the JSON that follows stays intact.
        string[] result = Host.Run(home, typeof(FrameworkTests), nameof(UnhandledException), server.Url).Trim().Split(new[] { '|' }, 2);

        Assert.Equal("True", result[0]);
        using JsonDocument created = JsonDocument.Parse(result[1]);
        string kept = File.ReadAllText(created.RootElement.GetProperty("file").GetString()!);
        Assert.Contains("Boom", kept);
        Assert.Contains("System Information", kept);
        Assert.Contains("user-1", kept);
    }
}
