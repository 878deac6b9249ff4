using Velberex;
using Velberex.Windows.Forms.Framework.Documentation;
using Velberex.Exceptions;
using Velberex.Windows.Forms.Components.UserIdle;
using static Velberex.Benchmark;
using System.Text.Json.Serialization;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace Velberex.Windows.Forms;

/// <summary>
/// Represents the WindowsForms version of the Velberex Framework.
/// </summary>
/// <typeparam name="PathsType">The type representing paths.</typeparam>
/// <typeparam name="SettingsType">The type representing settings.</typeparam>
public class WindowsFramework<PathsType, SettingsType> : Framework<PathsType, SettingsType>, IWindowsFramework
    where PathsType : Paths, new()
    where SettingsType : Settings, new()
{


    /// <summary>
    /// Gets this Application's documentation helper.
    /// </summary>
    public Framework.Documentation.Documentation Documentation { get; } = new();

    /// <summary>
    /// Gets the manager for windows Form objects.
    /// </summary>
    public Forms Forms { get; set; } = new Forms();

    /// <summary>
    /// Gets this Application's SystemTray system.
    /// </summary>
    public SystemTray SystemTray { get; } = new SystemTray();


    /// <summary>
    /// Initializes a new <see cref="WindowsFramework{PathsType, SettingsType}"/> object.
    /// </summary>
    public WindowsFramework()
    {
        // Instance is assigned before the sub-systems are built, so their constructors can already
        // reach the framework through WindowsFramework.Instance.
        WindowsFramework.Instance = this;

        // The typed properties such as Commands and Options cast these fields to their Windows
        // types. Replacing one with a non-Windows type would make that property throw
        // InvalidCastException.
        _Commands = new WindowsCommands();
        _Exceptions = new WindowsExceptions();
        _Information = new WindowsInformation();
        _Options = new WindowsOptions();
        _Statistics = new WindowsStatistics();
        _Updater = new WindowsUpdate();
    }


    /// <summary>
    /// Raised when the current idle status of the user changes.
    /// </summary>
    public event EventHandler<UserIdleEventArgs> UserIdle;

    /// <summary>
    /// Raised when the current idle status of the user changes.
    /// </summary>
    public event EventHandler<UserWakeEventArgs> UserWake;


    /// <summary>
    /// Invokes the UserIdle event.
    /// </summary>
    void IWindowsFramework.OnUserIdleChanged()
    {
        UserIdle?.Invoke(this, new UserIdleEventArgs());
    }

    /// <summary>
    /// Invokes the UserWake event.
    /// </summary>
    void IWindowsFramework.OnUserWakeChanged(TimeSpan idleDuration)
    {
        UserWake?.Invoke(this, new UserWakeEventArgs(idleDuration));
    }


    /// <summary>
    /// Gets a boolean value indicating whether or not the framework is shutting down.
    /// </summary>
    public bool IsShuttingDown { get; set; }

    /// <summary>
    /// Gets this Framework's command object.
    /// </summary>
    public new WindowsCommands Commands => (WindowsCommands)_Commands;

    /// <summary>
    /// Gets this Framework's Exceptions processing object.
    /// </summary>
    public new WindowsExceptions Exceptions => (WindowsExceptions)_Exceptions;

    /// <summary>
    /// Gets this Framework's Information system.
    /// </summary>
    public new WindowsInformation Information => (WindowsInformation)_Information;

    /// <summary>
    /// Gets a boolean value indicating whether or not hte system successfully launched.
    /// </summary>
    public bool Launched { get; internal set; } = false;

    /// <summary>
    /// Gets this Framework's options object.
    /// </summary>
    public new WindowsOptions Options => (WindowsOptions)_Options;

    /// <summary>
    /// Gets this Framework's paths object.
    /// </summary>
    Paths IWindowsFramework.Paths => Paths;

    /// <summary>
    /// Gets this Framework's Statistics system.
    /// </summary>
    public new WindowsStatistics Statistics => (WindowsStatistics)_Statistics;

    /// <summary>
    /// Gets this Application's update system.
    /// </summary>
    public new WindowsUpdate Update => (WindowsUpdate)_Updater;


    /// <summary>
    /// Initializes the <see cref="WindowsFramework{PathsType, SettingsType}"/> object that has been initialized.
    /// </summary>
    /// <param name="options">Refer to <see cref="InitializationOptions"/> for more information.</param>
    public override void Initialize(InitializationOptions options = InitializationOptions.Default)
    {
        // The start marker is stopped once initialization finishes, and the elapsed time is stored
        // as the Windows startup duration.
        Benchmark.Start("Velberex.WindowsFramework.Initialize");
        // The AlreadyRunning handler is attached only around base.Initialize and detached right
        // after it. So a second running instance is reported only while the base startup checks
        // run.
        base.AlreadyRunning += WindowsFramework_AlreadyRunning;

        SetupInitializationFrameworkObjects();
        // WinForms needs the high-DPI mode and the compatible text rendering default set before
        // the first window is created. That is why this runs before base initialization and before
        // anything can show a form.
        HandleVisualOptions();
        // Redirects are installed before base initialization so alerts or questions raised during
        // startup already appear as message boxes.
        RedirectAlerts();
        _InitializeHookExit = false;
        // ImageRef is registered before base initialization, so any JSON read from then on can
        // convert it.
        setupJson();

        base.Initialize(options);

        base.AlreadyRunning -= WindowsFramework_AlreadyRunning;

        // Metrics are loaded after base initialization has completed.
        Forms.Metrics.LoadMetrics();
        // Any application exit, including one not started through Shutdown, runs the framework
        // shutdown path, so metrics are still considered for saving.
        WindowsForms.Application.ApplicationExit += (s, e) => Shutdown();

        Statistics.WindowsFrameworkStartupDuration = Benchmark.Stop("Velberex.WindowsFramework.Initialize").ToTimeSpan();
        Log.Write($"The Velberex WindowsForms Framework took {Statistics.WindowsFrameworkStartupDuration.TotalMilliseconds:N0}ms to initialise.");
    }



    /// <summary>
    /// Runs the application.
    /// If no object is provided the value of <see cref="Forms.Forms.MainForm"/> will be used.
    /// </summary>
    /// <param name="mainForm">The main form to run upon initialisation.</param>
    public void Run(WindowsForms.Form? mainForm = null)
    {
        if (mainForm is not null)
            Forms.MainForm = mainForm;

        Launched = true;

        Log.Write("All systems ready; running application.");

        // This stops the chain-wide benchmark; the framework waits until now so the figure covers
        // everything up to the message loop.
        BenchmarkUnit unit = Benchmark.Stop("Velberex.Framework.Totality");
        Log.Write($"The entire Velberex Framework chain took {unit} to initialise.");

        // Benchmarks are torn down before Application.Run, because Run blocks until the main form
        // closes.
        Velberex.Benchmark.Teardown();
        // If no form was passed and Forms.MainForm is unset, this is called with null.
        WindowsForms.Application.Run(Forms.MainForm);
    }

    /// <summary>
    /// Relaunches this WindowsFramework.
    /// </summary>
    public void Restart()
    {
        Log.Write("Restarting application via Application.Restart().");
        WindowsForms.Application.Restart();
    }

    /// <summary>
    /// Shuts down this Framework.
    /// </summary>
    public override void Shutdown()
    {
        // The flag is raised first, so code reacting to metric saving or to the exit events can
        // tell that the application is closing.
        if (WindowsFramework.Instance is not null)
            WindowsFramework.Instance.IsShuttingDown = true;

        // Metrics are saved before base.Shutdown and Application.Exit so form state is written
        // while the framework is still up.
        if (Options.AllowSaveMetrics is true)
        {
            Log.Write("Saving application-wide metrics.");
            WindowsFramework.Instance.Forms.Metrics.SaveMetrics();
        }
        else
            Log.Write("The saving of metrics isn't enabled - skipping.");

        base.Shutdown();
        WindowsForms.Application.Exit();
    }

    public override void SetupSubObjectFramework(FrameworkSubObject obj)
    {
        // Windows sub-objects receive this framework as IWindowsFramework. Other sub-objects go to
        // the base setup, and null is ignored.
        if (obj as WindowsFrameworkSubObject is WindowsFrameworkSubObject windowsObject)
            windowsObject.Framework = this;
        else if (obj is not null)
        {
            FrameworkSubObject simpleObject = obj;
            base.SetupSubObjectFramework(simpleObject);
        }
    }


    private void setupJson()
    {
        Json.RegisterCustomType(
            typeof(ImageRef),
            (i) => ((ImageRef)i).Reference,
            (i) => (ImageRef)i);

        Log.Write("JSON Windows Forms custom types registered.");
    }

    private void RedirectAlerts()
    {
        _AlertRedirect = (title, text, type) =>
        {
            WindowsForms.MessageBoxIcon icon = WindowsForms.MessageBoxIcon.Information;
            // SystemError is shown with the Warning icon. Any AlertType not listed keeps the
            // Information icon.
            switch (type)
            {
                case AlertType.Error:
                    icon = WindowsForms.MessageBoxIcon.Error;
                    break;
                case AlertType.SystemError:
                    icon = WindowsForms.MessageBoxIcon.Warning;
                    break;
                case AlertType.Information:
                    icon = WindowsForms.MessageBoxIcon.Information;
                    break;
                case AlertType.Warning:
                    icon = WindowsForms.MessageBoxIcon.Warning;
                    break;
            }

            WindowsForms.MessageBox.Show(text, title, WindowsForms.MessageBoxButtons.OK, icon);
        };

        Log.Write("Alerts have been redirected to their WindowsForms equivalent.");

        _QuestionRedirect = (title, text, defaultYes) =>
        {
            return WindowsForms.MessageBox.Show(
                text,
                title,
                WindowsForms.MessageBoxButtons.YesNo,
                WindowsForms.MessageBoxIcon.Question,
                defaultYes ? WindowsForms.MessageBoxDefaultButton.Button1 : WindowsForms.MessageBoxDefaultButton.Button2) == WindowsForms.DialogResult.Yes;
        };
    }

    private void HandleVisualOptions()
    {
        // .NET Framework has no Application.SetHighDpiMode: the mode comes from the application's manifest.
        Log.Write($"High DPI mode: {Options.DpiMode}");

        if (Options.EnableVisualStyles is true)
            WindowsForms.Application.EnableVisualStyles();
        else
            Log.Write("Visual styling is disabled.");

        if (Options.EnableCompatibleFontRendering is true)
        {
            Log.Write("Compatible text rendering has been Enabled.");
            WindowsForms.Application.SetCompatibleTextRenderingDefault(true);
        }
    }

    /// <summary>
    /// Holding Ctrl and Shift together during launch forces the safe-mode dialog whatever the
    /// stored state is.
    /// </summary>
    public override SafeModeAction HandleSafeMode(SafeModeState state)
    {
        // If they manage to hold Ctrl+Shift during launch, bring up safe mode.
        if (Keyboard.IsAnyControlKeyHeld is true && Keyboard.IsAnyShiftKeyHeld is true)
            Options.SafeMode.State = SafeModeState.BringUpSafeModeAfterLaunch;

        // If the safe mode dialog is requested, show it.
        if (Options.SafeMode.State == SafeModeState.BringUpSafeModeAfterLaunch)
        {
            using (SafeModeForm dialog = new SafeModeForm())
            {
                // Only Abort changes the action. Any other dialog result leaves the stored
                // SafeModeAction in place.
                if (dialog.ShowDialog() == WindowsForms.DialogResult.Abort)
                    Options.SafeMode.SafeModeAction = SafeModeAction.CloseApplication;
            }
        }

        return Options.SafeMode.SafeModeAction;
    }

    private void WindowsFramework_AlreadyRunning(object sender, EventArgs e)
    {
        Channels.WriteFrameworkMessage("Application.AlreadyRunning");
    }
}

