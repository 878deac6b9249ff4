/*
 * Reads the program entries under the Windows Uninstall registry key of one hive, or its 32-bit
 * Wow6432Node view, and appends one Entry per readable subkey to the shared static List. Scan
 * opens the base key read-only, lists its subkey names, then opens each subkey and copies its
 * known values into a new Entry. Any failure at the base level ends the scan quietly, except a
 * failure to list the subkeys, which raises an alert. A subkey that can't be opened or read is
 * skipped, and the scan goes on with the next one.
 */
using UninstallList.Core;
using Microsoft.Win32;

namespace UninstallList;

internal static class Entries
{
    internal static void Scan(Hive hive, bool x86 = false)
    {
        // Every Hive value other than LocalMachine reads from CurrentUser.
        RegistryKey? root = hive switch
        {
            Hive.LocalMachine => Registry.LocalMachine,
            _ => Registry.CurrentUser,
        };

        // With x86 set, the 32-bit registrations under Wow6432Node are read. The chosen path is
        // also stored on each entry as BasePath.
        string basePath = x86 ? @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall"
            : @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        RegistryKey? uninstall;

        try
        {
            // The key is opened without write access. A missing key gives null, and an exception
            // such as a permission error ends the scan with no entries added.
            uninstall = root?.OpenSubKey(basePath, false);
        }
        catch (Exception)
        {
            return;
        }
        if (uninstall is null)
        {
            return;
        }

        string[]? subKeys;

        try
        {
            subKeys = uninstall.GetSubKeyNames();
        }
        catch (Exception)
        {
            // Of all the failures in Scan, only this one is shown to the user.
            Velberex.Alerts.Exclamation(
                "Couldn't scan registry keys; please ensure the application has admin privileges."
            );
            return;
        }

        // An Uninstall key with no subkeys adds nothing to List.
        if (subKeys is null || subKeys.Length == 0)
        {
            return;
        }
        foreach (string subKey in subKeys)
        {
            RegistryKey? regSubKey = null;
            try
            {
                // If a subkey fails to open, for example because it was removed after the names
                // were listed, it is skipped and the loop moves on.
                regSubKey = uninstall.OpenSubKey(subKey, false);
            }
            catch (Exception)
            {
                continue;
            }
            try
            {
                if (regSubKey is not null)
                {
                    // Name is the full key name starting at the hive root, so path reads like
                    // HKEY_LOCAL_MACHINE\SOFTWARE\...\Uninstall\ followed by the subkey.
                    string path = uninstall.Name + @"\" + subKey;

                    // A value of another registry type than expected, for example a DWORD stored as
                    // a string, reads as null, so only that field is left empty.
                    Entry entry = new()
                    {
                        Hive = hive,
                        RegistryPath = path,
                        BasePath = basePath,
                        KeyName = subKey,

                        AuthorizedCDFPrefix = regSubKey.GetValue("AuthorizedCDFPrefix") as string,
                        DisplayName = regSubKey.GetValue("DisplayName") as string,
                        DisplayIcon = regSubKey.GetValue("DisplayIcon") as string,
                        DisplayVersion = regSubKey.GetValue("DisplayVersion") as string,
                        DchInstallation = regSubKey.GetValue("DCHInstallation") as int?,
                        EstimatedSize = regSubKey.GetValue("EstimatedSize") as int?,
                        HelpLink = regSubKey.GetValue("HelpLink") as string,
                        HelpTelephone = regSubKey.GetValue("HelpTelephone") as string,
                        Comments = regSubKey.GetValue("Comments") as string,
                        Contact = regSubKey.GetValue("Contact") as string,
                        InstallDate = regSubKey.GetValue("InstallDate") as string,
                        InstallSource = regSubKey.GetValue("InstallSource") as string,
                        InstallLocation = regSubKey.GetValue("InstallLocation") as string,
                        ModifyPath = regSubKey.GetValue("ModifyPath") as string,
                        MajorVersion = regSubKey.GetValue("MajorVersion") as int?,
                        MinorVersion = regSubKey.GetValue("MinorVersion") as int?,
                        NoModify = regSubKey.GetValue("NoModify") as int?,
                        NoRepair = regSubKey.GetValue("NoRepair") as int?,
                        Publisher = regSubKey.GetValue("Publisher") as string,
                        ReadMe = regSubKey.GetValue("ReadMe") as string,
                        Size = regSubKey.GetValue("Size") as string,
                        SystemComponent = regSubKey.GetValue("SystemComponent") as int?,
                        QuietUninstallString = regSubKey.GetValue("QuietUninstallString") as string,
                        UninstallString = regSubKey.GetValue("UninstallString") as string,
                        UrlInfoAbout = regSubKey.GetValue("UrlInfoAbout") as string,
                        UrlUpdateInfo = regSubKey.GetValue("UrlUpdateInfo") as string,
                        VersionMajor = regSubKey.GetValue("VersionMajor") as int?,
                        VersionMinor = regSubKey.GetValue("VersionMinor") as int?,
                        WindowsInstaller = regSubKey.GetValue("WindowsInstaller") as int?,
                        InnoSetupAppPath = regSubKey.GetValue("Inno Setup: App Path") as string,
                        InnoSetupDeselectedTasks = regSubKey.GetValue("Inno Setup: Deselected Tasks") as string,
                        InnoSetupIconGroup = regSubKey.GetValue("Inno Setup: Icon Group") as string,
                        InnoSetupLanguage = regSubKey.GetValue("Inno Setup: Language") as string,
                        InnoSetupSelectedTasks = regSubKey.GetValue("Inno Setup: Selected Tasks") as string,
                        InnoSetupSetupVersion = regSubKey.GetValue("Inno Setup: Setup Version") as string,
                        InnoSetupUser = regSubKey.GetValue("Inno Setup: User") as string,
                    };
                    // An entry is added only after every value has been read. Any exception while
                    // reading is swallowed, which drops that subkey, and finally disposes the
                    // subkey in either case.
                    List.Add(entry);
                }
            }
            catch (Exception) { }
            finally { regSubKey?.Dispose(); }
        }
        // Closes the base key once all subkeys have been handled.
        uninstall?.Dispose();
    }

    internal static void Enable(Core.Entry entry) { }

    internal static void Disable(Core.Entry entry) { }

    /// <summary>
    /// Scan only appends and never clears or removes duplicates, so scanning the same hive and view
    /// twice lists each program twice.
    /// </summary>
    public static List<Core.Entry> List { get; set; } = new();
}
