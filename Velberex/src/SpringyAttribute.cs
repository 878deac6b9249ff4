namespace Velberex
{
    /// <summary>
    /// Can be used to specify that the control is a "springy" control, and will expand to fill the maximal space available.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class SpringyAttribute : Attribute
    {
        /// <summary>
        /// Marker with no data; it is found by its presence on a member.
        /// </summary>
        public SpringyAttribute() { }
    }
}
