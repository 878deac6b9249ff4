/*
 * Tests the core framework as a program uses it. Checks that need Initialize run through Host.Run:
 * a public static method here is started by name in its own process with a fresh HOME, and the
 * test asserts on what it prints. Checks that skip Initialize run in this process. Settings only
 * persist between two runs given the same home.
 */
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using Velberex;
using Velberex.Exceptions;
using Velberex.Exceptions.Services;
using Velberex.Network.WakeOnLan;
using Xunit;

namespace Tests;

public class TestPaths : Paths
{
    /// <summary>
    /// Exception reports go to a loopback address.
    /// </summary>
    public override UrlRef? ExceptionUrl => (UrlRef)"http://127.0.0.1:9/api/github";
}

public class TestSettings : Settings
{
    public string Greeting { get; set; } = "Hello";
}

public class JsonHolder
{
    public Color Colour { get; set; }
    public Point Where { get; set; }
    public FileRef File { get; set; }
}

/// <summary>
/// The core framework as the programs use it; what needs Initialize runs in a program of its own (<see cref="Host"/>).
/// </summary>
public class CoreTests
{
    /// <summary>
    /// Settings, Options, CommandLine and Update are read only after Initialize has run.
    /// </summary>
    private static Framework<TestPaths, TestSettings> Start()
    {
        var app = new Framework<TestPaths, TestSettings>();
        app.Initialize();
        return app;
    }

    /// <summary>
    /// Prints the greeting as it was loaded, then replaces it. Shutdown is what lets the next
    /// process with the same HOME read the new value.
    /// </summary>
    public static void SaveGreeting(string greeting)
    {
        var app = Start();
        Console.WriteLine(app.Settings.Greeting);
        app.Settings.Greeting = greeting;
        app.Shutdown();
    }

    [Fact]
    public void ChangedSettingIsReadBackByTheNextStart()
    {
        // Both runs share one home. The first prints the default "Hello" and stores "Bonjour",
        // which the second then prints.
        string home = Host.NewHome();
        Assert.Equal("Hello", Host.Run(home, typeof(CoreTests), nameof(SaveGreeting), "Bonjour").Trim());
        Assert.Equal("Bonjour", Host.Run(home, typeof(CoreTests), nameof(SaveGreeting), "Hallo").Trim());
    }

    public static void CorruptSettings()
    {
        // This is the application-data folder under this process's HOME, written before Start so
        // that loading meets the malformed file.
        string data = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Velberex Tests");
        System.IO.Directory.CreateDirectory(data);
        System.IO.File.WriteAllText(System.IO.Path.Combine(data, "Settings.json"), "{ not json");
        Console.WriteLine(Start().Settings.Greeting);
    }

    [Fact]
    public void UnreadableSettingsFileLeavesTheDefaults()
        => Assert.Equal("Hello", Host.Run(Host.NewHome(), typeof(CoreTests), nameof(CorruptSettings)).Trim());

    public static void ReadCommandLine()
    {
        var app = new Framework<TestPaths, TestSettings>();
        // Set before Initialize so the command line can override it: "/noplugins" turns
        // LoadInstantiate into Disabled.
        app.Plugins.Mode = PluginMode.LoadInstantiate;
        app.Initialize();
        Console.WriteLine(string.Join(",", app.Options.SingleInstance, app.Plugins.Mode, app.Options.SafeMode.State,
            app.CommandLine.Contains("absent", "safe"), app.CommandLine.GetValue<int>("delay"), app.CommandLine.GetValue("mutextimeout", 7)));
    }

