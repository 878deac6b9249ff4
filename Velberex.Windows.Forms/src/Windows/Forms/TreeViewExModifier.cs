/*
 * Ends a TreeViewEx batch update on disposal: when the tree's _IsEditLocked flag is set, it calls
 * EndUpdate and clears the flag.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velberex.Windows.Forms;

public class TreeViewExModifier : IDisposable
{
    private readonly TreeViewEx list;

    public TreeViewExModifier(TreeViewEx list)
    {
        this.list = list;
    }

    protected virtual void Dispose(bool disposing)
    {
        // The finalizer passes false and leaves the tree untouched; once the flag is cleared, any
        // repeated Dispose call returns here.
        if (!disposing || !list._IsEditLocked) return;

        list.EndUpdate();
        list._IsEditLocked = false;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    ~TreeViewExModifier()
    {
        Dispose(false);
    }
}
