using Velberex.Serialization.Json;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NSA.Core;

/// <summary>
/// A collection of locales for the application to use.
/// </summary>
internal class Locales
{
	/// <summary>
	/// Replaced wholesale by Load or SaveDefaults; callers holding the old list reference will not
	/// see the new one.
	/// </summary>
	internal static List<Locale> List { get; set; } = new();

	internal static async void Load()
	{
		(bool success, List<Locale>? list) = Serializer.DeserializeFromFile<List<Locale>>( Program.App.Paths.LocalesFile );
		if ( success && list is not null )
		{
			List = list;
			return;
		}

		// Reached when the file is missing, unreadable or holds null, leaving a single UK entry.
		await SaveDefaults();
	}

	internal static async Task SaveDefaults()
	{
		List = new()
		{
			new Locale("UK", "en-gb", "£"),
		};
	}
}
