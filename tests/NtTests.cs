using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using NT.Core.Actions;
using NT.Core.Network;
using Velberex.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>
/// Network Trigger from its start (<c>NT.Program.Main</c>, with <c>noupdatecheck</c>) in a HOME of its own, whose
/// Settings.json says the Welcome screen was shown, listens for wake packets on a free port and sends its own wake
/// packets to 127.0.0.1.
/// </summary>
public class NtTests
{
    private static string Home => System.Environment.GetEnvironmentVariable("HOME")!;

    private static string SettingsFile => Path.Combine(Home, ".config", "Velberex Tests", "Settings.json");

    /// <summary>The file that the script of <see cref="MarkerScript"/> writes to.</summary>
    private static string Marker => Path.Combine(Home, "marker");

    /// <summary>Writes Settings.json with <paramref name="events"/> as its event list; returns the wake port.</summary>
    private static int Seed(string events = "", bool welcomeShown = true, bool checkForUpdate = false, int port = 0)
    {
        if (port == 0) using (var probe = new UdpClient(0)) port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile)!);
        File.WriteAllText(SettingsFile, ("{'Session':{'WelcomeScreenShown':" + (welcomeShown ? "true" : "false") + "},'Startup':{'CheckForUpdate':" + (checkForUpdate ? "true" : "false") + "}," +
            $"'Advanced':{{'WakePort':{port},'WakeSendIp':'127.0.0.1'}},'Events':{{'List':[{events}]}}}}").Replace('\'', '"'));
        return port;
    }

    /// <summary>The JSON of an event; <paramref name="settings"/> and <paramref name="actions"/> may quote with '.</summary>
    private static string Event(string type, bool enabled, string settings, params string[] actions)
        => $"{{'$type':'{type}Event','Settings':{{'$type':'{type}EventSettings'{settings}}},'Config':{{'Enabled':{(enabled ? "true" : "false")},'Actions':[{string.Join(",", actions)}]}}}}".Replace('\'', '"');

    private static string Action(string type, string settings) => $"{{'$type':'{type}Action','Settings':{{'$type':'{type}ActionSettings',{settings}}}}}".Replace('\'', '"');

    /// <summary>An executable script that adds a line to <see cref="Marker"/> each time it runs; returns its path.</summary>
    private static string MarkerScript()
    {
        string script = Path.Combine(Home, "mark.sh");
        File.WriteAllText(script, $"#!/bin/sh\necho ran \"$@\" >> '{Marker}'\n");
        Process.Start("chmod", $"+x \"{script}\"")!.WaitForExit();
        return script;
    }

    private static void RunNT(Action<NT.Forms.Main> check)
    {
        Host.WhenOpen(check);
        NT.Program.Main();
    }

    private static void PumpUntil(Func<bool> done)
    {
        var stopwatch = Stopwatch.StartNew();
        while (!done() && stopwatch.ElapsedMilliseconds < 10000) Host.Pump(50);
    }

    private static T Find<T>(Control owner, string name) where T : Control => (T)owner.Controls.Find(name, true).Single();

    private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(owner)!;

    private static string Rows(ListView list, int column = 0) => string.Join("|", list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text));

    /// <summary>Shows the Actions tab of the selected event, as a user clicks it; with <paramref name="select"/> picks its first action.</summary>
    private static void ShowActions(NT.Forms.Main main, bool select = false)
    {
        Field<VerticalTabControl>(main, "tabEvent").ActiveVerticalTabPage = Field<VerticalTabPage>(main, "tabEvent_Actions");
        Host.Pump(200);
        if (select) Find<ListView>(main, "lvwActions").Items[0].Selected = true;
    }

    /// <summary>Picks the action at <paramref name="index"/> alone and runs it from the actions list's context menu.</summary>
    private static void RunAction(NT.Forms.Main main, int index = 0)
    {
        ShowActions(main);
        ListView actions = Find<ListView>(main, "lvwActions");
        actions.SelectedItems.Clear();
        actions.Items[index].Selected = true;
        main.tssGeneral.Text = "";
        Field<ContextMenuStrip>(main, "ctxActions").Show(main, Point.Empty);
        Field<ToolStripMenuItem>(main, "ctxActions_RunAction").PerformClick();
        PumpUntil(() => main.tssGeneral.Text.StartsWith("The "));
        Console.WriteLine(main.tssGeneral.Text);
    }

    /// <summary>Sends the magic packet of 11:22:33:44:55:66 to the wake listener's port on 127.0.0.1.</summary>
    private static void SendWake(int port)
    {
        byte[] packet = Enumerable.Repeat((byte)0xFF, 6).Concat(Enumerable.Repeat(new byte[] { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66 }, 16).SelectMany(b => b)).ToArray();
        using var udp = new UdpClient();
        udp.Send(packet, packet.Length, new IPEndPoint(IPAddress.Loopback, port));
    }

    /// <summary>Prints the title of the next message box and closes it unanswered, which counts as No.</summary>
    private static void CloseNextMessageBox()
    {
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            if (Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm") is not Form box) return;
            timer.Stop();
            Console.WriteLine(box.Text);
            box.Close();
        };
        timer.Start();
    }

    private static string[] Lines(string output) => output.Trim().Split('\n').Select(l => l.Trim()).ToArray();

    private static string[] RunProgram(string method) => Lines(Host.Run(Host.NewHome(), typeof(NtTests), method, "noupdatecheck"));

    public static void WakeRunsTheActionOfAnEnabledEvent()
    {
        int port = Seed(Event("Wake", false, ",'MacId':'11:22:33:44:55:66'", Action("Process", $"'Executable':'{MarkerScript()}'")));
        RunNT(main =>
        {
            // The event was off at start; the user ticks it on.
            Find<ListView>(main, "lvwEvents").Items[0].Checked = true;
            // An empty datagram first: the listener still hears the wake after it.
            using (var udp = new UdpClient()) udp.Send(new byte[0], 0, new IPEndPoint(IPAddress.Loopback, port));
            SendWake(port);
            PumpUntil(() => File.Exists(Marker) && Find<ListView>(main, "lvwEvent_History_List").Items.Count == 2);
            Console.WriteLine(File.Exists(Marker) ? "action ran" : "no action");
            Console.WriteLine(Rows(Find<ListView>(main, "lvwEvent_History_List"), 2).Split('|')[0].Split('.')[0]);
        });
        // The history is kept across sessions.
        NT.Program.App.Settings.Load(SettingsFile);
        Console.WriteLine(NT.Program.App.Settings.Events.List.Single().History.Count);
    }

    [Fact]
    public void AWakePacketTriggersTheWakeEventAndRunsItsAction()
        => Assert.Equal(new[] { "action ran", "Wake received and matched from IP 127", "2" }, RunProgram(nameof(WakeRunsTheActionOfAnEnabledEvent)));

    public static void ToggleTheWindow()
    {
        int port = Seed(Event("Wake", true, "", Action("App", $"'ActionToPerform':{(int)NetworkTriggerAction.ToggleMainWindow}")));
        RunNT(main =>
        {
            SendWake(port);
            PumpUntil(() => !main.Visible);
            Console.WriteLine(main.Visible ? "shown" : "hidden");
        });
    }

    [Fact]
    public void TheAppActionTogglesTheMainWindowWhenAWakeArrives()
        => Assert.Equal(new[] { "hidden" }, RunProgram(nameof(ToggleTheWindow)));

    public static void SendAWakeAndAPing()
    {
        Seed(Event("Wake", true, "", Action("Wake", "'MacId':'AA:BB:CC:DD:EE:FF','SendCount':3"), Action("Ping", "'Name':'Here','IpAddress':'127.0.0.1'")));
        using var receiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, 9)) { Client = { ReceiveTimeout = 2000 } }; // wake packets go to port 9
        RunNT(main =>
        {
            Assert.Equal("127.0.0.1", NT.Program.App.Settings.Advanced.WakeSendIp); // never the broadcast address
            RunAction(main);
            IPEndPoint? sender = null;
            Task<string> received = Task.Run(() => string.Join("|", Enumerable.Range(0, 4).Select(i =>
            {
                try { byte[] packet = receiver.Receive(ref sender); return $"{packet.Length} bytes, {BitConverter.ToString(packet, 6, 6)}"; }
                catch (SocketException) { return "no more"; }
            })));
            Console.WriteLine(received.Wait(10000) ? received.Result : "nothing");
            RunAction(main, 1);
            Console.WriteLine(Rows(Find<ListView>(main, "lvwActions"), 1));
        });
    }

    [RootFact]
    public void WakeDeviceSendsItsPacketsToTheAddressOfTheSettingsAndPingReportsTheReply()
        => Assert.Equal(new[] { "The Wake Device action was executed successfully.", "102 bytes, AA-BB-CC-DD-EE-FF|102 bytes, AA-BB-CC-DD-EE-FF|102 bytes, AA-BB-CC-DD-EE-FF|no more",
            "The Ping action was executed successfully.", "AA:BB:CC:DD:EE:FF|Here [127.0.0.1]" }, RunProgram(nameof(SendAWakeAndAPing)));

    public static void IgnoreOwnWakes()
    {
        // Listening on port 9, where the Wake action sends; "ignore own Wake actions" is on by default.
        Seed(Event("Wake", true, "", Action("Wake", "'MacId':'aa:bb:cc:dd:ee:0f','SendCount':3"), Action("Process", $"'Executable':'{MarkerScript()}'")), port: 9);
        RunNT(main =>
        {
            RunAction(main);
            Host.Pump(1500);
            Console.WriteLine(File.Exists(Marker) ? "fired" : "ignored");
            SendWake(9);
            PumpUntil(() => File.Exists(Marker));
            Console.WriteLine(File.Exists(Marker) ? "fired" : "ignored");
        });
    }

    [RootFact]
    public void EachOwnWakePacketIsIgnoredAndAnOutsideOneFiresTheEvent()
        => Assert.Equal(new[] { "The Wake Device action was executed successfully.", "ignored", "fired" }, RunProgram(nameof(IgnoreOwnWakes)));

    public static void PingRunsTheAction()
    {
        Seed(Event("Ping", true, "", Action("Process", $"'Executable':'{MarkerScript()}'")));
        RunNT(main =>
        {
            Console.WriteLine(new Ping().Send(IPAddress.Loopback, 2000).Status);
            PumpUntil(() => File.Exists(Marker));
            Console.WriteLine(File.Exists(Marker) ? "action ran" : "no action");
        });
    }

    /// <summary>A raw ICMP socket and a port below 1024 need root.</summary>
    public sealed class RootFactAttribute : FactAttribute
    {
        public RootFactAttribute()
        {
            if (System.Environment.UserName != "root") Skip = "Needs root (a raw ICMP socket or port 9).";
        }
    }

    [RootFact]
    public void APingTriggersThePingEventAndRunsItsAction()
        => Assert.Equal(new[] { "Success", "action ran" }, RunProgram(nameof(PingRunsTheAction)));

    public static void AddRenameDisableAndRemove()
    {
        Seed();
        RunNT(main =>
        {
            ListView events = Find<ListView>(main, "lvwEvents"), actions = Find<ListView>(main, "lvwActions");
            ToolStripItem addWake = Field<ToolStripDropDownItem>(main, "tbrEvents_Add").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Wake");
            addWake.PerformClick();
            Find<Control>(main, "txtEvent_Name").Text = "Desk PC";
            CloseNextMessageBox();
            addWake.PerformClick(); // the edition allows one event
            ShowActions(main);
            ToolStripDropDownItem addAction = Field<ToolStripDropDownItem>(main, "tbrActions_Add");
            addAction.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Filesystem").DropDownItems[0].PerformClick();
            actions.Items[0].Checked = false;
            BaseAction action = NT.Program.App.Settings.Events.List.Single().Config.Actions.Single();
            Console.WriteLine($"{Rows(events)};{Rows(events, 1)};{Rows(actions)};{action.Config.Enabled}");

            Field<ToolStripItem>(main, "tbrActions_Remove").PerformClick();
            Field<ToolStripItem>(main, "tbrEvents_Remove").PerformClick();
            Console.WriteLine($"{events.Items.Count};{NT.Program.App.Settings.Events.List.Count}");
        });
    }

    [Fact]
    public void EventsAndActionsAreAddedRenamedDisabledAndRemoved()
        => Assert.Equal(new[] { "Event Limit", "Desk PC;1;Process;False", "0;0" }, RunProgram(nameof(AddRenameDisableAndRemove)));

    public static void RunManuallyAndKeep()
    {
        Seed(Event("Wake", true, "", Action("Process", $"'Executable':'{MarkerScript()}','Arguments':'one two'")));
        RunNT(main =>
        {
            RunAction(main);
            PumpUntil(() => File.Exists(Marker));
            Console.WriteLine(File.Exists(Marker) ? File.ReadAllText(Marker).Trim() : "no action");
        });
        // The event and its action were saved at exit and read back.
        NT.Program.App.Settings.Load(SettingsFile);
        Console.WriteLine(((ProcessActionSettings)NT.Program.App.Settings.Events.List.Single().Config.Actions.Single().Settings).Executable == Path.Combine(Home, "mark.sh"));
    }

    [Fact]
    public void AnActionRunsManuallyAndIsSavedWithItsEvent()
        => Assert.Equal(new[] { "The Process action was executed successfully.", "ran one two", "True" }, RunProgram(nameof(RunManuallyAndKeep)));

    public static void MoveAWindow()
    {
        Seed(Event("Wake", true, "", Action("WindowState", "'WindowTitle':'NT Probe','ActionToPerform':3,'Position_Location':{'X':140,'Y':90},'Position_Size':{'Width':300,'Height':150}")));
        RunNT(main =>
        {
            using var probe = new Form { Text = "NT Probe", StartPosition = FormStartPosition.Manual, Location = new Point(10, 10), ClientSize = new Size(200, 100) };
            probe.Show();
            Host.Pump(300);
            RunAction(main);
            Host.Pump(300);
            Console.WriteLine(probe.Location);
            // Selected again, the editor fills its drop-down anew.
            RunAction(main);
            Console.WriteLine(Find<Velberex.Windows.Forms.Controls.Metro.MetroComboBox>(main, "cboAction").Items.Count);
        });
    }

    [Fact]
    public void WindowStateMovesAWindowThroughTheWindowsApi()
        => Assert.Equal(new[] { "The Window State action was executed successfully.", "{X=140,Y=90}", "The Window State action was executed successfully.", "5" }, RunProgram(nameof(MoveAWindow)));

    public static void PowerOff()
    {
        // Power calls go to the win32 stand-in, which only writes this log; the shutdown tool is never used.
        string log = Path.Combine(Home, "power.log");
        System.Environment.SetEnvironmentVariable("VELBEREX_WIN32_LOG", log);
        Directory.SetCurrentDirectory(Home);
        // Sleep, with the shutdown tool on as by default, comes first: it suspends (Mono's SetSuspendState does nothing) and never shuts down.
        int port = Seed(Event("Wake", true, "", Action("SystemPower", "'PowerAction':65"), Action("SystemPower", "'UseShutdownTool':false,'PowerAction':8")));
        RunNT(main =>
        {
            Assert.False(((SystemPowerActionSettings)NT.Program.App.Settings.Events.List.Single().Config.Actions.Last().Settings).UseShutdownTool);
            ShowActions(main, true);
            Field<ContextMenuStrip>(main, "ctxActions").Show(main, Point.Empty);
            Console.WriteLine(Field<ToolStripMenuItem>(main, "ctxActions_RunAction").Enabled ? "can run by hand" : "no manual run");
            SendWake(port);
            PumpUntil(() => File.Exists(log));
            Console.Write(File.ReadAllText(log));
            Console.WriteLine(NT.Program.App.Settings.Events.List.Single().History.First(h => h.Text.StartsWith("[Action]")).Text);
        });
    }

    [Fact]
    public void SystemPowerOnlyWritesThePowerOffToTheStandInLog()
        => Assert.Equal(new[] { "no manual run", "ExitWindowsEx flags=0x00000008 reason=0x00040000", "[Action] SetSuspendState: Sleep" }, RunProgram(nameof(PowerOff)));

    public static void GatedEventMonitor()
    {
        Seed();
        RunNT(main =>
        {
            CloseNextMessageBox();
            main.mnuTools_EventMonitor.PerformClick();
            Console.WriteLine(Application.OpenForms.OfType<NT.Forms.EventMonitor>().Any() ? "monitor open" : "no monitor");
        });
    }

    [Fact]
    public void TheUserEditionHasNoEventMonitor()
        => Assert.Equal(new[] { "Event Monitor", "no monitor" }, RunProgram(nameof(GatedEventMonitor)));

    public static void AddAndRemoveDevices()
    {
        Seed();
        RunNT(main =>
        {
            main.mnuTools_Devices.PerformClick();
            NT.Forms.Devices devices = Application.OpenForms.OfType<NT.Forms.Devices>().Single();
            foreach (string name in new[] { "Desk PC", "Laptop" })
            {
                Field<ToolStripItem>(devices, "tbrDevices_Add").PerformClick();
                Find<Control>(devices, "txtProperties_Name").Text = name;
                Find<Control>(devices, "txtProperties_MacId").Text = name == "Laptop" ? "" : "AA:BB:CC:DD:EE:FF";
            }
            Field<ToolStripItem>(devices, "tbrDevices_Remove").PerformClick();
            Console.WriteLine(Rows(Find<ListView>(devices, "lvwDevices")));
        });
        NT.Program.App.Settings.Load(SettingsFile);
        Console.WriteLine(string.Join("|", NT.Program.App.Settings.Devices.List.Select(d => $"{d.Name} {d.MacId}")));
    }

    [Fact]
    public void DevicesAreAddedRemovedAndKept()
        => Assert.Equal(new[] { "Desk PC", "Desk PC AA:BB:CC:DD:EE:FF" }, RunProgram(nameof(AddAndRemoveDevices)));

    public static void ChangeASetting()
    {
        Seed();
        RunNT(main =>
        {
            main.mnuTools_Settings.PerformClick();
            NT.Forms.Settings settings = Application.OpenForms.OfType<NT.Forms.Settings>().Single();
            Find<CheckBox>(settings, "chkEvents_IgnoreOwnWakeActions").Checked = false;
            settings.Close();
        });
        NT.Program.App.Settings.Load(SettingsFile);
        Console.WriteLine(NT.Program.App.Settings.Events.IgnoreOwnWakeActions);
    }

    [Fact]
    public void SettingsChangesAreKept()
        => Assert.Equal(new[] { "False" }, RunProgram(nameof(ChangeASetting)));

    public static void FirstRun()
    {
        Seed(welcomeShown: false);
        Host.WhenOpen<NT.Forms.Welcome>(welcome =>
        {
            CheckBox check = Find<CheckBox>(welcome, "chkCheckForUpdates");
            Console.WriteLine(check.Text);
            check.Checked = false; // no update check: this machine has no update server
            Host.WhenOpen<NT.Forms.Main>(main => { });
        });
        NT.Program.Main();
        NT.Program.App.Settings.Load(SettingsFile);
        Console.WriteLine($"{NT.Program.App.Settings.Session.WelcomeScreenShown};{NT.Program.App.Settings.Startup.CheckForUpdate}");
    }

    [Fact]
    public void TheWelcomeScreenShowsOnTheFirstRunOnly()
        => Assert.Equal(new[] { "Check For &Updates Every 7 Days", "True;False" }, RunProgram(nameof(FirstRun)));

    public static void ListenModeAndTray()
    {
        int port = Seed(Event("Wake", true, "", Action("Process", $"'Executable':'{MarkerScript()}'")));
        RunNT(main =>
        {
            main.ctxListenMode_WakeEvents.PerformClick();
            SendWake(port);
            Host.Pump(1000);
            Console.WriteLine($"{main.ctxListenMode_WakeEvents.Checked};{WakeListener.IsListening};{File.Exists(Marker)}");
            main.ctxSystray_EnabledEvents_Wake.PerformClick();
            SendWake(port);
            PumpUntil(() => File.Exists(Marker));
            Console.WriteLine($"{main.ctxSystray_EnabledEvents_Wake.Checked};{WakeListener.IsListening};{File.Exists(Marker)}");
        });
    }

    [Fact]
    public void WakeListeningIsSwitchedFromTheListenModeAndTrayMenus()
        => Assert.Equal(new[] { "False;False;False", "True;True;True" }, RunProgram(nameof(ListenModeAndTray)));

    public static void LeaveSettingsOpen()
    {
        Seed();
        RunNT(main => main.mnuTools_Settings.PerformClick());
    }

    public static void ReopenedWindows() => RunNT(main => Console.WriteLine(string.Join("|", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name))));

    [Fact]
    public void WindowsOpenAtExitOpenAgainAtStart()
    {
        string home = Host.NewHome();
        Host.Run(home, typeof(NtTests), nameof(LeaveSettingsOpen), "noupdatecheck");
        Assert.Equal(new[] { "Settings|Main" }, Lines(Host.Run(home, typeof(NtTests), nameof(ReopenedWindows), "noupdatecheck")));
    }

    public static void HelpWindows()
    {
        Seed();
        RunNT(main =>
        {
            Host.WhenOpen<AboutForm>(about => Console.WriteLine(about.Text));
            Field<ToolStripItem>(main, "mnuHelp_About").PerformClick();
            Field<ToolStripItem>(main, "mnuHelp_Debugging_Diagnostics").PerformClick();
            Field<ToolStripItem>(main, "mnuTools_Log").PerformClick();
            Console.WriteLine(string.Join("|", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
        });
    }

    [Fact]
    public void AboutDiagnosticsAndLogOpen()
        => Assert.Equal(new[] { "About", "Main|DiagnosticsForm|LogViewer" }, RunProgram(nameof(HelpWindows)));

    public static void PickAndEndAProcess()
    {
        // A copy of sleep under a name of its own, so that only this process can match.
        string name = "ntsleep" + Guid.NewGuid().ToString("N").Substring(0, 6), copy = Path.Combine(Home, name);
        File.Copy("/bin/sleep", copy);
        Process.Start("chmod", $"+x \"{copy}\"")!.WaitForExit();
        using Process sleeper = Process.Start(copy, "60")!;
        Seed(Event("Wake", true, "", Action("Process", "'TerminateIfAlreadyRunning':false")));
        RunNT(main =>
        {
            ShowActions(main, true);
            Host.WhenOpen<NT.Forms.ProcessList>(list =>
            {
                PumpUntil(() => Find<ListView>(list, "lvwProcesses").Items.Cast<ListViewItem>().Any(i => i.Text == name));
                Find<ListView>(list, "lvwProcesses").Items.Cast<ListViewItem>().First(i => i.Text == name).Selected = true;
                Field<Footer>(list, "footer").OKButton.PerformClick();
            });
            Find<Button>(main, "cmdListProcesses").PerformClick();
            Find<CheckBox>(main, "chkTerminateIfAlreadyRunning").Checked = true;
            Find<CheckBox>(main, "chkForcefullyTerminate").Checked = true;
            Console.WriteLine(Find<Control>(main, "txtProcessName").Text == name);
            RunAction(main);
            Console.WriteLine(sleeper.WaitForExit(5000) ? "ended" : "still running");
        });
    }

    [Fact]
    public void AProcessPickedFromTheListIsEndedByTheAction()
        => Assert.Equal(new[] { "True", "The Process action was executed successfully.", "ended" }, RunProgram(nameof(PickAndEndAProcess)));

    public static void StartupUpdateCheck()
    {
        Seed(checkForUpdate: true);
        RunNT(main =>
        {
            Host.WhenOpen<Velberex.Windows.Forms.Framework.Update.UpdateAvailable>(update => Console.WriteLine(Field<Control>(update, "labNewVersion").Text));
            PumpUntil(() => main.tssGeneral.Text.StartsWith("An update"));
            Console.WriteLine(main.tssGeneral.Text);
        });
    }

    [Fact]
    public void TheUpdateCheckAtStartFindsTheNewerVersion()
    {
        using NsaTests.StandIn server = new();
        Assert.Equal(new[] { "1.1.0.0", "An update is available for Network Trigger; please use the Check for Update item in the Help menu to update..." },
            Lines(Host.Run(Host.NewHome(), typeof(NtTests), nameof(StartupUpdateCheck), $"updateurl={server.Url}products/network-trigger/update/update.cat.huu")));
    }
}
