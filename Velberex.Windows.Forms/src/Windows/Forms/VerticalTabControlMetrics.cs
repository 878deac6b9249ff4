namespace Velberex.Windows.Forms
{
    using System.Collections.Generic;

    /// <summary>
    /// Holds the selected page index and the page history for the control.
    /// </summary>
    public class VerticalTabControlMetrics : Metric
    {
        public VerticalTabControlMetrics() : base() { }

        /// <summary>
        /// Gets or sets the PageHistory.
        /// </summary>
        /// <value>
        /// The PageHistory.
        /// </value>
        [System.ComponentModel.DefaultValue(null)]
        public List<int> PageHistory { get; set; }
        /// <summary>
        /// Gets or sets the PageIndex.
        /// </summary>
        /// <value>
        /// The PageIndex.
        /// </value>
        [System.ComponentModel.DefaultValue(0)]
        public int PageIndex { get; set; }
    }
}
