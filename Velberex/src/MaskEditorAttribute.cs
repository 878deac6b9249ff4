/*
 * Attribute that names a method, and optionally an encoding method, by string for a property or
 * field, plus start and end token delimiters that default to braces.
 */
namespace Velberex
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class MaskEditorAttribute : Attribute
    {
        public string TokenStart { get; set; } = "{";

        public string TokenEnd { get; set; } = "}";

        /// <summary>
        /// The constructor overwrites the property initializers, so passing null for a delimiter
        /// leaves it null rather than a brace.
        /// </summary>
        public MaskEditorAttribute(string methodName, string encodeStringMethodName = null, string tokenTagStart = "{", string tokenTagEnd = "}")
        {
            MethodName = methodName;
            EncodeStringMethodName = encodeStringMethodName;
            TokenStart = tokenTagStart;
            TokenEnd = tokenTagEnd;
        }

        public string MethodName
        {
            get;
            set;
        }
        public string EncodeStringMethodName
        {
            get;
            set;
        }


    }
}
