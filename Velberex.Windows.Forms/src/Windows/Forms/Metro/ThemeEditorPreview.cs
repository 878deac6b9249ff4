/*
 * Shows a dialog of sample controls in their themed states (unchecked, indeterminate, checked and
 * disabled), a split-menu button and labels. The constructor must run InitializeComponent first,
 * which builds and places every control and wires the Load and footer handlers. On Load, a
 * separator and a toggle button are added to the title-bar button strip. Clicking that toggle sets
 * ShowActivationState. The footer's close button closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Velberex.Windows.Forms.Controls.Metro;

namespace Velberex.Windows.Forms.Metro
{
    public class ThemeEditorPreview : MetroForm
    {
        /// <summary>
        /// Created in the Load handler, not in InitializeComponent; its Checked state is the only
        /// record of whether deactivation is being simulated.
        /// </summary>
        private TextWindowButton disabledStateWindowButton;

        private IContainer components;
        private MetroButton metroButton1;
        private MetroCheckBox metroCheckBox1;
        private MetroCheckBox chkControls_CheckBoxIntermediate;
        private MetroCheckBox metroCheckBox3;
        private MetroFooter metroFooter;
        private Separator separator1;
        private MetroRadioButton metroRadioButton1;
        private MetroRadioButton metroRadioButton2;
        private MetroButton metroButton2;
        private MetroHeader metroHeader1;
        private MetroLabel metroLabel1;
        private MetroLinkLabel metroLinkLabel1;
        private MetroCheckBox metroCheckBox2;
        private MetroRadioButton metroRadioButton3;
        private ContextMenuStrip ctxSplitMenu;
        private ToolStripMenuItem firstMenuItemToolStripMenuItem;
        private ToolStripMenuItem secondWithSubItemsToolStripMenuItem;
        private ToolStripMenuItem firstSubItemToolStripMenuItem;
        private ToolStripMenuItem secondSubItemToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem thirdAfterSeparatorToolStripMenuItem;
        private ToolStripMenuItem fourthCheckedToolStripMenuItem;

        public ThemeEditorPreview(ThemeEditor parent)
        {
            this.InitializeComponent();

            this.ParentThemeEditor = parent;
        }

        public ThemeEditor ParentThemeEditor { get; set; }

        private void ThemeEditorPreview_Load(object sender, EventArgs e)
        {
            this.disabledStateWindowButton = new TextWindowButton("SHOW DISABLED", "Simulate the window being deactivated");
            this.disabledStateWindowButton.Click += this.disabledStateWindowButton_Click;

            // Inserting at index 3 requires the strip to already hold at least three buttons when
            // Load runs.
            this.GetWindowButtonsControl().Buttons.Insert(3, new SeparatorWindowButton());
            this.GetWindowButtonsControl().Buttons.Add(this.disabledStateWindowButton);
            this.GetWindowButtonsControl().FindButton(typeof(MinimizeWindowButton), null).Responsive = false;
        }

        private void disabledStateWindowButton_Click(object sender, EventArgs e)
        {
            // The toggle flips first and ShowActivationState then copies it, so the first click
            // goes from false to true, matching the false set in InitializeComponent.
            this.disabledStateWindowButton.Checked = !this.disabledStateWindowButton.Checked;
            this.ShowActivationState = this.disabledStateWindowButton.Checked;
        }

        private void metroFooter_OkayClicked(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The container is disposed only on explicit disposal; it owns ctxSplitMenu, so the menu
        /// goes with it before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ThemeEditorPreview));
            this.metroButton1 = new MetroButton();
            this.metroCheckBox1 = new MetroCheckBox();
            this.chkControls_CheckBoxIntermediate = new MetroCheckBox();
            this.metroCheckBox3 = new MetroCheckBox();
            this.metroFooter = new MetroFooter();
            this.separator1 = new Separator();
            this.metroRadioButton1 = new MetroRadioButton();
            this.metroRadioButton2 = new MetroRadioButton();
            this.metroButton2 = new MetroButton();
            this.ctxSplitMenu = new ContextMenuStrip(this.components);
            this.firstMenuItemToolStripMenuItem = new ToolStripMenuItem();
            this.secondWithSubItemsToolStripMenuItem = new ToolStripMenuItem();
            this.firstSubItemToolStripMenuItem = new ToolStripMenuItem();
            this.secondSubItemToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.thirdAfterSeparatorToolStripMenuItem = new ToolStripMenuItem();
            this.fourthCheckedToolStripMenuItem = new ToolStripMenuItem();
            this.metroHeader1 = new MetroHeader();
            this.metroLabel1 = new MetroLabel();
            this.metroLinkLabel1 = new MetroLinkLabel();
            this.metroCheckBox2 = new MetroCheckBox();
            this.metroRadioButton3 = new MetroRadioButton();
            this.ctxSplitMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // metroButton1
            // 
            this.metroButton1.BackColor = Color.FromArgb(100, 255, 255, 255);
            this.metroButton1.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.metroButton1.ImageRefString = null;
            this.metroButton1.Location = new Point(466, 177);
            this.metroButton1.Name = "metroButton1";
            this.metroButton1.Size = new Size(104, 24);
            this.metroButton1.TabIndex = 13;
            this.metroButton1.Text = "button";
            this.metroButton1.UseVisualStyleBackColor = false;
            // 
            // metroCheckBox1
            // 
            this.metroCheckBox1.AutoCheck = false;
            this.metroCheckBox1.BackColor = Color.FromArgb(100, 255, 255, 255);
            this.metroCheckBox1.CheckAlign = ContentAlignment.TopLeft;
            this.metroCheckBox1.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.metroCheckBox1.Location = new Point(34, 177);
            this.metroCheckBox1.Name = "metroCheckBox1";
            this.metroCheckBox1.Size = new Size(95, 30);
            this.metroCheckBox1.TabIndex = 14;
            this.metroCheckBox1.Text = "CheckBox";
            this.metroCheckBox1.TextDescription = "Unchecked.";
            this.metroCheckBox1.UseVisualStyleBackColor = false;
            // 
            // chkControls_CheckBoxIntermediate
            // 
            this.chkControls_CheckBoxIntermediate.AutoCheck = false;
            this.chkControls_CheckBoxIntermediate.BackColor = Color.FromArgb(100, 255, 255, 255);
            this.chkControls_CheckBoxIntermediate.CheckAlign = ContentAlignment.TopLeft;
            this.chkControls_CheckBoxIntermediate.Checked = true;
            this.chkControls_CheckBoxIntermediate.CheckState = CheckState.Indeterminate;
            this.chkControls_CheckBoxIntermediate.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkControls_CheckBoxIntermediate.Location = new Point(135, 177);
            this.chkControls_CheckBoxIntermediate.Name = "chkControls_CheckBoxIntermediate";
            this.chkControls_CheckBoxIntermediate.Size = new Size(95, 30);
            this.chkControls_CheckBoxIntermediate.TabIndex = 15;
            this.chkControls_CheckBoxIntermediate.Text = "CheckBox";
            this.chkControls_CheckBoxIntermediate.TextDescription = "Intermediate.";
            this.chkControls_CheckBoxIntermediate.UseVisualStyleBackColor = false;
            // 
            // metroCheckBox3
            // 
            this.metroCheckBox3.AutoCheck = false;
            this.metroCheckBox3.BackColor = Color.FromArgb(100, 255, 255, 255);
            this.metroCheckBox3.CheckAlign = ContentAlignment.TopLeft;
            this.metroCheckBox3.Checked = true;
            this.metroCheckBox3.CheckState = CheckState.Checked;
            this.metroCheckBox3.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.metroCheckBox3.Location = new Point(236, 177);
            this.metroCheckBox3.Name = "metroCheckBox3";
            this.metroCheckBox3.Size = new Size(95, 30);
            this.metroCheckBox3.TabIndex = 16;
            this.metroCheckBox3.Text = "CheckBox";
            this.metroCheckBox3.TextDescription = "Checked.";
            this.metroCheckBox3.UseVisualStyleBackColor = false;
            // 
            // metroFooter
            // 
            this.metroFooter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.metroFooter.ButtonCancelText = "";
            this.metroFooter.ButtonOkText = "&close";
            this.metroFooter.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.metroFooter.Location = new Point(1, 330);
            this.metroFooter.Name = "metroFooter";
            this.metroFooter.Size = new Size(600, 40);
            this.metroFooter.TabIndex = 17;
            this.metroFooter.OkayClicked += new EventHandler(this.metroFooter_OkayClicked);
            // 
            // separator1
            // 
            this.separator1.BackColor = Color.Transparent;
            this.separator1.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.separator1.ImageRefString = null;
            this.separator1.Location = new Point(37, 116);
            this.separator1.Name = "separator1";
            this.separator1.SeparatorColor = SystemColors.ActiveCaption;
            this.separator1.Size = new Size(539, 33);
            this.separator1.Style = SeparatorStyle.Flat;
            this.separator1.TabIndex = 18;
            this.separator1.Text = "Controls";
            this.separator1.TextDescription = "These are the main controls in each of their themed states.";
            this.separator1.TextDescriptionForeColor = SystemColors.ControlText;
            this.separator1.TextSubtitle = null;
            this.separator1.TextSubtitleForeColor = SystemColors.MenuHighlight;
            // 
            // metroRadioButton1
            // 
            this.metroRadioButton1.AutoCheck = false;
            this.metroRadioButton1.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.metroRadioButton1.Location = new Point(34, 233);
            this.metroRadioButton1.Name = "metroRadioButton1";
            this.metroRadioButton1.Size = new Size(115, 33);
            this.metroRadioButton1.TabIndex = 19;
            this.metroRadioButton1.Text = "RadioButton";
            this.metroRadioButton1.TextDescription = "Unchecked.";
            this.metroRadioButton1.UseVisualStyleBackColor = false;
            // 
            // metroRadioButton2
            // 
            this.metroRadioButton2.AutoCheck = false;
            this.metroRadioButton2.Checked = true;
            this.metroRadioButton2.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.metroRadioButton2.Location = new Point(236, 233);
            this.metroRadioButton2.Name = "metroRadioButton2";
            this.metroRadioButton2.Size = new Size(115, 33);
            this.metroRadioButton2.TabIndex = 20;
            this.metroRadioButton2.TabStop = true;
            this.metroRadioButton2.Text = "RadioButton";
            this.metroRadioButton2.TextDescription = "Checked.";
            this.metroRadioButton2.UseVisualStyleBackColor = false;
            // 
            // metroButton2
            // 
            this.metroButton2.BackColor = Color.FromArgb(100, 255, 255, 255);
            this.metroButton2.ContextMenuStrip = this.ctxSplitMenu;
            this.metroButton2.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.metroButton2.ImageRefString = null;
            this.metroButton2.Location = new Point(466, 208);
            this.metroButton2.Name = "metroButton2";
            this.metroButton2.Size = new Size(104, 24);
            this.metroButton2.SplitSide = SplitSide.Right;
            this.metroButton2.TabIndex = 21;
            this.metroButton2.Text = "split menu";
            this.metroButton2.UseVisualStyleBackColor = false;
            // 
            // ctxSplitMenu
            // 
            this.ctxSplitMenu.Items.AddRange(new ToolStripItem[]
            {
                this.firstMenuItemToolStripMenuItem,
                this.secondWithSubItemsToolStripMenuItem,
                this.toolStripSeparator1,
                this.thirdAfterSeparatorToolStripMenuItem,
                this.fourthCheckedToolStripMenuItem
            });
            this.ctxSplitMenu.Name = "ctxSplitMenu";
            this.ctxSplitMenu.Size = new Size(200, 98);
            // 
            // firstMenuItemToolStripMenuItem
            // 
            this.firstMenuItemToolStripMenuItem.Name = "firstMenuItemToolStripMenuItem";
            this.firstMenuItemToolStripMenuItem.Size = new Size(199, 22);
            this.firstMenuItemToolStripMenuItem.Text = "First Menu Item";
            // 
            // secondWithSubItemsToolStripMenuItem
            // 
            this.secondWithSubItemsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.firstSubItemToolStripMenuItem,
                this.secondSubItemToolStripMenuItem
            });
            this.secondWithSubItemsToolStripMenuItem.Name = "secondWithSubItemsToolStripMenuItem";
            this.secondWithSubItemsToolStripMenuItem.Size = new Size(199, 22);
            this.secondWithSubItemsToolStripMenuItem.Text = "Second, with Sub-Items";
            // 
            // firstSubItemToolStripMenuItem
            // 
            this.firstSubItemToolStripMenuItem.Name = "firstSubItemToolStripMenuItem";
            this.firstSubItemToolStripMenuItem.Size = new Size(165, 22);
            this.firstSubItemToolStripMenuItem.Text = "First Sub-Item";
            // 
            // secondSubItemToolStripMenuItem
            // 
            this.secondSubItemToolStripMenuItem.Name = "secondSubItemToolStripMenuItem";
            this.secondSubItemToolStripMenuItem.Size = new Size(165, 22);
            this.secondSubItemToolStripMenuItem.Text = "Second Sub-Item";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(196, 6);
            // 
            // thirdAfterSeparatorToolStripMenuItem
            // 
            this.thirdAfterSeparatorToolStripMenuItem.Name = "thirdAfterSeparatorToolStripMenuItem";
            this.thirdAfterSeparatorToolStripMenuItem.Size = new Size(199, 22);
            this.thirdAfterSeparatorToolStripMenuItem.Text = "Third, after Separator";
            // 
            // fourthCheckedToolStripMenuItem
            // 
            this.fourthCheckedToolStripMenuItem.Checked = true;
            this.fourthCheckedToolStripMenuItem.CheckState = CheckState.Checked;
            this.fourthCheckedToolStripMenuItem.Name = "fourthCheckedToolStripMenuItem";
            this.fourthCheckedToolStripMenuItem.Size = new Size(199, 22);
            this.fourthCheckedToolStripMenuItem.Text = "Fourth, Checked";
            // 
            // metroHeader1
            // 
            this.metroHeader1.BackColor = Color.Transparent;
            this.metroHeader1.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.metroHeader1.ImageRefString = null;
            this.metroHeader1.Location = new Point(27, 40);
            this.metroHeader1.Name = "metroHeader1";
            this.metroHeader1.Size = new Size(553, 62);
            this.metroHeader1.TabIndex = 23;
            this.metroHeader1.Text = "Control Preview";
            this.metroHeader1.TextDescription = resources.GetString("metroHeader1.TextDescription");
            this.metroHeader1.TextTheme = Themes.MetroColor.AccentDark2;
            // 
            // metroLabel1
            // 
            this.metroLabel1.BackColor = Color.Transparent;
            this.metroLabel1.BorderColor = SystemColors.ControlDark;
            this.metroLabel1.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.metroLabel1.ImageRefString = null;
            this.metroLabel1.Location = new Point(40, 290);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new Size(190, 25);
            this.metroLabel1.TabIndex = 24;
            this.metroLabel1.Text = "metroLabel1";
            this.metroLabel1.TextDescription = "label description";
            this.metroLabel1.TextDescriptionPadding = new Padding(75, -13, 0, 0);
            // 
            // metroLinkLabel1
            // 
            this.metroLinkLabel1.ActiveLinkColor = Color.FromArgb(119, 150, 154);
            this.metroLinkLabel1.AutoSize = true;
            this.metroLinkLabel1.BackColor = Color.Transparent;
            this.metroLinkLabel1.DisabledLinkColor = Color.FromArgb(119, 150, 154);
            this.metroLinkLabel1.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.metroLinkLabel1.ImageRefString = null;
            this.metroLinkLabel1.LinkColor = Color.FromArgb(29, 81, 88);
            this.metroLinkLabel1.Location = new Point(472, 240);
            this.metroLinkLabel1.Name = "metroLinkLabel1";
            this.metroLinkLabel1.Size = new Size(91, 13);
            this.metroLinkLabel1.TabIndex = 25;
            this.metroLinkLabel1.TabStop = true;
            this.metroLinkLabel1.Text = "metroLinkLabel1";
            this.metroLinkLabel1.VisitedLinkColor = Color.FromArgb(74, 115, 121);
            // 
            // metroCheckBox2
            // 
            this.metroCheckBox2.AutoCheck = false;
            this.metroCheckBox2.BackColor = Color.FromArgb(100, 255, 255, 255);
            this.metroCheckBox2.CheckAlign = ContentAlignment.TopLeft;
            this.metroCheckBox2.Checked = true;
            this.metroCheckBox2.CheckState = CheckState.Checked;
            this.metroCheckBox2.Enabled = false;
            this.metroCheckBox2.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.metroCheckBox2.Location = new Point(337, 177);
            this.metroCheckBox2.Name = "metroCheckBox2";
            this.metroCheckBox2.Size = new Size(95, 30);
            this.metroCheckBox2.TabIndex = 27;
            this.metroCheckBox2.Text = "CheckBox";
            this.metroCheckBox2.TextDescription = "Disabled.";
            this.metroCheckBox2.UseVisualStyleBackColor = false;
            // 
            // metroRadioButton3
            // 
            this.metroRadioButton3.AutoCheck = false;
            this.metroRadioButton3.Checked = true;
            this.metroRadioButton3.Enabled = false;
            this.metroRadioButton3.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.metroRadioButton3.Location = new Point(337, 233);
            this.metroRadioButton3.Name = "metroRadioButton3";
            this.metroRadioButton3.Size = new Size(115, 33);
            this.metroRadioButton3.TabIndex = 28;
            this.metroRadioButton3.TabStop = true;
            this.metroRadioButton3.Text = "RadioButton";
            this.metroRadioButton3.TextDescription = "Disabled.";
            this.metroRadioButton3.UseVisualStyleBackColor = false;
            // 
            // ThemeEditorPreview
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(602, 371);
            this.Controls.Add(this.metroRadioButton3);
            this.Controls.Add(this.metroCheckBox2);
            this.Controls.Add(this.metroLinkLabel1);
            this.Controls.Add(this.metroLabel1);
            this.Controls.Add(this.metroHeader1);
            this.Controls.Add(this.metroButton2);
            this.Controls.Add(this.metroRadioButton2);
            this.Controls.Add(this.metroRadioButton1);
            this.Controls.Add(this.separator1);
            this.Controls.Add(this.metroFooter);
            this.Controls.Add(this.metroCheckBox3);
            this.Controls.Add(this.chkControls_CheckBoxIntermediate);
            this.Controls.Add(this.metroCheckBox1);
            this.Controls.Add(this.metroButton1);
            this.MaximizeBox = false;
            this.Name = "ThemeEditorPreview";
            this.ShowActivationState = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "theme preview";
            this.WindowButtonsVisible = true;
            this.Load += new EventHandler(this.ThemeEditorPreview_Load);
            this.Controls.SetChildIndex(this.metroButton1, 0);
            this.Controls.SetChildIndex(this.metroCheckBox1, 0);
            this.Controls.SetChildIndex(this.chkControls_CheckBoxIntermediate, 0);
            this.Controls.SetChildIndex(this.metroCheckBox3, 0);
            this.Controls.SetChildIndex(this.metroFooter, 0);
            this.Controls.SetChildIndex(this.separator1, 0);
            this.Controls.SetChildIndex(this.metroRadioButton1, 0);
            this.Controls.SetChildIndex(this.metroRadioButton2, 0);
            this.Controls.SetChildIndex(this.metroButton2, 0);
            this.Controls.SetChildIndex(this.metroHeader1, 0);
            this.Controls.SetChildIndex(this.metroLabel1, 0);
            this.Controls.SetChildIndex(this.metroLinkLabel1, 0);
            this.Controls.SetChildIndex(this.metroCheckBox2, 0);
            this.Controls.SetChildIndex(this.metroRadioButton3, 0);
            this.ctxSplitMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
