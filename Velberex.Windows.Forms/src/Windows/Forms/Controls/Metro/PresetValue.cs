/*
 * Holds one preset numeric value with optional subtitle and tooltip text, all freely settable
 * after construction.
 */
using Velberex.Windows.Forms.Metro;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Controls.Metro
{
    [DebuggerDisplay("{this}: {Value}")]
    public class PresetValue
    {
        /// <summary>
        /// Subtitle and tooltip default to null when left out.
        /// </summary>
        public PresetValue(decimal value, string toolTipText = null, string subtitle = null)
        {
            this.Value = value;
            ToolTipText = toolTipText;
            Subtitle = subtitle;
        }

        public decimal Value { get; set; }
        public string Subtitle { get; set; }
        public string ToolTipText { get; set; }
    }
}
