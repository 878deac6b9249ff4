/*
 * Shows a window that edits dialog.SelectedObject in an ObjectEditorControl placed between a
 * header and a footer. The constructor runs InitializeComponent, takes its settings from the
 * ObjectEditorDialog, lets attributes on the selected object's type override them, and then sizes
 * the window around the editor. The footer's OK and Apply events both go through Apply, which
 * saves into dialog.Collection and shows any error in a message box. OK closes the window only
 * when the save succeeds. The static helpers load an icon or an image from an assembly's embedded
 * resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    [ToolboxBitmap(typeof(Velberex.Windows.Forms.FormObjectEditor), @"ToolboxBitmaps.FormObjectEditor.png")]
    partial class FormObjectEditor : MaterialForm
    {
        /// <summary>
        /// Supplies the default settings and the collection passed to Save.
        /// </summary>
        private ObjectEditorDialog dialog;
        /// <summary>
        /// Optional callback, run from the footer's Apply button.
        /// </summary>
        private System.Action apply;

        /// <summary>
        /// Any exception from reading the resource, including an unknown name, is replaced by an
        /// InvalidOperationException that names the path.
        /// </summary>
        public static Icon GetEmbeddedIcon(Assembly assembly, string namespacePath)
        {

            try
            {
                return new Icon(assembly.GetManifestResourceStream(namespacePath));
            }
            catch
            {
                throw new InvalidOperationException("The namespace path: '" + namespacePath + "' is invalid, please ensure the image is marked as an Embedded Resource.");
            }

        }

        /// <summary>
        /// Works like GetEmbeddedIcon, but decodes the stream with Image.FromStream.
        /// </summary>
        public static Image GetEmbeddedImage(Assembly assembly, string namespacePath)
        {
            try
            {
                return Image.FromStream(assembly.GetManifestResourceStream(namespacePath));
            }
            catch
            {
                throw new InvalidOperationException("The namespace path: '" + namespacePath + "' is invalid, please ensure the image is marked as an Embedded Resource.");
            }
        }

        public FormObjectEditor(ObjectEditorDialog dialog, System.Action apply = null)
        {
            this.dialog = dialog;
            this.apply = apply;

            // Must run first, because the header, footer and objectEditor fields stay null until
            // it creates them.
            InitializeComponent();

            // Inherited attributes are included, and only the first attribute of each kind is
            // used. SelectedObject must be non-null, or GetType throws.
            var attributesHelper = new AttributesHelperCollection(dialog.SelectedObject.GetType().GetCustomAttributes(true));
            EditorDialogHeaderAttribute headerOptions = attributesHelper.GetFirstAttribute<EditorDialogHeaderAttribute>();
            EditorDialogWindowAttribute windowOptions = attributesHelper.GetFirstAttribute<EditorDialogWindowAttribute>();
            EditorDialogIconAttribute iconOptions = attributesHelper.GetFirstAttribute<EditorDialogIconAttribute>();
            EditorDialogWidthAttribute widthOptions = attributesHelper.GetFirstAttribute<EditorDialogWidthAttribute>();
            EditorDialogObjectEditorAttribute objectEditorOptions = attributesHelper.GetFirstAttribute<EditorDialogObjectEditorAttribute>();
            EditorDialogFooterAttribute footerOptions = attributesHelper.GetFirstAttribute<EditorDialogFooterAttribute>();
            TabOrientationAttribute tabPositionOptions = attributesHelper.GetFirstAttribute<TabOrientationAttribute>();

            // If the orientation is right then set the dock

            if ((tabPositionOptions is not null) && (tabPositionOptions.Orientation == TabOrientation.Right))
            {
                // With Fill docking, the layout engine places the editor, so the SetBounds call
                // further down no longer decides where it sits.
                objectEditor.Dock = DockStyle.Fill;
            }


            // The Apply button is turned on only when the window attribute exists and sets
            // ApplyButton to true.
            if (windowOptions?.ApplyButton == true)
            {
                footer.ShowApplyButton = true;
            }

            // Take it from the dialog if it does not exist, override all of these properties if the attributes exist

            string headerTitle = dialog.HeaderTitle;
            // These locals start from the dialog's values, and the attributes below may replace
            // them.
            ImageRef headerImageRef = dialog.HeaderImageRef;
            string headerDescription = dialog.HeaderDescription;

            FormBorderStyle borderStyle = dialog.BorderStyle;
            ImageRef iconImageRef = dialog.IconImageRef;

            int objectEditorControlSpacing = dialog.ObjectEditorControlSpacing;
            ObjectOptions objectEditorDisplayOptions = dialog.ObjectEditorDisplayOptions;
            int objectEditorEdgePadding = dialog.ObjectEditorEdgePadding;

            string oKButtonText = dialog.OKButtonText;

            int overrideControlHeight = dialog.OverrideControlHeight;
            int overrideControlWidth = dialog.OverrideControlWidth;

            Point? overrideLocation = dialog.OverrideLocation;

            string title = dialog.Title;

            bool showHeader = dialog.ShowHeader;


            // Show flag, title and description are replaced even when the attribute leaves them
            // empty. The image is replaced only by a non-blank string.
            if (headerOptions is not null)
            {
                showHeader = headerOptions.ShowHeader;
                headerDescription = headerOptions.HeaderDescription;
                headerTitle = headerOptions.HeaderTitle;


                if (!string.IsNullOrWhiteSpace(headerOptions.HeaderImageRef))
                {
                    headerImageRef = headerOptions.HeaderImageRef;
                }
            }


            // Border style is always taken from the attribute, but the title is taken only when it
            // is non-blank.
            if (windowOptions is not null)
            {
                borderStyle = windowOptions.BorderStyle;
                if (!string.IsNullOrWhiteSpace(windowOptions.Title))
                {
                    title = windowOptions.Title;
                }

            }


            if (iconOptions is not null)
            {
                iconImageRef = iconOptions.IconImageRef;
            }


            // Every object editor setting from the attribute replaces the dialog's value, zero
            // values included.
            if (objectEditorOptions is not null)
            {
                objectEditorControlSpacing = objectEditorOptions.ObjectEditorControlSpacing;
                objectEditorDisplayOptions = objectEditorOptions.ObjectEditorDisplayOptions;
                objectEditorEdgePadding = objectEditorOptions.ObjectEditorEdgePadding;

                overrideControlHeight = objectEditorOptions.OverrideControlHeight;
                overrideControlWidth = objectEditorOptions.OverrideControlWidth;
            }

            // Checked after the object editor attribute, so this width wins over its
            // OverrideControlWidth.
            if (widthOptions is not null)
            {
                overrideControlWidth = widthOptions.Width;
            }

            if (footerOptions is not null)
            {
                oKButtonText = footerOptions.OKButtonText;
            }


            // Set member variables
            if (iconImageRef != null) this.Icon = iconImageRef;
            else
            {
                // With no icon, ShowIcon is also turned off, so the caption shows no icon.
                this.Icon = null;
                this.ShowIcon = false;
            }



            // For an empty title on a type named Person, the window text becomes "Edit: Person".
            var setTitle = title;
            if (string.IsNullOrWhiteSpace(setTitle))
            {
                setTitle = "Edit: " + dialog.SelectedObject.GetType().Name;
            }

            this.Text = setTitle;

            // An empty header title falls back to the window text computed above.
            var setHeaderTitle = headerTitle;
            if (string.IsNullOrWhiteSpace(setHeaderTitle))
            {
                setHeaderTitle = setTitle;
            }

            header.Title = setHeaderTitle;
            header.Description = headerDescription;

            if (!headerImageRef.IsEmpty) header.Image = headerImageRef.Resize(48);
            else header.Image = (ImageRef)"48;Error";

            objectEditor.DisplayOptions = objectEditorDisplayOptions;
            // The suggested size is read only after the object has been assigned.
            objectEditor.SelectedObject = dialog.SelectedObject;

            var setWidth = objectEditor.SuggestedSize.Width;
            var setHeight = objectEditor.SuggestedSize.Height;

            // An override of zero or less keeps the editor's suggested size.
            if (overrideControlHeight > 0)
            {
                setHeight = overrideControlHeight;
            }
            if (overrideControlWidth > 0)
            {
                setWidth = overrideControlWidth;
            }

            // Example: width 300, padding 10, header 74, height 200, footer 44 gives a client area
            // of 320 by 338 (74+10+200+10+44). With the header hidden, the height is 264.
            ClientSize = new Size(setWidth + (objectEditorEdgePadding * 2),
                (showHeader ? header.Height : 0) + objectEditorEdgePadding + setHeight + objectEditorEdgePadding + footer.Height);

            objectEditor.SetBounds(objectEditorEdgePadding, (showHeader ? header.Height : 0) + objectEditorEdgePadding,
                setWidth, setHeight);


            this.FormBorderStyle = borderStyle;
            // The designer turns both boxes off, and only sizable borders turn them back on.
            if (borderStyle == FormBorderStyle.Sizable || borderStyle == FormBorderStyle.SizableToolWindow)
            {
                MinimizeBox = true;
                MaximizeBox = true;
            }


            if (overrideLocation.HasValue)
            {
                // Manual is needed for the Location below to take effect when the form is shown.
                StartPosition = FormStartPosition.Manual;
                Location = overrideLocation.Value;
            }

            footer.OkButtonText = oKButtonText;

            objectEditor.ControlSpacing = objectEditorControlSpacing;

            // The client height above already leaves out the header's height when it is hidden.
            if (!showHeader)
            {
                header.Visible = false;
            }

        }

        /// <summary>
        /// Save reports a problem through its out string, and null means success. On failure the
        /// user sees a warning and false is returned.
        /// </summary>
        public bool Apply()
        {
            objectEditor.Save(out string error, dialog.Collection);
            if (error != null)
            {
                MessageBox.Show(error, "Invalid field entered", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }


        /// <summary>
        /// On a failed save the form stays open, so the user can correct the field.
        /// </summary>
        void footer_OkClicked(object sender, EventArgs e)
        {
            if (Apply())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }


        /// <summary>
        /// Saves first, then runs the caller's callback if one was given.
        /// </summary>
        void footer_ApplyClicked(object sender, EventArgs e)
        {
            Apply();
            apply?.Invoke();
        }


        /// <summary>
        /// Releases the designer container when called from Dispose, then lets the base form clean
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
