/*
 * Attribute that stores a numeric range, a count of decimal places and a step for a property or
 * field; attribute arguments cannot be of type decimal, so the constructor takes doubles and casts
 * each one.
 */
namespace Velberex
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class NumericRangeAttribute : Attribute
    {
        public decimal Maximum { get; set; } = 65536;
        public decimal Increment { get; set; } = 1;

        public NumericRangeAttribute(double minimum = 0, double maximum = 65536, int decimalPlaces = 0, double increment = 1.0)
        {
            // A double outside the decimal range makes this cast throw OverflowException.
            this.Maximum = (decimal)maximum;
            this.Minimum = (decimal)minimum;
            this.DecimalPlaces = decimalPlaces;
            this.Increment = (decimal)increment;
        }

        public int DecimalPlaces
        {
            get;
            set;
        }

        public decimal Minimum
        {
            get;
            set;
        }
    }
}
