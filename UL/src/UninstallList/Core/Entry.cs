using Velberex;
using Microsoft.Win32;
using System.ComponentModel;
using W = System.Windows.Forms;

namespace UninstallList.Core;

/// <summary>
/// One program's uninstall key. Every value is nullable because installers write any subset of
/// these values, and an absent value reads as null.
/// </summary>
internal class Entry
{
    /// <summary>
    /// "AuthorizedCDFPrefix" value from "Software\Microsoft\Windows\CurrentVersion\Uninstall"
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public string? AuthorizedCDFPrefix { get; set; }

    /// <summary>
    /// "Comments" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    /// <remarks>
    /// Comments are useful for storing any other relevant information to display. Product maintenance applets
    /// display this value.
    /// </remarks>
    [Browsable(true), DefaultValue(null)]
    public string? Comments { get; set; }

    /// <summary>
    /// "Contact" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    /// <remarks>
    /// The primary support contact for this product. Product maintenance applets display this value.
    /// </remarks>
    [Browsable(true), DefaultValue(null)]
    public string? Contact { get; set; }

    /// <summary>
    /// "DCHInstallation" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public int? DchInstallation { get; set; }

    /// <summary>
    /// "DisplayName" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    /// <remarks>
    /// The name of the application. This is used only for display purposes.
    /// </remarks>
    [Browsable(true), DefaultValue(null)]
    [Description("The name of the application. This is used only for display purposes.")]
    public string? DisplayName { get; set; }

    /// <summary>
    /// "DisplayIcon" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public string? DisplayIcon { get; set; }

    /// <summary>
    /// "DisplayVersion" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public string? DisplayVersion { get; set; }

    /// <summary>
    /// "EstimatedSize" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public int? EstimatedSize { get; set; }

    /// <summary>
    /// "HelpLink" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    [Description("The Internet address for technical support. Product maintenance applets display this value.")]
    public string? HelpLink { get; set; }

    /// <summary>
    /// "HelpTelephone" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    [Description("The technical support phone number(s). Product maintenance applets display this value.")]
    public string? HelpTelephone { get; set; }

    /// <summary>
    /// "InstallDate" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    /// <remarks>
    /// The format is YYYYMMDD.
    /// The last time this product received service. The value of this property is replaced each time a patch is
    /// applied or removed from the product or the /v Command-Line Option is used to repair the product. If the
    /// product has received no repairs or patches this property contains the time this product was installed on
    /// this computer.
    /// </remarks>
    [Browsable(true), DefaultValue(null)]
    [Description(@"The last time this product received service. The value of this property is replaced each " +
        @"time a patch is applied or removed from the product or the /v Command-Line Option is used to repair " +
        @"the product. If the product has received no repairs or patches this property contains the time this " +
        @"product was installed on this computer.")]
    public string? InstallDate { get; set; }

    /// <summary>
    /// "InstallSource" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    [Description(@"The directory that contains the installation package.")]
    public string? InstallSource { get; set; }

    /// <summary>
    /// "InstallLocation" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    [Description(@"The full path to the application's primary folder.")]
    public string? InstallLocation { get; set; }

    /// <summary>
    /// "Language" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public int? Language { get; set; }

    /// <summary>
    /// "MajorVersion" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public int? MajorVersion { get; set; }

    /// <summary>
    /// "MinorVersion" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public int? MinorVersion { get; set; }

    /// <summary>
    /// "ModifyPath" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public string? ModifyPath { get; set; }

    /// <summary>
    /// "NoModify" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public int? NoModify { get; set; }

    /// <summary>
    /// "NoRepair" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public int? NoRepair { get; set; }

    /// <summary>
    /// "Publisher" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    [Description(@"The name of the manufacturer for the product.")]
    public string? Publisher { get; set; }

    /// <summary>
    /// "QuietUninstallString" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public string? QuietUninstallString { get; set; }

    /// <summary>
    /// "ReadMe" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public string? ReadMe { get; set; }

    /// <summary>
    /// "Size" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public string? Size { get; set; }

    /// <summary>
    /// "SystemComponent" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public int? SystemComponent { get; set; }

    /// <summary>
    /// "UninstallString" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public string? UninstallString { get; set; }

    /// <summary>
    /// "UrlInfoAbout" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    [Description(@"The URL for the link to the publishers home page or the application's home page.")]
    public string? UrlInfoAbout { get; set; }

    /// <summary>
    /// "UrlUpdateInfo" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    [Description(@"The URL for the link used to update information on the application.")]
    public string? UrlUpdateInfo { get; set; }

