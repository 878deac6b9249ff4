using Velberex.Update;
using Velberex.Windows.Forms;
using Velberex.Windows.Forms.Framework.Update;

namespace Velberex;

/// <summary>
/// <para>Windows implementation of the Updater, which checks for updates and presents them to the user.</para>
/// <para>If UpdateCatalogUrl is not set, the framework's update URL is used.</para>
/// </summary>
public class WindowsUpdate : Updater
{
	#region *** Public Methods ***

	/// <see cref="Updater.CheckForUpdate(Fetchers.FetcherOptions)"/>
	public override async Task<(bool ok, string? error)> CheckForUpdate(FetcherOptions options = FetcherOptions.None)
	{
		UpdateCatalog? catalog;

		// Fills in the framework URL only when none was set, so an explicit catalog URL stays.
		UpdateCatalogUrl ??= Framework.Paths.UpdateUrl!;

		// Get the update information.
		var getResult = await FetcherService.GetUpdateInformation(options);

		// Did it fail?
		if (getResult.ok == false || getResult.updateCatalogOrErrorJson == null)
		{
			// The 'Automatic' flag means don't show messages, just log them.
			if (options.HasFlag(FetcherOptions.Automatic) == false)
			{
				// Failures are shown to the user unless Automatic is set; they are returned either
				// way.
				WindowsFramework.Instance.Alert($"Error checking for update:"
					   + Environment.NewLine
					   + Environment.NewLine
					   + "   "
					   + getResult.error, AlertType.Error);
			}

			// Passes on the fetch outcome; ok can still be true here when the fetch succeeded but
			// returned no catalog data.
			return (ok: getResult.ok, error: getResult.error);
		}

		// Parse the result and make it available for WhatsNew purposes, if needed.
		var result = await UpdaterService.ProcessUpdateInformation(getResult.updateCatalogOrErrorJson);

		// Did it fail?
		if (result.canContinue == false)
		{
			// Processing asked to stop, so a false result is returned with no error text.
			return (ok: false, error: null);
		}

		// Try to convert it.
		try
		{
			// The same JSON is parsed a second time here, after it has been processed above.
			catalog = Velberex.Json.Deserialize<UpdateCatalog>(getResult.updateCatalogOrErrorJson);
		}
		catch (Exception e)
		{
			return (ok: false, error: "Couldn't convert catalog data to an UpdateCatalog: " + e.Message);
		}

		// Inform the user?
		// If and only if FetcherOptions.Automatic was not specified is the user informed.
		bool inform = (options.HasFlag(FetcherOptions.Automatic) == false);

		// Only inform the user if told to do so.
		if (inform)
		{
			// If there's an update available, whatever the state, then inform the Framework.
			// We do not reach here when there is no update as that's evaluated above.
			using (UpdateAvailable? updateAvailable = new UpdateAvailable(catalog, changelogForPreviewing: null))
			{
				// Modal over the main form, so this await continuation must run on the UI thread.
				updateAvailable.ShowDialog(WindowsFramework.Instance.Forms.MainForm);
			}
		}

		return (ok: true, error: null);
	}

	/// <summary>
	/// Shows the update window for the specified catalog and changelog.
	/// </summary>
	/// <param name="catalog">UpdateCatalog</param>
	/// <param name="changelog">Changelog</param>
	public void ShowPreview(UpdateCatalog catalog, Changelog changelog)
	{
		// Display
		using (var form = new UpdateAvailable(catalog, changelog))
		{
			// Modal over the main form and blocks until closed; the form is disposed afterwards.
			form.ShowDialog(WindowsFramework.Instance.Forms.MainForm);
		}
	}

	#endregion
}