    /// <summary>
    /// Traced: "-nomutex" gives SingleInstance False and "safe" makes SafeMode Active. Contains is
    /// True because one of its two names is present. "delay=20" gives 20, and "mutextimeout:soon"
    /// is no int, so the default 7 comes back. Switches are read with "-", "/" or no prefix, and
    /// values with "=" or ":".
    /// </summary>
    [Fact]
    public void CommandLineSwitchesAndValuesReachTheFramework()
        => Assert.Equal("False,Disabled,Active,True,20,7",
            Host.Run(Host.NewHome(), typeof(CoreTests), nameof(ReadCommandLine), "-nomutex", "/noplugins", "safe", "delay=20", "mutextimeout:soon").Trim());

    [Fact]
    public void HashesMatchKnownVectors()
    {
        // Expected value is the SHA-256 digest of "abc" in lowercase hex.
        Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", Cryptography.Hash("abc", Velberex.HashAlgorithm.Sha256));
    }

    [Fact]
    public async Task FilesAreWrittenRecognisedAndNamedAsAsked()
    {
        string file = System.IO.Path.GetTempFileName();
        // Four bytes: two zeros, then 0x89 and 'P' at offset 2.
        await ((Base64)Convert.ToBase64String(new byte[] { 0, 0, 0x89, (byte)'P' })).WriteFileAsync(file);
        // A signature set at an offset is looked for there.
        var format = new Velberex.FileFormats.FileFormat(Velberex.FileFormats.MetaFormat.Unknown, new[] { "png" }, "PNG");
        format.BinaryIndentifiers.Add(new Velberex.FileFormats.BinarySequence(new byte[] { 0x89, (byte)'P' }, 2));
        Assert.True(format.HasBinaryIndentifier(file));
        // A failed write reaches the caller.
        await Assert.ThrowsAnyAsync<System.IO.IOException>(() => ((Base64)"AAAA").WriteFileAsync(file + "/inside-a-file"));
        // %ALLUSERSPROFILE% expands to the common application-data folder.
        Assert.Equal(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "/x", Updater.EncodeLocationCodes("%ALLUSERSPROFILE%/x"));
    }

