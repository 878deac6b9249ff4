namespace Velberex.Windows.Forms;

/// <summary>
/// What the user did in the <see cref="BackupRestoreForm"/>.
/// </summary>
public enum BackupRestoreResult { None }
