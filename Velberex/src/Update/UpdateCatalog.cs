namespace Velberex.Update;

/// <summary>
/// The document that an update server publishes for an application: its newest version and where its changelog is.
/// </summary>
public class UpdateCatalog
{
    /// <summary>The newest version of the application.</summary>
    public Version AppVersion { get; set; } = new();

    /// <summary>Where the <see cref="Changelog"/> of the application can be downloaded.</summary>
    public string ChangelogUrl { get; set; } = "";

    /// <summary>Whether the changelog is compressed; null leaves it to the URL's extension.</summary>
    public bool? ChangelogUrlIsCompressed { get; set; }

    /// <summary>The web page to download the application from by hand.</summary>
    public string? DistributionPageUrl { get; set; }

    /// <summary>The installers of the newest version.</summary>
    public List<Distribution> Distributions { get; set; } = new();

    /// <summary>The installer for this machine: the first one listed, or null when there is none.</summary>
    public Distribution? GetAppropriateDistribution() => Distributions.FirstOrDefault();
}

/// <summary>
/// A downloadable installer of an <see cref="UpdateCatalog"/>.
/// </summary>
public class Distribution
{
    /// <summary>Where the installer is downloaded from.</summary>
    public string? ServerFile { get; set; }

    /// <summary>Where the installer is saved; it may hold location codes such as %TEMP%.</summary>
    public string? LocalFile { get; set; }

    /// <summary>The size of the installer in bytes; 0 when unknown.</summary>
    public long FileSize { get; set; }

    /// <summary>The SHA-512 hash of the installer, as hex.</summary>
    public string? Sha512 { get; set; }

    /// <summary>The arguments the installer is started with.</summary>
    public string? Arguments { get; set; }
}
