using System.IO;
using Xunit;

namespace Tests;

/// <summary>
/// Runs a static method of this assembly in a process of its own, as a program: with its own HOME (settings, registry)
/// and this assembly as the entry assembly that the framework reads.
/// </summary>
public static class Host
{
    public static void Main(string[] args)
    {
        MethodInfo method = typeof(Host).Assembly.GetType(args[0])!.GetMethod(args[1])!;
        object? result = method.Invoke(null, args.Skip(2).Take(method.GetParameters().Length).ToArray<object>());
        // Exits without returning from Main: Mono then aborts the thread pool's threads, and it crashed (SIGABRT) once doing so.
        Console.Out.Flush();
        System.Environment.Exit(result is int code ? code : 0);
    }

    /// <summary>
    /// Calls <paramref name="action"/> with the first open form of type T once a message loop shows it, then closes the
    /// form. A failure ends the program at once (exit code 1), as a modal loop would otherwise swallow it.
    /// </summary>
    public static void WhenOpen<T>(Action<T> action) where T : Form
    {
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            if (Application.OpenForms.OfType<T>().FirstOrDefault() is not T form || !form.Visible) return;
            timer.Stop();
            try
            {
                action(form);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                System.Environment.Exit(1);
            }
            form.Close();
        };
        timer.Start();
    }

    /// <summary>Lets the message loop run for a while, e.g. until a timer fires.</summary>
    public static void Pump(int milliseconds)
    {
        var stopwatch = Stopwatch.StartNew();
        while (stopwatch.ElapsedMilliseconds < milliseconds)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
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
        // Mono keeps HKEY_LOCAL_MACHINE here: the program's machine registry stays inside the test's HOME.
        info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(home, "machine-registry");
        info.EnvironmentVariables.Remove("XDG_CONFIG_HOME");

        using Process process = Process.Start(info)!;
        Task<string> error = process.StandardError.ReadToEndAsync();
        string output = process.StandardOutput.ReadToEnd();
        Assert.True(process.WaitForExit(120000), "The test program didn't finish.");
        Assert.True(process.ExitCode == 0, $"The test program failed ({process.ExitCode}):\n{output}\n{error.Result}");
        return output;
    }
}
