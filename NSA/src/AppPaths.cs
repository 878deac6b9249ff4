using Velberex;

namespace NSA;

/// <summary>
/// The paths and links of Nvidia Stock Alerter.
/// </summary>
public class AppPaths : Paths
{
	/// <summary> The list of countries to choose from; the built-in list is used while it is missing. </summary>
	public FileRef LocalesFile => DataDirectory + "Locales.json";

	/// <summary> The list of products to choose from; the built-in list is used while it is missing. </summary>
	public FileRef SkusFile => DataDirectory + "Skus.json";

	/// <summary> The online update catalog. </summary>
	public override UrlRef? UpdateUrl => "https://vendor.example/products/nvidia-stock-alerter/update/update.cat.huu";
}
