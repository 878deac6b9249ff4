/*
 * Shows a single button that asks the current EditorValue to edit itself, with the containing form
 * as owner. On load it looks for a DiamondObjectEditorSettingsAttribute on the member being
 * edited. When that attribute is present, it replaces the designer's button text and width, and
 * also the icon if an image reference is given.
 */
using System;
using System.Reflection;

namespace Velberex.Windows.Forms {
    public class DiamondObjectEditor : FieldEditor {
        #region Fields
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button request;
        #endregion

        public DiamondObjectEditor() {
            InitializeComponent();
        }

        #region Events
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            AttributesHelperCollection helper = null;
            // Any member that is not a FieldInfo takes the PropertyInfo branch, where `as` yields
            // null if it is not a property either.
            if(EditorPropertyField is FieldInfo) {
                helper = new AttributesHelperCollection(EditorPropertyField as FieldInfo);
            } else {
                helper = new AttributesHelperCollection(EditorPropertyField as PropertyInfo);
            }
            var attr = helper.GetFirstAttribute<DiamondObjectEditorSettingsAttribute>();
            if(attr != null) {
                request.Text = attr.ButtonText;
                request.Width = attr.ButtonWidth;
                // A blank ImageRef keeps the designer's image; otherwise the referenced image is
                // resized with Resize(16) before use.
                if(!string.IsNullOrWhiteSpace(attr.ImageRef)) {
                    request.Image = (System.Drawing.Image)((ImageRef)attr.ImageRef).Resize(16);
                }
            }
        }

        private void request_Click(object sender, EventArgs e) {
            // With no value there is nothing to edit, so the click does nothing.
            if(EditorValue != null) {
                this.EditorValue.Edit(this.FindForm());
            }
        }
        #endregion

        #region Framework
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiamondObjectEditor));
            this.request = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // request
            // 
            this.request.Image = ((System.Drawing.Image)(resources.GetObject("request.Image")));
            this.request.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.request.Location = new System.Drawing.Point(0, 0);
            this.request.Name = "request";
            this.request.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.request.Size = new System.Drawing.Size(141, 24);
            this.request.TabIndex = 1;
            this.request.Text = "Edit Properties...";
            this.request.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.request.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.request.UseVisualStyleBackColor = true;
            this.request.Click += new System.EventHandler(this.request_Click);
            // 
            // DiamondObjectEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.request);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "DiamondObjectEditor";
            this.Size = new System.Drawing.Size(321, 25);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
