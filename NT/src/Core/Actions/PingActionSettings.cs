using System.Text;
using System.ComponentModel;

using Velberex;

namespace NT.Core.Actions;

/// <summary>
/// Stores the target and options that PingAction and PingActionEditor read.
/// </summary>
public class PingActionSettings : BaseActionSettings
{
	[DefaultValue(null)]
	public string? Name { get; set; }

	[DefaultValue(null)]
	public string? IpAddress { get; set; }

	[DefaultValue(1)]
	public int SendCount { get; set; } = 1;

	[DefaultValue(false)]
	public bool RelayPingEvent { get; set; }

	/// <summary>
	/// The IP address goes in brackets after a name, or stands alone without one; with neither set
	/// the summary is null.
	/// </summary>
	[Ignore]
	public override string? Summary
	{
		get
		{
			var sb = new StringBuilder();
			if (Name.Populated())
				sb.Append(Name);
			if (IpAddress.Populated())
				sb.Append(Name.Populated() ? $" [{IpAddress}]" : IpAddress);

			return sb.Length > 0 ? sb.ToString() : null;
		}
	}
}
