/*
 * Event data for a captured hot key: handlers can read or change HotKey and can set Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    public class HotKeyCapturedEventArgs : EventArgs
    {
        public static readonly HotKeyCapturedEventArgs Empty = new HotKeyCapturedEventArgs();

        [DefaultValue(typeof(Keys), "None" )]
        public Keys HotKey { get; set; }

        [DefaultValue(false)]
        public bool Cancel { get; set; }
    }
}
