using Velberex.Serialization.Json;
using System.Collections.Generic;

namespace NSA.Core;

/// <summary>
/// A class containing a list of Skus for the application to use.
/// </summary>
internal class Skus
{
	internal static List<Sku> List { get; set; } = new();

	/// <summary>
	/// The file is read synchronously, so List is filled by the time this returns, before the main
	/// window fills its drop-down from it.
	/// </summary>
	internal static async void Load()
	{
		(bool success, List<Sku>? list) = Serializer.DeserializeFromFile<List<Sku>>( Program.App.Paths.SkusFile );
		if ( success && list is not null )
		{
			List = list;
			return;
		}

		// Reached when the file is missing, unreadable or holds null; the built-in codes are used
		// instead.
		SaveDefaults();
	}

	internal static void SaveDefaults()
	{
		// Standard and Ti models differ only by the trailing T in the code.
		List = new()
		{
			new Sku( "GeForce RTX 4090", "NVGFT490", "Standard" ),
			new Sku( "GeForce RTX 4080", "NVGFT480", "Standard" ),
			new Sku( "GeForce RTX 3090", "NVGFT090", "Standard" ),
			new Sku( "GeForce RTX 3080", "NVGFT080", "Standard" ),
			new Sku( "GeForce RTX 3070", "NVGFT070", "Standard" ),
			new Sku( "GeForce RTX 3060", "NVGFT060", "Standard" ),
			new Sku( "GeForce RTX 3090 Ti", "NVGFT090T", "Ti" ),
			new Sku( "GeForce RTX 3080 Ti", "NVGFT080T", "Ti" ),
			new Sku( "GeForce RTX 3070 Ti", "NVGFT070T", "Ti" ),
			new Sku( "GeForce RTX 3060 Ti", "NVGFT060T", "Ti" )
		};
	}
}
