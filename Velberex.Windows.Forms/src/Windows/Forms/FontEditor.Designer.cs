using System.ComponentModel;

namespace Velberex.Windows.Forms
{
    partial class FontEditor
    {
        private IContainer components = null;

        private Button openFont;
        private Label preview;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FontEditor));
            this.openFont = new System.Windows.Forms.Button();
            this.preview = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // openFont
            // 
            this.openFont.Image = ((System.Drawing.Image)(resources.GetObject("openFont.Image")));
            this.openFont.Location = new System.Drawing.Point(0, 0);
            this.openFont.Name = "openFont";
            this.openFont.Size = new System.Drawing.Size(26, 24);
            this.openFont.TabIndex = 3;
            this.openFont.UseVisualStyleBackColor = true;
            this.openFont.Click += new System.EventHandler(this.openFont_Click);
            // 
            // preview
            // 
            this.preview.AutoSize = true;
            this.preview.Location = new System.Drawing.Point(30, 6);
            this.preview.Name = "preview";
            this.preview.Size = new System.Drawing.Size(44, 13);
            this.preview.TabIndex = 4;
            this.preview.Text = "preview";
            // 
            // FontEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.preview);
            this.Controls.Add(this.openFont);
            this.Name = "FontEditor";
            this.Size = new System.Drawing.Size(411, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
