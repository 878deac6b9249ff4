/*
 * Forces a full repaint after every resize, on top of the base tab control's resize handling.
 */
using System;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    public class TabControlEx : TabControl
    {
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Refresh();
        }
    }
}
