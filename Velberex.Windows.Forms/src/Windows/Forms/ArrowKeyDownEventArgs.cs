/*
 * Carries a single Keys value, fixed at construction and exposed read-only, as event data for a
 * key press.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ArrowKeyDownEventArgs
    {
        public ArrowKeyDownEventArgs(Keys keyDown)
        {
            this.KeyDown = keyDown;
        }

        public Keys KeyDown { get; }
    }
} // Velberex.Windows.Forms
