using System.ComponentModel;
using Velberex;
using Velberex.Network.WakeOnLan;

namespace NT.Core.Events;

/// <summary>Provides settings for the WakeEvent object.</summary>
public class WakeEventSettings : BaseEventSettings
{
    /// <summary>
    /// Kept private so MacIdCleaned is always recomputed through the MacId setter.
    /// </summary>
    private string? macId = null;

    #region Properties

    /// <summary>The optional name of the device.</summary>
    [DefaultValue(null)]
    public string? Name { get; set; } = null;

    /// <summary>Data used to identify the device on the network. Case-insensitive. Can be left blank, indicating that all wake events are considered to be a match.</summary>
    [DefaultValue(null)]
    public string? MacId
    {
        get => macId;
        set
        {
            macId = value;
            // Null or empty input yields null, meaning match all; otherwise the delimiters are
            // stripped, so "aa:bb:cc:dd:ee:ff" becomes "aabbccddeeff".
            MacIdCleaned = macId?.Length > 0 ? macId.RemoveChars(WakePacket.SegmentDelimiters) : null;
        }
    }

    /// <summary>
    /// Derived from MacId, so it is excluded from persistence and rebuilt when MacId is loaded.
    /// </summary>
    [Ignore]
    public string? MacIdCleaned { get; private set; } = null;

    #endregion
}
