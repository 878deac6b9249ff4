/*
 * Edits a field that holds either an image path string or an Image, showing a zoomed preview. The
 * user sets it by typing a path, using the file dialog, dropping files or clicking the preview,
 * and empties it with a right click. Every route ends in SetImageFile or ClearImageFile, which
 * keep the picture, path box and EditorValue in step. Images loaded from disk here are disposed by
 * the editor, while an Image passed in through EditorValue is only displayed. The preview edge
 * comes from ImageEditorPreviewSizeAttribute or defaults to 100, and RequestCustomHeight repeats
 * the height arithmetic of OnLoad.
 */
using System.ComponentModel;
using System.Reflection;

namespace Velberex.Windows.Forms
{
    [ToolboxItem(false)]
    public partial class ImageEditor : FieldEditor
    {
        private ExplorerDragDropUtility dragDrop;

        private Image? actualImage;
        /// <summary>
        /// True only when actualImage was read from a file by this editor, making it the editor's
        /// to dispose; an image handed in as the value leaves it false.
        /// </summary>
        private bool actualIsLoaded;

        /// <summary>
        /// Set around programmatic changes to the path box so imagePath_TextChanged ignores them
        /// instead of reloading the file.
        /// </summary>
        private bool dontUpdatePath;
        private bool isString;

        public ImageEditor()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // String fields store the path and load the image from it; other fields store the
            // Image itself.
            if (this.EditorFieldType.FullName == "System.String")
            {
                this.isString = true;
                string? path = this.EditorValue as string;
                this.SetImageFile(path);
            }
            else
            {
                this.actualImage = this.EditorValue as Image;
                if (this.actualImage != null)
                {
                    // An Image value has no path, so the box is disabled and shows a placeholder
                    // that openImage_Click skips when choosing a start directory.
                    this.imagePath.Enabled = false;
                    this.dontUpdatePath = true;
                    this.imagePath.Text = "(Image)";
                    this.dontUpdatePath = false;
                    this.picture.Image = this.actualImage;
                    this.picture.Visible = true;
                    this.dragDropLabel.Visible = false;
                    this.actualIsLoaded = false;
                }
            }

            AttributesHelperCollection attrCollection = null;

            if (this.EditorPropertyField is FieldInfo)
                attrCollection = new AttributesHelperCollection(this.EditorPropertyField as FieldInfo);
            else
                attrCollection = new AttributesHelperCollection(this.EditorPropertyField as PropertyInfo);

            // Setting a new size for controls.
            int size = 100;

            ImageEditorPreviewSizeAttribute previewSizeAttr
                = attrCollection.GetFirstAttribute<ImageEditorPreviewSizeAttribute>();
            if (previewSizeAttr != null)
            {
                size = previewSizeAttr.Size;
            }

            // The border is two pixels larger than the preview; with the default 100 it is 102 by
            // 102 and the editor becomes 25 + 100 + 2 + 3 = 130 high.
            this.border.Size = new Size(size + 2, size + 2);

            // Use the custom function to get the fixed height of the editor, including the label.
            this.Size = new Size(this.Size.Width, 25 + size + 2 + 3);
            // Under 64 pixels the hint is blanked, but the label stays as a click and drop target.
            if (size < 64)
            {
                this.dragDropLabel.Text = "";
            }

            // When an file is draged and dropped on the editor, set new file.
            this.dragDrop = new ExplorerDragDropUtility(this.OnDragDrop);
            this.dragDrop.AddControl(this.picture);
            this.dragDrop.AddControl(this.dragDropLabel);
        }

        private void OnDragDrop(ExplorerDragDropUtility utility, List<string> files)
        {
            // Only the first dropped file is used; a null or empty list is ignored.
            if (files != null && files.Count > 0)
            {
                string path = files[0];
                this.SetImageFile(path);
            }
        }

        /// <summary>
        /// Must match the height OnLoad sets, since both derive it from the same attribute and
        /// formula.
        /// </summary>
        public override int RequestCustomHeight()
        {
            AttributesHelperCollection attrCollection = null;

            if (this.EditorPropertyField is FieldInfo)
                attrCollection = new AttributesHelperCollection(this.EditorPropertyField as FieldInfo);
            else
                attrCollection = new AttributesHelperCollection(this.EditorPropertyField as PropertyInfo);

            // Get current size.
            int size = 100;

            ImageEditorPreviewSizeAttribute previewSizeAttr
                = attrCollection.GetFirstAttribute<ImageEditorPreviewSizeAttribute>();
            if (previewSizeAttr != null) size = previewSizeAttr.Size;

            return 25 + size + 2 + 3;

        }

