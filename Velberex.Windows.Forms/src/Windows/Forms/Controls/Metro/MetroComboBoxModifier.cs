using System;
namespace Velberex.Windows.Forms.Controls.Metro;

public class MetroComboBoxModifier : IDisposable
{

    private readonly MetroComboBox comboBox;
    public MetroComboBoxModifier(MetroComboBox comboBox)
    {
        this.comboBox = comboBox;
    }
    protected virtual void Dispose(bool disposing)
    {

        if (disposing && comboBox._IsEditLocked)
        {
            comboBox.EndUpdate();
            // Clearing the flag makes a later Dispose skip EndUpdate, so each locked batch ends
            // exactly once. The finalizer never ends it: it runs off the UI thread.
            comboBox._IsEditLocked = false;
        }
    }
    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
        Dispose(disposing: true);
        // Once disposed, the finalizer has nothing left to end.
        GC.SuppressFinalize(this);
    }
    ~MetroComboBoxModifier()
    {
        // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
        Dispose(disposing: false);
    }
}
