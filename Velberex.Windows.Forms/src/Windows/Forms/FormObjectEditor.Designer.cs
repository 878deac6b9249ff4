using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    partial class FormObjectEditor
    {
        private IContainer components;
        private Header header;
        private Footer footer;
        private ObjectEditorControl objectEditor;

        private void InitializeComponent()
        {
            this.objectEditor = new ObjectEditorControl();
            this.footer = new Footer();
            this.header = new Header();
            this.SuspendLayout();

            // objectEditor
            this.objectEditor.AutoScroll = true;
            this.objectEditor.ControlSpacing = 5;
            this.objectEditor.Location = new System.Drawing.Point(12, 86);
            this.objectEditor.Name = "objectEditor";
            this.objectEditor.Size = new System.Drawing.Size(406, 192);
            this.objectEditor.TabIndex = 2;

            // footer
            this.footer.Angle = (float)0;
            this.footer.BackgroundImagePadding = new Point(6, 6);
            this.footer.BackgroundImageStyle = ImageStyle.PositionMiddleCenter;
            this.footer.BorderStyle = BorderedPanelBorderStyle.None;
            this.footer.Dock = DockStyle.Bottom;
            this.footer.EndColor = System.Drawing.SystemColors.Control;
            this.footer.Location = new Point(0, 289);
            this.footer.Name = "footer";
            this.footer.PixelBorderColor = System.Drawing.SystemColors.Control;
            this.footer.Size = new Size(430, 44);
            this.footer.StartColor = System.Drawing.SystemColors.Control;
            this.footer.TabIndex = 1;
            this.footer.Text = "footer1";
            this.footer.OkClicked += new System.EventHandler(this.footer_OkClicked);
            this.footer.ApplyClicked += new System.EventHandler(this.footer_ApplyClicked);

            // header
            this.header.Dock = DockStyle.Top;
            this.header.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.header.ImageRefString = null;
            this.header.Location = new Point(0, 0);
            this.header.Name = "header";
            this.header.Size = new Size(430, 74);
            this.header.TabIndex = 0;

            // FormObjectEditor
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(430, 333);
            Controls.Add(objectEditor);
            Controls.Add(footer);
            Controls.Add(header);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormObjectEditor";
            Text = "Object Editor";
            ResumeLayout(false);
        }
    }
}
