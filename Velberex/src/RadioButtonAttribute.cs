/*
 * Marker attribute for a property or field that carries no data beyond its presence.
 */
namespace Velberex
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class RadioButtonAttribute : Attribute
    {
        public RadioButtonAttribute() { }
    }
}
