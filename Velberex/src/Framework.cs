using System.Drawing;
using System.Windows.Forms;

namespace Velberex;

/// <summary>
/// Represents the default Velberex Framework.
/// </summary>
/// <typeparam name="PathsType">The type of <see cref="Paths"/> object to use.</typeparam>
/// <typeparam name="SettingsType">The type of <see cref="Settings"/> object to use.</typeparam>
public class Framework<PathsType, SettingsType> : IFramework where PathsType : Paths, new() where SettingsType : Settings, new()
{
    private const bool DUMP_PRIORITIES = false;

    private System.Threading.Mutex? mutex;
    private string? mutexIdentifier;
    private bool mutexIsOurs;
    private FileStream? mutexFile;
    internal Action<string?, string, AlertType>? _AlertRedirect;
    internal Func<string?, string, bool, bool>? _QuestionRedirect;
    private System.Threading.Timer? _settingsTimer;
    private int mutexTimeout = 1000;
    #region Sub Objects

    protected BackupRestore _BackupRestore = new();

    protected Channels _Channels = new();

    protected CommandLine _CommandLine = new();

    protected Commands _Commands = new();

    protected Exceptions.Exceptions _Exceptions = new();

    protected Information _Information = new();

    protected Log _Log = new();

    protected Options _Options = new();

    public PathsType Paths { get; } = new();

    protected Plugins _Plugins = new();

    protected Pgo _Pgo = new();

    public SettingsType Settings { get; } = new();

    protected Statistics _Statistics = new();

    protected User _User = new();

    protected Updater _Updater = new();

    #endregion

    #region Events

    /// <summary>
    /// Occurs when the application is determined to already be running (when duplicate instances are disabled).
    /// </summary>
    public event AlreadyRunningEventHandler? AlreadyRunning;

