/*
 * Extends a toolbar drop-down button, in the same way as ToolStripButtonEx, so that its image
 * comes either from a directly assigned Image or from a reference string resolved through
 * IconographyCache. Assigning ImageRefString fetches the composited image and routes it through
 * the shadowing Image property, so ImageChanged fires before ImageRefChanged, and ImageRef wraps
 * that same string as a typed value. Once a reference string is set, Image is left out of designer
 * serialization, so only the reference is persisted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    [ToolboxBitmapAttribute(typeof(ToolStripDropDownButtonEx), "ToolboxBitmaps.ToolStripButtonEx.png")]
    public class ToolStripDropDownButtonEx : ToolStripDropDownButton
    {
        /// <summary>
        /// Holds the image returned by the shadowing Image getter, kept separate from base.Image.
        /// </summary>
        private Image _image;
        private IContainer components;
        private string _imageRefString = "";

        public ToolStripDropDownButtonEx()
        {
            InitializeComponent();
        }

        #region "Events"

        public event EventHandler ImageChanged;

        protected virtual void OnImageChanged()
        {
            ImageChanged?.Invoke(this, EventArgs.Empty);
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("The image to display on the control.")]
        public new Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                // Reassigning the same instance is a no-op and does not raise ImageChanged.
                if (ReferenceEquals(_image, value))
                    return;

                _image = value;
                base.Image = value;
                OnImageChanged();
            }
        }

        public override void ResetImage()
        {
            // Clears through the Image setter so the field, the base image and the event all stay
            // consistent.
            Image = null;
        }

        private bool ShouldSerializeImage()
        {
            // Image is serialized only while the reference string is empty; a non-empty reference
            // suppresses it.
            return string.IsNullOrEmpty(_imageRefString);
        }

        #endregion

        #region "ImageRef Functionality"

        [Category("Appearance")]
        [DisplayName("ImageRef")]
        [Description("The ImageRef for an internal Iconography CompositeImage to be used within the control.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [RefreshProperties(RefreshProperties.All)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Editor(typeof(ImageRefUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ImageRefString
        {
            get
            {
                return _imageRefString;
            }
            set
            {
                if (_imageRefString != value)
                {
                    _imageRefString = value;
                    Image = IconographyCache.GetCompositedImage(_imageRefString);
                    base.Image = Image;
                    OnImageRefChanged();
                }
            }
        }

        #region "ImageRef Event"

        [Description("Raised when the ImageRef property changes.")]
        [Category("Appearance")]
        public event EventHandler ImageRefChanged;

        protected virtual void OnImageRefChanged()
        {
            ImageRefChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        private bool ShouldSerializeImageRef
        {
            get
            {
                return false;
            }
        }

        [Browsable(false)]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        public ImageRef ImageRef
        {
            get
            {
                // Recreated from the stored string by ImageRef's explicit conversion on every
                // read.
                return (ImageRef)_imageRefString;
            }
            set
            {
                // Only the string is stored, so this setter runs ImageRefString's image lookup and
                // raises its events.
                ImageRefString = value._Reference;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The container made here is released with the button in Dispose.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
