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
}
