namespace Velberex.Windows.Forms.Controls.Metro;

partial class WindowButtons
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private ToolTipEx toolTip;

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        toolTip = new ToolTipEx(components);
        SuspendLayout();
        // 
        // toolTip
        // 
        toolTip.AutoPopDelay = 32766;
        toolTip.InitialDelay = 500;
        toolTip.ReshowDelay = 100;
        // 
        // WindowButtons
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Name = "WindowButtons";
        Click += WindowButtons_Click;
        MouseDown += WindowButtons_MouseDown;
        MouseLeave += WindowButtons_MouseLeave;
        MouseMove += WindowButtons_MouseMove;
        ResumeLayout(false);
    }
}
