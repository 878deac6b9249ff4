using System.ComponentModel;
using System.Diagnostics;


namespace NSA.Core;

/// <summary>
/// A Sku object that represents a specific graphics card, with OEM specific code.
/// </summary>
[DebuggerDisplay("{Name}: {Code}")]
public class Sku
{
	/// <summary>
	/// Initialises a new instance of the <see cref="Sku"/> class.
	/// </summary>
	/// <param name="name">The name.</param>
	/// <param name="code">The code.</param>
	/// <param name="category">The category.</param>
	public Sku( string name, string code, string category )
	{
		// Code is upper-cased and URL-encoded before it goes into the store query.
		Name = name;
		Code = code;
		Category = category;
	}

	/// <summary>
	/// Initialises a new instance of the <see cref="Sku"/> class.
	/// </summary>
	public Sku()
	{
	}

	/// <summary> Gets or sets the name. </summary> <value> The name. </value>
	[Browsable(true)]
	public string? Name { get; set; }

	/// <summary> Gets or sets the category. </summary> <value> The category. </value>
	[Browsable(true)]
	public string? Category { get; set; }

	/// <summary> Gets or sets the code. </summary> <value> The code. </value>
	[Browsable(true)]
	[DefaultValue( null )]
	public string? Code { get; set; }
}
