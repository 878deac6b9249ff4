using System;
using System.ComponentModel;

namespace NSA.Settings;

/// <summary>
/// Session data that lasts across application restarts.
/// </summary>
public class SessionSettings
{
	/// <summary> Stays null until the first update check has run. </summary>
	[DefaultValue(null)]
	public DateTime? LastCheckForUpdateDateTime { get; set; }

	/// <summary> The code of the country last chosen, selected again on the next start. </summary>
	[DefaultValue(null)]
	public string? LastSelectedLocaleCode { get; set; }

	/// <summary> The code of the product last chosen, selected again on the next start. </summary>
	[DefaultValue(null)]
	public string? LastSelectedSkuCode { get; set; }

	/// <summary> The number of stock checks made, over all sessions. </summary>
	[DefaultValue(0L)]
	public long TotalStockChecks { get; set; }
}
