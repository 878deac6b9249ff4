namespace Velberex
{
    /// <summary>
    /// The visual style the framework's controls are drawn with.
    /// </summary>
    public enum RenderStyle { Unspecified, System, Material, Metro, Modern }

    /// <summary>
    /// How the framework biases its resource usage: caches for performance, or less memory.
    /// </summary>
    public enum FrameworkResourceBias { Auto, Performance, Memory, LowMemory }
}
