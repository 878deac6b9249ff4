namespace Velberex.Update;

/// <summary>
/// One change of a <see cref="ChangelogEntry"/>.
/// </summary>
public class ChangelogItem
{
    public ChangeType ChangeType { get; set; } = ChangeType.Generic;

    /// <summary>The heading shown for a <see cref="ChangeType.CustomSection"/> item.</summary>
    public string? CustomSection { get; set; }

    public string? Text { get; set; }

    /// <summary>The text as rich text; kept only when the changelog's format is rich text.</summary>
    public string? Rtf { get; set; }

    public string? MoreInfoUrl { get; set; }

    public string? MoreInfoText { get; set; }
}
