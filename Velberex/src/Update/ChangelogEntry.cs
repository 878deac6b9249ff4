namespace Velberex.Update;

/// <summary>
/// The changes of one released version. Entries sort newest version first.
/// </summary>
public class ChangelogEntry : IComparable<ChangelogEntry>
{
    public Version? Version { get; set; }

    public DateTime? ReleaseDate { get; set; }

    /// <summary>A notice shown above the changes, optionally linking to <see cref="NoticeUrl"/>.</summary>
    public string? Notice { get; set; }

    public string? NoticeUrl { get; set; }

    public List<ChangelogItem> Items { get; set; } = new();

    /// <summary>
    /// An entry needs a version and at least one change; with <paramref name="validateChildren"/> every change needs text.
    /// </summary>
    public (ValidateResult, string?) Validate(bool validateChildren = true)
    {
        if (Version is null)
            return (ValidateResult.Error, "An entry has no version.");

        if (!Items.Populated())
            return (ValidateResult.Error, $"The entry of version {Version} has no items.");

        if (validateChildren && Items.Any(i => !i.Text.Populated()))
            return (ValidateResult.Error, $"The entry of version {Version} has an item without text.");

        return (ValidateResult.OK, null);
    }

    public int CompareTo(ChangelogEntry? other) => Comparer<Version?>.Default.Compare(other?.Version, Version);
}
