/*
 * Edits a Point value with two NumericUpDown boxes, x for X and y for Y. OnLoad widens both boxes
 * to the int range and fills them from EditorValue while init is set. Afterwards, each
 * ValueChanged handler unboxes EditorValue, replaces one coordinate and assigns the copy back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Velberex.Windows.Forms;

internal class PointEditor : FieldEditor
{
    public PointEditor() => InitializeComponent();

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // init stays true until both boxes hold the loaded point, so ValueChanged raised by these
        // assignments does not write to EditorValue.
        init = true;
        x.Maximum = y.Maximum = int.MaxValue;
        x.Minimum = y.Minimum = int.MinValue;
        var point = (Point)EditorValue!;
        x.Value = point.X;
        y.Value = point.Y;
        init = false;
    }

    private bool init;

    private void x_ValueChanged(object sender, EventArgs e)
    {
        if (init) return;
        // Point is a struct, so the edit takes effect only once the copy is assigned back.
        var point = (Point)EditorValue!;
        point.X = (int)x.Value;
        EditorValue = point;
    }

    private void y_ValueChanged(object sender, EventArgs e)
    {
        if (init) return;
        var point = (Point)EditorValue!;
        point.Y = (int)y.Value;
        EditorValue = point;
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
        ((ISupportInitialize)x).BeginInit();
        ((ISupportInitialize)y).BeginInit();
        SuspendLayout();
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(25, 3);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(16, 13);
        label1.TabIndex = 0;
        label1.Text = "X:";
        // 
        // x
        // 
        x.Location = new System.Drawing.Point(44, 0);
        x.Name = "x";
        x.Size = new System.Drawing.Size(74, 22);
        x.TabIndex = 1;
        x.ValueChanged += x_ValueChanged;
        // 
        // y
        // 
        y.Location = new System.Drawing.Point(174, 0);
        y.Name = "y";
        y.Size = new System.Drawing.Size(75, 22);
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
        // PointEditor
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(y);
        Controls.Add(label2);
        Controls.Add(x);
        Controls.Add(label1);
        Font = new System.Drawing.Font("Segoe UI", 8.25F);
        Name = "PointEditor";
        Size = new System.Drawing.Size(249, 22);
        ((ISupportInitialize)x).EndInit();
        ((ISupportInitialize)y).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.NumericUpDown y;
    private System.Windows.Forms.Label label2;
}
