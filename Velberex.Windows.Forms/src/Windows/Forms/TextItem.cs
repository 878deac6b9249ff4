using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    /// <summary>
    /// The debugger display string has no braces, so the debugger shows the literal word rather
    /// than the property value.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Text")]
    public class TextItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TextItem"/> class.
        /// </summary>
        /// <param name="text">Text: The text associated with this item.</param>
        public TextItem(string text)
        {
            this.Text = text;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextItem"/> class.
        /// </summary>
        public TextItem() 
        {
        }
        #region Properties
        /// <summary>
        /// Null by default when the parameterless constructor is used.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(null)]
        [Category("Appearance")]
        [Description("The text associated with this item.")]
        public string Text { get; set; }

        #endregion
    }
}
