/*
 * Attribute that stores a minimum and a maximum length for a property or field, 0 and 65536 by
 * default; no ordering between the two is enforced.
 */
namespace Velberex
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class LengthRangeAttribute : Attribute
    {
        public int Maximum { get; set; } = 65536;

        public LengthRangeAttribute(int minimum = 0, int maximum = 65536)
        {
            this.Maximum = maximum;
            this.Minimum = minimum;
        }

        public int Minimum
        {
            get;
            set;
        }
    }
}
