/*
 * A ComboBox whose only added behavior clears the text selection after a resize when it is an
 * unfocused drop-down list, so no item text stays shown as selected.
 */
using System.ComponentModel;

namespace Velberex.Windows.Forms
{
    [ToolboxBitmap(typeof(ComboBoxEx), "ToolboxBitmaps.ComboxBoxEx.png")]
    public partial class ComboBoxEx : ComboBox
    {
        #region [Constructors]

        public ComboBoxEx()
        {
            InitializeComponent();
        }

        #endregion

        #region [Event Handlers]

        //  Layout events
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // base.OnResize runs first; SelectionLength is reset only for DropDownList without
            // focus, so a user's selection in an editable or focused box is kept.
            if (DropDownStyle == ComboBoxStyle.DropDownList && !Focused) SelectionLength = 0;
        }

        #endregion
    }
}

namespace Velberex.Windows.Forms
{
    partial class ComboBoxEx
    {
        private IContainer components = null;

        private void InitializeComponent()
        {
            components = new Container();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base ComboBox releases its own
            // resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
