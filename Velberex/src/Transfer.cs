using System.IO;
using System.Net.Http;

namespace Velberex;

/// <summary>
/// Reports the progress of a transfer (a download) to a callback: the percentage done, a custom message, or the
/// exception that stopped it.
/// </summary>
public class TransferProgress : IProgress<TransferProgress>
{
    private readonly Action<TransferProgress> handler;

    public TransferProgress(Action<TransferProgress> handler)
    {
        this.handler = handler;
    }

    public long BytesTransferred { get; private set; }

    /// <summary>The total number of bytes, or 0 when the size isn't known.</summary>
    public long BytesTotal { get; private set; }

    public int CurrentWholePercentage => BytesTotal > 0 ? (int)(BytesTransferred * 100 / BytesTotal) : 0;

    /// <summary>A message to show instead of the percentage.</summary>
    public string? CustomMessage { get; private set; }

    public Exception? ProgressException { get; private set; }

    public void Report(TransferProgress value) => handler(value);

    /// <summary>Reports a message instead of a percentage.</summary>
    public void Report(string message)
    {
        CustomMessage = message;
        Report(this);
    }

    internal void Report(long transferred, long total)
    {
        (CustomMessage, BytesTransferred, BytesTotal) = (null, transferred, total);
        Report(this);
    }

    internal void Report(Exception exception)
    {
        (CustomMessage, ProgressException) = (null, exception);
        Report(this);
    }
}

/// <summary>
/// The outcome of a transfer.
/// </summary>
public class TransferResult
{
    public bool Successful { get; init; }

    public Exception? Exception { get; init; }
}

public static class TransferExtensions
{
    /// <summary>Downloads the URL into a file, reporting the progress as it goes.</summary>
    public static async Task<TransferResult> DownloadFileAsync(this string url, string destination, TransferProgress? progressReporter = null)
    {
        try
        {
            using HttpClient client = new();
            using HttpResponseMessage response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
            response.EnsureSuccessStatusCode();
            long total = response.Content.Headers.ContentLength ?? 0;

            using Stream input = await response.Content.ReadAsStreamAsync();
            using FileStream output = File.Create(destination);
            byte[] buffer = new byte[81920];
            long transferred = 0;
            for (int read; (read = await input.ReadAsync(buffer, 0, buffer.Length)) > 0;)
            {
                await output.WriteAsync(buffer, 0, read);
                transferred += read;
                progressReporter?.Report(transferred, total);
            }

            return new TransferResult { Successful = true };
        }
        catch (Exception ex)
        {
            progressReporter?.Report(ex);
            return new TransferResult { Successful = false, Exception = ex };
        }
    }
}
