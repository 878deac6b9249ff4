namespace UninstallList;

/// <summary>
/// The registry hive an uninstall entry lives in.
/// </summary>
internal enum Hive
{
    CurrentUser,
    LocalMachine
}
