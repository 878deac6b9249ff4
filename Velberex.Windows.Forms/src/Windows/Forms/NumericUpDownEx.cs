using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

/// <summary>
/// A <see cref="NumericUpDown"/> whose value can also be read and written as a float.
/// </summary>
public class NumericUpDownEx : NumericUpDown
{
	/// <summary>
	/// <see cref="NumericUpDown.Value"/> as a float; values outside the range are clamped to it.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public float ValueF
	{
		get => (float)Value;
		set => Value = Math.Max(Minimum, Math.Min(Maximum, (decimal)value));
	}
}
