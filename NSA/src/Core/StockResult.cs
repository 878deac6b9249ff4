namespace NSA.Core;

/// <summary>
/// Success means the store answered; IsActive means the card can be bought. An error result leaves
/// both false.
/// </summary>
internal class StockResult
{
	public StockResult( bool success, bool isActive = false, string? productUrl = null )
	{
		Success = success;
		IsActive = isActive;
		ProductUrl = productUrl;
	}

	public StockResult( string errorMessage )
	{
		ErrorMessage = errorMessage;
	}

	public StockResult()
	{
	}

	public bool Success { get; set; }

	public bool IsActive { get; set; }

	public string? ProductUrl { get; set; }

	/// <summary> Gets or sets the price. </summary> <value> The price. </value>
	public decimal? Price
	{
		get => _price;
		// Zero or negative prices become null, so 0 from a failed parse reads as no price.
		set => _price = value > 0 ? value : null;
	}

	private decimal? _price;

	/// <summary> Gets or sets the FE SKU. </summary> <value> The FE SKU. </value>
	public string? FeSku { get; set; }

	/// <summary> Gets or sets the locale. </summary> <value> The locale. </value>
	public string? Locale { get; set; }

	/// <summary> Gets or sets the error message. </summary> <value> The error message. </value>
	public string? ErrorMessage { get; set; }
}
