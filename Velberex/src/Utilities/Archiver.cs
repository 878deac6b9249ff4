using System.IO;

namespace Velberex.Utilities;

/// <summary>
/// Unpacks archives through the 7-Zip command line (<see cref="Paths.SevenZipFile"/>, else a <c>7z</c> on the path).
/// </summary>
public class Archiver
{
    /// <summary>The archive to work on.</summary>
    public string ArchiveFileName { get; set; } = "";

    /// <summary>The directory that files are decompressed into.</summary>
    public string DecompressDestination { get; set; } = "";

    /// <summary>The entries of the archive, relative to <see cref="DecompressDestination"/>, after a decompression.</summary>
    public List<string> Files { get; } = new();

    public async Task<(bool Success, string Message)> Decompress(DecompressPathMode pathMode, OverwriteMode overwriteMode, DecompressionFlags flags)
    {
        Files.Clear();

        string overwrite = overwriteMode switch
        {
            OverwriteMode.OverwriteFiles => " -aoa",
            OverwriteMode.SkipExistingFiles => " -aos",
            OverwriteMode.AutoRenameExtractingFile => " -aou",
            OverwriteMode.AutoRenameExistingFile => " -aot",
            _ => ""
        };
        string command = pathMode == DecompressPathMode.RetainPathStructure ? "x" : "e";

        var (code, output) = await Run($"{command} \"{ArchiveFileName}\" -o\"{DecompressDestination}\" -y{overwrite}");
        if (code != 0)
            return (false, output);

        (code, output) = await Run($"l -slt \"{ArchiveFileName}\"");
        if (code != 0)
            return (false, output);

        // The technical listing names each entry on a "Path = " line; the first one is the archive itself.
        foreach (string line in output.SplitLines().Where(l => l.StartsWith("Path = ")).Skip(1))
        {
            string path = line.Substring("Path = ".Length);
            Files.Add(pathMode == DecompressPathMode.RetainPathStructure ? path : Path.GetFileName(path));
        }

        return (true, output);
    }

    private static async Task<(int ExitCode, string Output)> Run(string arguments)
    {
        FileRef? sevenZip = Framework.Instance?.Paths.SevenZipFile;
        ProcessStartInfo info = new(sevenZip?.IsEmpty == false ? (string)sevenZip.Value : "7z", arguments)
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            CreateNoWindow = true
        };

        try
        {
            using Process process = Process.Start(info)!;
            string output = await process.StandardOutput.ReadToEndAsync() + await process.StandardError.ReadToEndAsync();
            await Task.Run(process.WaitForExit);
            return (process.ExitCode, output);
        }
        catch (Exception ex)
        {
            return (-1, ex.Message);
        }
    }
}
