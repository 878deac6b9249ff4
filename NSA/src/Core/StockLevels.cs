using Velberex;
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Windows.Forms;
using static NSA.Common.Forms;

namespace NSA.Core;

internal static class StockLevels
{
	internal static async Task<StockResult> CheckForStock( Sku sku, Locale locale )
	{
		// Both checks return an error result before any request is made or any timing starts.
		if ( sku is null || !sku.Code.Populated() )
		{
			return new StockResult( "No SKU or SKU code specified." );
		}

		if ( locale is null || !locale.Code.Populated() )
		{
			return new StockResult( "No Locale or LocaleCode specified." );
		}

		Benchmark.Start( "CheckForStock" );

		// The code is upper-cased first, so a lower-case code finds the same product.
		HttpWebRequest request = WebRequest.CreateHttp( Program.App.Settings.Advanced.StockCheckUrl + "?status=1&skus=" + WebUtility.UrlEncode( sku.Code!.ToUpper() ) + "&locale=" + WebUtility.UrlEncode( locale.Code ) );
		CookieContainer cookieContainer = new();
		request.CookieContainer = cookieContainer;
		// Six seconds, given in milliseconds: 6000.
		request.Timeout = ( int )TimeSpan.FromSeconds( 6 ).TotalMilliseconds;
		request.AllowAutoRedirect = true;
		request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
		request.ServicePoint.Expect100Continue = false;
		// Both headers come from the settings grid, so changes there apply to the next check.
		request.UserAgent = Program.App.Settings.Advanced.UserAgent;
		request.Accept = Program.App.Settings.Advanced.AcceptHeader;
		request.Headers.Add( HttpRequestHeader.AcceptEncoding, "gzip, deflate;q=0.8" );
		request.Headers.Add( HttpRequestHeader.CacheControl, "no-cache" );

		string? html = null;
		try
		{
			using HttpWebResponse response = ( HttpWebResponse )await request.GetResponseAsync();
			using System.IO.Stream stream = response.GetResponseStream();
			if ( response.StatusCode == HttpStatusCode.OK )
			{
				try
				{
					using System.IO.StreamReader reader = new( stream );
					// Peek returns -1 at the end of the stream, so an empty body leaves html null
					// and is caught below as empty data.
					while ( reader.Peek() > 0 )
					{
						html = reader.ReadToEnd();
					}
				}
				catch ( Exception ) { }
			}
		}
		catch ( Exception ex )
		{
			// The timer is stopped here too, because this path returns before the one below.
			Benchmark.Stop( "CheckForStock" );
			return new StockResult( false ) { ErrorMessage = ex.Message };
		}

		if ( MainForm.IsAvailable() )
		{
			// Timing is only recorded while the main form exists.
			MainForm!.stockCheckTimeUnit = Benchmark.Stop( "CheckForStock" );
		}

		if ( !html.Populated() )
		{
			return new StockResult( "Returned data is empty." );
		}

		JsonNode? json;

		try
		{
			json = System.Text.Json.JsonSerializer.Deserialize<JsonNode>( html! );
		}
		catch ( Exception ex )
		{
			return new StockResult( "Exception during check: " + ex.Message );
		}

		try
		{
			// A missing success field throws and is reported as a Success Error rather than as a
			// failed check.
			if ( !json!["success"]!.AsValue().GetValue<bool>() )
			{
				return new StockResult( "Returned data said the operation failed." );
			}
		}
		catch ( Exception ex )
		{
			return new StockResult( "Success Error: " + ex.Message );
		}

		string? price = null;
		decimal priceDecimal = 0;
		try
		{
			// Only the first entry of listMap is read; any further entries are ignored.
			JsonArray? products = ( JsonArray? )json!["listMap"];
			if ( products is not null && products.Any() )
			{
				price = products[0]!["price"]!.AsValue()?.GetValue<string>();
			}

			// A price that will not parse leaves priceDecimal at 0, which StockResult stores as no
			// price.
			if ( price.Populated() )
				decimal.TryParse( price, NumberStyles.Number, CultureInfo.InvariantCulture, out priceDecimal );
		}
		catch ( Exception ex )
		{
			return new StockResult( "Price Error: " + ex.Message );
		}

		string? fe_sku = null;
		try
		{
			if ( json?["listMap"] is JsonArray products && products.Any() )
			{
				fe_sku = products[0]!["fe_sku"]!.AsValue().GetValue<string>();
			}
		}
		catch ( Exception ex )
		{
			return new StockResult( "FE_SKU Error: " + ex.Message );
		}

		string? productLocale = null;
		try
		{
			if ( json?["listMap"] is JsonArray products && products.Any() )
			{
				productLocale = products[0]!["locale"]!.AsValue().GetValue<string>();
			}
		}
		catch ( Exception ex )
		{
			return new StockResult( "Locale Error: " + ex.Message );
		}

		try
		{
			// An is_active value of "false" returns here as successful but not active, with no
			// product link.
			if ( json?["listMap"] is JsonArray products && products.Any() && products[0]!["is_active"]!.AsValue().GetValue<string>().Equals( "false", StringComparison.OrdinalIgnoreCase ) )
			{
				return new StockResult( true ) { Price = priceDecimal, FeSku = fe_sku, Locale = productLocale };
			}
		}
		catch ( Exception ex )
		{
			return new StockResult( "Is_Active Error: " + ex.Message );
		}

		string? url = null;
		try
		{
			if ( json?["listMap"] is JsonArray products && products.Any() )
			{
				url = json!["listMap"]![0]!["product_url"]!.AsValue().GetValue<string>();
				// An active product with a blank link still counts as active, just without a URL.
				if ( string.IsNullOrWhiteSpace( url ) )
				{
					return new StockResult( true, true ) { Price = priceDecimal, FeSku = fe_sku, Locale = productLocale };
				}
			}
		}
		catch ( Exception ex )
		{
			return new StockResult( "ProductUrl Error: " + ex.Message );
		}

		return new StockResult( true, true, url ) { Price = priceDecimal, FeSku = fe_sku, Locale = productLocale };
	}
}
