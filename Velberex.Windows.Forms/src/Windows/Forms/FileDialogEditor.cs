/*
 * Edits a string member as a file path, using a text box and a button that opens a save or open
 * dialog. The dialog is configured from the member's FileDialogAttribute, or from a default
 * attribute when none is declared. Every text change is written straight to EditorValue, except
 * the initial fill in OnLoad, which doNotUpdatePath mutes. Paths can also be dropped onto the text
 * box through ExplorerDragDropUtility, which is created on load and disposed with the control.
 * Several files become one string of quoted, comma-separated names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Velberex.Windows.Forms {
    [System.ComponentModel.ToolboxItem(false)]
    public class FileDialogEditor : FieldEditor {
        #region Fields
        private ExplorerDragDropUtility dragDrop;
        /// <summary>
        /// Muting TextChanged here keeps the value that was just read from being written straight
        /// back.
        /// </summary>
        private bool doNotUpdatePath = false;

        /// <summary>
        /// Never null once OnLoad has run; open_Click and GetFilter dereference it, so they depend
        /// on that order.
        /// </summary>
        private FileDialogAttribute attribute;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox path;
        private System.Windows.Forms.Button open;
        #endregion

        public FileDialogEditor() {
            InitializeComponent();
        }

        #region Methods
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Compares the full type name, so any member type other than string throws at load
            // time.
            if(this.EditorFieldType.FullName != "System.String"){
                throw new InvalidOperationException("FileDialogEditor must be used on type string.");
            }
            AttributesHelperCollection helper = null;
            if(this.EditorPropertyField is FieldInfo) {
                helper = new AttributesHelperCollection(this.EditorPropertyField as FieldInfo);
            } else {
                helper = new AttributesHelperCollection(this.EditorPropertyField as PropertyInfo);
            }
            this.attribute = helper.GetFirstAttribute<FileDialogAttribute>();
            if(this.attribute == null) {
                this.attribute = new FileDialogAttribute();
            }
            // The box is only ever disabled here, never re-enabled; the button can still change
            // its text through open_Click.
            if(this.attribute.TextBoxEnabled == false) {
                this.path.Enabled = false;
            }
            this.doNotUpdatePath = true;
            // Setting Text raises TextChanged, which the surrounding flag mutes.
            this.path.Text = this.EditorValue as string;
            this.doNotUpdatePath = false;
            this.dragDrop = new ExplorerDragDropUtility(new ExplorerDragDropUtilityHook(this.OnDragDrop));
            this.dragDrop.AddControl(this.path);
        }

        private void OnDragDrop(ExplorerDragDropUtility utility, List<string> files) {
            // A null list makes the lifted comparison false, so only non-empty drops change the
            // path.
            if(files?.Count > 0) {
                this.SetMultiFile(files);
            }
        }

        /// <summary>
        /// Rewrites the caller's list in place. For example, [C:\a b.txt, d.txt] becomes the text
        /// "C:\a b.txt","d.txt", while a single file is stored bare, without quotes.
        /// </summary>
        private void SetMultiFile(List<string> files) {
            if(files.Count == 1) {
                this.path.Text = files[0];
            } else if(files.Count == 0) {
                this.path.Text = "";
            } else {
                for(int i = 0; i < files.Count; i++) {
                    files[i] = "\"" + files[i] + "\"";
                }
                this.path.Text = string.Join(",", files.ToArray());
            }
        }

        private void open_Click(object sender, EventArgs e) {
            if(this.attribute.IsSaveDialog) {
                using(System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog()) {
                    dlg.Title = this.attribute.Title;
                    dlg.Filter = this.GetFilter();
                    dlg.DefaultExt = this.attribute.DefaultExtension;
                    // The dialog's own defaults stay unless the attribute marks the option as
                    // explicitly set.
                    if(this.attribute.addExtensionSet) { dlg.AddExtension = this.attribute.AddExtension; }
                    if(this.attribute.checkFileExistsSet) { dlg.CheckFileExists = this.attribute.CheckFileExists; }

                    if(this.path.TextLength > 0) {
                        dlg.InitialDirectory = System.IO.Path.GetDirectoryName(this.path.Text);
                    }
                    // Only the save dialog is seeded with the current name; the open dialog gets
                    // just the starting directory.
                    dlg.FileName = this.path.Text;
                    if(dlg.ShowDialog() == DialogResult.OK) {
                        // Multi-file results go through SetMultiFile so they get the same quoting
                        // as dropped files.
                        if(this.attribute.Multiselect) {
                            this.SetMultiFile(new List<string>(dlg.FileNames));
                        } else {
                            this.path.Text = dlg.FileName;
                        }
                        // Focus returns to the box only after a confirmed choice; a cancel leaves
                        // the text unchanged.
                        this.path.Focus();
                    }
                }
            } else {
                using(System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog()) {
                    dlg.Title = this.attribute.Title;
                    dlg.Filter = this.GetFilter();
                    dlg.Multiselect = this.attribute.Multiselect;
                    dlg.DefaultExt = this.attribute.DefaultExtension;
                    if(this.attribute.addExtensionSet) { dlg.AddExtension = this.attribute.AddExtension; }
                    if(this.attribute.checkFileExistsSet) { dlg.CheckFileExists = this.attribute.CheckFileExists; }

                    if(this.path.TextLength > 0) {
                        dlg.InitialDirectory = System.IO.Path.GetDirectoryName(this.path.Text);
                    }

                    if(dlg.ShowDialog() == DialogResult.OK) {
                        if(this.attribute.Multiselect) {
                            this.SetMultiFile(new List<string>(dlg.FileNames));
                        } else {
                            this.path.Text = dlg.FileName;
                        }
                        this.path.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// A non-blank explicit Filter wins; otherwise the attribute's CommonFilter choice is
        /// turned into a filter string.
        /// </summary>
        private string GetFilter() {
            if(!string.IsNullOrWhiteSpace(this.attribute.Filter)) {
                return this.attribute.Filter;
            } else {
                return FileDialogAttribute.GetCommonFilter(this.attribute.CommonFilter);
            }
        }

        /// <summary>
        /// Every change to the text, whether typed, picked in a dialog or dropped, is written to
        /// EditorValue immediately.
        /// </summary>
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
            // The drop helper is released whatever the disposing flag is, and set to null so a
            // repeated Dispose skips it.
            if(this.dragDrop != null) {
                this.dragDrop.Dispose();
                this.dragDrop = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileDialogEditor));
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
            // FileDialogEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.open);
            this.Controls.Add(this.path);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "FileDialogEditor";
            this.Size = new System.Drawing.Size(413, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
