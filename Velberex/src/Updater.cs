using Velberex.Update;
using Velberex.Update.FetcherServices;
using Velberex.Update.UpdaterServices;
using System.ComponentModel;

namespace Velberex;

/// <summary>
/// Represents the updating component, which checks for, fetches, and processes updates.
/// Supports updating files using UpdateCatalogs.
/// </summary>
public class Updater : FrameworkSubObject
{
  /// <summary>
  /// Gets or sets the path to the UpdateCatalog that contains the update information.
  /// Null to use the default path, which is the parent UpdateUrl with WebsiteCode%UpdateCatalog.hcu appending.
  /// </summary>
  [Browsable(true), DefaultValue(null), Category("Update"), Description("The path to the UpdateCatalog that contains the update information.")]
  public string? UpdateCatalogUrl { get; set; }
  /// <summary>
  /// Gets or sets whether this program checks the FileVersion, ProductVersion, or AssemblyVersion.
  /// </summary>
  [Browsable(true), DefaultValue(typeof(CheckVersionField), $"{nameof(CheckVersionField.FileVersion)}"), Category("Update"), Description($"Determines which version field to check. Default: {nameof(CheckVersionField.FileVersion)}")]
  public CheckVersionField VersionField { get; set; } = CheckVersionField.FileVersion;

  /// <summary>
  /// Represents the dictionary of known folder shorthands used when fetching/updating programs.
  /// </summary>
  public static readonly Dictionary<string, string> EncodePaths = new(64);

  /// <summary>
  /// Represents an array of known update file extensions.
  /// </summary>
  private static readonly string[] updateExtensions = { "huu", "hcu", "huc", "hcc" };
  /// <summary>
  /// Represents an array of known compressed update file extensions.
  /// </summary>
  private static readonly string[] compressedExtensions = { "hcu", "hcc", "7z", "zip" };

  /// <summary>
  /// Runs once before any static member is touched, so EncodePaths is already filled when
  /// EncodeLocationCodes or any caller reads it.
  /// </summary>
  static Updater()
  {
    populateEncodedPaths();
  }

  /// <summary>
  /// Gets the core priority for initializing this object.
  /// </summary>
  public override int InitializationPriority => 400;
  /// <summary>
  /// Gets the core priority for shutting down and disposing of this object.
  /// </summary>
  public override int ShutdownPriority => 700;

  /// <summary>
  /// Gets or sets the service that is providing the mechanism to fetch the update information.
  /// </summary>
  [Browsable(true), System.Text.Json.Serialization.JsonIgnore, Category("Update"), Description("The service that is providing the mechanism to fetch the update information.")]
  public virtual IUpdateFetcherService? FetcherService { get; set; } = new HttpsUpdateFetcherService();
  /// <summary>
  /// Gets or sets the service that is providing the machanism for processing update information.
  /// </summary>
  [Browsable(true), System.Text.Json.Serialization.JsonIgnore, Category("Update"), Description("the service that is providing the machanism for processing update information.")]
  public virtual IUpdaterService? UpdaterService { get; set; } = new UpdateCatalogUpdaterService();

  /// <summary>
  /// Initializes the <see cref="Updater"/>.
  /// </summary>
  /// <returns>True if initialization succeeded, false otherwise. If false, this entire program will not start.</returns>
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  public override bool Initialize()
  {
    // A missing service turns updating off instead of failing, so the program still starts; this
    // method always returns true.
    if (FetcherService == null)
    {
      Framework.Log.Write("Update checking systems disabled (no fetcher service specified).", LogSeverity.Debug);
      return true;
    }
    if (UpdaterService == null)
    {
      Framework.Log.Write("Update checking systems disabled (no updater service specified).", LogSeverity.Debug);
      return true;
    }

    // Both services are initialized only when both exist, so neither one starts half-configured.
    FetcherService.Initialize(this);
    UpdaterService.Initialize(this);
    Framework.Log.Write("Update checking systems enabled and ready.", LogSeverity.Debug);
    return true;
  }
  /// <summary>
  /// Shuts down the <see cref="Updater"/>.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  public override void Shutdown()
  {
    // Only the fetcher service is shut down here; the updater service gets no Shutdown call.
    if (FetcherService != null)
      FetcherService.Shutdown();

    base.Shutdown();
  }

  /// <summary>
  /// Whether the UpdateCatalog file is compressed; not required if UpdateCatalog ends with either .huu or .hcu file extension.
  /// </summary>
  [Browsable(true), DefaultValue(null), Category("Behavior"), Description("Whether the UpdateCatalog file is compressed; not required if UpdateCatalog ends with either .huu or .hcu file extension.")]
  public bool? UpdateCatalogIsCompressed { get; set; } = null;
  /// <summary>
  /// Whether release dates should be included from the changelog when being displayed to the user.
  /// </summary>
  [Browsable(true), DefaultValue(false), Category("Behavior"), Description("whether release dates should be included from the Changelog when being displayed to the user. Default: False")]
  public bool IncludeReleaseDates { get; set; } = false;
  