    /// <summary>
    /// Occurs when the application is determined to already be running (when duplicate instances are disabled).
    /// </summary>
    protected virtual void OnAlreadyRunning()
    {
        this.AlreadyRunning?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Represents the method that handles the <see cref="AlreadyRunning"/> event.
    /// </summary>
    /// <param name="sender">The object of origin.</param>
    /// <param name="e">An instance of <see cref="System.EventArgs"/>.</param>
    public delegate void AlreadyRunningEventHandler(object sender, EventArgs e);

    #endregion

    #region Internal Fields

    internal bool _InitializeHookExit = true;

    #endregion

    #region Constructors

    /// <summary>
    /// Initialises a new instance of the <see cref="Framework"/> class.
    /// </summary>
    public Framework()
    {
        Framework.Instance = this;

        this.RuntimeInstance = this;
        Benchmark.WarmupSteps = 0;
    }

    #endregion

    [Ignore] public Framework<PathsType, SettingsType> RuntimeInstance { get; }

    [Ignore] protected bool ObjectsAreSetup { get; private set; }

    public InitializationOptions InitializationOptions { get; set; } = InitializationOptions.None;

    /// <summary>
    /// Gets or sets a value that indicates whether the applications is shutting down or not.
    /// </summary>
    public bool IsShuttingDown { get; set; } = false;

    #region Properties (Non-Sub Objects)

    public BackupRestore BackupRestore
    {
        get { return _BackupRestore; }
    }

    public Channels Channels
    {
        get { return _Channels; }
    }

    public CommandLine CommandLine
    {
        get { return _CommandLine; }
    }

    public Commands Commands
    {
        get { return _Commands; }
    }

    public Exceptions.Exceptions Exceptions
    {
        get { return _Exceptions; }
    }

    public Information Information
    {
        get { return _Information; }
    }

    public Log Log
    {
        get { return _Log; }
    }

    public Options Options
    {
        get { return _Options; }
    }

    IFramework IFramework.Instance { get { return Framework.Instance; } }

    Paths IFramework.Paths { get { return this.Paths; } }

    public Plugins Plugins
    {
        get { return _Plugins; }
    }

    public Pgo Pgo
    {
        get { return _Pgo; }
    }

    /// <summary>
    /// Gets or sets a value that indicates whether or not the Framework is in portable mode.
    /// </summary>
    public bool Portable { get; set; }

    Settings IFramework.Settings { get { return this.Settings; } }

    public Statistics Statistics
    {
        get { return _Statistics; }
    }

    public User User
    {
        get { return _User; }
    }

    public Updater Update
    {
        get { return _Updater; }
    }

    #endregion

    #region Intialize and Shutdown

    public virtual void Initialize(InitializationOptions options = InitializationOptions.None)
    {
        // Two benchmarks start together; only "Initialize" is stopped here, while "Totality" is
        // left running for the rest of startup.
        Benchmark.Start("Velberex.Framework.Initialize");
        Benchmark.Start("Velberex.Framework.Totality");

        this.InitializationOptions = options;

        // Sub-objects are initialised before anything else reads Log, Options, CommandLine or
        // Channels below, so they are set up and hold a Framework reference first.
        SetupInitializationFrameworkObjects();

        if (this.InitializationOptions != InitializationOptions.None)
        {
            this.Log.Write($"{nameof(this.InitializationOptions)}: {this.InitializationOptions}", LogSeverity.Debug);

            if (this.InitializationOptions.HasFlag(InitializationOptions.TestMode))
                this.Log.Write("TESTING ENABLED. Changing some behaviours to facilitate testing.", LogSeverity.Warning);
        }

        // Expiry is checked before the command line is read, so no switch can bypass it. Exit here
        // is immediate, so an expired copy goes no further.
        handleApplicationExpiry();
        handleCommandLine();

        // When safe mode asks to exit, settings saving is turned off first and the exit is
        // immediate, so Shutdown is skipped and nothing is written to the settings file.
        if (HandleSafeMode(this.Options.SafeMode.State) == SafeModeAction.ExitApplication)
        {
            this.Log.Write($"The application is being shutdown via SafeMode.", LogSeverity.Debug);
            this.Options.AllowSaveSettings = false;

            Exit(ExitCodes.SafeModeShutdown, true);
            return;
        }

        // The client channel is opened before the mutex is taken and the server channel after it,
        // so a second copy can reach a running one before it exits as a duplicate.
        handleChannels(false); // Client side
        handleMutex();
        handleChannels(true); // Server side

        // Custom JSON types must be registered before settings are loaded, or fields such as
        // Color, Point or FileRef could not be read from the file.
        setupJson();

        this.Log.Write($"Loading settings from '{this.Paths.SettingsFile}'.", LogSeverity.Debug);
        this.Settings.Load(this.Paths.SettingsFile);
        // The handler is attached only after Load, so the changes made while loading do not start
        // the auto-save timer.
        this.Settings.IsModifiedChanged += settings_IsModifiedChanged;

        if (this._InitializeHookExit)
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { Shutdown(); }; // Ensure the application's shutdown occurs at some point.

        this.Statistics.FrameworkStartupDuration = Benchmark.Stop("Velberex.Framework.Initialize").ToTimeSpan();
        this.Log.Write($"The Velberex Core Framework took {this.Statistics.FrameworkStartupDuration.TotalMilliseconds:N0}ms to initialise.", LogSeverity.Debug);
    }

    public virtual void Shutdown()
    {
        // The flag is set on the static Instance, which the constructor set to the most recently
        // built framework.
        Framework.Instance.IsShuttingDown = true;
        this.Log.Write("Shutting down application...");

        // Self-contained runs never save, because their data directory is deleted at the end of
        // Shutdown.
        if (this.Options.AllowSaveSettings == true && !this.InitializationOptions.HasFlag(InitializationOptions.SelfContained))
        {
            this.Settings.Save();
            this.Log.Write("Settings saved.", LogSeverity.Debug);
        }
        else
            this.Log.Write("The saving of settings is disabled; saving skipped.", LogSeverity.Debug);

        // The handler is detached and the timer disposed after the final save, so a pending
        // auto-save cannot fire against a shut-down framework.
        this.Settings.IsModifiedChanged -= settings_IsModifiedChanged;
        _settingsTimer?.Dispose();

        this.Log.Write("Notifying all sub-systems of the shutdown...", LogSeverity.Debug);
        setupShutdownFrameworkObjects();
        this.Log.Write("All sub-systems notified of shutdown.", LogSeverity.Debug);

        // Log.Shutdown comes last, after the mutex release, so the release is still logged; the
        // sub-object loop skips the Log for the same reason.
        handleMutexRelease();
        this.Log.Shutdown();

        if (this.InitializationOptions.HasFlag(InitializationOptions.SelfContained))
            this.Paths.DataDirectory.Delete(true); // Delete the entire folder, as there's nothing else in there.
    }

    #endregion

    #region Control

    /// <summary>
    /// Exits the application.
    /// </summary>
    /// <param name="code">An optional code to pass to the console.</param>
    /// <param name="immediate">Determines if the application should stop immedietly; otherwise, the application is shutdown properly.</param>
    public void Exit(ExitCodes code = ExitCodes.Ok, bool immediate = false)
    {
        // The non-immediate path only runs Shutdown and does not end the process; the caller or
        // host must finish exiting.
        if (!immediate)
        {
            Shutdown();
            return;
        }

        // Else... we do it the hard way.

        handleMutexRelease();

        this.Log.Write($"Exiting application with an exit code of {code}.", LogSeverity.Debug);
        Environment.Exit((int)code);
    }

    #endregion

    #region Alert

    /// <summary>
    /// Displays an alert (message dialog) box, with a specified title caption, text content, and type of alert.
    /// </summary>
    /// <param name="title">The title caption for the alert box.</param>
    /// <param name="text">The text content for the alert box.</param>
    /// <param name="type">The type of alert to show.</param>
    public void Alert(string? title, string text, AlertType type = AlertType.Information)
    {
        // A redirect, when set, replaces console output entirely.
        if (this._AlertRedirect != null)
        {
            this._AlertRedirect(title, text, type);
            return;
        }

        Console.WriteLine($"{type}: {title ?? "-"}"); // Rider wanted the null-check.
        Console.WriteLine(text ?? "");
    }

    /// <summary>
    /// Displays an alert (message dialog) box, with text content, and the type of alert. A default caption will be shown.
    /// </summary>
    /// <param name="text">The text content for the alert box.</param>
    /// <param name="type">The type of alert to show.</param>
    public void Alert(string text, AlertType type = AlertType.Information)
    {
        string? title = null;

        // Other AlertType values keep a null title, which the overload shows as "-".
        switch (type)
        {
            case AlertType.Information: title = Information.Name; break;
            case AlertType.Warning: title = "Warning"; break;
            case AlertType.Exclamation: title = "Notice"; break;
            case AlertType.Error: title = "An Error has Occurred"; break;
        }

        Alert(title, text, type);
    }

    #endregion

    #region Question

    /// <summary>
    /// Displays an alert (message dialog) box, asking the user a question. Defaults to 'Yes'.
    /// </summary>
    /// <param name="title">The title caption for the alert box.</param>
    /// <param name="text">The text content for the alert box.</param>
    /// <returns><c>true</c> when the user selects 'Yes'; otherwise <c>false</c>.</returns>
    public bool Question(string? title, string text, bool defaultYes = true)
    {
        // Without a redirect, defaultYes is ignored and the loop blocks until Y or N is typed, in
        // either case.
        if (this._QuestionRedirect != null)
            return this._QuestionRedirect(title, text, defaultYes);

        Console.WriteLine(title ?? "-"); // Rider wanted the null-check.
        Console.WriteLine(text ?? "");
        Console.WriteLine("Type Y for yes and N for no:");
        Console.WriteLine();

        while (true)
        {
            var info = Console.ReadKey();

            if (Char.ToUpper(info.KeyChar) == 'Y') return true;
            if (Char.ToUpper(info.KeyChar) == 'N') return false;

            Console.WriteLine("Invalid response. Please try again...");
            Console.WriteLine("Type Y for yes and N for no:");
        }
    }

    #endregion

    public void Restart()
    {
        this.Log.Write("Restarting application via Application.Restart().", LogSeverity.Debug);
        Application.Restart();
    }

    #region Private Methods

    private void settings_IsModifiedChanged(object? sender, EventArgs e)
    {
        Settings settings = (Settings)sender!;
        // Auto-save waits 10 s, or 0.5 s in test mode. Each change restarts the one-shot
        // countdown, so the save happens after the last change.
        int autoSaveAfter = this.InitializationOptions.HasFlag(InitializationOptions.TestMode) ? 500 : 10000;

        // The pending save is cancelled when the settings are no longer modified or the file is
        // invalid.
        if (!settings.IsModified || !settings.File.IsValid)
        {
            if (this._settingsTimer != null) this._settingsTimer.Change(Timeout.Infinite, Timeout.Infinite);
            return;
        }

        if (this._settingsTimer == null)
            this._settingsTimer = new(settingsTimer_Elapsed, null, autoSaveAfter, Timeout.Infinite);
        else this._settingsTimer.Change(autoSaveAfter, Timeout.Infinite);
    }

    private void settingsTimer_Elapsed(object? state)
    {
        // The timer is stopped before saving so it cannot fire again.
        this._settingsTimer!.Change(-1, -1);
        if (this.Settings.File.IsValid) this.Settings.Save();
    }

    public virtual SafeModeAction HandleSafeMode(SafeModeState state) => SafeModeAction.Continue;

    private void handleApplicationExpiry()
    {
        // A null expiry date means the application never expires.
        if (this.Options.ExpiryDate == null || DateTime.Now < this.Options.ExpiryDate) return;

        this.Log.Write($"The application appears to have expired. Exiting. Expiry: {this.Options.ExpiryDate.Value.ToLongDateString()}, Now: {DateTime.Now.ToLongDateString()}.", LogSeverity.Debug);
        Alert($"This copy of {this.Information.Name} has expired.\r\n\r\n{Paths.CompanyUrl}", AlertType.Exclamation);
        Exit(ExitCodes.Expired, true);
    }

    private void handleCommandLine()
    {
        if (this.CommandLine.Contains("nomutex"))
        {
            this.Log.Write($"Command line has changed {nameof(this.Options.SingleInstance)} to False.", LogSeverity.Debug);
            this.Options.SingleInstance = false;
        }

        if (this.CommandLine.Contains("nopgo", "safemode"))
        {
            this.Log.Write($"Command line has disabled PGO and enabled safe mode.", LogSeverity.Debug);
            this.Pgo.ProfileName = null;
        }

        if (this.CommandLine.Contains("noplugins", "safemode"))
        {
            this.Log.Write($"Command line has disabled plugins and enabled safe mode.", LogSeverity.Debug);
            this.Plugins.Mode = PluginMode.Disabled;
        }

        if (this.CommandLine.Contains("nochannels"))
        {
            this.Log.Write($"Command line has disabled interprocess communication channels.", LogSeverity.Debug);
            this.Channels.Enabled = false;
        }

        if (this.CommandLine.Contains("startwithwindows"))
        {
            this.Log.Write($"Command line has indicated that we're starting with the operating system's start-up.", LogSeverity.Debug);
            this.Statistics.StartedWithWindows = true;
        }

        // -1 is a sentinel meaning the switch is absent. Any given value is raised to at least 10
        // ms, so 0 becomes 10.
        int mTimeout = this.CommandLine.GetValue<int>("mutextimeout", -1);
        if (mTimeout > -1)
        {
            this.Log.Write($"The command line contains a new Mutex Timeout parameter; setting {nameof(mutexTimeout)} to {mTimeout} milliseconds.", LogSeverity.Debug);
            this.mutexTimeout = Math.Max(mTimeout, 10);
        }

        // Values of zero or below, including an absent switch, cause no delay.
        int delayMs = this.CommandLine.GetValue<int>("delay");
        if (delayMs > 0)
        {
            this.Log.Write($"The command line contains a DELAY parameter; waiting for {delayMs} milliseconds before continuing.", LogSeverity.Debug);
            Thread.Sleep(delayMs);
        }
    }

    private void handleChannels(bool isServer)
    {
        if (!this.Channels.Enabled) return;
        // Channels are skipped when disabled, for example by the "nochannels" switch, or when
        // their mode is None.
        if (this.Channels.Mode == FrameworkChannelMode.None) return;

        if (isServer)
            this.Channels.CreateFrameworkServerChannel();
        else
            this.Channels.CreateFrameworkClientChannel();
    }

    private bool handleMutex()
    {
        // The name falls back to Identifier when Company is null. It is sanitised and upper-cased
        // so every copy builds the same kernel object name.
        string li = this.Information.Company ?? this.Information.Identifier;
        string kernel = $"{li}_{this.Information.Product}".SanitiseKernalName().ToUpperInvariant();

        // Global is visible across user sessions, Local only within one session, and an empty
        // prefix uses the default namespace.
        string prefix = "Global\\";
        if (this.Options.MutexNamespace == MutexNamespace.Session) prefix = "Local\\";
        else if (this.Options.MutexNamespace == MutexNamespace.None) prefix = "";

        this.mutexIdentifier = $"{prefix}{kernel}";
        this.mutex = new System.Threading.Mutex(true, this.mutexIdentifier, out this.mutexIsOurs);

        try
        {
            if (!this.mutexIsOurs)
                this.mutexIsOurs = this.mutex.WaitOne(this.mutexTimeout, false);
            else Framework.Instance.Log.Write($"Created mutex '{kernel}' in the {(prefix.Populated() ? prefix.Remove(prefix.Length - 1) : "-")} namespace.", LogSeverity.Debug);
        }
        catch (AbandonedMutexException)
        {
            // An abandoned mutex is owned by this thread when the exception is thrown; it is
            // released and waited on again, and mutexIsOurs records the result of that wait.
            try
            {
                this.mutex.ReleaseMutex();
                this.mutexIsOurs = this.mutex.WaitOne(3500, false);
            }
            catch (Exception) { }
        }

        // Mono's named mutexes are per process: there a lock on a file named after the mutex, in
        // the data directory, is held by the copy that runs.
        if (this.mutexIsOurs && Type.GetType("Mono.Runtime") != null)
            try { (this.mutexFile = new FileStream(this.Paths.DataDirectory + $"{kernel}.mutex", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite)).Lock(0, 1); }
            catch (IOException) { this.mutexIsOurs = false; }

        // Ownership is tested only when SingleInstance is true; otherwise duplicates run, sharing
        // the name without owning the mutex.
        if (this.Options.SingleInstance == true && !this.mutexIsOurs)
        {
            this.Log.Write($"Application is set to run as single instance (Mutex: '{kernel}', MutexNamespace: {this.Options.MutexNamespace}) but it already appears to be running. Exiting.", LogSeverity.Debug);
            // The duplicate copy turns off saving and statistics before exiting, so it does not
            // overwrite the running copy's data.
            this.Options.AllowSaveSettings = false;
            this.Statistics.TrackStatistics = false;

            OnAlreadyRunning();
            Exit(ExitCodes.AlreadyRunning, true);

            return false;
        }

        return true;
    }

    private void handleMutexRelease()
    {
        // Only an owned mutex is released, and the flag is cleared first, so repeated calls to
        // Exit or Shutdown release it once.
        if (!this.mutexIsOurs) return;

        this.mutexIsOurs = false;
        try { this.mutex!.ReleaseMutex(); this.mutex!.Dispose(); this.mutexFile?.Dispose(); this.Log.Write($"Released our '{this.mutexIdentifier}' mutex.", LogSeverity.Debug); }
        catch (Exception e) { this.Log.Write($"Exception during the release of our '{this.mutexIdentifier}' mutex: {e.Message}", LogSeverity.Error); }
    }

    /// <summary>
    /// Sets up all <see cref="FrameworkSubObject"/>-derrived types found within this instance's type.
    /// </summary>
    protected void SetupInitializationFrameworkObjects()
    {
        if (this.ObjectsAreSetup) return;

        List<FrameworkSubObject> list = new();
        // Only properties are scanned, not fields. Each public property over a protected field is
        // found, and the list.Contains check drops the same instance reached through a second
        // property.
        foreach (var propInfo in this.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.FlattenHierarchy))
        {
            if (!typeof(FrameworkSubObject).IsAssignableFrom(propInfo.PropertyType)) continue;
            if (propInfo.GetValue(this) is not FrameworkSubObject instance || list.Contains(instance)) continue;
            list.Add(instance);
        }

        // Lower priority values run first, and List.Sort is unstable, so objects with equal
        // priorities run in no fixed order.
        list.Sort(delegate (FrameworkSubObject a, FrameworkSubObject b)
        {
            return a.InitializationPriority.CompareTo(b.InitializationPriority);
        });

        foreach (var item in list)
        {
            SetupSubObjectFramework(item);
            // Framework is assigned before Initialize runs, so a sub-object can reach its siblings
            // during setup; only ones with lower priority are initialised already.
            item.IsInitialized = item.Initialize();
        }

        this.ObjectsAreSetup = true;
    }

