/*
 * Contract for an updater service that the updater initializes and shuts down, and that processes
 * update data asynchronously.
 */
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace Velberex.Update.UpdaterServices
{
    public interface IUpdaterService
    {
        internal (bool result, string description) Initialize(Updater updater);
        internal void Shutdown();

        Task<(bool canContinue, string? error)> ProcessUpdateInformation(string data, UpdaterOptions options = UpdaterOptions.None);
    }
}
