namespace Velberex
{
    /// <summary>
    /// Abstract base class for column formatters.
    /// To use, inherit this class and add your customized format function.
    /// </summary>
    public abstract class ColumnFormatter
    {
        /// <summary>
        /// Receives the cell value and the root object, so the formatter can draw on sibling data.
        /// </summary>
        public abstract string Format(object value, object rootObject);

    }
}
