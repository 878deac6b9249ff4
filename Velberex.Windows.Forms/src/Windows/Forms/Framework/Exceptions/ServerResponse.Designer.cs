using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Velberex.Windows.Forms.Components;
using Velberex.Windows.Forms.Controls;

namespace Velberex.Windows.Forms.Framework.Exceptions;

partial class ServerResponse
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.</summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.rtbData = new Velberex.Windows.Forms.RichTextBoxEx();
        this.SuspendLayout();
        // 
        // rtbData
        // 
        this.rtbData.BackColor = System.Drawing.SystemColors.Window;
        this.rtbData.Dock = System.Windows.Forms.DockStyle.Fill;
        this.rtbData.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.rtbData.Location = new System.Drawing.Point(0, 0);
        this.rtbData.Name = "rtbData";
        this.rtbData.ReadOnly = false;
        this.rtbData.Rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\nouicompat\\deflang2057{\\fonttbl{\\f0\\fnil Courier " +
            "New;}}\r\n{\\*\\generator Riched20 10.0.19041}\\viewkind4\\uc1 \r\n\\pard\\f0\\fs20\\par\r\n}\r\n";
        this.rtbData.ShowTimestamps = false;
        this.rtbData.Size = new System.Drawing.Size(712, 562);
        this.rtbData.TabIndex = 0;
        this.rtbData.TimestampsColor = System.Drawing.SystemColors.GrayText;
        // 
        // ServerResponse
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(712, 562);
        this.Controls.Add(this.rtbData);
        this.EscapeKeyAction = Velberex.Windows.Forms.FormAction.Close;
        this.MaximizeBox = false;
        this.MetricsEnabled = false;
        this.Name = "ServerResponse";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Server Response";
        this.Load += new System.EventHandler(this.ServerResponse_Load);
        this.ResumeLayout(false);
    }
    private RichTextBoxEx rtbData;

    #endregion
}
