/*
 * Base for sub-objects that the framework finds among its own properties by reflection. The
 * framework sets Framework on each one, then calls Initialize in ascending InitializationPriority
 * and stores the result in IsInitialized; at shutdown it calls Shutdown in ascending
 * ShutdownPriority.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace Velberex;

public abstract class FrameworkSubObject
{
    public const int DEFAULT_INITIALIZATION_PRORITY = 500;

    public const int DEFAULT_SHUTDOWN_PRORITY = 500;

    [JsonIgnore, Ignore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public IFramework? Framework { get; set; }

    /// <summary>
    /// Gets a value that indicates whether this object is initialized or not.
    /// </summary>
    [JsonIgnore, Ignore]
    public bool IsInitialized { get; internal set; } = false;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual bool Initialize()
    {
        return true;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual void Shutdown() { }

    /// <summary>
    /// Lower values run earlier. List.Sort is unstable, so objects that share a priority, such as
    /// the default 500, have no fixed order.
    /// </summary>
    [JsonIgnore, Ignore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual int InitializationPriority { get; } = DEFAULT_INITIALIZATION_PRORITY;

    [JsonIgnore, Ignore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual int ShutdownPriority { get; } = DEFAULT_SHUTDOWN_PRORITY;
}
