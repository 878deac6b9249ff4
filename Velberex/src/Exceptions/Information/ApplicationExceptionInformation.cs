// ReSharper disable ConvertToPrimaryConstructor

namespace Velberex.Exceptions.Information;

/// <summary>
/// Snapshot of application identity, usage statistics, command line and log taken from
/// Framework.Instance in the constructor. The init setters let an object initializer or
/// deserializer overwrite these values.
/// </summary>
public class ApplicationExceptionInformation
{
    /// <summary>
    /// Holds the total from earlier sessions in whole seconds; the TotalDuration getter adds Uptime
    /// to it.
    /// </summary>
    private        int         totalDuration;

    public ApplicationExceptionInformation()
    {
        Name          = Framework.Instance.Information.Name;
        Version       = Framework.Instance.Information.Version;
        FileVersion   = Framework.Instance.Information.FileVersion;

        LaunchCount   = Framework.Instance.Statistics.LaunchCount;
        // The cast truncates fractional seconds, so 90.9 seconds becomes 90.
        TotalDuration = (int)Framework.Instance.Statistics.TotalDuration.TotalSeconds; // Fetch and convert rather than worry about exceptions while fetching total whilst already in the midst of an exception. 

        ReleaseDate   = Framework.Instance.Information.ReleaseDate;
        Uptime        = (int)Framework.Instance.Statistics.GetSessionDuration().TotalSeconds;

        CommandLine   = Framework.Instance.CommandLine.RawArguments;
        Log           = Framework.Instance.Log.Items;
        IsPortable    = Framework.Instance.Portable;
    }

    public string   Name          { get; init; }
    public Version  Version       { get; init; }
    public Version  FileVersion   { get; init; }

    [DefaultValue(null)]
    public DateTime? ReleaseDate  { get; init; }

    [DefaultValue(0)]
    public Int32    LaunchCount   { get; init; }

    [DefaultValue(0)]
    public Int32    TotalDuration { get => totalDuration + Uptime; init => totalDuration = value; }

    [DefaultValue(0)]
    public Int32    Uptime        { get; init; }

    [DefaultValue(null)]
    public string   CommandLine   { get; init; }
    [DefaultValue(false)]
    public Boolean  IsPortable    { get; init; }

    [DefaultValue(null)]
    public List<LogEntry> Log     { get; init; }
}
