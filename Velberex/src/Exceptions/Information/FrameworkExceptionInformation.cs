// ReSharper disable ConvertToPrimaryConstructor

namespace Velberex.Exceptions.Information;

/// <summary>
/// Snapshot of the PGO profile state, process options and loaded assembly names, taken in the
/// constructor.
/// </summary>
public class FrameworkExceptionInformation
{
    public FrameworkExceptionInformation()
    {
        PgoEnabled        = Framework.Instance.Pgo.IsEnabled;
        PgoProfileName    = Framework.Instance.Pgo.ProfileName        ?? "-";
        PgoProfileFile    = Framework.Instance.Pgo.ProfileFile.Location ?? "-";

        // PgoProfileFileSize is left at 0 when the profile file is not on disk, so 0 covers both a
        // missing file and an empty one.
        if (Framework.Instance.Pgo.ProfileFile.Location.ExistsOnDisk())
        {
            PgoProfileFileSize = Framework.Instance.Pgo.ProfileFile.Size;
                
        }

        PriorityClass        = Framework.Instance.Options.PriorityClass;
        RequiresPriorityBoost = Framework.Instance.Options.RequiresPriorityBoost;
        SingleInstance        = Framework.Instance.Options.SingleInstance;

        foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            LoadedAssemblies.Add(assembly.ToString()
                                         .Replace(" Culture=neutral,", "", StringComparison.CurrentCultureIgnoreCase)
                                         .Replace(" PublicKeyToken=null", "", StringComparison.CurrentCultureIgnoreCase)
                                         .TrimEnd(", "));
        }
            
        // The list is sorted only after every name is added, so the report order does not depend
        // on the order in which assemblies were loaded.
        LoadedAssemblies.SortNatural();
    }

    public Boolean                SingleInstance         { get; init; }
    public ProcessPriorityClass   PriorityClass          { get; init; }
    public Boolean                RequiresPriorityBoost  { get; init; }

    public Boolean                PgoEnabled             { get; init; }
    public String                 PgoProfileName         { get; init; }
    public String                 PgoProfileFile         { get; init; }
    public Int64                  PgoProfileFileSize     { get; init; }
    public List<String>           LoadedAssemblies       { get; init; } = new();
}
