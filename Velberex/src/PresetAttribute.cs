namespace Velberex
{
    /// <summary>
    /// PresetAttribute represents a editing preset value that is shown in a dropdown.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class PresetAttribute : Attribute
    {
        public decimal Value { get; set; } = 1;

        public PresetAttribute(string text, double value)
        {
            // The double value is converted to decimal, which throws on NaN or infinity.
            this.Value = (decimal)value;
            Text = text;
        }

        public string Text
        {
            get;
            set;
        }



    }
}
