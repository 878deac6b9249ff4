using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Velberex.Windows.Forms;

internal class SizeEditor : FieldEditor
{
    public SizeEditor() => InitializeComponent();

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // This suppresses the handlers while Value is set from EditorValue.
        init = true;
        // The range is widened first, because a Value outside Minimum..Maximum throws.
        w.Maximum = h.Maximum = int.MaxValue;
        w.Minimum = h.Minimum = int.MinValue;
        var size = (Size)EditorValue!;
        w.Value = size.Width;
        h.Value = size.Height;
        init = false;
    }

    private bool init;

    private void w_ValueChanged(object sender, EventArgs e)
    {
        if (init) return;
        // Size is a struct, so the unboxed copy is edited and reassigned.
        var size = (Size)EditorValue!;
        size.Width = (int)w.Value;
        EditorValue = size;
    }

    private void h_ValueChanged(object sender, EventArgs e)
    {
        if (init) return;
        var size = (Size)EditorValue!;
        size.Height = (int)h.Value;
        EditorValue = size;
    }


    private IContainer components = null!;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.NumericUpDown w;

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
        w = new System.Windows.Forms.NumericUpDown();
        h = new System.Windows.Forms.NumericUpDown();
        label2 = new System.Windows.Forms.Label();
        ((ISupportInitialize)w).BeginInit();
        ((ISupportInitialize)h).BeginInit();
        SuspendLayout();
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(1, 3);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(40, 13);
        label1.TabIndex = 0;
        label1.Text = "Width:";
        // 
        // w
        // 
        w.Location = new System.Drawing.Point(44, 0);
        w.Name = "w";
        w.Size = new System.Drawing.Size(74, 22);
        w.TabIndex = 1;
        w.ValueChanged += w_ValueChanged;
        // 
        // h
        // 
        h.Location = new System.Drawing.Point(174, 0);
        h.Name = "h";
        h.Size = new System.Drawing.Size(75, 22);
        h.TabIndex = 3;
        h.ValueChanged += h_ValueChanged;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new System.Drawing.Point(126, 3);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(44, 13);
        label2.TabIndex = 2;
        label2.Text = "Height:";
        // 
        // SizeEditor
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(h);
        Controls.Add(label2);
        Controls.Add(w);
        Controls.Add(label1);
        Font = new System.Drawing.Font("Segoe UI", 8.25F);
        Name = "SizeEditor";
        Size = new System.Drawing.Size(249, 22);
        ((ISupportInitialize)w).EndInit();
        ((ISupportInitialize)h).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.NumericUpDown h;
    private System.Windows.Forms.Label label2;
}
