using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime;
using System.Text;
using System.Threading;

using Handle = System.IntPtr;
namespace Velberex;

/// <summary>
/// A class for benchmarking various parts of Velberex.
/// </summary>
public static class Benchmark
{
    private static Boolean hasBeenFixedToCore = false;
    private static Handle  originalProcessorAffinity;
    private static ProcessPriorityClass originalProcessClass;
    private static ThreadPriority originalThreadPriority;

    /// <summary>
    /// A class which contains easily remembered identifiers for commonly used benchmarking units within Velberex.
    /// </summary>
    public class Identifiers
    {
        public const String BENCHMARK_FRAMEWORK_IDENTIFIER = "Velberex.Framework.Initialize";
        public const String BENCHMARK_FRAMEWORK_WINDOWS_IDENTIFIER = "Velberex.WindowsFramework.Initialize";
        public const String BENCHMARK_FRAMEWORK_TOTALITY_IDENTIFIER = "Velberex.Framework.Totality";
    }

    /// <summary>
    /// The dictionary to append all of the units to.
    /// </summary>
    public static Dictionary<String, BenchmarkUnit> Units
    {
        get;
        private set;
    }

    /// <summary>
    /// Warmup steps to perform prior to beginning the profiling stage. Default: 10
    /// </summary>
    /// <remarks>
    /// <para>Before executing any code, it's necessary to perform a "warmup". This is a phase where the CPU is constantly spun to 
    /// ensure that the code will not be scheduled to context switched when it is doing profiling as well as to ensure that the assessed
    /// operation will be cached locally by the CPU (should the operation also get cached locally by the CPU).</para>
    /// <para>These warmups are not monitored. Again, you cannot guarantee these warmup phases will match
    /// what your application does, but regarding the nature of the business of the kind of things that end up getting benchmarked with
    /// this class, the code will stay very, very similarly constant.</para>
    /// </remarks>
    public static Int32 WarmupSteps { get; set; } = 10;

    /// <summary>
    /// Whether or not to fix the current profiling run to a single core.
    /// </summary>
    /// <remarks><para>This is performed by changing the current <see cref="Process.ProcessorAffinity"/> to <c>2</c> when <see cref="FixedCore"/> is <see langword="true"/>, ensuring that the 
    /// operation executed within the current application domain does not get inadvertently context switched away. Once <see cref="Benchmark.Teardown()"/> is called, the
    /// original processor will be recovered.</para><para>Enabling <see cref="FixedCore"/> can result in higher values for common test harnessing. You should enable this feature if your profiling operation is affected by context switching.</para></remarks>
    public static Boolean FixedCore { get; set; }

    /// <summary>
    /// Describes the maximum segment sizes of the garbage collector.
    /// </summary>
    public class GarbageCollectorSizes
    {
        public const Int64 GARBAGE_COLLECTOR_WORKSTATION_SIZE_32_MAX = 16L << 20;
        public const Int64 GARBAGE_COLLECTOR_WORKSTATION_SIZE_64_MAX = 255852544L;
        public const Int64 GARBAGE_COLLECTOR_SERVER_SIZE_32_MAX = 268435456L;
        public const Int64 GARBAGE_COLLECTOR_SERVER_SIZE_64_MAX = 17179869184L;
    }

    /// <summary>
    /// Profiles the benchmark's timing using <c>identifier</c> as the key, with the specified options.
    /// </summary>
    /// <param name="identifier">The name of the benchmark unit.</param>
    /// <param name="options">The <see cref="UnitOptions"/> flags for this benchmark unit.</param>
    public static void Start(String identifier, UnitOptions options)
    {
        // An empty identifier throws before any unit or core state is changed.
        ThrowIf.Value.IsNullOrEmpty(identifier, nameof(identifier), null);
            
        // The core is fixed once per session; later Start calls reuse that state until Teardown
        // restores it.
        if (FixedCore && !hasBeenFixedToCore)
            FixCore();
            
        // The dictionary and the warmup are created only on the first Start after startup or
        // Teardown, so warmup cost is paid once per session.
        if (Units == null)
        {
            Units = new(8);
            if (WarmupSteps > 0)
                WarmupPhase(WarmupSteps);
        }

        // Starting an existing identifier replaces its unit, discarding the earlier timing.
        Units[identifier] = new(identifier)
        {
            MemoryStartUsed = GC.GetTotalMemory(false)
        };

        // The stopwatch starts last so the allocation snapshot and dictionary insert are not
        // timed.
        Units[identifier].Stopwatch.Restart();
    }

    /// <summary>
    /// Profiles the benchmark's timing using <c>identifier</c> as the key, with no extra options.
    /// </summary>
    /// <param name="identifier">The name of the benchmark unit.</param>
    public static void Start(String identifier)
        => Start(identifier, UnitOptions.None);

