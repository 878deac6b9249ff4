namespace Velberex.Windows.Forms.Controls.Metro
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Represents an item of <see cref="MetroComboBox"/> to use as a separator.
    /// </summary>
    [DebuggerDisplay("Text: {Text}, Subtitle: {Subtitle}")]
    public class ComboBoxExItemSeparator : ComboBoxBaseItem
    {
        private Color foreColor = Color.Empty;

        private Pen foreColorPen;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxExItemSeparator" /> class.
        /// </summary>
        /// <param name="text">The text.</param>
        public ComboBoxExItemSeparator(string text)
        {
            this.Text = text;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxExItemSeparator"/> class.
        /// </summary>
        public ComboBoxExItemSeparator()
        {
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        [DefaultValue(null)]
        public string? Text { get; set; }

        /// <summary>
        /// Gets or sets the subtitle.
        /// </summary>
        /// <value>The subtitle.</value>
        [DefaultValue(null)]
        public string? Subtitle { get; set; }

        /// <summary>
        /// Get or sets image.
        /// </summary>
        [DefaultValue(typeof(Image), null)]
        public Image? Image { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ComboBoxExItemSeparator"/> is suppress line.
        /// </summary>
        public bool SuppressLine { get; set; }

        /// <summary>
        /// Gets or sets the color of the subtitle.
        /// </summary>
        /// <value>The color of the subtitle.</value>
        [DefaultValue(typeof(Color), "0,0,0,0")]
        public Color SubtitleColor { get; set; } = Color.Empty;

        /// <summary>
        /// Gets or sets the color of the fore.
        /// </summary>
        /// <value>The color of the fore.</value>
        [DefaultValue(typeof(Color), "0,0,0,0")]
        public Color ForeColor
        {
            get => this.foreColor;
            set
            {
                this.foreColor = value;
                // The pen is rebuilt on every set, so ForeColorPen follows ForeColor.
                this.foreColorPen = this.foreColor.ToPen();
            }
        }

        /// <summary>
        /// Gets the color of the fore.
        /// </summary>
        /// <value>The color of the fore.</value>
        public Pen ForeColorPen
        {
            get => this.foreColorPen;
        }

        /// <summary>
        /// Draws the specified e.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="comboBox">The combo box.</param>
        public override void Draw(DrawItemEventArgs e, MetroComboBox comboBox)
        {
            // Paints the whole item with the window background before drawing anything on it.
            e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
            int x = 6;
            int y = e.Bounds.Top + 1;

            int xImg = 4;
            // The divider runs one pixel below the vertical middle of the item.
            int yImg = e.Bounds.Top + (e.Bounds.Height / 2) + 1;

            if (this.Image is not null)
            {
                // Centers the image vertically and moves the divider start past it.
                e.Graphics.DrawImage(this.Image, xImg, e.Bounds.Top + (e.Bounds.Height / 2) - (this.Image.Height / 2), this.Image.Width, this.Image.Height);
                xImg += this.Image.Width;
                // Shifts the heading right by one pixel less than the image width.
                x += this.Image.Width - 1;
            }
            else
            {
                // Without an image, the heading sits one pixel lower.
                y++;
            }

            if (!string.IsNullOrEmpty(this.Text))
            {
                Size size = TextRenderer.MeasureText(this.Text, comboBox.Font);
                // An empty ForeColor counts as unset, so the heading falls back to the
                // MenuHighlight system color.
                TextRenderer.DrawText(e.Graphics, this.Text, comboBox.Font, new Point(x, y), this.ForeColor.Equals(Color.Empty) ? SystemColors.MenuHighlight : this.ForeColor);
                // The divider starts 4 px after the heading. For example, with no image and a 50
                // px heading, xImg is 4 + 50 + 4 = 58.
                xImg += size.Width + 4;
            }
            else
            {
                // With no heading, the divider starts 2 px further right than the image end or the
                // 4 px inset.
                xImg += 2;
            }

            // Stays empty when there is no subtitle, so x2 then reserves only the fixed 26 px
            // margin.
            var sizeSubtitle = Size.Empty;

            if (!string.IsNullOrEmpty(this.Subtitle))
            {
                sizeSubtitle = TextRenderer.MeasureText(this.Subtitle, comboBox.Font);
                // The subtitle is right-aligned 24 px inside the combo box's width, not the item
                // bounds.
                TextRenderer.DrawText(e.Graphics, this.Subtitle, comboBox.Font, new Point(comboBox.Width - 24 - sizeSubtitle.Width, e.Bounds.Top + 2), this.SubtitleColor.Equals(Color.Empty) ? SystemColors.GrayText : this.SubtitleColor);
            }

            // SuppressLine still draws the heading and subtitle and skips only the divider.
            if (this.SuppressLine)
            {
                return;
            }

            // The divider stops 26 px before the item's right edge, plus the subtitle width. For
            // example, with bounds 200 px wide and a 40 px subtitle, x2 is 134.
            int x2 = e.Bounds.Width - sizeSubtitle.Width - 26;

            e.Graphics.DrawLine(WindowsFramework.Instance?.Options.MaterialManager.Renderer is not null ? SystemPens.GrayText : SystemPens.ScrollBar, xImg, yImg, x2, yImg);
        }

        /// <summary>
        /// Draws the selected item.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        /// <param name="comboBox">The combo box.</param>
        public override void DrawSelectedItem(System.Windows.Forms.PaintEventArgs e, MetroComboBox comboBox)
        {
        }

        /// <summary>
        /// Measures the specified e.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="comboBox">The combo box.</param>
        /// <returns>The size.</returns>
        public override int Measure(MeasureItemEventArgs e, MetroComboBox comboBox)
        {
            // The height is the heading's text height plus 4 px; with no heading it is a fixed 8
            // px.
            if (!string.IsNullOrEmpty(this.Text))
            {
                return TextRenderer.MeasureText(this.Text, comboBox.Font).Height + 4;
            }
            else
            {
                return 8;
            }
        }
    }
}
