using System;
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Metro.UITypeEditors
{
    /// <summary>
    /// Provides an editor for setting the <see cref="SizingDirection"/> enumeration.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class MetroFormSizeDirectionsEditor : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        /// Holds the service found by the most recent EditValue call.
        /// </summary>
        public System.Windows.Forms.Design.IWindowsFormsEditorService editorService;

        /// <summary>
        /// Gets the editor style used to edit the value.
        /// </summary>
        /// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext"/> that can be used to gain additional context information.</param>
        /// <returns>A <see cref="System.Drawing.Design.UITypeEditorEditStyle"/> value that indicates the style of editor associated with the <see cref="System.Drawing.Design.UITypeEditor"/>.</returns>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            // DropDown makes the property grid show an arrow button that calls EditValue.
            return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Edits the specified object value using the editor style provided by the <see cref="M:System.Drawing.Design.UITypeEditor.GetEditStyle"/> method.
        /// </summary>
        /// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext"/> that can be used to gain additional context information.</param>
        /// <param name="provider">A service provider object through which editing services may be obtained.</param>
        /// <param name="value">An instance of the value being edited.</param>
        /// <returns>The new value of the object. If the value of the object has not changed, this should return the same object it was passed.</returns>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Value must not be null. Any type other than SizingDirection goes to the base editor.
            if (value.GetType() != typeof(SizingDirection))
                return base.EditValue(context, provider, value);

            //Uses the IWindowsFormsEditorService to display a 
            //drop-down UI in the Properties window.
            this.editorService = (System.Windows.Forms.Design.IWindowsFormsEditorService) provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
            // Without the service, for example outside a designer host, the value is returned
            // unchanged.
            if (editorService == null)
                return value;

            using (MetroFormSizeDirections s = new MetroFormSizeDirections((SizingDirection)value, editorService))
            {
                //Display the UI
                editorService.DropDownControl(s);
                // DropDownControl returns only after the drop-down closes, so this reads the final
                // choice before the control is disposed.
                return s.Directions;
            }
        }
    }
}