    /// <summary>
    /// Finalizes profiling for the benchmark's timing using <c>identifier</c> as the key.
    /// </summary>
    /// <param name="identifier">The name of the benchmark unit.</param>
    public static BenchmarkUnit Stop(String identifier)
    {
        // Throws if the identifier was never started or Teardown already cleared the units.
        var unit = Units[identifier];
        unit.Stopwatch.Stop();
        // This stores the total allocated at stop time, not the difference from MemoryStartUsed.
        unit.MemoryUsed = GC.GetTotalMemory(false);
            
        return unit;
    }

    /// <summary>
    /// Tears down all of the benchmark units and recovers the original processor affinity and priorities.
    /// </summary>
    public static void Teardown()
    {
        // Throws if no unit was ever started, since Units is only created by Start.
        foreach (var unit in Units)
            unit.Value.Teardown();

        Units.Clear();
        // Setting the dictionary to null makes the next Start run the warmup again.
        Units = null;
        UnfixCore();
    }

    /// <summary>Performs full profiling on a single benchmark unit. Using this method ensures that the time spent executing the given action will not be disturbed by garbage collecting, and by recovering priority and memory from the OS for the duration of profiling.</summary>
    /// <param name="action">The code to analyze and benchmark.</param>
    public static BenchmarkUnit ProfileBoostNoGC(Action action)
        => Profile(action,
            warmupSteps:                    10,
            garbageCollectionThresholdInBytes: GarbageCollectorSizes.GARBAGE_COLLECTOR_WORKSTATION_SIZE_32_MAX,
            boostThread:                    true);

    /// <summary>Performs full profiling on a single benchmark unit. Using this method ensures that the time spent executing the given action will not be disturbed by garbage collecting. For maximum precision, use <see cref="ProfileBoostNoGC(Action)"/> instead.</summary>
    /// <param name="action">The code to analyze and benchmark.</param>
    public static BenchmarkUnit ProfileNoGC(Action action)
        => Profile(action,
            warmupSteps:                    10,
            garbageCollectionThresholdInBytes: GarbageCollectorSizes.GARBAGE_COLLECTOR_WORKSTATION_SIZE_32_MAX,
            boostThread:                    false);

    /// <summary>Performs full profiling on a single benchmark unit using the most basic method. This method does not include memory usage monitoring and will not fix a process to a single core.</summary>
    /// <param name="action">The code to analyze and benchmark.</param>
    public static BenchmarkUnit Profile(Action action)
        => Profile(action,
            warmupSteps:                    10,
            garbageCollectionThresholdInBytes: 0,
            boostThread:                    false);

    /// <summary>Performs full profiling on a single benchmark unit. This is the main underlying method for profiling. Whether or not to call the other methods is entirely based on what methods the developer chooses to call and whether they want threading priority or not.</summary>
    /// <param name="action">The code to analyze and benchmark.</param>
    /// <param name="warmupSteps">The number of warmup steps to perform prior to profiling.</param>
    /// <param name="garbageCollectionThresholdInBytes">The amount of bytes that may be allocated without the garbage collector triggering a collection.</param>
    /// <param name="boostThread">Whether or not the thread should be boosted.</param>
    public static BenchmarkUnit Profile(Action action, Int32 warmupSteps = 10, Int64 garbageCollectionThresholdInBytes = 0, Boolean boostThread = false)
    {
        ProcessPriorityClass priorClass = ProcessPriorityClass.Normal;
        ThreadPriority priorPriority    = ThreadPriority.Normal;
        GCLatencyMode latencyMode       = GCSettings.LatencyMode;

        BenchmarkUnit unit = new();
        // No-GC management is skipped for a zero threshold and under server GC.
        Boolean doGarbageCollectionManagement = (garbageCollectionThresholdInBytes > 0L) && !GCSettings.IsServerGC;

        if (boostThread)
        {
            // Previous priorities are saved before raising them so they can be restored after the
            // run.
            priorClass  = Process.GetCurrentProcess().PriorityClass;
            priorPriority    = Thread.CurrentThread.Priority;
            Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.High;
            Thread.CurrentThread.Priority = ThreadPriority.Highest;
        }

        // Warmup runs after boosting so it executes under the same priority as the measured
        // action.
        if (warmupSteps > 0)
            WarmupPhase(warmupSteps);

        if (doGarbageCollectionManagement)
        {
            GCSettings.LatencyMode = GCLatencyMode.LowLatency;
            // The return value is not checked, so a threshold the runtime refuses leaves the
            // measurement without the no-GC region.
            GC.TryStartNoGCRegion(garbageCollectionThresholdInBytes);
        }

        unit.Stopwatch.Start();
        try
        {
            // Exceptions from the action are discarded; the unit still returns the time until the
            // throw.
            action();
        }
        catch (Exception) { }
        finally
        {
            // Timing stops before the GC region ends so restoring GC settings is not counted.
            unit.Stopwatch.Stop();
            if (doGarbageCollectionManagement)
            {
                if (GCSettings.LatencyMode == GCLatencyMode.NoGCRegion)
                    GC.EndNoGCRegion();
                GCSettings.LatencyMode = latencyMode;
            }
        }

        if (boostThread)
        {
            Process.GetCurrentProcess().PriorityClass = priorClass;
            Thread.CurrentThread.Priority = priorPriority;
        }

        return unit;
    }

