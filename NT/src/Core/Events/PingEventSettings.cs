using System.ComponentModel;

namespace NT.Core.Events
{
    /// <summary>
    /// Holds change settings for the PingEvent event class.
    /// </summary>
    public class PingEventSettings : BaseEventSettings
    {
        /// <summary>
        /// Not a public property, so it is not part of the saved settings shape in the way the
        /// properties below are.
        /// </summary>
        internal DateTime lastTriggeredDateTime;

		/// <summary>
		/// Gets/sets an IP address filter for the trigger.
		/// </summary>
		[DefaultValue(null)]
        public string? SourceIp { get; set; }

        /// <summary>
        /// Gets/sets the interval after the first ping has been received that any subsequent pings should be ignored.
        /// This is to cope with broken devices/protocol implementations where excessive pings are sent. This will mean
        /// some pings are ignored but a single ping always seems to get through.
        /// Default is 2500ms.
        /// </summary>
        [DefaultValue(2500)]
        public int SubsequentIgnoreInterval { get; set; } = 2500;

        /// <summary>
        /// Does every new ping reset the ignore interval? This effectively causes any ping
        /// within the interval to be ignored. The reset is done on the last-seen time, so
        /// pings keep being ignored as long as there are frequent enough pings to keep
        /// resetting the interval.
        /// Default is true.
        /// </summary>
        [DefaultValue(true)]
        public bool SubsequentIgnoreIntervalResetOnPing { get; set; } = true;
    }
}
