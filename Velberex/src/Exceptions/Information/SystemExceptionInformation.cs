// ReSharper disable ConvertToPrimaryConstructor

namespace Velberex.Exceptions.Information;

/// <summary>
/// Snapshot of machine identity, operating system, process environment and memory figures, read
/// once in the constructor.
/// </summary>
public class SystemExceptionInformation
{
    public SystemExceptionInformation()
    {
        // Id comes from the framework's user information, not from Environment.
        Id                       = Framework.Instance.User.MachineIdentifier;
        // OSVersion.ToString gives the platform name followed by the version number.
        OperatingSystem          = Environment.OSVersion.ToString();
        OperatingSystemIs64Bit   = Environment.Is64BitOperatingSystem;
        // ProcessorCount counts the logical processors available to this process.
        ProcessorCount           = Environment.ProcessorCount;
        HasShutdownStarted       = Environment.HasShutdownStarted;
        SystemPageSize           = Environment.SystemPageSize;
        UserInteractive          = Environment.UserInteractive;
        SystemDirectory          = Environment.SystemDirectory;

        // The memory figures are read one property at a time from Memory, so they reflect separate
        // reads taken in this order.
        TotalInstalledMemory     = Memory.PhysicallyInstalledSystemMemory;
        TotalPhysicalMemory      = Memory.TotalPhysical;
        TotalVirtualMemory       = Memory.TotalVirtual;
        AvailablePhysicalMemory  = Memory.AvailablePhysical;
        AvailableVirtualMemory   = Memory.AvailableVirtual;
        MemoryLoadPercent        = Memory.LoadPercent;
    }

    public String    Id                       { get; init; }
    public String    OperatingSystem          { get; init; }
    public Boolean   OperatingSystemIs64Bit   { get; init; }
    public Int32     ProcessorCount           { get; init; }
    public Boolean   HasShutdownStarted       { get; init; }
    public Int32     SystemPageSize           { get; init; }
    public Boolean   UserInteractive          { get; init; }
    public String    SystemDirectory          { get; init; }

    public UInt64    TotalInstalledMemory     { get; init; }
    public UInt64    TotalPhysicalMemory      { get; init; }
    public UInt64    TotalVirtualMemory       { get; init; }
    public UInt64    AvailablePhysicalMemory  { get; init; }
    public UInt64    AvailableVirtualMemory   { get; init; }
    public Int32     MemoryLoadPercent        { get; init; }
}
