using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Velberex.Windows.Forms;

namespace Velberex.Windows.Forms
{
    public partial class CompositeImageEditorForm
    {
        private IContainer components; 

        private CompositeImageControl editor;
        private Footer footer;
        private IconographyProvider iconography;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
            editor = new CompositeImageControl();
            footer = new Footer();
            iconography = new IconographyProvider(components);
            SuspendLayout();
            // 
            // editor
            // 
            editor.Dock = DockStyle.Fill;
            editor.HideRecentTab = false;
            editor.Location = new Point(0, 0);
            editor.Margin = new Padding(4, 3, 4, 3);
            editor.Name = "editor";
            editor.Size = new Size(1079, 602);
            editor.TabIndex = 0;
            editor.ResultChanged += editor_ResultChanged;
            // 
            // footer
            // 
            footer.Angle = -90F;
            footer.BackgroundImagePadding = new Point(6, 6);
            footer.BackgroundImageStyle = ImageStyle.PositionMiddleCenter;
            footer.BorderStyle = BorderedPanelBorderStyle.None;
            footer.Dock = DockStyle.Bottom;
            footer.DrawEtchedBorder = DrawEtchedLocation.Top;
            footer.EndColor = Color.White;
            footer.Location = new Point(0, 602);
            footer.Name = "footer";
            footer.PixelBorderColor = SystemColors.Control;
            footer.SetDefaults = false;
            footer.ShowGradient = true;
            footer.ShowShadow = true;
            footer.Size = new Size(1079, 43);
            footer.StartColor = Color.White;
            footer.TabIndex = 1;
            footer.Text = "footer1";
            footer.OkClicked += footer_OkClicked;
            footer.CancelClicked += footer_CancelClicked;
            // 
            // CompositeImageEditorForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1079, 645);
            Controls.Add(editor);
            Controls.Add(footer);
            iconography.SetIRFormIcon(this, "16;Monitor:0,-12,100;Monitor:20,46,78");
            Name = "CompositeImageEditorForm";
            Text = "Composite Image Editor";
            FormClosed += CompositeImageEditorForm_FormClosed;
            Load += CompositeImageEditorForm_Load;
            ResumeLayout(false);
        }
    }
}
