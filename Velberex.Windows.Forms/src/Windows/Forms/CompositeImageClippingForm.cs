/*
 * Lets the user set the four clip percentages of one composite-image layer, either by typing them
 * into four numeric boxes or by dragging on a 256-pixel preview. The constructor resets the
 * layer's transform and puts it, alone, into a private CompositeImage that the preview shows. Each
 * box's ValueChanged handler writes its value into Result and calls SetImage, which moves four
 * one-pixel guide panels and repaints the preview. Mouse drags only set the boxes, so they update
 * Result through those same handlers. OnLoad, the drag handler and reset share the noImageSet flag
 * to hold back SetImage while several boxes change together, then redraw once.
 */
namespace Velberex.Windows.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class CompositeImageClippingForm : MaterialForm
    {
        /// <summary>
        /// The preview image, holding only the layer being edited; SetImage hands it to the editor
        /// picture box when its argument is true.
        /// </summary>
        private readonly CompositeImage img = new(256);
        /// <summary>
        /// Every batch that sets this must clear it again; if it stayed true, SetImage would return
        /// at once and the guides and preview would stop updating.
        /// </summary>
        private bool noImageSet;

        /// <summary>
        /// Pressing any button on the preview sets this and releasing clears it; while it is false,
        /// MouseMove returns straight away.
        /// </summary>
        private bool mouseDown;
        private Point mouseDownAt;

        /// <summary>
        /// InitializeComponent runs first so the controls exist; the boxes are filled from the
        /// layer later, in OnLoad.
        /// </summary>
        public CompositeImageClippingForm(CompositeImageLayer input)
        {
            this.InitializeComponent();

            input.Rotation = 0;
            input.Scale = 100.0f;
            input.X = 0;
            input.Y = 0;

            this.Result = input;
            // The dialog edits the caller's layer in place: its rotation, scale and position are
            // reset here and every clip change is written straight to it, so cancelling does not
            // restore earlier values.
            this.img.layers.Add(input);
        }

        /// <summary>
        /// Always the same layer object the caller passed in, so the caller reads the clip values
        /// from it after the dialog closes, whichever button closed it.
        /// </summary>
        public CompositeImageLayer Result { get; private set; }

        /// <summary>
        /// When changeImage is true the composite image is assigned to editor.Image again; either
        /// way the guide panels are placed from Result's clip values and the preview is
        /// invalidated.
        /// </summary>
        public void SetImage(bool changeImage = true)
        {
            // While this flag is set, the value boxes are being filled in a batch, so the
            // ValueChanged handlers update Result but skip the redraw until the batch ends.
            if (this.noImageSet)
            {
                return;
            }

            if (changeImage)
            {
                this.editor.Image = this.img;
            }

            // Maps a 0-100 percentage onto the 256-pixel preview plus its 2-pixel inset; for
            // example 50% gives (int)(0.5 * 255) + 2 = 129.
            this.leftEdge.Left = (int)(this.Result.ClipLeft / 100.0f * 255) + 2;
            this.topEdge.Top = (int)(this.Result.ClipTop / 100.0f * 255) + 2;
            // Bottom and right count inward from the far edge, so 0% sits at 257 and 100% at 2.
            this.bottomEdge.Top = 255 - (int)(this.Result.ClipBottom / 100.0f * 255) + 2;
            this.rightEdge.Left = 255 - (int)(this.Result.ClipRight / 100.0f * 255) + 2;

            // Forces a repaint even when editor.Image was not reassigned, as happens on every drag
            // move.
            this.editor.Invalidate();
        }

        #region Events

        protected override void OnLoad(EventArgs e)
        {
            // Returning before base.OnLoad also keeps Load handlers from running in the designer.
            if (this.DesignMode)
            {
                return;
            }

            // Reading Scheme has no use for its value; only the access itself is wanted.
            _ = MaterialDesignManager.Scheme;

            // Loading the four boxes raises ValueChanged for each one; the flag holds back the
            // redraws until all four values are in place.
            this.noImageSet = true;

            this.topPercent.ValueF = this.Result.ClipTop;
            this.leftPercent.ValueF = this.Result.ClipLeft;
            this.rightPercent.ValueF = this.Result.ClipRight;
            this.bottomPercent.ValueF = this.Result.ClipBottom;

            // The flag must be cleared before the call below, or SetImage would return without
            // drawing anything.
            this.noImageSet = false;
            this.SetImage(true);

            base.OnLoad(e);
        }

        private void footer_OkClicked(object sender, EventArgs e)
        {
            // Setting DialogResult before Close is what makes ShowDialog return OK to the caller.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void footer_CancelClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// All four ValueChanged handlers do the same thing: copy ValueF into the matching clip
        /// field of Result, then redraw with the image reassigned.
        /// </summary>
        private void leftPercent_ValueChanged(object sender, EventArgs e)
        {
            this.Result.ClipLeft = this.leftPercent.ValueF;
            this.SetImage(true);
        }

        private void topPercent_ValueChanged(object sender, EventArgs e)
        {
            this.Result.ClipTop = this.topPercent.ValueF;
            this.SetImage(true);
        }

        private void rightPercent_ValueChanged(object sender, EventArgs e)
        {
            this.Result.ClipRight = this.rightPercent.ValueF;
            this.SetImage(true);
        }

        private void bottomPercent_ValueChanged(object sender, EventArgs e)
        {
            this.Result.ClipBottom = this.bottomPercent.ValueF;
            this.SetImage(true);
        }

        /// <summary>
        /// Any button starts a drag; each move then checks e.Button to decide which pair of cuts it
        /// sets.
        /// </summary>
        private void editor_MouseDown(object sender, MouseEventArgs e)
        {
            this.mouseDown = true;
            this.mouseDownAt = e.Location;
        }

        private void editor_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves without a button press on the preview are ignored.
            if (!this.mouseDown)
            {
                return;
            }

            // A left drag sets the left and top cuts from the cursor; a right drag sets the right
            // and bottom cuts, measured from the far edges.
            if (e.Button.HasFlag(MouseButtons.Left))
            {
                // Without the flag, each of the two box assignments below would run a full
                // SetImage(true); the single SetImage(false) at the end of the method redraws
                // instead.
                this.noImageSet = true;

                // The cursor is measured against 255 pixels, the same span SetImage uses to place
                // the guides, so a guide stays under the cursor.
                var percX = (float)Velberex.Maths.Percentage(e.Location.X, 255);
                var percY = (float)Velberex.Maths.Percentage(e.Location.Y, 255);

                // The cursor can leave the 255-pixel area while dragging, giving values below 0 or
                // above 100, so each value is clamped.
                this.leftPercent.ValueF = ((float)percX).Clamp(0, 100);
                this.topPercent.ValueF = ((float)percY).Clamp(0, 100);

                this.noImageSet = false;
            }
            else if (e.Button.HasFlag(MouseButtons.Right))
            {
                this.noImageSet = true;

                // For example, x = 204 gives 100 - 80 = 20% cut from the right.
                var percX = 100.0f - (float)Velberex.Maths.Percentage(e.Location.X, 255);
                var percY = 100.0f - (float)Velberex.Maths.Percentage(e.Location.Y, 255);

                this.rightPercent.ValueF = ((float)percX).Clamp(0, 100);
                this.bottomPercent.ValueF = ((float)percY).Clamp(0, 100);

                this.noImageSet = false;
            }

            // Only the guide lines move during a drag; the image itself is reassigned on mouse up.
            this.SetImage(false);
        }

        /// <summary>
        /// Ending the drag reassigns the image, which the moves during the drag skipped.
        /// </summary>
        private void editor_MouseUp(object sender, MouseEventArgs e)
        {
            this.mouseDown = false;
            this.SetImage();
        }

        /// <summary>
        /// The cuts are cleared through the boxes, so Result is updated by the same handlers a user
        /// edit would run.
        /// </summary>
        private void reset_Click(object sender, EventArgs e)
        {
            // Zeroing all four boxes would otherwise redraw four times; one redraw follows at the
            // end.
            this.noImageSet = true;

            this.topPercent.ValueF = 0;
            this.leftPercent.ValueF = 0;
            this.rightPercent.ValueF = 0;
            this.bottomPercent.ValueF = 0;

            this.noImageSet = false;
            this.SetImage(true);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Footer footer;
        private IconographyProvider iconography;
        private Header header1;
        private BorderedPanel borderedPanel1;
        /// <summary>
        /// Shows img and takes the press, move and release events that drive dragging.
        /// </summary>
        private PictureBox editor;
        private Separator separator2;
        private Separator separator1;
        private Label label1;
        private NumericUpDownEx leftPercent;
        private NumericUpDownEx rightPercent;
        private Label label2;
        private NumericUpDownEx bottomPercent;
        private Label label3;
        private NumericUpDownEx topPercent;
        private Label label4;
        /// <summary>
        /// The four edge panels are one-pixel OrangeRed lines over the preview; SetImage moves
        /// them, replacing the positions set here.
        /// </summary>
        private Panel bottomEdge;
        private Panel rightEdge;
        private Panel topEdge;
        private Panel leftEdge;
        private Button reset;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is the container handed to the iconography provider when it is created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.footer = new Footer();
            this.iconography = new IconographyProvider(this.components);
            this.reset = new Button();
            this.header1 = new Header();
            this.borderedPanel1 = new BorderedPanel();
            this.bottomEdge = new Panel();
            this.rightEdge = new Panel();
            this.topEdge = new Panel();
            this.leftEdge = new Panel();
            this.editor = new PictureBox();
            this.separator2 = new Separator();
            this.separator1 = new Separator();
            this.label1 = new Label();
            this.leftPercent = new NumericUpDownEx();
            this.rightPercent = new NumericUpDownEx();
            this.label2 = new Label();
            this.bottomPercent = new NumericUpDownEx();
            this.label3 = new Label();
            this.topPercent = new NumericUpDownEx();
            this.label4 = new Label();
            this.borderedPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.editor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.leftPercent).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.rightPercent).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bottomPercent).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.topPercent).BeginInit();
            this.SuspendLayout();
            // 
            // footer
            // 
            this.footer.Angle = -90F;
            this.footer.BackgroundImagePadding = new Point(6, 6);
            this.footer.BackgroundImageStyle = ImageStyle.PositionMiddleCenter;
            this.footer.BorderStyle = BorderedPanelBorderStyle.None;
            this.footer.Dock = DockStyle.Bottom;
            this.footer.EndColor = SystemColors.Control;
            this.footer.Location = new Point(0, 373);
            this.footer.Name = "footer";
            this.footer.PixelBorderColor = SystemColors.Control;
            this.footer.SetDefaults = false;
            this.footer.Size = new Size(501, 43);
            this.footer.StartColor = SystemColors.ControlLight;
            this.footer.TabIndex = 12;
            this.footer.Text = "footer1";
            this.footer.OkClicked += this.footer_OkClicked;
            this.footer.CancelClicked += this.footer_CancelClicked;
            // 
            // reset
            // 
            this.reset.ImageAlign = ContentAlignment.MiddleRight;
            this.iconography.SetIRButtonImage(this.reset, "16;ArrowCircle2");
            this.reset.Location = new Point(373, 216);
            this.reset.Name = "reset";
            this.reset.Size = new Size(116, 26);
            this.reset.TabIndex = 13;
            this.reset.Text = "  Reset";
            this.reset.TextAlign = ContentAlignment.MiddleLeft;
            this.reset.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.reset.UseVisualStyleBackColor = false;
            this.reset.Click += this.reset_Click;
            // 
            // header1
            // 
            this.header1.Description = "Use the controls below to set the clipping area for the current layer. Clipping" +
    " chops out out a portion of the image.";
            this.header1.Dock = DockStyle.Top;
            this.header1.Font = new Font("Segoe UI", 8.25F);
            this.header1.ImageRefString = "16;Selection:X-1.18,Y-32.81,S153;UtilityKnife:S92";
            this.header1.Location = new Point(0, 0);
            this.header1.Name = "header1";
            this.header1.Size = new Size(501, 74);
            this.header1.TabIndex = 0;
            this.header1.Title = "Set Layer Clipping Area";
            // 
            // borderedPanel1
            // 
            this.borderedPanel1.BorderStyle = BorderedPanelBorderStyle.PixelBorder;
            this.borderedPanel1.Controls.Add(this.bottomEdge);
            this.borderedPanel1.Controls.Add(this.rightEdge);
            this.borderedPanel1.Controls.Add(this.topEdge);
            this.borderedPanel1.Controls.Add(this.leftEdge);
            this.borderedPanel1.Controls.Add(this.editor);
            this.borderedPanel1.Location = new Point(12, 101);
            this.borderedPanel1.Name = "borderedPanel1";
            this.borderedPanel1.PixelBorderColor = SystemColors.ControlDark;
            this.borderedPanel1.Size = new Size(260, 260);
            this.borderedPanel1.TabIndex = 2;
            this.borderedPanel1.Text = "borderedPanel1";
            // 
            // bottomEdge
            // 
            this.bottomEdge.BackColor = Color.OrangeRed;
            this.bottomEdge.Location = new Point(2, 235);
            this.bottomEdge.Name = "bottomEdge";
            this.bottomEdge.Size = new Size(256, 1);
            this.bottomEdge.TabIndex = 19;
            // 
            // rightEdge
            // 
            this.rightEdge.BackColor = Color.OrangeRed;
            this.rightEdge.Location = new Point(226, 2);
            this.rightEdge.Name = "rightEdge";
            this.rightEdge.Size = new Size(1, 256);
            this.rightEdge.TabIndex = 18;
            // 
            // topEdge
            // 
            this.topEdge.BackColor = Color.OrangeRed;
            this.topEdge.Location = new Point(2, 15);
            this.topEdge.Name = "topEdge";
            this.topEdge.Size = new Size(256, 1);
            this.topEdge.TabIndex = 17;
            // 
            // leftEdge
            // 
            this.leftEdge.BackColor = Color.OrangeRed;
            this.leftEdge.Location = new Point(23, 2);
            this.leftEdge.Name = "leftEdge";
            this.leftEdge.Size = new Size(1, 256);
            this.leftEdge.TabIndex = 16;
            // 
            // editor
            // 
            this.editor.Cursor = Cursors.Hand;
            this.editor.Location = new Point(2, 2);
            this.editor.Name = "editor";
            this.editor.Size = new Size(256, 256);
            this.editor.TabIndex = 6;
            this.editor.TabStop = false;
            this.editor.MouseDown += this.editor_MouseDown;
            this.editor.MouseMove += this.editor_MouseMove;
            this.editor.MouseUp += this.editor_MouseUp;
            // 
            // separator2
            // 
            this.separator2.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
            this.separator2.ForeColor = SystemColors.HotTrack;
            this.separator2.Location = new Point(12, 80);
            this.separator2.Name = "separator2";
            this.separator2.SeparatorColor = SystemColors.ActiveCaption;
            this.separator2.Size = new Size(260, 18);
            this.separator2.TabIndex = 1;
            this.separator2.Text = "Editor";
            this.separator2.TextDescription = null;
            this.separator2.TextDescriptionForeColor = SystemColors.ControlText;
            this.separator2.TextSubtitle = null;
            this.separator2.TextSubtitleForeColor = SystemColors.MenuHighlight;
            // 
            // separator1
            // 
            this.separator1.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold);
            this.separator1.ForeColor = SystemColors.HotTrack;
            this.separator1.Location = new Point(278, 80);
            this.separator1.Name = "separator1";
            this.separator1.SeparatorColor = SystemColors.ActiveCaption;
            this.separator1.Size = new Size(211, 18);
            this.separator1.TabIndex = 3;
            this.separator1.Text = "Values";
            this.separator1.TextDescription = null;
            this.separator1.TextDescriptionForeColor = SystemColors.ControlText;
            this.separator1.TextSubtitle = null;
            this.separator1.TextSubtitleForeColor = SystemColors.MenuHighlight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(278, 106);
            this.label1.Name = "label1";
            this.label1.Size = new Size(70, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Left Percent:";
            // 
            // leftPercent
            // 
            this.leftPercent.DecimalPlaces = 2;
            this.leftPercent.Location = new Point(373, 104);
            this.leftPercent.Name = "leftPercent";
            this.leftPercent.Size = new Size(116, 22);
            this.leftPercent.TabIndex = 5;
            this.leftPercent.ValueChanged += this.leftPercent_ValueChanged;
            // 
            // rightPercent
            // 
            this.rightPercent.DecimalPlaces = 2;
            this.rightPercent.Location = new Point(373, 160);
            this.rightPercent.Name = "rightPercent";
            this.rightPercent.Size = new Size(116, 22);
            this.rightPercent.TabIndex = 9;
            this.rightPercent.ValueChanged += this.rightPercent_ValueChanged;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(278, 162);
            this.label2.Name = "label2";
            this.label2.Size = new Size(79, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Right Percent:";
            // 
            // bottomPercent
            // 
            this.bottomPercent.DecimalPlaces = 2;
            this.bottomPercent.Location = new Point(373, 188);
            this.bottomPercent.Name = "bottomPercent";
            this.bottomPercent.Size = new Size(116, 22);
            this.bottomPercent.TabIndex = 11;
            this.bottomPercent.ValueChanged += this.bottomPercent_ValueChanged;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(278, 190);
            this.label3.Name = "label3";
            this.label3.Size = new Size(89, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Bottom Percent:";
            // 
            // topPercent
            // 
            this.topPercent.DecimalPlaces = 2;
            this.topPercent.Location = new Point(373, 132);
            this.topPercent.Name = "topPercent";
            this.topPercent.Size = new Size(116, 22);
            this.topPercent.TabIndex = 7;
            this.topPercent.ValueChanged += this.topPercent_ValueChanged;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(278, 134);
            this.label4.Name = "label4";
            this.label4.Size = new Size(69, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Top Percent:";
            // 
            // CompositeImageClippingForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(501, 416);
            this.Controls.Add(this.reset);
            this.Controls.Add(this.bottomPercent);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.topPercent);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.rightPercent);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.leftPercent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.separator1);
            this.Controls.Add(this.separator2);
            this.Controls.Add(this.borderedPanel1);
            this.Controls.Add(this.header1);
            this.Controls.Add(this.footer);
            this.iconography.SetIRFormIcon(this, "16;Selection:X-1.18,Y-32.81,S153;UtilityKnife:S92");
            this.MaximizeBox = false;
            this.Name = "CompositeImageClippingForm";
            this.Text = "Composite Image Editor";
            this.borderedPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.editor).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.leftPercent).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.rightPercent).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bottomPercent).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.topPercent).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
