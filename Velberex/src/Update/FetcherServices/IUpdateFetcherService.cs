using System.Threading.Tasks;

namespace Velberex.Update.FetcherServices
{
    public interface IUpdateFetcherService
    {
        /// <summary>
        /// Returns a named tuple; only the bool is a success flag.
        /// </summary>
        Task<(bool ok, string? updateCatalogOrErrorJson, string? error)> GetUpdateInformation(FetcherOptions options = FetcherOptions.None);
        Task<(bool success, Changelog? changelog, string? errorMessage)> GetChangelogInformation(UpdateCatalog catalog);
        
        /// <summary>
        /// Internal members: only this assembly can call Initialize and Shutdown, pairing them with
        /// the Updater lifecycle.
        /// </summary>
        internal (bool result, string description) Initialize(Updater updater);
        internal void Shutdown();
    }
}
