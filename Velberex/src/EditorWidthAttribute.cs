/*
 * Attribute for a property or field that stores two width numbers, with no range checks: Width
 * defaults to 0 and WebWidth to -1.
 */
namespace Velberex
{
    /// <summary>
    /// Sets the width of the editor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class EditorWidthAttribute : Attribute
    {
        public EditorWidthAttribute(int width = 0, int webWidth = -1)

        {
            Width = width;
            WebWidth = webWidth;
        }

        public int Width
        {
            get;
            set;
        }

        public int WebWidth
        {
            get;
            set;
        }
    }
}
