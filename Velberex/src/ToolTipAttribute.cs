/*
 * Attribute that holds tool-tip content for a property or field: text, title, subtitle, image
 * reference and watermark settings, shown in the debugger as Title and Text.
 */
using System.Diagnostics;
using System.Drawing;

namespace Velberex
{

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    [DebuggerDisplay("{Title}: {Text}")]
    public class ToolTipAttribute : Attribute
    {
        /// <summary>
        /// Only text is required; every other argument defaults to null, the watermark type to None
        /// and the alignment to BottomRight.
        /// </summary>
        public ToolTipAttribute(string text, string title = null, string subtitle = null, string imageRef = null, ToolTipExWatermarkType watermark = ToolTipExWatermarkType.None, string watermarkImageRef = null, ContentAlignment watermarkImageAlignment = ContentAlignment.BottomRight)
        {
            Text = text;
            Title = title;
            Subtitle = subtitle;
            ImageRef = imageRef;
            WatermarkImageRef = watermarkImageRef;
            Watermark = watermark;
            // This is the only constructor, so WatermarkImageAlignment ends up BottomRight unless
            // one is given, replacing the MiddleRight initializer on the property.
            WatermarkImageAlignment = watermarkImageAlignment;
        }

        public string Title
        {
            get;
            set;
        }
        public string Text
        {
            get;
            set;
        }
        public string Subtitle
        {
            get;
            set;
        }
        public string ImageRef
        {
            get;
            set;
        }

        public ToolTipExWatermarkType Watermark
        {
            get;
            set;
        }

        public string WatermarkImageRef
        {
            get;
            set;
        }

        public ContentAlignment WatermarkImageAlignment { get; set; } = ContentAlignment.MiddleRight;
    }
}
