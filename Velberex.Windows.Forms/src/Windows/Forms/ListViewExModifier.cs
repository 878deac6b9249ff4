/*
 * Ends a batch edit on a ListViewEx when disposed. If _IsEditLocked is set, it calls EndUpdate,
 * clears the flag, and re-sizes the auto-fill column.
 */
using System;

namespace Velberex.Windows.Forms;

public class ListViewExModifier : IDisposable
{
    readonly ListViewEx list;
    public ListViewExModifier(ListViewEx list)
    {
        this.list = list;
    }
    protected virtual void Dispose(bool disposing) {
        // Clearing the flag makes a repeated Dispose a no-op. The finalizer passes false and
        // changes nothing.
        if (disposing && list._IsEditLocked) {
            list.EndUpdate();
            list._IsEditLocked = false;
            if (list.ColumnAutoFillIndex > -1) {
                list.AutoSizeColumn(-1, 0, false);
            }
        }
    }
    public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    ~ListViewExModifier() {
        Dispose(false);
    }
}
