namespace Velberex;

/// <summary>
/// A location: a file (<see cref="FileRef"/>), a directory (<see cref="DirectoryRef"/>) or a URL (<see cref="UrlRef"/>).
/// </summary>
public interface IPath
{
    /// <summary>The location as it was given.</summary>
    string Location { get; }
}
