using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Velberex.Windows.Forms;

internal class RectangleEditor : FieldEditor
{
    public RectangleEditor() => InitializeComponent();

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Setting Value raises ValueChanged, so init keeps the handlers from writing back to
        // EditorValue while the spinners are being filled. The range is widened first, because
        // NumericUpDown throws on a Value outside Minimum..Maximum.
        init = true;
        x.Maximum = y.Maximum = w.Maximum = h.Maximum = int.MaxValue;
        x.Minimum = y.Minimum = w.Minimum = h.Minimum = int.MinValue;
        var rectangle = (Rectangle)EditorValue!;
        x.Value = rectangle.X;
        y.Value = rectangle.Y;
        w.Value = rectangle.Width;
        h.Value = rectangle.Height;
        init = false;
    }

    private bool init;

    private void x_ValueChanged(object sender, EventArgs e)
    {
        if (init) return;
        // Rectangle is a struct, so the unboxed copy is changed and then assigned back.
        var rectangle = (Rectangle)EditorValue!;
        rectangle.X = (int)x.Value;
        EditorValue = rectangle;
    }

    private void y_ValueChanged(object sender, EventArgs e)
    {
        if (init) return;
        var rectangle = (Rectangle)EditorValue!;
        rectangle.Y = (int)y.Value;
        EditorValue = rectangle;
    }

    private void w_ValueChanged(object sender, EventArgs e)
    {
        if (init) return;
        var rectangle = (Rectangle)EditorValue!;
        rectangle.Width = (int)w.Value;
        EditorValue = rectangle;
    }

    private void h_ValueChanged(object sender, EventArgs e)
    {
        if (init) return;
        var rectangle = (Rectangle)EditorValue!;
        rectangle.Height = (int)h.Value;
        EditorValue = rectangle;
    }

    private IContainer components = null!;

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.NumericUpDown x;

    #region Windows Form Designer generated code

    /// <summary>
    ///  Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components is not null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        label1 = new System.Windows.Forms.Label();
        x = new System.Windows.Forms.NumericUpDown();
        y = new System.Windows.Forms.NumericUpDown();
        label2 = new System.Windows.Forms.Label();
        h = new System.Windows.Forms.NumericUpDown();
        label3 = new System.Windows.Forms.Label();
        w = new System.Windows.Forms.NumericUpDown();
        label4 = new System.Windows.Forms.Label();
        ((ISupportInitialize)x).BeginInit();
        ((ISupportInitialize)y).BeginInit();
        ((ISupportInitialize)h).BeginInit();
        ((ISupportInitialize)w).BeginInit();
        SuspendLayout();
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(20, 3);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(16, 13);
        label1.TabIndex = 0;
        label1.Text = "X:";
        // 
        // x
        // 
        x.Location = new System.Drawing.Point(39, 0);
        x.Name = "x";
        x.Size = new System.Drawing.Size(78, 22);
        x.TabIndex = 1;
        x.ValueChanged += x_ValueChanged;
        // 
        // y
        // 
        y.Location = new System.Drawing.Point(171, 0);
        y.Name = "y";
        y.Size = new System.Drawing.Size(78, 22);
        y.TabIndex = 3;
        y.ValueChanged += y_ValueChanged;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new System.Drawing.Point(154, 3);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(15, 13);
        label2.TabIndex = 2;
        label2.Text = "Y:";
        // 
        // h
        // 
        h.Location = new System.Drawing.Point(171, 25);
        h.Name = "h";
        h.Size = new System.Drawing.Size(78, 22);
        h.TabIndex = 7;
        h.ValueChanged += h_ValueChanged;
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Location = new System.Drawing.Point(126, 28);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(44, 13);
        label3.TabIndex = 6;
        label3.Text = "Height:";
        // 
        // w
        // 
        w.Location = new System.Drawing.Point(39, 25);
        w.Name = "w";
        w.Size = new System.Drawing.Size(78, 22);
        w.TabIndex = 5;
        w.ValueChanged += w_ValueChanged;
        // 
        // label4
        // 
        label4.AutoSize = true;
        label4.Location = new System.Drawing.Point(0, 28);
        label4.Name = "label4";
        label4.Size = new System.Drawing.Size(40, 13);
        label4.TabIndex = 4;
        label4.Text = "Width:";
        // 
        // RectangleEditor
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(h);
        Controls.Add(label3);
        Controls.Add(w);
        Controls.Add(label4);
        Controls.Add(y);
        Controls.Add(label2);
        Controls.Add(x);
        Controls.Add(label1);
        Font = new System.Drawing.Font("Segoe UI", 8.25F);
        Name = "RectangleEditor";
        Size = new System.Drawing.Size(249, 47);
        ((ISupportInitialize)x).EndInit();
        ((ISupportInitialize)y).EndInit();
        ((ISupportInitialize)h).EndInit();
        ((ISupportInitialize)w).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.NumericUpDown y;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.NumericUpDown h;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.NumericUpDown w;
    private System.Windows.Forms.Label label4;
}
