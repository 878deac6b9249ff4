/*
 * Event data whose only member is a Cancel flag that a handler can set, plus a shared Empty
 * instance.
 */
using System;
using System.ComponentModel;

namespace Velberex.Windows.Forms
{
    public class HotKeyCapturingEventArgs : EventArgs
    {
        public static readonly HotKeyCapturingEventArgs Empty = new HotKeyCapturingEventArgs();

        [DefaultValue(false)]
        public bool Cancel { get; set; }
    }
}
