/*
 * Attribute that stores a single preview size number for a property or field; the size is 100 when
 * the constructor argument is omitted.
 */
namespace Velberex
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class ImageEditorPreviewSizeAttribute : Attribute
    {
        public ImageEditorPreviewSizeAttribute(int size = 100)
        {
            Size = size;
        }

        public int Size { get; set; }
    }
}
