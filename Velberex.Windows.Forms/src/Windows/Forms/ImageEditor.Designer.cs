using System.ComponentModel;

namespace Velberex.Windows.Forms
{
    partial class ImageEditor
    {
        private IContainer components = null;

        private TextBox imagePath;
        private Button openImage;
        private Label label2;
        private BorderedPanel border;
        private Label dragDropLabel;
        private PictureBox picture;

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImageEditor));
            this.label2 = new System.Windows.Forms.Label();
            this.openImage = new System.Windows.Forms.Button();
            this.imagePath = new System.Windows.Forms.TextBox();
            this.border = new BorderedPanel();
            this.dragDropLabel = new System.Windows.Forms.Label();
            this.picture = new System.Windows.Forms.PictureBox();
            this.border.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Preview:";
            // 
            // openImage
            // 
            this.openImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.openImage.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.openImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.openImage.Image = ((System.Drawing.Image)(resources.GetObject("openImage.Image")));
            this.openImage.Location = new System.Drawing.Point(388, 0);
            this.openImage.Margin = new System.Windows.Forms.Padding(0);
            this.openImage.Name = "openImage";
            this.openImage.Padding = new System.Windows.Forms.Padding(0, 0, 2, 3);
            this.openImage.Size = new System.Drawing.Size(25, 22);
            this.openImage.TabIndex = 2;
            this.openImage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.openImage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.openImage.UseCompatibleTextRendering = true;
            this.openImage.UseVisualStyleBackColor = true;
            this.openImage.Click += new System.EventHandler(this.openImage_Click);
            // 
            // imagePath
            // 
            this.imagePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.imagePath.Location = new System.Drawing.Point(0, 0);
            this.imagePath.Name = "imagePath";
            this.imagePath.Size = new System.Drawing.Size(387, 22);
            this.imagePath.TabIndex = 1;
            this.imagePath.TextChanged += new System.EventHandler(this.imagePath_TextChanged);
            // 
            // border
            // 
            this.border.BorderStyle = BorderedPanelBorderStyle.PixelBorder;
            this.border.Controls.Add(this.dragDropLabel);
            this.border.Controls.Add(this.picture);
            this.border.Location = new System.Drawing.Point(53, 27);
            this.border.Name = "border";
            this.border.PixelBorderColor = System.Drawing.SystemColors.ControlDark;
            this.border.Size = new System.Drawing.Size(102, 102);
            this.border.TabIndex = 4;
            this.border.Text = "border";
            // 
            // dragDropLabel
            // 
            this.dragDropLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dragDropLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dragDropLabel.ForeColor = System.Drawing.Color.Gray;
            this.dragDropLabel.Location = new System.Drawing.Point(4, 4);
            this.dragDropLabel.Name = "dragDropLabel";
            this.dragDropLabel.Size = new System.Drawing.Size(94, 94);
            this.dragDropLabel.TabIndex = 1;
            this.dragDropLabel.Text = "Drag and drop image files here";
            this.dragDropLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dragDropLabel.Click += new System.EventHandler(this.dragDropLabel_Click);
            this.dragDropLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dragDropLabel_MouseDown);
            // 
            // picture
            // 
            this.picture.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picture.Location = new System.Drawing.Point(1, 1);
            this.picture.Name = "picture";
            this.picture.Size = new System.Drawing.Size(100, 100);
            this.picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picture.TabIndex = 0;
            this.picture.TabStop = false;
            this.picture.Click += new System.EventHandler(this.picture_Click);
            this.picture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picture_MouseDown);
            // 
            // ImageEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.border);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.openImage);
            this.Controls.Add(this.imagePath);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "ImageEditor";
            this.Size = new System.Drawing.Size(413, 132);
            this.border.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
