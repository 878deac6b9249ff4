/*
 * Suspends window redrawing while instances are alive. A static counter means only the first
 * construction locks, and the disposal that brings the count to zero unlocks, using that
 * instance's control. The finalizer path changes nothing.
 */
using System;

namespace Velberex.Windows.Forms
{
    public class LockWindowUpdates : IDisposable
    {
        private readonly System.Windows.Forms.Control control;
        private static int lockCount;

        public LockWindowUpdates(System.Windows.Forms.Control control)
        {
            Velberex.ThrowIf.Control.IsNullOrDisposed(control);
            if( lockCount == 0)
            {
                ControlHelper.SetLockWindow(control, true);
            }
            lockCount++;
            this.control = control;
        }
        protected virtual void Dispose(bool disposing)
        {
            if( !disposing)
            {
                return;
            }
            lockCount--;
            // Clamping to zero keeps a repeated Dispose from driving the count negative.
            if( lockCount <= 0)
            {
                lockCount = 0;
                ControlHelper.SetLockWindow(control, false);
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        ~LockWindowUpdates()
        {
            Dispose(false);
        }
    }
}
