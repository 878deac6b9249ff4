/*
 * Shows a drop-down panel of eight toggle buttons, one for each edge and corner, and uses it to
 * edit a SizingDirection flag set. The constructor stores the starting value in Directions. On
 * Load the buttons are set from its bits, and only then is userFired raised. After that, each
 * button's CheckedChanged handler sets or clears its own bit. The None button and the set-all link
 * both go through SetSizers, which toggles every button and then assigns Directions as a whole,
 * and MetroFormSizeDirectionsEditor reads Directions once the drop-down closes.
 */
using System;
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Metro.UITypeEditors
{
    /// <summary>
    /// Allows interactive design of sizing directions.
    /// </summary>
    [System.ComponentModel.DefaultProperty("")]
    [System.ComponentModel.ToolboxItem(false)]
    public class MetroFormSizeDirections : UserControl
    {
        private System.Windows.Forms.Design.IWindowsFormsEditorService editorService;
        /// <summary>
        /// Stays false until Load has copied Directions onto the buttons. While it is false, every
        /// CheckedChanged handler returns at once, so setting Checked from code during setup cannot
        /// rewrite Directions.
        /// </summary>
        private bool userFired;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkTopLeft;
        private IconographyProvider iconographyProvider;
        private System.Windows.Forms.CheckBox chkTopRight;
        private System.Windows.Forms.CheckBox chkTop;
        private System.Windows.Forms.CheckBox chkBottom;
        private System.Windows.Forms.CheckBox chkBottomRight;
        private System.Windows.Forms.CheckBox chkBottomLeft;
        private System.Windows.Forms.CheckBox chkLeft;
        private System.Windows.Forms.CheckBox chkRight;
        private System.Windows.Forms.Button cmdNone;
        private System.Windows.Forms.LinkLabel lnkAll;

        #region Constructors

        /// <summary>
        /// Create and initialize a new instance of the <see cref="MetroFormSizeDirections"/> class.
        /// </summary>
        /// <param name="directions">The existing value for directions.</param>
        /// <param name="editorService">The editor service hosting the control.</param>
        public MetroFormSizeDirections(SizingDirection directions, System.Windows.Forms.Design.IWindowsFormsEditorService editorService)
        {
            // Must run first because it creates the buttons and hooks up their handlers.
            // Directions is assigned afterwards and is only read on Load, so no button reflects
            // the value yet.
            InitializeComponent();
            Directions = directions;
            this.editorService = editorService;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the current <see cref="SizingDirection"/> value.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(SizingDirection), "None")]
        [System.ComponentModel.Category("Appearance")]
        public SizingDirection Directions { get; set; }

        #endregion

        /// <summary>
        /// Setup the form to mirror the current settings.
        /// </summary>
        private void MetroFormSizeDirections_Load(object sender, EventArgs e)
        {
            //Setup the form to mirror the current settings.
            if (Directions != SizingDirection.None)
            {
                // Each flag is a single bit, so masking and comparing tests that bit alone. For
                // Directions = Up | Right (5), only chkTop and chkRight come out checked. When
                // Directions is None the whole block is skipped and every button keeps its
                // unchecked default.
                chkTop.Checked = (Directions & SizingDirection.Up) == SizingDirection.Up;
                chkTopRight.Checked = (Directions & SizingDirection.UpRight) == SizingDirection.UpRight;
                chkRight.Checked = (Directions & SizingDirection.Right) == SizingDirection.Right;
                chkBottomRight.Checked = (Directions & SizingDirection.DownRight) == SizingDirection.DownRight;
                chkBottom.Checked = (Directions & SizingDirection.Down) == SizingDirection.Down;
                chkBottomLeft.Checked = (Directions & SizingDirection.DownLeft) == SizingDirection.DownLeft;
                chkLeft.Checked = (Directions & SizingDirection.Left) == SizingDirection.Left;
                chkTopLeft.Checked = (Directions & SizingDirection.UpLeft) == SizingDirection.UpLeft;
            }

            // Set last so that the Checked assignments above do not reach the handlers' bit
            // updates.
            userFired = true;
        }

        /// <summary>
        /// Change to sizing in the Up direction.
        /// </summary>
        private void chkTop_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores changes raised while Load is copying the value onto the buttons.
            if (!userFired) return;

            // Sets or clears only the Up bit and leaves the others alone. With Directions = 5,
            // unchecking gives 5 & ~1 = 4, which is Right alone. The seven handlers below follow
            // the same pattern, each for its own flag.
            if (chkTop.Checked)
                Directions |= SizingDirection.Up;
            else
                Directions &= ~SizingDirection.Up;
        }

        /// <summary>
        /// Change to sizing in the UpRight direction.
        /// </summary>
        private void chkTopRight_CheckedChanged(object sender, EventArgs e)
        {
            // Same guard and single-bit toggle as above, here for UpRight (2).
            if (!userFired) return;

            if (chkTopRight.Checked)
                Directions |= SizingDirection.UpRight;
            else
                Directions &= ~SizingDirection.UpRight;
        }

        /// <summary>
        /// Change to sizing in the Right direction.
        /// </summary>
        private void chkRight_CheckedChanged(object sender, EventArgs e)
        {
            if (!userFired) return;

            if (chkRight.Checked)
                Directions |= SizingDirection.Right;
            else
                Directions &= ~SizingDirection.Right;
        }

        /// <summary>
        /// Change to sizing in the DownRight direction.
        /// </summary>
        private void chkBottomRight_CheckedChanged(object sender, EventArgs e)
        {
            if (!userFired) return;

            if (chkBottomRight.Checked)
                Directions |= SizingDirection.DownRight;
            else
                Directions &= ~SizingDirection.DownRight;
        }

        /// <summary>
        /// Change to sizing in the Down direction.
        /// </summary>
        private void chkBottom_CheckedChanged(object sender, EventArgs e)
        {
            if (!userFired) return;

            if (chkBottom.Checked)
                Directions |= SizingDirection.Down;
            else
                Directions &= ~SizingDirection.Down;
        }

        /// <summary>
        /// Change to sizing in the DownLeft direction.
        /// </summary>
        private void chkBottomLeft_CheckedChanged(object sender, EventArgs e)
        {
            if (!userFired) return;

            if (chkBottomLeft.Checked)
                Directions |= SizingDirection.DownLeft;
            else
                Directions &= ~SizingDirection.DownLeft;
        }

        /// <summary>
        /// Change to sizing in the Left direction.
        /// </summary>
        private void chkLeft_CheckedChanged(object sender, EventArgs e)
        {
            if (!userFired) return;

            if (chkLeft.Checked)
                Directions |= SizingDirection.Left;
            else
                Directions &= ~SizingDirection.Left;
        }

        /// <summary>
        /// Change to sizing in the UpLeft direction.
        /// </summary>
        private void chkTopLeft_CheckedChanged(object sender, EventArgs e)
        {
            // Last handler of the eight; UpLeft is the highest flag, 128.
            if (!userFired) return;

            if (chkTopLeft.Checked)
                Directions |= SizingDirection.UpLeft;
            else
                Directions &= ~SizingDirection.UpLeft;
        }

        /// <summary>
        /// Set the settings to None.
        /// </summary>
        private void cmdNone_Click(object sender, EventArgs e)
        {
            // Unchecks every button and leaves Directions as None.
            SetSizers(false);
        }

        /// <summary>
        /// Quickly enable all directions.
        /// </summary>
        private void lnkAll_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Checks every button and leaves Directions holding all eight flags.
            SetSizers(true);
        }

        /// <summary>
        /// Quickly set or reset all directions.
        /// </summary>
        /// <param name="enableAll">true to set all directions; false to reset all directions.</param>
        public void SetSizers(bool enableAll)
        {
            // Once userFired is set, each assignment that actually changes a button fires its
            // handler, which toggles one bit. A button already in the target state fires nothing.
            chkTop.Checked = enableAll;
            chkTopRight.Checked = enableAll;
            chkRight.Checked = enableAll;
            chkBottomRight.Checked = enableAll;
            chkBottom.Checked = enableAll;
            chkBottomLeft.Checked = enableAll;
            chkLeft.Checked = enableAll;
            chkTopLeft.Checked = enableAll;

            // This final assignment fixes the whole value no matter which handlers ran, so the
            // result is correct even if SetSizers is called before Load. All eight flags together
            // equal 255.
            Directions = enableAll
                ? SizingDirection.Up | SizingDirection.UpRight | SizingDirection.Right |
                  SizingDirection.DownRight | SizingDirection.Down | SizingDirection.DownLeft |
                  SizingDirection.Left | SizingDirection.UpLeft
                : SizingDirection.None;
        }

        /// <summary>
        /// Lays out a 126 by 130 ring: 22 by 24 buttons in the corners, 82-wide bars along the top
        /// and bottom, and 82-high bars down the sides between them. The None button and the
        /// set-all link sit in the middle. The anchors pin each button to its edges so the ring
        /// stretches if the control is resized. Each CheckedChanged event is wired to its handler
        /// here, and the control's Load event to the method that copies Directions onto the
        /// buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chkTopLeft = new System.Windows.Forms.CheckBox();
            this.chkTopRight = new System.Windows.Forms.CheckBox();
            this.chkTop = new System.Windows.Forms.CheckBox();
            this.chkBottom = new System.Windows.Forms.CheckBox();
            this.chkBottomRight = new System.Windows.Forms.CheckBox();
            this.chkBottomLeft = new System.Windows.Forms.CheckBox();
            this.chkLeft = new System.Windows.Forms.CheckBox();
            this.chkRight = new System.Windows.Forms.CheckBox();
            this.cmdNone = new System.Windows.Forms.Button();
            this.iconographyProvider = new IconographyProvider(this.components);
            this.lnkAll = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // chkTopLeft
            // 
            this.chkTopLeft.Appearance = System.Windows.Forms.Appearance.Button;
            this.iconographyProvider.SetIRCheckBoxImage(this.chkTopLeft, "16;ArrowUpLeft");
            this.chkTopLeft.Location = new System.Drawing.Point(0, 0);
            this.chkTopLeft.Name = "chkTopLeft";
            this.chkTopLeft.Size = new System.Drawing.Size(22, 24);
            this.chkTopLeft.TabIndex = 1;
            this.chkTopLeft.UseVisualStyleBackColor = true;
            this.chkTopLeft.CheckedChanged += new System.EventHandler(this.chkTopLeft_CheckedChanged);
            // 
            // chkTopRight
            // 
            this.chkTopRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkTopRight.Appearance = System.Windows.Forms.Appearance.Button;
            this.iconographyProvider.SetIRCheckBoxImage(this.chkTopRight, "16;ArrowUpRight");
            this.chkTopRight.Location = new System.Drawing.Point(104, 0);
            this.chkTopRight.Name = "chkTopRight";
            this.chkTopRight.Size = new System.Drawing.Size(22, 24);
            this.chkTopRight.TabIndex = 2;
            this.chkTopRight.UseVisualStyleBackColor = true;
            this.chkTopRight.CheckedChanged += new System.EventHandler(this.chkTopRight_CheckedChanged);
            // 
            // chkTop
            // 
            this.chkTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chkTop.Appearance = System.Windows.Forms.Appearance.Button;
            this.iconographyProvider.SetIRCheckBoxImage(this.chkTop, "16;ArrowUp");
            this.chkTop.Location = new System.Drawing.Point(22, 0);
            this.chkTop.Name = "chkTop";
            this.chkTop.Size = new System.Drawing.Size(82, 24);
            this.chkTop.TabIndex = 3;
            this.chkTop.UseVisualStyleBackColor = true;
            this.chkTop.CheckedChanged += new System.EventHandler(this.chkTop_CheckedChanged);
            // 
            // chkBottom
            // 
            this.chkBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chkBottom.Appearance = System.Windows.Forms.Appearance.Button;
            this.iconographyProvider.SetIRCheckBoxImage(this.chkBottom, "16;ArrowDown");
            this.chkBottom.Location = new System.Drawing.Point(22, 106);
            this.chkBottom.Name = "chkBottom";
            this.chkBottom.Size = new System.Drawing.Size(82, 24);
            this.chkBottom.TabIndex = 4;
            this.chkBottom.UseVisualStyleBackColor = true;
            this.chkBottom.CheckedChanged += new System.EventHandler(this.chkBottom_CheckedChanged);
            // 
            // chkBottomRight
            // 
            this.chkBottomRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkBottomRight.Appearance = System.Windows.Forms.Appearance.Button;
            this.iconographyProvider.SetIRCheckBoxImage(this.chkBottomRight, "16;ArrowDownRight");
            this.chkBottomRight.Location = new System.Drawing.Point(104, 106);
            this.chkBottomRight.Name = "chkBottomRight";
            this.chkBottomRight.Size = new System.Drawing.Size(22, 24);
            this.chkBottomRight.TabIndex = 5;
            this.chkBottomRight.UseVisualStyleBackColor = true;
            this.chkBottomRight.CheckedChanged += new System.EventHandler(this.chkBottomRight_CheckedChanged);
            // 
            // chkBottomLeft
            // 
            this.chkBottomLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkBottomLeft.Appearance = System.Windows.Forms.Appearance.Button;
            this.iconographyProvider.SetIRCheckBoxImage(this.chkBottomLeft, "16;ArrowDownLeft");
            this.chkBottomLeft.Location = new System.Drawing.Point(0, 106);
            this.chkBottomLeft.Name = "chkBottomLeft";
            this.chkBottomLeft.Size = new System.Drawing.Size(22, 24);
            this.chkBottomLeft.TabIndex = 6;
            this.chkBottomLeft.UseVisualStyleBackColor = true;
            this.chkBottomLeft.CheckedChanged += new System.EventHandler(this.chkBottomLeft_CheckedChanged);
            // 
            // chkLeft
            // 
            this.chkLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.chkLeft.Appearance = System.Windows.Forms.Appearance.Button;
            this.iconographyProvider.SetIRCheckBoxImage(this.chkLeft, "16;ArrowLeft");
            this.chkLeft.Location = new System.Drawing.Point(0, 24);
            this.chkLeft.Name = "chkLeft";
            this.chkLeft.Size = new System.Drawing.Size(22, 82);
            this.chkLeft.TabIndex = 7;
            this.chkLeft.UseVisualStyleBackColor = true;
            this.chkLeft.CheckedChanged += new System.EventHandler(this.chkLeft_CheckedChanged);
            // 
            // chkRight
            // 
            this.chkRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.chkRight.Appearance = System.Windows.Forms.Appearance.Button;
            this.iconographyProvider.SetIRCheckBoxImage(this.chkRight, "16;ArrowRight");
            this.chkRight.Location = new System.Drawing.Point(104, 24);
            this.chkRight.Name = "chkRight";
            this.chkRight.Size = new System.Drawing.Size(22, 82);
            this.chkRight.TabIndex = 8;
            this.chkRight.UseVisualStyleBackColor = true;
            this.chkRight.CheckedChanged += new System.EventHandler(this.chkRight_CheckedChanged);
            // 
            // cmdNone
            // 
            this.cmdNone.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdNone.Location = new System.Drawing.Point(32, 33);
            this.cmdNone.Name = "cmdNone";
            this.cmdNone.Size = new System.Drawing.Size(63, 48);
            this.cmdNone.TabIndex = 0;
            this.cmdNone.Text = "no\r\nsizing";
            this.cmdNone.UseVisualStyleBackColor = true;
            this.cmdNone.Click += new System.EventHandler(this.cmdNone_Click);
            // 
            // lnkAll
            // 
            this.lnkAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lnkAll.AutoSize = true;
            this.lnkAll.Location = new System.Drawing.Point(45, 84);
            this.lnkAll.Name = "lnkAll";
            this.lnkAll.Size = new System.Drawing.Size(37, 13);
            this.lnkAll.TabIndex = 9;
            this.lnkAll.TabStop = true;
            this.lnkAll.Text = "set all";
            this.lnkAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAll_LinkClicked);
            // 
            // MetroFormSizeDirections
            // 
            this.Controls.Add(this.lnkAll);
            this.Controls.Add(this.cmdNone);
            this.Controls.Add(this.chkRight);
            this.Controls.Add(this.chkLeft);
            this.Controls.Add(this.chkBottom);
            this.Controls.Add(this.chkBottomRight);
            this.Controls.Add(this.chkBottomLeft);
            this.Controls.Add(this.chkTop);
            this.Controls.Add(this.chkTopRight);
            this.Controls.Add(this.chkTopLeft);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MetroFormSizeDirections";
            this.Size = new System.Drawing.Size(126, 130);
            this.Load += new System.EventHandler(this.MetroFormSizeDirections_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// The edges and corners a window may be sized from, as a set. (The WindowSizer's sequential
    /// <see cref="Velberex.Windows.Forms.SizingDirection"/> names a single direction.)
    /// </summary>
    [Flags]
    public enum SizingDirection { None = 0, Up = 1, UpRight = 2, Right = 4, DownRight = 8, Down = 16, DownLeft = 32, Left = 64, UpLeft = 128 }
}
