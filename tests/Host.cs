using System.IO;
using Xunit;

namespace Tests;

/// <summary>
/// Runs a static method of this assembly in a process of its own, as a program: with its own HOME (settings, registry)
/// and this assembly as the entry assembly that the framework reads.
/// </summary>
public static class Host
{
    public static int Main(string[] args)
    {
        MethodInfo method = typeof(Host).Assembly.GetType(args[0])!.GetMethod(args[1])!;
        object? result = method.Invoke(null, args.Skip(2).Take(method.GetParameters().Length).ToArray<object>());
        return result is int code ? code : 0;
    }

    /// <summary>A new, empty HOME folder.</summary>
    public static string NewHome()
    {
        string home = Path.Combine(Path.GetTempPath(), "velberex-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(home);
        return home;
    }

    /// <summary>Runs <paramref name="method"/> of <paramref name="type"/> with HOME set to <paramref name="home"/>; returns what it printed.</summary>
    public static string Run(string home, Type type, string method, params string[] args)
    {
        ProcessStartInfo info = new("mono", $"\"{typeof(Host).Assembly.Location}\" {type.FullName} {method} {string.Join(" ", args.Select(a => $"\"{a}\""))}")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };
        info.EnvironmentVariables["HOME"] = home;
        info.EnvironmentVariables.Remove("XDG_CONFIG_HOME");

        using Process process = Process.Start(info)!;
        Task<string> error = process.StandardError.ReadToEndAsync();
        string output = process.StandardOutput.ReadToEnd();
        Assert.True(process.WaitForExit(120000), "The test program didn't finish.");
        Assert.True(process.ExitCode == 0, $"The test program failed ({process.ExitCode}):\n{output}\n{error.Result}");
        return output;
    }
}
