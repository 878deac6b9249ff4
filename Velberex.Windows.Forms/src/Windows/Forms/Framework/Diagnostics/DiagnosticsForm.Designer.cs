using Velberex.Windows.Forms.Controls.Metro;

namespace Velberex.Windows.Forms.Framework.Diagnostics
{
    partial class DiagnosticsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticsForm));
            this.labelEx1 = new Velberex.Windows.Forms.LabelEx();
            this.sepCaches = new Velberex.Windows.Forms.Separator();
            this.labelEx2 = new Velberex.Windows.Forms.LabelEx();
            this.labelEx3 = new Velberex.Windows.Forms.LabelEx();
            this.labCaches_Brushes = new Velberex.Windows.Forms.LabelEx();
            this.labCaches_Pens = new Velberex.Windows.Forms.LabelEx();
            this.labCaches_Fonts = new Velberex.Windows.Forms.LabelEx();
            this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
            this.labCaches_RenderedImages = new Velberex.Windows.Forms.LabelEx();
            this.labCaches_Base64Images = new Velberex.Windows.Forms.LabelEx();
            this.labCaches_CompositedImages = new Velberex.Windows.Forms.LabelEx();
            this.labex34 = new Velberex.Windows.Forms.LabelEx();
            this.labelEx8 = new Velberex.Windows.Forms.LabelEx();
            this.labelEx9 = new Velberex.Windows.Forms.LabelEx();
            this.labCaches_Rendered = new Velberex.Windows.Forms.LabelEx();
            this.labelEx11 = new Velberex.Windows.Forms.LabelEx();
            this.labCaches_SvgImages = new Velberex.Windows.Forms.LabelEx();
            this.labelEx13 = new Velberex.Windows.Forms.LabelEx();
            this.labCaches_PngImages = new Velberex.Windows.Forms.LabelEx();
            this.labelEx6 = new Velberex.Windows.Forms.LabelEx();
            this.labFrameworkMode = new Velberex.Windows.Forms.LabelEx();
            this.cboFrameworkMode = new Velberex.Windows.Forms.Controls.Metro.MetroComboBox();
            this.labelEx4 = new Velberex.Windows.Forms.LabelEx();
            this.labelEx5 = new Velberex.Windows.Forms.LabelEx();
            this.toolTipEx = new Velberex.Windows.Forms.ToolTipEx(this.components);
            this.labFrameworkMode_Description = new Velberex.Windows.Forms.LabelEx();
            this.SuspendLayout();
            // 
            // labelEx1
            // 
            this.labelEx1.Image = null;
            this.labelEx1.Location = new System.Drawing.Point(49, 310);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(79, 17);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "Brushes";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sepCaches
            // 
            this.sepCaches.BackColor = System.Drawing.Color.Transparent;
            this.sepCaches.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.sepCaches.Image = ((System.Drawing.Image)(resources.GetObject("sepCaches.Image")));
            this.sepCaches.ImagePadding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.sepCaches.ImageRefString = "32;CpuFlash";
            this.sepCaches.Location = new System.Drawing.Point(15, 219);
            this.sepCaches.Name = "sepCaches";
            this.sepCaches.Size = new System.Drawing.Size(407, 66);
            this.sepCaches.TabIndex = 1;
            this.sepCaches.Text = "Caches";
            this.sepCaches.TextDescription = "Caching is used to provide a high-speed mechanism for storing commonly-used objec" +
    "ts that may not be cheap to create.";
            this.sepCaches.TextDescriptionPadding = new System.Windows.Forms.Padding(-4, 0, 0, 0);
            this.sepCaches.TextSubtitle = "purge";
            this.sepCaches.TextSubtitleForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.sepCaches.TextSubtitleIsLink = true;
            this.sepCaches.SubtitleLinkClicked += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.sepCaches_SubtitleLinkClicked);
            // 
            // labelEx2
            // 
            this.labelEx2.Image = null;
            this.labelEx2.Location = new System.Drawing.Point(49, 330);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(79, 17);
            this.labelEx2.TabIndex = 2;
            this.labelEx2.Text = "Pens";
            this.labelEx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEx3
            // 
            this.labelEx3.Image = null;
            this.labelEx3.Location = new System.Drawing.Point(261, 310);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(63, 17);
            this.labelEx3.TabIndex = 3;
            this.labelEx3.Text = "Fonts";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labCaches_Brushes
            // 
            this.labCaches_Brushes.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labCaches_Brushes.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labCaches_Brushes.Image = null;
            this.labCaches_Brushes.Location = new System.Drawing.Point(160, 310);
            this.labCaches_Brushes.Name = "labCaches_Brushes";
            this.labCaches_Brushes.Size = new System.Drawing.Size(95, 16);
            this.labCaches_Brushes.TabIndex = 4;
            this.labCaches_Brushes.Text = "--";
            // 
            // labCaches_Pens
            // 
            this.labCaches_Pens.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labCaches_Pens.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labCaches_Pens.Image = null;
            this.labCaches_Pens.Location = new System.Drawing.Point(160, 330);
            this.labCaches_Pens.Name = "labCaches_Pens";
            this.labCaches_Pens.Size = new System.Drawing.Size(95, 16);
            this.labCaches_Pens.TabIndex = 5;
            this.labCaches_Pens.Text = "--";
            // 
            // labCaches_Fonts
            // 
            this.labCaches_Fonts.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labCaches_Fonts.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labCaches_Fonts.Image = null;
            this.labCaches_Fonts.Location = new System.Drawing.Point(332, 310);
            this.labCaches_Fonts.Name = "labCaches_Fonts";
            this.labCaches_Fonts.Size = new System.Drawing.Size(95, 16);
            this.labCaches_Fonts.TabIndex = 6;
            this.labCaches_Fonts.Text = "--";
            // 
            // tmrRefresh
            // 
            this.tmrRefresh.Interval = 1000;
            this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
            // 
            // labCaches_RenderedImages
            // 
            this.labCaches_RenderedImages.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labCaches_RenderedImages.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labCaches_RenderedImages.Image = null;
            this.labCaches_RenderedImages.Location = new System.Drawing.Point(335, 377);
            this.labCaches_RenderedImages.Name = "labCaches_RenderedImages";
            this.labCaches_RenderedImages.Size = new System.Drawing.Size(95, 16);
            this.labCaches_RenderedImages.TabIndex = 12;
            this.labCaches_RenderedImages.Text = "--";
            // 
            // labCaches_Base64Images
            // 
            this.labCaches_Base64Images.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labCaches_Base64Images.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labCaches_Base64Images.Image = null;
            this.labCaches_Base64Images.Location = new System.Drawing.Point(160, 397);
            this.labCaches_Base64Images.Name = "labCaches_Base64Images";
            this.labCaches_Base64Images.Size = new System.Drawing.Size(95, 16);
            this.labCaches_Base64Images.TabIndex = 11;
            this.labCaches_Base64Images.Text = "--";
            // 
            // labCaches_CompositedImages
            // 
            this.labCaches_CompositedImages.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labCaches_CompositedImages.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labCaches_CompositedImages.Image = null;
            this.labCaches_CompositedImages.Location = new System.Drawing.Point(160, 377);
            this.labCaches_CompositedImages.Name = "labCaches_CompositedImages";
            this.labCaches_CompositedImages.Size = new System.Drawing.Size(89, 16);
            this.labCaches_CompositedImages.TabIndex = 10;
            this.labCaches_CompositedImages.Text = "--";
            // 
            // labex34
            // 
            this.labex34.Image = null;
            this.labex34.Location = new System.Drawing.Point(255, 377);
            this.labex34.Name = "labex34";
            this.labex34.Size = new System.Drawing.Size(72, 17);
            this.labex34.TabIndex = 9;
            this.labex34.Text = "Rendered 1";
            this.labex34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEx8
            // 
            this.labelEx8.Image = null;
            this.labelEx8.Location = new System.Drawing.Point(39, 397);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(113, 17);
            this.labelEx8.TabIndex = 8;
            this.labelEx8.Text = "Base64";
            this.labelEx8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEx9
            // 
            this.labelEx9.Image = null;
            this.labelEx9.Location = new System.Drawing.Point(30, 377);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(122, 17);
            this.labelEx9.TabIndex = 7;
            this.labelEx9.Text = "Composited";
            this.labelEx9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labCaches_Rendered
            // 
            this.labCaches_Rendered.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labCaches_Rendered.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labCaches_Rendered.Image = null;
            this.labCaches_Rendered.Location = new System.Drawing.Point(335, 397);
            this.labCaches_Rendered.Name = "labCaches_Rendered";
            this.labCaches_Rendered.Size = new System.Drawing.Size(95, 16);
            this.labCaches_Rendered.TabIndex = 14;
            this.labCaches_Rendered.Text = "--";
            // 
            // labelEx11
            // 
            this.labelEx11.Image = null;
            this.labelEx11.Location = new System.Drawing.Point(255, 397);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(72, 17);
            this.labelEx11.TabIndex = 13;
            this.labelEx11.Text = "Rendered 2";
            this.labelEx11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labCaches_SvgImages
            // 
            this.labCaches_SvgImages.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labCaches_SvgImages.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labCaches_SvgImages.Image = null;
            this.labCaches_SvgImages.Location = new System.Drawing.Point(160, 415);
            this.labCaches_SvgImages.Name = "labCaches_SvgImages";
            this.labCaches_SvgImages.Size = new System.Drawing.Size(95, 16);
            this.labCaches_SvgImages.TabIndex = 16;
            this.labCaches_SvgImages.Text = "--";
            // 
            // labelEx13
            // 
            this.labelEx13.Image = null;
            this.labelEx13.Location = new System.Drawing.Point(42, 415);
            this.labelEx13.Name = "labelEx13";
            this.labelEx13.Size = new System.Drawing.Size(110, 17);
            this.labelEx13.TabIndex = 15;
            this.labelEx13.Text = "SVG";
            this.labelEx13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labCaches_PngImages
            // 
            this.labCaches_PngImages.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labCaches_PngImages.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labCaches_PngImages.Image = null;
            this.labCaches_PngImages.Location = new System.Drawing.Point(335, 415);
            this.labCaches_PngImages.Name = "labCaches_PngImages";
            this.labCaches_PngImages.Size = new System.Drawing.Size(95, 16);
            this.labCaches_PngImages.TabIndex = 18;
            this.labCaches_PngImages.Text = "--";
            // 
            // labelEx6
            // 
            this.labelEx6.Image = null;
            this.labelEx6.Location = new System.Drawing.Point(255, 415);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(72, 17);
            this.labelEx6.TabIndex = 17;
            this.labelEx6.Text = "PNG";
            this.labelEx6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labFrameworkMode
            // 
            this.labFrameworkMode.AutoSize = true;
            this.labFrameworkMode.Image = null;
            this.labFrameworkMode.Location = new System.Drawing.Point(17, 21);
            this.labFrameworkMode.Name = "labFrameworkMode";
            this.labFrameworkMode.Size = new System.Drawing.Size(38, 15);
            this.labFrameworkMode.TabIndex = 19;
            this.labFrameworkMode.Text = "Mode";
            // 
            // cboFrameworkMode
            // 
            this.cboFrameworkMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.cboFrameworkMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboFrameworkMode.DropDownHeight = 200;
            this.cboFrameworkMode.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cboFrameworkMode.FormattingEnabled = true;
            this.cboFrameworkMode.IntegralHeight = false;
            this.cboFrameworkMode.Location = new System.Drawing.Point(61, 18);
            this.cboFrameworkMode.Name = "cboFrameworkMode";
            this.cboFrameworkMode.Size = new System.Drawing.Size(171, 23);
            this.cboFrameworkMode.TabIndex = 20;
            this.cboFrameworkMode.SelectedItemChanged += new System.EventHandler<SelectedItemChangedEventArgs>(this.cboFrameworkMode_SelectedItemChanged);
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labelEx4.Image = null;
            this.labelEx4.Location = new System.Drawing.Point(64, 290);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(49, 15);
            this.labelEx4.TabIndex = 21;
            this.labelEx4.Text = "Objects";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labelEx5.Image = null;
            this.labelEx5.Location = new System.Drawing.Point(64, 357);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(47, 15);
            this.labelEx5.TabIndex = 22;
            this.labelEx5.Text = "Images";
            // 
            // toolTipEx
            // 
            this.toolTipEx.AutoPopDelay = 32766;
            this.toolTipEx.BorderColor = System.Drawing.Color.DarkGray;
            this.toolTipEx.EndColor = System.Drawing.Color.Gainsboro;
            this.toolTipEx.InitialDelay = 500;
            this.toolTipEx.OwnerDraw = true;
            this.toolTipEx.ReshowDelay = 100;
            this.toolTipEx.StartColor = System.Drawing.Color.White;
            this.toolTipEx.SubtitleColor = System.Drawing.SystemColors.HotTrack;
            // 
            // labFrameworkMode_Description
            // 
            this.labFrameworkMode_Description.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.labFrameworkMode_Description.Image = null;
            this.labFrameworkMode_Description.Location = new System.Drawing.Point(61, 49);
            this.labFrameworkMode_Description.Name = "labFrameworkMode_Description";
            this.labFrameworkMode_Description.Size = new System.Drawing.Size(361, 167);
            this.labFrameworkMode_Description.TabIndex = 23;
            this.labFrameworkMode_Description.Text = "Description of the selected Mode.";
            // 
            // DiagnosticsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(434, 447);
            this.Controls.Add(this.labFrameworkMode_Description);
            this.Controls.Add(this.labelEx5);
            this.Controls.Add(this.labelEx4);
            this.Controls.Add(this.cboFrameworkMode);
            this.Controls.Add(this.labFrameworkMode);
            this.Controls.Add(this.labCaches_PngImages);
            this.Controls.Add(this.labelEx6);
            this.Controls.Add(this.labCaches_SvgImages);
            this.Controls.Add(this.labelEx13);
            this.Controls.Add(this.labCaches_Rendered);
            this.Controls.Add(this.labelEx11);
            this.Controls.Add(this.labCaches_RenderedImages);
            this.Controls.Add(this.labCaches_Base64Images);
            this.Controls.Add(this.labex34);
            this.Controls.Add(this.labelEx8);
            this.Controls.Add(this.labelEx9);
            this.Controls.Add(this.labCaches_Fonts);
            this.Controls.Add(this.labCaches_Pens);
            this.Controls.Add(this.labCaches_Brushes);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.sepCaches);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.labCaches_CompositedImages);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DiagnosticsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Diagnostics Information";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DiagnosticsForm_FormClosing);
            this.Load += new System.EventHandler(this.DiagnosticsForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelEx labelEx1;
        private Separator sepCaches;
        private LabelEx labelEx2;
        private LabelEx labelEx3;
        private LabelEx labCaches_Brushes;
        private LabelEx labCaches_Pens;
        private LabelEx labCaches_Fonts;
        private System.Windows.Forms.Timer tmrRefresh;
        private LabelEx labCaches_RenderedImages;
        private LabelEx labCaches_Base64Images;
        private LabelEx labCaches_CompositedImages;
        private LabelEx labex34;
        private LabelEx labelEx8;
        private LabelEx labelEx9;
        private LabelEx labCaches_Rendered;
        private LabelEx labelEx11;
        private LabelEx labCaches_SvgImages;
        private LabelEx labelEx13;
        private LabelEx labCaches_PngImages;
        private LabelEx labelEx6;
        private LabelEx labFrameworkMode;
        private MetroComboBox cboFrameworkMode;
        private LabelEx labelEx4;
        private LabelEx labelEx5;
        private ToolTipEx toolTipEx;
        private LabelEx labFrameworkMode_Description;
    }
}
