/*
 * Describes a wake action that names a target device by Name and MacId, with a send count and a
 * relay flag. Summary turns whichever identifiers are set into one display string. WakeDevice
 * carries a similar name, MacId and send count, plus its own Enabled flag.
 */
using Velberex;
using System.ComponentModel;
using System.Text;
namespace NT.Core.Actions;
public class WakeActionSettings : BaseActionSettings {

    [DefaultValue(null)]
    public string Name { get; set; }
    [DefaultValue(null)]
    public string MacId { get; set; }
    [DefaultValue(false)]
    public bool RelayWakeEvent { get; set; }
    [Velberex.Ignore]
    override public string Summary {
        get {
            var builder = new StringBuilder();
            if (Name.Populated()) { builder.Append(Name); }
            // For example, Name "Office" with MacId "X" gives "Office [X]", while MacId alone
            // gives just "X".
            if (MacId.Populated()) { builder.Append(Name.Populated() ? $" [{MacId}]" : MacId); }
            // Null, not an empty string, when neither Name nor MacId is set.
            return builder.Length > 0 ? builder.ToString() : null;
        }
    }
    /// <summary>
    /// Get or set the send count.
    /// </summary>
    [DefaultValue(1)]
    public int SendCount { get; set; } = 1;
    public WakeActionSettings() : base() { }
}
/// <summary>
/// Unlike WakeActionSettings, WakeDevice has an Enabled flag and no Summary.
/// </summary>
public class WakeDevice {

    public string Name { get; set; }

    public string MacId { get; set; }

    [Browsable(true), DefaultValue(1)]
    [Description("How many times a wake event should be sent for the device. Default: 1")]
    public int SendCount { get; set; } = 1;

    [DefaultValue(true)]
    public bool Enabled { get; set; } = true;

}
