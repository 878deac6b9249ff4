/*
 * Shows the collection held in EditorValue in a docked ObjectCollectionEditorControl and writes it
 * back after every edit. OnLoad fills the control while the loading flag is raised, so any
 * ObjectUpdated raised by that assignment is not echoed back into EditorValue. Inline-editing
 * options come from the structure item's CollectionEditorSettings whenever that item changes, and
 * the panel's fixed flag and width are applied again on each resize.
 */
using System;

namespace Velberex.Windows.Forms {
    public class DiamondCollectionEditor : FieldEditor {
        /// <summary>
        /// Raised only while OnLoad assigns the collection to the control.
        /// </summary>
        private bool loading = false;

        private System.ComponentModel.IContainer components = null;
        private ObjectCollectionEditorControl editor;

        public DiamondCollectionEditor() { InitializeComponent(); }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            loading = true;
            this.editor.SelectedCollection = EditorValue;
            loading = false;
        }

        private void editor_ObjectUpdated(object sender, ObjectCollectionEditorControlObjectUpdatedEventArgs e) {
            if(loading) {
                return;
            }
            // Copies the control's collection back after each update, not just the changed object.
            this.EditorValue = this.editor.SelectedCollection;
        }

        protected override void OnEditorObjectStructureItemChanged() {
            base.OnEditorObjectStructureItemChanged();
            // Both must be non-null; otherwise the control keeps its designer defaults.
            if(this.EditorObjectStructureItem != null && this.EditorObjectStructureItem.CollectionEditorSettings != null) {
                var s = this.EditorObjectStructureItem.CollectionEditorSettings;
                this.editor.EditInline = s.EditInline;
                this.editor.EditInlinePanelFixed = s.EditInlinePanelFixed;
                this.editor.EditInlinePanelWidth = s.EditInlinePanelWidth;
                this.editor.EditInlineTitle = s.EditInlineTitleText;
            }
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            // Only the panel's fixed flag and width are applied again here; the inline mode and
            // the title are set only when the structure item changes.
            if(this.EditorObjectStructureItem != null && this.EditorObjectStructureItem.CollectionEditorSettings != null) {
                var s = this.EditorObjectStructureItem.CollectionEditorSettings;
                this.editor.EditInlinePanelFixed = s.EditInlinePanelFixed;
                this.editor.EditInlinePanelWidth = s.EditInlinePanelWidth;
            }
        }

        #region Framework
        protected override void Dispose(bool disposing) {
            if(disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.editor = new Velberex.Windows.Forms.ObjectCollectionEditorControl();
            this.SuspendLayout();
            // 
            // editor
            // 
            this.editor.ColumnSorting = ColumnSortingOptions.ReadOnly;
            this.editor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editor.DuplicationMethod = ObjectCollectionEditorControlDuplicationMethod.BinarySerializedCopy;
            this.editor.Location = new System.Drawing.Point(0, 0);
            this.editor.Name = "editor";
            this.editor.Size = new System.Drawing.Size(321, 286);
            this.editor.TabIndex = 0;
            this.editor.ObjectUpdated += new Velberex.Windows.Forms.ObjectUpdatedEventHandler(this.editor_ObjectUpdated);
            // 
            // DiamondCollectionEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.editor);
            this.Name = "DiamondCollectionEditor";
            this.Size = new System.Drawing.Size(321, 286);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
