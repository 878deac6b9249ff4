namespace Velberex;

/// <summary>
/// The framework's backup and restore sub-object; the Windows layer brings the backup and restore window.
/// </summary>
public class BackupRestore : FrameworkSubObject
{
}