    /// <summary>
    /// Saves all of the report files to the designated file.
    /// </summary>
    /// <param name="fileName">The file to save the profiling info to.</param>
    public static void SaveReportsToDisk(FileRef fileName)
    {
        // Throws if Units was never created by Start or was cleared by Teardown.
        List<BenchmarkUnit> units = new(Units.Count);
        foreach (var unit in Units)
            units.Add(unit.Value);

        SaveReportsToDisk(fileName, units.ToArray()!);
    }

    /// <summary>
    /// Saves all of the report files to the designated file.
    /// </summary>
    /// <param name="fileName">The file to save the profiling info to.</param>
    /// <param name="units">The benchmarking units to append to this report.</param>
    public static void SaveReportsToDisk(FileRef fileName, params BenchmarkUnit[] units)
    {
        // The identifier column is as wide as the longest identifier plus ten spaces of padding.
        Int32 width = 0;
        foreach (var unit in units)
            if ((unit.Identifier?.Length ?? 0) > width)
                width = unit.Identifier.Length;

        width += 10;
            
        StringBuilder builder = new();
        builder.AppendLine("  Velberex Framework Benchmark Results");
        builder.AppendLine("=================================================================");
        builder.AppendLine();
        builder.AppendLine("  Flags");
        builder.Append(' ').AppendLine(new String('-', width + 16));

        builder.Append("  Fixed Core: ");
        builder.Append(FixedCore.ToYesNo().PadRight(10));
        builder.Append(" Warmup Steps: ");
        builder.Append(WarmupSteps > 0 ? (object)WarmupSteps : "none");

        builder.AppendLine();
        builder.AppendLine();
        builder.AppendLine();

        builder.Append("  Unit Identifier".PadRight(width + 4));
        builder.AppendLine("Duration");
        builder.Append(' ').AppendLine(new String('-', width + 16));
            
        Boolean isWarning = false;
        foreach (var unit in units)
        {
            builder.Append("  ");
            builder.Append((unit.Identifier ?? String.Empty).PadRight(width));
            builder.Append(unit.ToString().PadLeft(13));
            // A unit still running is marked with an asterisk and explained in the footnote below.
            if (unit.Stopwatch.IsRunning)
            {
                builder.Append('*');
                isWarning = true;
            }
            builder.AppendLine();
        }

        builder.AppendLine();
        if (isWarning)
        {
            builder.AppendLine("* The benchmark unit was  still  running  and  so  its  elapsed  time");
            builder.AppendLine("  should  be  disregarded;   ensure  units  have  been  stopped  with");
            builder.AppendLine("  Benchmark.Stop() as soon as they're done benchmarking.");
        }

        fileName.WriteAllText(builder.ToString());
    }

    /// <summary>
    /// Fixes the current process to the <see cref="Process.ProcessorAffinity"/> of <c>2</c>.
    /// </summary>
    private static void FixCore()
    {
        // Original affinity and priorities are stored so UnfixCore can restore them at Teardown.
        originalProcessorAffinity = Process.GetCurrentProcess().ProcessorAffinity;
        originalProcessClass      = Process.GetCurrentProcess().PriorityClass;
        originalThreadPriority    = Thread.CurrentThread.Priority;

        // Affinity mask 0x2 selects only the second logical processor, so this requires at least
        // two.
        Process.GetCurrentProcess().ProcessorAffinity = (Handle)0x2L;
        Process.GetCurrentProcess().PriorityClass     = ProcessPriorityClass.High;
        Thread.CurrentThread.Priority                 = ThreadPriority.Highest;

        hasBeenFixedToCore = true;
    }

    /// <summary>
    /// Undocks the current process from the <see cref="Process.ProcessorAffinity"/> of <c>2</c>.
    /// </summary>
    private static void UnfixCore()
    {
        // Without a prior FixCore the stored originals hold defaults, so nothing is restored.
        if (!hasBeenFixedToCore)
            return;

        Process.GetCurrentProcess().ProcessorAffinity = originalProcessorAffinity;
        Process.GetCurrentProcess().PriorityClass     = originalProcessClass;
        Thread.CurrentThread.Priority                 = originalThreadPriority;

        hasBeenFixedToCore = false;
    }

