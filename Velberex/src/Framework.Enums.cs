namespace Velberex
{
    /// <summary>
    /// Options that change how the framework initialises. None is the plain start.
    /// </summary>
    [Flags]
    public enum InitializationOptions
    {
        None = 0,
        Default = None,
        /// <summary>Changes some behaviours to facilitate testing (e.g. a fixed product name, a quicker auto-save).</summary>
        TestMode = 1 << 0,
        /// <summary>Nothing is saved, and the data directory is deleted on shutdown.</summary>
        SelfContained = 1 << 1,
        /// <summary>Forms' metrics are neither loaded nor saved.</summary>
        DisableMetrics = 1 << 2
    }

    public enum AlertType { Information, Warning, Exclamation, Error, SystemError }

    /// <summary>
    /// The codes passed to the console when the application exits.
    /// </summary>
    public enum ExitCodes { Ok = 0, SafeModeShutdown = 1, Expired = 2, AlreadyRunning = 3, UpdateInstalled = 4 }

    /// <summary>
    /// The kernel namespace that the single-instance mutex is created in.
    /// </summary>
    public enum MutexNamespace { Global, Session, None }

    /// <summary>
    /// How copies of the application talk to each other. None disables the channels.
    /// </summary>
    public enum FrameworkChannelMode { None, NamedPipes }

    public enum LogSeverity { Debug, Info, Warning, Error, Fatal }

    public enum LogDirection { None, In, Out }

    /// <summary>
    /// The edition of the application. Names that mean the same edition share one value.
    /// </summary>
    public enum Edition
    {
        Freeware, Free = Freeware, FreeOnly = Freeware,
        Home, User = Home,
        Professional, Enterprise, Ultimate, Development, Beta, Custom
    }

    /// <summary>
    /// The editions a feature is available in.
    /// </summary>
    [Flags]
    public enum FeatureEditions
    {
        Freeware = 1 << 0, Free = Freeware,
        Home = 1 << 1, User = Home,
        Enterprise = 1 << 2,
        Ultimate = 1 << 3
    }

    /// <summary>
    /// The amount of debugging information that should be shown.
    /// </summary>
    public enum DebugInformation { None, Basic, Detailed }

    /// <summary>
    /// Disabled loads nothing; LoadInstantiateSetup also sets the plugins up; the others only load and instantiate them.
    /// </summary>
    public enum PluginMode { Disabled, LoadInstantiate, LoadInstantiateSetup, NetworkObjectModelExtensions }

    public enum HashAlgorithm { MD5, SHA1, Sha1 = SHA1, SHA256, Sha256 = SHA256, SHA512, Sha512 = SHA512 }

    /// <summary>
    /// Where and whether the alpha channel is written in a hex colour.
    /// </summary>
    public enum AlphaMode { None, First, Last, OnlyIfNotOpaque }

    [Flags]
    public enum FetcherOptions
    {
        None = 0,
        CheckSilently = 1 << 0,
        Automatic = 1 << 1,
        NonBlocking = 1 << 2,
        ShowMessageInGui = 1 << 3
    }

    /// <summary>
    /// The version field of the application that an update catalog is compared against.
    /// </summary>
    public enum CheckVersionField { FileVersion, AssemblyVersion }

    public enum PathKind { File, Directory, Url }

    public enum CheckResult { OK, NotExists, ReadOnly, Empty, MissingPrivileges, GeneralFailure }

    public enum Easing
    {
        Linear,
        Quadratic, InOutQuad = Quadratic, QuadraticIn, QuadraticOut, EaseOutQuadratic = QuadraticOut,
        Cubic, InOutCubic = Cubic, CubicIn, CubicOut,
        Quartic, QuarticIn, QuarticOut,
        Quintic, QuinticIn, QuinticOut, EaseOutQuint = QuinticOut,
        Elastic, ElasticIn, ElasticOut,
        Back, BackIn, BackOut,
        Bounce, BounceIn, BounceOut,
        Exponential, ExponentialIn, ExponentialOut,
        Sine, SineIn, SineOut,
        Circle, CircleIn, CircleOut
    }

    public delegate float EasingF(float value);

    public delegate double EasingD(double value);

    public enum RoundToPoint { Down, Up, Closest }

    [Flags]
    public enum ObjectOptions { None = 0, Properties = 1, Fields = 2, PropertiesAndFields = Properties | Fields }

    public enum ObjectStructureItemType
    {
        Custom, Enumeration, String,
        Int, Int32 = Int, UInt, UInt32 = UInt, Byte, SByte, Short, Int16 = Short, UShort, UInt16 = UShort,
        Float, Double, Decimal, Boolean, DateTime
    }

    public enum ColumnSortingOptions { None, NoSorting = None, AutomaticSort, UserSort, ReadOnly }

    [Flags]
    public enum CommonFilter
    {
        SupportedImages = 1 << 0, TextFiles = 1 << 1, CommaSeparatedValues = 1 << 2, WordDocuments = 1 << 3,
        Icons = 1 << 4, Executables = 1 << 5, BatchFiles = 1 << 6, LogFiles = 1 << 7, ZipArchives = 1 << 8,
        XmlFiles = 1 << 9, MovieFiles = 1 << 10, DynamicLinkLibaries = 1 << 11, RarArchives = 1 << 12,
        Zip7Archives = 1 << 13, ConfigFiles = 1 << 14, IniFiles = 1 << 15, DatFiles = 1 << 16, WaveFiles = 1 << 17,
        Mp3Files = 1 << 18, WaveAndMp3Files = 1 << 19, AllFiles = 1 << 20
    }

    public enum AdditionalInformationLocation { Below, Right }

    public enum AdditionalInformationColor { SystemText, Accent, AccentSubtitle, Blue, Green, Red }
}
