using System.IO;
using System.Runtime.InteropServices;

namespace Velberex;

/// <summary>
/// The memory figures of this machine, in bytes: from the Windows API on Windows, else from /proc/meminfo.
/// </summary>
public static class Memory
{
    /// <summary>
    /// The Windows figure is in kilobytes. On other systems, or when the call fails, this falls
    /// back to TotalPhysical.
    /// </summary>
    public static ulong PhysicallyInstalledSystemMemory
        => RuntimeInformation.IsOSPlatform(OSPlatform.Windows) && GetPhysicallyInstalledSystemMemory(out ulong kilobytes) ? kilobytes * 1024 : TotalPhysical;

    public static ulong TotalPhysical => Read().TotalPhys;

    public static ulong AvailablePhysical => Read().AvailPhys;

    public static ulong TotalVirtual => Read().TotalVirtual;

    public static ulong AvailableVirtual => Read().AvailVirtual;

    /// <summary>The percentage of physical memory in use.</summary>
    public static int LoadPercent => (int)Read().MemoryLoad;

    private static MEMORYSTATUSEX Read()
    {
        // GlobalMemoryStatusEx requires Length to hold the structure's size before the call.
        MEMORYSTATUSEX status = new() { Length = (uint)Marshal.SizeOf<MEMORYSTATUSEX>() };
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            GlobalMemoryStatusEx(ref status);
            return status;
        }

        Dictionary<string, ulong> info = new();
        foreach (string line in File.ReadAllLines("/proc/meminfo"))
        {
            // Splitting on ':' and ' ' turns "MemTotal:  16384 kB" into the name, the number and
            // "kB". Values are in kilobytes.
            string[] parts = line.Split(new[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length >= 2 && ulong.TryParse(parts[1], out ulong kilobytes))
                info[parts[0]] = kilobytes * 1024;
        }

        // If MemTotal, SwapTotal or SwapFree is missing, a KeyNotFoundException is thrown.
        status.TotalPhys = info["MemTotal"];
        // MemFree is used only when MemAvailable is absent.
        status.AvailPhys = info.TryGetValue("MemAvailable", out ulong available) ? available : info["MemFree"];
        status.TotalVirtual = status.TotalPhys + info["SwapTotal"];
        status.AvailVirtual = status.AvailPhys + info["SwapFree"];
        // Integer division rounds the load up. For example, 16 GiB total with 5 GiB available
        // gives 100 - 31 = 69.
        status.MemoryLoad = status.TotalPhys == 0 ? 0 : (uint)(100 - status.AvailPhys * 100 / status.TotalPhys);
        return status;
    }

    /// <summary>
    /// The field order and sizes must match the native structure. Do not reorder, add or remove
    /// fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct MEMORYSTATUSEX
    {
        public uint Length;
        public uint MemoryLoad;
        public ulong TotalPhys;
        public ulong AvailPhys;
        public ulong TotalPageFile;
        public ulong AvailPageFile;
        public ulong TotalVirtual;
        public ulong AvailVirtual;
        public ulong AvailExtendedVirtual;
    }

    [DllImport("kernel32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool GlobalMemoryStatusEx(ref MEMORYSTATUSEX buffer);

    [DllImport("kernel32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool GetPhysicallyInstalledSystemMemory(out ulong totalMemoryInKilobytes);
}
