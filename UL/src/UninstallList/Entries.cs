/*
 * Reads installed-program entries from a registry hive's Uninstall key into the shared List, which
 * Entry.RemoveFromRegistry also removes from. Scan opens the native or Wow6432Node path under HKLM
 * or HKCU. It builds an Entry for each readable subkey, holding the entry's location and known
 * values, and appends it. Scan never clears List, so repeated or multiple-hive scans accumulate
 * results, duplicates included.
 */
using UninstallList.Core;
using Microsoft.Win32;

namespace UninstallList;

internal static class Entries
{
    internal static void Scan(Hive hive, bool x86 = false)
    {
        // Any hive value other than LocalMachine falls back to CurrentUser.
        RegistryKey? root = hive switch
        {
            Hive.LocalMachine => Registry.LocalMachine,
            _ => Registry.CurrentUser,
        };

        // The x86 flag selects the Wow6432Node view, where 32-bit installers on 64-bit Windows
        // register. The chosen path is stored on each Entry as BasePath for later deletion.
        string basePath = x86 ? @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall"
            : @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        RegistryKey? uninstall;

        // Opened read-only; a thrown error or a missing key ends the scan silently, adding
        // nothing.
        try
        {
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

        // A failure to enumerate subkeys is the only case reported to the user, as an alert
        // suggesting admin rights, before returning.
        try
        {
            subKeys = uninstall.GetSubKeyNames();
        }
        catch (Exception)
        {
            Velberex.Alerts.Exclamation(
                "Couldn't scan registry keys; please ensure the application has admin privileges."
            );
            return;
        }

        // An Uninstall key with no subkeys leaves List unchanged.
        if (subKeys is null || subKeys.Length == 0)
        {
            return;
        }
        foreach (string subKey in subKeys)
        {
            // Declared outside the try so the finally below can dispose it.
            RegistryKey? regSubKey = null;
            try
            {
                // A subkey that can't be opened is skipped, and the remaining subkeys are still
                // scanned.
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
                    // Built from the opened key's Name, which includes the hive, giving for
                    // example
                    // HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{subKey}.
                    string path = uninstall.Name + @"\" + subKey;

                    // GetValue returns null for a missing value, which leaves the property null. A
                    // value of unexpected type, such as a string stored under EstimatedSize, makes
                    // its cast throw, and the catch below then drops the whole entry.
                    Entry entry = new()
                    {
                        Hive = hive,
                        RegistryPath = path,
                        BasePath = basePath,
                        KeyName = subKey,

                        AuthorizedCDFPrefix = (string?)regSubKey.GetValue("AuthorizedCDFPrefix"),
                        DisplayName = (string?)regSubKey.GetValue("DisplayName"),
                        DisplayIcon = (string?)regSubKey.GetValue("DisplayIcon"),
                        DisplayVersion = (string?)regSubKey.GetValue("DisplayVersion"),
                        DchInstallation = (int?)regSubKey.GetValue("DCHInstallation"),
                        EstimatedSize = (int?)regSubKey.GetValue("EstimatedSize"),
                        HelpLink = (string?)regSubKey.GetValue("HelpLink"),
                        HelpTelephone = (string?)regSubKey.GetValue("HelpTelephone"),
                        Comments = (string?)regSubKey.GetValue("Comments"),
                        Contact = (string?)regSubKey.GetValue("Contact"),
                        InstallDate = (string?)regSubKey.GetValue("InstallDate"),
                        InstallSource = (string?)regSubKey.GetValue("InstallSource"),
                        InstallLocation = (string?)regSubKey.GetValue("InstallLocation"),
                        ModifyPath = (string?)regSubKey.GetValue("ModifyPath"),
                        MajorVersion = (int?)regSubKey.GetValue("MajorVersion"),
                        MinorVersion = (int?)regSubKey.GetValue("MinorVersion"),
                        NoModify = (int?)regSubKey.GetValue("NoModify"),
                        NoRepair = (int?)regSubKey.GetValue("NoRepair"),
                        Publisher = (string?)regSubKey.GetValue("Publisher"),
                        ReadMe = (string?)regSubKey.GetValue("ReadMe"),
                        Size = (string?)regSubKey.GetValue("Size"),
                        SystemComponent = (int?)regSubKey.GetValue("SystemComponent"),
                        QuietUninstallString = (string?)regSubKey.GetValue("QuietUninstallString"),
                        UninstallString = (string?)regSubKey.GetValue("UninstallString"),
                        UrlInfoAbout = (string?)regSubKey.GetValue("UrlInfoAbout"),
                        UrlUpdateInfo = (string?)regSubKey.GetValue("UrlUpdateInfo"),
                        VersionMajor = (int?)regSubKey.GetValue("VersionMajor"),
                        VersionMinor = (int?)regSubKey.GetValue("VersionMinor"),
                        WindowsInstaller = (int?)regSubKey.GetValue("WindowsInstaller"),
                        InnoSetupAppPath = (string?)regSubKey.GetValue("Inno Setup: App Path"),
                        InnoSetupDeselectedTasks = (string?)regSubKey.GetValue("Inno Setup: Deselected Tasks"),
                        InnoSetupIconGroup = (string?)regSubKey.GetValue("Inno Setup: Icon Group"),
                        InnoSetupLanguage = (string?)regSubKey.GetValue("Inno Setup: Language"),
                        InnoSetupSelectedTasks = (string?)regSubKey.GetValue("Inno Setup: Selected Tasks"),
                        InnoSetupSetupVersion = (string?)regSubKey.GetValue("Inno Setup: Setup Version"),
                        InnoSetupUser = (string?)regSubKey.GetValue("Inno Setup: User"),
                    };
                    // Reached only after every value has been read, so a failed cast never leaves
                    // a partial entry in List.
                    List.Add(entry);
                }
            }
            catch (Exception) { }
            finally { regSubKey?.Dispose(); }
        }
        uninstall?.Dispose();
    }

    internal static void Enable(Core.Entry entry) { }

    internal static void Disable(Core.Entry entry) { }

    /// <summary>
    /// Shared list of scanned entries: Scan appends to it, Entry.RemoveFromRegistry removes from
    /// it, and the public setter lets callers replace it outright.
    /// </summary>
    public static List<Core.Entry> List { get; set; } = new();
}
