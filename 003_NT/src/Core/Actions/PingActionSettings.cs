using System.Text;
using System.ComponentModel;

using Velberex;

namespace NT.Core.Actions;

/// <summary>
/// Stores the target and options that PingAction and PingActionEditor read. Here, SendCount is only
/// stored and shown.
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
	/// Nothing is ever appended, so this always returns null.
	/// </summary>
	[Ignore]
	public override string? Summary
	{
		get
		{
			var sb = new StringBuilder();

			return sb.Length > 0 ? sb.ToString() : null;
		}
	}
}
