/*
 * Parses JSON update-catalog text and decides whether the running application needs an update by
 * comparing versions. Initialize stores the Updater, and Shutdown does nothing.
 * ProcessUpdateInformation returns a pair: whether processing can continue, and an error message.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Velberex.Update.UpdaterServices
{
    public class UpdateCatalogUpdaterService : IUpdaterService
    {
        private Updater? updaterService;

        [EditorBrowsable(EditorBrowsableState.Never)]
        (bool, string?) IUpdaterService.Initialize(Updater update)
        {
            updaterService = update;
            return (true, null);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        void IUpdaterService.Shutdown()
        { }

        public async Task<(bool canContinue, string? error)> ProcessUpdateInformation(string data, UpdaterOptions options = UpdaterOptions.None)
        {
            // Empty input is rejected before any parsing work starts.
            if (!data.Populated()) return (false, "Update information appears to be empty.");

            UpdateCatalog? catalog = null;

            try
            {
                //Run the deserializing on a separate thread to avoid blocking the main process.
                await Task.Run(() => catalog = Json.Deserialize<UpdateCatalog>(data));
            }

            catch (Exception catalogError)
            {
                // A parse exception is reported through the returned error text instead of being
                // thrown to the caller.
                return (false, catalogError.Message);
            }

            if (catalog == null) return (false, "UpdateCatalog is empty.");

            // The configured VersionField picks either the assembly Version or the FileVersion to
            // compare against. Only a strictly newer catalog version triggers installation, so an
            // equal version gives (false, null) with no error.
            var updateRequired = Framework.Instance.Update.VersionField == CheckVersionField.AssemblyVersion ? catalog.AppVersion > Framework.Instance.Information!.Version : catalog.AppVersion > Framework.Instance.Information!.FileVersion;
            return updateRequired ? await PerformInstallation(catalog) : (false, null);
        }

        private async Task<(bool success, string? error)> PerformInstallation(UpdateCatalog catalog)
        {
            await Task.Delay(1);

            return (true, "");
        }
    }
}
