/*
 * Attribute for a class or struct that stores a dialog title, a WinForms border style and an
 * apply-button flag, with no logic beyond storage.
 */
using System.Windows.Forms;

namespace Velberex
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
    public class EditorDialogWindowAttribute : Attribute
    {

        public FormBorderStyle BorderStyle { get; set; } = FormBorderStyle.FixedSingle;

        public EditorDialogWindowAttribute(string title, FormBorderStyle borderStyle)
        {
            BorderStyle = borderStyle;
            Title = title;
        }

        /// <summary>
        /// BorderStyle keeps its FixedSingle initializer here, while the border-style-only overload
        /// leaves Title null and ApplyButton false.
        /// </summary>
        public EditorDialogWindowAttribute(string title, bool applyButton = false)
        {
            Title = title;
            ApplyButton = applyButton;
        }
        public EditorDialogWindowAttribute(FormBorderStyle borderStyle)
        {
            BorderStyle = borderStyle;
        }

        public string Title
        {
            get;
            set;
        }

        public bool ApplyButton
        {
            get;
            set;
        }
    }
}
