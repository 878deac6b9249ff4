namespace Velberex.Windows.Forms;

partial class DeferredBaseControl
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Timer tmrRender;

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        tmrRender = new System.Windows.Forms.Timer(components);
        SuspendLayout();
        // 
        // tmrRender
        // 
        tmrRender.Interval = 1000;
        tmrRender.Tick += tmrRender_Tick;
        // 
        // DeferredBaseControl
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Name = "DeferredBaseControl";
        ResumeLayout(false);
    }
}
