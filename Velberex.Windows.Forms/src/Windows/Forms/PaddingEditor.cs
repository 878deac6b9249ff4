/*
 * Edits a Padding value through four NumericUpDown boxes, one per side. OnLoad widens every box to
 * the full int range and copies the current EditorValue into them while init is set. After that,
 * each box's ValueChanged handler unboxes EditorValue, replaces one side and assigns the whole
 * value back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Velberex.Windows.Forms;

internal class PaddingEditor : FieldEditor
{
    public PaddingEditor() => InitializeComponent();

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Setting Value raises ValueChanged, and init makes the handlers skip those writes back
        // into EditorValue.
        init = true;
        // The ranges are widened before any Value is assigned, because a NumericUpDown rejects a
        // value outside Minimum..Maximum. For example, a side of -5 would fail under the default
        // 0..100 range.
        l.Maximum = r.Maximum = t.Maximum = b.Maximum = int.MaxValue;
        l.Minimum = r.Minimum = t.Minimum = b.Minimum = int.MinValue;
        var padding = (Padding)EditorValue!;
        l.Value = padding.Left;
        r.Value = padding.Right;
        t.Value = padding.Top;
        b.Value = padding.Bottom;
        init = false;
    }

    private bool init;

    /// <summary>
    /// This handler is wired to l in InitializeComponent. The int range set in OnLoad keeps the
    /// decimal-to-int cast in bounds. Padding is a struct, so the changed copy must be assigned
    /// back.
    /// </summary>
    private void x_ValueChanged(object sender, EventArgs e)
    {
        if (init) return;
        var padding = (Padding)EditorValue!;
        padding.Left = (int)l.Value;
        EditorValue = padding;
    }

    private void y_ValueChanged(object sender, EventArgs e)
    {
        if (init) return;
        var padding = (Padding)EditorValue!;
        padding.Right = (int)r.Value;
        EditorValue = padding;
    }

    private void w_ValueChanged(object sender, EventArgs e)
    {
        if (init) return;
        var padding = (Padding)EditorValue!;
        padding.Top = (int)t.Value;
        EditorValue = padding;
    }

    private void h_ValueChanged(object sender, EventArgs e)
    {
        if (init) return;
        var padding = (Padding)EditorValue!;
        padding.Bottom = (int)b.Value;
        EditorValue = padding;
    }

    private IContainer components = null!;

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.NumericUpDown l;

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
        l = new System.Windows.Forms.NumericUpDown();
        r = new System.Windows.Forms.NumericUpDown();
        label2 = new System.Windows.Forms.Label();
        b = new System.Windows.Forms.NumericUpDown();
        label3 = new System.Windows.Forms.Label();
        t = new System.Windows.Forms.NumericUpDown();
        label4 = new System.Windows.Forms.Label();
        ((ISupportInitialize)l).BeginInit();
        ((ISupportInitialize)r).BeginInit();
        ((ISupportInitialize)b).BeginInit();
        ((ISupportInitialize)t).BeginInit();
        SuspendLayout();
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(5, 3);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(29, 13);
        label1.TabIndex = 0;
        label1.Text = "Left:";
        // 
        // l
        // 
        l.Location = new System.Drawing.Point(39, 0);
        l.Name = "l";
        l.Size = new System.Drawing.Size(78, 22);
        l.TabIndex = 1;
        l.ValueChanged += x_ValueChanged;
        // 
        // r
        // 
        r.Location = new System.Drawing.Point(171, 0);
        r.Name = "r";
        r.Size = new System.Drawing.Size(78, 22);
        r.TabIndex = 3;
        r.ValueChanged += y_ValueChanged;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new System.Drawing.Point(131, 3);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(38, 13);
        label2.TabIndex = 2;
        label2.Text = "Right:";
        // 
        // b
        // 
        b.Location = new System.Drawing.Point(171, 25);
        b.Name = "b";
        b.Size = new System.Drawing.Size(78, 22);
        b.TabIndex = 7;
        b.ValueChanged += h_ValueChanged;
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Location = new System.Drawing.Point(121, 28);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(48, 13);
        label3.TabIndex = 6;
        label3.Text = "Bottom:";
        // 
        // t
        // 
        t.Location = new System.Drawing.Point(39, 25);
        t.Name = "t";
        t.Size = new System.Drawing.Size(78, 22);
        t.TabIndex = 5;
        t.ValueChanged += w_ValueChanged;
        // 
        // label4
        // 
        label4.AutoSize = true;
        label4.Location = new System.Drawing.Point(6, 28);
        label4.Name = "label4";
        label4.Size = new System.Drawing.Size(28, 13);
        label4.TabIndex = 4;
        label4.Text = "Top:";
        // 
        // PaddingEditor
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(b);
        Controls.Add(label3);
        Controls.Add(t);
        Controls.Add(label4);
        Controls.Add(r);
        Controls.Add(label2);
        Controls.Add(l);
        Controls.Add(label1);
        Font = new System.Drawing.Font("Segoe UI", 8.25F);
        Name = "PaddingEditor";
        Size = new System.Drawing.Size(249, 47);
        ((ISupportInitialize)l).EndInit();
        ((ISupportInitialize)r).EndInit();
        ((ISupportInitialize)b).EndInit();
        ((ISupportInitialize)t).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.NumericUpDown r;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.NumericUpDown b;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.NumericUpDown t;
    private System.Windows.Forms.Label label4;
}
