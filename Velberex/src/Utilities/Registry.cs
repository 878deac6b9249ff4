#pragma warning disable S1541 // Methods and properties should not be too complex
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'Registry.GetAccessControl()' is unsupported on: 'ios', 'maccatalyst', 'tvos'

using System;
using System.Runtime.InteropServices;

namespace Velberex.Utilities;

/// <summary>Utility class to work with the Windows registry.</summary>
public static class Registry
{
    #region Methods Implementations

    /// <summary>
    /// Handles working with the Windows registry.
    /// </summary>
    ///
    /// <param name="fileName">The name of the executable name within the path environment variable.</param>
    ///
    /// <returns>Returns a valid string containing the path and filename to the specified <paramref name="fileName"/> on success;
    /// returns <c>null</c> otherwise.</returns>
    ///
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="fileName"/> is <c>null</c> (<c>Nothing</c> in Visual Basic) or empty.</exception>
    public static string GetExecutablePath(string fileName)
    {
        // Populated() rejects both null and empty, so an empty name never produces a lookup of the
        // App Paths root.
        if (!fileName.Populated()) throw new ArgumentNullException(nameof(fileName), $"{nameof(fileName)} is null (Nothing in Visual Basic) or empty.");

        #region Ausführbare Datei suchen

        try
        {
            // Reads from HKLM with read-only rights. If the key is missing, OpenSubKey returns
            // null instead of throwing.
            using var regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@$"Software\Microsoft\Windows\CurrentVersion\App Paths\{fileName}",
                Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree, System.Security.AccessControl.RegistryRights.ExecuteKey);

            // The unnamed default value of an App Paths key holds the executable path. The cast
            // gives null if that value is missing. A value of another registry type throws, and
            // the catch below turns that into a null result.
            if (regKey is not null) return (string)regKey.GetValue("");
        }
        catch { }
        // Reached when the key is absent or any registry access fails; the error is swallowed and
        // callers only see null.
        return null;

        #endregion
    }

    /// <summary>
    /// Handles working with the Windows registry.
    /// </summary>
    ///
    /// <param name="name">The name of the file class. For example, ".7z" for "7-Zip Archive".</param>
    ///
    /// <returns>Returns a valid string containing the path and filename to the specified <paramref name="name"/> on success;
    /// returns <c>null</c> otherwise.</returns>
    ///
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="name"/> is <c>null</c> (<c>Nothing</c> in Visual Basic) or empty.</exception>
    public static string GetShellOpenCommand(string name)
    {
        // Null or empty input throws before any registry access.
        if (!name.Populated()) throw new ArgumentNullException(nameof(name), $"{nameof(name)} is null (Nothing in Visual Basic) or empty.");

        #region Ausführbare Datei suchen

        try
        {
            // Looks under HKEY_CLASSES_ROOT at "<name>\shell\open\command", so name can be an
            // extension or a class name.
            using var regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@$"{name}\shell\open\command",
                Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree, System.Security.AccessControl.RegistryRights.ExecuteKey);

            // Returns the raw command line, which may include quotes and arguments, not just a
            // clean path.
            if (regKey is not null) return (string)regKey.GetValue("");
        }
        catch { }
        // A missing key and an access error give the same null result.
        return null;

        #endregion
    }

    /// <summary>Handles updating the Windows registry to register, or unregister, the calling application to be started at user startup.</summary>
    /// <param name="appName">The name of the application which should start within Windows.</param>
    /// <param name="path">The full path and filename of the application on the filesystem.</param>
    /// <param name="enable">
    /// <c>true</c> to add the application to the registry;
    /// <c>false</c> to remove the application from the registry.
    /// </param>
    /// <param name="parameters">Parameters to pass to the executable when Windows starts it up.</param>
    /// <returns><c>true</c> if the operation completed successfully; <c>false</c> otherwise.</returns>
    public static bool StartWithWindows(string appName, string path, bool enable, string parameters = "")
    {
        // On a non-Windows OS this returns false before validating the arguments, so no argument
        // errors are thrown there.
        if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return false;

        ThrowIf.Value.IsNullOrEmpty(appName, nameof(appName), "Specify the name of the application.");
        ThrowIf.Value.IsTrue(enable && !path.Populated(), nameof(path), "Specify the full path and filename of the application that should be started within Windows.");

        Microsoft.Win32.RegistryKey key = null;
        var success = false;

        parameters ??= "";
        // When disabling, path may be null; it is normalised so the quoting below does not throw.
        path ??= "";
        // Wraps the path in quotes so paths with spaces survive in the Run entry. For example,
        // C:\My App\a.exe is stored as "C:\My App\a.exe". A path that is already quoted is left as
        // it is.
        if (!path.StartsWith("\"", StringComparison.OrdinalIgnoreCase)) path = "\"" + path;
        if (!path.EndsWith("\"", StringComparison.OrdinalIgnoreCase)) path += "\"";

        try
        {
            // Opens the per-user Run key with write rights. If the key cannot be opened, key is
            // null and the next call throws inside the try, so the result is false.
            key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run",
                Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, System.Security.AccessControl.RegistryRights.WriteKey);

            if (enable)
            {
                // Arguments follow the quoted path after one space, and are left out when empty.
                key.SetValue(appName, path + (parameters.Populated() ? (" " + parameters) : ""), Microsoft.Win32.RegistryValueKind.String);
                success = true;
            }
            else
            {
                // Passing false means a missing value is not an error, so disabling twice still
                // succeeds.
                key.DeleteValue(appName, false);
                success = true;
            }
        }
        catch (Exception) { }
        finally { key?.Close(); }

        // Stays false if any registry call threw.
        return success;
    }

    /// <summary>Returns a <see cref="bool"/> value, indicating whether the specified application starts automatically with Windows or not.</summary>
    /// <param name="appName">The name of the application which should start within Windows.</param>
    /// <returns><c>true</c> if the application starts automatically with Windows; <c>false</c> otherwise.</returns>
    public static bool DoesStartWithWindows(string appName)
    {
        if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return false;

        ThrowIf.Value.IsNullOrEmpty(appName, nameof(appName), "Specify the name of the application.");

        Microsoft.Win32.RegistryKey key = null;
        string val = "";

        try
        {
            key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run",
                Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree, System.Security.AccessControl.RegistryRights.ExecuteKey);

            // The default of "" makes a missing entry read as not started. A value that is not a
            // string throws in the cast and is treated the same way.
            val = ((string)key.GetValue(appName, ""));
        }
        catch (Exception) { }
        finally { key?.Close(); }

        // True for any non-empty entry, even one whose path no longer matches this executable.
        return val.Populated();
    }

    #endregion
}