/// <summary>
/// Contains "Global" information about all running WindowsFrameworks.
/// </summary>
public static class WindowsFramework
{
    /// <summary>
    /// Gets a reference to the Framework currently executing.
    /// </summary>
    public static IWindowsFramework Instance { get; internal set; } = default!;

    /// <summary>
    /// Gets a boolean value indicating whether or not a Material renderer is available.
    /// </summary>
    [MemberNotNullWhen(true, nameof(Instance))]
    public static bool IsMaterialRendererAvailable
    {
        // This is a standard implementation, allowing access to members of the variable that we null checked even if it is itself static.
        get => Instance is not null && Instance.Options.MaterialManager.Renderer is not null;
    }

    /// <summary>
    /// Gets a boolean value indicating whether or not a material theme is available.
    /// </summary>
    [MemberNotNullWhen(true, nameof(Instance))]
    public static bool IsMaterialThemeAvailable
    {
        // This is a standard implementation, allowing access to members of the variable that we null checked even if it is itself static.
        get => Instance is not null && Instance.Options.MaterialManager.Renderer is not null && Instance.Options.MaterialManager.Renderer.Theme is not null;
    }
}



/// <summary>
/// Represents a general object on the WindowsForms version of the Velberex framework that takes storage space in memory.
/// </summary>
public abstract class WindowsFrameworkSubObject : FrameworkSubObject
{
    /// <summary>
    /// Gets the Velberex WindowsFramework this object belongs to.
    /// </summary>
    [Ignore, JsonIgnore, EditorBrowsable(EditorBrowsableState.Never)]
    public new IWindowsFramework Framework
    {
        get => (IWindowsFramework)base.Framework;
        set => base.Framework = value;
    }
}

