using System;
using System.ComponentModel;

namespace NSA.Settings;

/// <summary>
/// The settings shown in the Settings window; changes take effect at once.
/// </summary>
public class AdvancedSettings
{
	/// <summary> Gets or sets how often to check for stock while checking, in seconds. </summary>
	[Category("Stock Check")]
	[Description("How often to check for stock, in seconds. Range is 2 - 3600. Default: 30")]
	[DefaultValue(30)]
	public int CheckStockTimerInSeconds { get; set; } = 30;

	/// <summary> Gets or sets the address of the store's stock API; the product and country are added as its query. </summary>
	[Category("Stock Check")]
	[Description("The address of the store's stock API. Default: https://api.store.nvidia.com/partner/v1/feinventory")]
	[DefaultValue("https://api.store.nvidia.com/partner/v1/feinventory")]
	public string StockCheckUrl { get; set; } = "https://api.store.nvidia.com/partner/v1/feinventory";

	/// <summary> Gets or sets the User-Agent header sent with each stock check. </summary>
	[Category("Stock Check")]
	[Description("The User-Agent header sent with each stock check. Default: Mozilla/5.0 (Windows NT 10.0; Win64; x64)")]
	[DefaultValue("Mozilla/5.0 (Windows NT 10.0; Win64; x64)")]
	public string? UserAgent { get; set; } = "Mozilla/5.0 (Windows NT 10.0; Win64; x64)";

	/// <summary> Gets or sets the Accept header sent with each stock check. </summary>
	[Category("Stock Check")]
	[Description("The Accept header sent with each stock check. Default: application/json")]
	[DefaultValue("application/json")]
	public string? AcceptHeader { get; set; } = "application/json";

	/// <summary> Gets or sets whether the user is alerted when stock is found. </summary>
	[Category("Get my Attention")]
	[Description("Whether to bring the window to the front and centre it when stock is found. Default: False")]
	[DefaultValue(false)]
	public bool GetMyAttention { get; set; }

	/// <summary> Gets or sets whether the alert also opens the product page. </summary>
	[Category("Get my Attention")]
	[Description("Whether to open the product page in the browser when stock is found. Default: False")]
	[DefaultValue(false)]
	public bool GetMyAttentionByOpeningProductUrl { get; set; }

	/// <summary> Gets or sets whether the alert beeps. </summary>
	[Category("Get my Attention")]
	[Description("Whether to beep when stock is found. Default: True")]
	[DefaultValue(true)]
	public bool GetMyAttentionWithAudio { get; set; } = true;

	/// <summary> Gets or sets how many times the alert beeps. </summary>
	[Category("Get my Attention")]
	[Description("How many times to beep when stock is found. Default: 3")]
	[DefaultValue(3)]
	public int TotalAudibleAlerts { get; set; } = 3;

	/// <summary>
	/// Backing field for FormAnimationDuration; 1000 matches its DefaultValue.
	/// </summary>
	private int formAnimationDuration = 1000;
	/// <summary> Gets or sets how long the window takes to move to the centre of the screen, in milliseconds. </summary>
	[Category("Get my Attention")]
	[Description("How long the window takes to move to the centre of the screen, in milliseconds. Default: 1000")]
	[DefaultValue(1000)]
	public int FormAnimationDuration
	{
		get => formAnimationDuration;
		// The animation needs a duration of at least 1 ms, so 0 or less becomes 1.
		set => formAnimationDuration = Math.Max(1, value);
	}

	/// <summary> Gets or sets what the Escape key does in the main window. </summary>
	[Category("Interface")]
	[Description("What the Escape key does in the main window. Default: None")]
	[DefaultValue(typeof(Action), "None")]
	public Action EscapeKeyAction { get; set; } = Action.None;

	/// <summary> Gets or sets whether to check for an update on start-up. </summary>
	[Category("Startup")]
	[Description("Whether to check for an update on start-up, as often as set below. Default: True")]
	[DefaultValue(true)]
	public bool CheckForUpdate { get; set; } = true;

	private int updateCheckFrequencyInDays = 7;
	/// <summary> Gets or sets how often to check for updates to the application, in days. </summary>
	[Category("Startup")]
	[Description("How often to check for updates to the application, in days. Default: 7")]
	[DefaultValue(7)]
	public int UpdateCheckFrequencyInDays
	{
		get => updateCheckFrequencyInDays;
		set
		{
			updateCheckFrequencyInDays = value;

			// The value is clamped, never rejected: 0 or less becomes 1, and more than 1825 (5 × 365 days) becomes 1825.
			if (updateCheckFrequencyInDays <= 0)
			{
				updateCheckFrequencyInDays = 1;
			}
			else if (updateCheckFrequencyInDays > 1825)
			{
				updateCheckFrequencyInDays = 1825;
			}
		}
	}
}
