namespace Velberex.Windows.Forms;

public partial class MaterialForm
{
    private System.ComponentModel.IContainer? components;

    /// <inheritdoc />
    protected override void Dispose(bool disposing) {
        if(disposing && this.components is not null) {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(MaterialForm));
        this.SuspendLayout();

        this.AutoScaleDimensions = new SizeF(7F, 15F);
        this.AutoScaleMode       = AutoScaleMode.Font;
        this.ClientSize          = new Size(664, 479);
        this.Font                = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
        this.Icon                = (Icon)resources.GetObject("$this.Icon")!;
        this.Name                = "MaterialForm";
        this.StartPosition       = FormStartPosition.CenterScreen;
        this.Text                = "MaterialForm";

        this.ResumeLayout(false);
    }
}