    /// <summary>
    /// "Version" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public string? Version { get; set; }

    /// <summary>
    /// "VersionMajor" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public int? VersionMajor { get; set; }

    /// <summary>
    /// "VersionMinor" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public int? VersionMinor { get; set; }

    /// <summary>
    /// "WindowsInstaller" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public int? WindowsInstaller { get; set; }

    /// <summary>
    /// "Inno Setup: App Path" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), Category(@"InnoSetup"), DisplayName(@"AppPath"), DefaultValue(null)]
    public string? InnoSetupAppPath { get; set; }

    /// <summary>
    /// "Inno Setup: Deselected Tasks" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), Category(@"InnoSetup"), DisplayName(@"Deselected Tasks"), DefaultValue(null)]
    public string? InnoSetupDeselectedTasks { get; set; }

    /// <summary>
    /// "Inno Setup: Icon Group" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), Category(@"InnoSetup"), DisplayName(@"Icon Group"), DefaultValue(null)]
    public string? InnoSetupIconGroup { get; set; }

    /// <summary>
    /// "Inno Setup: Language" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), Category(@"InnoSetup"), DisplayName(@"Language"), DefaultValue(null)]
    public string? InnoSetupLanguage { get; set; }

    /// <summary>
    /// "Inno Setup: Selected Tasks" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), Category(@"InnoSetup"), DisplayName(@"Selected Tasks"), DefaultValue(null)]
    public string? InnoSetupSelectedTasks { get; set; }

    /// <summary>
    /// "Inno Setup: Setup Version" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), Category(@"InnoSetup"), DisplayName(@"Setup Version"), DefaultValue(null)]
    public string? InnoSetupSetupVersion { get; set; }

    /// <summary>
    /// "Inno Setup: User" value from a Registry key within "CurrentVersion\Uninstall" in either "HKLM" or "HKCU".
    /// </summary>
    [Browsable(true), Category(@"InnoSetup"), DisplayName(@"User"), DefaultValue(null)]
    public string? InnoSetupUser { get; set; }

    /// <summary>
    /// Scan stores LocalMachine or CurrentUser here; RemoveFromRegistry reads from the current
    /// user's area only for CurrentUser and from the machine area otherwise.
    /// </summary>
    [Browsable(true), DefaultValue(typeof(Hive), "CurrentUser")]
    public Hive Hive { get; set; }

    /// <summary>
    /// The Uninstall path relative to the hive root, which may be the 32-bit view;
    /// RemoveFromRegistry opens this path.
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public string? BasePath { get; set; }

    /// <summary>
    /// Name of the program's own subkey under BasePath; this is the key that gets deleted.
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public string? KeyName { get; set; }

    /// <summary>
    /// Full path including the hive name, as built in Scan; it is only checked for presence before
    /// removal.
    /// </summary>
    [Browsable(true), DefaultValue(null)]
    public string? RegistryPath { get; set; }

    /// <summary>
    /// Hidden from the property grid; links the entry to its row in the list.
    /// </summary>
    [Browsable(false)]
    public W.ListViewItem? ListViewItem { get; set; }

    /// <summary>
    /// Deletes this program's key and all its subkeys. Returns success and null, or false and a
    /// message for the user; it never throws.
    /// </summary>
    public (bool success, string? message) RemoveFromRegistry()
    {
        if (!RegistryPath.Populated())
        {
            return (false, "The item doesn't have a path within the Registry specified.");
        }

        if (!BasePath.Populated())
        {
            return (false, "No Registry BasePath specified.");
        }

        try
        {
            RegistryKey? root = Hive switch
            {
                Hive.CurrentUser => Registry.CurrentUser,
                _ => Registry.LocalMachine,
            };

            // Write access is needed for deletion; under LocalMachine this normally requires admin
            // rights, and a denial lands in the catch below.
            using (RegistryKey? key = root?.OpenSubKey(BasePath, true))
            {
                if (key is null)
                {
                    return (false, "Couldn't seem to open the specified key.\r\n" +
                        $"Key:\r\n    {BasePath}");
                }

                // With false, a key that is already gone does not raise an error, so deleting
                // twice still reports success.
                key.DeleteSubKeyTree(KeyName!, false);
            }
        }
        catch (Exception exception)
        {
            return (false, $"Error removing key from Registry: {exception.Message}");
        }

        try
        {
            // The entry leaves the shared list only after the registry delete has succeeded; its
            // ListViewItem is left for the caller to remove.
            Entries.List.Remove(this);
        }
        catch (Exception) { }

        return (true, null);
    }
}
