/*
 * Extends ToolStripStatusLabel so its image can come from a direct Image assignment or from a
 * reference string that IconographyCache resolves into a composited image. Setting ImageRefString
 * resolves the image and passes it through the Image property, so ImageChanged is raised before
 * ImageRefChanged. While a reference string is set, the designer saves only that string, and
 * ImageRef is a hidden, typed view of the same string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.ComponentModel.Design.Serialization;

namespace Velberex.Windows.Forms
{
    [ToolboxBitmap(typeof(ToolStripStatusLabelEx), "ToolboxBitmaps.ToolStripStatusLabelEx.png")]
    public class ToolStripStatusLabelEx : ToolStripStatusLabel
    {
        /// <summary>
        /// Holds the image last assigned here; the getter returns this field, not base.Image.
        /// </summary>
        private Image _image;
        private System.ComponentModel.IContainer components;
        private string _imageRefString = "";

        public ToolStripStatusLabelEx()
        {
            InitializeComponent();
        }

        public event EventHandler ImageChanged;
        protected virtual void OnImageChanged()
        {
            ImageChanged?.Invoke(this, EventArgs.Empty);
        }

        [Browsable(true), Category("Appearance"), Description("The image to display on the control.")]
        public new Image Image
        {
            get => _image;
            set
            {
                // Compares references, so assigning the same Image object again returns early
                // without raising ImageChanged.
                if (_image == value) return;

                _image = value;
                base.Image = value;
                OnImageChanged();
            }
        }
        /// <summary>
        /// Clears the image through the Image property so ImageChanged fires; ImageRefString is not
        /// touched.
        /// </summary>
        public override void ResetImage()
        {
            Image = null;
        }
        /// <summary>
        /// The designer finds this method by the ShouldSerialize naming convention, so Image is
        /// saved only while the reference string is null or empty.
        /// </summary>
        private bool ShouldSerializeImage()
        {
            return string.IsNullOrEmpty(_imageRefString);
        }

        [Category("Appearance"), DisplayName("ImageRef")]
        [Description("The ImageRef for an internal Iconography CompositeImage to be used within the control.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [RefreshProperties(RefreshProperties.All)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Editor(typeof(ImageRefUITypeEditor), typeof(UITypeEditor))]
        public string ImageRefString
        {
            get => _imageRefString;

            set
            {
                if (_imageRefString != value)
                {
                    _imageRefString = value;

                    // Assigning through Image raises ImageChanged when the resolved image differs,
                    // before ImageRefChanged follows.
                    Image = IconographyCache.GetCompositedImage(_imageRefString);
                    base.Image = Image;

                    OnImageRefChanged();
                }
            }
        }

        [Description("Raised when the ImageRef property changes."), Category("Appearance")]
        public event EventHandler ImageRefChanged;
        protected virtual void OnImageRefChanged()
        {
            ImageRefChanged?.Invoke(this, EventArgs.Empty);
        }

        private bool ShouldSerializeImageRef => false;
        [Browsable(false), RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(null)]
        public ImageRef ImageRef
        {
            // Explicitly converts the stored string on read and stores the value's _Reference on
            // write, so both properties share one value.
            get => (ImageRef)ImageRefString;
            set => ImageRefString = value._Reference;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
