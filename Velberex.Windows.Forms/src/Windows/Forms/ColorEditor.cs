/*
 * Edits a Color held in EditorValue through a swatch, an alpha spinner, and copy and paste
 * buttons. OnLoad shows the stored colour under the init guard. After that, a dialog pick, a
 * spinner change or a paste goes through SetColorAndPreview, which updates the label, the swatch
 * and the spinner, then writes EditorValue. The swatch's BackColor is the shared working colour,
 * since the spinner handler rebuilds the colour from its RGB.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms {
    /// <summary>
    /// Field editor for a Color value. Alpha comes from the spinner and RGB from the colour dialog,
    /// the clipboard or the current value.
    /// </summary>
    internal class ColorEditor : FieldEditor {
        #region Fields
        /// <summary>
        /// While true, SetColorAndPreview does not write EditorValue and alpha_ValueChanged returns
        /// at once.
        /// </summary>
        private bool init = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label preview;
        private BorderedPanel colorPick;
        private System.Windows.Forms.Panel checks;
        private System.Windows.Forms.Panel colorOverlay;
        private System.Windows.Forms.NumericUpDown alpha;
        private System.Windows.Forms.Button copyButton;
        private System.Windows.Forms.Button pasteButton;
        #endregion

        public ColorEditor() { InitializeComponent(); }

        #region Methods
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Setting alpha.Value inside SetColorAndPreview raises ValueChanged, and init keeps
            // that from writing the loaded colour back as an edit.
            init = true;
            // The cast unboxes EditorValue, so a value that is not a Color throws an
            // InvalidCastException here and a null one throws a NullReferenceException.
            Color color = (Color)this.EditorValue;
            this.SetColorAndPreview(color);
            init = false;
        }

        public void SetColorAndPreview(Color color) {
            // The label shows the channels as R,G,B [A] and then the ToHex text, so opaque red
            // reads 255,0,0 [255] followed by its hex.
            this.preview.Text = $"{color.R},{color.G},{color.B} [{color.A}] - {color.ToHex(AlphaMode.Last)}";
            this.colorOverlay.Focus();
            // BackColor must be set before alpha.Value. Changing alpha re-enters through
            // alpha_ValueChanged, which rebuilds the colour from this BackColor. On the second
            // pass alpha is unchanged, so the recursion stops.
            this.colorOverlay.BackColor = color;
            this.alpha.Value = color.A;
            // Each call made outside init writes the colour, so a spinner change reaches
            // EditorValue here and not in alpha_ValueChanged itself.
            if(!init) this.EditorValue = color;
        }

        private void colorOverlay_Click(object sender, EventArgs e) {
            using(ColorDialog dlg = new ColorDialog()) {
                dlg.FullOpen = true;
                // The dialog opens on the stored colour, not on the swatch.
                dlg.Color = (Color)this.EditorValue;
                if(dlg.ShowDialog() == DialogResult.OK) {
                    // ColorDialog has no alpha, so the spinner's alpha (0..255) is kept and only
                    // RGB is taken from the dialog.
                    Color c = Color.FromArgb((byte)this.alpha.Value, dlg.Color);
                    this.SetColorAndPreview(c);
                }
            }
        }

        private void alpha_ValueChanged(object sender, EventArgs e) {
            if(init) {
                return;
            }
            // For example, with the swatch at A=255, R=255, G=0, B=0 and the spinner moved to 128,
            // this builds (128, 255, 0, 0). SetColorAndPreview then sets alpha to 128, which is no
            // change, so no second event is raised.
            this.colorOverlay.BackColor = Color.FromArgb(
                (int)this.alpha.Value,
                this.colorOverlay.BackColor.R,
                this.colorOverlay.BackColor.G,
                this.colorOverlay.BackColor.B);
            this.SetColorAndPreview(this.colorOverlay.BackColor);
        }

        private void copyButton_Click(object sender, EventArgs e) {
            try {
                // Copy failures are swallowed, so the button gives no feedback when the clipboard
                // cannot be written.
                System.Windows.Forms.Clipboard.SetText(((Color)this.EditorValue).ToHex(AlphaMode.Last));
            }
            catch { /* Unable to write to clipboard */ }
        }

        private void pasteButton_Click(object sender, EventArgs e) {
            try {
                // Any failure, whether clipboard access or unparsable text, only raises the alert
                // and leaves the value unchanged.
                Color color = ColorTranslator.FromHtml(System.Windows.Forms.Clipboard.GetText());
                this.SetColorAndPreview(color);
            }
            catch {
                WindowsFramework.Instance.Alert("Unable to read color from clipboard, make sure the color is a text string formatted as HTML hex. (e.g. #FFEE22DD)");
            }
        }

        #region Framework
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// colorOverlay fills checks at the same 22x22 size, so checks' background image sits
        /// behind the overlay colour. The spinner runs from 0 to 255 in steps of 5 and starts at
        /// 255.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorEditor));
            this.preview = new System.Windows.Forms.Label();
            this.colorPick = new Velberex.Windows.Forms.BorderedPanel();
            this.checks = new System.Windows.Forms.Panel();
            this.colorOverlay = new System.Windows.Forms.Panel();
            this.alpha = new System.Windows.Forms.NumericUpDown();
            this.copyButton = new System.Windows.Forms.Button();
            this.pasteButton = new System.Windows.Forms.Button();
            this.colorPick.SuspendLayout();
            this.checks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alpha)).BeginInit();
            this.SuspendLayout();
            // 
            // preview
            // 
            this.preview.AutoSize = true;
            this.preview.Location = new System.Drawing.Point(128, 5);
            this.preview.Name = "preview";
            this.preview.Size = new System.Drawing.Size(47, 13);
            this.preview.TabIndex = 4;
            this.preview.Text = "preview";
            // 
            // colorPick
            // 
            this.colorPick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorPick.BorderStyle = Velberex.Windows.Forms.BorderedPanelBorderStyle.PixelBorder;
            this.colorPick.Controls.Add(this.checks);
            this.colorPick.Cursor = System.Windows.Forms.Cursors.Hand;
            this.colorPick.Location = new System.Drawing.Point(0, 0);
            this.colorPick.Name = "colorPick";
            this.colorPick.PixelBorderColor = System.Drawing.SystemColors.ControlDark;
            this.colorPick.Size = new System.Drawing.Size(24, 24);
            this.colorPick.TabIndex = 5;
            this.colorPick.Text = "borderedPanel1";
            // 
            // checks
            // 
            this.checks.BackColor = System.Drawing.Color.White;
            this.checks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checks.BackgroundImage")));
            this.checks.Controls.Add(this.colorOverlay);
            this.checks.Location = new System.Drawing.Point(1, 1);
            this.checks.Name = "checks";
            this.checks.Size = new System.Drawing.Size(22, 22);
            this.checks.TabIndex = 0;
            // 
            // colorOverlay
            // 
            this.colorOverlay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(100)))));
            this.colorOverlay.Location = new System.Drawing.Point(0, 0);
            this.colorOverlay.Name = "colorOverlay";
            this.colorOverlay.Size = new System.Drawing.Size(22, 22);
            this.colorOverlay.TabIndex = 0;
            this.colorOverlay.Click += new System.EventHandler(this.colorOverlay_Click);
            // 
            // alpha
            // 
            this.alpha.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.alpha.Location = new System.Drawing.Point(27, 1);
            this.alpha.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.alpha.Name = "alpha";
            this.alpha.Size = new System.Drawing.Size(44, 22);
            this.alpha.TabIndex = 6;
            this.alpha.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.alpha.ValueChanged += new System.EventHandler(this.alpha_ValueChanged);
            // 
            // copyButton
            // 
            this.copyButton.Image = ((System.Drawing.Image)(resources.GetObject("copyButton.Image")));
            this.copyButton.Location = new System.Drawing.Point(72, 0);
            this.copyButton.Name = "copyButton";
            this.copyButton.Size = new System.Drawing.Size(26, 24);
            this.copyButton.TabIndex = 12;
            this.copyButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.copyButton.UseVisualStyleBackColor = true;
            this.copyButton.Click += new System.EventHandler(this.copyButton_Click);
            // 
            // pasteButton
            // 
            this.pasteButton.Image = ((System.Drawing.Image)(resources.GetObject("pasteButton.Image")));
            this.pasteButton.Location = new System.Drawing.Point(98, 0);
            this.pasteButton.Name = "pasteButton";
            this.pasteButton.Size = new System.Drawing.Size(26, 24);
            this.pasteButton.TabIndex = 13;
            this.pasteButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.pasteButton.UseVisualStyleBackColor = true;
            this.pasteButton.Click += new System.EventHandler(this.pasteButton_Click);
            // 
            // ColorEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pasteButton);
            this.Controls.Add(this.copyButton);
            this.Controls.Add(this.alpha);
            this.Controls.Add(this.colorPick);
            this.Controls.Add(this.preview);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ColorEditor";
            this.Size = new System.Drawing.Size(411, 24);
            this.colorPick.ResumeLayout(false);
            this.checks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alpha)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
