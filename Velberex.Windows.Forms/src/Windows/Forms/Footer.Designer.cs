namespace Velberex.Windows.Forms
{
  partial class Footer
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

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.ok = new ButtonEx();
      this.help = new ButtonEx();
      this.apply = new ButtonEx();
      this.cancel = new ButtonEx();
      this.shadow = new GradientPanel();
      this.SuspendLayout();
      // 
      // ok
      // 
      this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.ok.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
      this.ok.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ok.Location = new System.Drawing.Point(37, 9);
      this.ok.Name = "ok";
      this.ok.Size = new System.Drawing.Size(84, 34);
      this.ok.TabIndex = 0;
      this.ok.Text = "OK";
      this.ok.UseVisualStyleBackColor = true;
      this.ok.Click += new System.EventHandler(this.ok_Click);
      // 
      // help
      // 
      this.help.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.help.Location = new System.Drawing.Point(412, 11);
      this.help.Name = "help";
      this.help.Size = new System.Drawing.Size(85, 34);
      this.help.TabIndex = 3;
      this.help.Text = "Help";
      this.help.UseVisualStyleBackColor = true;
      this.help.Click += new System.EventHandler(this.help_Click);
      // 
      // apply
      // 
      this.apply.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.apply.Location = new System.Drawing.Point(290, 11);
      this.apply.Name = "apply";
      this.apply.Size = new System.Drawing.Size(84, 34);
      this.apply.TabIndex = 2;
      this.apply.Text = "Apply";
      this.apply.UseVisualStyleBackColor = true;
      this.apply.Click += new System.EventHandler(this.apply_Click);
      // 
      // cancel
      // 
      this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.cancel.Location = new System.Drawing.Point(177, 11);
      this.cancel.Name = "cancel";
      this.cancel.Size = new System.Drawing.Size(84, 34);
      this.cancel.TabIndex = 1;
      this.cancel.Text = "Cancel";
      this.cancel.UseVisualStyleBackColor = true;
      this.cancel.Click += new System.EventHandler(this.cancel_Click);
      // 
      // shadow
      // 
      this.shadow.Angle = -90F;
      this.shadow.BackgroundImagePadding = new System.Drawing.Point(6, 6);
      this.shadow.BackgroundImageStyle = ImageStyle.PositionMiddleCenter;
      this.shadow.BorderStyle = BorderedPanelBorderStyle.None;
      this.shadow.Dock = System.Windows.Forms.DockStyle.Top;
      this.shadow.EndColor = System.Drawing.SystemColors.Control;
      this.shadow.Location = new System.Drawing.Point(0, 0);
      this.shadow.Name = "shadow";
      this.shadow.PixelBorderColor = System.Drawing.SystemColors.ControlDark;
      this.shadow.Size = new System.Drawing.Size(554, 4);
      this.shadow.StartColor = System.Drawing.Color.FromArgb(213, 213, 213);
      this.shadow.TabIndex = 5;
      // 
      // Footer
      // 
      this.Angle = -90F;
      this.Controls.Add(this.shadow);
      this.Controls.Add(this.cancel);
      this.Controls.Add(this.apply);
      this.Controls.Add(this.help);
      this.Controls.Add(this.ok);
      this.Name = "Footer";
      this.PixelBorderColor = System.Drawing.SystemColors.Control;
      this.Size = new System.Drawing.Size(554, 50);
      this.StartColor = System.Drawing.SystemColors.ControlLight;
      this.ResumeLayout(false);

    }

    #endregion

    private ButtonEx ok;
    private ButtonEx help;
    private ButtonEx apply;
    private ButtonEx cancel;
    private GradientPanel shadow;
  }
}