    private void setupShutdownFrameworkObjects()
    {
        List<FrameworkSubObject> list = new();
        foreach (var propInfo in this.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.FlattenHierarchy))
        {
            if (!typeof(FrameworkSubObject).IsAssignableFrom(propInfo.PropertyType)) continue;
            if (propInfo.GetValue(this) is not FrameworkSubObject instance || list.Contains(instance)) continue;
            list.Add(instance);
        }

        list.Sort(delegate (FrameworkSubObject a, FrameworkSubObject b)
        {
            return a.ShutdownPriority.CompareTo(b.ShutdownPriority);
        });

        foreach (var item in list)
        {
            // The Log is shut down separately at the very end of Shutdown, so it can keep logging
            // until then.
            if (item == this.Log) continue; // Skip the Log from the Framework.
            item.Shutdown();
        }
    }

    private void setupJson()
    {
        Json.Parameters.UsingGlobalTypes = false;
        Json.Parameters.EnableAnonymousTypes = true;
        Json.RegisterCustomType(typeof(FileRef), (i) => ((FileRef)i).Location, (i) => (FileRef)i);
        Json.RegisterCustomType(typeof(DirectoryRef), (i) => ((DirectoryRef)i).Location, (i) => (DirectoryRef)i);
        Json.RegisterCustomType(typeof(UrlRef), (i) => ((UrlRef)i).Location, (i) => (UrlRef)i);
        Json.RegisterCustomType(typeof(Base64), (i) => ((Base64)i).EncodedData, (i) => (Base64)i);

        // Images and bitmaps are stored as Base64 text.
        Json.RegisterCustomType(typeof(Image), (i) => (string)(Base64)(Image)i, (i) => (Image)(Base64)i);
        Json.RegisterCustomType(typeof(Bitmap), (i) => (string)(Base64)(Bitmap)i, (i) => (Bitmap)(Base64)i);
        // Colors are written as hex, with alpha included only when not opaque.
        Json.RegisterCustomType(typeof(Color), (i) => ((Color)i).ToHex(AlphaMode.OnlyIfNotOpaque), (i) => i.HexToColor());

        // Values that fail to parse read back as the matching Empty value.
        Json.RegisterCustomType(typeof(Point), (i) => ((Point)i).ToDelimitedString(), (i) => i.ToPoint(Point.Empty));
        Json.RegisterCustomType(typeof(PointF), (i) => ((PointF)i).ToDelimitedString(), (i) => i.ToPointF(PointF.Empty));
        Json.RegisterCustomType(typeof(Size), (i) => ((Size)i).ToDelimitedString(), (i) => i.ToSize(Size.Empty));
        Json.RegisterCustomType(typeof(SizeF), (i) => ((SizeF)i).ToDelimitedString(), (i) => i.ToSizeF(SizeF.Empty));
        Json.RegisterCustomType(typeof(Rectangle), (i) => ((Rectangle)i).ToDelimitedString(), (i) => i.ToRectangle(Rectangle.Empty));
        Json.RegisterCustomType(typeof(RectangleF), (i) => ((RectangleF)i).ToDelimitedString(), (i) => i.ToRectangleF(RectangleF.Empty));

        this.Log.Write($"JSON custom types have been registered.", LogSeverity.Debug);
    }

    /// <summary>
    /// Sets up a <see cref="FrameworkSubObject"/> with anything it may require for operation.
    /// </summary>
    /// <param name="obj">The <see cref="FrameworkSubObject"/> to setup.</param>
    public virtual void SetupSubObjectFramework(FrameworkSubObject obj)
    {
        obj.Framework = this;
    }

    protected void DumpInitializationPriorities(List<FrameworkSubObject> list)
    {
        foreach (var item in list)
        {

        }
    }

    protected void DumpShutdownPriorities(List<FrameworkSubObject> list)
    {
        foreach (var item in list)
        {

        }
    }

    #endregion
}

/// <summary>
/// Instance holds the most recently constructed framework; code reached through it, such as
/// Shutdown, affects that one rather than necessarily its caller.
/// </summary>
public static class Framework
{
    public static IFramework Instance { get; set; }
}
