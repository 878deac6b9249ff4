/*
 * Shows a fixed-height banner with a title, a description, an image and a busy bar, and applies
 * colour schemes to its child controls. The public properties write straight through to child
 * controls created in InitializeComponent. IsBusy decides which of two stored description texts
 * the label shows, so all three busy-related properties share memberIsBusy. The image comes from
 * either a directly set Image or an ImageRef string, and RefreshImage settles which one wins. A
 * handler is attached to the framework's material manager on construction and detached on dispose.
 */
using Velberex.Windows.Forms.Controls.Material;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms {
    /// <summary>
    /// A header to show at the top of screens to give information to the user about the application or application state.
    /// </summary>
    [ToolboxBitmap(typeof(Header), "ToolboxBitmaps.Header.png")]
    public class Header : UserControl, IMaterialControlOld {
        /// <summary>
        /// Holds the value last given to MaterialDesignScheme; calling SetMaterialDesignScheme
        /// directly recolours the children without changing it.
        /// </summary>
        private KnownMaterialDesignScheme memberMaterialDesign = KnownMaterialDesignScheme.None;

        /// <summary>
        /// Both description texts are kept at all times, so the label can switch between them
        /// whenever IsBusy changes without losing either one.
        /// </summary>
        private string memberDescription = "[Description]";
        private string memberDescriptionBusy = "[Description]";
        private bool memberIsBusy = false;

        /// <summary>
        /// Creates the header, docked to the top of its parent.
        /// </summary>
        public Header() {
            InitializeComponent();
            // With Selectable off, the header does not take focus when clicked.
            this.SetStyle(ControlStyles.Selectable, false);

            // Docking to the top makes the header span its parent's width, while OnResize pins its
            // height.
            this.Dock = DockStyle.Top;
            
            // The subscription is made only when a framework instance exists, and Dispose checks
            // the same condition before unsubscribing.
            if (WindowsFramework.Instance != null) {
                WindowsFramework.Instance.Options.MaterialManager.RendererChanged += MaterialManager_RendererChanged;
            }
        }

        /// <summary>
        /// Prevents the size of the control going beyond the standard header height
        /// </summary>
        /// <param name="e">Event arguements</param>
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            // 74 is the 70-pixel gradient panel plus the 4-pixel shadow strip below it. Once the
            // height is 74, assigning 74 again leaves the size unchanged, so the resize handling
            // does not keep repeating.
            this.Height = 74;
        }

        /// <summary>
        /// The title to appear in the header.
        /// </summary>
        [Category("Appearance"), DefaultValue("[Title]"), Description("The title to appear in the header")]
        public string Title { get { return title.Text; } set { title.Text = value; } }

        /// <summary>
        /// The description to appear in the header.
        /// </summary>
        [Category("Appearance"), DefaultValue("[Description]"), Description("The description to appear in the header bar")]
        public string Description {
            get { return memberDescription; }
            set {
                memberDescription = value;
                // While busy, the new text is only stored. For example, with IsBusy true, setting
                // Description to "Ready" leaves the busy text on screen until IsBusy becomes
                // false.
                if (!memberIsBusy) {
                    description.Text = memberDescription;
                }
            }
        }

        #region MaterialDesignControl
        /// <summary>
        /// Sets the header to one of the common design schemes.
        /// </summary>
        [Category("Appearance"), DefaultValue(KnownMaterialDesignScheme.None), Description("Sets the header to a known Material Design.")]
        public KnownMaterialDesignScheme MaterialDesignScheme {
            get { return memberMaterialDesign; }
            set {
                // The None branch restores the same colours InitializeComponent gives the gradient
                // and busy bar, plus black text.
                if (value == KnownMaterialDesignScheme.None) {
                    // No Design case
                    memberMaterialDesign = value;
                    gradient.StartColor = Color.White;
                    gradient.EndColor = SystemColors.ControlLight;
                    title.ForeColor = Color.Black;
                    description.ForeColor = Color.Black;

                    busy.StartColor = SystemColors.ActiveCaption;
                    busy.EndColor = SystemColors.Control;
                } else {
                    memberMaterialDesign = value;
                    // Named schemes are resolved to a MaterialDesignScheme object and applied
                    // through the public method.
                    SetMaterialDesignScheme(value.GetScheme());
                }
            }
        }

        /// <summary>
        /// Update the control based on the scheme
        /// </summary>
        /// <param name="scheme">The scheme to apply</param>
        /// <returns>True once the scheme has been applied</returns>
        public bool SetMaterialDesignScheme(MaterialDesignScheme scheme) {
            // Giving both gradient stops the same colour turns the header background into a flat
            // fill.
            gradient.StartColor = scheme.HeadersAndFooters.Back;
            gradient.EndColor = scheme.HeadersAndFooters.Back;

            title.ForeColor = scheme.HeadersAndFooters.Text;
            description.ForeColor = scheme.HeadersAndFooters.Text;

            // Only the busy bar keeps a two-colour gradient, taken from the scheme's gradient
            // pair.
            busy.StartColor = scheme.GradientFrom;
            busy.EndColor = scheme.GradientTo;
            // The result is true on every path.
            return true;
        }
        #endregion

        /// <summary>
        /// The description to appear in the header when busy.
        /// </summary>
        [Category("Appearance"), DefaultValue("[Description]"), Description("The description to appear in the header bar when busy")]
        public string DescriptionBusy {
            get { return memberDescriptionBusy; }
            set {
                memberDescriptionBusy = value;
                // The busy text is pushed to the label only while busy. Otherwise it waits until
                // IsBusy is set to true.
                if (memberIsBusy) {
                    description.Text = memberDescriptionBusy;
                }
            }
        }

        /// <summary>
        /// Whether or not the header is busy.
        /// </summary>
        [Category("Appearance"), DefaultValue(false), Description("Whether or not the header is busy, shows a busy bar and swaps out the description")]
        public bool IsBusy {
            get { return memberIsBusy; }
            set {
                memberIsBusy = value;
                // Swapping the label text and toggling the busy bar together keeps the visible
                // text in step with the bar.
                description.Text = value ? memberDescriptionBusy : memberDescription;
                busy.Visible = value;
            }
        }

        /// <summary>
        /// The image to appear in the header.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        [Description("The image to appear in the header.")]
        public Image Image {
            get { return _Image; }
            set {
                _Image = value;
                // A directly set Image takes priority over ImageRefString in RefreshImage, so
                // setting it to null falls back to the ImageRef.
                RefreshImage();
            }
        }
        private Image _Image;

        /// <summary>
        /// The ImageRef for an internal Iconography image to be used within the control.
        /// </summary>
        [Category("Appearance"), DisplayName("ImageRef"), Description("The ImageRef for an internal Iconography CompositeImage to be used within the control. Using the format: <size>;[[<x>,<y>,<scale>],<key>];[[<x>,<y>,<scale>],<key>].")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [IconographySizeHint(IconographySize.Large)]
        [Editor(typeof(ImageRefUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ImageRefString {
            get { return _ImageRefString; }
            set {
                // The equality check skips the refresh and the ImageRefChanged event when the same
                // string is assigned again.
                if (_ImageRefString != value) {
                    _ImageRefString = value;
                    RefreshImage();

                    OnImageRefChanged();
                }
            }
        }
        public event EventHandler ImageRefChanged;
        protected virtual void OnImageRefChanged() {
            ImageRefChanged?.Invoke(this, EventArgs.Empty);
        }
        private string _ImageRefString;

        private bool ShouldSerializeImageRef { get { return false; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        public ImageRef ImageRef {
            // The typed ImageRef is produced from the stored string on every read. Its setter
            // routes through ImageRefString so that the refresh and the change event still run.
            get { return (ImageRef)_ImageRefString; }
            set { ImageRefString = value._Reference; }
        }

        private void MaterialManager_RendererChanged(object sender, RendererChangedEventArgs e) {
        }

        private void RefreshImage() {
            // RefreshImage does nothing until InitializeComponent has created the picture box.
            if (picture != null) {
                if (_Image != null) {
                    picture.Image = _Image;
                } else {
                    // A non-empty ImageRef is rendered at 48 by 48, which matches the picture box
                    // size.
                    if (!(this.ImageRef.IsEmpty)) {
                        picture.Image = this.ImageRef.Resize(48, 48);
                    } else {
                        picture.Image = null;
                    }
                }
            }
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // Detaching the handler stops the framework's material manager from holding a
            // reference to this disposed header.
            if (disposing && WindowsFramework.Instance != null) {
                WindowsFramework.Instance.Options.MaterialManager.RendererChanged -= MaterialManager_RendererChanged;
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Header));
            this.gradient = new Velberex.Windows.Forms.GradientPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.picture = new System.Windows.Forms.PictureBox();
            this.description = new System.Windows.Forms.Label();
            this.title = new System.Windows.Forms.Label();
            this.busy = new Velberex.Windows.Forms.BusyBar();
            this.shadow = new Velberex.Windows.Forms.GradientPanel();
            this.gradient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
            this.SuspendLayout();
            // 
            // gradient
            // 
            this.gradient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gradient.Angle = 90F;
            this.gradient.BackgroundImagePadding = new System.Drawing.Point(6, 6);
            this.gradient.BackgroundImageStyle = Velberex.Windows.Forms.ImageStyle.PositionMiddleCenter;
            this.gradient.BorderStyle = Velberex.Windows.Forms.BorderedPanelBorderStyle.None;
            this.gradient.Controls.Add(this.pictureBox1);
            this.gradient.Controls.Add(this.picture);
            this.gradient.Controls.Add(this.description);
            this.gradient.Controls.Add(this.title);
            this.gradient.Controls.Add(this.busy);
            this.gradient.EndColor = System.Drawing.SystemColors.ControlLight;
            this.gradient.Location = new System.Drawing.Point(0, 0);
            this.gradient.Name = "gradient";
            this.gradient.PixelBorderColor = System.Drawing.SystemColors.ControlDark;
            this.gradient.Size = new System.Drawing.Size(735, 70);
            this.gradient.StartColor = System.Drawing.Color.White;
            this.gradient.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(-32, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // picture
            // 
            this.picture.BackColor = System.Drawing.Color.Transparent;
            this.picture.Location = new System.Drawing.Point(22, 11);
            this.picture.Name = "picture";
            this.picture.Size = new System.Drawing.Size(48, 48);
            this.picture.TabIndex = 3;
            this.picture.TabStop = false;
            // 
            // description
            // 
            this.description.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.description.BackColor = System.Drawing.Color.Transparent;
            this.description.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.description.Location = new System.Drawing.Point(87, 32);
            this.description.Name = "description";
            this.description.Size = new System.Drawing.Size(638, 34);
            this.description.TabIndex = 2;
            this.description.Text = "[Description]";
            // 
            // title
            // 
            this.title.AutoSize = true;
            this.title.BackColor = System.Drawing.Color.Transparent;
            this.title.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.title.Location = new System.Drawing.Point(77, 9);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(47, 16);
            this.title.TabIndex = 1;
            this.title.Text = "[Title]";
            // 
            // busy
            // 
            this.busy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.busy.BorderStyle = Velberex.Windows.Forms.BorderedPanelBorderStyle.None;
            this.busy.EndColor = System.Drawing.SystemColors.Control;
            this.busy.Location = new System.Drawing.Point(-1, 0);
            this.busy.Name = "busy";
            this.busy.PixelBorderColor = System.Drawing.SystemColors.ControlDark;
            this.busy.RefreshTicks = 10;
            this.busy.Size = new System.Drawing.Size(736, 5);
            this.busy.Speed = 1F;
            this.busy.StartColor = System.Drawing.SystemColors.ActiveCaption;
            this.busy.TabIndex = 0;
            this.busy.UpdateTicks = 10;
            this.busy.Visible = false;
            // 
            // shadow
            // 
            this.shadow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.shadow.Angle = 90F;
            this.shadow.BackgroundImagePadding = new System.Drawing.Point(6, 6);
            this.shadow.BackgroundImageStyle = Velberex.Windows.Forms.ImageStyle.PositionMiddleCenter;
            this.shadow.BorderStyle = Velberex.Windows.Forms.BorderedPanelBorderStyle.None;
            this.shadow.EndColor = System.Drawing.SystemColors.Control;
            this.shadow.Location = new System.Drawing.Point(0, 70);
            this.shadow.Name = "shadow";
            this.shadow.PixelBorderColor = System.Drawing.SystemColors.ControlDark;
            this.shadow.Size = new System.Drawing.Size(735, 4);
            this.shadow.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            this.shadow.TabIndex = 4;
            // 
            // Header
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shadow);
            this.Controls.Add(this.gradient);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "Header";
            this.Size = new System.Drawing.Size(735, 74);
            this.gradient.ResumeLayout(false);
            this.gradient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// gradient is the background panel that hosts the picture, both labels and the busy bar.
        /// </summary>
        private GradientPanel gradient;
        private System.Windows.Forms.PictureBox picture;
        private System.Windows.Forms.Label description;
        private System.Windows.Forms.Label title;
        private BusyBar busy;
        /// <summary>
        /// shadow is the 4-pixel strip at y 70, below the gradient, which makes up the rest of the
        /// 74-pixel height.
        /// </summary>
        private GradientPanel shadow;
        private System.Windows.Forms.PictureBox pictureBox1;

        #endregion
    }
}