/// <summary>
/// Represents a collection of <see cref="GDIBitmap"/> objects.
/// </summary>
public class GDIBitmapList : List<GDIBitmap>
{
    /// <summary>
    /// Sets the offset alignment of every bitmap.
    /// </summary>
    public ContentAlignment OffsetAlignment
    {
        set
        {
            // The alignment applies only to bitmaps already in the list; bitmaps added later keep
            // their own value.
            foreach (GDIBitmap bitmap in this)
                bitmap.OffsetAlignment = value;
        }
    }

    /// <summary>
    /// Loads a GDIBitmapList from a given source path.
    /// </summary>
    /// <param name="path">The path to load.</param>
    /// <param name="size">The resolution of each frame.</param>
    /// <param name="count">The amount of frames.</param>
    /// <returns>A GDIBitmapList with all loaded items.</returns>
    public static GDIBitmapList Load(string path, Color maskColor, Size size, int count)
    {
        // The source image is opened before the try block, so a missing or unreadable file throws
        // before the list exists.
        var image = System.Drawing.Image.FromFile(path);
        var list = new GDIBitmapList();

        try
        {
            // Calculate the number of frames in the image.
            int columns = image.Width / size.Width;
            int rows = image.Height / size.Height;
            Rectangle sourceRectangle = new Rectangle(0, 0, size.Width, size.Height);
            int loaded = 0;

            // Load each frame
            for (int y = 0; y < rows; y++)
            {
                // Frames are taken row by row, left to right within each row.
                for (int x = 0; x < columns; x++)
                {
                    Bitmap frame = new Bitmap(size.Width, size.Height);

                    using (Graphics graphics = Graphics.FromImage(frame))
                    {
                        // The frame is cleared to black first, so any pixels the source leaves
                        // uncovered end up black rather than transparent.
                        graphics.Clear(Color.Black);
                        // The destination rectangle is always the whole frame at 0,0; only the
                        // source rectangle moves across the sheet.
                        graphics.DrawImage(image, sourceRectangle, new Rectangle(x * size.Width, y * size.Height, size.Width, size.Height), GraphicsUnit.Pixel);
                    }

                    GDIBitmap gdiFrame = GDIBitmap.FromBitmap(frame, maskColor, true);
                    list.Add(gdiFrame);

                    // Loading stops once count frames are taken. Because the check runs after
                    // adding, a count of zero or less still yields the first frame. A count above
                    // rows times columns simply returns every tile.
                    if (++loaded >= count)
                        return list;
                }
            }
        }
        finally { image?.Dispose(); }

        return list;
    }
}

/// <summary>
/// Represents a dictionary of <see cref="System.Drawing.Image"/> objects.
/// Disposing of this Dictionary will dispose of all contained images.
/// </summary>
/// <typeparam name="T">The key object type.</typeparam>
public class ImageDictionary<T> : Dictionary<T, System.Drawing.Image>, IDisposable
    where T : notnull
{
    /// <summary>
    /// Disposes of all held objects.
    /// </summary>
    public void Dispose()
    {
        // Every image is disposed but the entries stay in the dictionary, so the values must not
        // be used afterwards.
        foreach (KeyValuePair<T, System.Drawing.Image> pair in this)
            pair.Value.Dispose();
    }
}

/// <summary>
/// Allows a member to be filtered on the iconography selector form.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class IconographySizeHintAttribute : Attribute
{
    public IconographySizeHintAttribute() { }
    public IconographySizeHintAttribute(int width, int height)
    {
        this.Size = new Size(width, height);
    }

    /// <summary>
    /// A single size gives a square hint.
    /// </summary>
    public IconographySizeHintAttribute(int size)
    {
        this.Size = new Size(size, size);
    }


    /// <summary>
    /// Gets/sets the size hint of an icon.
    /// </summary>
    public Size Size { get; set; }
}