  /// <summary>
  /// Fetches the update catalog and, if that works, passes it to the updater service.
  /// FetcherService and UpdaterService must both be non-null here, or the null-forgiving calls
  /// throw. Returns the fetcher's message on failure, and a null message once the catalog has been
  /// processed.
  /// </summary>
  public virtual async Task<(bool ok, string? error)> CheckForUpdate(FetcherOptions options = FetcherOptions.None)
  {
    // we have to do this because by default Framework.Paths.UpdateUrl is not initialized until init
    UpdateCatalogUrl ??= Framework.Paths.UpdateUrl is UrlRef updateUrl ? (string)updateUrl : null;


    (bool success, string? catalog, string? message) = await FetcherService!.GetUpdateInformation(options);

    // A successful fetch with no catalog is treated as a failure, so the updater service never
    // receives a null catalog.
    if (!success || catalog == null)
    {
      // if we didn't create a popup in the FetcherService.
      if (!options.HasFlag(FetcherOptions.CheckSilently))
        Framework.Alert($"Error checking for update: {message}");

      // The fetcher's success flag is passed through, so a call that reported success but gave no
      // catalog still returns true.
      return (success, message);
    }

    (bool updateStarted, _) = await UpdaterService!.ProcessUpdateInformation(catalog);

    // The second value from the updater service is dropped, so callers see only whether an update
    // started.
    return (updateStarted, null);
  }
  /// <summary>
  /// Queries a file path to determine if it is an update file (ie .hcu)
  /// </summary>
  /// <param name="fileName">The file to determine if it is an update file.</param>
  /// <returns>True if the file is an update file, false otherwise.</returns>
  public static bool IsUpdateFile(string fileName) => fileName.EndsWith(updateExtensions, StringComparison.InvariantCultureIgnoreCase);
  /// <summary>
  /// Queries a file path to determine if it is a compressed update file (ie .hcu with compression).
  /// </summary>
  /// <param name="fileName">The file to determine if it is a compressed update file.</param>
  /// <returns>True if the file is a compressed update file, false otherwise.</returns>
  public static bool IsCompressedUpdateFile(string fileName) => fileName.EndsWith(compressedExtensions, StringComparison.InvariantCultureIgnoreCase);

  /// <summary>
  /// Replaces a path instance of variables with folder locations
  /// </summary>
  /// <param name="path">The path to encode</param>
  /// <returns>The encoded path, or <paramref name="path"/> if <paramref name="path"/> did not need to be encoded.</returns>
  public static string? EncodeLocationCodes(string? path)
  {
    // Paths with no '%' cannot hold any shorthand, so the loop is skipped and the same instance
    // comes back. Null and unpopulated paths are also returned unchanged.
    if (!path.Populated() || !path.Contains('%'))
      return path;
    
    // Each key includes its closing '%', so a shorter key such as %TEMP% does not match inside
    // %TEMPLATES%. Matching ignores case, so %temp% works too.
    foreach (KeyValuePair<string, string> pair in EncodePaths)
    {
      // GetFolderPath returns an empty string for a folder that does not exist on this machine.
      // Such a shorthand is then simply removed from the path, leaving the rest in place.
      path = path.Replace(pair.Key, pair.Value, StringComparison.OrdinalIgnoreCase);
    }
    return path;
  }

