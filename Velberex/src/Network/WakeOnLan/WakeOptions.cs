/*
 * Option flags for a wake-on-LAN send that can be combined bitwise.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Sockets;

namespace Velberex.Network.WakeOnLan
{
    [Flags]
    public enum WakeOptions
    {
        None                  = 0,
        /// <summary>
        /// MacId equals None (0), so HasFlag(MacId) is always true.
        /// </summary>
        MacId                 = None,
        WakeViaDirectMessage  = 1 << 0,
        DoNotFragment         = 1 << 1,
        AllowNoChecksum       = 1 << 2,
        SKIP_LOCAL_CHECK      = 1 << 3
    }
}
