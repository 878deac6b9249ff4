/*
 * Shows the current font as a one-line preview and lets the user pick another through the standard
 * font dialog. OnLoad and the dialog handler both go through SetFontAndPreview, which redraws the
 * label and, outside of loading, writes the font back to EditorValue.
 */
namespace Velberex.Windows.Forms
{
    internal partial class FontEditor : FieldEditor
    {
        /// <summary>
        /// True only while OnLoad shows the initial value, so SetFontAndPreview does not write that
        /// value back to EditorValue.
        /// </summary>
        private bool init;

        private Font defaultFont;

        public FontEditor()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            init = true;

            this.defaultFont = this.preview.Font;
            this.SetFontAndPreview(this.EditorValue as Font);

            init = false;
        }

        public void SetFontAndPreview(Font font)
        {
            if (font == null)
            {
                this.preview.Font = this.defaultFont;
                this.preview.Text = "(Not selected)";
            }
            else
            {
                // Only the family is taken from the chosen font; the size stays that of the
                // label's original font so the row keeps its height, while the text reports the
                // real size.
                this.preview.Font = new Font(font.Name, this.defaultFont.Size);

                string style = "";
                List<string> list = new List<string>();
                if (font.Bold) list.Add("Bold");
                if (font.Italic) list.Add("Italic");
                if (font.Underline) list.Add("Underline");
                if (list.Count > 0) style = string.Join(", ", list.ToArray());
                if (style.Length > 0) style = "(" + style + ")";

                // Example: bold italic Arial at 12 points gives "Arial, 12pt (Bold, Italic)"; with
                // no styles the style part is an empty string.
                this.preview.Text = string.Format("{0}, {1}pt {2}",
                    font.Name, font.SizeInPoints, style);
            }

            if (!this.init) this.EditorValue = font;
        }

        private void openFont_Click(object sender, EventArgs e)
        {
            using (FontDialog dlg = new FontDialog())
            {
                dlg.Font = this.EditorValue as Font;

                try
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        this.SetFontAndPreview(dlg.Font);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Invalid Selection",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                }
            }
        }
    }
}