  /// <summary>
  /// Maps each %NAME% shorthand to the folder it stands for on this machine and user, resolved once
  /// at type load.
  /// </summary>
  private static void populateEncodedPaths()
  {
    // Dictionary.Add throws on a duplicate key, so clearing first lets this run again without an
    // exception.
    EncodePaths.Clear(); // in case we initialize twice for some reason
    // Path.GetTempPath ends with a directory separator, while the GetFolderPath values below do
    // not.
    EncodePaths.Add("%TEMP%", Path.GetTempPath());
    // %ALLUSERSPROFILE% and %COMMONAPPDATA% resolve to the same folder.
    EncodePaths.Add("%ALLUSERSPROFILE%", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
    EncodePaths.Add("%APPDATA%", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
    EncodePaths.Add("%CDBURNING%", Environment.GetFolderPath(Environment.SpecialFolder.CDBurning));
    EncodePaths.Add("%COMMONADMINTOOLS%", Environment.GetFolderPath(Environment.SpecialFolder.CommonAdminTools));
    EncodePaths.Add("%COMMONAPPDATA%", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
    EncodePaths.Add("%COMMONDESKTOPDIRECTORY%", Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory));
    EncodePaths.Add("%COMMONDOCUMENTS%", Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments));
    EncodePaths.Add("%COMMONMUSIC%", Environment.GetFolderPath(Environment.SpecialFolder.CommonMusic));
    EncodePaths.Add("%COMMONOEMLINKS%", Environment.GetFolderPath(Environment.SpecialFolder.CommonOemLinks));
    EncodePaths.Add("%COMMONPICTURES%", Environment.GetFolderPath(Environment.SpecialFolder.CommonPictures));
    EncodePaths.Add("%COMMONPROGRAMFILES%", Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles));
    EncodePaths.Add("%COMMONPROGRAMFILESX86%", Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86));
    EncodePaths.Add("%COMMONPROGRAMS%", Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms));
    EncodePaths.Add("%COMMONSTARTMENU%", Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu));
    EncodePaths.Add("%COMMONSTARTUP%", Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup));
    EncodePaths.Add("%COMMONTEMPLATES%", Environment.GetFolderPath(Environment.SpecialFolder.CommonTemplates));
    EncodePaths.Add("%COMMONVIDEOS%", Environment.GetFolderPath(Environment.SpecialFolder.CommonVideos));
    EncodePaths.Add("%COOKIES%", Environment.GetFolderPath(Environment.SpecialFolder.Cookies));
    EncodePaths.Add("%DESKTOP%", Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
    EncodePaths.Add("%DESKTOPDIRECTORY%", Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
    EncodePaths.Add("%FAVORITES%", Environment.GetFolderPath(Environment.SpecialFolder.Favorites));
    EncodePaths.Add("%FONTS%", Environment.GetFolderPath(Environment.SpecialFolder.Fonts));
    EncodePaths.Add("%HISTORY%", Environment.GetFolderPath(Environment.SpecialFolder.History));
    EncodePaths.Add("%INTERNETCACHE%", Environment.GetFolderPath(Environment.SpecialFolder.InternetCache));
    EncodePaths.Add("%LOCALAPPDATA%", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
    EncodePaths.Add("%LOCALIZEDRESOURCES%", Environment.GetFolderPath(Environment.SpecialFolder.LocalizedResources));
    EncodePaths.Add("%MYCOMPUTER%", Environment.GetFolderPath(Environment.SpecialFolder.MyComputer));
    EncodePaths.Add("%MYDOCUMENTS%", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
    EncodePaths.Add("%MYMUSIC%", Environment.GetFolderPath(Environment.SpecialFolder.MyMusic));
    EncodePaths.Add("%MYPICTURES%", Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
    EncodePaths.Add("%MYVIDEOS%", Environment.GetFolderPath(Environment.SpecialFolder.MyVideos));
    EncodePaths.Add("%NETWORKSHORTCUTS%", Environment.GetFolderPath(Environment.SpecialFolder.NetworkShortcuts));
    // %PERSONAL% and %MYDOCUMENTS% resolve to the same folder.
    EncodePaths.Add("%PERSONAL%", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
    EncodePaths.Add("%PRINTERSHORTCUTS%", Environment.GetFolderPath(Environment.SpecialFolder.PrinterShortcuts));
    EncodePaths.Add("%PROGRAMFILES%", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
    EncodePaths.Add("%PROGRAMFILESX86%", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86));
    EncodePaths.Add("%PROGRAMS%", Environment.GetFolderPath(Environment.SpecialFolder.Programs));
    EncodePaths.Add("%RECENT%", Environment.GetFolderPath(Environment.SpecialFolder.Recent));
    EncodePaths.Add("%RESOURCES%", Environment.GetFolderPath(Environment.SpecialFolder.Resources));
    EncodePaths.Add("%SENDTO%", Environment.GetFolderPath(Environment.SpecialFolder.SendTo));
    EncodePaths.Add("%STARTMENU%", Environment.GetFolderPath(Environment.SpecialFolder.StartMenu));
    EncodePaths.Add("%STARTUP%", Environment.GetFolderPath(Environment.SpecialFolder.Startup));
    EncodePaths.Add("%SYSTEM%", Environment.GetFolderPath(Environment.SpecialFolder.System));
    EncodePaths.Add("%SYSTEMX86%", Environment.GetFolderPath(Environment.SpecialFolder.SystemX86));
    EncodePaths.Add("%TEMPLATES%", Environment.GetFolderPath(Environment.SpecialFolder.Templates));
    EncodePaths.Add("%USERPROFILE%", Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
    EncodePaths.Add("%WINDOWS%", Environment.GetFolderPath(Environment.SpecialFolder.Windows));

  }
}
