/*-------------------------------------------------------------------------
 *
 * EditorEnabled attribute
 *
 * Denotes whether edit mode is enabled for use with inline list editors.
 ---------------------------------------------------------------------------*/

namespace Velberex
{
    /// <summary>
    /// Applies to a single property or field; only one instance is allowed per member.
    /// </summary>
    [global::System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field, AllowMultiple = false)]
    public class EditorEnabledAttribute : Attribute
    {


        public EditorEnabledAttribute(bool enabled = true)
        {
            this.Enabled = enabled;
        }

        public bool Enabled
        {
            get;
            set;
        }

        /// <summary>
        /// Holds a method name as text; nothing here resolves or checks it, so a rename of the
        /// target goes unnoticed at compile time.
        /// </summary>
        public string MethodName
        {
            get;
            set;
        }
    }
}