        public bool SetImageFile(string? path)
        {
            // A null path returns false without a beep; a missing file or a load failure beeps on
            // Windows NT platforms and also returns false.
            if (path == null) return false;

            if (File.Exists(path))
            {
                try
                {
                    // The new image is loaded before the old one is cleared, so a file that fails
                    // to load leaves the current preview and value untouched.
                    var loadingImage = Image.FromFile(path);
                    // setEditor is false so EditorValue is not set to null just before the new
                    // value is written below.
                    this.ClearImageFile(setEditor: false);

                    this.actualImage = loadingImage;
                    this.picture.Image = actualImage;
                    this.picture.Visible = true;
                    this.dragDropLabel.Visible = false;

                    this.actualIsLoaded = true;
                    this.dontUpdatePath = true;
                    this.imagePath.Text = path;
                    this.dontUpdatePath = false;
                    this.imagePath.Enabled = true;

                    if (this.isString)
                        this.EditorValue = this.imagePath.Text;
                    else
                        this.EditorValue = this.actualImage;
                }
                catch
                {
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    {
                        System.Media.SystemSounds.Beep.Play();
                    }
                    return false;
                }
            }
            else
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    System.Media.SystemSounds.Beep.Play();
                }
                return false;
            }
            return true;
        }

        public void ClearImageFile(bool setEditor = true)
        {
            // Only images this editor loaded are disposed; an Image supplied as the value is just
            // hidden.
            if (this.actualIsLoaded && this.actualImage != null)
            {
                this.picture.Image = null;
                this.actualImage.Dispose();
                this.actualImage = null;
                this.actualIsLoaded = false;
            }

            if (setEditor) this.EditorValue = null;

            this.dragDropLabel.Visible = true;
            this.picture.Visible = false;
        }

        private void openImage_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Select the image file";
                dlg.Filter = "All Supported Formats|*.jpg;*.png;*.bmp;*.jpeg;*.gif"
                    + "|JPEG Files (*.jpg, *.jpeg)|*.jpg;*.jpeg"
                    + "|Portable Network Graphics Files (*.png)|*.png"
                    + "|Bitmap Files (*.bmp)|*.bmp"
                    + "|Graphics Interchange Format Files (*.gif)|*.gif"
                    + "|All Files (*.*)|*";
                dlg.Multiselect = false;

                // The placeholder and an empty box name no directory, so the dialog then opens at
                // its default location.
                if ((this.imagePath.Text != "(Image)")
                    && (this.imagePath.TextLength > 0))
                {
                    dlg.InitialDirectory = Path.GetDirectoryName(this.imagePath.Text);
                }

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.SetImageFile(dlg.FileName);
                    this.imagePath.Focus();
                }
            }
        }

        private void imagePath_TextChanged(object sender, EventArgs e)
        {
            if (!this.dontUpdatePath)
            {
                if (File.Exists(this.imagePath.Text))
                {
                    // A file that exists but cannot be loaded clears the preview and sets
                    // EditorValue to null.
                    if (!this.SetImageFile(this.imagePath.Text))
                        this.ClearImageFile(setEditor: true);
                }
                else
                {
                    this.ClearImageFile(setEditor: true);
                }
            }
        }

        private void dragDropLabel_Click(object sender, EventArgs e)
        {
            openImage_Click(null, null);
        }

        private void picture_Click(object sender, EventArgs e)
        {
            openImage_Click(null, null);
        }

        private void dragDropLabel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Emptying the text fires imagePath_TextChanged, where the empty path does not
                // exist, so ClearImageFile(setEditor: true) resets the value to null; the box is
                // enabled first because an Image value left it disabled.
                this.imagePath.Enabled = true;
                this.imagePath.Text = "";
            }
        }

        private void picture_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.imagePath.Enabled = true;
                this.imagePath.Text = "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            // A file-loaded image is released here only for string fields, and the drag-and-drop
            // helper is released even when disposing is false.
            if (disposing && this.isString && this.actualIsLoaded && this.actualImage != null) { this.picture.Image = null; this.actualImage.Dispose(); this.actualImage = null; this.actualIsLoaded = false; }
            if (this.dragDrop != null) { this.dragDrop.Dispose(); this.dragDrop = null; }
            base.Dispose(disposing);
        }
    }
}
