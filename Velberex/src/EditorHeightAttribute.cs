/*
 * Attribute for a property or field that stores two height numbers, with no range checks: Height
 * defaults to 0 and WebHeight to -1.
 */
namespace Velberex
{
    /// <summary>
    /// Sets the height of the editor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class EditorHeightAttribute : Attribute
    {
        public EditorHeightAttribute(int height = 0, int webHeight = -1)

        {
            Height = height;
            WebHeight = webHeight;
        }

        public int Height
        {
            get;
            set;
        }

        public int WebHeight
        {
            get;
            set;
        }
    }
}
