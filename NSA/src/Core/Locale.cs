using System.ComponentModel;
using System.Diagnostics;

namespace NSA.Core;

/// <summary>
/// A Locale object that represents somewhere. Doesn't really matter where, as long as it is a country for Nvidia.
/// </summary>
[DebuggerDisplay("{Name}: {Code}")]
public class Locale
{
	/// <summary>
	/// Initialises a new instance of the <see cref="Locale"/> class.
	/// </summary>
	/// <param name="name">The name.</param>
	/// <param name="countryCode">The country code.</param>
	/// <param name="currency">The currency.</param>
	public Locale( string name, string countryCode, string? currency = null )
	{
		// Code is sent as the store query's locale value, so it must match the store's own locale
		// names.
		Name = name;
		Code = countryCode;
		Currency = currency;
	}

	/// <summary>
	/// Initialises a new instance of the <see cref="Locale"/> class.
	/// </summary>
	public Locale()
	{
	}

	/// <summary> Gets or sets the name. </summary> <value> The name. </value>
	[Browsable(true)]
	[DefaultValue( null )]
	public string? Name { get; set; }

	/// <summary> Gets or sets the code. </summary> <value> The code. </value>
	[Browsable(true)]
	[DefaultValue( null )]
	public string? Code { get; set; }

	/// <summary> Gets or sets the currency. </summary> <value> The currency. </value>
	[Browsable(true)]
	[DefaultValue( null )]
	public string? Currency { get; set; }
}
