/*
 * Saves and restores a split container's splitter position through a MetricsFile while
 * MetricsEnabled is true. SetMetrics stores the current SplitterDistance in a
 * SplitContainerExMetrics record, and GetMetrics applies a stored record when the file returns
 * one, so nothing is restored until a SetMetrics result has been kept.
 */
using System.ComponentModel;
using System.Drawing;
using System.Text.Json.Serialization;
using System.Windows.Forms;

namespace Velberex.Windows.Forms {
	[ToolboxBitmapAttribute(typeof(SplitContainerEx), "ToolboxBitmaps.SplitContainerEx.png")]
	public class SplitContainerEx : SplitContainer, IMetrics
	{
		public string MetricsName
		{
			get
			{
				// With no parent form the null part concatenates as empty, which leaves just the
				// control's Name.
				return this.FindForm()?.Name + this.Name;
			}
		}

		public void GetMetrics(MetricsFile file)
		{
			if (this.MetricsEnabled)
			{
				var metrics = file.Get<SplitContainerExMetrics>(this);
				if (metrics != null)
				{
					this.SplitterDistance = metrics.Distance;
				}
			}
		}

		public void SetMetrics(MetricsFile file)
		{
			if (MetricsEnabled)
			{
				file.Set(this, new SplitContainerExMetrics()
				{
					Distance = this.SplitterDistance
				});
			}
		}

		[Description("Gets or sets whether metrics are enabled. When set to true, metrics are saved and loaded when the control is initialized.")]
		[Category("Metrics")]
		[Browsable(true)]
		[DefaultValue(true)]
		public bool MetricsEnabled { get; set; } = true;
	}

	[JsonPolymorphic]
	public class SplitContainerExMetrics : Metric
	{
		public int Distance {  get; set; }
	}
}