    /// <summary>
    /// Spins the CPU for the given number of warmup steps.
    /// </summary>
    /// <param name="warmupSteps">The number of warmup steps to perform.</param>
    private static void WarmupPhase(Int32 warmupSteps)
    {
        Stopwatch swAcquireTime = new();
        Int64     iTickSeed     = Environment.TickCount;
        Int64     iWarmupTemp   = 0L;
        // Each warmup step runs 100,000,000 iterations; the default of 10 steps is a billion.
        Int32     iWarmupSteps  = 100_000_000;
            
        for (Int32 iStep = 0; iStep < warmupSteps; iStep++)
        {
            swAcquireTime.Reset();
            swAcquireTime.Start();

            // The result is folded into a local so the loop has a value it depends on.
            iWarmupTemp ^= GetWarm(iTickSeed, iWarmupSteps);

            swAcquireTime.Stop();
        }
    }

    private static Int64 GetWarm(Int64 seed, Int32 count)
    {
        Int64 result = seed;
        for (Int32 i = 0; i < count; i++)
            result ^= i ^ seed;

        return result;
    }
}

/// <summary>
/// A structure utilized by <see cref="Benchmark"/> to chronologically organize the fields utilized by a benchmark unit.
/// </summary>
[DebuggerDisplay("{Identifier}: {Stopwatch.Elapsed}")]
public class BenchmarkUnit
{
    /// <summary>
    /// Represents the stopwatch of this benchmark unit.
    /// </summary>
    public Stopwatch Stopwatch { get; private set; } = new Stopwatch();

    /// <summary>
    /// Initializes a new <see cref="BenchmarkUnit"/> with the specified <paramref name="identifier"/> and <paramref name="options"/>.
    /// </summary>
    /// <param name="identifier">The identifier for this benchmark unit.</param>
    /// <param name="options">The options for this benchmark unit.</param>
    public BenchmarkUnit(String identifier, UnitOptions options)
    {
        this.Identifier = identifier;
        this.Options = options;
    }

    /// <summary>
    /// Initializes a new <see cref="BenchmarkUnit"/> with the specified <paramref name="identifier"/> and does not specify any <see cref="UnitOptions"/> value.
    /// </summary>
    /// <param name="identifier">The identifier for this benchmark unit.</param>
    public BenchmarkUnit(String identifier)
    {
        this.Identifier = identifier;
    }

    /// <summary>
    /// Initializes a new <see cref="BenchmarkUnit"/>, does not specify any <see cref="UnitOptions"/> value.
    /// </summary>
    public BenchmarkUnit()
    {
    }

    /// <summary>
    /// Represents the identifier of the current benchmark unit.
    /// </summary>
    public String Identifier { get; private set; }

    /// <summary>
    /// Indicates the unit options created
    /// </summary>
    [Browsable(true)]
    [DefaultValue(typeof(UnitOptions), nameof(UnitOptions.None))]
    [Category("")]
    [Description(@"The options for the BenchmarkUnit. Default: None")]
    public UnitOptions Options
    {
        get;
    }

    /// <summary>
    /// The memory used at the commencement of benchmarking.
    /// </summary>
    protected internal Int64 MemoryStartUsed {get; set;}

    /// <summary>
    /// The memory used for the stopwatch.
    /// </summary>
    public Int64 MemoryUsed {get;protected internal set;}

    /// <summary>
    /// Returns a new timespan representation with the value of the time passed from <see cref="Stopwatch.Elapsed"/>.
    /// </summary>
    public TimeSpan ToTimeSpan()
        => this.Stopwatch.Elapsed;

    /// <summary>
    /// Gets the value of <see cref="ToTimeSpan()"/> converted to a string.
    /// </summary>
    public override String ToString()
    {
        var milliseconds = ToTimeSpan();
            
        // Below one millisecond the duration is printed in microseconds.
        if (milliseconds.TotalMilliseconds > 1)
            return $@"{milliseconds.TotalMilliseconds:N0} ms";
        else
            return $@"{milliseconds.Ticks / 10:N0} μs";
    }

    /// <summary>
    /// Teardown method.
    /// </summary>
    public void Teardown()
    {
        // Teardown may run twice, once explicitly and again from the finalizer, so the null check
        // is needed.
        if (this.Stopwatch != null)
            this.Stopwatch.Stop();

        this.Stopwatch  = null;
        this.Identifier = null;
        this.MemoryStartUsed = 0;
        this.MemoryUsed = 0;
    }

    ~BenchmarkUnit()
    {
        Teardown();
    }
}
