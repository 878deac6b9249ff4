/*
 * Edits a string field or property as a folder path through a text box, a folder browser button
 * and Explorer drag and drop. OnLoad checks that the member is a string and swaps in a Metro
 * button when that render style is active. It also reads the member's FolderDialogAttribute, or a
 * default one, and fills the box from EditorValue. Typing, a browse result and a drop all reach
 * EditorValue through the TextChanged handler, because open_Click and OnDragDrop only set
 * path.Text. The drag-drop utility is created in OnLoad and released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Velberex.Windows.Forms {
    /// <summary>
    /// Keeps the control out of the designer toolbox.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class FolderDialogEditor : FieldEditor {
        #region Fields
        /// <summary>
        /// Null until OnLoad creates it, and null again once Dispose releases it.
        /// </summary>
        private ExplorerDragDropUtility dragDrop;
        private bool doNotUpdatePath = false;

        /// <summary>
        /// Never null once OnLoad has run, because a default instance stands in when the member
        /// carries none. open_Click reads it without checks.
        /// </summary>
        private FolderDialogAttribute attribute;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox path;
        private System.Windows.Forms.Button open;
        #endregion

        public FolderDialogEditor() {
            InitializeComponent();
        }

        #region Methods
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Compared by full type name, so a non-string member fails at load time rather than at
            // the first edit.
            if(this.EditorFieldType.FullName != "System.String") {
                throw new InvalidOperationException("FolderDialogEditor must be used on type string.");
            }
            // Under Metro rendering, a MetroButton takes the designer button's size, place and
            // image. The handler moves with it, so only one button opens the dialog.
            if(WindowsFramework.Instance.Options.RenderStyle == RenderStyle.Metro) {
                var metroButton = new Velberex.Windows.Forms.Controls.Metro.MetroButton() {
                    Size = this.open.Size,
                    Location = this.open.Location,
                    Image = this.open.Image,
                    ImagePadding = new Padding(2, 4, 2, 2)
                };
                metroButton.Click += this.open_Click;
                this.Controls.Add(metroButton);
                this.open.Click -= this.open_Click;
                this.Controls.Remove(this.open);
            }

            AttributesHelperCollection helper = null;
            // Any member that is not a FieldInfo is passed on as a PropertyInfo, and the as cast
            // gives null if it is neither.
            if(this.EditorPropertyField is FieldInfo) {
                helper = new AttributesHelperCollection(this.EditorPropertyField as FieldInfo);
            } else {
                helper = new AttributesHelperCollection(this.EditorPropertyField as PropertyInfo);
            }
            this.attribute = helper.GetFirstAttribute<FolderDialogAttribute>();
            if(this.attribute == null) {
                this.attribute = new FolderDialogAttribute();
            }
            // Disabling the box stops typing only. open_Click still sets its text, so the value
            // can still change.
            if(this.attribute.TextBoxEnabled == false) {
                this.path.Enabled = false;
            }
            // Keeps the initial assignment from raising an edit through TextChanged.
            this.doNotUpdatePath = true;
            this.path.Text = this.EditorValue as string;
            this.doNotUpdatePath = false;
            // Only the text box is registered as a drop target.
            this.dragDrop = new ExplorerDragDropUtility(new ExplorerDragDropUtilityHook(this.OnDragDrop));
            this.dragDrop.AddControl(this.path);
        }

        private void OnDragDrop(ExplorerDragDropUtility utility, List<string> files) {
            // The null-conditional makes a null list compare as false, so null and empty drops
            // both do nothing.
            if(files?.Count > 0) {
                // Takes the first dropped item and ignores the rest. A dropped file gives its
                // directory. For example, C:\Data\report.txt gives C:\Data, and a dropped folder
                // is taken as is.
                this.path.Text = System.IO.Directory.Exists(files[0]) ? files[0] : System.IO.Path.GetDirectoryName(files[0]);
            }
        }

        private void open_Click(object sender, EventArgs e) {
            using(System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog()) {
                // Description and RootFolder are applied only when the attribute marks them as
                // set.
                if(this.attribute.descriptionSet) { dlg.Description = this.attribute.Description; }
                if(this.attribute.rootFolderSet) { dlg.RootFolder = this.attribute.RootFolder; }
                // The current text preselects the folder. On cancel the path is left unchanged.
                dlg.SelectedPath = this.path.Text;
                dlg.ShowNewFolderButton = this.attribute.ShowNewFolderButton;
                if(dlg.ShowDialog() == DialogResult.OK) {
                    // Setting Text fires imagePath_TextChanged, which writes the chosen folder to
                    // EditorValue.
                    this.path.Text = dlg.SelectedPath;
                    this.path.Focus();
                }
            }
        }

        private void imagePath_TextChanged(object sender, EventArgs e) {
            if(!this.doNotUpdatePath) {
                this.EditorValue = this.path.Text;
            }
        }
        #endregion

        #region Framework
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            // Released whatever the disposing flag. Nulling it makes a second Dispose skip it.
            if(this.dragDrop != null) {
                this.dragDrop.Dispose();
                this.dragDrop = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The text box is anchored left and right so it stretches with the control, while the
        /// button is anchored right and stays at the right edge.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderDialogEditor));
            this.path = new System.Windows.Forms.TextBox();
            this.open = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // path
            // 
            this.path.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.path.Location = new System.Drawing.Point(0, 0);
            this.path.MaxLength = 99999999;
            this.path.Name = "path";
            this.path.Size = new System.Drawing.Size(386, 22);
            this.path.TabIndex = 1;
            this.path.TextChanged += new System.EventHandler(this.imagePath_TextChanged);
            // 
            // open
            // 
            this.open.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.open.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.open.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.open.Image = ((System.Drawing.Image)(resources.GetObject("open.Image")));
            this.open.Location = new System.Drawing.Point(388, 0);
            this.open.Name = "open";
            this.open.Size = new System.Drawing.Size(25, 22);
            this.open.TabIndex = 2;
            this.open.UseVisualStyleBackColor = true;
            this.open.Click += new System.EventHandler(this.open_Click);
            // 
            // FolderDialogEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.open);
            this.Controls.Add(this.path);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "FolderDialogEditor";
            this.Size = new System.Drawing.Size(413, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
