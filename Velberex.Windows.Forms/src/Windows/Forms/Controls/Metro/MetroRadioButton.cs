/*
 * Draws a radio button by hand: a round check mark, the caption, and an optional word-wrapped
 * description, all coloured from the shared MetroDesignManager theme. Each state change goes
 * through UpdateColors, which picks the pen, brush and colours for that state and invalidates.
 * Those changes are enabled, checked, mouse hover or press, a theme change, and activation of the
 * containing MetroForm. OnPaint only reads those cached values and places them according to
 * CheckAlign. OnParentChanged finds the containing MetroForm and hooks its activation events, so
 * UseDeactivatedStyle can switch themed colours to the deactivated palette while that form is
 * inactive.
 */
using Velberex.Windows.Forms.Metro;
using Velberex.Windows.Forms.Metro.Themes;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Controls.Metro
{
    /// <summary>
    /// Painting is taken over completely through ControlStyles.UserPaint in the constructor, while
    /// checking and click handling stay with the base RadioButton.
    /// </summary>
    [DefaultEvent("CheckedChanged")]
    [DefaultProperty("Text")]
    [ToolboxBitmap(typeof(MetroRadioButton), "ToolboxBitmaps.MetroRadioButton.png")]
    public class MetroRadioButton : RadioButton
    {
        /// <summary>
        /// Diameter of the filled inner dot; OnPaint draws it offset by 2 pixels inside the outer
        /// circle.
        /// </summary>
        private const int CHECK_SIZE = 8;
        /// <summary>
        /// Outer circle extent; the ellipse is drawn CHECK_FULL_SIZE - 1 = 12 pixels wide, so with
        /// the dot at +2 and 8 wide both share the centre at +6.
        /// </summary>
        private const int CHECK_FULL_SIZE = 13;
        /// <summary>
        /// The active* fields are the cache that UpdateColors writes and OnPaint reads; these
        /// initial system values are overwritten by the constructor's UpdateColors call.
        /// </summary>
        private Pen activeBorderPen = SystemPens.ControlDarkDark;
        /// <summary>
        /// Stays null until the first UpdateColors call, which is why the constructor calls it
        /// before any paint can happen.
        /// </summary>
        private Brush activeFillBrush;
        private Color activeTextColor = SystemColors.ControlText;
        private Color activeTextDescriptionColor = SystemColors.MenuHighlight;
        private Color activeFocusColor = SystemColors.HotTrack;
        /// <summary>
        /// Backing value for the hidden BackColor property; OnPaint passes it as the caption's
        /// background colour.
        /// </summary>
        private Color _BackColor = Color.Transparent;
        private MetroColor _TextColor = MetroColor.ControlText;
        private string _TextDescription = "";
        private MetroColor _TextDescriptionColor = MetroColor.AccentSubtitle;
        private Padding _TextDescriptionPadding = new (0, 0, 0, 0);
        /// <summary>
        /// Records that the Activated and Deactivate handlers are attached to MetroForm, so
        /// repeated parent changes within the same form do not subscribe twice.
        /// </summary>
        private bool gotParentMetroForm;
        private System.ComponentModel.IContainer components;

        #region Constructors

        /// <summary>
        /// Order matters: designer defaults are applied first, then the paint styles, then the
        /// theme hook, and finally UpdateColors fills the active* cache for the first paint.
        /// </summary>
        public MetroRadioButton()
        {
            InitializeComponent();
            // SupportsTransparentBackColor lets the Transparent default be used, and
            // OptimizedDoubleBuffer with AllPaintingInWmPaint avoids flicker from the custom
            // OnPaint.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            CheckAlign = ContentAlignment.TopLeft;
            // Static event: it keeps a reference to this control until Dispose removes the
            // handler.
            MetroDesignManager.ThemeChanged += MetroDesignManager_ThemeChanged;
            UpdateColors();
        }

        public event EventHandler CheckAlignChanged;
        protected virtual void OnCheckAlignChanged()
        {
            CheckAlignChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Redeclared so the designer default is TopLeft, the value the constructor assigns,
        /// instead of the base default.
        /// </summary>
        [Category("Appearance")]
        [Description("summary")]
        [DefaultValue(ContentAlignment.TopLeft)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new ContentAlignment CheckAlign { get => base.CheckAlign; set => base.CheckAlign = value; }

        /// <summary>
        /// Hides the base property and keeps the value in _BackColor; the setter does not pass it
        /// to base.BackColor, only repaints and raises BackColorChanged, and only when the value
        /// actually differs.
        /// </summary>
        [Category("Appearance")]
        [Description("The background color of the control.")]
        [DefaultValue(typeof(Color), "Transparent")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new Color BackColor
        {
            get => _BackColor;
            set
            {
                if (_BackColor != value)
                {
                    _BackColor = value;
                    Invalidate();
                    OnBackColorChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler TextColorChanged;
        protected virtual void OnTextColorChanged()
        {
            TextColorChanged?.Invoke(this, EventArgs.Empty);
        }

        [Category("Appearance")]
        [DefaultValue(MetroColor.ControlText)]
        [Description("Determines how dark the active color accent is for the text.")]
        public MetroColor TextColor
        {
            get => _TextColor;
            set
            {
                // Routed through UpdateColors rather than a plain Invalidate because the
                // MetroColor must be resolved to a concrete colour through the theme before
                // painting.
                if (_TextColor != value)
                {
                    _TextColor = value;
                    UpdateColors();
                    OnTextColorChanged();
                }
            }
        }


        [Category("Appearance")]
        [DefaultValue("")]
        [Description("The text to display adjacent to the checkbox.")]
        public event EventHandler TextDescriptionChanged;
        protected virtual void OnTextDescriptionChanged()
        {
            TextDescriptionChanged?.Invoke(this, EventArgs.Empty);
        }

        [Category("Appearance")]
        [DefaultValue("")]
        [Description("The text to display adjacent to the checkbox.")]
        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        public string TextDescription
        {
            get => _TextDescription;
            set
            {
                // A description needs no colour resolution, so a repaint alone is enough here.
                if (_TextDescription != value)
                {
                    _TextDescription = value;
                    Invalidate();
                    OnTextDescriptionChanged();
                }
            }
        }

        public event EventHandler TextDescriptionColorChanged;
        protected virtual void OnTextDescriptionColorChanged()
        {
            TextDescriptionColorChanged?.Invoke(this, EventArgs.Empty);
        }

        [Category("Appearance")]
        [DefaultValue(MetroColor.AccentSubtitle)]
        [Description("Determines how dark the active color accent is for the TextDescription display.")]
        public MetroColor TextDescriptionColor
        {
            get => _TextDescriptionColor;
            set
            {
                // Resolved to activeTextDescriptionColor by UpdateColors on every enabled-state
                // update, whatever the mouse hint.
                if (_TextDescriptionColor != value)
                {
                    _TextDescriptionColor = value;
                    UpdateColors();
                    OnTextDescriptionColorChanged();
                }
            }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Padding), "0,0,0,0")]
        [Description("The padding for the TextDescription property.")]
        public event EventHandler TextDescriptionPaddingChanged;
        protected virtual void OnTextDescriptionPaddingChanged()
        {
            TextDescriptionPaddingChanged?.Invoke(this, EventArgs.Empty);
        }
        [Category("Appearance")]
        [DefaultValue(typeof(Padding), "0,0,0,0")]
        [Description("The padding for the TextDescription property.")]
        public Padding TextDescriptionPadding
        {
            get => _TextDescriptionPadding;
            set
            {
                // Padding only shifts and shrinks the description rectangle computed in OnPaint,
                // so a repaint is enough.
                if (_TextDescriptionPadding != value)
                {
                    _TextDescriptionPadding = value;
                    Invalidate();
                    OnTextDescriptionPaddingChanged();
                }
            }
        }

        /// <summary>
        /// Set and cleared only by OnParentChanged; null while the control is not inside a
        /// MetroForm.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public MetroForm MetroForm { get; private set; }

        /// <summary>
        /// Read by UpdateColors on every themed colour choice; false whenever there is no
        /// MetroForm.
        /// </summary>
        [Category("Appearance")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseDeactivatedStyle { get => MetroForm?.UseDeactivatedStyle ?? false; }

        #endregion

        #region Event Handling

        /// <summary>
        /// FindForm walks up from the new parent, so this also works when the control sits inside
        /// nested containers. Leaving a MetroForm detaches both handlers and resets the flag before
        /// the colours are recomputed.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            var form = FindForm();
            if (form is MetroForm metroForm)
            {
                MetroForm = metroForm;
                if (!gotParentMetroForm)
                {
                    MetroForm.Activated += MetroForm_Activated;
                    MetroForm.Deactivate += MetroForm_Deactivate;
                    gotParentMetroForm = true;
                }
            }
            else
            {
                // The flag check keeps this from removing handlers that were never added.
                if (MetroForm != null && gotParentMetroForm)
                {
                    MetroForm.Activated -= MetroForm_Activated;
                    MetroForm.Deactivate -= MetroForm_Deactivate;
                }
                MetroForm = null;
                gotParentMetroForm = false;
            }
            // Runs in both branches, because gaining or losing a MetroForm changes
            // UseDeactivatedStyle.
            UpdateColors();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateColors();
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            UpdateColors();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            UpdateColors(Hinting.MouseEnter);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            UpdateColors(Hinting.MouseLeave);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            // Only the left button gives pressed colours; other buttons leave the current look
            // unchanged.
            if (mevent.Button == MouseButtons.Left)
            {
                UpdateColors(Hinting.MouseDown);
            }
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            if (mevent.Button != MouseButtons.Left)
            {
                return;
            }
            // Releasing outside the control restores the normal look; releasing inside returns to
            // the hover look, since the pointer is still over it.
            if (ClientRectangle.Contains(mevent.Location))
            {
                UpdateColors(Hinting.MouseEnter);
            }
            else
            {
                UpdateColors(Hinting.MouseLeave);
            }
        }

        /// <summary>
        /// Layout starts from the TopLeft values: the circle at (0,0) and text at x = CHECK_SIZE +
        /// 7 = 15, y = 0. TopLeft has no case below, so it keeps these values. The description is
        /// always placed below the caption line, whatever the alignment.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            InvokePaintBackground(this, e);
            int checkBoxX = 0;
            int checkBoxY = 0;
            int textX = CHECK_SIZE + 7;
            int textY = 0;

            //Get Text Size.
            Size textSize = TextRenderer.MeasureText(Text, Font);
            int centerHeight = Height / 2;
            int centerWidth = Width / 2;
            int halfTextWidth = textSize.Width / 2;
            int halfTextHeight = textSize.Height / 2;

            // Each case moves the circle and caption; for example MiddleLeft in the designer's
            // 18-pixel height gives centerHeight 9 and checkBoxY 3, so the 12-pixel circle spans 3
            // to 15, centred on 9.
            switch (CheckAlign)
            {
                case ContentAlignment.TopCenter:
                    {
                        checkBoxX = (centerWidth) - 4;
                        textX = (centerWidth) - halfTextWidth;
                        textY = CHECK_SIZE + halfTextHeight;
                        break;
                    }
                case ContentAlignment.TopRight:
                    {
                        // With the designer width of 204 this gives checkBoxX 191, so the 12-pixel
                        // circle ends at 203, inside the 204-pixel client area. textX still holds
                        // 15 here, so the caption ends 15 pixels from the right edge.
                        checkBoxX = this.Width - CHECK_SIZE - 5;
                        textX = this.Width - textSize.Width - textX;
                        textY = textY - 1;
                        break;
                    }
                case ContentAlignment.MiddleLeft:
                    {
                        checkBoxY = (centerHeight) - 6;
                        textY = (centerHeight) - halfTextHeight;
                        break;
                    }
                case ContentAlignment.MiddleCenter:
                    {
                        checkBoxX = (centerWidth) - 4;
                        checkBoxY = (centerHeight) - 4;
                        textX = (centerWidth) - halfTextWidth;
                        textY = (centerHeight) - CHECK_SIZE - textSize.Height;
                        break;
                    }
                case ContentAlignment.MiddleRight:
                    {
                        // With width 204 the circle starts at 190, and the caption is placed to
                        // its left with a 4-pixel gap beyond the full circle size.
                        checkBoxX = this.Width - CHECK_FULL_SIZE - 1;
                        checkBoxY = (centerHeight) - 6;
                        textX = this.Width - CHECK_FULL_SIZE - textSize.Width - 4;
                        textY = (centerHeight) - (halfTextHeight) - 1;
                        break;
                    }
                case ContentAlignment.BottomLeft:
                    {
                        checkBoxY = this.Height - 14;
                        textY = this.Height - textSize.Height - 1;
                        break;
                    }
                case ContentAlignment.BottomCenter:
                    {
                        checkBoxX = (centerWidth) - 6;
                        checkBoxY = this.Height - 14;
                        textX = (centerWidth) - halfTextWidth;
                        textY = this.Height - CHECK_FULL_SIZE - textSize.Height - 5;
                        break;
                    }
                case ContentAlignment.BottomRight:
                    {
                        checkBoxX = this.Width - CHECK_FULL_SIZE - 1;
                        checkBoxY = this.Height - 14;
                        textX = this.Width - CHECK_FULL_SIZE - textSize.Width - 4;
                        textY = this.Height - textSize.Height - 3;
                        break;
                    }
            }
            //Draw Checkbox
            e.Graphics.DrawEllipse(activeBorderPen, checkBoxX, checkBoxY, CHECK_FULL_SIZE - 1, CHECK_FULL_SIZE - 1);
            e.Graphics.FillEllipse(activeFillBrush, checkBoxX + 2, checkBoxY + 2, CHECK_SIZE, CHECK_SIZE);
            //Draw Text
            if (Text.Populated())
            {
                TextRenderer.DrawText(e.Graphics, Text, this.Font, new Point(textX, textY), activeTextColor, this.BackColor);
            }
            //Draw TextDescription
            Rectangle textDescriptionBounds = new (textX + TextDescriptionPadding.Left - TextDescriptionPadding.Right, halfTextHeight + CHECK_SIZE + 1 + TextDescriptionPadding.Top, (this.Width - CHECK_SIZE - 4) - TextDescriptionPadding.Right - TextDescriptionPadding.Left, this.Height - (halfTextHeight) - CHECK_SIZE - TextDescriptionPadding.Bottom);
            if (TextDescription.Populated())
            {
                TextRenderer.DrawText(e.Graphics, TextDescription, this.Font, textDescriptionBounds, activeTextDescriptionColor, Color.Transparent, TextFormatFlags.WordBreak);
            }
            // The dotted focus border appears only when the control has focus and keyboard cues
            // are shown.
            if (ShowKeyboardCues && ContainsFocus)
            {
                if (TextDescription.Populated())
                {
                    // Measured inside the same bounds with WordBreak, so the focus box height
                    // matches the wrapped lines actually drawn.
                    Size textDescriptionSize = TextRenderer.MeasureText(TextDescription, Font, new Size(textDescriptionBounds.Width, textDescriptionBounds.Height), TextFormatFlags.WordBreak);
                    // The box starts at x = CHECK_SIZE + 8 = 16 and covers the wider of the two
                    // texts and their combined height plus 4.
                    ControlPaint.DrawBorder(e.Graphics, new Rectangle(CHECK_SIZE + 8, 0, Math.Max(textSize.Width, textDescriptionSize.Width), textSize.Height + textDescriptionSize.Height + 4), activeFocusColor, ButtonBorderStyle.Dotted);
                }
                else
                {
                    ControlPaint.DrawBorder(e.Graphics, new Rectangle(CHECK_SIZE + 8, textY, textSize.Width - CHECK_SIZE + 4, textSize.Height), activeFocusColor, ButtonBorderStyle.Dotted);
                }
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Activation and deactivation of the MetroForm flip UseDeactivatedStyle, so the colours
        /// are recomputed without a mouse hint.
        /// </summary>
        void MetroForm_Activated(object sender, EventArgs e)
        {
            UpdateColors();
        }

        void MetroForm_Deactivate(object sender, EventArgs e)
        {
            UpdateColors();
        }

        void MetroDesignManager_ThemeChanged(object sender, ThemeChangedEventArgs e)
        {
            UpdateColors();
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Computes the whole active* cache from Enabled, Checked, the hint and
        /// UseDeactivatedStyle, then invalidates. MouseLeave and None both fall to the normal
        /// branch. The pressed and hover branches leave activeTextColor at its last normal or
        /// disabled value.
        /// </summary>
        public void UpdateColors(Hinting hint = Hinting.None, bool updateParentIfRequired = false)
        {
            // Re-running OnParentChanged calls this method again with default arguments, so the
            // recursion stops after one level.
            if (updateParentIfRequired && MetroForm == null)
            {
                OnParentChanged(EventArgs.Empty);
            }
            // Disabled colours come from system colours rather than the theme, and the hint is
            // ignored; the checked dot is ControlDark at alpha 180.
            if (Enabled == false)
            {
                if (Checked)
                {
                    activeFillBrush = System.Drawing.Color.FromArgb(180, SystemColors.ControlDark).ToBrush(true);
                }
                else
                {
                    activeFillBrush = Brushes.Transparent;
                }
                activeBorderPen = System.Drawing.Color.FromArgb(100, SystemColors.ActiveBorder).ToPen(fixedBrush: true);
                activeTextColor = SystemColors.ControlDarkDark;
                activeTextDescriptionColor = SystemColors.ControlDark;
                activeFocusColor = SystemColors.ControlDarkDark;
            }
            else
            {
                // The description colour does not depend on the mouse hint, so it is set once
                // ahead of the hint branches.
                activeTextDescriptionColor = UseDeactivatedStyle ? MetroDesignManager.Theme.GetColor(this, MetroColor.DeactivatedSubtitle) : MetroDesignManager.Theme.GetColor(this, _TextDescriptionColor);
                if (hint == Hinting.MouseDown)
                {
                    if (Checked)
                    {
                        activeFillBrush = UseDeactivatedStyle ? MetroDesignManager.Theme.DeactivatedSubtitleText.BackBrush : MetroDesignManager.Theme.SubtitleText.BackBrush;
                    }
                    else
                    {
                        activeFillBrush = System.Drawing.Color.FromArgb(200, UseDeactivatedStyle ? MetroDesignManager.Theme.DeactivatedAccent.Light4 : MetroDesignManager.Theme.Accent.Light4).ToBrush(fixedBrush: true);
                    }
                    activeBorderPen = UseDeactivatedStyle ? MetroDesignManager.Theme.DeactivatedAccent.Dark2.ToPen(fixedBrush: true) : MetroDesignManager.Theme.Accent.Dark2.ToPen(fixedBrush: true);
                    activeFocusColor = UseDeactivatedStyle ? MetroDesignManager.Theme.DeactivatedAccent.Light4 : MetroDesignManager.Theme.Accent.Light4;
                }
                else if (hint == Hinting.MouseEnter)
                {

                    if (Checked)
                    {
                        activeFillBrush = UseDeactivatedStyle ? MetroDesignManager.Theme.DeactivatedAccent.Light3.ToBrush(true) : MetroDesignManager.Theme.Accent.Light3.ToBrush(true);
                    }
                    else
                    {
                        activeFillBrush = System.Drawing.Color.FromArgb(200, UseDeactivatedStyle ? MetroDesignManager.Theme.DeactivatedAccent.Light7 : MetroDesignManager.Theme.Accent.Light7).ToBrush(fixedBrush: true);
                    }
                    // Only the non-deactivated border gets alpha 250; the deactivated one uses the
                    // theme pen as is.
                    activeBorderPen = UseDeactivatedStyle ? MetroDesignManager.Theme.DeactivatedSubtitleText.BackPen : System.Drawing.Color.FromArgb(250, MetroDesignManager.Theme.SubtitleText.BackColor).ToPen(fixedBrush: true);
                    activeFocusColor = UseDeactivatedStyle ? MetroDesignManager.Theme.DeactivatedAccent.Light4 : MetroDesignManager.Theme.Accent.Light4;
                }
                else
                {
                    // The normal state uses the subtitle colour at alpha 160 for the border and is
                    // the only enabled branch that resolves the caption colour from TextColor.
                    activeBorderPen = System.Drawing.Color.FromArgb(160, UseDeactivatedStyle ? MetroDesignManager.Theme.DeactivatedSubtitleText.BackColor : MetroDesignManager.Theme.SubtitleText.BackColor).ToPen(fixedBrush: true);
                    activeTextColor = UseDeactivatedStyle ? MetroDesignManager.Theme.DeactivatedControlText.Light2 : MetroDesignManager.Theme.GetColor(this, _TextColor);
                    activeFocusColor = UseDeactivatedStyle ? MetroDesignManager.Theme.DeactivatedAccent.Light3 : MetroDesignManager.Theme.Accent.Light4;
                    if (Checked)
                    {
                        activeFillBrush = UseDeactivatedStyle ? MetroDesignManager.Theme.DeactivatedAccent.Light4.ToBrush(true) : MetroDesignManager.Theme.Accent.Light4.ToBrush(true);
                    }
                    else
                    {
                        activeFillBrush = Brushes.Transparent;
                    }
                }
            }
            Invalidate();
        }

        #endregion

        /// <summary>
        /// The static ThemeChanged handler is removed whatever the disposing flag, so the theme
        /// manager no longer references this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            MetroDesignManager.ThemeChanged -= MetroDesignManager_ThemeChanged;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
#pragma warning disable CS0108
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MetroRadioButton
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Size = new System.Drawing.Size(204, 18);
            this.UseVisualStyleBackColor = false;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