    [Fact]
    public void EncryptedObjectComesBackOnlyWithItsPassword()
    {
        byte[] encrypted = Serialize.SerializeToBinaryCompressedEncryptedBytes(new List<string> { "secret settings" }, SymmetricAlgorithmType.AES, "pw");
        Assert.Equal(new List<string> { "secret settings" }, Serialize.DeserializeFromBinaryCompressedEncryptedBytes<List<string>>(encrypted, SymmetricAlgorithmType.AES, "pw"));
        // The same bytes with another password fail with a cryptographic error instead of yielding
        // a different list.
        Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => Serialize.DeserializeFromBinaryCompressedEncryptedBytes<List<string>>(encrypted, SymmetricAlgorithmType.AES, "other"));
    }

    public static void JsonRoundTrip()
    {
        // Only Initialize is needed here; it is why Color, Point and FileRef serialize as plain
        // strings.
        Start();
        string json = Json.Serialize(new JsonHolder { Colour = Color.FromArgb(128, 1, 2, 3), Where = new Point(3, 4), File = (FileRef)"/tmp/x.txt" });
        JsonHolder back = Json.Deserialize<JsonHolder>(json);
        Console.WriteLine(json);
        Console.WriteLine($"{back.Colour.ToArgb() == Color.FromArgb(128, 1, 2, 3).ToArgb()},{back.Where},{back.File.Location}");
    }

    [Fact]
    public void JsonGoesThroughTheRegisteredCustomTypes()
    {
        // Line one is the JSON and line two the round-trip check. Alpha 128 and 1, 2, 3 are
        // written as "#80010203".
        string[] lines = Host.Run(Host.NewHome(), typeof(CoreTests), nameof(JsonRoundTrip)).Trim().Split('\n');
        Assert.Equal("{\"Colour\":\"#80010203\",\"Where\":\"3,4\",\"File\":\"/tmp/x.txt\"}", lines[0].Trim());
        Assert.Equal("True,{X=3,Y=4},/tmp/x.txt", lines[1].Trim());
    }

    [Fact]
    public void WakePacketIsDecodedBackToItsMac()
    {
        using UdpClient listener = new(new IPEndPoint(IPAddress.Loopback, 0));
        // Port 0 lets the OS pick a free port; the packet is aimed at it.
        var packet = new WakePacket("01-23-45-67-89-AB") { Ip = IPAddress.Loopback, Port = ((IPEndPoint)listener.Client.LocalEndPoint!).Port };

        Assert.Equal((true, null), packet.SendWake(1, WakeOptions.WakeViaDirectMessage));
        IPEndPoint? from = null;
        // Blocks until the packet sent above arrives.
        byte[] data = listener.Receive(ref from);

        var (decoded, error) = Velberex.Network.WakeOnLan.Utility.DecodePacket(data, data.Length);
        Assert.Equal("01:23:45:67:89:AB", decoded?.MacId);
        // Decoding only the first 60 bytes of the packet yields no result.
        Assert.Null(Velberex.Network.WakeOnLan.Utility.DecodePacket(data, 60).Item1);
        // A MAC written without separators is rejected.
        Assert.False(new WakePacket("0123456789AB").IsValid(WakeOptions.WakeViaDirectMessage).Item1);
    }

    public static void DecideUpdate(string version, string field)
    {
        var app = Start();
        app.Update.VersionField = (CheckVersionField)Enum.Parse(typeof(CheckVersionField), field);
        // Feeds a catalog JSON holding only AppVersion and waits for the decision.
        var (canContinue, error) = app.Update.UpdaterService!.ProcessUpdateInformation($"{{\"AppVersion\":\"{version}\"}}").Result;
        Console.WriteLine($"{canContinue},{error}");
    }

    [Fact]
    public void UpdaterStartsOnlyForANewerCatalogVersion()
    {
        string home = Host.NewHome();
        // "99.0" is newer than the running file version, so the updater may continue. "0.1" is
        // older, and text that is no version gives False with an error message.
        Assert.StartsWith("True", Host.Run(home, typeof(CoreTests), nameof(DecideUpdate), "99.0", "FileVersion"));
        Assert.StartsWith("False", Host.Run(home, typeof(CoreTests), nameof(DecideUpdate), "0.1", "AssemblyVersion"));
        Assert.Matches("^False,.+", Host.Run(home, typeof(CoreTests), nameof(DecideUpdate), "not a version", "FileVersion"));
    }

    public static void ExceptionReport()
    {
        // Paths that name no exception URL: the service takes the script URL from its initializer.
        new Framework<Paths, TestSettings>().Initialize();
        // The Paths type names no exception URL, so ScriptUrl is set here.
        var service = new GitHubProxyExceptionService("owner", "repo", "token", "user") { ScriptUrl = "http://127.0.0.1:9/api/github" };
        var thrown = new InvalidOperationException("Outer", new ArgumentException("Inner"));
        // A null Data value must still show in the report, as "<null>".
        thrown.Data["Setting"] = null;
        var (success, error, body) = service.PrepareReport(ExceptionContainer.FromException(thrown));
        Console.WriteLine($"{success},{error}");
        Console.WriteLine(body);
    }

    [Fact]
    public void ExceptionReportHoldsTheExceptionChain()
    {
        // Splits at the first newline only, so a body spanning several lines stays one JSON
        // document.
        string[] lines = Host.Run(Host.NewHome(), typeof(CoreTests), nameof(ExceptionReport)).Split(new[] { '\n' }, 2);
        // "True," means the report was prepared and the error is empty.
        Assert.Equal("True,", lines[0].Trim());
        using JsonDocument issue = JsonDocument.Parse(lines[1]);
        Assert.Contains("Outer", issue.RootElement.GetProperty("title").GetString());
        Assert.Contains("Inner", issue.RootElement.GetProperty("body").GetString());
        Assert.Contains("**Setting**: <null>", issue.RootElement.GetProperty("body").GetString());
    }
}
