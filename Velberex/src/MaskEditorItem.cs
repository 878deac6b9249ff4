/*
 * Plain data holder for one mask entry: a token, its value, an image reference, a group name and
 * optional example and tool-tip text, all settable strings with no validation.
 */
namespace Velberex
{
    public class MaskEditorItem
    {
        /// <summary>
        /// Example and toolTipText are null when omitted; the other four arguments must be passed.
        /// </summary>
        public MaskEditorItem(string token, string value, string image, string group, string example = null, string toolTipText = null)
        {
            this.Token = token;
            this.Value = value;
            this.Image = image;
            this.Group = group;
            this.Example = example;
            this.ToolTipText = toolTipText;
        }

        public string Token
        {
            get;
            set;
        }

        public string Value
        {
            get;
            set;
        }

        public string Image
        {
            get;
            set;
        }

        public string Group
        {
            get;
            set;
        }

        public string Example
        {
            get;
            set;
        }

        public string ToolTipText
        {
            get;
            set;
        }
    }
}
