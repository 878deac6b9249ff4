/*
 * Guards a WinForms control argument, throwing ArgumentNullException when it is null and
 * ObjectDisposedException when it has been disposed.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Velberex.ThrowIf
{
    public static class Control
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.StackTraceHidden]
        public static void IsNullOrDisposed([AllowNull, NotNull] System.Windows.Forms.Control control, [CallerArgumentExpression("control")] string parameterName = null, string nullMessage = null, string disposedMessage = null)
        {
            if (control == null) Velberex.ThrowIf.Value.ThrowNull(parameterName, nullMessage);
            // ThrowNull never returns, so IsDisposed is read only on a non-null control, and both
            // exceptions carry the caller's argument expression.
            if (control.IsDisposed) Velberex.ThrowIf.Value.ThrowObjectDisposed(parameterName, disposedMessage);
        }
    }
}
