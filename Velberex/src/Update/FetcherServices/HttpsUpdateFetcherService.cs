/*
 * Fetches the update catalog and changelog over HTTP for the Updater given to Initialize. Each
 * fetch reads that Updater's catalog URL and compression flag. Both paths go through downloadFile,
 * which returns the response body as text. For compressed files it first saves the bytes to a temp
 * file, extracts them with Archiver into the temp directory, and reads the update file found among
 * the entries. Most failures come back as a false flag with a message instead of a thrown
 * exception.
 */
using System.Net.Http;
using Velberex.Utilities;

namespace Velberex.Update.FetcherServices;
public class HttpsUpdateFetcherService : IUpdateFetcherService
{
    private Updater updater;

    (bool result, string description) IUpdateFetcherService.Initialize(Updater update)
    {
        updater = update;
        return (true, null);
    }
    void IUpdateFetcherService.Shutdown() { }

    async Task<(bool ok, string? updateCatalogOrErrorJson, string? error)> IUpdateFetcherService.GetUpdateInformation(FetcherOptions options)
    {
        // Initialize must have run first, because updater is dereferenced here.
        var result = await downloadFile(updater.UpdateCatalogUrl, updater.UpdateCatalogIsCompressed == true);

        if (result.Success != true || StringExtensions.Populated(result.Content) != true)
        {
            return (false, null, $"Server responsed OK but the returned data appears to be empty.\r\n\r\nFILE:    {updater.UpdateCatalogUrl}\r\n\r\nERROR:\r\n    {result.ErrorMessage ?? "- unknown error -"}");
        }

        // On success the (Success, Content, ErrorMessage) tuple becomes (ok, catalog text, null).
        return result;
    }

    public async Task<(bool success, Changelog? changelog, string? errorMessage)> GetChangelogInformation(Update.UpdateCatalog catalog)
    {
        var result = await downloadFile(catalog.ChangelogUrl, catalog.ChangelogUrlIsCompressed == true);
        if (result.Success != true)
        {
            return (result.Success, null, result.ErrorMessage);
        }

        var changelog = new Changelog();
        try
        {
            // Deserialization runs on a thread-pool task; a JSON error is caught and returned as
            // its message.
            await Task.Run(() => { return changelog = Json.Deserialize<Changelog>(result.Content); });
        }
        catch (Exception e)
        {
            return (false, null, e.Message);
        }

        return (true, changelog, null);
    }

    private async Task<(bool Success, string Content, string ErrorMessage)> downloadFile(string url, bool isCompressed = false)
    {
        HttpClient client = new HttpClient();

        HttpResponseMessage response;
        try
        {
            response = await client.GetAsync(url);
        }
        catch (Exception e)
        {
            return (false, null, e.Message);
        }
        if (response == null)
        {
            return (false, null, "Response from HTTP server appears to be completely empty.");
        }

        if (response.IsSuccessStatusCode != true)
        {
            return (false, null, response.ToString());
        }

        string updateCatalog;
        // A file counts as compressed when the caller says so or when
        // Updater.IsCompressedUpdateFile recognises the URL.
        if (isCompressed == true || Updater.IsCompressedUpdateFile(url))
        {
            // Path.GetTempFileName creates an empty temp file, which receives the raw response
            // bytes before extraction.
            FileRef tempFile = Path.GetTempFileName();

            try
            {
                var bytes = await response.Content.ReadAsByteArrayAsync();
                tempFile.WriteAllBytes(bytes);
            }
            catch (Exception e)
            {
                return (false, null, e.Message);
            }
            var decompressResult = await decompressAndGetFile(tempFile);

            if (decompressResult.Success != true)
            {
                return (false, null, decompressResult.ErrorMessage);
            }
            // DecompressedFile is non-null here, because decompressAndGetFile reports success only
            // together with a file.
            updateCatalog = await decompressResult.DecompressedFile.Value.ReadAllTextAsync();

            if (StringExtensions.Populated(updateCatalog) != true)
            {
                return (false, null, $"Couldn't read contents of uncompressed UpdateCatalog: {decompressResult.DecompressedFile}");
            }
            return (true, updateCatalog, null);
        }

        try
        {
            updateCatalog = await response.Content.ReadAsStringAsync();
        }
        catch (Exception e)
        {
            return (false, null, e.Message);
        }

        return (true, updateCatalog, null);
    }

    private async Task<(bool Success, FileRef? DecompressedFile, string ErrorMessage)> decompressAndGetFile(string archive)
    {
        var archiver = new Utilities.Archiver()
        {
            ArchiveFileName = archive,
            DecompressDestination = Path.GetTempPath()
        };

        // Extracts every entry with its relative path kept, overwriting files already present in
        // the shared temp directory.
        var result = await archiver.Decompress(DecompressPathMode.RetainPathStructure, OverwriteMode.OverwriteFiles, DecompressionFlags.None);

        if (result.Success == false)
        {
            return (false, null, $"Error during decompression: {result.Message}");
        }

        // Only the first entry that Updater.IsUpdateFile accepts is used; any other extracted
        // files are ignored.
        var archiveEntry = getUpdateFileFromList(archiver.Files);
        if (archiveEntry == null || archiveEntry.HasValue == false)
        {
            return (false, null, "Couldn't determine UpdateCatalog file from archive.");
        }

        // The entry's relative path is joined to the destination, so an entry sub/catalog.json
        // ends up in a sub folder under the temp path.
        FileRef updateCatalogFile = (DirectoryRef)archiver.DecompressDestination + archiveEntry.Value;

        if (updateCatalogFile.Exists != true)
        {
            return (false, null, $"Extracted UpdateCatalog doesn't seem to exist: {archiveEntry}");
        }

        // The extracted catalog is queued for deletion instead of being removed now, because the
        // caller still has to read it.
        Framework.Instance.Paths.AddToDeletionQueue(updateCatalogFile);

        return (true, updateCatalogFile, null);
    }

    private FileRef? getUpdateFileFromList(List<string> list)
    {
        foreach (var item in list)
        {
            if (Updater.IsUpdateFile(item))
            {
                return item;
            }
        }

        return null;
    }
}
