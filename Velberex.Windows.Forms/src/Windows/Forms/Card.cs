/*
 * A white Panel-based card with an optional gray title label, plus thin gray strips along its
 * right and bottom edges that follow resizes through their anchors. Setting Text calls UpdateText
 * to show or hide the title. SizeInner and RectangleInner measure the content area from the
 * strips' positions and reserve a 25 px top band only while a title is set. preview_Click raises
 * ImageClicked through OnImageClicked.
 */
using System.ComponentModel;


namespace Velberex.Windows.Forms
{
    [DefaultEvent("ImageClicked")]
    public partial class Card : Panel
    {
        #region [Designer]

        private IContainer components;
        private Label label;

        /// <summary>
        /// Its Left is the right bound for SizeInner. With the default 208x214 size, Left is 206,
        /// so the inner width is 206 - 14 = 192.
        /// </summary>
        private Panel rightEdge;
        /// <summary>
        /// Its Top is the lower bound for SizeInner. With Top at 212, the inner height is 198
        /// without a title and 180 with one.
        /// </summary>
        private Panel bottomEdge;
        /// <summary>
        /// panel3 and panel4 fill, in the Control colour, the 4 px gaps left of the bottom strip
        /// and above the right strip.
        /// </summary>
        private Panel panel3;
        private Panel panel4;

        #endregion
        #region [Fields]

        /* Private Variables */

        // Text
        private string _Text = "";

        #endregion
        #region [Constructors]

        public Card()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the designer's "[Label]" placeholder is hidden
            // while Text is still empty.
            UpdateText();
        }

        #endregion
        #region [Methods]

        #region [Event]

        /// <summary>
        /// The designer offers this event by default because of the DefaultEvent attribute. It is
        /// raised only through OnImageClicked.
        /// </summary>
        public event EventHandler ImageClicked;

        protected void OnImageClicked()
        {
            ImageClicked?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #endregion
    }
}

#region [2.Editing]
namespace Velberex.Windows.Forms
{
    partial class Card
    {
        #region [Properties]

        // Size
        [Description("Gets or sets the inner size."), Category("Appearance"), Browsable(true), DisplayName("SizeInner (Helper)"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size SizeInner
        {
            // The inner area leaves a 7 px margin on each side and, when a title is shown, a 25 px
            // band at the top instead of the top margin.
            get { return _Text.Populated()? new Size(rightEdge.Left - 14, bottomEdge.Top - 25 - 7) : new Size(rightEdge.Left - 14, bottomEdge.Top - 14); }
            set
            {
                // The outer size adds the margins and the edge strip. With a title, an inner size
                // of 100x50 and 2 px edges gives Width 116 and Height 84.
                if (_Text.Populated())
                {
                    Width = value.Width + 14 + rightEdge.Width;
                    Height = value.Height + 25 + 7 + bottomEdge.Height;
                }

                else
                {
                    Width = value.Width + 14 + rightEdge.Width;
                    Height = value.Height + 14 + bottomEdge.Height;
                }
            }
        }

        // Rectangle
        [Browsable(false)]
        public Rectangle RectangleInner => _Text.Populated()? new Rectangle(7, 25, SizeInner.Width, SizeInner.Height) : new Rectangle(7, 7, SizeInner.Width, SizeInner.Height);

        // Text
        [Category("Appearance"), DefaultValue(""), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("The text used by the control. If no text is set there will be not title.")]
        public override string Text
        {
            get { return _Text; }
            set
            {
                // Only a real change updates the label and raises TextChanged, so assigning the
                // same string raises nothing.
                if (_Text != value)
                {
                    _Text = value;
                    UpdateText();
                    // TextChanged is raised after the label is updated, so handlers already see
                    // the new title state.
                    OnTextChanged(new EventArgs());
                }
            }
        }
        /// <summary>
        /// UpdateText reads the label, so it may run only after InitializeComponent has created it.
        /// </summary>
        private void UpdateText()
        {
            // With no title the label is hidden and emptied, and RectangleInner starts the content
            // at y = 7 instead of 25.
            if (_Text.Populated())
            {
                label.Visible = true;
                label.Text = _Text;
            }
            else
            {
                label.Visible = false;
                label.Text = string.Empty;
            }
        }

        #endregion
        #region [Methods]

        #region [Event Handlers]

        // Layout
        protected override void OnResize(EventArgs e)
        {
            // The edge strips follow size changes through their anchors, so nothing is recomputed
            // here.
            base.OnResize(e);
        }

        /// <summary>
        /// Any click routed here raises ImageClicked, whatever the sender.
        /// </summary>
        private void preview_Click(object sender, EventArgs e)
        {
            OnImageClicked();
        }

        #endregion

        #endregion
    }
}

#region [Designer]

// Standard Code
namespace Velberex.Windows.Forms
{
    partial class Card
    {

        #region [Methods]

        protected override void Dispose(bool disposing)
        {
            // Child controls are disposed by base.Dispose. Only the components container is
            // released here, and only when disposing is true.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        /// <summary>
        /// SuspendLayout and ResumeLayout wrap the setup so layout runs once, after every child has
        /// been added and the 208x214 size is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.label = new System.Windows.Forms.Label();
            this.rightEdge = new System.Windows.Forms.Panel();
            this.bottomEdge = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.ForeColor = System.Drawing.Color.Gray;
            this.label.Location = new System.Drawing.Point(4, 5);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(40, 13);
            this.label.TabIndex = 1;
            this.label.Text = "[Label]";
            // 
            // rightEdge
            // 
            this.rightEdge.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Right)));
            this.rightEdge.BackColor = System.Drawing.Color.Gainsboro;
            this.rightEdge.Location = new System.Drawing.Point(206, 4);
            this.rightEdge.Name = "rightEdge";
            this.rightEdge.Size = new System.Drawing.Size(2, 210);
            this.rightEdge.TabIndex = 3;
            // 
            // bottomEdge
            // 
            this.bottomEdge.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.bottomEdge.BackColor = System.Drawing.Color.Gainsboro;
            this.bottomEdge.Location = new System.Drawing.Point(4, 212);
            this.bottomEdge.Name = "bottomEdge";
            this.bottomEdge.Size = new System.Drawing.Size(203, 2);
            this.bottomEdge.TabIndex = 5;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.panel3.BackColor = System.Drawing.SystemColors.Control;
            this.panel3.Location = new System.Drawing.Point(0, 212);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(4, 2);
            this.panel3.TabIndex = 6;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.Location = new System.Drawing.Point(206, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(2, 4);
            this.panel4.TabIndex = 7;
            // 
            // ImageCardControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.bottomEdge);
            this.Controls.Add(this.rightEdge);
            this.Controls.Add(this.label);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "ImageCardControl";
            this.Size = new System.Drawing.Size(208, 214);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}

#endregion

#endregion
