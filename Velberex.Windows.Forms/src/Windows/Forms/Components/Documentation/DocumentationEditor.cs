/*
 * Lets the user edit a documentation item's title and body as RTF in two rich text boxes and hands
 * the result back through a modal dialog result. Setting Document loads both boxes and records
 * their combined RTF as a baseline, which the closing check compares against to decide whether to
 * offer a save. Load makes the body the active box and hooks GotFocus on both boxes so focus moves
 * the active box. The active box's SelectionChanged keeps the toolbar's checked states in step
 * through UpdateStyleStates. Every formatting button acts on the active box's current selection,
 * and FormClosed removes the handlers that Load and the ActiveRichTextBox setter attached.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Velberex.Windows.Forms.Components.ControlHelp;
namespace Velberex.Windows.Forms.Components.Documentation
{
    public partial class DocumentationEditor : Form
    {
        /// <summary>
        /// Step added to or taken from SelectionIndent per click; for example, two Indent clicks
        /// give 12, and Unindent from 4 gives 0 because of the clamp.
        /// </summary>
        private const int TEXT_INDENT_WIDTH = 6; // this is used for indentation into the RTB
        /// <summary>
        /// Holds the document passed in; Save replaces it with a new DocumentationProperties or
        /// with null when both boxes have no text.
        /// </summary>
        private DocumentationProperties document;
        private RichTextBox activeRichTextBox;
        /// <summary>
        /// Concatenation of title RTF and body RTF taken when Document is set; if Document is never
        /// set it stays null, so any close without OK will prompt.
        /// </summary>
        private string originalHash;
        public DocumentationEditor()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// The setter reads the baseline back from the controls rather than from the document, so
        /// it matches the form the closing check reads later.
        /// </summary>
        internal DocumentationProperties Document
        {
            get => this.document;
            set
            {
                this.document = value;
                this.rtbTitle.Rtf = this.document.Title;
                this.rtbBody.Rtf = this.document.Body;
                this.originalHash = this.rtbTitle.Rtf + this.rtbBody.Rtf;
            }
        }
        /// <summary>
        /// Moves the SelectionChanged subscription from the previous box to the new one, so only
        /// one box drives the toolbar; re-assigning the same box unsubscribes first, so it is never
        /// subscribed twice.
        /// </summary>
        public RichTextBox ActiveRichTextBox
        {
            get => this.activeRichTextBox;
            set
            {
                if (this.activeRichTextBox != null)
                    this.activeRichTextBox.SelectionChanged -= this.ActiveRichTextBox_SelectionChanged;
                this.activeRichTextBox = value;
                this.activeRichTextBox.SelectionChanged += this.ActiveRichTextBox_SelectionChanged;
            }
        }
        /// <summary>
        /// Body is active by default; the title only becomes active once it gains focus.
        /// </summary>
        private void DocumentationEditor_Load(object sender, EventArgs e)
        {
            this.ActiveRichTextBox = this.rtbBody;
            this.rtbTitle.GotFocus += this.rtbTitle_GotFocus;
            this.rtbBody.GotFocus += this.rtbBody_GotFocus;
        }
        /// <summary>
        /// Skipped when DialogResult is OK, which Save sets, so a save never triggers the prompt.
        /// Yes clicks Save and lets the close proceed, No closes and discards the edits, and Cancel
        /// keeps the form open.
        /// </summary>
        private void DocumentationEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK && (this.rtbTitle.Rtf + this.rtbBody.Rtf != this.originalHash))
            {
                var result = MessageBox.Show(this, "The help text has been modified. Save before closing?", "Document Modified", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    this.tbrMain_Save.PerformClick();
                    return;
                }
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }
        /// <summary>
        /// Detaches the handlers attached in Load and by the ActiveRichTextBox setter.
        /// </summary>
        private void DocumentationEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.activeRichTextBox != null)
                this.activeRichTextBox.SelectionChanged -= this.ActiveRichTextBox_SelectionChanged;
            this.rtbTitle.GotFocus -= this.rtbTitle_GotFocus;
            this.rtbBody.GotFocus -= this.rtbBody_GotFocus;
        }
        /// <summary>
        /// Clears font style, colours, bullet and indents on the selection, but leaves alignment as
        /// it is and does not refresh the toolbar.
        /// </summary>
        private void tbrMain_Normal_Click(object sender, EventArgs e)
        {
            this.ActiveRichTextBox.SelectionFont = new Font(this.rtbBody.Font, FontStyle.Regular);
            this.ActiveRichTextBox.SelectionBackColor = SystemColors.Window;
            this.ActiveRichTextBox.SelectionBullet = false;
            this.ActiveRichTextBox.SelectionColor = SystemColors.ControlText;
            this.ActiveRichTextBox.SelectionIndent = 0;
            this.ActiveRichTextBox.SelectionRightIndent = 0;
        }
        private void tbrMain_Bold_Click(object sender, EventArgs e)
        {
            this.ToggleFontStyle(FontStyle.Bold);
        }
        private void tbrMain_Italic_Click(object sender, EventArgs e)
        {
            this.ToggleFontStyle(FontStyle.Italic);
        }
        private void tbrMain_Underline_Click(object sender, EventArgs e)
        {
            this.ToggleFontStyle(FontStyle.Underline);
        }
        private void tbrMain_Strikeout_Click(object sender, EventArgs e)
        {
            this.ToggleFontStyle(FontStyle.Strikeout);
        }
        /// <summary>
        /// Left is the fallback alignment, so this button sets it rather than toggling; Centre and
        /// Right toggle back to Left when they are already set.
        /// </summary>
        private void tbrMain_AlignLeft_Click(object sender, EventArgs e)
        {
            this.activeRichTextBox.SelectionAlignment = HorizontalAlignment.Left;
            this.UpdateStyleStates();
        }
        private void tbrMain_AlignCentre_Click(object sender, EventArgs e)
        {
            this.activeRichTextBox.SelectionAlignment = this.activeRichTextBox.SelectionAlignment == HorizontalAlignment.Center ? HorizontalAlignment.Left : HorizontalAlignment.Center;
            this.UpdateStyleStates();
        }
        private void tbrMain_AlignRight_Click(object sender, EventArgs e)
        {
            this.activeRichTextBox.SelectionAlignment = this.activeRichTextBox.SelectionAlignment == HorizontalAlignment.Right ? HorizontalAlignment.Left : HorizontalAlignment.Right;
            this.UpdateStyleStates();
        }
        private void tbrMain_Bullet_Click(object sender, EventArgs e)
        {
            this.ActiveRichTextBox.SelectionBullet = !this.ActiveRichTextBox.SelectionBullet;
            this.UpdateStyleStates();
        }
        private void tbrMain_Unindent_Click(object sender, EventArgs e)
        {
            // Clamped so the indent never goes below zero.
            this.ActiveRichTextBox.SelectionIndent = Math.Max(this.ActiveRichTextBox.SelectionIndent - TEXT_INDENT_WIDTH, 0);
            this.UpdateStyleStates();
        }
        private void tbrMain_Indent_Click(object sender, EventArgs e)
        {
            this.ActiveRichTextBox.SelectionIndent += TEXT_INDENT_WIDTH;
            this.UpdateStyleStates();
        }
        /// <summary>
        /// The dialog opens with the selection's current colour; cancelling leaves the selection
        /// unchanged.
        /// </summary>
        private void tbrMain_ForegroundColor_Click(object sender, EventArgs e)
        {
            this.dlgColor.Color = this.ActiveRichTextBox.SelectionColor;
            if (this.dlgColor.ShowDialog(this) == DialogResult.OK)
                this.ActiveRichTextBox.SelectionColor = this.dlgColor.Color;
        }
        private void tbrMain_BackgroundColor_Click(object sender, EventArgs e)
        {
            this.dlgColor.Color = this.ActiveRichTextBox.SelectionBackColor;
            if (this.dlgColor.ShowDialog(this) == DialogResult.OK)
                this.ActiveRichTextBox.SelectionBackColor = this.dlgColor.Color;
        }
        /// <summary>
        /// When neither box's plain text is Populated, the document becomes null; otherwise it is
        /// rebuilt from both boxes' RTF. Setting DialogResult to OK closes the modal form and skips
        /// the modified prompt.
        /// </summary>
        private void tbrMain_Save_Click(object sender, EventArgs e)
        {
            if (!this.rtbTitle.Text.Populated() && !this.rtbBody.Text.Populated())
            {
                this.document = null;
                this.DialogResult = DialogResult.OK;
                return;
            }
            this.document = new DocumentationProperties(this.rtbTitle.Rtf, this.rtbBody.Rtf);
            this.DialogResult = DialogResult.OK;
        }
        private void rtbTitle_GotFocus(object sender, EventArgs e)
        {
            this.ActiveRichTextBox = this.rtbTitle;
        }
        private void rtbTitle_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            this.LaunchLink(e);
        }
        private void rtbTitle_TextChanged(object sender, EventArgs e)
        {
        }
        private void rtbBody_GotFocus(object sender, EventArgs e)
        {
            this.ActiveRichTextBox = this.rtbBody;
        }
        private void rtbBody_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            this.LaunchLink(e);
        }
        private void rtbBody_TextChanged(object sender, EventArgs e)
        {
        }
        private void ActiveRichTextBox_SelectionChanged(object sender, EventArgs e)
        {
            this.UpdateStyleStates();
        }
        /// <summary>
        /// Flips one style bit and keeps the others; for example, Bold|Italic toggled with Bold
        /// gives Italic, and Italic toggled with Bold gives Bold|Italic. A null SelectionFont,
        /// which a selection of mixed fonts returns, counts as Regular. The new font always takes
        /// the body box's family and size, even when the title is active.
        /// </summary>
        private void ToggleFontStyle(FontStyle newStyle)
        {
            if (!this.activeRichTextBox.IsAvailable())
                return;
            FontStyle currentStyle = this.activeRichTextBox.SelectionFont?.Style ?? FontStyle.Regular;

            if ((currentStyle & newStyle) == newStyle)
                currentStyle &= ~newStyle;
            else
                currentStyle |= newStyle;
            this.ActiveRichTextBox.SelectionFont = new Font(this.rtbBody.Font, currentStyle);
            this.UpdateStyleStates();
        }
        /// <summary>
        /// Mirrors the active selection onto the toggle buttons. Left alignment and Unindent are
        /// never checked, and Indent is checked for any indent above zero.
        /// </summary>
        private void UpdateStyleStates()
        {
            if (!this.activeRichTextBox.IsAvailable())
                return;
            this.tbrMain_Bold.Checked = this.activeRichTextBox.SelectionFont?.Bold ?? false;
            this.tbrMain_Italic.Checked = this.activeRichTextBox.SelectionFont?.Italic ?? false;
            this.tbrMain_Underline.Checked = this.activeRichTextBox.SelectionFont?.Underline ?? false;
            this.tbrMain_Strikeout.Checked = this.activeRichTextBox.SelectionFont?.Strikeout ?? false;
            this.tbrMain_AlignCentre.Checked = this.activeRichTextBox.SelectionAlignment == HorizontalAlignment.Center;
            this.tbrMain_AlignRight.Checked = this.activeRichTextBox.SelectionAlignment == HorizontalAlignment.Right;
            this.tbrMain_Bullet.Checked = this.activeRichTextBox.SelectionBullet;
            this.tbrMain_Indent.Checked = this.activeRichTextBox.SelectionIndent > 0;
        }
        /// <summary>
        /// Opens the link through the shell so the system's default handler chooses the program;
        /// empty link text is ignored, and any failure is reported with the link text so the user
        /// can open it by hand.
        /// </summary>
        private void LaunchLink(LinkClickedEventArgs e)
        {
            if (!e.LinkText.Populated())
                return;
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.LinkText) { UseShellExecute = true });
            }
            catch (Exception exception)
            {
                Alerts.Exclamation($"There was an error attempting to launch the following URL; you can go there manually by typing the below into a web-browser.{Environment.NewLine}{Environment.NewLine}  URL: {e.LinkText}{Environment.NewLine}{Environment.NewLine}  Error: {exception.Message}");
            }
        }
    }
}
